#region Using directives

using System;

#endregion

namespace DeviceRemover.Globals
{
	#region Internal Data Structures Class

	/// <summary>
	/// The data types of Device Remover: enumerations, value objects, small helper classes and
	/// exceptions. This part holds the enumerations.
	/// </summary>
	internal static partial class DRDataStructures
	{
		#region Result Enumerations

		/// <summary>
		/// Result of a probe that can also be undecided.
		/// </summary>
		public enum TriStateResult
		{
			/// <summary>The probe answered no.</summary>
			False = 0,
			/// <summary>The probe answered yes.</summary>
			True = 1,
			/// <summary>The probe could not decide.</summary>
			Unknown = 2,
			/// <summary>The probe itself failed.</summary>
			Failure = 3
		}

		/// <summary>
		/// A choice among three states (used for the execution context of extra tools: elevated,
		/// normal user, different user).
		/// </summary>
		public enum MultiState10Result
		{
			/// <summary>First state.</summary>
			State0 = 0,
			/// <summary>Second state.</summary>
			State1 = 1,
			/// <summary>Third state.</summary>
			State2 = 2
		}

		/// <summary>
		/// Progress of an operation shown in a progress list.
		/// </summary>
		public enum OperationProgressStatus
		{
			/// <summary>Waiting to start.</summary>
			OperationPending = 0,
			/// <summary>Running.</summary>
			OperationInProgress = 1,
			/// <summary>Finished without error.</summary>
			OperationSuccessfullyFinished = 2,
			/// <summary>Finished with an error.</summary>
			OperationFailed = 3
		}

		#endregion

		#region Application Enumerations

		/// <summary>
		/// The kind of a privileged operation; combinations are OR-ed. Shown by the privileged
		/// operation prompt.
		/// </summary>
		[Flags]
		public enum PrivilegedCommandType
		{
			/// <summary>Any privileged command.</summary>
			GenericPrivilegedCommand = 0x00001,
			/// <summary>Changes the system's hardware environment (devices).</summary>
			SystemHardwareEnvironment = 0x00002,
			/// <summary>Changes the operating system environment.</summary>
			OperatingSystemEnvironment = 0x00004,
			/// <summary>Changes operating system files.</summary>
			OperatingSystemFilesModification = 0x00008,
			/// <summary>Acts on drivers or services.</summary>
			OperatingSystemDriverOrServiceOperation = 0x00010,
			/// <summary>Acts on processes of the system.</summary>
			OperatingSystemProcesses = 0x00020,
			/// <summary>Changes registry data.</summary>
			RegistryDataModification = 0x00040,
			/// <summary>Accesses file system objects.</summary>
			FileSystemObjectAccessRequest = 0x00080,
			/// <summary>Queries and changes anything on the system.</summary>
			FullSystemQueryAndModificationAccess = 0x00100,
			/// <summary>Changes process security.</summary>
			ProcessSecurityModification = 0x00200,
			/// <summary>Changes the Device Remover process.</summary>
			DeviceRemoverProcessModification = 0x00400,
			/// <summary>Changes Device Remover's files.</summary>
			DeviceRemoverApplicationFilesModification = 0x00800,
			/// <summary>Changes Device Remover's environment.</summary>
			DeviceRemoverEnvironmentModification = 0x01000,
			/// <summary>Changes Device Remover's user interface.</summary>
			DeviceRemoverUIModification = 0x02000,
			/// <summary>Debugs Device Remover.</summary>
			DeviceRemoverDebugging = 0x04000,
			/// <summary>Starts Device Remover.</summary>
			DeviceRemoverStartup = 0x08000,
			/// <summary>Shuts Device Remover down.</summary>
			DeviceRemoverShutdown = 0x10000,
			/// <summary>Runs a command of a plug-in.</summary>
			DeviceRemoverPlugInCommandExecutionRequest = 0x20000
		}

		/// <summary>
		/// Flags the application collects while it runs.
		/// </summary>
		[Flags]
		public enum ApplicationGlobalFlags
		{
			/// <summary>The operating system must be restarted.</summary>
			DR_OPERATING_SYSTEM_MUST_BE_RESTARTED = 0x1,
			/// <summary>Device Remover must be restarted.</summary>
			DR_DEVICEREMOVER_MUST_BE_RESTARTED = 0x2,
			/// <summary>The device details form opens on the device object tab.</summary>
			SHOW_DEVICE_OBJECT_DETAIL_TAB_PAGE = 0x4
		}

		/// <summary>
		/// Why the application may not shut down now. None and NoShutdownReason are the same value.
		/// </summary>
		public enum ApplicationShutdownLockReason
		{
			/// <summary>Nothing prevents the shutdown.</summary>
			None = 0,
			/// <summary>Nothing prevents the shutdown.</summary>
			NoShutdownReason = None,
			/// <summary>A thread is still running.</summary>
			ThreadStillRunning = 1,
			/// <summary>A thread that must not be interrupted is still running.</summary>
			CriticalThreadStillRunning = 2,
			/// <summary>An operation is still running.</summary>
			OperationStillRunning = 3,
			/// <summary>An operation that must not be interrupted is still running.</summary>
			CriticalOperationStillRunning = 4
		}

