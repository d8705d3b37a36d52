using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
namespace DeviceRemoverApplicationHelper
{
	/// <summary>
	/// The Device Remover Application Helper: Restart Device Remover runs it with
	/// 0 &lt;process id&gt; "&lt;path of DeviceRemover.exe&gt;" [command line parameters]; it waits for that
	/// process to end and starts the executable again with the parameters.
	/// </summary>
	internal static class DeviceRemoverApplicationHelperProgram
	{
		private static int Main(string[] args)
		{
			int processId;
			if (args.Length < 3 || args[0] != "0" || !int.TryParse(args[1], out processId))
				return 1;

			try {
				// Polled: under Mono WaitForExit returns at once for a process that this one did not start.
				using (Process deviceRemoverProcess = Process.GetProcessById(processId))
					while (!deviceRemoverProcess.HasExited)
						Thread.Sleep(250);
			}
			catch (ArgumentException) {
				// The process has already ended.
			}

			// Device Remover passes its command line as one quoted value, so the rest is its parameters as they were.
			using (Process.Start(args[2].Trim('"'), string.Join(" ", args.Skip(3).ToArray()))) { }
			return 0;
		}
	}
}
