/*
 * Watches process starts and exits through two WMI event subscriptions on Win32_Process, one for
 * instance creation and one for instance deletion, each polled once per second. StartWatching and
 * StopWatching start or stop both watchers together and record the outcome in IsWatchingEvents.
 * When a WMI event arrives, its handler reads the process fields from the event's TargetInstance
 * and raises ProcessCreated or ProcessTerminated. Any field that cannot be read keeps a default.
 * If a whole handler fails, the exception is stored in LastException and raised through
 * DRProcessesWatcherClassError. Dispose releases both watchers.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.ComponentModel;
namespace DeviceRemover.Classes {
	#region DRProcessesWatcherClass
	sealed class DRProcessesWatcherClass:IDisposable {
		#region Members
		private WqlEventQuery wqlqeProcessCreation;
		private WqlEventQuery wqlqeProcessTermination;
		private ManagementEventWatcher mewProcessCreationWatcher;
		private ManagementEventWatcher mewProcessTerminationWatcher;
		/// <summary>
		/// Tri-state because a failed start or stop can leave one watcher running and the other
		/// not; it keeps the enum's default value until StartWatching or StopWatching runs.
		/// </summary>
		private DeviceRemover.Globals.DRDataStructures.TriStateResult isWatchingEvents;
		/// <summary>
		/// Shared by the start/stop methods and all four watcher handlers. Each handler that
		/// finishes without error sets it to null, while StartWatching and StopWatching set it to a
		/// success-message Exception, so its value reflects whichever of these ran last.
		/// </summary>
		private Exception lastException = null;
		public Exception LastException {
			get { return lastException; }
			set { lastException = value; }
		}
		public DRProcessesWatcherClass() {
			// The one-second TimeSpan is the WQL WITHIN polling interval, so a process that starts
			// and ends between two polls may not be reported.
			wqlqeProcessCreation = new WqlEventQuery(
												"__InstanceCreationEvent", 
												new TimeSpan(0,0,1), 
												"TargetInstance ISA 'Win32_Process'");
			mewProcessCreationWatcher = new ManagementEventWatcher(wqlqeProcessCreation);
			mewProcessCreationWatcher.EventArrived += new System.Management.EventArrivedEventHandler(mewProcessCreationWatcher_EventArrived);
			mewProcessCreationWatcher.Stopped += new System.Management.StoppedEventHandler(mewProcessCreationWatcher_Stopped);
			// Deletion query with the same polling interval and class filter; its events feed the
			// termination handler.
			wqlqeProcessTermination = new WqlEventQuery(
														"__InstanceDeletionEvent",
														new TimeSpan(0, 0, 1),
														"TargetInstance ISA 'Win32_Process'");
			mewProcessTerminationWatcher = new ManagementEventWatcher(wqlqeProcessTermination);
			mewProcessTerminationWatcher.EventArrived += new System.Management.EventArrivedEventHandler(mewProcessTerminationWatcher_EventArrived);
			mewProcessTerminationWatcher.Stopped += new System.Management.StoppedEventHandler(mewProcessTerminationWatcher_Stopped);
		}
		public Globals.DRDataStructures.TriStateResult IsWatchingEvents {
			get { return isWatchingEvents; }
		}
		#region IDisposable Members
		/// <summary>
		/// Detaches the EventArrived handlers and disposes both watchers; the Stopped handlers are
		/// left attached.
		/// </summary>
		public void Dispose() {
			if (mewProcessCreationWatcher != null) {
				mewProcessCreationWatcher.EventArrived -=
					new System.Management.EventArrivedEventHandler(mewProcessCreationWatcher_EventArrived);
				mewProcessCreationWatcher.Dispose();
			}
			if (mewProcessTerminationWatcher != null) {
				mewProcessTerminationWatcher.Dispose();
				mewProcessTerminationWatcher.EventArrived -=
					new System.Management.EventArrivedEventHandler(mewProcessTerminationWatcher_EventArrived);
			}
		}
		#endregion
		#endregion
		#region Delegates
		/// <summary>
		/// Arguments carry -1, IntPtr.Zero, the not-available string or the unknown priority for
		/// any field the handler could not read.
		/// </summary>
		public delegate void ProcessCreatedDelegate(
													int processId ,
													Globals.DRWin32API.ProcessPriority processPriority,
													string processUserName,
													int processSessionId,
													IntPtr processHandle,
													string processName,
													string processFullPath,
													string processCommandLine);
		public delegate void ProcessTerminatedDelegate(
													int processId,
													int processExitCode,
													IntPtr processHandle,
													string processName,
													string processFullPath,
													string processCommandLine);
		public delegate void DRProcessesWatcherClassErrorDelegate(
													Exception e);
		#endregion
		#region Events
		public event ProcessCreatedDelegate ProcessCreated = null;
		public event ProcessTerminatedDelegate ProcessTerminated = null;
		public event DRProcessesWatcherClassErrorDelegate DRProcessesWatcherClassError= null;
		#endregion
		#region DRProcessesWatcher Handlers
		/// <summary>
		/// By the time this runs the process has already ended, so the exit code is looked up by
		/// PID afterwards and stays -1 if that lookup throws.
		/// </summary>
		private void mewProcessTerminationWatcher_EventArrived(object sender, EventArrivedEventArgs e) {
			try {
				using (ManagementBaseObject MBO = e.NewEvent["TargetInstance"] as ManagementBaseObject) {
					// Each field is read in its own try, so one missing or unconvertible WMI
					// property keeps its default without stopping the rest; if ProcessId fails, -1
					// is what the later lookups by PID receive.
					int ProcessId = -1;
					try {
						ProcessId = Convert.ToInt32(MBO["ProcessId"]);
					} catch { }
					IntPtr ProcessHandle = IntPtr.Zero;
					try {
						// The Handle property of Win32_Process is converted to an integer and then
						// cast to IntPtr.
						ProcessHandle = (IntPtr)Convert.ToInt32(MBO["Handle"]);
					} catch { }
					int ProcessExitCode=-1;
					try {
						ProcessExitCode = Globals.DRWin32API.Kernel32API.GetExitCodeProcess(ProcessId);
					} catch { }
					string ProcessName = Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					try {
						ProcessName = MBO["Name"].ToString();
					} catch { }
					string ProcessExecutablePath = Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					try {
						ProcessExecutablePath = MBO["ExecutablePath"].ToString();
					} catch { }
					string ProcessCommandLine = Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					try {
						// On Windows 2000 the command line is read natively by PID; on other
						// systems it comes from the WMI CommandLine property.
						if (Globals.DRStaticData.WindowsEnvironment.IsWindowsW2K) {
							ProcessCommandLine = Globals.DRStaticMethods.ProcessOperations.GetProcessCommandLineNative(ProcessId);
						} else {
							ProcessCommandLine = MBO["CommandLine"].ToString();
						}
					} catch { }
					// Subscriber exceptions are not caught here; they reach the outer catch and
					// are reported through the error event.
					if (ProcessTerminated != null) {
						ProcessTerminated(
								ProcessId,
								ProcessExitCode,
								ProcessHandle,
								ProcessName,
								ProcessExecutablePath,
								ProcessCommandLine);
					}
					// Cleared only after every subscriber has returned without throwing.
					this.lastException = null;
				}
			} catch(Exception X) {
				this.lastException = X;
				if (DRProcessesWatcherClassError != null) {
					DRProcessesWatcherClassError(X);
				}
			}
		}
		private void mewProcessCreationWatcher_EventArrived(object sender, EventArrivedEventArgs e) {
			try {
				using (ManagementBaseObject MBO = e.NewEvent["TargetInstance"] as ManagementBaseObject) {
					int ProcessId = -1;
					try {
						ProcessId = Convert.ToInt32(MBO["ProcessId"]);
					} catch { }
					// Used when Priority is missing. A raw WMI priority number is cast straight to
					// the enum, so a value with no named member is passed on as a bare number.
					Globals.DRWin32API.ProcessPriority ProcessPriority = Globals.DRWin32API.ProcessPriority.REALTIME_PRIORITY_CLASS_UNKNOWN;
					try {
						ProcessPriority = (Globals.DRWin32API.ProcessPriority)Convert.ToInt32(MBO["Priority"]);
					} catch { }
					int ProcessSessionId = -1;
					try {
						ProcessSessionId = Convert.ToInt32(MBO["SessionId"]);
					} catch { }
					string ProcessUserName = Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					try {
						// The owner name comes from a separate lookup by PID, not from the WMI
						// event itself.
						ProcessUserName = Globals.DRStaticMethods.SecurityOperations.GetUserNameFromProcessId(ProcessId);
					} catch { }
					IntPtr ProcessHandle = IntPtr.Zero;
					try {
						ProcessHandle = (IntPtr)Convert.ToInt32(MBO["Handle"]);
					} catch { }
					string ProcessName = Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					try {
						ProcessName = MBO["Name"].ToString();
					} catch { }
					string ProcessExecutablePath = Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					try {
						ProcessExecutablePath = MBO["ExecutablePath"].ToString();
					} catch { }
					string ProcessCommandLine = Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					try {
						if (Globals.DRStaticData.WindowsEnvironment.IsWindowsW2K) {
							ProcessCommandLine = Globals.DRStaticMethods.ProcessOperations.GetProcessCommandLineNative(ProcessId);
						} else {
							ProcessCommandLine = MBO["CommandLine"].ToString();
						}
					} catch { }
					if (ProcessCreated != null) {
						ProcessCreated(
								ProcessId, 
								ProcessPriority, 
								ProcessUserName,
								ProcessSessionId,
								ProcessHandle,
								ProcessName,
								ProcessExecutablePath,
								ProcessCommandLine);
					}
					this.lastException = null;
				}
			} catch (Exception X) {
				this.lastException = X;
				if (DRProcessesWatcherClassError != null) {
					DRProcessesWatcherClassError(X);
				}
			}
		}
		/// <summary>
		/// The Stopped handlers only reset LastException; they do not change IsWatchingEvents.
		/// </summary>
		private void mewProcessCreationWatcher_Stopped(object sender, StoppedEventArgs e) {
			try {
				this.lastException = null;
			} catch(Exception X) {
				this.lastException = X;
				if (DRProcessesWatcherClassError != null) {
					DRProcessesWatcherClassError(X);
				}
			}
		}
		private void mewProcessTerminationWatcher_Stopped(object sender, StoppedEventArgs e) {
			try {
				this.lastException = null;
			} catch (Exception X) {
				this.lastException = X;
				if (DRProcessesWatcherClassError != null) {
					DRProcessesWatcherClassError(X);
				}
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Stops the creation watcher before the termination watcher. If either Stop throws, the
		/// state becomes Unknown because the other watcher may still be running, and the method
		/// returns false with the exception in LastException.
		/// </summary>
		public bool StopWatching() {
			try {
				this.SetLastException(null);
				mewProcessCreationWatcher.Stop();
				mewProcessTerminationWatcher.Stop();
				isWatchingEvents = DeviceRemover.Globals.DRDataStructures.TriStateResult.False;
				return true;
			} catch (Exception X) {
				isWatchingEvents = DeviceRemover.Globals.DRDataStructures.TriStateResult.Unknown;
				this.SetLastException(X);
				return false;
			}
		}
		/// <summary>
		/// Uses the same order and failure handling as StopWatching: if the termination watcher
		/// fails to start, the creation watcher may already be running, hence Unknown.
		/// </summary>
		public bool StartWatching() {
			try {
				this.SetLastException(null);
				mewProcessCreationWatcher.Start();
				mewProcessTerminationWatcher.Start();
				isWatchingEvents = DeviceRemover.Globals.DRDataStructures.TriStateResult.True;
				return true;
			} catch (Exception X) {
				isWatchingEvents = DeviceRemover.Globals.DRDataStructures.TriStateResult.Unknown;
				this.SetLastException(X);
				return false;
			}
		}
		/// <summary>
		/// A null argument is stored as a new Exception whose message is the system text for
		/// ERROR_SUCCESS, so LastException is non-null after StartWatching or StopWatching even
		/// when they succeed.
		/// </summary>
		private void SetLastException(Exception error) {
			try {
				if (error == null) {
					lastException = new Exception((new System.ComponentModel.Win32Exception(Globals.DRWin32API.SystemErrorCodes.ERROR_SUCCESS)).Message);
				} else {
					lastException = error;
				}
			} catch { }
		}
		#endregion
	}
	#endregion
}
