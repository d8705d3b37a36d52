// reg.exe - stand-in for Windows' console registry tool in the stand-in Windows folder (System32/reg.exe).
// Only "reg import <file>", which the program runs to import a registration file (.reg, REGEDIT4 or
// "Windows Registry Editor Version 5.00"): keys ([key], [-key] deletes the subtree), values ("name" or @ =
// "text", dword:, hex:, hex(2): expandable, hex(7): multi-string, hex(b): qword, other hex(n): binary, - deletes),
// written through Mono's registry (HKEY_LOCAL_MACHINE is the store that MONO_REGISTRY_PATH names).
// Exit code 0 on success, 1 with "ERROR: ..." on standard error, as Windows' reg.exe.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;

static class Reg
{
	static int Main(string[] args)
	{
		if (args.Length != 2 || !args[0].Equals("import", StringComparison.OrdinalIgnoreCase))
		{
			Console.Error.WriteLine("ERROR: Invalid syntax.\r\nType \"REG IMPORT FileName\".");
			return 1;
		}
		try
		{
			Import(File.ReadAllText(args[1]));
			Console.Error.WriteLine("The operation completed successfully.");
			return 0;
		}
		catch (Exception e)
		{
			Console.Error.WriteLine("ERROR: " + (e is IOException ? "Error opening the file. There may be a disk or file system error." : e.Message));
			return 1;
		}
	}

	static void Import(string text)
	{
		string[] lines = text.Replace("\r\n", "\n").Replace("\\\n", "").Split('\n');
		if (lines[0] != "Windows Registry Editor Version 5.00" && lines[0] != "REGEDIT4")
			throw new Exception("The specified file is not a registry file. You can import only registry files.");
		RegistryKey key = null;
		foreach (string rawLine in lines.Skip(1))
		{
			string line = rawLine.Trim();
			if (line.Length == 0 || line.StartsWith(";"))
				continue;
			if (line.StartsWith("[") && line.EndsWith("]"))
			{
				if (key != null)
					key.Close();
				key = null;
				string path = line.Substring(1, line.Length - 2).TrimEnd('\\');
				bool delete = path.StartsWith("-");
				int slash = path.IndexOf('\\');
				RegistryKey hive = Hive(slash < 0 ? path.TrimStart('-') : path.Substring(delete ? 1 : 0, slash - (delete ? 1 : 0)));
				if (delete)
					hive.DeleteSubKeyTree(path.Substring(slash + 1), false);
				else
					key = slash < 0 ? hive : hive.CreateSubKey(path.Substring(slash + 1));
				continue;
			}
			if (key == null)
				throw new Exception("Invalid line \"" + line + "\".");
			int equals = line[0] == '@' ? 1 : NameEnd(line) + 1;
			string name = line[0] == '@' ? "" : Unescape(line.Substring(1, equals - 2));
			string data = line.Substring(equals + 1).Trim();
			if (data == "-")
				key.DeleteValue(name, false);
			else if (data.StartsWith("\""))
				key.SetValue(name, Unescape(data.Substring(1, data.Length - 2)), RegistryValueKind.String);
			else if (data.StartsWith("dword:", StringComparison.OrdinalIgnoreCase))
				key.SetValue(name, unchecked((int)Convert.ToUInt32(data.Substring(6), 16)), RegistryValueKind.DWord);
			else if (data.StartsWith("hex", StringComparison.OrdinalIgnoreCase))
			{
				int colon = data.IndexOf(':');
				int type = colon > 3 ? Convert.ToInt32(data.Substring(4, colon - 5), 16) : 3;
				byte[] bytes = data.Substring(colon + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b.Trim(), 16)).ToArray();
				string chars = Encoding.Unicode.GetString(bytes).TrimEnd('\0');
				if (type == 2)
					key.SetValue(name, chars, RegistryValueKind.ExpandString);
				else if (type == 7)
					key.SetValue(name, chars.Length == 0 ? new string[0] : chars.Split('\0'), RegistryValueKind.MultiString);
				else if (type == 4 || type == 0xb)
					key.SetValue(name, type == 4 ? (object)BitConverter.ToInt32(bytes, 0) : BitConverter.ToInt64(bytes, 0), type == 4 ? RegistryValueKind.DWord : RegistryValueKind.QWord);
				else
					key.SetValue(name, bytes, RegistryValueKind.Binary);
			}
			else
				throw new Exception("Invalid value \"" + line + "\".");
		}
		if (key != null)
			key.Close();
	}

	static RegistryKey Hive(string name)
	{
		switch (name.ToUpperInvariant())
		{
			case "HKEY_LOCAL_MACHINE": case "HKLM": return Registry.LocalMachine;
			case "HKEY_CURRENT_USER": case "HKCU": return Registry.CurrentUser;
			case "HKEY_CLASSES_ROOT": case "HKCR": return Registry.ClassesRoot;
			case "HKEY_USERS": case "HKU": return Registry.Users;
			case "HKEY_CURRENT_CONFIG": case "HKCC": return Registry.CurrentConfig;
		}
		throw new Exception("Invalid key name \"" + name + "\".");
	}

	/// <summary>The index of the closing quote of the value name that begins the line.</summary>
	static int NameEnd(string line)
	{
		for (int i = 1; i < line.Length; i++)
			if (line[i] == '\\')
				i++;
			else if (line[i] == '"')
				return i;
		throw new Exception("Invalid line \"" + line + "\".");
	}

	static string Unescape(string text)
	{
		return text.Replace("\\\\", "\0").Replace("\\\"", "\"").Replace("\0", "\\");
	}
}
