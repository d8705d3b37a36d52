using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Collections.Generic;
using DeviceRemover;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using Microsoft.Win32;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Handle and peform everything to shutdown the target application properly
        /// </summary>
        public void ShutdownAndCleanupApplication()
        {
            // Each cleanup step inside has its own empty catch so one failing step does not skip
            // the rest. A failure outside those blocks jumps straight to the kernel driver unload
            // that follows.
            try
            {
                // Mark as shutting down status
                DRStaticData.DeviceRemoverEnvironment.ApplicationIsShuttingDown            = true;

                // Written to the Windows event log rather than the program's own log file, which
                // is closed later in this method.
                DRStaticMethods.OperatingSystemOperations.LogEventToSystemApplicationLogs("Application full shutdown initiated at " + DateTime.Now.ToString(), EventLogEntryType.Information);

                // Signal external threads / parties / components that app is shutting down
                if (DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationShutdownStarted != null)
                {
                    // Raised before plug-ins and watchers are torn down, so subscribers still find
                    // them alive.
                    DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationShutdownStarted();
                }

                // Unload any loaded plug ins and unload plugin appdomain
                foreach (KeyValuePair<string, DRDataStructures.DeviceRemoverPlugInObject> KVPair in DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns)
                {
                    // One plug-in failing to dispose or unload must not keep the others loaded.
                    try
                    {
                        // Dispose runs before the domain unload, while the plug-in's domain still
                        // exists to service the call.
                        KVPair.Value.Dispose();
                        AppDomain.Unload(KVPair.Value.DRPlugIn_PlugInAppDomain);
                    }
                    catch { }
                }

                // Save all the loaded dlls for this device remover instance from the current process modules collection
                try
                {
                    // Process implements IDisposable; the using releases its handle once the
                    // module list has been read.
                    using (Process CurrentProcess = Process.GetCurrentProcess())
                    {
                        // Read before the program's own libraries are unloaded further down, so
                        // the list reflects the modules actually used.
                        DRStaticMethods.DeviceRemoverOperations.SaveApplicationLoadedLibraries(CurrentProcess.Modules);
                    }
                }
                catch { }

                // Stop watching for running processes
                try { this.timerGeneric500Timer.Enabled = false; }
                catch { }

                // Clear the system handles collection and currently running processes
                DRStaticData.DeviceRemoverProcess.SystemObjectHandleTypes.Clear();
                // Cleared after the timer above is stopped, so the timer cannot refill the
                // snapshot.
                DRStaticData.DeviceRemoverProcess.SystemRunningProcessesSnapshot.Clear();

                // Abort the running processes refresher                
                try
                {
                    // A thread that was never started is Unstarted rather than Stopped and still
                    // reaches Abort, which throws for that state; the empty catch absorbs it.
                    if (this.threadProcessesRefresherThread != null &&
                        this.threadProcessesRefresherThread.ThreadState != System.Threading.ThreadState.Stopped)
                    {
                        // Abort raises ThreadAbortException inside the refresher wherever it is
                        // running.
                        this.threadProcessesRefresherThread.Abort();
                    }
                }
                catch
                {
                }

                // Stop watching the event logs if neccessary
                try
                {
                    // Either watcher may be null when it was never created, for instance on a
                    // system without access to that log.
                    if (this.eventLogWatcherClassApplication != null)
                    {
                        this.eventLogWatcherClassApplication.StopWatching();
                    }
                }
                catch
                {
                }

                // Stop watching the event logs if neccessary
                try
                {
                    if (this.eventLogWatcherClassSystem != null)
                    {
                        this.eventLogWatcherClassSystem.StopWatching();
                    }
                }
                catch
                {
                }

                // Stop watching the running process changes
                try
                {
                    // Stopped before Dispose so that no change notification arrives during
                    // disposal.
                    this.drProcessesWatcher.StopWatching();
                    this.drProcessesWatcher.Dispose();
                }
                catch
                {
                }

                // Destroy all the important lists, trees                    
                try
                {
                    // BeginUpdate before clearing avoids a repaint per removed node or item; the
                    // finally block always balances it with EndUpdate.
                    this.drTreeViewDRAvailableDevicesTree.BeginUpdate();
                    this.drListViewDRAvailableDevicesList.BeginUpdate();
                    this.drListViewExClassDriversAndServices.BeginUpdate();

                    this.drTreeViewDRAvailableDevicesTree.Nodes.Clear();
                    this.drListViewDRAvailableDevicesList.Items.Clear();
                    this.drListViewExClassDriversAndServices.Items.Clear();

                    // Clearing SelectedObject drops the grids' references to device and service
                    // objects before they are released.
                    this.drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject = null;
                    this.drPropertyGridClassSystemDevicesListPropertiesList.SelectedObject = null;
                    this.drPropertyGridClassSystemDevicesPropertyTree.SelectedObject = null;
                }
                catch
                {
                }
                finally
                {
                    this.drTreeViewDRAvailableDevicesTree.EndUpdate();
                    this.drListViewDRAvailableDevicesList.EndUpdate();
                    this.drListViewExClassDriversAndServices.EndUpdate();
                }

                // Hide only the tray icon of the startup form since thats the only element 
                // in it's UI and dispose resources
                try
                {
                    // A tray icon that is disposed or left visible can stay in the notification
                    // area as a ghost until the mouse passes over it.
                    if (this.DRStartupSplashForm.notifyIconDRInitializationTrayIcon.Visible)
                    { this.DRStartupSplashForm.notifyIconDRInitializationTrayIcon.Visible = false; }
                }
                catch { }

                // Hide only the tray icon of this form since thats the only element in it's UI and
                // dispose resources
                try
                {
                    if (this.notifyIconDRTrayIcon.Visible)
                    { this.notifyIconDRTrayIcon.Visible = false; }

                    // Only this form's icon is disposed here; the splash form's icon is only
                    // hidden.
                    this.notifyIconDRTrayIcon.Dispose();
                }
                catch { }
            }
            catch
            {

            }

            // Unload current registered kernel driver from the system
            DRStaticMethods.DeviceRemoverOperations.UnloadDeviceRemoverKernelDriver();

            // Unregister all differ log callbacks so there is no attempt to call out functions 
            // which does no longer exist callbacks installed by DifxApi_dll delegates
            try
            {
                // The delegate field is only a marker that a callback was registered; it must stay
                // referenced until this unregistration runs.
                if (this.delegateDifxLogCallbackCallback != null)
                {
                    // The native side keeps a pointer to the managed delegate. Clearing the
                    // callback before the form goes away stops native code from calling into a
                    // delegate that may have been collected.
                    DriverInstallFrameworksAPI.SetDifxLogCallback(null,
                        IntPtr.Zero);
                }
            }
            catch { }

            // Unregister all device notification handles
            try
            {
                // Every handle must be unregistered before the window is destroyed, or the system
                // keeps sending device notifications to a handle that no longer exists.
                if (this.DeviceNotificationHandles != null &&
                    this.DeviceNotificationHandles.Count > 0)
                {
                    foreach (IntPtr IntPtrDeviceNotificationHandle in this.DeviceNotificationHandles)
                    {
                        User32API.UnregisterDeviceNotification(
                            IntPtrDeviceNotificationHandle);
                        // Lets pending messages drain between unregistrations so the window stays
                        // responsive during shutdown.
                        Application.DoEvents();
                    }
                }
            }
            catch { }            

            //  Remove all application hooks
            this.RemoveApplicationHooks();

            //  Deregister shell windows hook
            if (this.RegisteredShellHookWindowHandle)
            {
                // Only deregistered if registration succeeded, as the flag records.
                User32API.DeregisterShellHookWindow(
                    this.Handle);
            }

            //  Destroys handle DeviceInformationSet
            if (this.DeviceInformationSet != IntPtr.Zero &&
                this.DeviceInformationSet.ToInt64() != DRStaticData.RuntimeEnvironmentInformation.INVALID_HANDLE_VALUE_INT)
            {
                // Both zero and INVALID_HANDLE_VALUE mean no device information set was created,
                // so there is nothing to destroy.
                SetupAPI.SetupDiDestroyDeviceInfoList(
                    this.DeviceInformationSet);
            }            

            // Disconnect from remote machine if neccessary
            if(DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle!=IntPtr.Zero)
            { SetupAPI.CM_Disconnect_Machine(DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle); }

            // Destry all loaded application search forms 
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationSearchForms != null)
            {
                // The search forms map is read first; each form is closed and disposed on its own
                // so one failure does not stop the others.
                foreach (KeyValuePair<Control, Form> KVPair in new List<KeyValuePair<Control, Form>>(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationSearchForms))
                {
                    // Destroy at all cost, we cannot let the application close crash
                    try
                    {
                        KVPair.Value.Close();
                        KVPair.Value.Dispose();
                    }
                    catch
                    {
                    }
                    Application.DoEvents();
                }
            }


            // Destry all loaded application forms 
            try
            {
                if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms != null)
                {
                    foreach (KeyValuePair<Form, Form> KVPair in new List<KeyValuePair<Form, Form>>(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms))
                    {
                        // dont dispose this form here
                        try
                        {
                            // The main form is skipped because it is the form running this
                            // shutdown.
                            if (KVPair.Value != this)
                            {
                                KVPair.Value.Close();
                                KVPair.Value.Dispose();
                            }
                        }
                        catch
                        {
                        }
                        Application.DoEvents();
                    }
                }

            }
            catch { }

            // The configuration is saved before the log file is closed and the temp folder
            // deleted.
            try
            {
                DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile
                    .Save(DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile);
            }
            catch
            { }

            // Flush and close our log file properly for this instance
            if (DRStaticData.DeviceRemoverEnvironment.LogFileApplication != null)
            {
                // Flush and Close are separate tries so that a failed flush still lets the stream
                // close.
                try { DRStaticData.DeviceRemoverEnvironment.LogFileApplication.Flush(); }
                catch { }

                try { DRStaticData.DeviceRemoverEnvironment.LogFileApplication.Close(); }
                catch { }
            }

            // Unload this application's own loaded dynamic load libraries (preload dll's, app dll's)
            DRStaticMethods.DeviceRemoverOperations.UnloadApplicationPreloadedAndUsedDlls();

            // Close application console           
            DRStaticMethods.DeviceRemoverOperations.
                CloseApplicationConsole(true);

            // Remove all global exception handlers for this application
            DRMainProgram.RemoveGlobalExceptionHandlers();

            // Remove all system event handlers attached
            SystemEvents.DisplaySettingsChanged -= new EventHandler(SystemEvents_DisplaySettingsChanged);
            // SystemEvents holds static references to these handlers; leaving them attached would
            // keep this form alive and could call into a disposed form.
            SystemEvents.DisplaySettingsChanging -= new EventHandler(SystemEvents_DisplaySettingsChanging);
            SystemEvents.PowerModeChanged -= new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            SystemEvents.SessionEnded -= new SessionEndedEventHandler(SystemEvents_SessionEnded);
            SystemEvents.SessionEnding -= new SessionEndingEventHandler(SystemEvents_SessionEnding);
            SystemEvents.SessionSwitch -= new SessionSwitchEventHandler(SystemEvents_SessionSwitch);
            SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
            SystemEvents.UserPreferenceChanging -= new UserPreferenceChangingEventHandler(SystemEvents_UserPreferenceChanging);


            // Update device remover database before killing it
            DRStaticMethods.DeviceRemoverOperations.AutoCompleteDatabase.FlushAutoCompleteDatabase();

            // Remove any hooks to database reload events caused ny FlushAutoCompleteDatabase
            DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabaseReloaded -= new DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabaseReloadedDelegate(AutoCompleteDatabaseReloaded);
            // Removed only after FlushAutoCompleteDatabase, because that flush can raise these
            // reload and purge events, which this form still handles.
            DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabasePurged -= new DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabasePurgedDelegate(AutoCompleteDatabasePurged);

            // Update device remover WMI queries database before killing it            
            DRStaticMethods.DeviceRemoverOperations.WMIQueriesDatabase.SaveWMIQueriesDatabaseEntries();

            
            // Last shut ddown: Kill log file file streams
            if (DRStaticData.DeviceRemoverEnvironment.LogFileApplication != null &&
                !DRStaticData.DeviceRemoverEnvironment.LogFileApplication.IsFileStreamClosed)
            {                
                // Catches a log stream reopened by the logging that occurs after the first close
                // above.
                DRStaticData.DeviceRemoverEnvironment.LogFileApplication.Flush();                
                DRStaticData.DeviceRemoverEnvironment.LogFileApplication.Close();
            }

            // Delete the programs temporary working directory if not reloading device remover after 
            // shutdown. ie not for an update or restart
            if (DRStaticData.DeviceRemoverEnvironment.AppIsShuttingDownForUpdate == false)
            { 
                // Destroy and delete everything in the temporary folder
                DRStaticMethods.FileSystemOperations.DeleteDirectoryChildFolders(
                    DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, true);
             }

            // Let all parties that are available that this application is exting for good
            DRStaticMethods.DeviceRemoverOperations.BroadcastDeviceRemoverSystemMessage(
                this.Handle, DRStaticData.DeviceRemoverEnvironment.WM_DR_APPLICATION_MESSAGES.WM_DEVICE_REMOVER_TERMINATED);

            // Make sure this app is killed no matter what
            if(DRStaticData.DeviceRemoverProcess.ProcessJobHandle!=IntPtr.Zero)
            {
                // The job holds this process, so terminating it ends the program here; nothing
                // after this call is reached. That is why the temp folder cleanup, the log close
                // and the broadcast all come before it. 1223 is the exit code every process in the
                // job receives.
                Kernel32API.TerminateJobObject(DRStaticData.DeviceRemoverProcess.ProcessJobHandle,
                    1223u);
                // Only reached if termination of the job did not end this process.
                Kernel32API.CloseHandle(
                    DRStaticData.DeviceRemoverProcess.ProcessJobHandle);
            }          
        }

        #region Various initialization methods

        /// <summary>
        /// This method initializes and get the log file and its file stream ready for creating log files
        /// for this instance.
        /// </summary>
        private void InitializeLogFileSystem()
        {
            // Any failure here shows an error dialog, and the program continues without a log
            // file.
            try
            {
                // Prepare the default application log folder
                string DRAppLogFileFolder = String.Empty;

                // Verify and create log file folder
                DRStaticMethods.FileSystemOperations.CreateDirectoryOnMissing(
                    DRStaticData.DeviceRemoverConfiguration.ApplicationLogFilesFolder + Path.DirectorySeparatorChar +
                    "Application" + Path.DirectorySeparatorChar);

                // Same path that was just passed to CreateDirectoryOnMissing, so the existence
                // check below tests what was created.
                DRAppLogFileFolder = DRStaticData.DeviceRemoverConfiguration.ApplicationLogFilesFolder + Path.DirectorySeparatorChar +
                    "Application" + Path.DirectorySeparatorChar;


                // If the folder could not be created, no log stream is opened and
                // LogFileApplication stays null; the shutdown code checks for that.
                if (!Directory.Exists(DRAppLogFileFolder)) return;

                // Create device remover business class log file instance.
                string DRLogFileName =
                    DRStaticMethods.FileSystemOperations.GetTickedLogFileDateName() +
                    ".drl";

                // The folder is prepared even when log files are disabled; only the stream is
                // skipped.
                if (!DRStaticData.DeviceRemoverEnvironment.DoNotCreateLogFiles)
                {
                    // FileShare.Read lets other readers open the log while this instance keeps
                    // writing to it.
                    DRStaticData.DeviceRemoverEnvironment.LogFileApplication =
                        new DRFileSystemOperationsClass.DRFileStream(DRAppLogFileFolder + DRLogFileName,
                                                                     FileMode.OpenOrCreate,
                                                                     FileAccess.ReadWrite,
                                                                     FileShare.Read);
                }
            }
            catch (Exception ex)
            {
                // Passes this form as owner so the dialog is modal to the main window.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(
                    ex, this);
            }
        }

        /// <summary>
        /// DifxAPI differ log handler callback method
        /// </summary>
        /// <param name="eVent"></param>
        /// <param name="error"></param>
        /// <param name="eventDescription"></param>
        /// <param name="callbackContext"></param>
        private void DifxLogCallbackCallback(
            DIFXAPI_LOG eVent, UInt32 error, IntPtr eventDescription, IntPtr callbackContext)
        {
            // Nothing to write when real time output of the command shell is disabled
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            // The callback context is read as a Unicode string, so whatever registered this
            // callback must pass a pointer to one. The error code is turned into its system
            // message text.
            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(
                "DIFxAPI Event: " + eVent.ToString() +
                ", Operation Result: " + new Win32Exception((int)error).Message +
                ", Event Description: " + Marshal.PtrToStringUni(eventDescription) +
                ", Source Process: " + Marshal.PtrToStringUni(callbackContext) + ":" + DRStaticData.DeviceRemoverProcess.ProcessHandle + ":" + DRStaticData.DeviceRemoverProcess.DeviceRemoverMainWindowHandle);
        }

        /// <summary>
        /// This method applies application setting to user interface
        /// </summary>
        private void ApplyApplicationSettingsToUserInterface()
        {
            try
            {
                // Reports the same progress value, 72, as the operating system adjustment step.
                ReportDRApplicationLoadingAndInitializationProgress(
                    "Applying Settings to User Interface ...", 72);

                // Don't show tooltip ballons
                this.drToolStripMenuItemClassDontShowToolTips.Checked =
                    DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.
                        DontShowApplicationToolTipBallons;
                // Applies the option to the tooltips once the checked state has been set from the
                // settings.
                this.SetMainViewToolTipOptions();

                // Load privileged operation checks
                DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.ShowPrivilegedOperationDialog =
                    DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.
                        ActivatePrivilegedOperationCheckDialog;
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(
                    ex, this);
            }
        }

        /// <summary>
        /// Method adjusts the user interface to the current operating system
        /// </summary>
        private void AdjustUserInterfaceForOperatingSystemEnvironment()
        {
            try
            {
                ReportDRApplicationLoadingAndInitializationProgress(
                    "Adjusting User Interface for OS Environment ...", 72);

                // Modify menues that are only available to certain operating systems
                this.ModifyDeviceMenuesForTargetOperatingSystem();

                // Modify the main application menu for the operating system
                this.ModifyMainFormApplicationMenu();
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(
                    ex, this);
            }
        }

        // Sets main forms special menu items visibility and support problems
        private void ModifyMainFormApplicationMenu()
        {
            // In short term, we will not support systemrestore on win2k. Its clear
            // it needs special workarounds
            if (DRStaticData.WindowsEnvironment.IsWindowsW2K)
            {
                // System volume restore mark
                this.systemRestorePointToolStripMenuItem.Enabled = false;
                // MenuItemAvailableForUser is set along with Visible so the item cannot be shown
                // again later.
                this.systemRestorePointToolStripMenuItem.Visible = false;
                this.systemRestorePointToolStripMenuItem.MenuItemAvailableForUser = false;

                // Create system point
                this.createSystemRestorePointdrToolStripMenuItemClass.Enabled = false;
                this.createSystemRestorePointdrToolStripMenuItemClass.Visible = false;
                this.createSystemRestorePointdrToolStripMenuItemClass.MenuItemAvailableForUser = false;
                this.drToolStripSeparatorClass64.Visible = false;

                // Delete cache file
                this.deleteINFCHACHE1FileToolStripMenuItem.Enabled = false;
                this.deleteINFCHACHE1FileToolStripMenuItem.Visible = false;
                this.deleteINFCHACHE1FileToolStripMenuItem.MenuItemAvailableForUser = false;

                // Drag and drop copy of locked files
                this.copyLockedFileSystemObjectdrToolStripMenuItemClass.Enabled = false;
                this.copyLockedFileSystemObjectdrToolStripMenuItemClass.Visible = false;
                this.copyLockedFileSystemObjectdrToolStripMenuItemClass.MenuItemAvailableForUser = false;
            }

            // Visibility follows the Windows version on every system, not only on Windows 2000.
            this.microsoftDiagnosticsTooldrToolStripMenuItemClass.Visible =
                DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper;

            // Hybrid shutdown
            this.hybridShutdownToolStripMenuItem.Visible =
                DRStaticData.WindowsEnvironment.IsWindows8Eight;

            // Set menu on availability
            this.hibernateToolStripMenuItem.Visible =
                DRStaticMethods.WindowsInformation.QuerySystemPowerModeSupport(
                PowerModeTypes.PowerTypeHibernate) == TriStateResult.True;

            // Each power item is shown only when support is a definite True; both False and the
            // third state hide it.
            this.standbyToolStripMenuItem.Visible =
                DRStaticMethods.WindowsInformation.QuerySystemPowerModeSupport(
                PowerModeTypes.PowerTypeStandby) == TriStateResult.True;

            this.shutdownToolStripMenuItem.Visible =
                DRStaticMethods.WindowsInformation.QuerySystemPowerModeSupport(
                PowerModeTypes.PowerTypeOff) == TriStateResult.True;
        }

        /// <summary>
        /// This method adjusts the menus on the devices tree view after determing the operating
        /// system target environment
        /// </summary>
        private void ModifyDeviceMenuesForTargetOperatingSystem()
        {
            // Device problem for win xp
            deviceProblemWizardtoolStripMenuItem.Enabled =
                DRStaticData.WindowsEnvironment.IsWindowsXP;

            // Visibility and availability follow Enabled, so the wizard exists only on Windows XP.
            deviceProblemWizardtoolStripMenuItem.Visible =
                deviceProblemWizardtoolStripMenuItem.Enabled;

            deviceProblemWizardtoolStripMenuItem.MenuItemAvailableForUser =
                deviceProblemWizardtoolStripMenuItem.Visible;
        }

        // Modify this form system menu
        private void ModifyMainFormSystemMenu()
        {
            try
            {
                // Passing false returns the form's own copy of the system menu, which can be
                // changed.
                IntPtr SystemMenuHandle = User32API.GetSystemMenu(
                    this.Handle,
                    false);

                if (SystemMenuHandle != IntPtr.Zero)
                {
                    // Each entry is added once per call; calling this method again would add the
                    // items twice.
                    User32API.AppendMenu(SystemMenuHandle, SysMenuCommands.MF_SEPARATOR, 0, String.Empty);
                    // The command IDs 11044 and 11034 must match the values the window procedure
                    // tests for WM_SYSCOMMAND.
                    User32API.AppendMenu(SystemMenuHandle, SysMenuCommands.MF_STRING, 11044u,
                        "Send to Tray ...");

                    User32API.AppendMenu(SystemMenuHandle, SysMenuCommands.MF_SEPARATOR, 0, String.Empty);

                    User32API.AppendMenu(SystemMenuHandle, SysMenuCommands.MF_STRING, 11034u,
                        "About Device Remover ...");

                    // Redraws the frame so the new entries show without waiting for a repaint.
                    User32API.DrawMenuBar(this.Handle);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(
                    ex, this);
            }
        }
        #endregion

        /// <summary>
        /// When the start mode is tray, every request to show the form becomes a request to hide
        /// it, including the first Show from the message loop, so the window stays hidden while its
        /// handle and tray icon still work. Turning the form visible later needs that start-mode
        /// flag cleared first, or this override keeps hiding it.
        /// </summary>
        protected override void SetVisibleCore(Boolean value)
        {
            base.SetVisibleCore(DRStaticData.DeviceRemoverEnvironment.StartApplicationInTrayMode ?
                // When starting to tray, pass false. When not, pass on the requested value
                false : value);
        }
    }
}
