// MakeRegistry - fills the machine part of Mono's registry (the store that MONO_REGISTRY_PATH names)
// with what Windows keeps there about the device set and the service set, for the program's reads through
// Microsoft.Win32.Registry:
//   HKLM\SYSTEM\CurrentControlSet\Control\Class\{guid}   one key per [Class] record of the device set:
//                                                        (default) = Description, Class = Name, and the class
//                                                        filters UpperFilters, LowerFilters
//   HKLM\SYSTEM\CurrentControlSet\Control\Class\{guid}\NNNN  the driver key of each device (its Driver value):
//                                                        InfPath, InfSection, DriverDesc, ProviderName,
//                                                        DriverVersion, DriverDate, MatchingDeviceId
//   HKLM\SYSTEM\CurrentControlSet\Enum\<instance id>     one key per device: DeviceDesc, FriendlyName, HardwareID,
//                                                        CompatibleIDs, Mfg, Service, Class, ClassGUID, Driver,
//                                                        LocationInformation, UpperFilters, LowerFilters, ConfigFlags
//   HKLM\SYSTEM\CurrentControlSet\Services\<name>        one key per [Service] record of the service set: ImagePath,
//                                                        Type, Start, ErrorControl, DisplayName, Description, Group,
//                                                        ObjectName, DependOnService, and Enum with its devices
//   HKLM\SYSTEM\CurrentControlSet\Control\GroupOrderList  a value (an empty tag list) per load order group of the services
//   HKLM\SYSTEM\MountedDevices                           a drive letter and a volume name for each disk drive
//   HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Setup  LogLevel of the device installer log
//   HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion     the Windows these stand for (Windows 7 SP1, NT 6.1.7601)
//   HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\SystemRestore  System Restore on (RPSessionInterval 1)
//   HKLM\SAM, HKLM\SECURITY, HKU\.DEFAULT              the other hives that Windows keeps in System32\config (empty)
//   HKCR\.inf, HKCR\inffile\shell\open\command          the shell opens an INF file in Notepad (System32\notepad.exe)
//   HKCR\.ini, HKCR\inifile\shell\open\command          and an INI file too
//   HKCR\http\shell\open\command                        and a web link in the default browser, Internet Explorer
//                                                        (Internet Explorer\iexplore.exe in the ProgramFiles folder)
// Mono's registry code writes the keys, so the files have its format.
//
//   MONO_REGISTRY_PATH=<store> ProgramFiles=<folder> mono MakeRegistry.exe <devices file> <services file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

static class MakeRegistry
{
	const string ClassKeyPath = @"SYSTEM\CurrentControlSet\Control\Class";
	const string MountedDevicesKeyPath = @"SYSTEM\MountedDevices";
	const string EnumKeyPath = @"SYSTEM\CurrentControlSet\Enum";
	const string ServicesKeyPath = @"SYSTEM\CurrentControlSet\Services";
	const string GroupOrderListKeyPath = @"SYSTEM\CurrentControlSet\Control\GroupOrderList";
	const string SetupKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Setup";
	const string CurrentVersionKeyPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
	/// <summary>The device interface class of disks (GUID_DEVINTERFACE_DISK).</summary>
	const string DiskInterfaceGuid = "{53f56307-b6bf-11d0-94f2-00a0c91efb8b}";
	/// <summary>CONFIGFLAG_DISABLED of a device's ConfigFlags, and the problem code of a disabled device.</summary>
	const int ConfigFlagDisabled = 0x1, ProblemDisabled = 0x16;

