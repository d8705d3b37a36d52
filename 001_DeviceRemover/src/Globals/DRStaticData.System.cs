#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Microsoft.Win32;
using static DeviceRemover.Globals.DRDataStructures;

#endregion

namespace DeviceRemover.Globals
{
	/// <summary>
	/// This part holds what Device Remover knows about the machine it runs on: the operating
	/// system and its folders, the hardware and device tree state, the processor, the .NET runtime,
	/// the user, and the shared graphics objects.
	/// </summary>
	internal static partial class DRStaticData
	{
		#region Windows Environment

		/// <summary>
		/// Facts about the operating system: machine name, system folders, version flags,
		/// localized message box captions, registered window messages and the texts shown for
		/// unavailable data.
		/// </summary>
		public static class WindowsEnvironment
		{
			private static readonly OperatingSystem operatingSystem = GetOperatingSystem();
			private static readonly bool isWindowsNT = operatingSystem.Platform == PlatformID.Win32NT;
			private static string installedWDFVersion;
			private static string systemStandardWebBrowser;

			/// <summary>
			/// The NetBIOS name of this machine; the target of local service, registry and WMI calls.
			/// </summary>
			public static readonly string MachineName = Environment.MachineName;

			/// <summary>
			/// The operating system and its version (with the service pack in the revision), as the
			/// system reports it.
			/// </summary>
			public static OperatingSystem OperatingSystemVersion
			{
				get { return operatingSystem; }
			}

			/// <summary>
			/// The Windows folder (%SystemRoot%); empty when the system has none.
			/// </summary>
			public static readonly string WindowsDirectory = GetWindowsDirectory();

			/// <summary>
			/// The system folder (System32); empty when the system has none.
			/// </summary>
			public static readonly string SystemDirectory = GetSystemDirectory();

			/// <summary>
			/// The folder of the installed INF files (%SystemRoot%\INF).
			/// </summary>
			public static readonly string WindowsInfDirectory = Path.Combine(WindowsDirectory, "INF");

			/// <summary>
			/// The folder of the kernel drivers (System32\drivers).
			/// </summary>
			public static readonly string WindowsDriversDirectory = Path.Combine(SystemDirectory, "drivers");

			/// <summary>True on Windows 2000 (NT 5.0).</summary>
			public static readonly bool IsWindowsW2K = isWindowsNT && operatingSystem.Version.Major == 5 && operatingSystem.Version.Minor == 0;

			/// <summary>True on Windows XP and Server 2003 (NT 5.1 and 5.2).</summary>
			public static readonly bool IsWindowsXP = isWindowsNT && operatingSystem.Version.Major == 5 && operatingSystem.Version.Minor >= 1;

			/// <summary>True on Windows Vista (NT 6.0) and later.</summary>
			public static readonly bool IsWindowsVistaOrUpper = isWindowsNT && operatingSystem.Version.Major >= 6;

			/// <summary>True on Windows 7 (NT 6.1) and later.</summary>
			public static readonly bool IsWindows7Seven = isWindowsNT && operatingSystem.Version >= new Version(6, 1);

			/// <summary>True on Windows 8 (NT 6.2) and later.</summary>
			public static readonly bool IsWindows8Eight = isWindowsNT && operatingSystem.Version >= new Version(6, 2);

			/// <summary>
			/// The service pack level of the operating system.
			/// </summary>
			public static readonly OperatingSystemVersionInformation OperatingSystemVersionEx = new OperatingSystemVersionInformation(operatingSystem);

			/// <summary>
			/// The CLSID of the System Monitor ActiveX control (sysmon.ocx).
			/// </summary>
			public static readonly Guid SystemMonitorGuid = new Guid("C4D2D8E0-D1DD-11CE-940F-008029004347");

			/// <summary>
			/// Product name and version of the operating system.
			/// </summary>
			public static string ProductAndVersionString
			{
				get { return DRStaticMethods.WindowsInformation.GetProductAndVersionString(); }
			}

