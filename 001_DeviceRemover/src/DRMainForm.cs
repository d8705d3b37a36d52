/*
 * Builds and tears down the main window of a Windows device and driver utility. The constructor
 * runs a fixed startup sequence: it shows a splash with progress percentages, checks admin rights,
 * loads localized device strings from Device Manager resources, opens a log file, logs host and OS
 * details, loads startup data and enables process token privileges.
 * InitializeInternalDataStructures creates the form's collections, connects to the local
 * configuration manager, starts a process-refresh thread and hooks SystemEvents for logging. Most
 * of this is published through shared static DRStaticData and DRDataInstances fields.
 * ApplicationShutdownAndCleanup releases these resources and ends by broadcasting a termination
 * message.
 */
namespace DeviceRemover {

	/// <summary>
	/// The Pseudo Device Remover Baseform.
	/// </summary>
	internal partial class DRMainForm : DeviceRemover.Classes.DRBaseForm {

		/// <summary>
		/// The event which invokes registered external functions when the hardware list enumeration has finished.
		/// </summary>
		internal event DeviceRemoverHardwareListEnumerationFinishedDelegate DeviceRemoverHardwareListEnumerationFinished {
			// Synchronized accessors take the instance lock, so subscriptions made from different
			// threads at the same moment cannot lose each other's handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { this.r += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.r -= value; }
		}

		/// <summary>
		/// Lets external code subscribe to the start of hardware list enumeration, with the same
		/// locking as the finished event above.
		/// </summary>
		internal event DeviceRemoverHardwareListEnumerationStartedDelegate DeviceRemoverHardwareListEnumerationStarted {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { this.t += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.t -= value; }
		}

		/// <summary>
		/// Lets external code subscribe to Windows device notification arrivals; the accessors are
		/// synchronized like the two events above.
		/// </summary>
		internal event WindowsDeviceNotificationArrivedDelegate WindowsDeviceNotificationArrived {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { this.u += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.u -= value; }
		}

