#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Xml;

#endregion

namespace DeviceRemover.Globals
{
	/// <summary>
	/// This part holds the application data types: the user options and their configuration file,
	/// update servers, extra tools and user defined tools, shutdown locks, privileged object
	/// descriptions, plug-ins, the user environment and the operating system version.
	/// </summary>
	internal static partial class DRDataStructures
	{
		#region Application Configuration Settings

		/// <summary>
		/// The user options of Device Remover. They are kept in the element
		/// &lt;ApplicationConfigurationSettings&gt; of the configuration file
		/// (&lt;DeviceRemoverConfiguration&gt;, which also holds &lt;ApplicationUserDefinedTools&gt;),
		/// and edited in the options form's property grid on a clone.
		/// </summary>
		public class ApplicationConfigurationSettings
		{
			/// <summary>The root element of the configuration file.</summary>
			public const string ConfigurationRootElementName = "DeviceRemoverConfiguration";

			/// <summary>The element of the user options.</summary>
			public const string SettingsElementName = "ApplicationConfigurationSettings";

			/// <summary>The element of the user defined tools.</summary>
			public const string UserDefinedToolsElementName = "ApplicationUserDefinedTools";

			/// <summary>The update information file that every update server offers.</summary>
			public const string ApplicationUpdateXMLFileName = "deviceremoverupdate.xml";

			private const string UpdateServersElementName = "ApplicationUpdateServers";
			private const string UpdateServerElementName = "UpdateServer";

			private UpdateServerEntry selectedUpdateServerEntry;

			/// <summary>
			/// Creates the default options: no proxy, no update servers, privileged operation
			/// prompts on.
			/// </summary>
			public ApplicationConfigurationSettings()
			{
				UseProxyServerForInternetConnection = false;
				ProxyServerIPOrDNSAddress = string.Empty;
				ProxyServerConnectionPort = 0;
				CheckForNewDeviceRemoverReleasesOnStartup = false;
				DontShowApplicationToolTipBallons = false;
				ActivatePrivilegedOperationCheckDialog = true;
				ApplicationPreferredOnlineSearchEngine = "https://www.google.com/search?q=";
				AvailableApplicationUpdateServers = new Dictionary<string, UpdateServerEntry>(StringComparer.OrdinalIgnoreCase);
			}

			/// <summary>True when internet connections go through the proxy server below.</summary>
			[Category("Internet Connection"), Description("Use the proxy server below for internet connections.")]
			public bool UseProxyServerForInternetConnection { get; set; }

			/// <summary>The address (IP or DNS name) of the proxy server.</summary>
			[Category("Internet Connection"), Description("The IP address or DNS name of the proxy server.")]
			public string ProxyServerIPOrDNSAddress { get; set; }

			/// <summary>The port of the proxy server.</summary>
			[Category("Internet Connection"), Description("The port of the proxy server.")]
			public int ProxyServerConnectionPort { get; set; }

			/// <summary>True when the update servers are asked for a new version at start.</summary>
			[Category("Application Update"), Description("Check for a new Device Remover version when the application starts.")]
			public bool CheckForNewDeviceRemoverReleasesOnStartup { get; set; }

			/// <summary>True when the main window shows no tool tip balloons.</summary>
			[Category("User Interface"), Description("Do not show tool tip balloons in the main window.")]
			public bool DontShowApplicationToolTipBallons { get; set; }

			/// <summary>True when privileged operations ask for confirmation.</summary>
			[Category("User Interface"), Description("Ask for confirmation before privileged operations.")]
			public bool ActivatePrivilegedOperationCheckDialog { get; set; }

			/// <summary>The search address that the searched text is appended to.</summary>
			[Category("User Interface"), Description("The online search address; the searched text is appended to it.")]
			public string ApplicationPreferredOnlineSearchEngine { get; set; }

			/// <summary>The update servers, by server address.</summary>
			[Browsable(false)]
			public Dictionary<string, UpdateServerEntry> AvailableApplicationUpdateServers { get; private set; }

			/// <summary>
			/// The default update server; one of the entries of AvailableApplicationUpdateServers,
			/// or null when there are none.
			/// </summary>
			[Browsable(false)]
			public UpdateServerEntry DefaultUpdateServerEntry { get; set; }

			/// <summary>
			/// The folder address of the selected update server (the default server until
			/// BuildApplicationUpdateServerFullAddress selects another), ending in '/'; empty when
			/// there is no server.
			/// </summary>
			[Browsable(false)]
			public string SelectedApplicationUpdateServerFullAddress
			{
				get { return BuildUpdateServerAddress(selectedUpdateServerEntry ?? DefaultUpdateServerEntry); }
			}