			/// <summary>
			/// The product type (edition) of Windows Vista and later.
			/// </summary>
			public static string WindowsVistaSevenOrEightProductInfoString
			{
				get { return DRStaticMethods.WindowsInformation.GetWindowsVistaSevenOrEightProductInfoString(); }
			}

			/// <summary>
			/// Whether desktop composition (Aero) is on now.
			/// </summary>
			public static TriStateResult IsWindowsAeroActivated
			{
				get { return DRStaticMethods.WindowsInformation.IsVistaSevenEightAeroActive(); }
			}

			/// <summary>
			/// The file version of the installed kernel-mode driver framework (drivers\Wdf01000.sys),
			/// or NOT_AVAILABLE_NA_STRING when it is not installed.
			/// </summary>
			public static string InstalledWDFVersion
			{
				get
				{
					if (installedWDFVersion == null)
					{
						installedWDFVersion = Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
						try
						{
							string wdfDriverFile = Path.Combine(WindowsDriversDirectory, "Wdf01000.sys");

							if (File.Exists(wdfDriverFile))
							{
								string fileVersion = FileVersionInfo.GetVersionInfo(wdfDriverFile).FileVersion;

								if (!string.IsNullOrEmpty(fileVersion))
									installedWDFVersion = fileVersion;
							}
						}
						catch (Exception ex)
						{
							DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not read the WDF version. Reason: " + ex.Message);
						}
					}
					return installedWDFVersion;
				}
			}

			/// <summary>
			/// The executable of the user's default web browser (the handler of http links), or an
			/// empty string when none is registered.
			/// </summary>
			public static string SystemStandardWebBrowser
			{
				get
				{
					if (systemStandardWebBrowser == null)
						systemStandardWebBrowser = GetStandardWebBrowser();
					return systemStandardWebBrowser;
				}
			}

			/// <summary>
			/// The captions of the system message box buttons in the language of the system.
			/// </summary>
			public static class MessageBoxLocalizedButtonStrings
			{
				/// <summary>The caption of the Yes button.</summary>
				public static string Yes
				{
					get { return DRWin32API.User32API.MessageBoxGetString(DRWin32API.MessageBoxStringConstants.Yes, "&Yes"); }
				}

				/// <summary>The caption of the No button.</summary>
				public static string No
				{
					get { return DRWin32API.User32API.MessageBoxGetString(DRWin32API.MessageBoxStringConstants.No, "&No"); }
				}
			}

			/// <summary>
			/// Window messages registered with the system.
			/// </summary>
			public static class RegisteredWindowsWindowMessages
			{
				private static uint shellHookMessage;

				/// <summary>
				/// The "SHELLHOOK" message that shell hook windows receive. When the message cannot
				/// be registered, uint.MaxValue is returned, which no window message equals.
				/// </summary>
				public static uint WM_SHELLHOOKMESSAGE
				{
					get
					{
						if (shellHookMessage == 0)
						{
							try
							{
								shellHookMessage = DRWin32API.User32API.RegisterWindowMessage("SHELLHOOK");
							}
							catch (Exception ex)
							{
								DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not register the SHELLHOOK window message. Reason: " + ex.Message);
							}
							if (shellHookMessage == 0)
								return uint.MaxValue;
						}
						return shellHookMessage;
					}
				}
			}

			/// <summary>
			/// Texts shown where data is not available; the number is the matching Win32 error code.
			/// </summary>
			public static class Win32ErrorMessages
			{
				/// <summary>Shown for a value that could not be read.</summary>
				public const string NOT_AVAILABLE_NA_STRING = "N/A";

				/// <summary>Shown for a value that is not known.</summary>
				public const string UNKNOWN_4985 = "Unknown";

				/// <summary>ERROR_SUCCESS.</summary>
				public const string OPERATION_SUCCESS_0 = "The operation completed successfully.";

				/// <summary>ERROR_CALL_NOT_IMPLEMENTED.</summary>
				public const string FUNCTION_ON_SYSTEM_NOT_SUPPORTED_120 = "This function is not supported on this system.";

