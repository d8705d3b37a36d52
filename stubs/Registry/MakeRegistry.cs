// MakeRegistry - fills the machine part of Mono's registry (the store that MONO_REGISTRY_PATH names)
// with what Windows keeps there about the device set, for the program's reads through
// Microsoft.Win32.Registry:
//   HKLM\SYSTEM\CurrentControlSet\Control\Class\{guid}   one key per [Class] record of the device set:
//                                                        (default) = Description, Class = Name
//   HKLM\SYSTEM\MountedDevices                           the mounted volumes (none in a device set)
// Mono's registry code writes the keys, so the files have its format.
//
//   MONO_REGISTRY_PATH=<store> mono MakeRegistry.exe <devices file>
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

static class MakeRegistry
{
	const string ClassKeyPath = @"SYSTEM\CurrentControlSet\Control\Class";
	const string MountedDevicesKeyPath = @"SYSTEM\MountedDevices";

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
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: MONO_REGISTRY_PATH=<store> mono MakeRegistry.exe <devices file>");
			return 2;
		}

		using (RegistryKey classes = Registry.LocalMachine.CreateSubKey(ClassKeyPath))
		{
			foreach (var record in ReadRecords(args[0]))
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
				}
			}
		}

		Registry.LocalMachine.CreateSubKey(MountedDevicesKeyPath).Close();
		return 0;
	}
}