			/// <summary>
			/// The address of the update information file on the selected update server; empty
			/// when there is no server.
			/// </summary>
			[Browsable(false)]
			public string SelectedApplicationUpdateServerFullXMLUpdateFileAddress
			{
				get
				{
					string serverAddress = SelectedApplicationUpdateServerFullAddress;
					return serverAddress.Length == 0 ? string.Empty : serverAddress + ApplicationUpdateXMLFileName;
				}
			}

			/// <summary>
			/// Selects the update server that SelectedApplicationUpdateServerFullAddress and
			/// SelectedApplicationUpdateServerFullXMLUpdateFileAddress are built from.
			/// </summary>
			public void BuildApplicationUpdateServerFullAddress(UpdateServerEntry updateServerEntry)
			{
				if (updateServerEntry == null)
					throw new ArgumentNullException("updateServerEntry");
				selectedUpdateServerEntry = updateServerEntry;
			}

			/// <summary>
			/// Returns a copy that can be changed without changing this object. The update
			/// servers are copied too, and the copy's default server is the copy of this default.
			/// </summary>
			public ApplicationConfigurationSettings Clone()
			{
				ApplicationConfigurationSettings clonedSettings = (ApplicationConfigurationSettings)MemberwiseClone();

				clonedSettings.AvailableApplicationUpdateServers = new Dictionary<string, UpdateServerEntry>(StringComparer.OrdinalIgnoreCase);
				clonedSettings.DefaultUpdateServerEntry = null;
				clonedSettings.selectedUpdateServerEntry = null;

				foreach (KeyValuePair<string, UpdateServerEntry> updateServer in AvailableApplicationUpdateServers)
				{
					UpdateServerEntry clonedEntry = new UpdateServerEntry(updateServer.Value.ServerAddress, updateServer.Value.ServerPortNumber);

					clonedSettings.AvailableApplicationUpdateServers.Add(updateServer.Key, clonedEntry);
					if (ReferenceEquals(updateServer.Value, DefaultUpdateServerEntry))
						clonedSettings.DefaultUpdateServerEntry = clonedEntry;
					if (ReferenceEquals(updateServer.Value, selectedUpdateServerEntry))
						clonedSettings.selectedUpdateServerEntry = clonedEntry;
				}
				return clonedSettings;
			}

			/// <summary>
			/// Loads a configuration file: reads the document and its options, then makes both the
			/// application's current configuration (DeviceRemoverConfiguration). On failure returns
			/// false with the reason in exception, and the configuration in memory stays as it was.
			/// </summary>
			public static bool LoadApplicationConfiguration(string configurationFile, ref Exception exception)
			{
				try
				{
					XmlDocument configurationDocument = new XmlDocument { XmlResolver = null };
					configurationDocument.Load(configurationFile);

					ApplicationConfigurationSettings loadedSettings = FromXmlDocument(configurationDocument);

					DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile = configurationDocument;
					DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings = loadedSettings;

					exception = null;
					return true;
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not load the configuration file \"" + configurationFile + "\". Reason: " + ex.Message);
					exception = ex;
					return false;
				}
			}

			/// <summary>
			/// Saves the current options (DeviceRemoverConfiguration.ApplicationConfigurationSettings)
			/// into the current configuration document and writes it. A folder path gets the
			/// configuration file name of the application; a missing folder is created; when no
			/// document is loaded a new one is made. On failure returns false with the reason in
			/// exception.
			/// </summary>
			public static bool SaveApplicationConfiguration(string configurationFolderOrFile, ref Exception exception)
			{
				try
				{
					string configurationFile = configurationFolderOrFile;

					if (Directory.Exists(configurationFolderOrFile) || Path.GetExtension(configurationFolderOrFile).Length == 0)
						configurationFile = Path.Combine(configurationFolderOrFile, Properties.Resources.deviceremover_xml);

					string configurationFolder = Path.GetDirectoryName(Path.GetFullPath(configurationFile));
					if (!Directory.Exists(configurationFolder))
						Directory.CreateDirectory(configurationFolder);

					XmlDocument configurationDocument = DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile ?? new XmlDocument { XmlResolver = null };

					DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.WriteToXmlDocument(configurationDocument);
					configurationDocument.Save(configurationFile);
					DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile = configurationDocument;

					exception = null;
					return true;
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not save the configuration to \"" + configurationFolderOrFile + "\". Reason: " + ex.Message);
					exception = ex;
					return false;
				}
			}