				/// <summary>ERROR_NO_MORE_ITEMS.</summary>
				public const string NO_MORE_DATA_259 = "No more data is available.";

				/// <summary>ERROR_CANCELLED.</summary>
				public const string USER_ABORTED_1223 = "The operation was canceled by the user.";

				/// <summary>Shown for information that is not available.</summary>
				public const string REQUESTED_INFO_NOT_AVAILABLE_2139 = "The requested information is not available.";
			}

			/// <summary>
			/// The operating system as the system's RtlGetVersion reports it (Environment.OSVersion
			/// may be told a lower version, and is no Windows where ntdll is missing); the
			/// revision holds the service pack (major in the upper, minor in the lower 16 bits).
			/// </summary>
			private static OperatingSystem GetOperatingSystem()
			{
				try
				{
					DRWin32API.OSVERSIONINFOEX versionInformation = new DRWin32API.OSVERSIONINFOEX();
					versionInformation.dwOSVersionInfoSize = (uint)Marshal.SizeOf(typeof(DRWin32API.OSVERSIONINFOEX));

					if (DRWin32API.NativeInterfaceAPI.RtlGetVersion(ref versionInformation) == DRWin32API.NTSTATUS.STATUS_SUCCESS && versionInformation.dwPlatformId == (uint)PlatformID.Win32NT)
					{
						return new OperatingSystem(PlatformID.Win32NT, new Version((int)versionInformation.dwMajorVersion, (int)versionInformation.dwMinorVersion,
							(int)versionInformation.dwBuildNumber, (versionInformation.wServicePackMajor << 16) | versionInformation.wServicePackMinor));
					}
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not read the Windows version. Reason: " + ex.Message);
				}
				return Environment.OSVersion;
			}

			private static string GetWindowsDirectory()
			{
				string windowsDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Windows);

				if (string.IsNullOrEmpty(windowsDirectory))
					windowsDirectory = Environment.GetEnvironmentVariable("SystemRoot");
				if (string.IsNullOrEmpty(windowsDirectory))
					windowsDirectory = Environment.GetEnvironmentVariable("windir");
				return windowsDirectory ?? string.Empty;
			}

			private static string GetSystemDirectory()
			{
				string systemDirectory = Environment.SystemDirectory;

				if (string.IsNullOrEmpty(systemDirectory) && !string.IsNullOrEmpty(WindowsDirectory))
					systemDirectory = Path.Combine(WindowsDirectory, "System32");
				return systemDirectory ?? string.Empty;
			}

