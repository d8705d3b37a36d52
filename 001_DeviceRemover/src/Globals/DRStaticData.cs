#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using static DeviceRemover.Globals.DRDataStructures;

#endregion

namespace DeviceRemover.Globals
{
	#region Internal Static Data Class

	/// <summary>
	/// Process-wide state of Device Remover, grouped in nested static classes. Values that describe
	/// the machine or the process are read from it when first asked for; the run-time state
	/// (flags, handles, forms) is written by the main form and the operations while the program runs.
	/// This part holds the application environment, its notifications, diagnostics and lock objects.
	/// </summary>
	internal static partial class DRStaticData
	{
		#region Application Environment

		/// <summary>
		/// Run-time state of the application: booting and shutting-down flags, log file streams,
		/// auto-complete lists, global flags and shutdown locks, plus the registries of forms,
		/// controls and the command shell.
		/// </summary>
		public static partial class DeviceRemoverEnvironment
		{
			/// <summary>
			/// True from the start of the process until the main form has finished loading.
			/// </summary>
			public static bool ApplicationIsBooting = true;

			/// <summary>
			/// True once the shutdown of the application has begun.
			/// </summary>
			public static bool ApplicationIsShuttingDown;

			/// <summary>
			/// True when the application closes to let the update replace its files; the normal
			/// termination broadcast is then skipped.
			/// </summary>
			public static bool AppIsShuttingDownForUpdate;

			/// <summary>
			/// True when the application environment must be left (Application.Exit) at the end of
			/// the main form's closing.
			/// </summary>
			public static bool IsAppEnvironmentExitNeeded;

			/// <summary>
			/// True while an operation has locked the user interface; closing is refused meanwhile.
			/// </summary>
			public static bool IsAppShutdownForbidden;

			/// <summary>
			/// True when the main window starts hidden in the notification area.
			/// </summary>
			public static bool StartApplicationInTrayMode = DeviceRemoverProcess.CommandLineUpper.Contains("/STARTINTRAY");

			/// <summary>
			/// True when no application log file is written.
			/// </summary>
			public static bool DoNotCreateLogFiles = DeviceRemoverProcess.CommandLineUpper.Contains("/DONOTCREATELOGFILES");

			/// <summary>
			/// True when the files of the StartupExec folder are run once booting has finished.
			/// </summary>
			public static bool ExecuteApplicationStartupFoldersContent = !DeviceRemoverProcess.CommandLineUpper.Contains("/SKIPSTARTUPEXECFOLDER");

			/// <summary>
			/// True when the files of the ShutdownExec folder are run when the application closes.
			/// </summary>
			public static bool ExecuteApplicationShutdownFoldersContent = !DeviceRemoverProcess.CommandLineUpper.Contains("/SKIPSHUTDOWNEXECFOLDER");

			/// <summary>
			/// Flags that the application collects while it runs (restart needed, UI options).
			/// </summary>
			public static ApplicationGlobalFlags GlobalApplicationFlags;

			/// <summary>
			/// The application log file, opened by the main form; null when no log file is written.
			/// </summary>
			public static DRFileSystemOperationsClass.DRFileStream LogFileApplication;

			/// <summary>
			/// The debug output log file; null when debug output is not written to a file.
			/// </summary>
			public static DRFileSystemOperationsClass.DRFileStream LogFileDebug;

			/// <summary>
			/// Auto-complete entries of the command box, loaded from and saved to the auto-complete
			/// database.
			/// </summary>
			public static readonly List<string> CommandsAutoCompleteEntriesList = new List<string>();

			/// <summary>
			/// Auto-complete entries of the WMI/WQL query box, loaded from and saved to the WMI
			/// queries database.
			/// </summary>
			public static readonly List<string> WMIWQLQueryAutoCompleteEntriesList = new List<string>();

			/// <summary>
			/// The shutdown locks now held. Each ApplicationShutdownLock adds itself when created
			/// and removes itself when disposed; lock the list while changing it.
			/// </summary>
			public static readonly List<ApplicationShutdownLock> ShutdownCancelReasonLocks = new List<ApplicationShutdownLock>();

			/// <summary>
			/// Per-user settings of this session. The same object is DRDataInstances.UserEnvironment.
			/// </summary>
			public static UserEnvironmentSettings UserEnvironmentSettings
			{
				get { return DRDataInstances.UserEnvironment as UserEnvironmentSettings; }
				set { DRDataInstances.UserEnvironment = value; }
			}