		/// <summary>
		/// The default constructor of the Device Remover main window form. It contains all necessary pre-window initialization procedures already eg. loading
		/// the Splash form and checking for admin rights.
		/// </summary>
		internal DRMainForm() : base() {
			// Any exception during startup is logged as a debug string and shown in a modal
			// exception form. The constructor then returns normally, so the form may exist with
			// only part of its startup done.
			try {
				bool TrayLetsUsDock;
				DeviceRemover.Globals.DRWin32API.WindowsElevationFlags ElevationFlags;
				string szStatusReport;

				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Main " + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " Form Constructor Entry...");
				// Subscribed first so that exceptions on other threads during the rest of startup
				// already reach CurrentDomain_UnhandledException.
				System.AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(this.CurrentDomain_UnhandledException);
				// Published globally before the splash is created, because the splash and later
				// shared code can reach the main form through this reference.
				DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm = this;

				this.drSplashForm = new DeviceRemover.Forms.DRSplashForm(this);
				this.drSplashForm.RequestApplicationTermination += new DeviceRemover.Forms.DRSplashForm.RequestApplicationTerminationDelegate(this.DRSplashForm_RequestApplicationTermination);
				// The splash is kept open until startup ends; its tray icon is hidden at the end
				// of the successful path.
				this.drSplashForm.FormCanBeClosed = false;
				// Switches are matched as substrings of the upper-cased command line, so
				// "/nosplash" is accepted, and so is any longer argument that contains it.
				if (DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/NOSPLASH")) {
					DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Hiding Splash: /NOSPLASH");
				} else {
					this.drSplashForm.Show();
				}
				this.ReportDRApplicationLoadingAndInitializationProgress("User Context Security Check ...", 5);
				if (DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/OVERRIDEADMIN")) {
					this.WriteMessageLog("Overriding User Admin Requirement (/OVERRIDEADMIN) ...");
				} else {
					// Runs only without /OVERRIDEADMIN; the true argument selects the termination
					// option named by the method.
					DeviceRemover.Globals.DRStaticMethods.SecurityOperations.IsUserInAdminGroupOptionalTerminateApplication(true);
				}

				this.ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Components ...", 10);
				// Must run before the next line, because the rich text box it publishes is created
				// here.
				this.InitializeComponent();

				DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.DeviceRemoverControls.MainLogRichTextBox = this.drRichTextBoxDRMessages;

				this.ReportDRApplicationLoadingAndInitializationProgress("Initializing Core Application Structures ...", 20);
				// Reports its own step at 15, between the 10 and 20 steps shown here.
				this.InitializeApplicationLocalizedData();

				this.ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Logfiles ...", 30);
				// Creates DRStaticData.DeviceRemoverEnvironment.LogFileStream, which
				// ApplicationShutdownAndCleanup later flushes and closes.
				this.InitializeLogFileSystem();

				this.WriteMessageLog("Starting Application ..." + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - by " + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyCompany);
				this.WriteMessageLog("Application Binary MD5 Hash: " + DeviceRemover.Globals.DRStaticMethods.SecurityOperations.GetApplicationExeBinaryMD5Hash());
				this.WriteMessageLog("Starting on Host \"" + DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName + "\" from User \"" + System.Environment.UserName + "\"");
				this.WriteMessageLog("Hardware System: " + DeviceRemover.Globals.DRStaticMethods.EnvironmentOperations.GetCPUVendorNameString());
				this.WriteMessageLog("Operating System: " + System.Environment.OSVersion.VersionString + " " + DeviceRemover.Globals.DRStaticMethods.WindowsInformation.GetProductAndVersionString());
				this.WriteMessageLog("Operating System Architecture: " + DeviceRemover.Globals.DRStaticMethods.WindowsInformation.GetPlatformLengthString() + " System");

				// Holds whether Windows is Vista or later; it gates both the product type line and
				// the elevation flags query.
				TrayLetsUsDock = DeviceRemover.Globals.DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper();
				if (TrayLetsUsDock)
					this.WriteMessageLog("Operating System Product Type: [" + DeviceRemover.Globals.DRStaticMethods.WindowsInformation.GetWindowsVistaOrSevenProductInfoString() + "]");

				// Failures in the elevation query are swallowed so that they cannot abort startup.
				try {
					if (TrayLetsUsDock) {
						szStatusReport = string.Empty;
						// A zero status means success; on any other status szStatusReport stays
						// empty and only the heading is logged.
						if (DeviceRemover.Globals.DRWin32API.NativeInterfaceApi.RtlQueryElevationFlags(out ElevationFlags) == 0) {
							szStatusReport += "\r\nElevation Enabled: " + DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.IsFlagSet(ElevationFlags, Globals.DRWin32API.WindowsElevationFlags.ElevationEnabled).ToString() + "\r\n";
							szStatusReport += "Virtualization Enabled: " + DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.IsFlagSet(ElevationFlags, Globals.DRWin32API.WindowsElevationFlags.VirtEnabled).ToString() + "\r\n";
							szStatusReport += "Installer Detection Enabled: " + DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.IsFlagSet(ElevationFlags, Globals.DRWin32API.WindowsElevationFlags.InstallerDetectEnabled).ToString() + "\r\n";
						}
						this.WriteMessageLog("Operating System Elevation Flags Information:\r\n" + szStatusReport);
					}
				} catch (System.Exception) { }

				this.WriteMessageLog("Running on CPU Speed:\r\n" + DeviceRemover.Globals.DRStaticMethods.EnvironmentOperations.GetCPUSpeedInformationString() + "\r\n");
				this.WriteMessageLog("Bound .NET Runtime: " + System.Reflection.Assembly.GetExecutingAssembly().ImageRuntimeVersion);

				this.WriteMessageLog("Initialize Startup Data ...");
				this.ReportDRApplicationLoadingAndInitializationProgress("Initalizing Application Startup Data ...", 40);
				// The constructor's progress goes from 40 straight to 97, and
				// InitializeInternalDataStructures reports 50, which falls between them.
				this.InitializeStartupData();
				// InitializeInternalDataStructures replaces DRDataInstances.UserEnvironment with a
				// new object, so this flag has to be set after any such replacement or it would be
				// lost.
				if (DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/SHOWPRIVDIALOG")) {
					DeviceRemover.Globals.DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog = true;
				}

				this.ReportDRApplicationLoadingAndInitializationProgress("Enabling Application Token Privileges ...", 97);
				// The original privileges are saved before all possible privileges are enabled.
				// The process object is disposed after both calls, so its Handle is used only
				// inside this block.
				using (System.Diagnostics.Process thisproc = System.Diagnostics.Process.GetCurrentProcess()) {
					DeviceRemover.Globals.DRStaticMethods.SecurityOperations.SaveDRProcessOriginalTokenPrivileges(thisproc.Handle);
					DeviceRemover.Globals.DRStaticMethods.SecurityOperations.EnableAllPossiblePrivileges(thisproc.Handle);
				}

				// Reached only when nothing above threw; on the exception path the splash tray
				// icon is left as it is.
				this.drSplashForm.HideTrayIconAndBaloon();
			} catch (System.Exception ex) {
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
				DeviceRemover.Forms.DRExceptionForm drExceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, ex, new System.Diagnostics.StackTrace(true));
				drExceptionForm.ShowDialog();
			}
		}

