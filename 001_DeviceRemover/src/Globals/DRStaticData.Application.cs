#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using static DeviceRemover.Globals.DRDataStructures;

#endregion

namespace DeviceRemover.Globals
{
	/// <summary>
	/// This part holds what Device Remover knows about itself: its identity (assembly attributes
	/// and hashes), its process (command line, executable, handles) and its configuration (folders
	/// and files beside the executable, the user options, the user registry key).
	/// </summary>
	internal static partial class DRStaticData
	{
		#region Application Information

		/// <summary>
		/// Identity of the Device Remover assembly, read from its attributes and its file.
		/// </summary>
		public static class DeviceRemoverInformation
		{
			private static readonly Assembly deviceRemoverAssembly = typeof(DRStaticData).Assembly;
			private static string assemblyMD5HashString;
			private static string assemblySHA1HashString;

			/// <summary>
			/// The title attribute, or the assembly name when there is none.
			/// </summary>
			public static string AssemblyTitle
			{
				get
				{
					string title = GetAttributeText<AssemblyTitleAttribute>(a => a.Title);
					return string.IsNullOrEmpty(title) ? deviceRemoverAssembly.GetName().Name : title;
				}
			}

			/// <summary>
			/// The product attribute, or the title when there is none.
			/// </summary>
			public static string AssemblyProduct
			{
				get
				{
					string product = GetAttributeText<AssemblyProductAttribute>(a => a.Product);
					return string.IsNullOrEmpty(product) ? AssemblyTitle : product;
				}
			}

			/// <summary>
			/// The company attribute (empty when there is none).
			/// </summary>
			public static string AssemblyCompany
			{
				get { return GetAttributeText<AssemblyCompanyAttribute>(a => a.Company); }
			}

			/// <summary>
			/// The copyright attribute (empty when there is none).
			/// </summary>
			public static string AssemblyCopyright
			{
				get { return GetAttributeText<AssemblyCopyrightAttribute>(a => a.Copyright); }
			}

			/// <summary>
			/// The description attribute (empty when there is none).
			/// </summary>
			public static string AssemblyDescription
			{
				get { return GetAttributeText<AssemblyDescriptionAttribute>(a => a.Description); }
			}

			/// <summary>
			/// The assembly version in the four-part form that System.Version parses.
			/// </summary>
			public static string AssemblyVersionString
			{
				get { return deviceRemoverAssembly.GetName().Version.ToString(); }
			}

			/// <summary>
			/// Title and version, the caption of the application's windows and message boxes.
			/// </summary>
			public static string AssemblyNameAndVersion
			{
				get { return AssemblyTitle + " v" + AssemblyVersionString; }
			}

			/// <summary>
			/// The CLR version the executable image was built for.
			/// </summary>
			public static string AssemblyImageRuntimeVersion
			{
				get { return deviceRemoverAssembly.ImageRuntimeVersion; }
			}

			/// <summary>
			/// The MD5 hash of the executable file (upper-case hex), or NOT_AVAILABLE_NA_STRING when
			/// the file cannot be read.
			/// </summary>
			public static string AssemblyMD5HashString
			{
				get
				{
					if (assemblyMD5HashString == null)
						assemblyMD5HashString = GetExecutableHashString(MD5.Create());
					return assemblyMD5HashString;
				}
			}

			/// <summary>
			/// The SHA1 hash of the executable file (upper-case hex), or NOT_AVAILABLE_NA_STRING
			/// when the file cannot be read.
			/// </summary>
			public static string AssemblySHA1HashString
			{
				get
				{
					if (assemblySHA1HashString == null)
						assemblySHA1HashString = GetExecutableHashString(SHA1.Create());
					return assemblySHA1HashString;
				}
			}

			private static string GetAttributeText<T>(Func<T, string> textOfAttribute) where T : Attribute
			{
				T attribute = Attribute.GetCustomAttribute(deviceRemoverAssembly, typeof(T)) as T;
				return attribute == null ? string.Empty : (textOfAttribute(attribute) ?? string.Empty);
			}

			private static string GetExecutableHashString(HashAlgorithm hashAlgorithm)
			{
				try
				{
					using (hashAlgorithm)
					using (FileStream executableStream = new FileStream(DeviceRemoverProcess.ExecutableFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						return BitConverter.ToString(hashAlgorithm.ComputeHash(executableStream)).Replace("-", string.Empty);
					}
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not hash the executable file. Reason: " + ex.Message);
					return WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
				}
			}
		}

		#endregion

		#region Application Process

		/// <summary>
		/// Facts about the own process: command line, executable, ids and handles, loaded plug-ins
		/// and libraries, and the process snapshots of the processes view.
		/// </summary>
		public static class DeviceRemoverProcess
		{
			/// <summary>
			/// The command line of this process as given.
			/// </summary>
			public static readonly string CommandLineNormal = Environment.CommandLine;

			/// <summary>
			/// The command line in upper case, searched for the switches ("/HIDESPLASHSCREEN" ...).
			/// </summary>
			public static readonly string CommandLineUpper = CommandLineNormal.ToUpperInvariant();

