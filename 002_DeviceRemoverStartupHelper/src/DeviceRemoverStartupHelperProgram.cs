using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace DeviceRemoverStartupHelper
{
	/// <summary>
	/// The start of the Device Remover Startup Helper: Device Remover runs it with
	/// /DEVICEREMOVERBIN=&lt;path of DeviceRemover.exe&gt;; it shows that assembly's name information
	/// and starts the Device Remover binary it was given.
	/// </summary>
	internal static class DeviceRemoverStartupHelperProgram
	{
		private const string DeviceRemoverBinarySwitch = "/DEVICEREMOVERBIN=";

		[STAThread]
		private static int Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			string errorMessage;
			Form startupHelperForm = CreateStartupHelperForm(args, out errorMessage);
			if (startupHelperForm == null) {
				MessageBox.Show(errorMessage, "Device Remover Startup Helper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return 1;
			}
			Application.Run(startupHelperForm);
			return 0;
		}

		/// <summary>
		/// The value of /DEVICEREMOVERBIN= (Device Remover quotes a path with spaces), or null when the switch is missing.
		/// </summary>
		internal static string GetDeviceRemoverBinaryPath(string[] args)
		{
			foreach (string argument in args) {
				if (argument.StartsWith(DeviceRemoverBinarySwitch, StringComparison.OrdinalIgnoreCase))
					return argument.Substring(DeviceRemoverBinarySwitch.Length).Trim().Trim('"');
			}
			return null;
		}

		/// <summary>
		/// Builds the helper's window for the binary named on the command line; a missing switch, a missing file or a
		/// file that is no assembly gives null and the reason in errorMessage.
		/// </summary>
		internal static Form CreateStartupHelperForm(string[] args, out string errorMessage)
		{
			string deviceRemoverBinaryPath = GetDeviceRemoverBinaryPath(args);
			if (string.IsNullOrEmpty(deviceRemoverBinaryPath)) {
				errorMessage = "No Device Remover binary was given: start the helper with " + DeviceRemoverBinarySwitch + "<path of DeviceRemover.exe>.";
				return null;
			}
			if (!File.Exists(deviceRemoverBinaryPath)) {
				errorMessage = "The Device Remover binary \"" + deviceRemoverBinaryPath + "\" does not exist.";
				return null;
			}

			AssemblyName deviceRemoverAssemblyName;
			try {
				deviceRemoverAssemblyName = AssemblyName.GetAssemblyName(deviceRemoverBinaryPath);
			} catch (Exception ex) {
				errorMessage = "\"" + deviceRemoverBinaryPath + "\" is not a valid Device Remover binary: " + ex.Message;
				return null;
			}

			Form startupHelperForm = new Form() {
				Text = "Device Remover Startup Helper - " + deviceRemoverAssemblyName.Name,
				ClientSize = new Size(520, 360),
				StartPosition = FormStartPosition.CenterScreen
			};
			PropertyGrid assemblyInformationGrid = new PropertyGrid() {
				Dock = DockStyle.Fill,
				ToolbarVisible = false,
				SelectedObject = new AssemblyNameReadOnlyInfo(deviceRemoverAssemblyName)
			};
			Button startDeviceRemoverButton = new Button() {
				Text = "Start Device Remover",
				Dock = DockStyle.Bottom,
				Height = 32
			};
			startDeviceRemoverButton.Click += delegate {
				try {
					Process.Start(new ProcessStartInfo(Path.GetFullPath(deviceRemoverBinaryPath)) {
						WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(deviceRemoverBinaryPath))
					});
					startupHelperForm.Close();
				} catch (Exception ex) {
					MessageBox.Show(startupHelperForm, "Device Remover could not be started: " + ex.Message, startupHelperForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			};
			startupHelperForm.Controls.Add(assemblyInformationGrid);
			startupHelperForm.Controls.Add(startDeviceRemoverButton);

			errorMessage = null;
			return startupHelperForm;
		}
	}
}