			/// <summary>
			/// File names (one a line) that an application update must keep, read from the
			/// resource DeviceRemoverAppEssentialFiles.txt; empty lines and lines starting with '#'
			/// or ';' are skipped.
			/// </summary>
			public static List<string> DeviceRemoverAppEssentialFiles
			{
				get
				{
					List<string> essentialFiles = new List<string>();
					string essentialFilesText = DRStaticMethods.DeviceRemoverOperations.GetDecompressedResourceString(
						Properties.Resources.DeviceRemoverAppEssentialFiles_txt_gz, System.Text.Encoding.UTF8);

					if (!string.IsNullOrEmpty(essentialFilesText))
					{
						foreach (string line in essentialFilesText.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
						{
							string fileName = line.Trim();

							if (fileName.Length > 0 && !fileName.StartsWith("#") && !fileName.StartsWith(";"))
								essentialFiles.Add(fileName);
						}
					}
					return essentialFiles;
				}
			}

			/// <summary>
			/// Private window messages (WM_APP based) that instances of Device Remover send to each
			/// other's main window.
			/// </summary>
			public enum WM_DR_APPLICATION_MESSAGES : int
			{
				/// <summary>Show and restore the main window of the running instance.</summary>
				WM_RESTORE_MAIN_WINDOW = 0x8000 + 0x0DE1,
				/// <summary>Destroy the main window of the running instance.</summary>
				WM_DESTROY_MAIN_WINDOW = 0x8000 + 0x0DE2,
				/// <summary>Ask the running instance to terminate.</summary>
				WM_TERMINATE_DEVICE_REMOVER = 0x8000 + 0x0DE3,
				/// <summary>Broadcast by an instance that has terminated.</summary>
				WM_DEVICE_REMOVER_TERMINATED = 0x8000 + 0x0DE4
			}

			/// <summary>
			/// The forms of the application that other code reaches.
			/// </summary>
			public static class DeviceRemoverForms
			{
				private static DRCommandShellForm commandShellForm;

				/// <summary>
				/// The main form; set by the main form when it is created.
				/// </summary>
				public static DRMainForm MainForm;

				/// <summary>
				/// The splash form; set by the splash form when it is created.
				/// </summary>
				public static DRSplashForm SplashForm;

				/// <summary>
				/// The command shell window. It is created hidden on first use and created again if
				/// it has been disposed.
				/// </summary>
				public static DRCommandShellForm CommandShellForm
				{
					get
					{
						if (commandShellForm == null || commandShellForm.IsDisposed)
							commandShellForm = new DRCommandShellForm();
						return commandShellForm;
					}
					set { commandShellForm = value; }
				}

				/// <summary>
				/// Every open DRBaseForm (key and value are the form itself); a form adds itself when
				/// loaded and removes itself when closed.
				/// </summary>
				public static readonly Dictionary<Form, Form> LoadedApplicationForms = new Dictionary<Form, Form>();

				/// <summary>
				/// The open search forms, keyed by the control they search in.
				/// </summary>
				public static readonly Dictionary<Control, Form> LoadedApplicationSearchForms = new Dictionary<Control, Form>();
			}

			/// <summary>
			/// Controls of the main window that other code writes to.
			/// </summary>
			public static class DeviceRemoverControls
			{
				/// <summary>
				/// The log window of the main form.
				/// </summary>
				public static DRRichTextBoxExClass MainLogRichTextBox;
			}

			/// <summary>
			/// State of the text command shell ("DEVICE" commands).
			/// </summary>
			public static class DeviceRemoverCommandShell
			{
				/// <summary>
				/// Guards the start and end of a shell device operation.
				/// </summary>
				public static readonly object ShellDeviceOperationSyncObj = new object();

				/// <summary>
				/// True while a shell device operation is running.
				/// </summary>
				public static bool ShellDeviceOperationIsRunning;

				/// <summary>
				/// Set to true to make a running shell device operation stop at the next device.
				/// </summary>
				public static bool AbortCurrentShellDeviceOperations;

				/// <summary>
				/// True while notifications are not written to the console and lists are not
				/// refreshed in real time.
				/// </summary>
				public static bool DisableRealTimeOutput;

				/// <summary>
				/// The devices still waiting for the running shell device operation, by instance id.
				/// </summary>
				public static Dictionary<string, DeviceInstanceObject> PendingDeviceObjectsInQueue = new Dictionary<string, DeviceInstanceObject>();

				private static DRFormsTimerClass shellConsoleTimer;

				/// <summary>
				/// The timer that writes progress marks to the console while a shell device operation
				/// runs: once a second it writes the text given to Start. Created on first use.
				/// </summary>
				public static DRFormsTimerClass ShellConsoleTimer
				{
					get
					{
						if (shellConsoleTimer == null)
						{
							shellConsoleTimer = new DRFormsTimerClass();
							shellConsoleTimer.Interval = 1000;
							shellConsoleTimer.Tick += DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands.ConsoleShellTimer_Tick;
						}
						return shellConsoleTimer;
					}
				}
			}
		}

