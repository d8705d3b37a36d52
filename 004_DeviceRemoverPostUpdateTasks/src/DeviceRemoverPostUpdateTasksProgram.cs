using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
namespace DeviceRemoverPostUpdateTasks
{
	/// <summary>
	/// The Device Remover Post Update Tasks helper: the update runs it with
	/// &lt;process id&gt; "&lt;downloaded file&gt;" "&lt;destination&gt;" [command line parameters]; it signals the
	/// named event that Device Remover waits on before it closes, waits for that process to end, moves the
	/// downloaded file into place and starts it with the parameters.
	/// </summary>
	internal static class DeviceRemoverPostUpdateTasksProgram
	{
		private const string PostUpdateEventName = "8671BCF9-E3EA-423f-81D1-E435884006BB";

		private static int Main(string[] args)
		{
			int processId;
			if (args.Length < 3 || !int.TryParse(args[0], out processId))
				return 1;

			using (EventWaitHandle postUpdateEvent = new EventWaitHandle(false, EventResetMode.ManualReset, PostUpdateEventName))
				postUpdateEvent.Set();

			try {
				// Polled: under Mono WaitForExit returns at once for a process that this one did not start.
				using (Process deviceRemoverProcess = Process.GetProcessById(processId))
					while (!deviceRemoverProcess.HasExited)
						Thread.Sleep(250);
			}
			catch (ArgumentException) {
				// The process has already ended.
			}

			string downloadedFile = args[1].Trim('"'), destinationFile = args[2].Trim('"');
			if (File.Exists(destinationFile))
				File.Delete(destinationFile);
			File.Move(downloadedFile, destinationFile);

			using (Process.Start(destinationFile, string.Join(" ", args.Skip(3).Select(parameter => parameter.Any(char.IsWhiteSpace) ? "\"" + parameter + "\"" : parameter).ToArray()))) { }
			return 0;
		}
	}
}
