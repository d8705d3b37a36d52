using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Microsoft.VisualBasic;

namespace DeviceRemover
{
	internal partial class DRMainForm : DRBaseForm
	{
		private void saveProcessesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				// The context menu Tag holds the row it was opened on. Other handlers read it the
				// same way, so it has to be set before the menu is shown.
				ListViewItem mySelectedItem = (ListViewItem)drContextMenuStripClassProcessesMenu.Tag;
				string listViewItemTextRepresentation = DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText(this.drListViewExClassSystemRunningProcesses, mySelectedItem);
				string fileLocation;
				DRStaticMethods.FileSystemOperations.SaveStringToFile(listViewItemTextRepresentation, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Process Information ...", out fileLocation);
				// An empty location means the user cancelled the save dialog, so no confirmation
				// is shown.
				if (!string.IsNullOrEmpty(fileLocation))
				{
					DRMessageBoxForm displayMessageBox = new DRMessageBoxForm();
					displayMessageBox.Height = 400;
					displayMessageBox.ShowMessageBox(
						"The following Informaton:\n\n" + listViewItemTextRepresentation + "\n\nhas been saved successfully to:\n\n\"" + fileLocation + "\"", 
						"Saved Process Information ...", 
						MessageBoxButtons.OK, 
						SystemIcons.Information.ToBitmap(), 
						DRWin32API.BeepType.OK, 
						this);
				}
			}
			catch (Exception exceptionInformation)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exceptionInformation.ToString() + "\n");
				WriteMessageLog("Error: " + exceptionInformation.ToString());