		/// <summary>
		/// This property gets or sets a boolean value in the main form determining the status of the background thread processing
		/// results continously displayed in the <see cref="drListViewExClassSystemRunningProcesses">running processes tab</see>.
		/// </summary>
		internal bool EnableProcessesThreadRefreshing {
			get { return this.enableProcessesThreadRefreshing; }
			set { this.enableProcessesThreadRefreshing = value; }
		}

		/// <summary>
		/// This helper function loads localized device strings from the Windows Device Manager resources.
		/// </summary>
		private void InitializeApplicationLocalizedData() {
			// Reported at 15, between the constructor's 10 and 20 steps.
			this.ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Localized Data ...", 15);

			try {
				// Shared by reference by both PE string reads, so the second read can overwrite an
				// error from the first.
				System.Exception ex = null;
				// Each entry gets a fresh random GUID key, so adding the same type twice would
				// never collide; the map is handed to GetObjectProperties only for the culture
				// dump.
				System.Collections.Generic.Dictionary<System.Guid, System.Type> translateTypes = new System.Collections.Generic.Dictionary<System.Guid, System.Type>();
				translateTypes.Add(System.Guid.NewGuid(), typeof(System.Boolean));
				translateTypes.Add(System.Guid.NewGuid(), typeof(System.Globalization.GregorianCalendar[]));
				translateTypes.Add(System.Guid.NewGuid(), typeof(System.Globalization.Calendar[]));
				string siStr = string.Empty, piStr = string.Empty;
				System.Globalization.CultureInfo currCulture = System.Globalization.CultureInfo.CurrentCulture;

				// The culture and AppDomain dumps are only diagnostic console output, so a failure
				// in either is swallowed.
				try {
					DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Using Culture Settings based on Culture:\n\n" + DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectProperties(currCulture, true, translateTypes) + "\n");
				} catch (System.Exception) { }
				try {
					DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Application Domain Configuration Settings:\n\n" + DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectProperties(System.AppDomain.CurrentDomain.SetupInformation, false, null) + "\n");
				} catch (System.Exception) { }

				string tsPath = string.Empty;
				// From Vista on, the strings are read from the culture's MUI file: culture "en-US"
				// gives SystemDirectory\en-US\devmgr.dll.mui. Earlier systems read devmgr.dll
				// itself.
				if (DeviceRemover.Globals.DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper()) {
					tsPath = DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemDirectory + "\\" + currCulture.Name + "\\" + "devmgr.dll.mui";
				} else {
					tsPath = DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemDirectory + "\\" + "devmgr.dll";
				}

				// When a string entry cannot be read, the system message for the given Win32 error
				// code is used instead, so both shared strings always receive some text.
				if (DeviceRemover.Globals.DRStaticMethods.BinaryImageOperations.GetStringEntryFromPEBinary(tsPath, 1357, ref piStr, ref ex)) {
					DeviceRemover.Globals.DRStaticData.HardwareAndDevicesInformation.MissingHardwareRemovalAccessRightsString = piStr;
				} else {
					DeviceRemover.Globals.DRStaticData.HardwareAndDevicesInformation.MissingHardwareRemovalAccessRightsString = new System.ComponentModel.Win32Exception(8344).Message;
				}
				if (DeviceRemover.Globals.DRStaticMethods.BinaryImageOperations.GetStringEntryFromPEBinary(tsPath, 38, ref siStr, ref ex)) {
					DeviceRemover.Globals.DRStaticData.HardwareAndDevicesInformation.UnknownDeviceString = siStr;
				} else {
					DeviceRemover.Globals.DRStaticData.HardwareAndDevicesInformation.UnknownDeviceString = new System.ComponentModel.Win32Exception(4985).Message;
				}
				this.ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Localized Data... success.", 15);
			} catch (System.Exception ex) {
				// On failure the exception form is shown modally and startup continues with
				// whatever strings were set.
				this.ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Localized Data... failed.", 15);
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
				DeviceRemover.Forms.DRExceptionForm drExceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, ex, new System.Diagnostics.StackTrace(true), true);
				drExceptionForm.ShowDialog();
			}
		}

