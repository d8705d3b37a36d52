// MakeWindows - the stand-in Windows folder (the folder that SystemRoot and windir name in stubs/env.sh),
// made from the device set and the service set:
//   System32\                   the system folder
//   System32\drivers\<file>     an empty placeholder for each driver binary that the service set names
//   INF\<service>.inf           an INF file for each device's driver, in its plainest form: the version,
//                               models, install, services, copy-files, disk and strings sections
//   System32\appwiz.cpl, ...    the Control Panel applets that the program names (placeholders, a version resource)
//   System32\srclient.dll       the System Restore client (an empty placeholder; its calls: stubs/win32/srclient.c)
//   System32\sfcfiles.txt       the files that Windows Resource Protection protects (the sfc stand-in reads it):
//                               the driver binaries and the INF files made here, as %SystemRoot%\...
//   System32\sfckeys.txt        the registry keys that it protects: the service keys of those drivers
//   INF\SetupAPI.dev.log        the device installer log, with its header; the setupapi/cfgmgr32
//                               stand-ins append a section on each change they make
//
//   mono MakeWindows.exe <Windows folder> <devices file> <services file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

static class MakeWindows
{
	/// <summary>Version and date of the drivers in the INF files and the driver keys (Windows 7 SP1).</summary>
	internal const string DriverVersion = "6.1.7601.17514";
	internal const string DriverDate = "11-20-2010";

	/// <summary>The INF file name of a device's driver ("&lt;service&gt;.inf"), or null for a device without driver.</summary>
	internal static string InfFileName(Dictionary<string, string> device)
	{
		string service, driver;
		if (!device.TryGetValue("Service", out service) || !device.TryGetValue("Driver", out driver) || service.Length == 0 || driver.Length == 0)
			return null;
		return service.ToLowerInvariant() + ".inf";
	}

	/// <summary>The name of a device's install section in its INF file.</summary>
	internal static string InfSection(Dictionary<string, string> device)
	{
		return device["Service"] + "_Inst";
	}

