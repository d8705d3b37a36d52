// iexpress.exe - stand-in for Windows' self-extracting package maker (System32\iexpress.exe of the stand-in Windows
// folder), built there by stubs/Makefile with the PE image writer of DevRemLib/MakeDevRemLibImage.cs. It takes the
// call the program makes, "iexpress /N /Q <directive file>", and reads the directive file (SED): its [Options]
// (TargetName, FriendlyName, InstallPrompt, FinishMessage, AppLaunched, PostInstallCmd, SourceFiles), the source
// folders of the SourceFiles section and the files that the section of each folder names, with %name% taken from
// [Strings]. As IExpress does, it writes an x86 executable image at TargetName whose resources (RT_RCDATA) hold the
// files as a cabinet, "CABINET" (made with gcab: files stored without their paths, MSZIP compressed, as makecab
// does), and the settings as ANSI strings: TITLE (FriendlyName), UPROMPT (InstallPrompt), FINISHMSG (FinishMessage),
// RUNPROGRAM (AppLaunched) and POSTRUNPROGRAM (PostInstallCmd). The image has nothing to run: running the package is
// the host's. Exit code 0 when the package was made, else 1 with the reason on standard error.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

static class IExpress
{
	static int Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.Error.WriteLine("iexpress: usage: iexpress /N /Q <directive file>");
			return 1;
		}
		string sed = args[args.Length - 1], cabinet = null;
		try
		{
			// The sections of the directive file: [name] and its key=value lines.
			var sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
			Dictionary<string, string> section = null;
			foreach (string line in File.ReadAllLines(sed, Encoding.Default))
			{
				if (line.StartsWith("["))
					sections[line.Trim('[', ']', ' ')] = section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				else if (section != null && line.Contains("="))
					section[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1);
			}
			Dictionary<string, string> options = sections["Options"], strings;
			sections.TryGetValue("Strings", out strings);
			Func<string, string> value = text => Regex.Replace(text, "%([^%]+)%", m => strings != null && strings.ContainsKey(m.Groups[1].Value)
				? strings[m.Groups[1].Value].Trim('"') : m.Value);

			var files = new List<string>();
			foreach (var folder in sections[options["SourceFiles"]])
				foreach (string name in sections[folder.Key].Keys)
					files.Add(Path.Combine(value(folder.Value), value(name)));
			foreach (string file in files)
				File.OpenRead(file).Dispose();

			cabinet = Path.GetTempFileName();
			string arguments = "-c -z -n \"" + cabinet + "\"";
			foreach (string file in files)
				arguments += " \"" + file + "\"";
			using (Process gcab = Process.Start(new ProcessStartInfo("gcab", arguments) { UseShellExecute = false }))
			{
				gcab.WaitForExit();
				if (gcab.ExitCode != 0)
					throw new Exception("gcab could not make the cabinet");
			}

			var resources = new List<object[]> { new object[] { 10, "CABINET", File.ReadAllBytes(cabinet) } };
			foreach (string[] setting in new[] { new[] { "FriendlyName", "TITLE" }, new[] { "InstallPrompt", "UPROMPT" }, new[] { "FinishMessage", "FINISHMSG" },
				new[] { "AppLaunched", "RUNPROGRAM" }, new[] { "PostInstallCmd", "POSTRUNPROGRAM" } })
				if (options.ContainsKey(setting[0]))
					resources.Add(new object[] { 10, setting[1], Encoding.Default.GetBytes(value(options[setting[0]]) + "\0") });
			File.WriteAllBytes(options["TargetName"], MakeDevRemLibImage.Image(false, false, resources));
			return 0;
		}
		catch (Exception e)
		{
			Console.Error.WriteLine("iexpress: " + e.Message);
			return 1;
		}
		finally
		{
			if (cabinet != null)
				File.Delete(cabinet);
		}
	}
}