		/// <summary>
		/// How the devices tree and list are built. DefaultBuildingMode builds with the mode the
		/// main form has selected.
		/// </summary>
		public enum DevicesViewBuildingMode
		{
			/// <summary>The mode selected in the main form.</summary>
			DefaultBuildingMode = 0,
			/// <summary>Devices that are present.</summary>
			AllPresentActive = 1,
			/// <summary>Devices that are not present (hidden, detached).</summary>
			AllHiddenDetached = 2,
			/// <summary>All devices the system has detected.</summary>
			AllDetected = 3,
			/// <summary>All detected devices grouped by their classes.</summary>
			AllDetectedAndClasses = 4
		}

		/// <summary>
		/// What a per-item menu entry does with the item's text.
		/// </summary>
		public enum ObjectMenuOperationKind
		{
			/// <summary>Copy the text to the clipboard.</summary>
			CopyItemToClipboard = 0,
			/// <summary>Search the text with the online search engine.</summary>
			OpenSearchWithOnlineSearchEngine = 1,
			/// <summary>Search the text among the services and drivers.</summary>
			OpenSearchInServicesAndDrivers = 2
		}

		/// <summary>
		/// The screen section a window is placed in.
		/// </summary>
		public enum WindowLocation
		{
			/// <summary>The top right corner of the working area.</summary>
			TopRight = 0
		}

		/// <summary>
		/// The user context level of the process token.
		/// </summary>
		public enum UserContextLevels
		{
			/// <summary>The level could not be determined.</summary>
			UnknownLevel = 0,
			/// <summary>A normal user.</summary>
			UserLevel = 1,
			/// <summary>An administrator.</summary>
			AdminLevel = 2,
			/// <summary>The local system account.</summary>
			SystemLevel = 3
		}

		#endregion

		#region Operation Enumerations

		/// <summary>
		/// What to do when a file to be created exists already.
		/// </summary>
		public enum FileCreationMode
		{
			/// <summary>Replace the existing file.</summary>
			Overwrite = 0,
			/// <summary>Create the file under a new name.</summary>
			Rename = 1,
			/// <summary>Keep the existing file and skip the new one.</summary>
			Skip = 2
		}

		/// <summary>
		/// The hash algorithm of a checksum.
		/// </summary>
		public enum ChecksumKindToGenerate
		{
			/// <summary>MD5 (cryptographic service provider).</summary>
			MD5_CSP = 0
		}

		/// <summary>
		/// The garbage collection generation to collect.
		/// </summary>
		public enum GarbageCollectionGeneration
		{
			/// <summary>Collect all generations (the oldest generation, 2, and those below it).</summary>
			FullCollect = 2
		}

		/// <summary>
		/// Requested action on a service in the bulk service operations.
		/// </summary>
		public enum ServiceControllerStatusEx
		{
			/// <summary>Stop the service.</summary>
			Stopped = 1,
			/// <summary>Start the service.</summary>
			Running = 4,
			/// <summary>Continue the paused service.</summary>
			Continue = 5,
			/// <summary>Pause the service.</summary>
			Paused = 7,
			/// <summary>Stop and start the service.</summary>
			Restart = 100,
			/// <summary>Set the service to start on demand.</summary>
			Enable = 101,
			/// <summary>Disable the service.</summary>
			Disable = 102,
			/// <summary>Delete the service.</summary>
			Delete = 103,
			/// <summary>Query the service's status.</summary>
			Interrogate = 104
		}

		/// <summary>
		/// Notify filter of a watched file system object; the values are those of
		/// System.IO.NotifyFilters, and ZeroFlag keeps the watcher's default filter.
		/// </summary>
		[Flags]
		public enum DRFSONotifyFilters
		{
			/// <summary>Keep the default filter.</summary>
			ZeroFlag = 0
		}

		/// <summary>
		/// Kinds of Windows objects known to the file system cache.
		/// </summary>
		public enum WindowsObjectType
		{
			/// <summary>A file.</summary>
			File = 0,
			/// <summary>A directory.</summary>
			Directory = 1,
			/// <summary>A process (its modules are cached).</summary>
			Process = 2,
			/// <summary>A collection of process modules.</summary>
			ProcessModules = 3
		}

		#endregion

		#region Runtime Enumerations

		/// <summary>
		/// The .NET Framework version whose native images are meant.
		/// </summary>
		public enum NETFrameworkVersions
		{
			/// <summary>The version of the loaded runtime.</summary>
			vPlatformDepended = 0
		}

		/// <summary>
		/// The bitness of an executable image.
		/// </summary>
		public enum PlatformLength
		{
			/// <summary>The bitness of the running process.</summary>
			_PlatformDependend = 0,
			/// <summary>32-bit.</summary>
			_32Bit = 1,
			/// <summary>64-bit.</summary>
			_64Bit = 2,
			/// <summary>Managed code for any platform.</summary>
			_MSIL = 3
		}

		#endregion
	}

	#endregion
}