		/// <summary>
		/// This helper function initializes the various helper object lists.
		/// </summary>
		private void InitializeInternalDataStructures() {
			// Every collection is created fresh, so calling this again discards any devices,
			// classes, checked nodes or notification handles already held.
			this.ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Internal Data ...", 50);
			this.SystemEnumeratedDevicesList = new System.Collections.Generic.Dictionary<string, DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject>();
			this.LocalCheckedTreeNodes = new System.Collections.Generic.Dictionary<System.Windows.Forms.TreeNode, DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject>();
			this.SystemAllEnumeratedDeviceClasses = new System.Collections.Generic.Dictionary<string, string>();
			this.SystemAttachedEnumeratedDeviceClasses = new System.Collections.Generic.Dictionary<string, string>();
			this.SystemEnumeratedDeviceEnumerators = new System.Collections.Generic.Dictionary<string, System.Guid>();
			this.SystemAllEnumeratedDeviceSetupClassObjects = new System.Collections.Generic.List<DeviceRemover.Globals.DRDataStructures.DeviceSetupClassObject>();
			this.RunningListViewProcessObjects = new System.Collections.Generic.Dictionary<int, DeviceRemover.Globals.DRDataStructures.ListViewProcessObject>();
			this.DeviceNotificationHandles = new System.Collections.Generic.List<nint>();

			DeviceRemover.Globals.DRDataInstances.UserEnvironment = new DeviceRemover.Globals.DRDataStructures.UserEnvironment();
			DeviceRemover.Globals.DRDataInstances.UserEnvironment.UserIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();
			// The elevation column exists only on Vista or later and comes first, so later columns
			// shift by one depending on the OS. Row code that works by column index must allow for
			// this.
			if (DeviceRemover.Globals.DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper())
				this.drListViewExClassSystemRunningProcesses.Columns.Add("Is Process Elevated", 100);
			// Adds one column per public property of FileVersionInfo and then of FileInfo, in that
			// order.
			DeviceRemover.Globals.DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(typeof(System.Diagnostics.FileVersionInfo).GetProperties(), this.drListViewExClassSystemRunningProcesses);
			DeviceRemover.Globals.DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(typeof(System.IO.FileInfo).GetProperties(), this.drListViewExClassSystemRunningProcesses);

			nint DevicesMachineHandle = System.IntPtr.Zero;
			// The handle is published globally, and ApplicationShutdownAndCleanup disconnects it
			// only when it is non-zero.
			DeviceRemover.Globals.DRWin32API.SetupAPI.CM_Connect_Machine(@"\\" + DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName, out DevicesMachineHandle);
			DeviceRemover.Globals.DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle = DevicesMachineHandle;
			DeviceRemover.Globals.DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString = DeviceRemover.Globals.DRStaticMethods.DeviceOperations.GetCurrentHWProfileName();
			DeviceRemover.Globals.DRDataInstances.UserEnvironment.LocalApplicationDataFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);