		#endregion

		#region Application Notifications

		/// <summary>
		/// Application-wide notifications. Raise them only after checking for null.
		/// </summary>
		public static class DeviceRemoverNotifications
		{
			/// <summary>
			/// Handler of DeviceRemoverApplicationAutoCompleteDatatabasePurged.
			/// </summary>
			public delegate void DeviceRemoverApplicationAutoCompleteDatatabasePurgedDelegate();

			/// <summary>
			/// Handler of DeviceRemoverApplicationAutoCompleteDatatabaseReloaded.
			/// </summary>
			public delegate void DeviceRemoverApplicationAutoCompleteDatatabaseReloadedDelegate();

			/// <summary>
			/// Raised when the auto-complete database has been deleted.
			/// </summary>
			public static DeviceRemoverApplicationAutoCompleteDatatabasePurgedDelegate DeviceRemoverApplicationAutoCompleteDatatabasePurged;

			/// <summary>
			/// Raised when the auto-complete database has been loaded again.
			/// </summary>
			public static DeviceRemoverApplicationAutoCompleteDatatabaseReloadedDelegate DeviceRemoverApplicationAutoCompleteDatatabaseReloaded;

			/// <summary>
			/// Raised when the application has finished booting.
			/// </summary>
			public static Action DeviceRemoverApplicationBootFinished;

			/// <summary>
			/// Raised when the shutdown of the application begins.
			/// </summary>
			public static Action DeviceRemoverApplicationShutdownStarted;

			/// <summary>
			/// Raised when the main form has loaded.
			/// </summary>
			public static Action<DRMainForm> MainFormLoaded;
		}

		#endregion

		#region Application Diagnostics

		/// <summary>
		/// Start-up timing and memory tracking switches.
		/// </summary>
		public static class DeviceRemoverDiagnostics
		{
			/// <summary>
			/// Measures the start-up; it runs from the first use of this class until the main form
			/// stops it when booting has finished.
			/// </summary>
			public static readonly Stopwatch StartupStopwatch = Stopwatch.StartNew();

			/// <summary>
			/// The time this process was started.
			/// </summary>
			public static readonly DateTime ApplicationStartupStartTime = GetProcessStartTime();

			/// <summary>
			/// The time booting finished; set by the main form.
			/// </summary>
			public static DateTime ApplicationStartupFinishTime;

			/// <summary>
			/// True when native memory buffers are counted in MemoryUsageStatistics.
			/// </summary>
			public static bool TrackMemoryUsage;

			/// <summary>
			/// True when every allocation and release of a counted buffer is written to the debug
			/// output.
			/// </summary>
			public static bool PrintMemoryUsage;

			/// <summary>
			/// True when the call stack of each counted allocation is written to the debug output.
			/// </summary>
			public static bool PrintMemoryConsumerStack;

			/// <summary>
			/// The number of counted native memory buffers now allocated.
			/// </summary>
			public static int MemoryUsageStatistics;

			/// <summary>
			/// True when debug messages go to the system debug buffer (OutputDebugString).
			/// </summary>
			public static bool OutputDebugDataToSystemDebugBuffer;

			/// <summary>
			/// Counters of the WM_DEVICECHANGE messages received.
			/// </summary>
			public static class DeviceChangeMessagesCounter
			{
				/// <summary>
				/// The number of device change messages received in total.
				/// </summary>
				public static ulong DBT_EVENTSTOTAL;
			}

			private static DateTime GetProcessStartTime()
			{
				try
				{
					using (Process currentProcess = Process.GetCurrentProcess())
					{
						return currentProcess.StartTime;
					}
				}
				catch
				{
					return DateTime.Now;
				}
			}
		}

		#endregion

		#region Synchronization Objects

		/// <summary>
		/// Lock objects for building and checking the devices tree and list.
		/// </summary>
		public static class ControlSynchronizationObjects
		{
			/// <summary>Guards the build of the current main view.</summary>
			public static readonly object MainFormCurrentViewBuildSyncObject = new object();

			/// <summary>Guards the BeforeCheck handling of the devices tree.</summary>
			public static readonly object TreeBeforeCheckLock = new object();

			/// <summary>Guards the AfterCheck handling of the devices tree.</summary>
			public static readonly object TreeAfterCheckLock = new object();
		}

		#endregion
	}

	#endregion
}