	/// <summary>
	/// A binary path of the service set as a path relative to the Windows folder ("System32\drivers\x.sys",
	/// "\SystemRoot\System32\...", "C:\Windows\system32\x.exe -k group"), or null when it lies elsewhere.
	/// The folder names take the stand-in folder's spelling (System32, drivers).
	/// </summary>
	internal static string[] WindowsRelativePath(string binaryPath)
	{
		string path = binaryPath.Trim().Trim('"');
		foreach (string prefix in new[] { @"\SystemRoot\", @"%SystemRoot%\", @"%windir%\", @"C:\Windows\" })
			if (path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				path = path.Substring(prefix.Length);
		if (path.Contains(":") || path.StartsWith(@"\"))
			return null;
		int space = path.IndexOf(' ');
		if (space > 0 && path.LastIndexOf('.', space) > path.LastIndexOf('\\', space))
			path = path.Substring(0, space);
		string[] parts = path.Split('\\');
		for (int i = 0; i < parts.Length - 1; i++)
		{
			if (parts[i].Equals("System32", StringComparison.OrdinalIgnoreCase))
				parts[i] = "System32";
			else if (parts[i].Equals("drivers", StringComparison.OrdinalIgnoreCase))
				parts[i] = "drivers";
		}
		return parts;
	}

	static int Main(string[] args)
	{
		if (args.Length != 3)
		{
			Console.Error.WriteLine("usage: mono MakeWindows.exe <Windows folder> <devices file> <services file>");
			return 2;
		}
		string windows = args[0];
		string drivers = Path.Combine(windows, "System32", "drivers");
		string inf = Path.Combine(windows, "INF");
		Directory.CreateDirectory(drivers);
		Directory.CreateDirectory(inf);

		var services = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
		var protectedFiles = new List<string>();
		var protectedKeys = new List<string>();
		foreach (var record in MakeRegistry.ReadRecords(args[2]))
		{
			string name, binaryPath, type;
			if (!string.Equals(record.Key, "Service", StringComparison.OrdinalIgnoreCase) || !record.Value.TryGetValue("Name", out name))
				continue;
			services[name] = record.Value;
			if (!record.Value.TryGetValue("BinaryPath", out binaryPath) || !record.Value.TryGetValue("Type", out type) || !type.Contains("Driver"))
				continue;
			string[] relative = WindowsRelativePath(binaryPath);
			if (relative == null)
				continue;
			string file = Path.Combine(windows, Path.Combine(relative));
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, new byte[0]);
			protectedFiles.Add(@"%SystemRoot%\" + string.Join(@"\", relative));
			protectedKeys.Add(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\" + name);
		}

		foreach (var record in MakeRegistry.ReadRecords(args[1]))
		{
			string infName = string.Equals(record.Key, "Device", StringComparison.OrdinalIgnoreCase) ? InfFileName(record.Value) : null;
			if (infName == null)
				continue;
			File.WriteAllText(Path.Combine(inf, infName), InfText(record.Value, services), Encoding.ASCII);
			protectedFiles.Add(@"%SystemRoot%\INF\" + infName);
		}

		// The Control Panel applets that the program names: placeholders with a version resource and nothing to run.
		foreach (string[] applet in new[] { new[] { "appwiz.cpl", "Programs and Features" }, new[] { "hdwwiz.cpl", "Add Hardware" } })
			File.WriteAllBytes(Path.Combine(windows, "System32", applet[0]), MakeDevRemLibImage.VersionedImage(true, new Version(DriverVersion), new[]
			{
				new[] { "FileDescription", applet[1] }, new[] { "FileVersion", DriverVersion }, new[] { "InternalName", Path.GetFileNameWithoutExtension(applet[0]) },
				new[] { "OriginalFilename", applet[0] }, new[] { "ProductVersion", DriverVersion },
			}));

		File.WriteAllBytes(Path.Combine(windows, "System32", "srclient.dll"), new byte[0]);

		File.WriteAllLines(Path.Combine(windows, "System32", "sfcfiles.txt"), protectedFiles.Distinct(StringComparer.OrdinalIgnoreCase));
		File.WriteAllLines(Path.Combine(windows, "System32", "sfckeys.txt"), protectedKeys);
		File.WriteAllText(Path.Combine(inf, "SetupAPI.dev.log"),
			"[Device Install Log]\r\n     OS Version = 6.1.7601\r\n     Service Pack = 1.0\r\n     Suite = 0x0100\r\n     ProductType = 1\r\n     Architecture = amd64\r\n\r\n" +
			"[BeginLog]\r\n\r\n[Boot Session: " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "]\r\n", Encoding.ASCII);
		return 0;
	}

	static string Get(Dictionary<string, string> record, string key, string fallback)
	{
		string value;
		return record != null && record.TryGetValue(key, out value) && value.Length > 0 ? value : fallback;
	}

	/// <summary>The INF file of a device's driver.</summary>
	static string InfText(Dictionary<string, string> device, Dictionary<string, Dictionary<string, string>> services)
	{
		string service = device["Service"];
		Dictionary<string, string> serviceRecord;
		services.TryGetValue(service, out serviceRecord);
		string[] relative = WindowsRelativePath(Get(serviceRecord, "BinaryPath", @"System32\drivers\" + service + ".sys"));
		string binary = relative == null ? service + ".sys" : relative[relative.Length - 1];
		string section = InfSection(device);
		string manufacturer = Get(device, "Manufacturer", "(Standard system devices)");
		string startType = Get(serviceRecord, "Start", "Demand");
		string errorControl = Get(serviceRecord, "ErrorControl", "Normal");
		var text = new StringBuilder();
		text.Append("; " + service.ToLowerInvariant() + ".inf - " + Get(device, "Description", service) + "\r\n\r\n");
		text.Append("[Version]\r\nSignature=\"$WINDOWS NT$\"\r\n");
		text.Append("Class=" + Get(device, "Class", "Unknown") + "\r\nClassGuid=" + Get(device, "ClassGuid", "{4d36e97e-e325-11ce-bfc1-08002be10318}") + "\r\n");
		text.Append("Provider=%Provider%\r\nDriverVer=" + DriverDate.Replace('-', '/') + "," + DriverVersion + "\r\n\r\n");
		text.Append("[Manufacturer]\r\n%Provider%=Models,NTamd64\r\n\r\n");
		text.Append("[Models.NTamd64]\r\n%DeviceDesc%=" + section + "," + Get(device, "HardwareIds", device["InstanceId"]).Split(';')[0] + "\r\n\r\n");
		text.Append("[" + section + "]\r\nCopyFiles=" + service + "_CopyFiles\r\n\r\n");
		text.Append("[" + section + ".Services]\r\nAddService=" + service + ",0x00000002," + service + "_Service_Inst\r\n\r\n");
		text.Append("[" + service + "_Service_Inst]\r\nDisplayName=%ServiceDesc%\r\n");
		text.Append("ServiceType=" + (Get(serviceRecord, "Type", "KernelDriver") == "FileSystemDriver" ? 2 : 1) + "\r\n");
		text.Append("StartType=" + Array.IndexOf(new[] { "Boot", "System", "Auto", "Demand", "Disabled" }, startType) + "\r\n");
		text.Append("ErrorControl=" + Array.IndexOf(new[] { "Ignore", "Normal", "Severe", "Critical" }, errorControl) + "\r\n");
		text.Append("ServiceBinary=%12%\\" + binary + "\r\n");
		if (serviceRecord != null && serviceRecord.ContainsKey("Group"))
			text.Append("LoadOrderGroup=" + serviceRecord["Group"] + "\r\n");
		text.Append("\r\n[" + service + "_CopyFiles]\r\n" + binary + "\r\n\r\n");
		text.Append("[DestinationDirs]\r\nDefaultDestDir=12\r\n\r\n");
		text.Append("[SourceDisksNames]\r\n1=%DiskName%\r\n\r\n[SourceDisksFiles]\r\n" + binary + "=1\r\n\r\n");
		text.Append("[Strings]\r\nProvider=\"" + manufacturer + "\"\r\nDeviceDesc=\"" + Get(device, "Description", service) + "\"\r\n");
		text.Append("ServiceDesc=\"" + Get(serviceRecord, "DisplayName", service) + "\"\r\nDiskName=\"" + Get(device, "Description", service) + " Installation Disk\"\r\n");
		return text.ToString();
	}
}
