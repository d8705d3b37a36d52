/*
 * Runs the main form's one-time startup sequence. It cleans up after an update, prepares runtime
 * data and the native image, loads the device-ID and autocomplete databases, the libraries and the
 * kernel driver, pre-creates child forms, hooks OS notifications, sets menu icons, starts the
 * menu-loader threads and builds the first device list. Most steps depend on switches found by
 * substring search in the upper-cased command line, so a switch also matches inside a longer
 * token. Progress goes to the splash screen, from 50 up to 95. The order matters: the registry
 * icon step uses a form created earlier. Any exception that escapes an unguarded step skips the
 * rest and closes the splash.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.XPath;

using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRWin32API;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticMethods;
using DeviceRemover.Properties;

namespace DeviceRemover.Forms {
    /// <summary>
    /// Application UI form
    /// </summary>
    internal sealed partial class DRMainForm : DRBaseForm {

        
        /// <summary>
        /// Initializes application in process startup data
        /// </summary>
        private void InitializeStartupData() {
          // Everything below runs under this one try. Only some steps have their own try. A throw
          // from an unguarded step, such as one of the pre-created forms or the device list build,
          // skips every later step and lands in the catch at the end of the method.
          try {
            //
            // Configure privileges and security for User Interface main form
            //
            // Needed UNRESTRICTED security check
            try {
                UIPermission _UIAccessPermission = new UIPermission(PermissionState.Unrestricted) {
                    Window = UIPermissionWindow.AllWindows,
                    Clipboard = UIPermissionClipboard.OwnClipboard
                };
            }
            catch(Exception ex) {
              DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }

            //
            // Do Post Update cleanup now tasks
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/DOUPDATECLEANUPS") == true) {
              // WE HERE SHOULD NOT UPDATE LOCALIZATION SINCE WE ARE STILL LOADING THE CORE !!!
              ReportDRApplicationLoadingAndInitializationProgress("Doing first start Cleanups after Update ...", 50);
              // The empty catch below swallows any failure of the whole cleanup. For example, if
              // the temp folder does not exist, Directory.GetFiles throws and no file is examined,
              // but startup carries on. The files are first copied into a list, so deleting them
              // inside the loop does not disturb the enumeration.
              try {
                // Cleanup all and everything created just after Updating DeviceRemover
                List<String> _DeviceRemoverTemporaryFileNames = new List<String>();
                //
                _DeviceRemoverTemporaryFileNames.AddRange(Directory.GetFiles(DeviceRemover.Globals.DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder));
                //
                foreach(string _DeviceRemoverTemporaryFileName in _DeviceRemoverTemporaryFileNames) {
                  // Special case: we need to remove remnants of DeviceRemoverEx file or simply blocked files as well
                  string _UpperTempFileName = Path.GetFileName(_DeviceRemoverTemporaryFileName).ToUpperInvariant();
                  // Only the file name part is tested, by suffix. "DeviceRemover.exe.tmp" becomes
                  // "DEVICEREMOVER.EXE.TMP" and matches, and so does any name ending in one of the
                  // three suffixes, such as "OLD_DEVICEREMOVER.PDB.TMP". A file like "notes.txt"
                  // is left alone.
                  if(_UpperTempFileName.EndsWith("DEVICEREMOVER.EXE.TMP"   , StringComparison.InvariantCultureIgnoreCase) == true ||
                     _UpperTempFileName.EndsWith("DEVICEREMOVER.PDB.TMP"   , StringComparison.InvariantCultureIgnoreCase) == true ||
                     _UpperTempFileName.EndsWith("DEVICEREMOVERPOSTUPDATETASKS.EXE", StringComparison.InvariantCultureIgnoreCase) == true) {

                    // Delete it
                    DeviceRemoverOperations.ConsoleWriteLine("Deleting file: " + FileSystemOperations.QuoteSpacedPathIfNeeded(_DeviceRemoverTemporaryFileName));
                    // The delete is tried first. The existence check afterwards decides whether
                    // the file was locked or blocked and must wait for a reboot.
                    FileSystemOperations.DeleteFileSystemObject(_DeviceRemoverTemporaryFileName);          
                    // If still present, schedule for delete on system reboot
                    if(FileSystemOperations.FileSystemObjectExists(_DeviceRemoverTemporaryFileName) == true) {
                      // A null destination with MOVEFILE_DELAY_UNTIL_REBOOT asks Windows to delete
                      // the file during the next boot, which handles files that are still in use
                      // right now.
                      Kernel32API.MoveFileEx(_DeviceRemoverTemporaryFileName, null, MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT);
                      // The flag is ORed in, so other global flags are kept. Setting it again for
                      // a second stuck file changes nothing. It records that the pending deletions
                      // need a restart to complete.
                      DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.GlobalApplicationFlags |= ApplicationGlobalFlags.DR_OPERATING_SYSTEM_MUST_BE_RESTARTED;
                    }
                  }
                  // Keep UI lively ...
                  Application.DoEvents();
                }
              }
              catch {
              }
            }

            //
            // Reload/Reinit Application runtime data structures
            //
            InitializeInternalDataStructures();

            //
            // Clear Native Images of Device Remover in case requested
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/CLEANUPNATIVEIMAGESONSTART") == true) {
              // This runs before the native-image check below. An image removed here can therefore
              // be generated again in the same run, unless /SKIPNATIVEIMAGECREATIONONSTART is also
              // passed.
              DeviceRemoverOperations.DeleteAllDeviceRemoverNativeImages();          
            }
            
            //
            // Check whether we need to create a native image first
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/SKIPNATIVEIMAGECREATIONONSTART") == false) {
              // Do some administration first
              ReportDRApplicationLoadingAndInitializationProgress("Generating Device Remover Native Image ...", 55);
              // From here on the messages go to the main form's message log as well as to the
              // progress reporter.
              WriteMessageLog("Checking whether Native Image needs to be generated ...");
                
              // Generate a native image if needed
              String _DeviceRemoverNativeImagePath = String.Empty;
              // Only a result of TriStateResult.True skips generation. Every other result falls
              // into the else branch and generates the image. The out parameter supplies the
              // existing image's location for the log line.
              if(DeviceRemoverOperations.IsDeviceRemoverNativeImageGenerated(out _DeviceRemoverNativeImagePath) == TriStateResult.True) {
                // The path is quoted before logging, so a folder name with spaces stays readable
                // as one token in the log.
                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("No need to generate a Native Image, one up to date already exists in: " + FileSystemOperations.QuotePath(_DeviceRemoverNativeImagePath));            
              }
              else {
                // The worker call receives this variable by reference and can store a failure in
                // it. It starts as null.
                Exception _Win32WorkerException = null;
                // This runs synchronously inside startup. The splash stays at 55 percent until it
                // returns.
                DeviceRemoverOperations.GenerateNativeApplicationImage(ref _Win32WorkerException);
              }
            }
            else {
              // The skipped branch reports the same percentage as the generating branch, so the
              // progress bar position does not depend on the switch.
              ReportDRApplicationLoadingAndInitializationProgress("Device Remover Native Image Generation skipped ...", 55);
            }

            //
            // Load and Initialize PCI, PCI.NET PCI.XML, USB.IDS, and USB-IDS translation databases for operating system and driver device IDs
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/SKIPPCIIDFILESLOADING") == false) {
              // Do some administration first
              ReportDRApplicationLoadingAndInitializationProgress("Loading PCI ID files ...", 55);

              // Load & Init
              DeviceRemoverOperations.LoadAndInitializeDeviceIdFiles();
            }
            else {
              // As with the native image, skipping keeps the progress value at 55.
              ReportDRApplicationLoadingAndInitializationProgress("Skipping PCI ID files loading ...", 55);
            }

            //
            // Load Command Prompt Autocomplete Database
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/SKIPAUTOCOMPLETEDBLOADING") == false) {
              // Do some administration first
              ReportDRApplicationLoadingAndInitializationProgress("Loading Autocomplete Database ...", 55);

              // Load & Init
              DeviceRemoverOperations.AutoCompleteDatabase.LoadAndInitializeAutoCompleteDatabase();
            }
            else {
              // Skipping this database still reports 55, and the next step raises progress to 60.
              ReportDRApplicationLoadingAndInitializationProgress("Skipping Autocomplete Database loading ...", 55);
            }

						//
            // Preload key application dynamic link libraries to get rid of wait cursor on active forms
            //
            ReportDRApplicationLoadingAndInitializationProgress("Preloading Application DLLs ...", 60);
            // This header line comes before one progress line per required library, each showing
            // that file's version information.
            ReportDRApplicationLoadingAndInitializationProgress("Application Runtime Required DLLs:", 60);
            // The list of core libraries is only reported here. Loading them happens in the single
            // call after the loop.
            foreach(String _ApplicationRequiredLibraryPath in DeviceRemoverOperations.GetApplicationRequiredCoreLibraries()) {
              // The false argument is passed through to the version formatter, and the resulting
              // string is shown as a progress message at 60 percent.
              ReportDRApplicationLoadingAndInitializationProgress(FileSystemOperations.GetFileVersionInformationString(_ApplicationRequiredLibraryPath, false), 60);
              // DoEvents pumps pending window messages between entries, so the splash repaints
              // while the loop runs on the UI thread.
              Application.DoEvents();
            }
            // The libraries are loaded after their versions are listed, so the list appears even
            // if loading later fails. A throw here goes to the outer catch.
            DeviceRemoverOperations.LoadAndInitializeDeviceRemoverLibraries();
         
            //
            // Load Device Remover Version Specific Kernel Driver
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/DONOTLOADDRIVER") == false) {
              // The driver loads unless /DONOTLOADDRIVER is present. The boot mode then decides
              // whether the extra switch is needed.
              ReportDRApplicationLoadingAndInitializationProgress("Loading Application Kernel Driver ...", 65);
              // Any mode other than Normal, such as FailSafe or FailSafeWithNetwork, needs
              // /SKIPOSSAFEMODEWARNING before the driver is loaded. Without that switch, a
              // FailSafe boot produces the message "...skipped because Windows is running in Mode:
              // FailSafe".
              if(SystemInformation.BootMode != BootMode.Normal) {
                // Check if detect Caller wants to load driver under SAFE mode
                // SAFE mode driver skip, do not load/start driver when in Safe Mode to avoid BSOD 0xC000021A {Fatal System Error}
                if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/SKIPOSSAFEMODEWARNING") == true) {
                  //
                  // Windows Install Device Remover Kernel Driver specified   
                  //
                  DeviceRemoverOperations.LoadDeviceRemoverKernelDriver();
                }
                else {
                  // User not warned, skip loading driver
                  ReportDRApplicationLoadingAndInitializationProgress("Loading Application Kernel Driver ...skipped because Windows is running in Mode: " + SystemInformation.BootMode.ToString(), 65);
                }
              }
              else { 
                //
                // Windows Install Device Remover Kernel Driver specified   
                //
                DeviceRemoverOperations.LoadDeviceRemoverKernelDriver();
              }
            }
            
            //
            // Set main form caption
            //
            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " on Machine: [" + DRStaticData.WindowsEnvironment.MachineName + "] - " + DRStaticData.DeviceRemoverInformation.AssemblyCopyright;

            //
            // We will now init the application forms first and then show them later ...
            //
            ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Forms ...", 70);

            //
            // Tries to avoid wait cursor when launching child forms ...
            //
            if(true == true) {
              //
              // Exception window
              //
              try {
                // The exception form is built with a fixed Exception and a StackTrace that
                // captures file and line information, then closed and disposed at once. This step
                // has its own try, so a failure only shows an error dialog and startup goes on.
                DRExceptionForm _TempExceptionForm = new DRExceptionForm(this, new Exception("76EDCB4E_05AE_40db_A5FB_8B3D7397216B_PRELOADING_DUMMY_EXCEPTION"), new StackTrace(true));
                // Close comes before Dispose, as for the other pre-created forms, so the form goes
                // through its normal closing path before its resources are released.
                _TempExceptionForm.Close();
                _TempExceptionForm.Dispose();
              }
              catch(Exception ex) {
                // The error dialog is owned by this form. After it is dismissed, the next
                // pre-creation step runs.
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
              }

              //
              // Showing messages child form
              //
              DRMessageBoxFormEx preloadedMessageBox = new DRMessageBoxFormEx();
              // This instance is never shown. It is closed and released right after construction.
              preloadedMessageBox.Close();
              preloadedMessageBox.Dispose();
              // Clearing the local leaves no reference to the disposed form, so it cannot be used
              // by mistake later in this long method.
              preloadedMessageBox = null;
              //
              DRMessageBoxFormEx secondPreloadedMessageBox = new DRMessageBoxFormEx();
              // The same close, dispose and clear order as the first instance applies here.
              secondPreloadedMessageBox.Close();
              secondPreloadedMessageBox.Dispose();
              secondPreloadedMessageBox = null;

              //
              // Registry CTL
              //
              DRRegistryKeyExplorerClass preloadedRegistryKeyExplorer = new DRRegistryKeyExplorerClass();
              // Dispose alone is used here, without Close, because the object is released straight
              // after construction.
              preloadedRegistryKeyExplorer.Dispose();
              preloadedRegistryKeyExplorer = null;

              //
              // Windows Setup File Explorer
              //
              DRINIINFFileExplorerClass preloadedInfIniFileExplorer = new DRINIINFFileExplorerClass();
              // Same construct-and-dispose pattern for the INF/INI explorer. Nothing from the
              // instance is kept.
              preloadedInfIniFileExplorer.Dispose();
              preloadedInfIniFileExplorer = null;

              //
              // Device Driver Search
              //
              DRServiceOrDriverSearchTabPageClass preloadedServiceOrDriverSearchTab = new DRServiceOrDriverSearchTabPageClass(this, null);
              // Disposed immediately. The local is then cleared so no live reference remains.
              preloadedServiceOrDriverSearchTab.Dispose();
              preloadedServiceOrDriverSearchTab = null;
              //
              DRDeviceSearchTabPageClass preloadedDeviceSearchTab = new DRDeviceSearchTabPageClass(this, null);
              // The device search tab page follows the same pattern as the service or driver
              // search tab above.
              preloadedDeviceSearchTab.Dispose();
              preloadedDeviceSearchTab = null;

              //
              // Device/driver properties form edit only
              //
              DRReadOnlyPropertyGridClass preloadedReadOnlyPropertyGrid = new DRReadOnlyPropertyGridClass();
              // The read-only property grid instance is created only to be disposed straight away.
              preloadedReadOnlyPropertyGrid.Dispose();
              preloadedReadOnlyPropertyGrid = null;

              //
              // Auto registered and blocked usage of privileged operations in Device Remover
              // should be qualified
              //
              DRPrivilegedOperationSurfaceForm preloadedPrivilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm();
              // This form is constructed and disposed without being closed, matching the other
              // non-dialog objects in this block.
              preloadedPrivilegedOperationSurfaceForm.Dispose();
              preloadedPrivilegedOperationSurfaceForm = null;

              //
              // It must be approved before continuation
              //
              DRPrivilegedOperationWarningForm preloadedPrivilegedOperationWarningForm = new DRPrivilegedOperationWarningForm();
              // This is the last object in the pre-creation block. After it, the real long-lived
              // form instances are created.
              preloadedPrivilegedOperationWarningForm.Dispose();
              preloadedPrivilegedOperationWarningForm = null;
            }

            //
            // Initialize form instances
            //
            DRDeviceEventsLogForm = new DRDeviceEventsLogForm(this);
            
            //
            // Init applications dependent forms now ...
            //
            DRLogfilesArchiveForm = new DRLogfilesArchiveFormForm(this);
            // Each of these forms receives this main form in its constructor.
            DRTranslateErrorMessageForm = new DRTranslateErrorCodeForm(this);
            //
            DRSearchForDeviceForm = new DRSearchForDeviceForm(this);
            // Setting Owner keeps the search form above the main form and lets it minimize and
            // close together with it.
            DRSearchForDeviceForm.Owner = this;
            //
            DRSearchForServiceOrDriver = new DRSearchForServiceOrDriverForm(this);
            // The service or driver search form is owned by the main form in the same way as the
            // device search form.
            DRSearchForServiceOrDriver.Owner = this;
            //
            DRAppPerfDataForm = new DRApplicationPerformanceDataForm(this);
            //
            DRMountedDevicesForm = new DRMountedDevicesForm(this);
            //
            DRUserInterfaceInformation = new DRUserInterfaceInformationForm(this);
            // The user-interface information form is also owned, so it follows the main form's
            // window state.
            DRUserInterfaceInformation.Owner = this;
            //
            DRWMIWQLQueryInterfaceForm = new DRWMIWQLQueryInterfaceForm(this);
            //
            DRApplicationOptionsForm = new DRApplicationOptionsForm(this);
            // The options form is owned by the main form as well. The forms created without an
            // Owner line have no owner set here.
            DRApplicationOptionsForm.Owner = this;
            //
            DRIniInfFileExplorerForm = new DRIniInfFileExplorerForm(this);
            //
            DRWindowsResourceProtectionForm = new DRWindowsProtectedResourcesForm(this, true);
            //
            DRQuickScratchPadForm = new DRTextScratchPadForm(this);
            // These three forms are created the same way. The mounted devices form created above
            // is used again later, when the registry icons are set.
            DRFileArchivePackerForm = new DRArchiveFilePackerForm(this);
            // The device-ID databases explorer is created after the databases were loaded earlier
            // in startup, unless their loading was skipped.
            DRPCIDatabasesExplorer = new DRDeviceIDsDatabasesExplorerForm(this);
            // This is the last long-lived form created before the temporary bulk removal, about
            // and device details instances.
            DRRemoteSystemDevicesInformationForm = new DRRemoteSystemDevicesForm(this);

            //
            // Init serial forms too
            //
            DRDevicesBulkRemovalForm preloadedBulkRemovalForm = new DRDevicesBulkRemovalForm(this, new Dictionary<String, DeviceInstanceObject>(), true);
            // The form is closed and then disposed, and the local is cleared, as for the message
            // boxes.
            preloadedBulkRemovalForm.Close();
            preloadedBulkRemovalForm.Dispose();
            preloadedBulkRemovalForm = null;
            //
            DRAboutBoxForm preloadedAboutBox;
            // The about box is guarded by its own try, so a failure in its constructor only
            // produces an error dialog.
            try {
              preloadedAboutBox = new DRAboutBoxForm();
              preloadedAboutBox.Close();
              preloadedAboutBox.Dispose();
            }
            catch(Exception ex) {
              // After this dialog, startup continues with the device details form.
              DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
            //
            DRDeviceDetailsForm preloadedDeviceDetailsForm;
            try {
              // The device details form gets a null second argument and is closed and disposed at
              // once. A failure is reported and startup continues.
              preloadedDeviceDetailsForm = new DRDeviceDetailsForm(this, null);
              preloadedDeviceDetailsForm.Close();
              preloadedDeviceDetailsForm.Dispose();
            }
            catch(Exception ex) {
              DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
            
            //
            // Adjust UI to platform
            //
            AdjustUserInterfaceForOperatingSystemEnvironment();

            //
            // Read and restore User Interface settings and application options
            //
            ApplyApplicationSettingsToUserInterface();
            // The system menu is changed after the settings have been applied, as the last of
            // these three interface steps.
            ModifyMainFormSystemMenu();

            //
            // Setup Devices/Services/Drivers Property Grid
            //
            drPropertyGridClassSystemDevicesPropertyTree.TargetDRMainForm = this;
            // Both property grids point back at this form and get RestoreLastSelectedProperty set
            // to true.
            drPropertyGridClassSystemDevicesPropertyTree.RestoreLastSelectedProperty = true;
            //
            drPropertyGridClassSystemDevicesListPropertiesList.TargetDRMainForm = this;
            // The list grid is configured the same way as the tree grid.
            drPropertyGridClassSystemDevicesListPropertiesList.RestoreLastSelectedProperty = true;

            //
            // Log Driver Install Frameworks API activity if requested
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/LOGDIFXAPIACTIVITY") == true) {
              // The delegate is stored in a field, not a local. Native code keeps the callback
              // pointer, and the field keeps the delegate reachable so the garbage collector does
              // not collect it while DIFx can still call it.
              delegateDifxLogCallbackCallback = new DifxLogCallbackCallback(DifxLogCallbackCallback);
              // The process id is copied as a Unicode string into unmanaged memory with
              // StringToHGlobalUni, and that pointer is handed to DIFx together with the callback.
              DriverInstallFrameworksAPI.SetDifxLogCallback(delegateDifxLogCallbackCallback, Marshal.StringToHGlobalUni(DRStaticData.DeviceRemoverProcess.ProcessId.ToString()));
            }

            //
            // Bind process to system PNP device notifications
            //
            try {
              // Device notification registration has its own try. A failure is reported, but
              // startup goes on without device events.
              WriteMessageLog("Registering for Device Notifications ...");

              DEV_BROADCAST_DEVICEINTERFACE _TargetDevBroadcastDeviceInterface = new DEV_BROADCAST_DEVICEINTERFACE();
              // dbcc_size must hold the marshalled size of the structure. Marshal.SizeOf reports
              // the size of the native layout.
              _TargetDevBroadcastDeviceInterface.dbcc_size = (uint)Marshal.SizeOf(_TargetDevBroadcastDeviceInterface);
              _TargetDevBroadcastDeviceInterface.dbcc_devicetype = DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_DEVICEINTERFACE;
              // DEVICE_NOTIFY_ALL_INTERFACE_CLASSES asks for arrival and removal notifications for
              // every device interface class, so no class GUID is filled in. They arrive as
              // WM_DEVICECHANGE messages on this form's window handle.
              IntPtr _NotificationHandle = User32API.RegisterDeviceNotification(this.Handle, ref _TargetDevBroadcastDeviceInterface, DeviceEventNotificationHandleType.DEVICE_NOTIFY_ALL_INTERFACE_CLASSES);

              // Save Notification handles for unregistering purposes during application shutdown
              if(_NotificationHandle != IntPtr.Zero) {
                // A zero handle means the registration failed. Only non-zero handles are added to
                // the list used at shutdown.
                DeviceNotificationHandles.Add(_NotificationHandle);
                //
                WriteMessageLog("Registering for Device Notifications ... success.");
                // The local is zeroed after saving, so the list keeps the only copy of the handle.
                _NotificationHandle = IntPtr.Zero;
              }
              else {
                // A Win32Exception built without arguments takes the thread's last Win32 error
                // code, and its Message gives the text of that error.
                Win32Exception _Exception = new Win32Exception();
                String _Message = "Registering for Device Notifications ... fail. Reason: " + _Exception.Message;
                //
                WriteMessageLog(_Message);
                // The failure goes both to the message log and, as a warning, to the debugger
                // output.
                DRStaticMethods.DebuggingOperations.OutputDebugStringWarning(_Message);
              }
            }
            catch(Exception ex) {
              DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
            
            //
            // Bind process event logs
            //
            try {
              // The three logs are watched in order: Application, System, Security. If one
              // StartWatching returns false, its LastException is thrown. The catch below only
              // logs it. For example, if System fails, Application keeps watching and Security is
              // never created.
              if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/MONITORSYSTEMEVENTLOGS") == true) {
              
                WriteMessageLog("Registering for Application, System and Security Event Log Entry Notifications ...");

                // The log name is passed, with null for the other two constructor arguments.
                eventLogWatcherClassApplication = new DREventLogWatcherClass("Application", null, null);
                // All three watchers share the same handler for new entries.
                eventLogWatcherClassApplication.EntryWritten += new DREventLogWatcherClass.EventLogEntryWrittenEventDelegate(ApplicationSystemOrSecurityEventLog_EntryWritten);
                // A false return makes the watcher's stored exception the failure reason shown in
                // the log.
                if(eventLogWatcherClassApplication.StartWatching() == false) {
                  throw eventLogWatcherClassApplication.LastException;
                }
                //
                eventLogWatcherClassSystem = new DREventLogWatcherClass("System", null, null);
                // The same handler is wired to the System log.
                eventLogWatcherClassSystem.EntryWritten += new DREventLogWatcherClass.EventLogEntryWrittenEventDelegate(ApplicationSystemOrSecurityEventLog_EntryWritten);
                // Startup stops creating watchers at this point if the System log watcher cannot
                // start.
                if(eventLogWatcherClassSystem.StartWatching() == false) {
                  throw eventLogWatcherClassSystem.LastException;
                }
                //
                eventLogWatcherClassSecurity = new DREventLogWatcherClass("Security", null, null);
                // The Security watcher is the last of the three and is created only if the first
                // two started.
                eventLogWatcherClassSecurity.EntryWritten += new DREventLogWatcherClass.EventLogEntryWrittenEventDelegate(ApplicationSystemOrSecurityEventLog_EntryWritten);
                if(eventLogWatcherClassSecurity.StartWatching() == false) {
                  throw eventLogWatcherClassSecurity.LastException;
                }
                
                // Success is logged only when all three watchers have started.
                WriteMessageLog("Registering for Application, System and Security Event Log Entry Notifications ... success.");
              }
            }
            catch(Exception ex) {
              // Unlike the device notification step, a failure here is only logged, with no
              // dialog.
              WriteMessageLog("Registering for Application, System and Security Event Log Entry Notifications ... failed. Reason: " + ex.Message);
            }

            //
            // Activate Services and Drivers Monitoring ?
            //
            try {
              // Service and driver monitoring runs only with /MONITORSERVICESANDDRIVERS. Both
              // handlers are attached before watching starts, so no early event is missed by a
              // handler that is not yet wired.
              if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/MONITORSERVICESANDDRIVERS") == true) {
              
                WriteMessageLog("Registering for Services and Drivers Monitoring ...");
                
                // The watcher is kept in a field, so it stays referenced after this method
                // returns.
                servicesAndDriversWatcher = new DRServicesAndDriversWatcherClass();
                // Service events go to their own handler.
                servicesAndDriversWatcher.ServiceEvent += new DRServicesAndDriversWatcherClass.ServiceEventDelegate(servicesAndDriversWatcher_ServiceEvent);
                // Driver events go to a separate handler from service events.
                servicesAndDriversWatcher.DriverEvent += new DRServicesAndDriversWatcherClass.DriverEventDelegate(servicesAndDriversWatcher_DriverEvent);
                
                // As with the event log watchers, a false return turns LastException into the
                // logged failure reason.
                if(servicesAndDriversWatcher.StartWatching() == false) {
                  throw servicesAndDriversWatcher.LastException;
                }
                
                // This success line is reached only if StartWatching returned true.
                WriteMessageLog("Registering for Services and Drivers Monitoring ... success.");
              }
            }
            catch(Exception ex) {
              // A failure is logged and startup continues.
              WriteMessageLog("Registering for Services and Drivers Monitoring ... failed. Reason: " + ex.Message);
            }

            //
            // Register valid shell WindowHandle
            //
            try {
              // Shell monitoring runs only with /MONITORSHELLACTIVITY.
              if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/MONITORSHELLACTIVITY") == true) {
              
                // The start of the registration attempt is logged first, so a failure line can
                // follow it.
                WriteMessageLog("Registering for Shell Notifications ...");
              
                // RegisterShellHookWindow returns a BOOL. The result is kept in the field, so
                // later code can tell whether this window was registered.
                RegisteredShellHookWindowHandle = User32API.RegisterShellHookWindow(this.Handle);
                // On true, the window is now registered to receive shell hook messages.
                if(RegisteredShellHookWindowHandle == true) {
                  WriteMessageLog("Registering for Shell Notifications ... success.");
                } 
                else {
                  // The last Win32 error supplies the reason text.
                  Win32Exception _Exception = new Win32Exception();
                  WriteMessageLog("Registering for Shell Notifications ... failed. Reason: " + _Exception.Message);
                }
              }
            }
            catch(Exception ex) {
              DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
            
            //
            // If monitor FSO activity, start watching now.
            //
            try {
              if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/MONITORFSOACTIVITY") == true) {
                // The watcher lives only in a local variable. Its three events are wired before
                // paths are added and watching is enabled.
                WriteMessageLog("Registering for File System activity notifications ...");
                
                DRFileSystemWatcherClass _FSOWatcher = new DRFileSystemWatcherClass();
                // Created entries are sent to their own handler.
                _FSOWatcher.FSOCreated += new DRFileSystemWatcherClass.FSOCreatedDelegate(FSOWatcher_FSOCreated);
                // Deleted entries are sent to a separate handler.
                _FSOWatcher.FSODeleted += new DRFileSystemWatcherClass.FSODeletedDelegate(FSOWatcher_FSODeleted);
                // Renames are sent to a third handler.
                _FSOWatcher.FSORenamed += new DRFileSystemWatcherClass.FSORenamedDelegate(FSOWatcher_FSORenamed);
                //
                _FSOWatcher.AddFSOToWatch(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.ExecutableDirectory, "*", true, DRFSONotifyFilters.ZeroFlag);
                // Two trees are watched recursively with the "*" pattern: the program's own folder
                // and the Windows folder.
                _FSOWatcher.AddFSOToWatch(DeviceRemover.Globals.DRStaticData.WindowsEnvironment.WindowsDirectory, "*", true, DRFSONotifyFilters.ZeroFlag);
                // Watching is enabled only after both paths are added.
                _FSOWatcher.EnableWatching = true;
                //
                if(_FSOWatcher.HasLastException == false) {
                  // This is logged only when no error was recorded.
                  WriteMessageLog("Registering for File System activity notifications ... success.");
                }
                else {
                  // The failure text comes from the watcher's LastException.
                  WriteMessageLog("Registering for File activity notifications ... failed. Reason: " + _FSOWatcher.LastException.Message);
                }
              }
            }
            catch(Exception ex) {
              // An exception from the watcher itself, rather than a recorded error, shows a dialog
              // instead of a log line.
              DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }

            //
            // If monitor network state changes, activate it now.
            //
            try {
              // Network monitoring runs only with /MONITORNETWORKSTATECHANGES.
              if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/MONITORNETWORKSTATECHANGES") == true) {
                // The start of the registration is logged before the events are hooked.
                WriteMessageLog("Registering for Network State changes notifications ...");
                
                // NetworkChange events are static. The handlers stay subscribed for the life of
                // the process unless they are removed later.
                NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
                // Changes in network availability go to a separate handler from address changes.
                NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
                
                // Success is logged unconditionally after both subscriptions.
                WriteMessageLog("Registering for Network State changes notifications ... success.");
              }
            }
            catch(Exception ex) {
              // Any exception during the subscription is shown in the standard error dialog.
              DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
            
            
            
            //
            // Update main menu with icons now
            //
            ReportDRApplicationLoadingAndInitializationProgress("Loading Application Menu Icons ...", 75);    
            
            //
            // Adjust control panel applet menu entry caption
            //
            String _ControlPanelShellNamespaceName = WindowsInformation.GetShellNamespaceName(CSIDL.CONTROLS);
            // The caption changes only if a name was returned. For example, a name of "Control
            // Panel" turns the item text into its original text followed by " (Control Panel)". An
            // empty name leaves the text unchanged.
            if(_ControlPanelShellNamespaceName != String.Empty) {
              // The name is appended in parentheses to the existing item text.
              windowsControlPanelApplicationsToolStripMenuItem.Text += " (" + _ControlPanelShellNamespaceName + ")";
            }
            //
            try {
              // The resource with ordinal 28 is loaded from shell32.dll in the system folder and
              // converted to a bitmap. If the result is not an Icon, the `as` cast gives null and
              // ToBitmap throws, so the catch applies the Windows logo instead.
              windowsShutdownToolStripMenuItem.Image = (GraphicsOperations.GetImageResourceFromBinaryByOrdinalNumber(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "shell32.dll", LoadImageImageType.LoadImageIcon, 28) as Icon).ToBitmap();
            }
            catch {
              // The fallback keeps the item enabled, only with a generic image.
              windowsShutdownToolStripMenuItem.Image = SystemIcons.WinLogo.ToBitmap();
            }
            //
            try {
              // The same pattern uses ordinal 344 from dmdskres.dll. Any failure falls back to the
              // system warning icon.
              drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.Image = (GraphicsOperations.GetImageResourceFromBinaryByOrdinalNumber(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "dmdskres.dll", LoadImageImageType.LoadImageIcon, 344) as Icon).ToBitmap();
            }
            catch {
              // The warning icon fallback leaves the item enabled.
              drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.Image = SystemIcons.Warning.ToBitmap();
            }
            //
            try {
              // From here, each tool gets its executable's icon. SystemIcons.Application is passed
              // in as the fallback icon. A null result or an exception disables the menu item
              // instead of leaving it without an image.
              Icon _driverVerifierIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "verifier.exe", SystemIcons.Application);
              // With a non-null icon, the item gets the bitmap and stays enabled.
              if(_driverVerifierIcon != null) { 
                driverVerifierToolStripMenuItem.Image = _driverVerifierIcon.ToBitmap();
              }
              else {
                // A null icon disables the item.
                driverVerifierToolStripMenuItem.Enabled = false;
              }
            }
            catch {
              // An exception disables the item in the same way.
              driverVerifierToolStripMenuItem.Enabled = false;
            }
            //
            try {
              // Notepad is looked up in the Windows folder, not the system folder.
              Icon _NotepadIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + "notepad.exe", SystemIcons.Application);
              if(_NotepadIcon != null) {
                openNotepadToolStripMenuItem.Image = _NotepadIcon.ToBitmap();
                // The scratch pad item shares Notepad's bitmap. On failure only the Notepad item
                // is disabled, and the scratch pad item keeps whatever image it had.
                drToolStripMenuItemClassScratchPad.Image = openNotepadToolStripMenuItem.Image;
              }
              else {
                // Only the Notepad item is disabled here.
                openNotepadToolStripMenuItem.Enabled = false;
              }
            }
            catch {
              // An exception also disables only the Notepad item.
              openNotepadToolStripMenuItem.Enabled = false;
            }
            //
            try {
              // The MMC icon goes to the management console item.
              Icon _MMCIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "mmc.exe", SystemIcons.Application);
              if(_MMCIcon != null) {              
                // This item uses the converted MMC icon.
                microsoftManagementConsoledrToolStripMenuItemClass.Image = _MMCIcon.ToBitmap();
              }
              else { 
                // A null icon disables the console item.
                microsoftManagementConsoledrToolStripMenuItemClass.Enabled = false;
              }
            }
            catch {
              // An exception also disables the console item.
              microsoftManagementConsoledrToolStripMenuItemClass.Enabled = false;
            }           
            //
            // Digital signature verifier
            //
            try {
              // The signature verifier's icon comes from sigverif.exe in the system folder.
              Icon _sigVerifIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "sigverif.exe", SystemIcons.Application);
              if(_sigVerifIcon != null) {
                // On success, the item gets the converted icon.
                signatureVerifierToolStripMenuItem.Image = _sigVerifIcon.ToBitmap();
              }
              else {
                // A null icon disables the signature verifier item.
                signatureVerifierToolStripMenuItem.Enabled = false;
              }
            }
            catch {
              // An exception disables the signature verifier item.
              signatureVerifierToolStripMenuItem.Enabled = false;
            }
            //
            // System restore point
            //
            try {
              // The restore tool's location depends on the OS.
              Icon _RestoreIcon = null;
              // On Windows XP the tool is in a restore subfolder of the system folder. Otherwise
              // it sits directly in the system folder.
              if(DRStaticData.WindowsEnvironment.IsWindowsXP == true) {
                _RestoreIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + @"restore\rstrui.exe", SystemIcons.Application);
              }
              else {
                // This is the non-XP path.
                _RestoreIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + @"rstrui.exe", SystemIcons.Application);
              }
              // Both restore point items share one bitmap.
              if(_RestoreIcon != null) {                
                // The main restore point item gets the converted icon.
                systemRestorePointToolStripMenuItem.Image = _RestoreIcon.ToBitmap();
                // The create item reuses the same image object.
                createSystemRestorePointdrToolStripMenuItemClass.Image = systemRestorePointToolStripMenuItem.Image;
              }
              else {
                // A null icon disables both items.
                systemRestorePointToolStripMenuItem.Enabled = false;
                // The second item copies the first item's enabled state, which is false at this
                // point.
                createSystemRestorePointdrToolStripMenuItemClass.Enabled = systemRestorePointToolStripMenuItem.Enabled;
              }
            }
            catch {
              // An exception disables both items the same way.
              systemRestorePointToolStripMenuItem.Enabled = false;
              // Here the create item again copies the disabled state.
              createSystemRestorePointdrToolStripMenuItemClass.Enabled = systemRestorePointToolStripMenuItem.Enabled;
            }
            //
            // Windows Backup application
            //
            try {
              // The backup tool's executable depends on the OS version.
              Icon _NtbckpIcon = null;
              // Vista and later use sdclt.exe. Earlier systems use ntbackup.exe.
              if(DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper == true) {
                _NtbckpIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "sdclt.exe", SystemIcons.Application);
              }
              else {
                // This is the pre-Vista executable.
                _NtbckpIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "ntbackup.exe", SystemIcons.Application);
              }
              // A non-null icon sets the backup item image.
              if(_NtbckpIcon != null) {                
                // The backup item gets the converted icon.
                windowsBackupApplicationToolStripMenuItem.Image = _NtbckpIcon.ToBitmap();
              }
              else {
                // A null icon disables the backup item.
                windowsBackupApplicationToolStripMenuItem.Enabled = false;
              }
            }
            catch {
              // An exception disables the backup item.
              windowsBackupApplicationToolStripMenuItem.Enabled = false;
            }
            //
            // System Configuration Tool
            //
            try {
              // The system configuration tool's location depends on the OS version.
              Icon _MsConfigIcon = null;
              // Vista and later use msconfig.exe from the system folder. Earlier systems use a
              // path under the Windows folder.
              if(DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper == true) {
                _MsConfigIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "msconfig.exe", SystemIcons.Application);
              }
              else {
                // This is the pre-Vista location under PCHealth.
                _MsConfigIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + @"PCHealth\HelpCtr\Binaries\MSConfig.exe", SystemIcons.Application);
              }
              // A non-null icon sets the item image.
              if(_MsConfigIcon != null) {                
                // The system configuration item gets the converted icon.
                systemConfigurationToolStripMenuItem.Image = _MsConfigIcon.ToBitmap();
              }
              else {
                // A null icon disables the item.
                systemConfigurationToolStripMenuItem.Enabled = false;
              }
            }
            catch {
              // An exception disables the item.
              systemConfigurationToolStripMenuItem.Enabled = false;
            }
            //
            // System Information Tool
            //
            try {
              // The system information tool is found under the Common Program Files special
              // folder, not the Windows folders.
              Icon _MsInfoIcon = GraphicsOperations.GetExeApplicationIcon(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + Path.DirectorySeparatorChar + @"Microsoft Shared\MSInfo\msinfo32.exe", SystemIcons.Application);
              if(_MsInfoIcon != null) {                
                // On success, the item gets the tool's icon.
                systemInformationToolStripMenuItem.Image = _MsInfoIcon.ToBitmap();
              }
              else {
                // A null icon disables the item.
                systemInformationToolStripMenuItem.Enabled = false;
              }
            }
            catch {
              // An exception disables the item.
              systemInformationToolStripMenuItem.Enabled = false;
            }
            //
            // Software control panel applet
            //
            try {
              // The icon comes from a .cpl file, passed to the same helper used for executables.
              Icon _SoftwareAppletIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "appwiz.cpl", SystemIcons.Application);
              if(_SoftwareAppletIcon != null) { 
                // The applet item gets the converted icon.
                softwareAppletToolStripMenuItem.Image = _SoftwareAppletIcon.ToBitmap();
              }
              else {
                // A null icon disables the software applet item.
                softwareAppletToolStripMenuItem.Enabled = false;
              }
            }
            catch {
              // An exception disables the software applet item.
              softwareAppletToolStripMenuItem.Enabled = false;
            }
            //
            // MSC Services
            //
            try {
              // The services console icon is loaded from the .msc file.
              Icon _ServiceMSCIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "services.msc", SystemIcons.Application);
              if(_ServiceMSCIcon != null) {                
                servicesManagementConsoledrToolStripMenuItemClass.Image = _ServiceMSCIcon.ToBitmap();
                // Both services items share this bitmap, and they are disabled together when the
                // icon is missing.
                openServicesManagementMMCSnapIndrToolStripMenuItemClass.Image = servicesManagementConsoledrToolStripMenuItemClass.Image;
              }
              else {
                // A null icon disables the first services item.
                servicesManagementConsoledrToolStripMenuItemClass.Enabled = false;
                // The second services item is disabled as well.
                openServicesManagementMMCSnapIndrToolStripMenuItemClass.Enabled = false;
              }
            }
            catch {
              // An exception disables both services items.
              servicesManagementConsoledrToolStripMenuItemClass.Enabled = false;
              // The second services item is disabled on an exception too.
              openServicesManagementMMCSnapIndrToolStripMenuItemClass.Enabled = false;
            }
            //
            // MSC Computer Management
            //
            try {
              // The computer management icon is loaded from compmgmt.msc.
              Icon _CompMgmtCompIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "compmgmt.msc", SystemIcons.Application);
              if(_CompMgmtCompIcon != null) {                
                // On success, the item gets this icon.
                computerManagementConsoleToolStripMenuItem.Image = _CompMgmtCompIcon.ToBitmap();
              }
              else {
                // A null icon disables the item.
                computerManagementConsoleToolStripMenuItem.Enabled = false;
              }
            }
            catch {
              // An exception disables the item.
              computerManagementConsoleToolStripMenuItem.Enabled = false;
            }
            //
            // Digital certificate manager      
            //
            try {
              // The colour passed to the bitmap loader depends on the OS: Magenta before Vista and
              // Black on Vista and later. It is given with resource 255 of certmgr.dll.
              Exception _TempException = null;
              Color _TransparencyColor;
              if(DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper == false) {
                // Magenta is used before Vista.
                _TransparencyColor = Color.Magenta;
              }
              else {
                // Black is used on Vista and later.
                _TransparencyColor = Color.Black;
              }
              // The helper reports errors through _TempException. Only its null return is checked
              // here.
              Image _CertificateMgrBitmap = GraphicsOperations.GetBitmapFromModuleByImageResourceID("certmgr.dll", 255, _TransparencyColor, ref _TempException);
              // A non-null bitmap is used directly.
              if(_CertificateMgrBitmap != null) { 
                // The certificate item gets the loaded bitmap.
                showFileDigitalCertificatedrToolStripMenuItemClass.Image = _CertificateMgrBitmap;
              }
              else {
                // A null bitmap falls back to the Windows logo and leaves the item enabled. Only
                // an exception disables it.
                showFileDigitalCertificatedrToolStripMenuItemClass.Image = SystemIcons.WinLogo.ToBitmap();
              }
            }
            catch {
              // An exception disables the certificate item.
              showFileDigitalCertificatedrToolStripMenuItemClass.Enabled = false;
            }
            //
            try {
              // The command prompt icon appears in three places: the main menu, the command text
              // box and the tray menu.
              Icon _CmdPromptIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "cmd.exe", SystemIcons.Application);
              if(_CmdPromptIcon != null) {
                windowsCommandPromptdrToolStripMenuItemClass.Image = _CmdPromptIcon.ToBitmap();
                // The text box takes a Bitmap, so the shared Image is cast. The image came from
                // ToBitmap, so it is a Bitmap.
                drToolStripTextBoxApplicationCommand.Image = (Bitmap)windowsCommandPromptdrToolStripMenuItemClass.Image;
                // The tray item shares the same image.
                tray_windowsCommandPromptdrToolStripMenuItemClass.Image = windowsCommandPromptdrToolStripMenuItemClass.Image;
              }
              else {
                // A null icon disables the main command prompt item.
                windowsCommandPromptdrToolStripMenuItemClass.Enabled = false;
                // The tray item is disabled along with it.
                tray_windowsCommandPromptdrToolStripMenuItemClass.Enabled = false;
              }
            }
            catch {
              // An exception disables the main item.
              windowsCommandPromptdrToolStripMenuItemClass.Enabled = false;
              // An exception disables the tray item too.
              tray_windowsCommandPromptdrToolStripMenuItemClass.Enabled = false;
            }
            //
            // Windows Trusted Publisher Wizard icon
            //
            try {
              // The icon with ordinal 3418 is loaded from cryptui.dll in the system folder.
              Exception _TempException = null;
              // The loader returns an Object. Errors are reported through _TempException.
              Object _itemImage = GraphicsOperations.GetImageResourceFromBinaryByOrdinalNumber(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "cryptui.dll", LoadImageImageType.LoadImageIcon, 3418, ref _TempException);
              if(_itemImage != null) {
                // The `as Icon` cast gives null for a non-icon result, ToBitmap then throws, and
                // the catch applies the logo fallback.
                verifyDriverCatalogFiledrToolStripMenuItemClass.Image = (_itemImage as Icon).ToBitmap();
              }
              else {
                // A null result falls back to the Windows logo and keeps the item enabled.
                verifyDriverCatalogFiledrToolStripMenuItemClass.Image = SystemIcons.WinLogo.ToBitmap();
              }
            }
            catch {
              // In the catch, the logo is applied and the item is also disabled.
              verifyDriverCatalogFiledrToolStripMenuItemClass.Image = SystemIcons.WinLogo.ToBitmap();
              // The catch disables the item.
              verifyDriverCatalogFiledrToolStripMenuItemClass.Enabled = false;
            }
            //
            //
            // DEVMGMT.MSC Windows Device Manager applet
            //
            try {
              // The device manager icon is loaded from devmgmt.msc.
              Icon _DevMgmtCompIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "devmgmt.msc", SystemIcons.Application);
              if(_DevMgmtCompIcon != null) {                
                windowsDeviceManagerToolStripMenuItem.Image = _DevMgmtCompIcon.ToBitmap();
                // The hardware assistant item shares the device manager bitmap and is disabled
                // with it.
                hardwareAssistantdrToolStripMenuItemClass.Image = windowsDeviceManagerToolStripMenuItem.Image;
              }
              else {
                // A null icon disables the device manager item.
                windowsDeviceManagerToolStripMenuItem.Enabled = false;
                // A null icon disables the hardware assistant item too.
                hardwareAssistantdrToolStripMenuItemClass.Enabled = false;
              }
            }
            catch {
              // An exception disables the device manager item.
              windowsDeviceManagerToolStripMenuItem.Enabled = false;
              // An exception disables the hardware assistant item too.
              hardwareAssistantdrToolStripMenuItemClass.Enabled = false;
            }
            //
            // MSDT diagnostics tool
            //
            try {
              // The path is kept in a variable because both the icon and the version information
              // are read from it.
              String _MsdtFileName = DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "msdt.exe";
              // The icon is taken from msdt.exe.
              Icon _msdtExecutableIcon = GraphicsOperations.GetExeApplicationIcon(_MsdtFileName, SystemIcons.Application);
              if(_msdtExecutableIcon != null) {
                // On success, the item gets the icon.
                microsoftDiagnosticsTooldrToolStripMenuItemClass.Image = _msdtExecutableIcon.ToBitmap();
                // FileVersionInfo reads the executable's version resource, and its FileDescription
                // replaces the item caption.
                FileVersionInfo _msdtMUIVersionInfo = FileVersionInfo.GetVersionInfo(_MsdtFileName);
                // If reading the description throws, the catch disables the item even though its
                // icon was already set.
                microsoftDiagnosticsTooldrToolStripMenuItemClass.Text = _msdtMUIVersionInfo.FileDescription;
              }
              else {
                // A null icon disables the diagnostics item.
                microsoftDiagnosticsTooldrToolStripMenuItemClass.Enabled = false;
              }
            }
            catch {
              // An exception disables the diagnostics item.
              microsoftDiagnosticsTooldrToolStripMenuItemClass.Enabled = false;
            }
            //
            try {
              Exception _TempException = null;
              // Ordinal 25 is loaded from "shell32.dll", given without a folder. The `as Icon`
              // cast makes any non-icon result null.
              Icon _RunDlgIcon = GraphicsOperations.GetImageResourceFromBinaryByOrdinalNumber("shell32.dll", LoadImageImageType.LoadImageIcon, 25, ref _TempException) as Icon;
              if(_RunDlgIcon != null) {
                // On success, the Run dialog item gets the bitmap.
                windowsRunDialogdrToolStripMenuItemClass.Image = _RunDlgIcon.ToBitmap();
                // The tray Run item shares the bitmap.
                tray_windowsRunDialogdrToolStripMenuItemClass.Image = windowsRunDialogdrToolStripMenuItemClass.Image;
                // The run-as-different-user item also shares the bitmap.
                runAsDifferentUserdrToolStripMenuItemClass.Image = tray_windowsRunDialogdrToolStripMenuItemClass.Image;
              }
              else {
                // A null icon disables the Run dialog item.
                windowsRunDialogdrToolStripMenuItemClass.Enabled = false;
                // A null icon disables the run-as item.
                runAsDifferentUserdrToolStripMenuItemClass.Enabled = false;
                // A null icon disables the tray Run item.
                tray_windowsRunDialogdrToolStripMenuItemClass.Enabled = false;
              }
            }
            catch {
              // An exception disables the Run dialog item.
              windowsRunDialogdrToolStripMenuItemClass.Enabled = false;
              // An exception disables the run-as item.
              runAsDifferentUserdrToolStripMenuItemClass.Enabled = false;
              // An exception disables the tray Run item.
              tray_windowsRunDialogdrToolStripMenuItemClass.Enabled = false;
            }
            //
            try {
              // With a null or empty Windows folder the whole block is skipped. The registry items
              // keep their designer state, and the global registry icon is left unset here.
              if(String.IsNullOrEmpty(DRStaticData.WindowsEnvironment.WindowsDirectory) == false) {
                // The registry editor's icon is taken from regedit.exe in the Windows folder.
                Icon _RegeditIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + "regedit.exe", SystemIcons.Application);
                if(_RegeditIcon != null) {
                  //
                  DRStaticData.GraphicsObjects.RegistryObjectIcon = _RegeditIcon.Clone() as Icon;
                  //
                  openDeviceRegistryKeyToolStripMenuItem.Image = _RegeditIcon.ToBitmap();
                  // The registry items share this bitmap through a chain of assignments, each
                  // copying the previous item's image.
                  openRegistryEditorToolStripMenuItem.Image = openDeviceRegistryKeyToolStripMenuItem.Image;
                  // The open key item copies the same image.
                  openRegistryKeyForToolStripMenuItem.Image = openRegistryEditorToolStripMenuItem.Image;
                  // The registry data item copies the same image.
                  drToolStripMenuItemClassRegistryData.Image = openRegistryKeyForToolStripMenuItem.Image;
                  // The hardware hives item copies the same image, and its drop-down items are set
                  // from it below.
                  hardwareRegistryHivesToolStripMenuItem.Image = openRegistryKeyForToolStripMenuItem.Image;
                  // This uses the mounted devices form created earlier in this method. Moving this
                  // block above that creation would fail on a null form.
                  this.DRMountedDevicesForm.openRegistryHivedrButtonClass.Image = hardwareRegistryHivesToolStripMenuItem.Image;
                  // The device registry details item copies the same image.
                  deviceRegistryDataDetailsdrToolStripMenuItemClass.Image = hardwareRegistryHivesToolStripMenuItem.Image;
                  // The export device registry item copies the same image.
                  exportDeviceRegistryDatadrToolStripMenuItemClass.Image = deviceRegistryDataDetailsdrToolStripMenuItemClass.Image;
                  // The service or driver export item copies the same image.
                  exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Image = exportDeviceRegistryDatadrToolStripMenuItemClass.Image;
                  // The service or driver details item copies the same image.
                  showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Image = exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Image;
                  //
                  foreach(ToolStripMenuItem _menuItem in hardwareRegistryHivesToolStripMenuItem.DropDownItems) {
                    // Every drop-down entry under the hardware hives item gets the same image, and
                    // DoEvents keeps the splash responsive in between.
                    _menuItem.Image = hardwareRegistryHivesToolStripMenuItem.Image;
                    // DoEvents pumps pending messages between drop-down entries.
                    Application.DoEvents();
                  }
                }
                else {
                  // If no icon was found, the stock application icon becomes the global registry
                  // icon and the registry items are disabled.
                  DRStaticData.GraphicsObjects.RegistryObjectIcon = SystemIcons.Application;
                  // The open device registry key item is disabled.
                  openDeviceRegistryKeyToolStripMenuItem.Enabled = false;
                  // The registry editor item is disabled.
                  openRegistryEditorToolStripMenuItem.Enabled = false;
                  // The open key item is disabled.
                  openRegistryKeyForToolStripMenuItem.Enabled = false;
                  // The hardware hives item is disabled.
                  hardwareRegistryHivesToolStripMenuItem.Enabled = false;
                  // The button on the mounted devices form is disabled together with the menu
                  // items.
                  this.DRMountedDevicesForm.openRegistryHivedrButtonClass.Enabled = false;
                  foreach(ToolStripMenuItem _menuItem in hardwareRegistryHivesToolStripMenuItem.DropDownItems) {
                    // Each hive drop-down entry is disabled.
                    _menuItem.Enabled = false;
                    // DoEvents pumps pending messages between drop-down entries.
                    Application.DoEvents();
                  }
                }
              }
            }
            catch(Exception _TempException) {
              // An exception disables the same set of items.
              openDeviceRegistryKeyToolStripMenuItem.Enabled = false;
              // The registry editor item is disabled.
              openRegistryEditorToolStripMenuItem.Enabled = false;
              // The open key item is disabled.
              openRegistryKeyForToolStripMenuItem.Enabled = false;
              // The hardware hives item is disabled.
              hardwareRegistryHivesToolStripMenuItem.Enabled = false;
              // The mounted devices form button is disabled too.
              this.DRMountedDevicesForm.openRegistryHivedrButtonClass.Enabled = false;
              foreach(ToolStripMenuItem _menuItem in hardwareRegistryHivesToolStripMenuItem.DropDownItems) {
                // Each hive drop-down entry is disabled here as well.
                _menuItem.Enabled = false;
                // DoEvents pumps pending messages between drop-down entries.
                Application.DoEvents();
              }
              // Unlike most icon steps, this failure is shown in a dialog, and the full exception
              // text goes into the message.
              DeviceRemoverOperations.ShowStandardErrorDialog(_TempException, "Loading Registry Editor Icons failed. Reason: " + _TempException.ToString() , this);
            }
            //
            try {
              // The task manager icon is shared by the main menu item and the tray item.
              Icon _taskMgmtIcon = GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "taskmgr.exe", SystemIcons.Application);
              if(_taskMgmtIcon != null) {                
                // On success, the main item gets the icon.
                windowsTaskManagerToolStripMenuItem.Image = _taskMgmtIcon.ToBitmap();
                // The tray item reuses the main item's image.
                tray_windowsTaskManagerdrToolStripMenuItemClass.Image = windowsTaskManagerToolStripMenuItem.Image;
              }
              else {
                // A null icon disables the main task manager item.
                windowsTaskManagerToolStripMenuItem.Enabled = false;
                // A null icon disables the tray item too.
                tray_windowsTaskManagerdrToolStripMenuItemClass.Enabled = false;
              }
            }
            catch {
              // An exception disables the main task manager item.
              windowsTaskManagerToolStripMenuItem.Enabled = false;
              // An exception disables the tray item too.
              tray_windowsTaskManagerdrToolStripMenuItemClass.Enabled = false;
            }

            //
            // Launch control panel extension thread now  - Will be done in background
            //
            ReportDRApplicationLoadingAndInitializationProgress("Loading/Building Windows Control Panel Items Menu ...", 80);
            try {
              // IsBackground = false makes this a foreground thread. The process keeps running
              // until it finishes, even if the main form closes first. It runs at the same time as
              // the rest of startup.
              Thread _ControlPanelItemsLoaderThread = new Thread(new ThreadStart(BuildWindowsControlPanelMenuEntries)) {
                  Name = "threadControlPanelItemsLoaderThread",
                  IsBackground = false
              };
              // Start returns at once. A failure to create or start the thread is swallowed by the
              // empty catch.
              _ControlPanelItemsLoaderThread.Start();
            }
            catch {
            }
            
            //
            // Launch extra tools thread now  - Will be done in background
            //
            try {
              // Unless /SKIPAPPEXTRATOOLSDBLOADING is passed, the extra tools menu is built on its
              // own foreground thread.
              if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/SKIPAPPEXTRATOOLSDBLOADING") == false) {
                ReportDRApplicationLoadingAndInitializationProgress("Loading/Building Application Extra Tools Menu Items ...", 81);
                try {
                  // This thread is named and set up like the control panel loader.
                  Thread _ApplicationToolsMenuItemsLoaderThread = new Thread(new ThreadStart(BuildApplicationExtraToolsMenuItems)) {
                      Name = "threadApplicationToolsMenuItemsLoaderThread",
                      IsBackground = false
                  };
                  // Start returns immediately, and startup continues on the UI thread.
                  _ApplicationToolsMenuItemsLoaderThread.Start();
                }
                catch {
                }
              }
              else {
                // The skip case still reports progress 81.
                ReportDRApplicationLoadingAndInitializationProgress("Loading/Building Application Extra Tools Menu Items ...skipped.", 81);
              }
            }
            catch {
            }

            //
            // Launch user defined tools loader now, if needed - Will be done in background             
            //
            try {
              // The thread starts only if the first ApplicationUserDefinedTools element contains a
              // Tool element at any depth. With no such element, the indexer returns null, the
              // call throws, and the empty catch means no thread is started.
              if(DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile.GetElementsByTagName("ApplicationUserDefinedTools")[0].SelectSingleNode("descendant::Tool") != null) {
                // Progress stays at 81, the same value as the extra tools step.
                ReportDRApplicationLoadingAndInitializationProgress("Loading/Building User defined Tools Items Menu ...", 81);
                try {
                  // This is a third foreground loader thread, again not waited for here.
                  Thread _UserDefinedToolsMenuLoaderThread = new Thread(new ThreadStart(BuildUserDefinedToolsMenuItems)) {
                      Name = "threadUserDefinedToolsMenuLoaderThread",
                      IsBackground = false
                  };
                  // Start returns immediately.
                  _UserDefinedToolsMenuLoaderThread.Start();
                }
                catch {
                }
              }
            }
            catch {
            }

            //
            // Select devices view mode
            //
            DRStartupSplashForm.ExtraProgressImage = SystemIcons.Information.ToBitmap();
            // The splash shows an information icon and a message while the view mode is chosen and
            // the list is built.
            DRStartupSplashForm.ExtraProgressMessage = "Starting Devices Analyze ...";           
            // AllPresentActive is passed in, and the returned mode drives both the menu checks and
            // the list build.
            DevicesViewBuildingMode _StartupDevicesViewMode = GetStartUpDevicesViewMode(DevicesViewBuildingMode.AllPresentActive);

            //
            // Build devices list
            //
            ReportDRApplicationLoadingAndInitializationProgress("Building Devices and Drivers/Services List ...", 85);
            // The chosen mode's enum name is shown as a progress line.
            ReportDRApplicationLoadingAndInitializationProgress("Building Mode: " + _StartupDevicesViewMode.ToString(), 85);     
            
            //
            // Update menu selections
            //
            switch(_StartupDevicesViewMode) {
              // Each mode checks a matching pair of menu items, with the second copied from the
              // first. A mode without a case leaves every item unchecked.
              case DevicesViewBuildingMode.AllDetectedAndClasses:
                // All devices and classes: the first item of the pair is checked.
                showAllDevicesAndDeviceClassesToolStripMenuItem.Checked = true;
                // The second item of the pair copies the first item's state.
                showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Checked = showAllDevicesAndDeviceClassesToolStripMenuItem.Checked;
                // The switch ends here for this mode.
                break;
              //
              case DevicesViewBuildingMode.AllDetected:
                // All detected devices: the first item of the pair is checked.
                showAllOnSystemDetectedDevicesToolStripMenuItem.Checked = true;
                // The second item of the pair copies the first item's state.
                showAllDevicesToolStripMenuItem.Checked = showAllOnSystemDetectedDevicesToolStripMenuItem.Checked;
                // The switch ends here for this mode.
                break;
              //
              case DevicesViewBuildingMode.AllPresentActive:
                // The physically present mode checks its two items.
                showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = true;
                // The second item of the pair copies the first item's state.
                showOnlyPresentDevicesToolStripMenuItem.Checked = showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked;
                // The switch ends here for this mode.
                break;
              //
              case DevicesViewBuildingMode.AllHiddenDetached:
                // The hidden/detached mode checks its two items, whose names differ in spelling.
                showOnlyHiddenDetachedDevicesToolStripMenuItem.Checked = true;
                // The second item of the pair copies the first item's state.
                showOnlyHiddenDettachedDevicesToolStripMenuItem.Checked = showOnlyHiddenDetachedDevicesToolStripMenuItem.Checked;
                // The switch ends here for this mode.
                break;
            }

            //
            // Build!
            //
            BuildSystemHardwareDevicesList(false, _StartupDevicesViewMode);
            // The device build at the line above runs with no try of its own. These messages show
            // only if it returned without throwing.
            DRStartupSplashForm.ExtraProgressImage = SystemIcons.Information.ToBitmap();
            // The success message stays on the splash until the next step replaces it.
            DRStartupSplashForm.ExtraProgressMessage = "Devices Analyze finished successfully ...";
            // Progress moves to 90 once the device list is built.
            ReportDRApplicationLoadingAndInitializationProgress("Building Devices and Drivers/Services List ... done!", 90);

            //
            // Also build services list if Caller wants to
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/LOADSERVICESANDDRIVERS") == true) {
              // Each optional list build sets the splash image and message, builds with false,
              // then appends " finished." to the same message.
              DRStartupSplashForm.ExtraProgressImage = Resources.DRServicesAndDrivers;
              // The message is set before the build so the splash shows it while the list is being
              // built.
              DRStartupSplashForm.ExtraProgressMessage = "Building Services/Drivers List, please wait ...";
              // The current splash message is reported as the progress line.
              ReportDRApplicationLoadingAndInitializationProgress(DRStartupSplashForm.ExtraProgressMessage, 90);
              // The services and drivers list is built with false.
              BuildServicesAndDriversList(false);
              // For example, "Building Services/Drivers List, please wait ..." becomes "Building
              // Services/Drivers List, please wait ... finished.".
              DRStartupSplashForm.ExtraProgressMessage += " finished.";
              // The finished message is reported at 90.
              ReportDRApplicationLoadingAndInitializationProgress(DRStartupSplashForm.ExtraProgressMessage, 90);
            }

            //
            // Build in memory loaded kernel drivers if asked to do so
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/LOADMEMORYLOADEDDRIVERS") == true) {
              // This step runs only with /LOADMEMORYLOADEDDRIVERS and follows the same splash
              // pattern.
              DRStartupSplashForm.ExtraProgressImage = Resources.DRDriversAndServices;
              // The message is shown while the kernel drivers list is built.
              DRStartupSplashForm.ExtraProgressMessage = "Building Kernel Drivers List, please wait ...";
              // The message is reported at 90.
              ReportDRApplicationLoadingAndInitializationProgress(DRStartupSplashForm.ExtraProgressMessage, 90);
              // The loaded drivers list is built with false.
              BuildInMemoryLoadedDriversList(false);
              // " finished." is appended to the same message.
              DRStartupSplashForm.ExtraProgressMessage += " finished.";
              // The finished message is reported.
              ReportDRApplicationLoadingAndInitializationProgress(DRStartupSplashForm.ExtraProgressMessage, 90);
            }
            
            //
            // Build system handles and processes system list
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/LOADPROCESSESANDHANDLES") == true) {
              // This step runs only with /LOADPROCESSESANDHANDLES.
              DRStartupSplashForm.ExtraProgressImage = Resources.DRProcessesAndHandles;
              // The message is shown while the process list is built.
              DRStartupSplashForm.ExtraProgressMessage = "Building running Processes List, please wait ...";
              // The message is reported at 90.
              ReportDRApplicationLoadingAndInitializationProgress(DRStartupSplashForm.ExtraProgressMessage, 90);
              // The running processes list is built with false.
              BuildSystemRunningProcessesList(false);
              // " finished." is appended to the message.
              DRStartupSplashForm.ExtraProgressMessage += " finished.";
              // The finished message is reported.
              ReportDRApplicationLoadingAndInitializationProgress(DRStartupSplashForm.ExtraProgressMessage, 90);
            }

            //
            // Adding system monitor tab if Caller wants to
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/ADDSYSMONTAB") == true) {
              // This step runs only with /ADDSYSMONTAB.
              DRStartupSplashForm.ExtraProgressImage = Resources.DRProcessesAndHandles;
              // The message is shown while the control is added.
              DRStartupSplashForm.ExtraProgressMessage = "Adding System Monitor Control, please wait ...";
              // Only when the tab is added does the view switch to the device tree tab and select
              // its first node.
              if(DeviceRemoverOperations.DeviceRemoverCommands.ShowSystemMonitorTab(true) == true) { 
                // The device tree tab becomes the selected tab.
                drTabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;
                // The tree's first node is selected.
                drTreeViewDRAvailableDevicesTree.SelectedNode = drTreeViewDRAvailableDevicesTree.Nodes[0];
              }
              // " finished." is appended whether or not the tab was added.
              DRStartupSplashForm.ExtraProgressMessage += " finished.";
              // The finished message is reported.
              ReportDRApplicationLoadingAndInitializationProgress(DRStartupSplashForm.ExtraProgressMessage, 90);
            }
            //
            DRStartupSplashForm.ExtraProgressImage = null;
            // The splash image and message are cleared, so nothing from the optional builds stays
            // visible.
            DRStartupSplashForm.ExtraProgressMessage = String.Empty;

            //
            // Select first item in devices list
            //
            if(drListViewDRAvailableDevicesList.Items.Count > 0) {
              // Each view selects its first entry only when it has one, so an empty list or tree
              // is left alone.
              drListViewDRAvailableDevicesList.Items[0].Selected = true;
            }
            //
            if(drListViewExClassDriversAndServices.Items.Count > 0) {
              // The drivers and services list gets the same guarded first-item selection.
              drListViewExClassDriversAndServices.Items[0].Selected = true;
            }
            //
            if(drTreeViewDRAvailableDevicesTree.Nodes.Count > 0) { 
              // The tree's first node is selected only if the tree has nodes.
              drTreeViewDRAvailableDevicesTree.SelectedNode = drTreeViewDRAvailableDevicesTree.Nodes[0];
            }

            //
            // Enable debugging menu now if the Caller wants it
            //
            if(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/SHOWDEBUGMENU") == true) {
              // The debug menu appears only with /SHOWDEBUGMENU.
              ReportDRApplicationLoadingAndInitializationProgress("Enabling Application Debug Menu ...", 95);
              // The debug menu item is made visible.
              debugToolStripMenuItem.Visible = true;
            }
            //
            ReportDRApplicationLoadingAndInitializationProgress("Application Core has been loaded successfully!", 95);
          }
          catch(Exception ex) {
            // This is reached by any exception not handled inside a step. The error dialog is
            // owned by the main form recorded in the static data, and the splash is then closed.
            DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            // Closing the splash is guarded separately, so a second failure here cannot escape the
            // method.
            try {
              // The splash is closed only if it exists and is visible.
              if(DRStartupSplashForm != null && DRStartupSplashForm.Visible == true) {
                // FormCanBeClosed is set before Close, and the field is cleared afterwards, so
                // later code finds no splash.
                DRStartupSplashForm.FormCanBeClosed = true;
                // The splash is closed after its flag is set.
                DRStartupSplashForm.Close();
                // The field is cleared so later code finds no splash.
                DRStartupSplashForm = null;
              }
            }
            catch(Exception _SplashException) {
              // A failure while closing the splash only goes to the debugger output as an error.
              DRStaticMethods.DebuggingOperations.OutputDebugStringError(_SplashException.ToString());
            }
          }
      }

    }
}