				DRExceptionForm exceptionForm = new DRExceptionForm(
					this, 
					exceptionInformation, 
					new StackTrace(true));
				exceptionForm.ShowDialog();
			}
		}

		private void printProcessInformationdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				ListViewItem mySelectedItem = (ListViewItem)drContextMenuStripClassProcessesMenu.Tag;
				string processName = mySelectedItem.Text;
				// The properties of the row are read starting from column 0, so the printed text
				// includes the process name column.
				string listViewItemTextRepresentation = DRStaticMethods.ListViewOperations.GetListViewItemProperties(mySelectedItem, 0);
				DRStaticMethods.PrintingOperations.PrintStringWithPhysicalPrinter(
					"Process Details for Process named " + processName + " on " + DRStaticData.WindowsEnvironment.MachineName, 
					listViewItemTextRepresentation, 
					"Process Details for Process named " + processName + " on " + DRStaticData.WindowsEnvironment.MachineName, 
					true);
			}
			catch (Exception exceptionInformation)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exceptionInformation.ToString() + "\n");
				WriteMessageLog("Error: " + exceptionInformation.ToString());

				DRExceptionForm exceptionForm = new DRExceptionForm(
					this, 
					exceptionInformation, 
					new StackTrace(true));
				exceptionForm.ShowDialog();
			}
		}

		private void WindowOperationsdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				DRToolStripMenuItemClass sendingMenuItem = (DRToolStripMenuItemClass)sender;
				// The menu item Tag holds the command keyword. It is upper-cased with the
				// invariant culture so the switch matches no matter how the Tag was cased or which
				// culture is current. A null Tag throws here and ends up in the catch.
				string windowCommandType = sendingMenuItem.Tag.ToString().ToUpperInvariant();
				Process myProcess = (Process)processWindowdrToolStripMenuItemClass.Tag;
				IntPtr myProcessMainWindow = myProcess.MainWindowHandle;

				// MainWindowHandle is zero when the process has no visible main window, or when
				// the handle has not been created yet. Every command below needs a real window, so
				// the handler fails early with an explicit Win32 error code.
				if (myProcessMainWindow == IntPtr.Zero)
				{
					throw new Win32Exception(1400);
				}

				switch (windowCommandType)
				{
					case "FRONT":
						// A minimized window is restored first, because Show alone leaves an
						// iconic window minimized.
						if (DRWin32API.User32API.IsIconic(myProcessMainWindow))
						{
							DRWin32API.User32API.ShowWindow(myProcessMainWindow, DRWin32API.ShowWindowConstants.Restore);
						}

						DRWin32API.User32API.ShowWindow(myProcessMainWindow, DRWin32API.ShowWindowConstants.Show);
						break;
					case "RESTORE":
						DRWin32API.User32API.ShowWindow(myProcessMainWindow, DRWin32API.ShowWindowConstants.Restore);
						break;
					case "MINIMIZE":
						DRWin32API.User32API.ShowWindow(myProcessMainWindow, DRWin32API.ShowWindowConstants.Minimize);
						break;
					case "MAXIMIZE":
						DRWin32API.User32API.ShowWindow(myProcessMainWindow, DRWin32API.ShowWindowConstants.Maximize);
						break;
					case "CLOSE":
						DRPrivilegedOperationSurfaceForm privilegedOperationSurface =
							new DRPrivilegedOperationSurfaceForm(
								this,
								DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses,
								null);
						// Whether the privilege dialog appears follows the user's environment
						// setting. Closing a foreign window needs the process and system file
						// privileges.
						privilegedOperationSurface.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

						if (privilegedOperationSurface.DialogResult == DialogResult.Cancel)
						{
							// Cancelling the privilege dialog ends the handler without asking the
							// user again.
							return;
						}

						if (
							MessageBox.Show("Do you really want to close the Window for the Process:\n\nProcess Name: " + myProcess.ProcessName + "\nProcess Id: " + myProcess.Id.ToString() + "\nWindow Text: " + myProcess.MainWindowTitle + "\n\nAre you sure?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{
							// The message is posted straight to the other process's main window.
							// That process decides how to react, so the window may stay open.
							DRWin32API.User32API.SendMessage(myProcessMainWindow, 16u, IntPtr.Zero, IntPtr.Zero);
						}
						break;
					case "HWND_TOPMOST":
						// The Checked state stands for the current topmost setting. Checking it
						// clears topmost, and an unchecked item sets it. NOMOVE and NOSIZE keep
						// the position and size, so the zero coordinates are ignored.
						if (topmostWindowdrToolStripMenuItemClass.Checked)
						{
							DRWin32API.User32API.SetWindowPos(myProcessMainWindow, DRWin32API.WndInsertAfterValue.HWND_NOTOPMOST, 0, 0, 0, 0, DRWin32API.WindowPositionFlags.SWP_NOMOVE | DRWin32API.WindowPositionFlags.SWP_NOSIZE | DRWin32API.WindowPositionFlags.SWP_SHOWWINDOW);
						}
						else
						{
							DRWin32API.User32API.SetWindowPos(myProcessMainWindow, DRWin32API.WndInsertAfterValue.HWND_TOPMOST, 0, 0, 0, 0, DRWin32API.WindowPositionFlags.SWP_NOMOVE | DRWin32API.WindowPositionFlags.SWP_NOSIZE | DRWin32API.WindowPositionFlags.SWP_SHOWWINDOW);
						}
						// This returns instead of breaking, so topmost changes are not written to
						// the message log below.
						return;
				}

				// Only commands that reach this line are logged. A CLOSE cancelled at the
				// privilege dialog returns early and is never logged, while a CLOSE where the user
				// only answers No still logs. Unknown keywords fall through the switch and are
				// logged too.
				WriteMessageLog("Window Command \"" + sendingMenuItem + "\" on Window [" + myProcessMainWindow.ToString() + "], Window Text:  \"" + DRWin32API.User32API.GetWindowText(myProcessMainWindow) + "\" ...");
			}
			catch (Exception exceptionInformation)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exceptionInformation.ToString() + "\n");
				WriteMessageLog("Error: " + exceptionInformation.ToString());

				DRExceptionForm exceptionForm = new DRExceptionForm(
					this, 
					exceptionInformation, 
					new StackTrace(true));
				exceptionForm.ShowDialog();
			}
		}

		private void processModulePropertiesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				ListViewItem mySelectedItem = (ListViewItem)drContextMenuStripClassProcessesMenu.Tag;
				// The module path comes from the subitem named "ModuleName". If that key is
				// missing, the indexer gives null and the exception lands in the catch.
				DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this, mySelectedItem.SubItems["ModuleName"].Text);
			}
			catch (Exception exceptionInformation)
			{
				MessageBox.Show("Error: " + exceptionInformation.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void tryUnloadProcessModuledrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				// SelectedItems[0] throws when nothing is selected in the modules list. The outer
				// catch turns that into a message box.
				ListViewItem mySelectedItem = this.drListViewExClassProcessLoadedModulesList.SelectedItems[0];
				string moduleFileName = mySelectedItem.SubItems[1].Text;
				// The process id is read from the second column of the first selected
				// running-process row. The convert call throws if the column text is not a whole
				// number, and the outer catch reports that.
				int processId = System.Convert.ToInt32(this.drListViewExClassSystemRunningProcesses.SelectedItems[0].SubItems[1].Text);

				Process myProcess = Process.GetProcessById(processId);

				DRPrivilegedOperationSurfaceForm privilegedOperationSurface =
					new DRPrivilegedOperationSurfaceForm(
						this,
						DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverDebugging,
						new[] { "ForeignProcessModuleUnload" });
				// Unloading a module always shows the privilege dialog, whatever the user setting
				// says.
				privilegedOperationSurface.ShowPrivilegedOperationDialog(true);

				if (privilegedOperationSurface.DialogResult == DialogResult.Cancel)
				{
					return;
				}

				try
				{
					// The default button is No, so pressing Enter never unloads a module by
					// accident.
					DialogResult myResult = MessageBox.Show(
						"WARNING!!!\n\n" +
						"Trying to unload a loaded Process Module from the\n" +
						"Applications Memory could crash the Application\n" +
						"instantly! Do you really want to unload:\n\n" + 
						moduleFileName + "\n\n" +
						"from the Processes Memory?", 
						this.Text, 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Warning, 
						MessageBoxDefaultButton.Button2);

					if (myResult == DialogResult.No)
					{
						return;
					}

					IntPtr moduleHandle = DRWin32API.Kernel32API.GetModuleHandle(moduleFileName);

					if (moduleHandle == IntPtr.Zero)
					{
						// GetModuleHandle returns zero when no module of that name is found. The
						// parameterless Win32Exception takes the last Win32 error, so it must be
						// thrown before any other native call runs.
						throw new Win32Exception();
					}

					bool freeLibraryReturnValue = DRWin32API.Kernel32API.FreeLibrary(moduleHandle);

					if (!freeLibraryReturnValue)
					{
						throw new Win32Exception();
					}

					// This message reports the last Win32 error after a successful FreeLibrary.
					MessageBox.Show("The unload on:\n\n" + moduleFileName + "\n\nresulted in:\n\n" + new Win32Exception().Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					// The modules, services and handles list is rebuilt for the process looked up
					// before the dialogs were shown. If that process has exited since then, the
					// inner catch shows the error instead.
					this.BuildProcessLoaded_Modules_Services_HandlesList(myProcess, false);
					this.drListViewExClassSystemRunningProcesses.Focus();
				}
				catch (Exception exceptionInformation)
				{
					MessageBox.Show("Error: " + exceptionInformation.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception exceptionInformation)
			{
				MessageBox.Show("Error: " + exceptionInformation.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void backupSelectedProcessBinarydrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				ListViewItem mySelectedItem = (ListViewItem)drContextMenuStripClassProcessesMenu.Tag;
				string modulePath = mySelectedItem.SubItems["ModuleName"].Text;
				DRStaticMethods.FileSystemOperations.BackupFileToFolder(this, modulePath);
			}
			catch (Exception exceptionInformation)
			{
				MessageBox.Show("Error: " + exceptionInformation.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void backupModuleFileInMemLoadDrvdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				// The loaded-drivers context menu Tag holds the module path as text. A null Tag
				// throws and is reported as an error.
				string modulePath = this.drContextMenuStripClassInMemoryLoadedDrivers.Tag.ToString();
				DRStaticMethods.FileSystemOperations.BackupFileToFolder(this, modulePath);
			}
			catch (Exception exceptionInformation)
			{
				MessageBox.Show("Error: " + exceptionInformation.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void backupBinaryFileForServicedrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				string serviceBinaryPath = backupBinaryFileForServicedrToolStripMenuItemClass.Tag.ToString();
				// The Tag string is matched against the first column of the drivers and services
				// list only, without partial matches. Finding no match is reported as an error.
				ListViewItem myServiceItem = DRStaticMethods.ListViewOperations.FindListViewItemByText(this.drListViewExClassDriversAndServices, serviceBinaryPath);

				if (myServiceItem == null)
				{
					throw new Exception("Could not find the selected Services/Drivers Entry in the View.");
				}

				// The backup uses the "ServiceFixedBinaryPath" column instead of the Tag text, so
				// the file path comes from the list row.
				DRStaticMethods.FileSystemOperations.BackupFileToFolder(this, myServiceItem.SubItems["ServiceFixedBinaryPath"].Text);
			}
			catch (Exception exceptionInformation)
			{
				MessageBox.Show("Error: " + exceptionInformation.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		internal void RequestDeviceDriverUpdateFromINFFile(DRDataStructures.DeviceInstanceObject dioSelectedDevice)
		{
			DRMessageBoxFormEx myMessageBox = null;
			string deviceDescription = string.Empty;

			try
			{
				DRPrivilegedOperationSurfaceForm privilegedOperationSurface =
					new DRPrivilegedOperationSurfaceForm(
						this,
						DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment,
						null);
				privilegedOperationSurface.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

				if (privilegedOperationSurface.DialogResult == DialogResult.Cancel)
				{
					return;
				}

				// When no device is selected, the method does nothing after the privilege dialog.
				if (dioSelectedDevice != null)
				{
					myMessageBox = new DRMessageBoxFormEx();
					myMessageBox.Height = 400;
					myMessageBox.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

					// Adding the details tab is optional. Any failure is swallowed so the
					// confirmation prompt still appears.
					try
					{
						DRReadOnlyPropertyGridClass mySelDevicePropertyGrid = new DRReadOnlyPropertyGridClass();
						mySelDevicePropertyGrid.SelectedObject = dioSelectedDevice;
						myMessageBox.AddTabPage(mySelDevicePropertyGrid, dioSelectedDevice.DeviceClassIcon, "Selected Device Details");
					}
					catch (Exception)
					{
					}

					deviceDescription = DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);
					DialogResult myMsg = myMessageBox.ShowMessageBox(
						"Do you really want to start a INF file based Device Driver Update on the following Device:\n\n\"" + deviceDescription + "\"\n\non your System? Are you really sure?",
						this.Text,
						MessageBoxButtons.YesNo,
						SystemIcons.Exclamation.ToBitmap(),
						DRWin32API.BeepType.Exclamation, this);

					if (myMsg == DialogResult.No)
					{
						return;
					}

					object[] parameters = null;
					this.openFileDialogGenericOpenFileDialog.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select the INF-File for the Driver to Update from ...";
					this.openFileDialogGenericOpenFileDialog.Filter = "Inf files (*.inf)|*.inf|All files (*.*)|*";
					// FilterIndex is one-based in Windows Forms. A value of 0 falls back to the
					// first filter, so *.inf is the default.
					this.openFileDialogGenericOpenFileDialog.FilterIndex = 0;

					if (this.openFileDialogGenericOpenFileDialog.ShowDialog(this) != DialogResult.Cancel)
					{
						parameters = new object[] { dioSelectedDevice, this.openFileDialogGenericOpenFileDialog.FileName };

						// The update runs on its own thread so the UI stays responsive during a
						// possibly long driver install. It uses STA because the setup API may show
						// its own dialogs. The thread gets an object array in this order: device
						// first, then the INF path.
						Thread driverUpdateThread = new Thread(new ParameterizedThreadStart(this.UpdateDriverForPlugAndPlayDevicesThread));
						driverUpdateThread.SetApartmentState(ApartmentState.STA);
						driverUpdateThread.Start(parameters);
					}
				}
			}
			catch (Exception exceptionInformation)
			{
				// The UI is unlocked here in case an earlier step locked it before failing.
				this.LockUI(false);

				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exceptionInformation.ToString() + "\n");
				WriteMessageLog("Error: " + exceptionInformation.ToString());

				DRExceptionForm exceptionForm = new DRExceptionForm(
					this, 
					exceptionInformation, 
					new StackTrace(true));
				exceptionForm.ShowDialog();
			}
		}

		private void updateDeviceDriverFromINFFiledrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			this.RequestDeviceDriverUpdateFromINFFile(this.GetSelectedDevice());
		}

		/// <summary>
		/// This runs on a worker thread. It expects usedParameters[0] to be the device and
		/// usedParameters[1] to be the INF path, in the order built by
		/// RequestDeviceDriverUpdateFromINFFile. The UI is locked for the duration and unlocked on
		/// both success and failure.
		/// </summary>
		private void UpdateDriverForPlugAndPlayDevicesThread(object parameters)
		{
			object[] usedParameters = (object[])parameters;
			DRDataStructures.DeviceInstanceObject dioSelectedDevice = (DRDataStructures.DeviceInstanceObject)usedParameters[0];
			string selectedINFFile = usedParameters[1].ToString();
			string deviceDescription = string.Empty;

			try
			{
				IntPtr rebootRequired = IntPtr.Zero;
				deviceDescription = DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);
				WriteMessageLog("Starting Driver update from Inf-File \"" + selectedINFFile + "\" started for Device:");
				WriteMessageLogNoDate(deviceDescription);
				WriteMessageLog("Please wait,...");
				this.LockUI(true);

				// No install flags are passed. rebootRequired receives the reboot indication, but
				// it is not checked afterwards.
				if (DRWin32API.DeviceManagerAPI.UpdateDriverForPlugAndPlayDevices(this.Handle, dioSelectedDevice.DeviceHardwareId, selectedINFFile, DRWin32API.UpdateDriverForPlugAndPlayDevicesFlags.INSTALLFLAG_ZERO_NO_FLAG_SET, ref rebootRequired))
				{
					WriteMessageLog("Starting Driver update from Inf-File \"" + selectedINFFile + "\" started for Device:");
					WriteMessageLogNoDate(deviceDescription);
					WriteMessageLog("was successfull!");
					MessageBox.Show("Updating the Driver for Device named:\n\n" + deviceDescription + "\n\nwith the Inf-File in:\n\n\"" + selectedINFFile + "\"\n\nwas successfully.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					// The error text is read right after the failed call, so the last Win32 error
					// still belongs to UpdateDriverForPlugAndPlayDevices.
					string myException = new Win32Exception().Message;
					WriteMessageLog("Starting Driver update from Inf-File \"" + selectedINFFile + "\" started for Device:");
					WriteMessageLogNoDate(deviceDescription);
					WriteMessageLog("failed. Reason: " + myException);
					MessageBox.Show("Updating the Driver for Device named:\n\n" + deviceDescription + "\n\nwith the Inf-File in:\n\n\"" + selectedINFFile + "\"\n\nfailed. The Reason was: " + myException, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}

				this.LockUI(false);
			}
			catch (Exception)
			{
				this.LockUI(false);
			}
		}

		private void markFileForDeleteOnRebootdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			Exception lastException = null;

			try
			{
				DRPrivilegedOperationSurfaceForm privilegedOperationSurface =
					new DRPrivilegedOperationSurfaceForm(
						this,
						DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification,
						new[] { "SystemLevelFileDeletion" });
				privilegedOperationSurface.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

				if (privilegedOperationSurface.DialogResult == DialogResult.Cancel)
				{
					return;
				}

				string selectedFilePath = "No File selected";
				Stack<string> myStatusMessages = new Stack<string>();

				// On failure, the status stack is either empty, and then lastException is
				// rethrown, or it holds messages, and then only the most recent one is logged. On
				// success, every message is logged from the top of the stack down, so the newest
				// comes first.
				if (!DRStaticMethods.FileSystemOperations.MarkFileDeleteOnSystemBootWithFileDetailsPromptForFilePath(this, out selectedFilePath, ref myStatusMessages, ref lastException))
				{
					if (myStatusMessages.Count == 0)
					{
						throw lastException;
					}

					WriteMessageLog(myStatusMessages.Pop());
				}
				else
				{
					foreach (string myMsg in myStatusMessages)
					{
						WriteMessageLog(myMsg);
					}
				}
			}
			catch (Exception exceptionInformation)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exceptionInformation.ToString() + "\n");
				WriteMessageLog("Error: " + exceptionInformation.ToString());

				DRExceptionForm exceptionForm = new DRExceptionForm(
					this, 
					exceptionInformation, 
					new StackTrace(true));
				exceptionForm.ShowDialog();
			}
		}

		private void verifyDriverCatalogFiledrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				this.openFileDialogGenericOpenFileDialog.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select the Cat-File to verify ...";
				this.openFileDialogGenericOpenFileDialog.Filter = "Cat files (*.cat)|*.cat|All files (*.*)|*";

				if (this.openFileDialogGenericOpenFileDialog.ShowDialog(this) != DialogResult.Cancel)
				{
					DRWin32API.VerifyCatalogFileResult VerifyCatalogFileReturnValue = DRWin32API.SetupAPI.VerifyCatalogFile(this.openFileDialogGenericOpenFileDialog.FileName);
					// This default translation is used when the NTSTATUS lookup for the
					// verification result returns null.
					string lastErrorMessage = new Win32Exception(13186).Message;
					// The verification result enum is cast to NTSTATUS, so its values must line up
					// with NTSTATUS codes for the translation to make sense.
					Exception win32Exception = DRStaticMethods.DebuggingOperations.GetExceptionFromNtStatus((DRWin32API.NTSTATUS)VerifyCatalogFileReturnValue);

					if (win32Exception != null)
					{
						lastErrorMessage = win32Exception.Message;
					}

					string resultMessage = "The Verification Process of the File:\n\n\"" + this.openFileDialogGenericOpenFileDialog.FileName + "\"\n\nreturned the following Informations:\n\nVerification Result: " + VerifyCatalogFileReturnValue.ToString() + "\n\nWin32 Last Error: " + new Win32Exception().Message + "\n\nVerification Result Message Translation: " + lastErrorMessage;
					MessageBox.Show(resultMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception exceptionInformation)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exceptionInformation.ToString() + "\n");
				WriteMessageLog("Error: " + exceptionInformation.ToString());

				DRExceptionForm exceptionForm = new DRExceptionForm(
					this, 
					exceptionInformation, 
					new StackTrace(true));
				exceptionForm.ShowDialog();
			}
		}

		private void showFileDigitalCertificatedrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				this.openFileDialogGenericOpenFileDialog.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select the File for displaying the Digital Certificate ...";
				this.openFileDialogGenericOpenFileDialog.Filter = "All files|*";
				this.openFileDialogGenericOpenFileDialog.FilterIndex = 0;

				if (this.openFileDialogGenericOpenFileDialog.ShowDialog((IWin32Window)this) != DialogResult.Cancel)
				{
					Exception lastException = null;

					if (!DRStaticMethods.FileSystemOperations.ShowBinaryImageCertificateDialogFromFile(this.openFileDialogGenericOpenFileDialog.FileName, this.Handle, ref lastException))
					{
						string myErrorMessage = string.Empty;

						// A CryptographicException gets extra wording, because it usually means
						// the file carries no embedded certificate. The exact type is compared, so
						// derived exception types take the generic branch.
						if (lastException.GetType() == typeof(CryptographicException))
						{
							myErrorMessage = "The File does possibly not contain a X509 Digital Certificate. Detail: " + lastException.Message;
						}
						else
						{
							myErrorMessage = lastException.Message;
						}

						MessageBox.Show("Could not display the Certificate for the File named:\n\n\"" + this.openFileDialogGenericOpenFileDialog.FileName + "\"\n\nReason: " + myErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
			catch (Exception exceptionInformation)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exceptionInformation.ToString() + "\n");
				WriteMessageLog("Error: " + exceptionInformation.Message);

				DRExceptionForm exceptionForm = new DRExceptionForm(
					this, 
					exceptionInformation, 
					new StackTrace(true));
				exceptionForm.ShowDialog();
			}
		}

		private void terminateServiceOrDriverProcessdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				ListViewItem mySelectedItemListViewItem = this.drListViewExClassDriversAndServices.SelectedItems[0];

				DRPrivilegedOperationSurfaceForm privilegedOperationSurface =
					new DRPrivilegedOperationSurfaceForm(
						this,
						DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses | DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation,
						new[] { "SystemServiceProcessTermination" });
				privilegedOperationSurface.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

				if (privilegedOperationSurface.DialogResult == DialogResult.Cancel)
				{
					return;
				}

				// The menu Tag must hold an object array with the host Process at index 0 and the
				// ServiceController at index 1. A different shape throws a cast or index
				// exception, which the catch reports.
				object[] parentProcessAndOutputServices = (object[])(terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag);
				Process serviceHostProcess = (Process)parentProcessAndOutputServices[0];
				ServiceController selectedService = (ServiceController)parentProcessAndOutputServices[1];

				if (serviceHostProcess == null)
				{
					throw new Exception("Could not find the selected Process in the List");
				}

				string dialogMessage = "W A R N I N G!!!\n\nYou are about to terminate a Process hosting one or more System Services. " +
				                       "This could lead to a instable System or even to a complete System Crash. " +
				                       "Are you really sure that you want to terminate this Process:\n\n" +
				                       DRStaticMethods.RuntimeOperations.GetObjectProperties(serviceHostProcess, false, null) +
				                       "\n\nAre you really sure about that?";

				DRMessageBoxFormEx messageBox = new DRMessageBoxFormEx();
				messageBox.Height = 400;
				messageBox.Width = 550;
				messageBox.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

				try
				{
					ListView myProcessRelatedProcessListView = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(mySelectedItemListViewItem);
					// The tab icon comes from the row's small image list. A missing image list or
					// an out-of-range index is swallowed, and the tab is then skipped.
					messageBox.AddTabPage(myProcessRelatedProcessListView, (Bitmap)mySelectedItemListViewItem.ListView.SmallImageList.Images[mySelectedItemListViewItem.ImageIndex], "Selected Serivce/Driver Details");
				}
				catch (Exception)
				{
				}

				Exception lastException = null;

				// The UI stays locked while the service lookup runs, because it may take some
				// time. If the lookup throws, the catch below does not unlock it.
				this.LockUI(true);
				Dictionary<string, string> servicesRunningInProcess = DRStaticMethods.ServiceOperations.GetServiceNamesHostedByProcess(serviceHostProcess.Id, ref lastException);
				this.LockUI(false);

				// The extra tabs are added only when the service lookup succeeded. Otherwise the
				// prompt shows only the details tab and the warning.
				if (lastException == null)
				{
					DRPropertyGridClass mySelProcPropertyGrid = new DRPropertyGridClass();
					mySelProcPropertyGrid.Cursor = System.Windows.Forms.Cursors.Hand;
					mySelProcPropertyGrid.SelectedObject = (ServiceController)this.drContextMenuStripClassDriversAndServices.Tag;

					DRListViewExClass myProcessLoadedModulesListView = new DRListViewExClass();
					myProcessLoadedModulesListView.Cursor = Cursors.Hand;
					myProcessLoadedModulesListView.FullRowSelect = true;
					myProcessLoadedModulesListView.HideSelection = false;
					myProcessLoadedModulesListView.MultiSelect = false;
					myProcessLoadedModulesListView.View = View.Details;
					myProcessLoadedModulesListView.ShowItemToolTips = true;
					myProcessLoadedModulesListView.Columns.Add("Service Name");
					myProcessLoadedModulesListView.Columns.Add("Service Display Name");
					myProcessLoadedModulesListView.Columns[0].Width = 200;

					foreach (KeyValuePair<string, string> myServiceInformation in servicesRunningInProcess)
					{
						myProcessLoadedModulesListView.Items.Add(myServiceInformation.Key).SubItems.Add(myServiceInformation.Value);
						// DoEvents lets the form repaint while the list is filled, which matters
						// when a host runs many services.
						Application.DoEvents();
					}

					messageBox.AddTabPage(myProcessLoadedModulesListView, SystemIcons.Exclamation.ToBitmap(), "Services running in Process");
					messageBox.AddTabPage(mySelProcPropertyGrid, SystemIcons.Information.ToBitmap(), "Selected Service/Driver Details");
				}

				if (messageBox.ShowMessageBox(dialogMessage, this.Text, MessageBoxButtons.YesNo, SystemIcons.Error.ToBitmap(), DRWin32API.BeepType.Error, this) == DialogResult.Yes)
				{
					// The value passed is the exit code the terminated process will report.
					// Accessing the Handle property needs enough access to the process, and if
					// that is missing it throws into the catch.
					bool terminateProcessReturnValue = DRWin32API.Kernel32API.TerminateProcess(serviceHostProcess.Handle, 1067u);

					if (!terminateProcessReturnValue)
					{
						// The last Win32 error is read right after TerminateProcess so that no
						// other call overwrites it.
						MessageBox.Show("Could not terminate the Process [" + serviceHostProcess.ProcessName + "(" + serviceHostProcess.Id.ToString() + ")].\nReason: " + new Win32Exception(Marshal.GetLastWin32Error()).Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						WriteMessageLog("Terminating Process:\n-----------------\n" + DRStaticMethods.RuntimeOperations.GetObjectProperties(serviceHostProcess, false, null));
						// After a successful kill, the process list is rebuilt so the ended host
						// disappears from the view.
						this.BuildSystemProcessesList(true, null);
					}
				}
			}
			catch (Exception exceptionInformation)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exceptionInformation.ToString() + "\n");
				WriteMessageLog("Error: " + exceptionInformation.Message);

				DRExceptionForm exceptionForm = new DRExceptionForm(
					this, 
					exceptionInformation, 
					new StackTrace(true));
				exceptionForm.ShowDialog();
			}
		}
	}
}