			private static string GetStandardWebBrowser()
			{
				try
				{
					string openCommand = null;

					// The user's choice of the http handler, then the machine-wide http handler.
					using (RegistryKey userChoiceKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice", false))
					{
						string progId = userChoiceKey == null ? null : userChoiceKey.GetValue("ProgId") as string;

						if (!string.IsNullOrEmpty(progId))
						{
							using (RegistryKey commandKey = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\open\command", false))
							{
								openCommand = commandKey == null ? null : commandKey.GetValue(string.Empty) as string;
							}
						}
					}
					if (string.IsNullOrEmpty(openCommand))
					{
						using (RegistryKey commandKey = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command", false))
						{
							openCommand = commandKey == null ? null : commandKey.GetValue(string.Empty) as string;
						}
					}
					if (string.IsNullOrEmpty(openCommand))
						return string.Empty;

					// The command is "<executable>" <arguments>, with or without quotes.
					openCommand = openCommand.Trim();
					if (openCommand.StartsWith("\""))
					{
						int closingQuote = openCommand.IndexOf('"', 1);
						return closingQuote > 1 ? openCommand.Substring(1, closingQuote - 1) : openCommand.Trim('"');
					}

					int executableEnd = openCommand.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
					return executableEnd > 0 ? openCommand.Substring(0, executableEnd + 4) : openCommand.Split(' ')[0];
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not read the default web browser. Reason: " + ex.Message);
					return string.Empty;
				}
			}
		}

		#endregion

		#region Hardware And Devices Information

		/// <summary>
		/// State of the device tree: machine and device information set handles, well-known class
		/// GUIDs, the registry paths of the device keys and the caches of enumerated classes and
		/// devices.
		/// </summary>
		public static class HardwareAndDevicesInformation
		{
			/// <summary>
			/// The Plug and Play manager's device key (relative to HKEY_LOCAL_MACHINE).
			/// </summary>
			public const string DevicesPnpManagerRegistryKeyHivePath = @"SYSTEM\CurrentControlSet\Enum";

			/// <summary>
			/// The device setup classes key (relative to HKEY_LOCAL_MACHINE).
			/// </summary>
			public const string WindowsDeviceClassesRegistryKeyHivePath = @"SYSTEM\CurrentControlSet\Control\Class";

			/// <summary>
			/// The prefix of native (NT object manager) paths, as in "\??\C:\...".
			/// </summary>
			public const string NativeDevicePathTrailerString = @"\??\";

			/// <summary>
			/// GUID_DEVCLASS_UNKNOWN, the setup class of devices of an unknown class.
			/// </summary>
			public static readonly Guid UnknownDeviceGuid = new Guid("4D36E97E-E325-11CE-BFC1-08002BE10318");

			/// <summary>
			/// The empty GUID, the class of devices without a setup class.
			/// </summary>
			public static readonly Guid ZeroDeviceGuid = Guid.Empty;

			/// <summary>
			/// The class GUID given to the machine (root) node of the devices tree; it belongs to no
			/// setup class.
			/// </summary>
			public static readonly Guid DevicesMachineRootGuid = new Guid("087AD35B-59E3-4245-8E0C-029E95219385");

			/// <summary>The configuration manager machine handle (CM_Connect_Machine).</summary>
			public static IntPtr DevicesMachineHandle;

			/// <summary>The device information set of all devices (SetupDiGetClassDevs).</summary>
			public static IntPtr DevicesInfoSetHandle;

			/// <summary>The name of the current hardware profile.</summary>
			public static string CurrentHardwareProfileString = string.Empty;

			/// <summary>True when a device operation requires a restart of the system.</summary>
			public static bool IsSystemRebootNeededForHardware;

			/// <summary>The text shown when the user lacks the rights to remove hardware.</summary>
			public static string MissingHardwareRemovalAccessRightsString = string.Empty;

			/// <summary>The name shown for devices without a name.</summary>
			public static string UnknownDeviceString = WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;

			/// <summary>The enumerated devices, by device instance id.</summary>
			public static Dictionary<string, DeviceInstanceObject> SystemEnumeratedDevicesList = new Dictionary<string, DeviceInstanceObject>();

			/// <summary>All setup classes of the system: class GUID string to class name.</summary>
			public static Dictionary<string, string> SystemAllEnumeratedDeviceClasses = new Dictionary<string, string>();

			/// <summary>The setup classes that have attached devices: class GUID string to class name.</summary>
			public static Dictionary<string, string> SystemAttachedEnumeratedDeviceClasses = new Dictionary<string, string>();

			/// <summary>The device enumerators met, by enumerator name, with their class GUID.</summary>
			public static Dictionary<string, Guid> SystemEnumeratedDeviceEnumerators = new Dictionary<string, Guid>();

			/// <summary>All setup classes of the system with their names and icons.</summary>
			public static List<DeviceSetupClassObject> SystemAllEnumeratedDeviceSetupClassObjects = new List<DeviceSetupClassObject>();
		}

		#endregion

		#region Processor Information

		/// <summary>
		/// Facts about the processor the process runs on.
		/// </summary>
		public static class ProcessorInformation
		{
			/// <summary>
			/// True when the process runs 32-bit, so 32-bit native libraries and tools are used.
			/// </summary>
			public static readonly bool Is32BitProcessor = IntPtr.Size == 4;
		}

		#endregion

		#region Runtime Environment Information

		/// <summary>
		/// Facts about the .NET runtime and native handle constants.
		/// </summary>
		public static class RuntimeEnvironmentInformation
		{
			/// <summary>INVALID_HANDLE_VALUE as an int.</summary>
			public const int INVALID_HANDLE_VALUE_INT = -1;

			/// <summary>INVALID_HANDLE_VALUE as a pointer.</summary>
			public static readonly IntPtr INVALID_HANDLE_VALUE_PTR_MINUS_1 = new IntPtr(-1);

			/// <summary>
			/// The version of the loaded runtime as its folder is named ("v4.0.30319").
			/// </summary>
			public static readonly string NETRuntimeVersion = RuntimeEnvironment.GetSystemVersion();

			/// <summary>
			/// The native image generator (ngen.exe) of the loaded runtime, for the bitness of this
			/// process.
			/// </summary>
			public static readonly string NETRuntimeNGenPathPlatformDependend = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "ngen.exe");

			/// <summary>
			/// The Java runtime library (RuntimeLib of the current Java Runtime Environment), or an
			/// empty string when no Java runtime is registered.
			/// </summary>
			public static string JavaRuntimeLibrary
			{
				get
				{
					try
					{
						using (RegistryKey javaRuntimeKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\JavaSoft\Java Runtime Environment", false))
						{
							string currentVersion = javaRuntimeKey == null ? null : javaRuntimeKey.GetValue("CurrentVersion") as string;

							if (string.IsNullOrEmpty(currentVersion))
								return string.Empty;

							using (RegistryKey currentVersionKey = javaRuntimeKey.OpenSubKey(currentVersion, false))
							{
								return (currentVersionKey == null ? null : currentVersionKey.GetValue("RuntimeLib") as string) ?? string.Empty;
							}
						}
					}
					catch (Exception ex)
					{
						DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not read the Java runtime registration. Reason: " + ex.Message);
						return string.Empty;
					}
				}
			}
		}

		#endregion

		#region User Environment Information

		/// <summary>
		/// Facts about the user the process runs as.
		/// </summary>
		public static class UserEnvironmentInformation
		{
			/// <summary>The user name.</summary>
			public static readonly string UserName = Environment.UserName;

			/// <summary>The user's profile folder.</summary>
			public static readonly string UserProfileDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

			/// <summary>
			/// The security identifier of the process token's user, or null when it cannot be read.
			/// </summary>
			public static SecurityIdentifier UserTokenSid
			{
				get
				{
					try
					{
						using (WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent())
						{
							return currentIdentity.User;
						}
					}
					catch (Exception ex)
					{
						DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not read the user's security identifier. Reason: " + ex.Message);
						return null;
					}
				}
			}
		}

		#endregion

		#region File System Information

		/// <summary>
		/// Caches of the file system.
		/// </summary>
		public static class FileSystemInformation
		{
			/// <summary>
			/// Files and folders known to be in use (process modules and their folders), by path,
			/// compared without case. Lock the dictionary while changing it.
			/// </summary>
			public static readonly Dictionary<string, WindowsObjectType> KnownFileSystemObjects = new Dictionary<string, WindowsObjectType>(StringComparer.OrdinalIgnoreCase);
		}

		#endregion

		#region Graphics Objects

		/// <summary>
		/// Fonts and icons shared by the application's windows; disposed when the application
		/// closes.
		/// </summary>
		public static class GraphicsObjects
		{
			/// <summary>The system's default dialog font.</summary>
			public static readonly Font FontGenericRegularFont = new Font(SystemFonts.DefaultFont, FontStyle.Regular);

			/// <summary>The system's default dialog font in bold.</summary>
			public static readonly Font FontGenericBoldFont = new Font(SystemFonts.DefaultFont, FontStyle.Bold);

			/// <summary>The icon of the registry editor; set by the main form.</summary>
			public static Icon RegistryObjectIcon;
		}

		#endregion
	}
}