			/// <summary>
			/// The command line split into arguments; the first is the executable.
			/// </summary>
			public static readonly string[] CommandLineArgs = Environment.GetCommandLineArgs();

			/// <summary>
			/// The arguments after the executable, quoted where they hold spaces, joined by spaces.
			/// </summary>
			public static readonly string ProcessCommandLineParameters = string.Join(" ",
				CommandLineArgs.Skip(1).Select(argument => argument.IndexOf(' ') >= 0 && !argument.StartsWith("\"") ? "\"" + argument + "\"" : argument));

			/// <summary>
			/// The full path of the Device Remover executable.
			/// </summary>
			public static readonly string ExecutableFullPath = GetExecutableFullPath();

			/// <summary>
			/// The folder of the Device Remover executable; the application folders lie beside it.
			/// </summary>
			public static readonly string ExecutableDirectory = Path.GetDirectoryName(ExecutableFullPath);

			/// <summary>
			/// The file name of the executable module.
			/// </summary>
			public static readonly string ProcessModuleName = Path.GetFileName(ExecutableFullPath);

			/// <summary>
			/// The id of this process.
			/// </summary>
			public static readonly int ProcessId = GetCurrentProcessValue(process => process.Id, 0);

			/// <summary>
			/// A handle to this process, valid for the life of the process (the pseudo handle of
			/// GetCurrentProcess: Mono's Process.Handle is no Windows process handle).
			/// </summary>
			public static readonly IntPtr ProcessHandle = GetCurrentProcessValue(process => DRWin32API.Kernel32API.GetCurrentProcess(), IntPtr.Zero);

			/// <summary>
			/// The entry point address of the process's main module.
			/// </summary>
			public static readonly IntPtr ProcessEntryPointAddress = GetCurrentProcessValue(process => process.MainModule.EntryPointAddress, IntPtr.Zero);

			/// <summary>
			/// The instance handle (HINSTANCE) of the Device Remover module.
			/// </summary>
			public static readonly IntPtr InstanceHandle = GetInstanceHandle();

			/// <summary>
			/// The current working directory of the process.
			/// </summary>
			public static string ProcessWorkingDirectory
			{
				get { return Environment.CurrentDirectory; }
			}

			/// <summary>
			/// True when the process has a console window.
			/// </summary>
			public static bool ApplicationHasConsoleWindow
			{
				get
				{
					try
					{
						return DRWin32API.Kernel32API.GetConsoleWindow() != IntPtr.Zero;
					}
					catch (Exception ex)
					{
						DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not query the console window. Reason: " + ex.Message);
						return false;
					}
				}
			}

			/// <summary>
			/// The image list key of the generic application image, used for processes without a
			/// module icon of their own.
			/// </summary>
			public const string ProcessApplicationImageIndexString = "DeviceRemoverGenericApplicationImage";

			/// <summary>
			/// The main window handle; set by the main form.
			/// </summary>
			public static IntPtr DeviceRemoverMainWindowHandle;

			/// <summary>
			/// The job object the process's children run in; IntPtr.Zero when there is none.
			/// </summary>
			public static IntPtr ProcessJobHandle;

			/// <summary>
			/// The loaded plug-ins, by upper-case plug-in name.
			/// </summary>
			public static readonly Dictionary<string, DeviceRemoverPlugInObject> ApplicationLoadedPlugIns = new Dictionary<string, DeviceRemoverPlugInObject>();

			/// <summary>
			/// The native libraries the application has loaded itself, by module handle.
			/// </summary>
			public static Dictionary<IntPtr, string> ApplicationPreloadedPELibraries = new Dictionary<IntPtr, string>();

			/// <summary>
			/// The running processes as last taken by a snapshot, by process id.
			/// </summary>
			public static readonly Dictionary<uint, DRWin32API.PROCESSENTRY32> SystemRunningProcessesSnapshot = new Dictionary<uint, DRWin32API.PROCESSENTRY32>();

			/// <summary>
			/// The names of the kernel object types met in handle lists, by object type index.
			/// </summary>
			public static readonly Dictionary<int, string> SystemObjectHandleTypes = new Dictionary<int, string>();

			/// <summary>
			/// Lock objects of the processes view.
			/// </summary>
			public static class ProcessSynchronizationObjects
			{
				/// <summary>Guards a refresh of the running processes list.</summary>
				public static readonly object ProcessesListRefresherThreadSyncObject = new object();
			}

			private static T GetCurrentProcessValue<T>(Func<Process, T> valueOfProcess, T valueOnFailure)
			{
				try
				{
					using (Process currentProcess = Process.GetCurrentProcess())
					{
						return valueOfProcess(currentProcess);
					}
				}
				catch
				{
					return valueOnFailure;
				}
			}

			private static string GetExecutableFullPath()
			{
				Assembly deviceRemoverAssembly = typeof(DRStaticData).Assembly;

				// CodeBase names the file the assembly was loaded from also when it runs from a
				// shadow copy; Location is used when there is no file URI.
				try
				{
					Uri codeBase = new Uri(deviceRemoverAssembly.CodeBase);

					if (codeBase.IsFile)
						return Path.GetFullPath(codeBase.LocalPath);
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not read the code base of the executable. Reason: " + ex.Message);
				}
				return Path.GetFullPath(deviceRemoverAssembly.Location);
			}