	/// <summary>The records of a set file ("[Section]" then "Key=Value" lines; '#' starts a comment).</summary>
	internal static List<KeyValuePair<string, Dictionary<string, string>>> ReadRecords(string path)
	{
		var records = new List<KeyValuePair<string, Dictionary<string, string>>>();
		Dictionary<string, string> current = null;
		foreach (string rawLine in File.ReadAllLines(path))
		{
			string line = rawLine.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			if (line.StartsWith("[") && line.EndsWith("]"))
			{
				current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				records.Add(new KeyValuePair<string, Dictionary<string, string>>(line.Substring(1, line.Length - 2), current));
				continue;
			}
			int equals = line.IndexOf('=');
			if (current != null && equals > 0)
				current[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
		}
		return records;
	}

	static int Main(string[] args)
	{
		if (args.Length != 2)
		{
			Console.Error.WriteLine("usage: MONO_REGISTRY_PATH=<store> mono MakeRegistry.exe <devices file> <services file>");
			return 2;
		}
		var devices = ReadRecords(args[0]);

		using (RegistryKey classes = Registry.LocalMachine.CreateSubKey(ClassKeyPath))
		{
			foreach (var record in devices)
			{
				string guid, name, description;
				if (!string.Equals(record.Key, "Class", StringComparison.OrdinalIgnoreCase) || !record.Value.TryGetValue("Guid", out guid))
					continue;
				using (RegistryKey classKey = classes.CreateSubKey(new Guid(guid).ToString("B")))
				{
					if (record.Value.TryGetValue("Description", out description))
						classKey.SetValue("", description);
					if (record.Value.TryGetValue("Name", out name))
						classKey.SetValue("Class", name);
					SetList(classKey, "UpperFilters", record.Value, "UpperFilters");
					SetList(classKey, "LowerFilters", record.Value, "LowerFilters");
				}
			}
		}

		var serviceDevices = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		char driveLetter = 'E';
		using (RegistryKey mountedDevices = Registry.LocalMachine.CreateSubKey(MountedDevicesKeyPath))
		using (RegistryKey enumKey = Registry.LocalMachine.CreateSubKey(EnumKeyPath))
		using (RegistryKey classes = Registry.LocalMachine.CreateSubKey(ClassKeyPath))
		{
			foreach (var record in devices)
			{
				string id, service, driver, hardwareIds;
				if (!string.Equals(record.Key, "Device", StringComparison.OrdinalIgnoreCase) || !record.Value.TryGetValue("InstanceId", out id))
					continue;
				var device = record.Value;
				using (RegistryKey deviceKey = enumKey.CreateSubKey(id))
				{
					SetText(deviceKey, "DeviceDesc", device, "Description");
					SetText(deviceKey, "FriendlyName", device, "FriendlyName");
					SetList(deviceKey, "HardwareID", device, "HardwareIds");
					SetList(deviceKey, "CompatibleIDs", device, "CompatibleIds");
					SetText(deviceKey, "Mfg", device, "Manufacturer");
					SetText(deviceKey, "Service", device, "Service");
					SetText(deviceKey, "Class", device, "Class");
					SetText(deviceKey, "ClassGUID", device, "ClassGuid");
					SetText(deviceKey, "Driver", device, "Driver");
					SetText(deviceKey, "LocationInformation", device, "Location");
					SetList(deviceKey, "UpperFilters", device, "UpperFilters");
					SetList(deviceKey, "LowerFilters", device, "LowerFilters");
					string problem;
					deviceKey.SetValue("ConfigFlags", device.TryGetValue("Problem", out problem) && Convert.ToInt32(problem, 16) == ProblemDisabled ? ConfigFlagDisabled : 0, RegistryValueKind.DWord);
				}

				if (device.TryGetValue("Service", out service) && service.Length > 0)
				{
					if (!serviceDevices.ContainsKey(service))
						serviceDevices[service] = new List<string>();
					serviceDevices[service].Add(id);
				}

				string infName = MakeWindows.InfFileName(device);
				if (infName != null && device.TryGetValue("Driver", out driver))
				{
					using (RegistryKey driverKey = classes.CreateSubKey(driver))
					{
						driverKey.SetValue("InfPath", infName);
						driverKey.SetValue("InfSection", MakeWindows.InfSection(device));
						SetText(driverKey, "DriverDesc", device, "Description");
						SetText(driverKey, "ProviderName", device, "Manufacturer");
						driverKey.SetValue("DriverVersion", MakeWindows.DriverVersion);
						driverKey.SetValue("DriverDate", MakeWindows.DriverDate);
						if (device.TryGetValue("HardwareIds", out hardwareIds))
							driverKey.SetValue("MatchingDeviceId", hardwareIds.Split(';')[0].ToLowerInvariant());
					}
				}

				// A disk drive has a volume with a drive letter: both names map to the disk's interface.
				string deviceClass;
				if (device.TryGetValue("Class", out deviceClass) && deviceClass == "DiskDrive")
				{
					byte[] diskInterface = Encoding.Unicode.GetBytes(@"\??\" + id.Replace('\\', '#') + "#" + DiskInterfaceGuid);
					mountedDevices.SetValue(@"\DosDevices\" + driveLetter++ + ":", diskInterface, RegistryValueKind.Binary);
					mountedDevices.SetValue(@"\??\Volume" + new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(id))).ToString("B"), diskInterface, RegistryValueKind.Binary);
				}
			}
		}

		using (RegistryKey services = Registry.LocalMachine.CreateSubKey(ServicesKeyPath))
		{
			foreach (var record in ReadRecords(args[1]))
			{
				string name, value;
				if (!string.Equals(record.Key, "Service", StringComparison.OrdinalIgnoreCase) || !record.Value.TryGetValue("Name", out name))
					continue;
				var service = record.Value;
				using (RegistryKey serviceKey = services.CreateSubKey(name))
				{
					if (service.TryGetValue("BinaryPath", out value))
						serviceKey.SetValue("ImagePath", value, RegistryValueKind.ExpandString);
					if (service.TryGetValue("Type", out value))
						serviceKey.SetValue("Type", value.Split('|').Sum(type => ServiceTypes[type.Trim()]), RegistryValueKind.DWord);
					if (service.TryGetValue("Start", out value))
						serviceKey.SetValue("Start", Array.IndexOf(StartTypes, value), RegistryValueKind.DWord);
					if (service.TryGetValue("ErrorControl", out value))
						serviceKey.SetValue("ErrorControl", Array.IndexOf(ErrorControls, value), RegistryValueKind.DWord);
					SetText(serviceKey, "DisplayName", service, "DisplayName");
					SetText(serviceKey, "Description", service, "Description");
					SetText(serviceKey, "Group", service, "Group");
					if (service.TryGetValue("Group", out value) && value.Length > 0)
						using (RegistryKey groupOrderList = Registry.LocalMachine.CreateSubKey(GroupOrderListKeyPath))
							groupOrderList.SetValue(value, new byte[4], RegistryValueKind.Binary);
					SetText(serviceKey, "ObjectName", service, "StartName");
					SetList(serviceKey, "DependOnService", service, "Dependencies");
					List<string> ids;
					if (serviceDevices.TryGetValue(name, out ids))
					{
						using (RegistryKey serviceEnumKey = serviceKey.CreateSubKey("Enum"))
						{
							for (int index = 0; index < ids.Count; index++)
								serviceEnumKey.SetValue(index.ToString(), ids[index]);
							serviceEnumKey.SetValue("Count", ids.Count, RegistryValueKind.DWord);
							serviceEnumKey.SetValue("NextInstance", ids.Count, RegistryValueKind.DWord);
						}
					}
				}
			}
		}

		using (RegistryKey setup = Registry.LocalMachine.CreateSubKey(SetupKeyPath))
			setup.SetValue("LogLevel", 0x2000FFFF, RegistryValueKind.DWord);
		using (RegistryKey currentVersion = Registry.LocalMachine.CreateSubKey(CurrentVersionKeyPath))
		{
			currentVersion.SetValue("ProductName", "Windows 7 Ultimate");
			currentVersion.SetValue("CSDVersion", "Service Pack 1");
			currentVersion.SetValue("CurrentVersion", "6.1");
			currentVersion.SetValue("CurrentBuildNumber", "7601");
		}
		using (RegistryKey systemRestore = Registry.LocalMachine.CreateSubKey(CurrentVersionKeyPath + @"\SystemRestore"))
			systemRestore.SetValue("RPSessionInterval", 1, RegistryValueKind.DWord);
		foreach (RegistryKey hive in new[] { Registry.LocalMachine.CreateSubKey("SAM"), Registry.LocalMachine.CreateSubKey("SECURITY"), Registry.Users.CreateSubKey(".DEFAULT") })
			hive.Close();
		using (RegistryKey infExtension = Registry.ClassesRoot.CreateSubKey(".inf"))
			infExtension.SetValue("", "inffile");
		using (RegistryKey infOpen = Registry.ClassesRoot.CreateSubKey(@"inffile\shell\open\command"))
			infOpen.SetValue("", @"%SystemRoot%\System32\notepad.exe %1", RegistryValueKind.ExpandString);
		using (RegistryKey iniExtension = Registry.ClassesRoot.CreateSubKey(".ini"))
			iniExtension.SetValue("", "inifile");
		using (RegistryKey iniOpen = Registry.ClassesRoot.CreateSubKey(@"inifile\shell\open\command"))
			iniOpen.SetValue("", @"%SystemRoot%\System32\notepad.exe %1", RegistryValueKind.ExpandString);
		using (RegistryKey httpOpen = Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command"))
			httpOpen.SetValue("", "\"" + Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles"), "Internet Explorer", "iexplore.exe") + "\" -nohome");
		return 0;
	}

	static readonly Dictionary<string, int> ServiceTypes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
	{
		{ "KernelDriver", 0x1 }, { "FileSystemDriver", 0x2 }, { "Win32OwnProcess", 0x10 }, { "Win32ShareProcess", 0x20 }, { "InteractiveProcess", 0x100 }
	};
	static readonly string[] StartTypes = { "Boot", "System", "Auto", "Demand", "Disabled" };
	static readonly string[] ErrorControls = { "Ignore", "Normal", "Severe", "Critical" };

	/// <summary>Writes a text value from a record's key, when the record has it.</summary>
	static void SetText(RegistryKey key, string valueName, Dictionary<string, string> record, string recordKey)
	{
		string value;
		if (record.TryGetValue(recordKey, out value) && value.Length > 0)
			key.SetValue(valueName, value);
	}

	/// <summary>Writes a ';'-separated list of a record's key as a multi-string value, when the record has it.</summary>
	static void SetList(RegistryKey key, string valueName, Dictionary<string, string> record, string recordKey)
	{
		string value;
		if (record.TryGetValue(recordKey, out value) && value.Length > 0)
			key.SetValue(valueName, value.Split(';'), RegistryValueKind.MultiString);
	}
}
