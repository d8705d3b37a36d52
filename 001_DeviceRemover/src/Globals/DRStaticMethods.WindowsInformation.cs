#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using DeviceRemover.Classes;
using Microsoft.Win32;
using static DeviceRemover.Globals.DRDataStructures;

#endregion

namespace DeviceRemover.Globals
{
	internal sealed partial class DRStaticMethods
	{
		/// <summary>
		/// Queries about the running Windows: version checks, product and edition names, the
		/// visual style and desktop composition state, System Restore, the firewall, the power
		/// modes, the kernel image and registry hive files, and the Control Panel items of the
		/// shell. Off Windows the version checks answer false and the queries answer "not
		/// available", "false" or the failure state of their result.
		/// </summary>
		public sealed partial class WindowsInformation
		{
			#region Constants

			/// <summary>The registry key (HKLM) with the product name and version of Windows NT.</summary>
			private const string WindowsNTCurrentVersionKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

			/// <summary>The registry key (HKLM) of the System Restore settings.</summary>
			private const string SystemRestoreKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\SystemRestore";

			/// <summary>The registry key (HKLM) of the System Restore group policy.</summary>
			private const string SystemRestorePolicyKey = @"SOFTWARE\Policies\Microsoft\Windows NT\SystemRestore";

			/// <summary>The registry key (HKLM) listing the loaded registry hives with their files.</summary>
			private const string HiveListKey = @"SYSTEM\CurrentControlSet\Control\hivelist";

			/// <summary>The registry key (HKLM) of the Windows Firewall profiles.</summary>
			private const string FirewallPolicyKey = @"SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy";

			/// <summary>
			/// The bytes allocated for a STRRET: a UINT followed by a union of at most MAX_PATH
			/// bytes, aligned differently on 32 and 64 bit; twice that covers both layouts.
			/// </summary>
			private const int StrRetBufferSize = 528;

			/// <summary>The productState bit of a Security Center 2 product that says it is on.</summary>
			private const uint SecurityCenterProductEnabledFlag = 0x1000;

			#endregion

			#region Version Checks

			/// <summary>
			/// True on Windows NT (every supported Windows); false on other systems.
			/// </summary>
			private static bool IsWindowsNT
			{
				get { return DRStaticData.WindowsEnvironment.OperatingSystemVersion.Platform == PlatformID.Win32NT; }
			}

			/// <summary>
			/// Returns whether the system is Windows 2000 (NT 5.0); false off Windows.
			/// </summary>
			public static bool IsWindowsW2K()
			{
				return DRStaticData.WindowsEnvironment.IsWindowsW2K;
			}

			/// <summary>
			/// Returns whether the system is Windows Vista (NT 6.0) or later; false off Windows.
			/// </summary>
			public static bool IsWindowsVistaOrUpper()
			{
				return DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper;
			}

			#endregion

			#region Product and Version

			/// <summary>
			/// Returns the bitness of the operating system: "64-Bit" or "32-Bit".
			/// </summary>
			public static string GetPlatformLengthString()
			{
				return Environment.Is64BitOperatingSystem ? "64-Bit" : "32-Bit";
			}

			/// <summary>
			/// Returns the product name, service pack or release and version of Windows as the
			/// registry holds them, e.g. "Windows 7 Ultimate Service Pack 1 (Version 6.1.7601)".
			/// The version is read from the registry too, because the process may be told a lower
			/// version than the system has. Returns NOT_AVAILABLE_NA_STRING when the system does
			/// not describe itself there (off Windows).
			/// </summary>
			public static string GetProductAndVersionString()
			{
				try
				{
					using (RegistryKey currentVersionKey = OpenLocalMachineNativeKey(WindowsNTCurrentVersionKey))
					{
						string productName = (currentVersionKey == null) ? null : currentVersionKey.GetValue("ProductName") as string;

						if (!string.IsNullOrEmpty(productName))
						{
							StringBuilder productAndVersion = new StringBuilder(productName.Trim());

							// Service packs (up to Windows 7), or the feature release (Windows 10 and later).
							string servicePack = currentVersionKey.GetValue("CSDVersion") as string;
							string release = (currentVersionKey.GetValue("DisplayVersion") as string) ?? (currentVersionKey.GetValue("ReleaseId") as string);

							if (!string.IsNullOrEmpty(servicePack))
								productAndVersion.Append(" " + servicePack.Trim());
							if (!string.IsNullOrEmpty(release))
								productAndVersion.Append(" " + release.Trim());

							// Windows 10 and later keep the major and minor number as DWORDs;
							// CurrentVersion stays "6.3" there.
							object majorVersion = currentVersionKey.GetValue("CurrentMajorVersionNumber");
							object minorVersion = currentVersionKey.GetValue("CurrentMinorVersionNumber");
							string version = (majorVersion is int && minorVersion is int) ?
								majorVersion.ToString() + "." + minorVersion.ToString() :
								currentVersionKey.GetValue("CurrentVersion") as string;
							string build = (currentVersionKey.GetValue("CurrentBuildNumber") as string) ?? (currentVersionKey.GetValue("CurrentBuild") as string);

							if (!string.IsNullOrEmpty(version))
							{
								if (!string.IsNullOrEmpty(build))
								{
									version += "." + build;

									// The update build revision (Windows 10 and later).
									object updateBuildRevision = currentVersionKey.GetValue("UBR");
									if (updateBuildRevision is int)
										version += "." + updateBuildRevision.ToString();
								}
								productAndVersion.Append(" (Version " + version + ")");
							}
							return productAndVersion.ToString();
						}
					}
				}
				catch (Exception exceptionInfo)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Reading the Windows product name and version failed. Reason: " + exceptionInfo.Message);
				}
				return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
			}