			/// <summary>
			/// Reads the options of a configuration document; options the document lacks keep
			/// their defaults. The default update server is the one marked default="true", or the
			/// first one.
			/// </summary>
			public static ApplicationConfigurationSettings FromXmlDocument(XmlDocument configurationDocument)
			{
				ApplicationConfigurationSettings settings = new ApplicationConfigurationSettings();
				XmlElement settingsElement = configurationDocument.DocumentElement == null ? null : configurationDocument.DocumentElement[SettingsElementName];

				if (settingsElement == null)
					return settings;

				settings.UseProxyServerForInternetConnection = ReadBoolean(settingsElement, "UseProxyServerForInternetConnection", settings.UseProxyServerForInternetConnection);
				settings.ProxyServerIPOrDNSAddress = ReadString(settingsElement, "ProxyServerIPOrDNSAddress", settings.ProxyServerIPOrDNSAddress);
				settings.ProxyServerConnectionPort = ReadInt32(settingsElement, "ProxyServerConnectionPort", settings.ProxyServerConnectionPort);
				settings.CheckForNewDeviceRemoverReleasesOnStartup = ReadBoolean(settingsElement, "CheckForNewDeviceRemoverReleasesOnStartup", settings.CheckForNewDeviceRemoverReleasesOnStartup);
				settings.DontShowApplicationToolTipBallons = ReadBoolean(settingsElement, "DontShowApplicationToolTipBallons", settings.DontShowApplicationToolTipBallons);
				settings.ActivatePrivilegedOperationCheckDialog = ReadBoolean(settingsElement, "ActivatePrivilegedOperationCheckDialog", settings.ActivatePrivilegedOperationCheckDialog);
				settings.ApplicationPreferredOnlineSearchEngine = ReadString(settingsElement, "ApplicationPreferredOnlineSearchEngine", settings.ApplicationPreferredOnlineSearchEngine);

				XmlElement updateServersElement = settingsElement[UpdateServersElementName];
				if (updateServersElement != null)
				{
					foreach (XmlNode updateServerNode in updateServersElement.ChildNodes)
					{
						XmlElement updateServerElement = updateServerNode as XmlElement;

						if (updateServerElement == null || updateServerElement.Name != UpdateServerElementName)
							continue;

						string serverAddress = updateServerElement.GetAttribute("address").Trim();
						if (serverAddress.Length == 0 || settings.AvailableApplicationUpdateServers.ContainsKey(serverAddress))
							continue;

						int serverPort = 0;
						int.TryParse(updateServerElement.GetAttribute("port"), out serverPort);

						UpdateServerEntry updateServer = new UpdateServerEntry(serverAddress, serverPort);
						settings.AvailableApplicationUpdateServers.Add(serverAddress, updateServer);

						if (settings.DefaultUpdateServerEntry == null || string.Equals(updateServerElement.GetAttribute("default"), "true", StringComparison.OrdinalIgnoreCase))
							settings.DefaultUpdateServerEntry = updateServer;
					}
				}
				return settings;
			}

			/// <summary>
			/// Writes the options into a configuration document, replacing the options element it
			/// has and keeping everything else (the user defined tools). A document without root
			/// gets one, and an empty user defined tools element.
			/// </summary>
			public void WriteToXmlDocument(XmlDocument configurationDocument)
			{
				XmlElement rootElement = configurationDocument.DocumentElement;

				if (rootElement == null)
				{
					configurationDocument.AppendChild(configurationDocument.CreateXmlDeclaration("1.0", "utf-8", null));
					rootElement = configurationDocument.CreateElement(ConfigurationRootElementName);
					configurationDocument.AppendChild(rootElement);
				}

				XmlElement settingsElement = configurationDocument.CreateElement(SettingsElementName);

				AppendValue(settingsElement, "UseProxyServerForInternetConnection", XmlConvert.ToString(UseProxyServerForInternetConnection));
				AppendValue(settingsElement, "ProxyServerIPOrDNSAddress", ProxyServerIPOrDNSAddress ?? string.Empty);
				AppendValue(settingsElement, "ProxyServerConnectionPort", XmlConvert.ToString(ProxyServerConnectionPort));
				AppendValue(settingsElement, "CheckForNewDeviceRemoverReleasesOnStartup", XmlConvert.ToString(CheckForNewDeviceRemoverReleasesOnStartup));
				AppendValue(settingsElement, "DontShowApplicationToolTipBallons", XmlConvert.ToString(DontShowApplicationToolTipBallons));
				AppendValue(settingsElement, "ActivatePrivilegedOperationCheckDialog", XmlConvert.ToString(ActivatePrivilegedOperationCheckDialog));
				AppendValue(settingsElement, "ApplicationPreferredOnlineSearchEngine", ApplicationPreferredOnlineSearchEngine ?? string.Empty);

				XmlElement updateServersElement = configurationDocument.CreateElement(UpdateServersElementName);
				foreach (UpdateServerEntry updateServer in AvailableApplicationUpdateServers.Values)
				{
					XmlElement updateServerElement = configurationDocument.CreateElement(UpdateServerElementName);

					updateServerElement.SetAttribute("address", updateServer.ServerAddress);
					updateServerElement.SetAttribute("port", XmlConvert.ToString(updateServer.ServerPortNumber));
					if (ReferenceEquals(updateServer, DefaultUpdateServerEntry))
						updateServerElement.SetAttribute("default", "true");
					updateServersElement.AppendChild(updateServerElement);
				}
				settingsElement.AppendChild(updateServersElement);

				XmlElement existingSettingsElement = rootElement[SettingsElementName];
				if (existingSettingsElement != null)
					rootElement.ReplaceChild(settingsElement, existingSettingsElement);
				else
					rootElement.PrependChild(settingsElement);

				if (rootElement[UserDefinedToolsElementName] == null)
					rootElement.AppendChild(configurationDocument.CreateElement(UserDefinedToolsElementName));
			}

