// regedit.exe - stand-in for Windows' Registry Editor in the stand-in Windows folder (regedit.exe of %windir%).
// "regedit /e <file> <key>" exports the key with its sub keys to a registration file through advapi32's RegSaveKeyW
// of the stand-ins, which writes them from Mono's registry in regedit's "Windows Registry Editor Version 5.00" text
// (UTF-16), the form that "reg import" (reg.cs) reads; an existing file is replaced. The editor's window (any other
// call, e.g. "/m", which opens on its LastKey) is the host's UI: accepted, nothing changes.
// Exit code 0 on success, 1 with the editor's message on standard error.
using System;
using System.IO;
using System.Runtime.InteropServices;

static class Regedit
{
	/// <summary>The predefined keys, HKEY_CLASSES_ROOT (0x80000000) on.</summary>
	static readonly string[] Roots =
		{ "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS", "HKEY_PERFORMANCE_DATA", "HKEY_CURRENT_CONFIG" };

	[DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
	static extern int RegOpenKeyExW(UIntPtr hKey, string subKey, uint options, uint samDesired, out UIntPtr result);

	[DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
	static extern int RegSaveKeyW(UIntPtr hKey, string file, IntPtr securityAttributes);

	[DllImport("advapi32.dll")]
	static extern int RegCloseKey(UIntPtr hKey);

	static int Main(string[] args)
	{
		if (args.Length == 0 || !args[0].Equals("/e", StringComparison.OrdinalIgnoreCase))
			return 0;
		string key = args.Length == 3 ? args[2] : "";
		int slash = key.IndexOf('\\'), root = Array.IndexOf(Roots, (slash < 0 ? key : key.Substring(0, slash)).ToUpperInvariant());
		UIntPtr handle;
		if (root < 0 || RegOpenKeyExW((UIntPtr)(0x80000000u + (uint)root), slash < 0 ? "" : key.Substring(slash + 1), 0, 0x20019 /* KEY_READ */, out handle) != 0)
		{
			Console.Error.WriteLine("Cannot export " + args[1] + ": Error opening the key \"" + key + "\".");
			return 1;
		}
		File.Delete(args[1]);
		int error = RegSaveKeyW(handle, args[1], IntPtr.Zero);
		RegCloseKey(handle);
		if (error != 0)
			Console.Error.WriteLine("Cannot export " + args[1] + ": Error writing the file (" + error + ").");
		return error == 0 ? 0 : 1;
	}
}