			/// <summary>
			/// Returns the full name of the operating system as the system reports it through WMI
			/// (Win32_OperatingSystem.Caption with its service pack), or NOT_AVAILABLE_NA_STRING.
			/// </summary>
			public static string GetOSFullName()
			{
				DRWin32API.Win32_OperatingSystemEssential operatingSystem;
				Exception queryError = null;

				if (OperatingSystemInformation.GetOperatingSystemInformationWMI(DRStaticData.WindowsEnvironment.MachineName, null, null, out operatingSystem, ref queryError) &&
					!string.IsNullOrEmpty(operatingSystem.Caption))
				{
					return (operatingSystem.Caption.Trim() + " " + (operatingSystem.CSDVersion ?? string.Empty).Trim()).Trim();
				}
				return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
			}

			/// <summary>
			/// Returns the product type (edition) of Windows Vista and later as GetProductInfo
			/// reports it, e.g. "ULTIMATE" or "HOME PREMIUM" (the PRODUCT_* name without its prefix),
			/// or a hexadecimal text for a type this program does not name. Returns
			/// NOT_AVAILABLE_NA_STRING before Vista, off Windows and on failure.
			/// </summary>
			public static string GetWindowsVistaSevenOrEightProductInfoString()
			{
				if (!IsWindowsVistaOrUpper())
				{
					return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
				}
				try
				{
					Version osVersion = DRStaticData.WindowsEnvironment.OperatingSystemVersion.Version;
					DRWin32API.WindowsProductType productType;

					if (DRWin32API.Kernel32API.GetProductInfo((uint)osVersion.Major, (uint)osVersion.Minor,
						DRStaticData.WindowsEnvironment.OperatingSystemVersionEx.wServicePackMajor, 0, out productType))
					{
						if (Enum.IsDefined(typeof(DRWin32API.WindowsProductType), productType))
						{
							return productType.ToString().Substring("PRODUCT_".Length).Replace('_', ' ');
						}
						return "Unknown Product Type (0x" + ((uint)productType).ToString("X8") + ")";
					}
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("GetProductInfo failed. Reason: " + new Win32Exception(Marshal.GetLastWin32Error()).Message);
				}
				catch (Exception exceptionInfo)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Reading the Windows product type failed. Reason: " + exceptionInfo.Message);
				}
				return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
			}

			#endregion

			#region Visual Styles