			private static IntPtr GetInstanceHandle()
			{
				try
				{
					return Marshal.GetHINSTANCE(typeof(DRStaticData).Module);
				}
				catch
				{
					return IntPtr.Zero;
				}
			}
		}

		#endregion

		#region Application Configuration

		/// <summary>
		/// The application's folders and files beside the executable, the user options and the
		/// configuration document they are kept in, and the user registry key.
		/// </summary>
		public static class DeviceRemoverConfiguration
		{
			private static RegistryKey applicationUserRegistryKey;

			/// <summary>
			/// True when the application's controls paint double-buffered.
			/// </summary>
			public static bool DoubleBufferControls = true;

			/// <summary>Folder of the configuration file.</summary>
			public static readonly string ApplicationConfigurationFolder = Path.Combine(DeviceRemoverProcess.ExecutableDirectory, "Configuration");

			/// <summary>Folder of temporary files; deleted when the application closes.</summary>
			public static readonly string ApplicationTempDataFolder = Path.Combine(DeviceRemoverProcess.ExecutableDirectory, "Temp");

			/// <summary>Folder of the tools the application extracts and runs.</summary>
			public static readonly string ApplicationToolsFolder = Path.Combine(DeviceRemoverProcess.ExecutableDirectory, "Tools");

			/// <summary>Folder of the native libraries the application extracts and loads.</summary>
			public static readonly string ApplicationLibrariesFolder = Path.Combine(DeviceRemoverProcess.ExecutableDirectory, "Libraries");

			/// <summary>Folder of the plug-ins.</summary>
			public static readonly string ApplicationPlugInsFolder = Path.Combine(DeviceRemoverProcess.ExecutableDirectory, "PlugIns");

			/// <summary>Folder of the log files.</summary>
			public static readonly string ApplicationLogFilesFolder = Path.Combine(DeviceRemoverProcess.ExecutableDirectory, "Logfiles");

			/// <summary>Folder of the databases (auto-complete, tools, WMI queries, ID lists).</summary>
			public static readonly string ApplicationDatabasesFolder = Path.Combine(DeviceRemoverProcess.ExecutableDirectory, "Databases");

			/// <summary>Folder of the backups an update makes.</summary>
			public static readonly string ApplicationBackupsFolder = Path.Combine(DeviceRemoverProcess.ExecutableDirectory, "Backups");

			/// <summary>Folder of the files run when booting has finished.</summary>
			public static readonly string ApplicationStartupExecutablesFolder = Path.Combine(DeviceRemoverProcess.ExecutableDirectory, "StartupExec");

			/// <summary>Folder of the files run when the application closes.</summary>
			public static readonly string ApplicationShutdownExecutablesFolder = Path.Combine(DeviceRemoverProcess.ExecutableDirectory, "ShutdownExec");

			/// <summary>The configuration file (XML) in the configuration folder.</summary>
			public static string DeviceRemoverConfigurationFile
			{
				get { return Path.Combine(ApplicationConfigurationFolder, Properties.Resources.deviceremover_xml); }
			}

			/// <summary>The auto-complete database in the databases folder.</summary>
			public static string ApplicationAutoCompleteDatabaseFile
			{
				get { return Path.Combine(ApplicationDatabasesFolder, Properties.Resources.autocompdb_acd); }
			}

			/// <summary>The extra tools database in the databases folder.</summary>
			public static string ApplicationToolsDatabaseFile
			{
				get { return Path.Combine(ApplicationDatabasesFolder, Properties.Resources.apptoolsdb_atd); }
			}

			/// <summary>The WMI queries database in the databases folder.</summary>
			public static string ApplicationWMIQueriesDatabaseFile
			{
				get { return Path.Combine(ApplicationDatabasesFolder, Properties.Resources.wmiqueriesdb_wqd); }
			}

			/// <summary>
			/// The loaded configuration document; it holds the user options and the user defined
			/// tools. Null until a configuration is loaded.
			/// </summary>
			public static XmlDocument XMLDApplicationConfigurationXmlFile;

			/// <summary>
			/// The user options in use. The same object is DRDataInstances.ApplicationConfiguration.
			/// Until a configuration is loaded it holds the default options.
			/// </summary>
			public static ApplicationConfigurationSettings ApplicationConfigurationSettings
			{
				get
				{
					if (DRDataInstances.ApplicationConfiguration == null)
						DRDataInstances.ApplicationConfiguration = new ApplicationConfigurationSettings();
					return DRDataInstances.ApplicationConfiguration;
				}
				set { DRDataInstances.ApplicationConfiguration = value; }
			}

			/// <summary>
			/// The application's key under HKEY_CURRENT_USER\Software, opened writable and created
			/// when missing.
			/// </summary>
			public static RegistryKey ApplicationUserRegistryKey
			{
				get
				{
					if (applicationUserRegistryKey == null)
						applicationUserRegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\" + DeviceRemoverInformation.AssemblyProduct);
					return applicationUserRegistryKey;
				}
			}
		}

		#endregion
	}
}