			private static string BuildUpdateServerAddress(UpdateServerEntry updateServerEntry)
			{
				if (updateServerEntry == null || string.IsNullOrEmpty(updateServerEntry.ServerAddress))
					return string.Empty;

				string serverAddress = updateServerEntry.ServerAddress.Trim();
				if (serverAddress.IndexOf("://", StringComparison.Ordinal) < 0)
					serverAddress = "http://" + serverAddress;

				UriBuilder serverUri = new UriBuilder(serverAddress);
				if (updateServerEntry.ServerPortNumber > 0)
					serverUri.Port = updateServerEntry.ServerPortNumber;

				string fullAddress = serverUri.Uri.AbsoluteUri;
				return fullAddress.EndsWith("/") ? fullAddress : fullAddress + "/";
			}

			private static void AppendValue(XmlElement parentElement, string name, string value)
			{
				XmlElement valueElement = parentElement.OwnerDocument.CreateElement(name);
				valueElement.InnerText = value;
				parentElement.AppendChild(valueElement);
			}

			private static string ReadString(XmlElement parentElement, string name, string defaultValue)
			{
				XmlElement valueElement = parentElement[name];
				return valueElement == null ? defaultValue : valueElement.InnerText.Trim();
			}

			private static bool ReadBoolean(XmlElement parentElement, string name, bool defaultValue)
			{
				bool value;
				XmlElement valueElement = parentElement[name];
				return valueElement != null && bool.TryParse(valueElement.InnerText.Trim(), out value) ? value : defaultValue;
			}