			/// <summary>
			/// Returns whether a visual style (theme) is active (uxtheme IsThemeActive): False on
			/// Windows 2000, which has no visual styles, and off Windows; Failure when the query
			/// fails.
			/// </summary>
			public static TriStateResult IsWindowsThemingEnabled()
			{
				if (!IsWindowsNT || IsWindowsW2K())
				{
					return TriStateResult.False;
				}
				try
				{
					return DRWin32API.UxThemeAPI.IsThemeActive() ? TriStateResult.True : TriStateResult.False;
				}
				catch (Exception exceptionInfo)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Querying the Windows theming state failed. Reason: " + exceptionInfo.Message);
					return TriStateResult.Failure;
				}
			}

			/// <summary>
			/// Returns whether desktop composition (Aero) is on (dwmapi DwmIsCompositionEnabled):
			/// False before Vista and off Windows; Failure when the query fails.
			/// </summary>
			public static TriStateResult IsVistaSevenEightAeroActive()
			{
				if (!IsWindowsVistaOrUpper())
				{
					return TriStateResult.False;
				}
				try
				{
					bool compositionEnabled;
					DRWin32API.HRESULT result = DRWin32API.DesktopWindowManagerAPI.DwmIsCompositionEnabled(out compositionEnabled);

					if (result != DRWin32API.HRESULT.S_OK)
					{
						DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("DwmIsCompositionEnabled failed with 0x" + ((uint)result).ToString("X8") + ".");
						return TriStateResult.Failure;
					}
					return compositionEnabled ? TriStateResult.True : TriStateResult.False;
				}
				catch (Exception exceptionInfo)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Querying the desktop composition state failed. Reason: " + exceptionInfo.Message);
					return TriStateResult.Failure;
				}
			}

			#endregion

			#region System Restore, Firewall and Power

			/// <summary>
			/// Returns whether System Restore can be used: it exists from Windows XP on (not on
			/// Windows 2000, not off Windows) where the System Restore client library is installed,
			/// it is not turned off by policy or by its own settings (DisableSR; on Vista and later
			/// RPSessionInterval 0 means off for all drives), and on Windows XP its service
			/// (srservice) runs.
			/// </summary>
			public static bool IsSystemRestoreEnabledAndAvailable()
			{
				if (!IsWindowsNT || IsWindowsW2K())
				{
					return false;
				}
				try
				{
					if (!File.Exists(Path.Combine(DRStaticData.WindowsEnvironment.SystemDirectory, "srclient.dll")))
					{
						return false;
					}

					using (RegistryKey policyKey = OpenLocalMachineNativeKey(SystemRestorePolicyKey))
					{
						if ((policyKey != null) && (GetRegistryDWord(policyKey, "DisableSR", 0) == 1))
						{
							return false;
						}
					}

					using (RegistryKey settingsKey = OpenLocalMachineNativeKey(SystemRestoreKey))
					{
						if (settingsKey == null)
						{
							return false;
						}
						if (GetRegistryDWord(settingsKey, "DisableSR", 0) == 1)
						{
							return false;
						}
						if (IsWindowsVistaOrUpper() && (GetRegistryDWord(settingsKey, "RPSessionInterval", 1) == 0))
						{
							return false;
						}
					}

					if (!IsWindowsVistaOrUpper())
					{
						// Windows XP creates restore points through its own service; from Vista
						// on System Restore uses the Volume Shadow Copy service, started on demand.
						using (ServiceController systemRestoreService = new ServiceController("srservice"))
						{
							return systemRestoreService.Status == ServiceControllerStatus.Running;
						}
					}
					return true;
				}
				catch (Exception exceptionInfo)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Querying the System Restore state failed. Reason: " + exceptionInfo.Message);
					return false;
				}
			}

			/// <summary>
			/// Probes the local firewalls: the Windows Firewall (its profile settings and its
			/// service) and the firewall products that report to the Security Center (WMI
			/// root\SecurityCenter2 from Vista on, root\SecurityCenter before). firewallState is
			/// True when any firewall is on (their names in activeFirewalls), False when the probes
			/// found none on, Unknown when no probe could tell. Returns false with the error when
			/// every probe failed.
			/// </summary>
			public static bool IsLocalFirewallActivated(out TriStateResult firewallState, out List<string> activeFirewalls, ref Exception firewallError)
			{
				firewallState = TriStateResult.Unknown;
				activeFirewalls = new List<string>();

				bool anyProbeWorked = false;
				bool anyFirewallFoundOff = false;
				Exception lastProbeError = null;

				// The Windows Firewall.
				try
				{
					string enabledProfiles;
					TriStateResult windowsFirewallState = IsWindowsFirewallActivated(out enabledProfiles);

					anyProbeWorked = true;
					if (windowsFirewallState == TriStateResult.True)
						activeFirewalls.Add("Windows Firewall (" + enabledProfiles + ")");
					else if (windowsFirewallState == TriStateResult.False)
						anyFirewallFoundOff = true;
				}
				catch (Exception exceptionInfo)
				{
					lastProbeError = exceptionInfo;
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Probing the Windows Firewall failed. Reason: " + exceptionInfo.Message);
				}

				// The firewall products known to the Security Center (client systems only).
				try
				{
					bool isSecurityCenter2 = IsWindowsVistaOrUpper();
					string securityCenterScope = isSecurityCenter2 ? @"root\SecurityCenter2" : @"root\SecurityCenter";

					using (ManagementObjectSearcher productSearcher = new ManagementObjectSearcher(securityCenterScope, "SELECT * FROM FirewallProduct"))
					{
						using (ManagementObjectCollection products = productSearcher.Get())
						{
							foreach (ManagementBaseObject product in products)
							{
								string displayName = Convert.ToString(product["displayName"]);
								bool productEnabled = isSecurityCenter2 ?
									(Convert.ToUInt32(product["productState"]) & SecurityCenterProductEnabledFlag) != 0 :
									Convert.ToBoolean(product["enabled"]);

								product.Dispose();

								if (!productEnabled)
								{
									anyFirewallFoundOff = true;
								}
								else if (!string.IsNullOrEmpty(displayName) &&
										 !activeFirewalls.Exists(name => string.Equals(name, displayName, StringComparison.OrdinalIgnoreCase)))
								{
									activeFirewalls.Add(displayName);
								}
							}
						}
					}
					anyProbeWorked = true;
				}
				catch (Exception exceptionInfo)
				{
					lastProbeError = exceptionInfo;
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Probing the Security Center firewall products failed. Reason: " + exceptionInfo.Message);
				}

				if (!anyProbeWorked)
				{
					firewallError = lastProbeError;
					return false;
				}

				if (activeFirewalls.Count > 0)
					firewallState = TriStateResult.True;
				else if (anyFirewallFoundOff)
					firewallState = TriStateResult.False;

				firewallError = null;
				return true;
			}

			/// <summary>
			/// Returns whether the system supports a power mode, from its power capabilities
			/// (CallNtPowerInformation SystemPowerCapabilities): power off is S5, standby any of
			/// S1 to S3, hibernate S4 with a hibernation file present. Failure when the capabilities
			/// cannot be read.
			/// </summary>
			public static TriStateResult QuerySystemPowerModeSupport(DRWin32API.PowerModeTypes powerMode)
			{
				try
				{
					DRWin32API.SYSTEM_POWER_CAPABILITIES powerCapabilities = new DRWin32API.SYSTEM_POWER_CAPABILITIES();
					powerCapabilities.spare2 = new byte[3];
					powerCapabilities.spare3 = new byte[8];
					powerCapabilities.BatteryScale = new DRWin32API.BATTERY_REPORTING_SCALE[3];

					DRWin32API.NTSTATUS status = DRWin32API.PowerManagementAPI.GetSystemPowerCapabilitiesInformation(
						DRWin32API.PowerInformationLevel.SystemPowerCapabilities, IntPtr.Zero, 0,
						ref powerCapabilities, (uint)Marshal.SizeOf(typeof(DRWin32API.SYSTEM_POWER_CAPABILITIES)));

					if (status != DRWin32API.NTSTATUS.STATUS_SUCCESS)
					{
						DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Reading the system power capabilities failed with 0x" + ((uint)status).ToString("X8") + ".");
						return TriStateResult.Failure;
					}

					switch (powerMode)
					{
						case DRWin32API.PowerModeTypes.PowerTypeOff:
							return powerCapabilities.SystemS5 ? TriStateResult.True : TriStateResult.False;
						case DRWin32API.PowerModeTypes.PowerTypeStandby:
							return (powerCapabilities.SystemS1 || powerCapabilities.SystemS2 || powerCapabilities.SystemS3) ? TriStateResult.True : TriStateResult.False;
						case DRWin32API.PowerModeTypes.PowerTypeHibernate:
							return (powerCapabilities.SystemS4 && powerCapabilities.HiberFilePresent) ? TriStateResult.True : TriStateResult.False;
						default:
							return TriStateResult.Unknown;
					}
				}
				catch (Exception exceptionInfo)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Querying the support of power mode " + powerMode.ToString() + " failed. Reason: " + exceptionInfo.Message);
					return TriStateResult.Failure;
				}
			}

			#endregion

			#region System Files

			/// <summary>
			/// Returns the full path of the kernel image the system runs (ntoskrnl.exe,
			/// ntkrnlpa.exe, ...): the first driver image EnumDeviceDrivers lists is the kernel.
			/// When that fails, System32\ntoskrnl.exe. A 32-bit process on a 64-bit system gets the
			/// path through Sysnative, since its System32 is redirected to SysWOW64, which holds no
			/// kernel. Returns NOT_AVAILABLE_NA_STRING off Windows (no system folder).
			/// </summary>
			public static string GetWindowsNTKernelImageFileOnSystem()
			{
				string systemDirectory = DRStaticData.WindowsEnvironment.SystemDirectory;
				string kernelImage = null;

				try
				{
					UIntPtr[] imageBases = new UIntPtr[1024];
					uint bytesNeeded;

					if (DRWin32API.PsapiAPI.EnumDeviceDrivers(imageBases, (uint)(imageBases.Length * UIntPtr.Size), out bytesNeeded) && (bytesNeeded >= UIntPtr.Size))
					{
						StringBuilder driverFileName = new StringBuilder(1024);

						if (DRWin32API.PsapiAPI.GetDeviceDriverFileName(imageBases[0], driverFileName, (uint)driverFileName.Capacity) > 0)
						{
							kernelImage = ResolveKernelDriverPath(driverFileName.ToString());
						}
					}
				}
				catch (Exception exceptionInfo)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Listing the kernel image through the loaded drivers failed. Reason: " + exceptionInfo.Message);
				}

				if (string.IsNullOrEmpty(kernelImage))
				{
					if (string.IsNullOrEmpty(systemDirectory))
					{
						return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					}
					kernelImage = Path.Combine(systemDirectory, "ntoskrnl.exe");
				}

				if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess && !string.IsNullOrEmpty(systemDirectory) &&
					kernelImage.StartsWith(systemDirectory + "\\", StringComparison.OrdinalIgnoreCase))
				{
					kernelImage = Path.Combine(Path.Combine(DRStaticData.WindowsEnvironment.WindowsDirectory, "Sysnative"), kernelImage.Substring(systemDirectory.Length + 1));
				}
				return kernelImage;
			}

			/// <summary>
			/// Returns the file names of the registry hives that Windows keeps in
			/// System32\config (SYSTEM, SOFTWARE, SAM, SECURITY, DEFAULT, COMPONENTS, ...), in the
			/// order of the list of loaded hives (HKLM\SYSTEM\CurrentControlSet\Control\hivelist).
			/// When that list cannot be read, the five hives every Windows NT keeps there.
			/// </summary>
			public static IEnumerable<string> GetSystemRegistryFileNames()
			{
				List<string> hiveFileNames = new List<string>();

				try
				{
					using (RegistryKey hiveListKey = OpenLocalMachineNativeKey(HiveListKey))
					{
						if (hiveListKey != null)
						{
							foreach (string hiveName in hiveListKey.GetValueNames())
							{
								// e.g. \Device\HarddiskVolume2\Windows\System32\config\SOFTWARE; volatile
								// hives (HARDWARE) have no file.
								string hiveFile = hiveListKey.GetValue(hiveName) as string;

								if (string.IsNullOrEmpty(hiveFile))
									continue;

								int fileNameStart = hiveFile.LastIndexOf('\\');
								if (fileNameStart <= 0)
									continue;

								string hiveFolder = hiveFile.Substring(0, fileNameStart);
								string hiveFileName = hiveFile.Substring(fileNameStart + 1);

								if (hiveFolder.EndsWith(@"\System32\config", StringComparison.OrdinalIgnoreCase) && (hiveFileName.Length > 0) &&
									!hiveFileNames.Exists(name => string.Equals(name, hiveFileName, StringComparison.OrdinalIgnoreCase)))
								{
									hiveFileNames.Add(hiveFileName);
								}
							}
						}
					}
				}
				catch (Exception exceptionInfo)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Reading the list of loaded registry hives failed. Reason: " + exceptionInfo.Message);
				}

				if (hiveFileNames.Count == 0)
				{
					hiveFileNames.AddRange(new string[] { "SYSTEM", "SOFTWARE", "SAM", "SECURITY", "DEFAULT" });
				}
				return hiveFileNames;
			}

			#endregion

			#region Shell Namespace

			/// <summary>
			/// Returns the display name of a special shell folder (e.g. "Control Panel" for
			/// CSIDL.CONTROLS, in the language of the system), or an empty string when the shell
			/// cannot give it.
			/// </summary>
			public static string GetShellNamespaceName(DRWin32API.CSIDL specialFolder)
			{
				IntPtr folderPidl = IntPtr.Zero;

				try
				{
					if ((DRWin32API.Shell32API.SHGetSpecialFolderLocation(IntPtr.Zero, specialFolder, out folderPidl) != DRWin32API.HRESULT.S_OK) || (folderPidl == IntPtr.Zero))
					{
						return string.Empty;
					}

					DRWin32API.SHFILEINFO fileInfo = new DRWin32API.SHFILEINFO();

					if (DRWin32API.Shell32API.SHGetFileInfo(folderPidl, 0, ref fileInfo, (uint)Marshal.SizeOf(fileInfo),
						DRWin32API.SHGetFileInfoFlags.SHGFI_PIDL | DRWin32API.SHGetFileInfoFlags.SHGFI_DISPLAYNAME) == IntPtr.Zero)
					{
						return string.Empty;
					}
					return fileInfo.szDisplayName ?? string.Empty;
				}
				catch (Exception exceptionInfo)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Reading the shell name of " + specialFolder.ToString() + " failed. Reason: " + exceptionInfo.Message);
					return string.Empty;
				}
				finally
				{
					if (folderPidl != IntPtr.Zero)
						DRWin32API.Ole32LibraryAPI.CoTaskMemFree(folderPidl);
				}
			}

			/// <summary>
			/// Lists the items of the Control Panel through the shell namespace: for each its name,
			/// its info tip (description), its small icon and its parsing name, sorted by name.
			/// Returns false with the error when the shell cannot list them (no shell, or no item),
			/// so that the caller can list the Control Panel files instead.
			/// </summary>
			/// <param name="ownerWindow">The window that owns any UI the shell shows, or IntPtr.Zero.</param>
			/// <param name="controlPanelItems">The items; empty on failure.</param>
			/// <param name="listingError">The error when false is returned.</param>
			public static bool GetControlPanelItemsWithShell(IntPtr ownerWindow, out List<ControlPanelItem> controlPanelItems, ref Exception listingError)
			{
				controlPanelItems = new List<ControlPanelItem>();

				DRWin32API.IShellFolder desktopFolder = null;
				DRWin32API.IShellFolder controlPanelFolder = null;
				DRWin32API.IEnumIDList itemEnumerator = null;
				IntPtr controlPanelPidl = IntPtr.Zero;

				try
				{
					DRWin32API.HRESULT result = DRWin32API.Shell32API.SHGetDesktopFolder(out desktopFolder);
					if ((result != DRWin32API.HRESULT.S_OK) || (desktopFolder == null))
						throw new COMException("The shell desktop folder is not available.", (int)result);

					result = DRWin32API.Shell32API.SHGetSpecialFolderLocation(ownerWindow, DRWin32API.CSIDL.CONTROLS, out controlPanelPidl);
					if ((result != DRWin32API.HRESULT.S_OK) || (controlPanelPidl == IntPtr.Zero))
						throw new COMException("The shell has no Control Panel folder.", (int)result);

					Guid shellFolderInterface = typeof(DRWin32API.IShellFolder).GUID;
					object boundFolder;
					result = desktopFolder.BindToObject(controlPanelPidl, IntPtr.Zero, ref shellFolderInterface, out boundFolder);
					controlPanelFolder = boundFolder as DRWin32API.IShellFolder;
					if ((result != DRWin32API.HRESULT.S_OK) || (controlPanelFolder == null))
						throw new COMException("The Control Panel folder cannot be opened.", (int)result);

					result = controlPanelFolder.EnumObjects(ownerWindow, DRWin32API.SHCONTF.SHCONTF_FOLDERS | DRWin32API.SHCONTF.SHCONTF_NONFOLDERS, out itemEnumerator);
					if ((result != DRWin32API.HRESULT.S_OK) || (itemEnumerator == null))
						throw new COMException("The items of the Control Panel folder cannot be listed.", (int)result);

					IntPtr itemPidl;
					uint itemsFetched;

					while ((itemEnumerator.Next(1, out itemPidl, out itemsFetched) == DRWin32API.HRESULT.S_OK) && (itemsFetched == 1))
					{
						try
						{
							string itemText = GetShellItemName(controlPanelFolder, itemPidl, DRWin32API.SHGDN.SHGDN_NORMAL | DRWin32API.SHGDN.SHGDN_INFOLDER);

							if (itemText.Length == 0)
								continue;

							// The parsing name relative to the desktop, e.g.
							// "::{26EE0668-A00A-44D7-9371-BEB064C98683}\0\::{...}".
							string itemParsingName = GetShellItemName(controlPanelFolder, itemPidl, DRWin32API.SHGDN.SHGDN_FORPARSING);
							string itemDescription = GetShellItemInfoTip(controlPanelFolder, itemPidl, ownerWindow);
							Icon itemIcon = GetShellItemSmallIcon(controlPanelPidl, itemPidl);

							controlPanelItems.Add(new ControlPanelItem(itemText, itemDescription, itemIcon, itemParsingName));
						}
						finally
						{
							DRWin32API.Ole32LibraryAPI.CoTaskMemFree(itemPidl);
						}
					}

					if (controlPanelItems.Count == 0)
						throw new Exception("The shell listed no Control Panel items (" + DRStaticData.WindowsEnvironment.Win32ErrorMessages.NO_MORE_DATA_259 + ").");

					controlPanelItems.Sort((firstItem, secondItem) => string.Compare(firstItem.ItemText, secondItem.ItemText, StringComparison.CurrentCultureIgnoreCase));
					listingError = null;
					return true;
				}
				catch (Exception exceptionInfo)
				{
					foreach (ControlPanelItem listedItem in controlPanelItems)
					{
						if (listedItem.ItemIcon != null)
							listedItem.ItemIcon.Dispose();
					}
					controlPanelItems = new List<ControlPanelItem>();
					listingError = exceptionInfo;

					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Listing the Control Panel items through the shell failed. Reason: " + exceptionInfo.Message);
					return false;
				}
				finally
				{
					if (itemEnumerator != null)
						Marshal.ReleaseComObject(itemEnumerator);
					if (controlPanelFolder != null)
						Marshal.ReleaseComObject(controlPanelFolder);
					if (desktopFolder != null)
						Marshal.ReleaseComObject(desktopFolder);
					if (controlPanelPidl != IntPtr.Zero)
						DRWin32API.Ole32LibraryAPI.CoTaskMemFree(controlPanelPidl);
				}
			}

			#endregion

			#region Helpers

			/// <summary>
			/// Opens a key of HKEY_LOCAL_MACHINE for reading in the system's own registry view (a
			/// 32-bit process on a 64-bit system would otherwise read WOW6432Node), or null.
			/// </summary>
			private static RegistryKey OpenLocalMachineNativeKey(string subKeyName)
			{
				RegistryView registryView = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Default;

				using (RegistryKey localMachineKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView))
				{
					return localMachineKey.OpenSubKey(subKeyName, false);
				}
			}

			/// <summary>
			/// Returns a DWORD value of a registry key, or defaultValue when it is missing or of
			/// another type.
			/// </summary>
			private static int GetRegistryDWord(RegistryKey registryKey, string valueName, int defaultValue)
			{
				object value = registryKey.GetValue(valueName);

				return (value is int) ? (int)value : defaultValue;
			}

			/// <summary>
			/// Turns a kernel driver path as GetDeviceDriverFileName gives it (\SystemRoot\...,
			/// \??\C:\..., \Windows\...) into a Win32 path.
			/// </summary>
			private static string ResolveKernelDriverPath(string driverPath)
			{
				const string systemRootPrefix = @"\SystemRoot\";
				const string dosDevicesPrefix = @"\??\";

				if (driverPath.StartsWith(systemRootPrefix, StringComparison.OrdinalIgnoreCase))
					return Path.Combine(DRStaticData.WindowsEnvironment.WindowsDirectory, driverPath.Substring(systemRootPrefix.Length));
				if (driverPath.StartsWith(dosDevicesPrefix, StringComparison.Ordinal))
					return driverPath.Substring(dosDevicesPrefix.Length);
				if (driverPath.StartsWith(@"\", StringComparison.Ordinal) && !driverPath.StartsWith(@"\\", StringComparison.Ordinal))
				{
					// A path from the root of the system drive, e.g. \WINDOWS\system32\ntkrnlpa.exe.
					string systemDrive = Path.GetPathRoot(DRStaticData.WindowsEnvironment.WindowsDirectory);

					if (!string.IsNullOrEmpty(systemDrive))
						return Path.Combine(systemDrive, driverPath.Substring(1));
				}
				return driverPath;
			}

			/// <summary>
			/// Returns a name of an item of a shell folder (IShellFolder.GetDisplayNameOf), or an
			/// empty string.
			/// </summary>
			private static string GetShellItemName(DRWin32API.IShellFolder shellFolder, IntPtr itemPidl, DRWin32API.SHGDN nameKind)
			{
				IntPtr strRet = Marshal.AllocCoTaskMem(StrRetBufferSize);

				try
				{
					if (shellFolder.GetDisplayNameOf(itemPidl, nameKind, strRet) != DRWin32API.HRESULT.S_OK)
						return string.Empty;

					// Parsing names of nested namespace items can be longer than MAX_PATH.
					StringBuilder itemName = new StringBuilder(2048);

					if (DRWin32API.ShlwapiAPI.StrRetToBuf(strRet, itemPidl, itemName, (uint)itemName.Capacity) != DRWin32API.HRESULT.S_OK)
						return string.Empty;
					return itemName.ToString();
				}
				finally
				{
					Marshal.FreeCoTaskMem(strRet);
				}
			}

			/// <summary>
			/// Returns the info tip (description) of an item of a shell folder (IQueryInfo), or an
			/// empty string when it has none.
			/// </summary>
			private static string GetShellItemInfoTip(DRWin32API.IShellFolder shellFolder, IntPtr itemPidl, IntPtr ownerWindow)
			{
				object queryInfoObject = null;

				try
				{
					Guid queryInfoInterface = typeof(DRWin32API.IQueryInfo).GUID;

					if (shellFolder.GetUIObjectOf(ownerWindow, 1, new IntPtr[] { itemPidl }, ref queryInfoInterface, IntPtr.Zero, out queryInfoObject) != DRWin32API.HRESULT.S_OK)
						return string.Empty;

					DRWin32API.IQueryInfo queryInfo = queryInfoObject as DRWin32API.IQueryInfo;
					string infoTip;

					if ((queryInfo == null) || (queryInfo.GetInfoTip(0, out infoTip) != DRWin32API.HRESULT.S_OK) || (infoTip == null))
						return string.Empty;

					// Info tips may hold several lines; the menu tool tip shows them as they are.
					return infoTip.Trim();
				}
				catch (Exception exceptionInfo)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Reading the info tip of a shell item failed. Reason: " + exceptionInfo.Message);
					return string.Empty;
				}
				finally
				{
					if ((queryInfoObject != null) && Marshal.IsComObject(queryInfoObject))
						Marshal.ReleaseComObject(queryInfoObject);
				}
			}

			/// <summary>
			/// Returns the small icon of an item of a shell folder (SHGetFileInfo on its absolute
			/// PIDL) as an icon of its own, or a copy of the standard application icon when the
			/// shell gives none.
			/// </summary>
			private static Icon GetShellItemSmallIcon(IntPtr folderPidl, IntPtr itemPidl)
			{
				IntPtr absolutePidl = DRWin32API.Shell32API.ILCombine(folderPidl, itemPidl);

				try
				{
					if (absolutePidl != IntPtr.Zero)
					{
						DRWin32API.SHFILEINFO fileInfo = new DRWin32API.SHFILEINFO();

						if ((DRWin32API.Shell32API.SHGetFileInfo(absolutePidl, 0, ref fileInfo, (uint)Marshal.SizeOf(fileInfo),
								DRWin32API.SHGetFileInfoFlags.SHGFI_PIDL | DRWin32API.SHGetFileInfoFlags.SHGFI_ICON | DRWin32API.SHGetFileInfoFlags.SHGFI_SMALLICON) != IntPtr.Zero) &&
							(fileInfo.hIcon != IntPtr.Zero))
						{
							try
							{
								// The clone owns a copy of the icon, so the shell's handle can be
								// destroyed here.
								using (Icon shellIcon = Icon.FromHandle(fileInfo.hIcon))
								{
									return (Icon)shellIcon.Clone();
								}
							}
							finally
							{
								DRWin32API.User32API.DestroyIcon(fileInfo.hIcon);
							}
						}
					}
				}
				finally
				{
					if (absolutePidl != IntPtr.Zero)
						DRWin32API.Ole32LibraryAPI.CoTaskMemFree(absolutePidl);
				}
				return (Icon)SystemIcons.Application.Clone();
			}

			/// <summary>
			/// Returns whether the Windows Firewall is on: True when any of its profiles (domain,
			/// standard/private, public) is enabled and its service (MpsSvc from Vista on,
			/// SharedAccess before) runs, with the enabled profiles; False when it is off; Unknown
			/// when the system has no Windows Firewall settings.
			/// </summary>
			private static TriStateResult IsWindowsFirewallActivated(out string enabledProfiles)
			{
				enabledProfiles = string.Empty;

				using (RegistryKey firewallPolicyKey = OpenLocalMachineNativeKey(FirewallPolicyKey))
				{
					if (firewallPolicyKey == null)
						return TriStateResult.Unknown;

					List<string> enabledProfileNames = new List<string>();

					foreach (string profileName in new string[] { "DomainProfile", "StandardProfile", "PublicProfile" })
					{
						using (RegistryKey profileKey = firewallPolicyKey.OpenSubKey(profileName, false))
						{
							if ((profileKey != null) && (GetRegistryDWord(profileKey, "EnableFirewall", 0) != 0))
								enabledProfileNames.Add(profileName);
						}
					}

					if (enabledProfileNames.Count == 0)
						return TriStateResult.False;

					try
					{
						using (ServiceController firewallService = new ServiceController(IsWindowsVistaOrUpper() ? "MpsSvc" : "SharedAccess"))
						{
							if (firewallService.Status != ServiceControllerStatus.Running)
								return TriStateResult.False;
						}
					}
					catch (InvalidOperationException)
					{
						// The firewall service is not installed, so no profile is enforced.
						return TriStateResult.False;
					}

					enabledProfiles = string.Join(", ", enabledProfileNames.ToArray());
					return TriStateResult.True;
				}
			}

			#endregion
		}
	}
}