			// The thread is started with no argument, so ProcessesViewRefreshThreadProc receives
			// null. It is a foreground thread, and shutdown aborts it when it has not stopped.
			this.threadProcessesRefresherThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.ProcessesViewRefreshThreadProc));
			try {
				this.threadProcessesRefresherThread.Start();
			} catch (System.Exception) { }

			// SystemEvents are static events that keep this form referenced until
			// ApplicationShutdownAndCleanup unsubscribes the same handlers.
			try {
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Starting System Events Registration ...");
				Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new System.EventHandler(this.SystemEvents_DisplaySettingsChanged);
				Microsoft.Win32.SystemEvents.DisplaySettingsChanging += new System.EventHandler(this.SystemEvents_DisplaySettingsChanging);
				Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(this.SystemEvents_PowerModeChanged);
				Microsoft.Win32.SystemEvents.SessionEnded += new Microsoft.Win32.SessionEndedEventHandler(this.SystemEvents_SessionEnded);
				Microsoft.Win32.SystemEvents.SessionEnding += new Microsoft.Win32.SessionEndingEventHandler(this.SystemEvents_SessionEnding);
				Microsoft.Win32.SystemEvents.SessionSwitch += new Microsoft.Win32.SessionSwitchEventHandler(this.SystemEvents_SessionSwitch);
				Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(this.SystemEvents_UserPreferenceChanged);
				Microsoft.Win32.SystemEvents.UserPreferenceChanging += new Microsoft.Win32.UserPreferenceChangingEventHandler(this.SystemEvents_UserPreferenceChanging);
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Starting System Events Registration ... success.");
			} catch (System.Exception ex) {
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Could not complete System Events Registration... failed! Reason: " + ex.Message);
			}
			try {
				// These process-level variables are inherited by child processes started later, so
				// a Device Manager launched from here shows details and non-present devices.
				System.Environment.SetEnvironmentVariable("DEVMGR_SHOW_DETAILS", "1", System.EnvironmentVariableTarget.Process);
				System.Environment.SetEnvironmentVariable("DEVMGR_SHOW_NONPRESENT_DEVICES", "1", System.EnvironmentVariableTarget.Process);
			} catch (System.Exception ex) {
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not set Environment Variables for the Windows Device Manager Execution from " +
					 "Device Remover. Reason: " + ex.Message);
			}
		}

		/// <summary>
		/// Each SystemEvents handler only logs, inside its own try block, so a logging failure
		/// never escapes into the system events thread.
		/// </summary>
		private void SystemEvents_UserPreferenceChanging(object sender, Microsoft.Win32.UserPreferenceChangingEventArgs e) {
			try {
				this.WriteMessageLog("User Preference Change detected. Category affected: " + e.Category.ToString());
			} catch (System.Exception) { }
		}

		/// <summary>
		/// Logs the same text as the Changing handler, so the log cannot tell the two phases apart.
		/// </summary>
		private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e) {
			try {
				this.WriteMessageLog("User Preference Change detected. Category affected: " + e.Category.ToString());
			} catch (System.Exception) { }
		}

		private void SystemEvents_SessionSwitch(object sender, Microsoft.Win32.SessionSwitchEventArgs e) {
			try {
				this.WriteMessageLog("Session Switch detected. Details for Reason: " + e.Reason.ToString());
			} catch (System.Exception) { }
		}

		private void SystemEvents_SessionEnding(object sender, Microsoft.Win32.SessionEndingEventArgs e) {
			try {
				this.WriteMessageLog("Session Ending detected. Details for Reason: " + e.Reason.ToString());
			} catch (System.Exception) { }
		}

		private void SystemEvents_SessionEnded(object sender, Microsoft.Win32.SessionEndedEventArgs e) {
			try {
				this.WriteMessageLog("Session End detected. Details for Reason: " + e.Reason.ToString());
			} catch (System.Exception) { }
		}

		private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e) {
			try {
				this.WriteMessageLog("Power Mode Change detected. Details for Mode: " + e.Mode.ToString());
			} catch (System.Exception) { }
		}

		/// <summary>
		/// This handler and the Changed one below write identical messages.
		/// </summary>
		private void SystemEvents_DisplaySettingsChanging(object sender, System.EventArgs e) {
			try {
				this.WriteMessageLog("Display Settings Change detected ...");
			} catch (System.Exception) { }
		}

		private void SystemEvents_DisplaySettingsChanged(object sender, System.EventArgs e) {
			try {
				this.WriteMessageLog("Display Settings Change detected ...");
			} catch (System.Exception) { }
		}

		/// <summary>
		/// Runs when the splash asks to terminate the application; a "No" answer leaves startup
		/// running.
		/// </summary>
		private void DRSplashForm_RequestApplicationTermination() {
			const int MB_SYSTEMMODAL = 0x1000;
			string msgBoxCaption;
			string msgBoxString;

			msgBoxString = "Do you really want to terminate the Application?";
			// Also sets the window title as a side effect, whether or not the user confirms.
			this.Text = msgBoxCaption = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " on Machine: [" +
				  DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName + "] - " + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyCopyright;
			// MB_SYSTEMMODAL is passed as a raw flag cast to MessageBoxOptions. Button2 makes "No"
			// the default, so pressing Enter does not terminate.
			if (System.Windows.Forms.MessageBox.Show(msgBoxString, msgBoxCaption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
			     System.Windows.Forms.MessageBoxDefaultButton.Button2, (System.Windows.Forms.MessageBoxOptions)MB_SYSTEMMODAL) == System.Windows.Forms.DialogResult.Yes) {
				this.ApplicationShutdownAndCleanup();
				// Win32Exception with no arguments takes the calling thread's last Win32 error, so
				// the exit code is whatever error the cleanup calls left behind.
				System.Environment.Exit(new System.ComponentModel.Win32Exception().NativeErrorCode);
			}
		}

		/// <summary>
		/// Shows the exception modally on whichever thread raised it. This stack trace is taken
		/// without file information, unlike the constructor's, and e.IsTerminating is passed on to
		/// the form.
		/// </summary>
		internal void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e) {
			DeviceRemover.Forms.DRExceptionForm drExceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, (System.Exception)e.ExceptionObject, new System.Diagnostics.StackTrace(), e.IsTerminating);
			drExceptionForm.ShowDialog();
		}

		/// <summary>
		/// Releases in order what startup acquired. It does not rethrow from the UI steps, but the
		/// driver unload and later calls outside the try blocks can still throw.
		/// </summary>
		internal void ApplicationShutdownAndCleanup() {
			try {
				try {
					// Save current application loaded modules (dll's)
					using (System.Diagnostics.Process thisproc = System.Diagnostics.Process.GetCurrentProcess())
						DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.SaveApplicationLoadedLibraries(thisproc.Modules);
				} catch (System.Exception) { }

				// The timer and the refresher thread are stopped before the views are cleared, so
				// neither can refill them during teardown.
				this.timerGeneric500Timer.Enabled = false;
				try {
					if (this.threadProcessesRefresherThread != null && this.threadProcessesRefresherThread.ThreadState != System.Threading.ThreadState.Stopped) {
						this.threadProcessesRefresherThread.Abort();
					}
				} catch (System.Exception) { }
				// Unselect the objects from Property grids
				try {
					// BeginUpdate and EndUpdate are kept in pairs; the catch path calls EndUpdate
					// too, so the controls never stay in update mode.
					this.drTreeViewDRAvailableDevicesTree.BeginUpdate();
					this.drListViewDRAvailableDevicesList.BeginUpdate();
					this.drListViewExClassDriversAndServices.BeginUpdate();

					this.drTreeViewDRAvailableDevicesTree.Nodes.Clear();
					this.drListViewDRAvailableDevicesList.Items.Clear();
					this.drListViewExClassDriversAndServices.Items.Clear();
					this.drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject = null;
					this.drPropertyGridClassSystemDevicesListPropertiesList.SelectedObject = null;
					this.drPropertyGridClassSystemDevicesPropertyTree.SelectedObject = null;

					this.drTreeViewDRAvailableDevicesTree.EndUpdate();
					this.drListViewDRAvailableDevicesList.EndUpdate();
					this.drListViewExClassDriversAndServices.EndUpdate();
				} catch (System.Exception) {
					this.drTreeViewDRAvailableDevicesTree.EndUpdate();
					this.drListViewDRAvailableDevicesList.EndUpdate();
					this.drListViewExClassDriversAndServices.EndUpdate();
				}
				try {
					// Hiding the tray icons before the process exits avoids a stale icon remaining
					// in the notification area.
					if (this.drSplashForm.notifyIconDRInitializationTrayIcon.Visible) {
						this.drSplashForm.notifyIconDRInitializationTrayIcon.Visible = false;
					}
				} catch (System.Exception) { }
				try {
					if (this.notifyIconDRTrayIcon.Visible) {
						this.notifyIconDRTrayIcon.Visible = false;
					}
					this.notifyIconDRTrayIcon.Dispose();
				} catch  (System.Exception) { }
			} catch (System.Exception) { }
			// Unload kernel driver
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.UnloadDeviceRemoverKernelDriver();
			// Each registered device notification handle is released, then the device info set and
			// the configuration manager connection, but only when they are non-zero.
			if (this.DeviceNotificationHandles != null) {
				if (this.DeviceNotificationHandles.Count > 0) {
					foreach (var value in this.DeviceNotificationHandles)
						DeviceRemover.Globals.DRWin32API.User32API.UnregisterDeviceNotification(value);
				}
			}
			if (this.DevInfoSetHandle != System.IntPtr.Zero) {
				DeviceRemover.Globals.DRWin32API.SetupAPI.SetupDiDestroyDeviceInfoList(this.DevInfoSetHandle);
			}
			if (DeviceRemover.Globals.DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle != System.IntPtr.Zero) {
				DeviceRemover.Globals.DRWin32API.SetupAPI.CM_Disconnect_Machine(DeviceRemover.Globals.DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle);
			}
			// close all open popup forms
			try {
				// Every other loaded form is closed and this form is skipped. A failure on one
				// form is written out as a debug string, and the loop moves on to the next form.
				foreach (var vForm in DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms) {
					try {
						if (!ReferenceEquals(vForm.Value, this)) {
							vForm.Value.Close();
						}
					} catch (System.Exception ex) {
						DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError(ex.ToString());
					}
				}
			} catch (System.Exception) { }
			// save the application settings to the configuration file
			try {
				// The configuration is saved before the log is closed, and a failed save is
				// ignored.
				DeviceRemover.Globals.DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXMLFile.Save(DeviceRemover.Globals.DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile);
			} catch (System.Exception) { }
			// Close the log file
			if (DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.LogFileStream != null) {
				try {
					// Flush and close are tried separately, so a failed flush does not stop the
					// stream being closed.
					DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.LogFileStream.Flush();
				} catch (System.Exception) { }
				try {
					DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.LogFileStream.Close();
				} catch (System.Exception) { }
			}
			// Free initialized modules
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.UnloadApplicationPreloadedAndUsedDlls();
			// Close Console.
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.CloseApplicationConsole();
			// Remove the Global Exception Handlers
			DeviceRemover.DRMainProgram.RemoveGlobalExceptionHandlers();

			// Delegates built from the same target and method compare equal, so these new
			// instances remove the handlers added in InitializeInternalDataStructures.
			Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= new System.EventHandler(SystemEvents_DisplaySettingsChanged);
			Microsoft.Win32.SystemEvents.DisplaySettingsChanging -= new System.EventHandler(SystemEvents_DisplaySettingsChanging);
			Microsoft.Win32.SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
			Microsoft.Win32.SystemEvents.SessionEnded -= new Microsoft.Win32.SessionEndedEventHandler(SystemEvents_SessionEnded);
			Microsoft.Win32.SystemEvents.SessionEnding -= new Microsoft.Win32.SessionEndingEventHandler(SystemEvents_SessionEnding);
			Microsoft.Win32.SystemEvents.SessionSwitch -= new Microsoft.Win32.SessionSwitchEventHandler(SystemEvents_SessionSwitch);
			Microsoft.Win32.SystemEvents.UserPreferenceChanged -= new Microsoft.Win32.UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
			Microsoft.Win32.SystemEvents.UserPreferenceChanging -= new Microsoft.Win32.UserPreferenceChangingEventHandler(SystemEvents_UserPreferenceChanging);
			// broadcast a remover application termination message to all Device Remover app instances.
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.BroadcastDeviceRemoverSystemMessage(Handle,
				  DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.WM_DR_APPLICATION_MESSAGES.WM_DEVICE_REMOVER_TERMINATED);
		}

		private void InitializeLogFileSystem() {
			try {
				// Log files go under LocalApplicationData, then the assembly file name, then
				// Logfiles\Application; CreateDirectory also creates any missing parent folders.
				string LocalAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
				string LogfileDataFolder = string.Empty;
				if (!System.IO.Directory.Exists(LocalAppData + System.IO.Path.DirectorySeparatorChar + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyFileName +
					System.IO.Path.DirectorySeparatorChar + "Logfiles" + System.IO.Path.DirectorySeparatorChar + "Application")) {
					System.IO.Directory.CreateDirectory(LocalAppData + System.IO.Path.DirectorySeparatorChar + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyFileName +
						System.IO.Path.DirectorySeparatorChar + "Logfiles" + System.IO.Path.DirectorySeparatorChar + "Application" + System.IO.Path.DirectorySeparatorChar);
				}

				LogfileDataFolder = LocalAppData + System.IO.Path.DirectorySeparatorChar + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyFileName +
					System.IO.Path.DirectorySeparatorChar + "Logfiles" + System.IO.Path.DirectorySeparatorChar + "Application" + System.IO.Path.DirectorySeparatorChar;
				// If the folder still does not exist, no stream is created and LogFileStream stays
				// null, which shutdown checks for.
				if (System.IO.Directory.Exists(LogfileDataFolder)) {
					System.DateTime dtNow = System.DateTime.Now;
					// The name holds day, month, year, 12-hour hour, minute and second, then the
					// current tick count. The ticks tell apart morning and afternoon runs and runs
					// within the same second.
					string szLogFileName = dtNow.ToString("dd_MM_yyyy_hh_mm_ss_") + dtNow.Ticks.ToString() + ".drl";

					// OpenOrCreate with FileShare.Read lets other programs read the log while it
					// is held open for writing.
					DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.LogFileStream = new DeviceRemover.Classes.DRFileSystemOperationsClass.DRFileStream(
						LogfileDataFolder + szLogFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);

				}
			} catch (System.Exception ex) {
				// A failure here shows the exception form and leaves the application without a log
				// stream.
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
				DeviceRemover.Forms.DRExceptionForm drExceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, ex, new System.Diagnostics.StackTrace(true));
				drExceptionForm.ShowDialog();
			}
		}
	}
}