			private static int ReadInt32(XmlElement parentElement, string name, int defaultValue)
			{
				int value;
				XmlElement valueElement = parentElement[name];
				return valueElement != null && int.TryParse(valueElement.InnerText.Trim(), out value) ? value : defaultValue;
			}
		}

		/// <summary>
		/// An update server: its address (host with an optional path) and port.
		/// </summary>
		public class UpdateServerEntry
		{
			/// <summary>
			/// Creates an update server entry.
			/// </summary>
			public UpdateServerEntry(string serverAddress, int serverPortNumber)
			{
				ServerAddress = serverAddress;
				ServerPortNumber = serverPortNumber;
			}

			/// <summary>The address of the server (host with an optional path).</summary>
			public string ServerAddress { get; private set; }

			/// <summary>The port of the server; 0 for the scheme's default port.</summary>
			public int ServerPortNumber { get; private set; }
		}

		#endregion

		#region Application Tools

		/// <summary>
		/// An external tool of the extra tools database, with how it is to be run.
		/// </summary>
		public class ApplicationExtraTool
		{
			/// <summary>
			/// Creates a tool entry that runs with the stored parameters as normal user.
			/// </summary>
			public ApplicationExtraTool()
			{
				ToolExecutionOptions = new ApplicationExtraToolExecutionOptions();
			}

			/// <summary>The id of the tool.</summary>
			public Guid ToolGuid { get; set; }

			/// <summary>The id of the tool as written to the database.</summary>
			public string ToolGuidString { get; set; }

			/// <summary>The text of the tool's menu item.</summary>
			public string ToolMenuText { get; set; }

			/// <summary>The executable as given (absolute, relative to the tools folder, or on the PATH).</summary>
			public string ToolExecutable { get; set; }

			/// <summary>The stored command line parameters.</summary>
			public string ToolExecutableParameters { get; set; }

			/// <summary>The file version of the tool.</summary>
			public string ToolFileVersion { get; set; }

			/// <summary>The description of the tool.</summary>
			public string ToolDescription { get; set; }

			/// <summary>Comments on the tool.</summary>
			public string ToolComments { get; set; }

			/// <summary>How the tool is to be run.</summary>
			public ApplicationExtraToolExecutionOptions ToolExecutionOptions { get; set; }

			/// <summary>
			/// The full path of the executable: environment variables expanded; a relative name is
			/// looked up in the application tools folder, then on the PATH, and given back as it
			/// is when found in neither.
			/// </summary>
			public string ToolExecutableFullPath
			{
				get
				{
					string executable = Environment.ExpandEnvironmentVariables(ToolExecutable ?? string.Empty).Trim().Trim('"');

					if (executable.Length == 0 || Path.IsPathRooted(executable))
						return executable;

					string toolsFolderExecutable = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, executable);
					if (File.Exists(toolsFolderExecutable))
						return toolsFolderExecutable;

					foreach (string pathFolder in (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator))
					{
						try
						{
							string pathExecutable = Path.Combine(pathFolder.Trim().Trim('"'), executable);

							if (pathFolder.Trim().Length > 0 && File.Exists(pathExecutable))
								return pathExecutable;
						}
						catch (ArgumentException)
						{
							// A PATH entry with invalid characters is skipped.
						}
					}
					return executable;
				}
			}

			/// <summary>
			/// Returns a copy with its own execution options.
			/// </summary>
			public ApplicationExtraTool CreateClone()
			{
				ApplicationExtraTool clonedTool = (ApplicationExtraTool)MemberwiseClone();
				clonedTool.ToolExecutionOptions = new ApplicationExtraToolExecutionOptions
				{
					ExecutionType = ToolExecutionOptions.ExecutionType,
					ExecutionContext = ToolExecutionOptions.ExecutionContext
				};
				return clonedTool;
			}
		}

		/// <summary>
		/// How an extra tool is run.
		/// </summary>
		public class ApplicationExtraToolExecutionOptions
		{
			/// <summary>
			/// Creates the options "run without parameters as normal user".
			/// </summary>
			public ApplicationExtraToolExecutionOptions()
			{
				ExecutionType = TriStateResult.True;
				ExecutionContext = MultiState10Result.State1;
			}

			/// <summary>
			/// True: run without parameters; False: run with the stored parameters; Unknown: ask
			/// for the parameters.
			/// </summary>
			public TriStateResult ExecutionType { get; set; }

			/// <summary>
			/// State0: as elevated user; State1: as normal user; State2: as a different user.
			/// </summary>
			public MultiState10Result ExecutionContext { get; set; }
		}

		/// <summary>
		/// A user defined tool of the configuration file, shown in the tools menu.
		/// </summary>
		public class UserDefinedToolMenuItemEntry
		{
			/// <summary>The name shown in the menu.</summary>
			public string ToolName { get; set; }

			/// <summary>The resolved path of the tool.</summary>
			public string ToolPath { get; set; }

			/// <summary>The command line parameters.</summary>
			public string ToolParameter { get; set; }

			/// <summary>The icon of the tool's executable.</summary>
			public Icon ToolIcon { get; set; }
		}

		#endregion

		#region Application Shutdown Lock

		/// <summary>
		/// Keeps the application from shutting down while it exists: it registers itself in
		/// DeviceRemoverEnvironment.ShutdownCancelReasonLocks when created and removes itself when
		/// disposed. Use it in a using block around the operation.
		/// </summary>
		public class ApplicationShutdownLock : IDisposable
		{
			private bool isDisposed;

			/// <summary>
			/// Registers a shutdown lock.
			/// </summary>
			/// <param name="shutdownLockReason">Why the shutdown is locked.</param>
			/// <param name="lockOperationDescription">The operation that holds the lock.</param>
			public ApplicationShutdownLock(ApplicationShutdownLockReason shutdownLockReason, string lockOperationDescription)
			{
				ShutdownLockReason = shutdownLockReason;
				LockOperationDescription = lockOperationDescription;

				lock (DRStaticData.DeviceRemoverEnvironment.ShutdownCancelReasonLocks)
				{
					DRStaticData.DeviceRemoverEnvironment.ShutdownCancelReasonLocks.Add(this);
				}
			}

			/// <summary>Why the shutdown is locked.</summary>
			public ApplicationShutdownLockReason ShutdownLockReason { get; private set; }

			/// <summary>The operation that holds the lock.</summary>
			public string LockOperationDescription { get; private set; }

			/// <summary>
			/// Releases the lock.
			/// </summary>
			public void Dispose()
			{
				if (isDisposed)
					return;

				lock (DRStaticData.DeviceRemoverEnvironment.ShutdownCancelReasonLocks)
				{
					DRStaticData.DeviceRemoverEnvironment.ShutdownCancelReasonLocks.Remove(this);
				}
				isDisposed = true;
			}
		}

		#endregion

		#region Privileged Objects And Message Box Tabs

		/// <summary>
		/// Describes the privilege needed to open an object (a tab of the extended message box).
		/// </summary>
		public class DeviceRemoverPrivilegedObject
		{
			/// <summary>
			/// Describes a privileged object; the user identity is taken when it is created.
			/// </summary>
			/// <param name="isPrivilegedOperation">True when opening the object asks for confirmation.</param>
			/// <param name="isCriticalOption">True when opening the object warns of a critical option.</param>
			/// <param name="commandType">The kind of the privileged operation.</param>
			/// <param name="objectType">The type of the object.</param>
			/// <param name="priviligedOperations">The names of the privileged operations.</param>
			public DeviceRemoverPrivilegedObject(bool isPrivilegedOperation, bool isCriticalOption, PrivilegedCommandType commandType, Type objectType, string[] priviligedOperations)
			{
				IsPrivilegedOperation = isPrivilegedOperation;
				IsCriticalOption = isCriticalOption;
				CommandType = commandType;
				ObjectType = objectType;
				PriviligedOperations = priviligedOperations;

				try
				{
					IdentityContext = WindowsIdentity.GetCurrent();
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not read the user identity. Reason: " + ex.Message);
				}
			}

			/// <summary>True when opening the object asks for confirmation.</summary>
			public bool IsPrivilegedOperation { get; private set; }

			/// <summary>True when opening the object warns of a critical option.</summary>
			public bool IsCriticalOption { get; private set; }

			/// <summary>The kind of the privileged operation.</summary>
			public PrivilegedCommandType CommandType { get; private set; }

			/// <summary>The type of the object.</summary>
			public Type ObjectType { get; private set; }

			/// <summary>The names of the privileged operations.</summary>
			public string[] PriviligedOperations { get; private set; }

			/// <summary>The user the object is opened as; null when it could not be read.</summary>
			public WindowsIdentity IdentityContext { get; private set; }
		}

		/// <summary>
		/// An extra tab of the extended message box.
		/// </summary>
		public class DRMessageBoxTabObject
		{
			/// <summary>
			/// Describes an extra tab.
			/// </summary>
			public DRMessageBoxTabObject(object controlObject, Bitmap tabPageBitmap, string tabPageText, DeviceRemoverPrivilegedObject privilegeObject)
			{
				ControlObject = controlObject;
				TabPageBitmap = tabPageBitmap;
				TabPageText = tabPageText;
				PrivilegeObject = privilegeObject;
			}

			/// <summary>The object or control shown on the tab.</summary>
			public object ControlObject { get; private set; }

			/// <summary>The image of the tab.</summary>
			public Bitmap TabPageBitmap { get; private set; }

			/// <summary>The text of the tab.</summary>
			public string TabPageText { get; private set; }

			/// <summary>The privilege needed to open the tab; null for none.</summary>
			public DeviceRemoverPrivilegedObject PrivilegeObject { get; private set; }
		}

		#endregion

		#region Plug-Ins

		/// <summary>
		/// A loaded plug-in: an assembly run in its own application domain with shadow copying,
		/// so its file can be replaced while loaded. The plug-in is the first public class of the
		/// assembly with a public parameterless constructor and a public method
		/// "void ExecuteCommand(string commandParameters, Action&lt;string&gt; consoleWriter,
		/// Action&lt;string&gt; logWriter)"; its name and description are the assembly's title and
		/// description. The owner unloads DRPlugIn_PlugInAppDomain after Dispose and deletes the
		/// shadow copy folder.
		/// </summary>
		public class DeviceRemoverPlugInObject : IDisposable
		{
			private PlugInHost plugInHost;

			/// <summary>
			/// Loads a plug-in file into a new application domain. Throws when the file holds no
			/// plug-in; the domain is unloaded then.
			/// </summary>
			public DeviceRemoverPlugInObject(string plugInFileName)
			{
				DRPlugIn_PlugInFileName = Path.GetFullPath(plugInFileName);
				DRPlugIn_PlugInShadowCopyFolder = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, "PlugIns", Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(DRPlugIn_PlugInShadowCopyFolder);

				AppDomainSetup plugInDomainSetup = new AppDomainSetup
				{
					ApplicationBase = Path.GetDirectoryName(DRPlugIn_PlugInFileName),
					ApplicationName = Path.GetFileNameWithoutExtension(DRPlugIn_PlugInFileName),
					ShadowCopyFiles = "true",
					CachePath = DRPlugIn_PlugInShadowCopyFolder
				};

				DRPlugIn_PlugInAppDomain = AppDomain.CreateDomain("DRPlugIn_" + plugInDomainSetup.ApplicationName, null, plugInDomainSetup);
				try
				{
					plugInHost = (PlugInHost)DRPlugIn_PlugInAppDomain.CreateInstanceFromAndUnwrap(
						typeof(PlugInHost).Assembly.Location, typeof(PlugInHost).FullName, false,
						BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, null, null, null);
					plugInHost.LoadPlugIn(DRPlugIn_PlugInFileName);

					DRPlugIn_PlugInName = plugInHost.PlugInName;
					DRPlugIn_PlugInDescription = plugInHost.PlugInDescription;
				}
				catch
				{
					AppDomain.Unload(DRPlugIn_PlugInAppDomain);
					throw;
				}
			}

			/// <summary>The name of the plug-in.</summary>
			public string DRPlugIn_PlugInName { get; private set; }

			/// <summary>The description of the plug-in.</summary>
			public string DRPlugIn_PlugInDescription { get; private set; }

			/// <summary>The full path of the plug-in file.</summary>
			public string DRPlugIn_PlugInFileName { get; private set; }

			/// <summary>The folder the plug-in domain's shadow copies are kept in.</summary>
			public string DRPlugIn_PlugInShadowCopyFolder { get; private set; }

			/// <summary>The application domain the plug-in runs in.</summary>
			public AppDomain DRPlugIn_PlugInAppDomain { get; private set; }

			/// <summary>
			/// Runs a command of the plug-in; its output goes to the console and log writers.
			/// </summary>
			public void ExecuteCommand(string commandParameters, Action<string> consoleWriter, Action<string> logWriter)
			{
				if (plugInHost == null)
					throw new ObjectDisposedException(DRPlugIn_PlugInName);
				plugInHost.ExecuteCommand(commandParameters, new PlugInOutputSink(consoleWriter), new PlugInOutputSink(logWriter));
			}

			/// <summary>
			/// Disposes the plug-in (when it is IDisposable) in its domain.
			/// </summary>
			public void Dispose()
			{
				PlugInHost disposedHost = plugInHost;
				plugInHost = null;

				if (disposedHost != null)
					disposedHost.DisposePlugIn();
			}

			/// <summary>
			/// Passes plug-in output from the plug-in domain to a writer of this domain.
			/// </summary>
			private sealed class PlugInOutputSink : MarshalByRefObject
			{
				private readonly Action<string> outputWriter;

				public PlugInOutputSink(Action<string> outputWriter)
				{
					this.outputWriter = outputWriter;
				}

				public void Write(string message)
				{
					if (outputWriter != null)
						outputWriter(message);
				}

				public override object InitializeLifetimeService()
				{
					return null;
				}
			}

			/// <summary>
			/// Created in the plug-in domain: loads the plug-in there and calls it.
			/// </summary>
			private sealed class PlugInHost : MarshalByRefObject
			{
				private object plugInInstance;
				private MethodInfo executeCommandMethod;

				public string PlugInName { get; private set; }

				public string PlugInDescription { get; private set; }

				public void LoadPlugIn(string plugInFileName)
				{
					Assembly plugInAssembly = Assembly.LoadFrom(plugInFileName);
					Type[] executeCommandParameters = new Type[] { typeof(string), typeof(Action<string>), typeof(Action<string>) };

					foreach (Type exportedType in plugInAssembly.GetExportedTypes())
					{
						MethodInfo method = exportedType.GetMethod("ExecuteCommand", BindingFlags.Instance | BindingFlags.Public, null, executeCommandParameters, null);

						if (exportedType.IsClass && !exportedType.IsAbstract && method != null && exportedType.GetConstructor(Type.EmptyTypes) != null)
						{
							plugInInstance = Activator.CreateInstance(exportedType);
							executeCommandMethod = method;
							break;
						}
					}
					if (plugInInstance == null)
						throw new DeviceRemoverException("The file \"" + plugInFileName + "\" holds no Device Remover Plug-In (a public class with a method ExecuteCommand(string, Action<string>, Action<string>)).");

					AssemblyTitleAttribute titleAttribute = Attribute.GetCustomAttribute(plugInAssembly, typeof(AssemblyTitleAttribute)) as AssemblyTitleAttribute;
					AssemblyDescriptionAttribute descriptionAttribute = Attribute.GetCustomAttribute(plugInAssembly, typeof(AssemblyDescriptionAttribute)) as AssemblyDescriptionAttribute;

					PlugInName = titleAttribute != null && !string.IsNullOrEmpty(titleAttribute.Title) ? titleAttribute.Title : plugInAssembly.GetName().Name;
					PlugInDescription = descriptionAttribute != null ? descriptionAttribute.Description : string.Empty;
				}

				public void ExecuteCommand(string commandParameters, PlugInOutputSink consoleSink, PlugInOutputSink logSink)
				{
					try
					{
						executeCommandMethod.Invoke(plugInInstance, new object[] { commandParameters, new Action<string>(consoleSink.Write), new Action<string>(logSink.Write) });
					}
					catch (TargetInvocationException ex)
					{
						throw new DeviceRemoverException("The Plug-In \"" + PlugInName + "\" failed: " + (ex.InnerException ?? ex).Message);
					}
				}

				public void DisposePlugIn()
				{
					IDisposable disposablePlugIn = plugInInstance as IDisposable;
					plugInInstance = null;

					if (disposablePlugIn != null)
						disposablePlugIn.Dispose();
				}

				public override object InitializeLifetimeService()
				{
					return null;
				}
			}
		}

		#endregion

		#region Exceptions

		/// <summary>
		/// An error that Device Remover reports itself.
		/// </summary>
		[Serializable]
		public class DeviceRemoverException : Exception
		{
			/// <summary>
			/// Creates the exception with its message.
			/// </summary>
			public DeviceRemoverException(string message)
				: base(message)
			{
			}

			/// <summary>
			/// Recreates the exception in another application domain.
			/// </summary>
			protected DeviceRemoverException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
				: base(info, context)
			{
			}
		}

		#endregion

		#region User Environment

		/// <summary>
		/// Per-user state of the session.
		/// </summary>
		public class UserEnvironment
		{
			/// <summary>True when privileged operations ask for confirmation.</summary>
			[Category("Privileges"), Description("Ask for confirmation before privileged operations.")]
			public bool ShowPrivilegedOperationDialog { get; set; }

			/// <summary>The Windows identity of the user.</summary>
			[Category("User"), Description("The Windows identity of the user.")]
			public WindowsIdentity UserIdentity { get; set; }
		}

		/// <summary>
		/// Per-user settings of the session, shown in the application performance form. The
		/// object is also DRDataInstances.UserEnvironment.
		/// </summary>
		public class UserEnvironmentSettings : UserEnvironment
		{
			/// <summary>The name of the user (DOMAIN\user), or an empty string when unknown.</summary>
			[Category("User"), Description("The name of the user.")]
			public string UserIdentitiyName
			{
				get { return UserIdentity == null ? string.Empty : UserIdentity.Name; }
			}

			/// <summary>True when debug messages go to the system debug buffer.</summary>
			[Category("Diagnostics"), Description("Write debug messages to the system debug buffer.")]
			public bool OutputDebugDataToSystemDebugBuffer { get; set; }
		}

		/// <summary>
		/// A remote machine and the account to connect to its WMI with.
		/// </summary>
		public class WMITargetConnectionOptions
		{
			/// <summary>The remote machine.</summary>
			public string RemoteMachine { get; set; }

			/// <summary>The user name; empty for the current user.</summary>
			public string Username { get; set; }

			/// <summary>The password of the user.</summary>
			public string Password { get; set; }
		}

		#endregion

		#region Operating System Version

		/// <summary>
		/// The service pack level of the operating system (as the OSVERSIONINFOEX field).
		/// </summary>
		public class OperatingSystemVersionInformation
		{
			/// <summary>
			/// Reads the service pack level of an operating system description.
			/// </summary>
			public OperatingSystemVersionInformation(OperatingSystem operatingSystem)
			{
				if (operatingSystem.Platform == PlatformID.Win32NT && operatingSystem.Version.Revision > 0)
				{
					wServicePackMajor = (ushort)operatingSystem.Version.MajorRevision;
				}
			}

			/// <summary>The major service pack number (0 for none).</summary>
			public ushort wServicePackMajor { get; private set; }
		}

		#endregion
	}
}
