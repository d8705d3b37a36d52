/*
 * Handles the main device window's actions: backing up a selected device's driver files, exporting
 * its browsable properties to a text file, starting the device problem wizard, switching device
 * view modes, owner-drawing and inspecting the class drivers and services list, and the two OS
 * crash requests. Most device actions resolve the target through GetSelectedDevice, which reads
 * the device object from the Tag of the selected list item or tree node, depending on the active
 * tab. The privileged actions first call PromptForPrivilegedExecutionAffirmation and stop on
 * Cancel; the wizard and crash actions then ask for a confirmation before acting. Driver backup
 * tries three ways to gather files in order and, if all fail, offers a backup of all loaded
 * drivers. Each handler catches its own exceptions and reports them in a dialog instead of letting
 * them propagate.
 */
#region Referenced Namespaces
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;
using System.ComponentModel.Design;
#endregion

namespace DeviceRemover.Forms
{
	internal sealed partial class DRMainForm : DeviceRemover.Classes.DRBaseForm {
#region Old Code
		/// <summary>
		/// Builds the backup file list for one device and opens a DRFileOperationsForm in FO_BACKUP
		/// mode. It tries class driver files, then compatible driver files, then
		/// TryGetDeviceDriverFilesAndOrINFFile, and uses the first call that returns true. If all
		/// three fail, the user is asked whether to back up all loaded drivers instead. A null
		/// device throws on the first property access and ends in the outer catch's "Could not
		/// Backup Device Drivers" message.
		/// </summary>
		public void RequestDeviceDriverBackup(DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject dioSelectedDevice) {
			try {
				// Passed by ref to every attempt, so the final prompt shows the message of
				// whichever attempt last set it.
				System.Exception exDevDrvOpBackupDriversGeneralError = null;
				// The same list is passed by ref to each attempt in turn.
				System.Collections.Generic.List<string> FilesList = new System.Collections.Generic.List<string>(0);

				DRMessageBoxFormEx drTaskDialogOptions = new DRMessageBoxFormEx();
				drTaskDialogOptions.Height = 500;

				DeviceRemover.Classes.DRReadOnlyPropertyGridClass drpgWarningInfo = new DeviceRemover.Classes.DRReadOnlyPropertyGridClass();

				DeviceRemover.Classes.DRINIINFFileExplorerClass fleINFFileViewEx = null;

				DeviceRemover.Classes.DRDeviceObjectRegistryKeysClass rkDIORegistryKeysViewEx = null;

				// The INF viewer and registry-key view are built only when the INF file exists;
				// otherwise both stay null and their tabs are left out of the backup form.
				if (DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(dioSelectedDevice.DeviceDriverInfFile)) {
					fleINFFileViewEx = new DeviceRemover.Classes.DRINIINFFileExplorerClass();
					fleINFFileViewEx.INFINIFilePath = dioSelectedDevice.DeviceDriverInfFile;
					try {
						rkDIORegistryKeysViewEx = new DeviceRemover.Classes.DRDeviceObjectRegistryKeysClass();
						rkDIORegistryKeysViewEx.SelectedDeviceObject = dioSelectedDevice;
					} catch { ;}
				}

				try {
					// This same grid instance is added again as the "Device Details" tab of the
					// backup form in whichever branch succeeds.
					drpgWarningInfo.SelectedObject = dioSelectedDevice;
					drTaskDialogOptions.AddTabPageWithPropertyGrid(drpgWarningInfo, dioSelectedDevice.DeviceClassIcon, "Selected Device Details");
				} catch { ;}

				string strBackupHintText = string.Empty;
				// Embeds Environment.OSVersion as text, for example "Microsoft Windows NT 6.1.7601
				// Service Pack 1", to warn that the backup is tied to this OS version.
				strBackupHintText = "You are about to make a Full Device Driver Backup for the selected Device named \"" + dioSelectedDevice.DeviceNameAndFriendlyName + "\" on your System. Remember that this is a Driver Backup only valid for \"" + System.Environment.OSVersion.ToString() + "\" Operating System Versions and will (possibly) not work on different Systems.";

				string[] fleDriversList = null;

				// First attempt: the driver files of the class driver list (SPDIT_CLASSDRIVER).
				if (DeviceRemover.Globals.DRStaticMethods.DeviceOperations.GetDriverFilesForSelectedDeviceInstance(DeviceInformationSet, dioSelectedDevice, DeviceRemover.Globals.DRWin32API.DRIVER_TYPE.SPDIT_CLASSDRIVER, ref FilesList, ref exDevDrvOpBackupDriversGeneralError)) {
					if (DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(dioSelectedDevice.DeviceDriverInfFile)) {
						// The INF goes first, followed by the driver files: with 3 driver files
						// the array has 4 slots, the INF at index 0 and CopyTo filling indexes 1
						// to 3.
						fleDriversList = new string[FilesList.Count + 1];
						fleDriversList[0] = dioSelectedDevice.DeviceDriverInfFile;
						FilesList.CopyTo(fleDriversList, 1);
					} else {
						// Without an existing INF the array holds exactly the returned files.
						fleDriversList = new string[FilesList.Count];
						FilesList.CopyTo(fleDriversList);
					}

					DRFileOperationsForm new_DRFileOperationsForm = new DRFileOperationsForm(this, fleDriversList, DeviceRemover.Globals.DRWin32API.FileOperationType.FO_BACKUP, DRFileOperationsForm.FileBackupSource.DriversAndDriverFiles, "Driver Backup for " + dioSelectedDevice.DeviceNameAndFriendlyName);
					new_DRFileOperationsForm.OperationImage = dioSelectedDevice.DeviceClassIcon;
					new_DRFileOperationsForm.OperationExtraMessage = strBackupHintText;

					if (drpgWarningInfo != null) {
						new_DRFileOperationsForm.AddTabPage(drpgWarningInfo, dioSelectedDevice.DeviceClassIcon, "Device Details");
					}
					if (fleINFFileViewEx != null) {
						// The INF tab reuses the image of the delete-INF-cache menu item; the "as"
						// cast yields null if that image is not a Bitmap.
						new_DRFileOperationsForm.AddTabPage(fleINFFileViewEx, (this.deleteINFCHACHE1FileToolStripMenuItem.Image as System.Drawing.Bitmap), "Driver INF-File Details:");
					}
					if (rkDIORegistryKeysViewEx != null) {
						rkDIORegistryKeysViewEx.Name = "DEVICE_OBJECT_REGISTRY_KEYS";
						new_DRFileOperationsForm.AddTabPage(rkDIORegistryKeysViewEx, (this.openRegistryEditorToolStripMenuItem.Image as System.Drawing.Bitmap), "Device Registry Key Data");
					}

					// Shows the backup dialog with this form as owner; the same tab set is built
					// in all three success branches.
					new_DRFileOperationsForm.ShowFileOperationDialog(this);
				} else if (DeviceRemover.Globals.DRStaticMethods.DeviceOperations.GetDriverFilesForSelectedDeviceInstance(DeviceInformationSet, dioSelectedDevice, DeviceRemover.Globals.DRWin32API.DRIVER_TYPE.SPDIT_COMPATDRIVER, ref FilesList, ref exDevDrvOpBackupDriversGeneralError)) {
					if (DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(dioSelectedDevice.DeviceDriverInfFile)) {
						fleDriversList = new string[FilesList.Count + 1];
						fleDriversList[0] = dioSelectedDevice.DeviceDriverInfFile;
						FilesList.CopyTo(fleDriversList, 1);
					} else {
						fleDriversList = new string[FilesList.Count];
						FilesList.CopyTo(fleDriversList);
					}

					DRFileOperationsForm new_DRFileOperationsForm = new DRFileOperationsForm(this, fleDriversList, DeviceRemover.Globals.DRWin32API.FileOperationType.FO_BACKUP, DRFileOperationsForm.FileBackupSource.DriversAndDriverFiles, "Driver Backup for " + dioSelectedDevice.DeviceNameAndFriendlyName);
					new_DRFileOperationsForm.OperationImage = dioSelectedDevice.DeviceClassIcon;
					new_DRFileOperationsForm.OperationExtraMessage = strBackupHintText;

					if (drpgWarningInfo != null) {
						new_DRFileOperationsForm.AddTabPage(drpgWarningInfo, dioSelectedDevice.DeviceClassIcon, "Device Details");
					}
					if (fleINFFileViewEx != null) {
						new_DRFileOperationsForm.AddTabPage(fleINFFileViewEx, (this.deleteINFCHACHE1FileToolStripMenuItem.Image as System.Drawing.Bitmap), "Driver INF-File Details:");
					}
					if (rkDIORegistryKeysViewEx != null) {
						rkDIORegistryKeysViewEx.Name = "DEVICE_OBJECT_REGISTRY_KEYS";
						new_DRFileOperationsForm.AddTabPage(rkDIORegistryKeysViewEx, (this.openRegistryEditorToolStripMenuItem.Image as System.Drawing.Bitmap), "Device Registry Key Data");
					}

					new_DRFileOperationsForm.ShowFileOperationDialog(this);
				} else if (DeviceRemover.Globals.DRStaticMethods.DeviceOperations.TryGetDeviceDriverFilesAndOrINFFile(dioSelectedDevice, ref FilesList, ref exDevDrvOpBackupDriversGeneralError)) {
					fleDriversList = new string[FilesList.Count];
					FilesList.CopyTo(fleDriversList);

					DRFileOperationsForm new_DRFileOperationsForm = new DRFileOperationsForm(this, fleDriversList, DeviceRemover.Globals.DRWin32API.FileOperationType.FO_BACKUP, DRFileOperationsForm.FileBackupSource.DriversAndDriverFiles, "Driver Backup for " + dioSelectedDevice.DeviceNameAndFriendlyName);
					new_DRFileOperationsForm.OperationImage = dioSelectedDevice.DeviceClassIcon;
					new_DRFileOperationsForm.OperationExtraMessage = strBackupHintText;

					if (drpgWarningInfo != null) {
						new_DRFileOperationsForm.AddTabPage(drpgWarningInfo, dioSelectedDevice.DeviceClassIcon, "Device Details");
					}
					if (fleINFFileViewEx != null) {
						new_DRFileOperationsForm.AddTabPage(fleINFFileViewEx, (this.deleteINFCHACHE1FileToolStripMenuItem.Image as System.Drawing.Bitmap), "Driver INF-File Details:");
					}
					if (rkDIORegistryKeysViewEx != null) {
						rkDIORegistryKeysViewEx.Name = "DEVICE_OBJECT_REGISTRY_KEYS";
						new_DRFileOperationsForm.AddTabPage(rkDIORegistryKeysViewEx, (this.openRegistryEditorToolStripMenuItem.Image as System.Drawing.Bitmap), "Device Registry Key Data");
					}

					new_DRFileOperationsForm.ShowFileOperationDialog(this);
				} else if (drTaskDialogOptions.ShowMessageBox("The selected Device either has no INF File/Driver or the file is not available. It is also possible that the Drivers will be supported by the Operating System and there is no need to Backup anything. See the Device Details Tab for more Information! The Backup-Engine reported the following Error:\n\n" + exDevDrvOpBackupDriversGeneralError.Message + "\n\nYou \"may\" will have a good Chance Backing-Up the selected Devices Driver by doing a full Memory Loaded Drivers Backup. Do you want to do a full Memory Loaded Drivers Backup?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DeviceRemover.Globals.DRWin32API.BeepType.Exclamation, this) == DialogResult.Yes) {
					this.backupAllDriversToolStripMenuItem_Click(null, null);
				}
			} catch(System.Exception exRDD) {
				// The full exception text goes to debug output and the message log; the user sees
				// only its Message.
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exRDD.ToString() + "\r\n");
				WriteMessageLog("Error: " + exRDD.ToString());
				DeviceRemover.Classes.DRMessageBoxClass.Show("Could not Backup Device Drivers. Reason:\n\n" + exRDD.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void backupSelectedDevicesDriverstoolStripMenuItem_Click(object sender, System.EventArgs e) {
			RequestDeviceDriverBackup(GetSelectedDevice());
		}

		/// <summary>
		/// Returns the device behind the current selection: the first selected list item on the
		/// list tab, the selected node on the tree tab. It returns null when another tab is active,
		/// when nothing is selected (SelectedItems[0] throws ArgumentOutOfRangeException,
		/// SelectedNode.Tag throws NullReferenceException, both caught) or when the Tag is not a
		/// DeviceInstanceObject, so callers must handle null.
		/// </summary>
		public DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject GetSelectedDevice() {
			try {
				if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList) {
					return (drListViewDRAvailableDevicesList.SelectedItems[0].Tag as DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject);
				} else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree) {
					return (drTreeViewDRAvailableDevicesTree.SelectedNode.Tag as DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject);
				} else {
					return null;
				}
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Writes every browsable property of the selected device as "Name: value" lines to a file
		/// the user picks. The device is read only after the save dialog closes; if none is
		/// selected, GetType throws before the file is opened, so nothing is written and the
		/// standard error dialog appears.
		/// </summary>
		private void savedetailedDeviceInformationtoolStripMenuItem_Click(object sender, System.EventArgs e) {
			try {
				DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject dioSelectedDevice = null;
				saveFileDialogDRExportDL.Title = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Device Details ...";
				saveFileDialogDRExportDL.Filter = "Text files (.txt)|*.txt|All files|*";
				if (saveFileDialogDRExportDL.ShowDialog() != DialogResult.Cancel) {
					dioSelectedDevice = GetSelectedDevice();
					string strLogMessageBuilder = string.Empty;
					// Reflection over the device type's public properties decides which fields are
					// exported.
					System.Reflection.PropertyInfo[] dioSelectedDevicePropertyInfos = dioSelectedDevice.GetType().GetProperties();
					foreach (System.Reflection.PropertyInfo dioPropertyInfo in dioSelectedDevicePropertyInfos) {
						try {
							// Only properties with an explicit BrowsableAttribute set to true are
							// written. Indexing [0] on an empty attribute array throws, and the
							// per-property catch skips that property silently.
							System.ComponentModel.BrowsableAttribute dioBrowsableAttribute = dioPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), false)[0] as System.ComponentModel.BrowsableAttribute;
							if (dioBrowsableAttribute != null) {
								if (dioBrowsableAttribute.Browsable) {
									// String arrays are flattened through
									// ReturnStringFromStringArray with ";" as the separator
									// argument; other values are concatenated, where a null value
									// adds nothing after "Name: ".
									if (dioPropertyInfo.PropertyType == typeof(string[])) {
										strLogMessageBuilder += dioPropertyInfo.Name + ": " + DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(dioPropertyInfo.GetValue(dioSelectedDevice, null) as string[], ";") + "\r\n";
									} else {
										strLogMessageBuilder += dioPropertyInfo.Name + ": " + dioPropertyInfo.GetValue(dioSelectedDevice, null) + "\r\n";
									}
								}
							}
						} catch { ;}
						// Processes pending window messages after each property so the UI keeps
						// repainting during the loop.
						Application.DoEvents();
					}
					// FileMode.Create truncates an existing file, and FileShare.None blocks other
					// access while it is written.
					using (System.IO.FileStream devLogPLWriter = System.IO.File.Open(saveFileDialogDRExportDL.FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None)) {
						// Encoding.Default is the process default encoding (the ANSI code page on
						// .NET Framework), so characters outside it may not survive.
						byte[] devLogSaveBuffer = System.Text.Encoding.Default.GetBytes(strLogMessageBuilder);
						devLogPLWriter.Write(devLogSaveBuffer, 0, devLogSaveBuffer.Length);
						devLogPLWriter.Flush();
						devLogPLWriter.Close();
					}
					DRMessageBoxFormEx msgSaveSuccess = new DRMessageBoxFormEx();
					msgSaveSuccess.Height = 400;
					// The success dialog repeats the whole exported text along with the target
					// path.
					msgSaveSuccess.ShowMessageBox("Following Information:\n\n" + strLogMessageBuilder + "\n\nhas been saved successfully to:\n\n\"" + saveFileDialogDRExportDL.FileName + "\"", this.Text, MessageBoxButtons.OK, System.Drawing.SystemIcons.Information.ToBitmap(), DeviceRemover.Globals.DRWin32API.BeepType.OK, this);
				}
			} catch (System.Exception exSDDILToolTip) {
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exSDDILToolTip, this);
			}
		}

		/// <summary>
		/// Starts the device problem wizard for one device after a privileged-execution prompt and
		/// a confirmation. A null device passes the privileged prompt and then does nothing, with
		/// no message.
		/// </summary>
		public void RequestDeviceProblemWizardTool(DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject dioSelectedDevice) {
			DRMessageBoxFormEx drTaskDialogOptions = null;
			string strFindNewDevCurrentDeviceInfo = string.Empty;
			try {
				if (DeviceRemover.Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment) == System.Windows.Forms.DialogResult.Cancel) {
					return;
				}
				if (dioSelectedDevice != null) {
					drTaskDialogOptions = new DRMessageBoxFormEx();
					drTaskDialogOptions.Height = 400;
					// Button2 is No, so pressing Enter declines the update.
					drTaskDialogOptions.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
					try {
						// The device object itself is shown read-only in a tab of the confirmation
						// dialog; a failure there is ignored and the dialog still appears.
						drTaskDialogOptions.AddTabPageWithPropertyGrid(dioSelectedDevice, dioSelectedDevice.DeviceClassIcon, "Selected Device Details");
					} catch { ;}
					strFindNewDevCurrentDeviceInfo = DeviceRemover.Globals.DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);
					// Only an explicit No cancels; any other result goes on to start the wizard.
					if (drTaskDialogOptions.ShowMessageBox("Do you really want to start a Device Driver Update on the following Device:\n\n\"" + strFindNewDevCurrentDeviceInfo + "\"\n\non your System? Are you sure?", this.Text, MessageBoxButtons.YesNo, System.Drawing.SystemIcons.Exclamation.ToBitmap(), DeviceRemover.Globals.DRWin32API.BeepType.Exclamation, this) == DialogResult.No) {
						return;
					}
					// The action and the device description are logged before the wizard is
					// launched.
					WriteMessageLog("Displaying Device Problem Wizard for:");
					WriteMessageLogNoDate(strFindNewDevCurrentDeviceInfo);
					// Passes this window's handle, the configured machine name and the instance ID
					// with surrounding whitespace trimmed.
					DeviceRemover.Globals.DRStaticMethods.DeviceOperations.ShowDeviceProblenWizard_RunDLL(this.Handle, System.IntPtr.Zero, DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName, dioSelectedDevice.DeviceInstanceId.Trim(), System.IntPtr.Zero);
				}
			} catch (System.Exception ex) {
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
			}
		}

		private void deviceProblemWizardtoolStripMenuItem_Click(object sender, System.EventArgs e) {
			RequestDeviceProblemWizardTool(GetSelectedDevice());
		}

		/// <summary>
		/// The list is owner-drawn; headers keep the default look.
		/// </summary>
		private void drListViewExClassDriversAndServices_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e) {
			e.DrawDefault = true;
		}

		/// <summary>
		/// Only column 3 is custom drawn: it shows the Status of the ServiceController stored in
		/// the item's Tag, dark green for Running, red for Stopped and dark gray for the paused and
		/// pending states. All other columns use default drawing.
		/// </summary>
		private void drListViewExClassDriversAndServices_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e) {
			Graphics g = e.Graphics;
			if (e.ColumnIndex == 0) {
				e.DrawDefault = true;
			} else if (e.ColumnIndex == 3) {
				ServiceController tempSvcController = e.Item.Tag as ServiceController;
				// Background and focus rectangle are painted first so the status text lands on top
				// of them.
				e.DrawBackground();
				e.DrawFocusRectangle(e.Bounds);
				switch (tempSvcController.Status) {
					case ServiceControllerStatus.ContinuePending:
						g.DrawString(tempSvcController.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGray, e.Bounds);
					break;
					case ServiceControllerStatus.PausePending:
						g.DrawString(tempSvcController.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGray, e.Bounds);
					break;
					case ServiceControllerStatus.Paused:
						g.DrawString(tempSvcController.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGray, e.Bounds);
					break;
					case ServiceControllerStatus.Running:
						g.DrawString(tempSvcController.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGreen, e.Bounds);
					break;
					case ServiceControllerStatus.StartPending:
						g.DrawString(tempSvcController.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGray, e.Bounds);
					break;
					case ServiceControllerStatus.StopPending:
						g.DrawString(tempSvcController.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGray, e.Bounds);
					break;
					case ServiceControllerStatus.Stopped:
						g.DrawString(tempSvcController.Status.ToString(), e.Item.ListView.Font, Brushes.Red, e.Bounds);
					break;
				}
			} else {
				e.DrawDefault = true;
			}
		}

		/// <summary>
		/// Opens the loaded-drivers backup form modally after a privileged-execution prompt for OS
		/// file modification. The working form is created here and handed to the backup form; if
		/// anything throws, it is closed with Close(true) before the error dialog.
		/// RequestDeviceDriverBackup also calls this with null arguments.
		/// </summary>
		private void backupAllDriversToolStripMenuItem_Click(object sender, System.EventArgs e) {
			DRDRWorkingForm drBackupWorkingForm = null;
			try {
				if (DeviceRemover.Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification) == System.Windows.Forms.DialogResult.Cancel) {
					return;
				}
				drBackupWorkingForm = new DRDRWorkingForm(this);
				DRBackupLoadedDriversForm new_DRBackupLoadedDriversForm = new DRBackupLoadedDriversForm(this, drBackupWorkingForm);
				new_DRBackupLoadedDriversForm.Owner = this;
				new_DRBackupLoadedDriversForm.ShowDialog();
			} catch (System.Exception bexDriverEx)
			{ 
				if (drBackupWorkingForm != null) {
					drBackupWorkingForm.Close(true);
				}
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(bexDriverEx, this);
			}
		}

		/// <summary>
		/// Forwards to the menu item through PerformClick so the toolbar button and the menu share
		/// one handler.
		/// </summary>
		private void toolStripButtonSearchForDevice_Click(object sender, System.EventArgs e) {
			this.searchForDeviceToolStripMenuItem.PerformClick();
		}

		private void toolStripButtonReloadDevicesList_Click(object sender, System.EventArgs e) {
			// Rebuilds whatever view is currently shown, without changing the view mode.
			BuildCurrentViewInformation();
		}

		/// <summary>
		/// Clicking the mode that is already checked does nothing. Otherwise the new mode is stored
		/// in DeviceViewBuildingMode and the list is rebuilt; the rebuild arguments are the same in
		/// all four mode handlers, so only the stored field differs. The cast requires the sender
		/// to be a ToolStripMenuItem.
		/// </summary>
		private void showOnlyHiddenDetachedDevicesToolStripMenuItem_Click_1(object sender, System.EventArgs e) {
			if (((ToolStripMenuItem)sender).Checked) {
				return;
			} else {
				DeviceViewBuildingMode = DeviceRemover.Globals.DRDataStructures.DevicesViewBuildingMode.AllHiddenDetached;
				BuildSystemHardwareDevicesList(true, DeviceRemover.Globals.DRDataStructures.DevicesViewBuildingMode.DefaultBuildingMode);
			}
		}

		/// <summary>
		/// Same pattern as the other mode handlers, storing AllPresentActive.
		/// </summary>
		private void showOnlyPhysicallyPresentDevicesToolStripMenuItem_Click(object sender, System.EventArgs e) {
			if (((ToolStripMenuItem)sender).Checked) {
				return;
			} else {
				DeviceViewBuildingMode = DeviceRemover.Globals.DRDataStructures.DevicesViewBuildingMode.AllPresentActive;
				BuildSystemHardwareDevicesList(true, DeviceRemover.Globals.DRDataStructures.DevicesViewBuildingMode.DefaultBuildingMode);
			}
		}

		/// <summary>
		/// Same pattern as the other mode handlers, storing AllDetected.
		/// </summary>
		private void showAllOnSystemDetectedDevicesToolStripMenuItem_Click(object sender, System.EventArgs e) {
			if (((ToolStripMenuItem)sender).Checked) {
				return;
			} else {
				DeviceViewBuildingMode = DeviceRemover.Globals.DRDataStructures.DevicesViewBuildingMode.AllDetected;
				BuildSystemHardwareDevicesList(true, DeviceRemover.Globals.DRDataStructures.DevicesViewBuildingMode.DefaultBuildingMode);
			}
		}

		/// <summary>
		/// Same pattern as the other mode handlers, storing AllDetectedAndClasses.
		/// </summary>
		private void showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem_Click(object sender, System.EventArgs e) {
			if (((ToolStripMenuItem)sender).Checked) {
				return;
			} else {
				DeviceViewBuildingMode = DeviceRemover.Globals.DRDataStructures.DevicesViewBuildingMode.AllDetectedAndClasses;
				BuildSystemHardwareDevicesList(true, DeviceRemover.Globals.DRDataStructures.DevicesViewBuildingMode.DefaultBuildingMode);
			}
		}

		/// <summary>
		/// Forwards to the device events log menu item.
		/// </summary>
		private void toolStripButtonDeviceEvents_Click(object sender, System.EventArgs e) {
			this.deviceEventsLogToolStripMenuItem.PerformClick();
		}

		/// <summary>
		/// Control states are updated on both selection and deselection. The status bar and
		/// property grid are filled only for a newly selected item. If anything throws, such as a
		/// missing "DEVICE_STATUS" sub-item, the name, class and instance labels reset to "-" while
		/// the status label keeps its old text.
		/// </summary>
		private void drListViewDRAvailableDevices_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e) {
			try {
				AdjustListViewDeviceDeletionControlStates();
				if (!e.IsSelected) {
					return;
				}
				ListViewItem drListViewSelectedDeviceChanged = e.Item;
				// Reads e.Item: under Mono the event comes before SelectedItems holds the item.
				DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject drListViewSelectedDioChanged = drListViewSelectedDeviceChanged.Tag as DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject;
				toolStripStatusLabelDeviceNameInfo.Text = drListViewSelectedDioChanged.DeviceNameAndFriendlyName;
				toolStripStatusLabelDeviceClassInfo.Text = drListViewSelectedDioChanged.DeviceClassName;
				toolStripStatusLabelDeviceInstanceInfo.Text = drListViewSelectedDioChanged.DeviceInstanceId;
				// The status shows bold red when either DeviceNodeStatus or DeviceProblemNumber is
				// nonzero, otherwise bold dark green; the font is the same in all three cases.
				if (drListViewSelectedDioChanged.DeviceNodeStatus != 0) {
					toolStripStatusLabelDeviceStatusInfo.Font = DeviceRemover.Globals.DRStaticData.GraphicsObjects.FontGenericBoldFont;
					toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.Red;
				} else if (drListViewSelectedDioChanged.DeviceProblemNumber != 0) {
					toolStripStatusLabelDeviceStatusInfo.Font = DeviceRemover.Globals.DRStaticData.GraphicsObjects.FontGenericBoldFont;
					toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.Red;
				} else {
					toolStripStatusLabelDeviceStatusInfo.Font = DeviceRemover.Globals.DRStaticData.GraphicsObjects.FontGenericBoldFont;
					toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.DarkGreen;
				}
				// SubItems[string] looks the sub-item up by its Name key; if there is none it
				// returns null and the access throws into the catch.
				toolStripStatusLabelDeviceStatusInfo.Text = drListViewSelectedDeviceChanged.SubItems["DEVICE_STATUS"].Text;
				this.drPropertyGridClassSystemDevicesListPropertiesList.SelectedObject = drListViewSelectedDioChanged;
			} catch (System.Exception exDevSelect) {
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exDevSelect.ToString() + "\r\n");
				toolStripStatusLabelDeviceNameInfo.Text = "-";
				toolStripStatusLabelDeviceClassInfo.Text = "-";
				toolStripStatusLabelDeviceInstanceInfo.Text = "-";
			}
		}

		/// <summary>
		/// With exactly one item selected, it fills the service property grid, description, tab
		/// icons and file-version grid for it; with zero or several selected, all of these are
		/// cleared.
		/// </summary>
		private void drListViewExClassDriversAndServices_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (drListViewExClassDriversAndServices.SelectedItems.Count == 1) {
				try {
					ListViewItem drListViewSelectedSOD = drListViewExClassDriversAndServices.SelectedItems[0];
					ServiceController drListViewSelectedSODController = drListViewSelectedSOD.Tag as ServiceController;
					// A fresh controller is made for the grid instead of the one in the Tag,
					// because the grid's object is disposed on the next selection, while the Tag
					// controller is still read by DrawSubItem for column 3.
					ServiceController newServiceController = new ServiceController(drListViewSelectedSODController.ServiceName, DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName);
					this.drListViewItemPropertyGridClassServiceOrDriver.SelectedListViewItem = drListViewExClassDriversAndServices.SelectedItems[0];
					// The previous grid object is disposed before being replaced; a failure there,
					// including a non-disposable object giving a null cast, is ignored.
					if (drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject != null) {
						try {
							(drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject as System.IDisposable).Dispose();
						} catch { ;}
					}
					drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject = newServiceController;
					// Sub-item 2 supplies the description text.
					drRichTextBoxExClassServiceDriverDescription.Text= drListViewSelectedSOD.SubItems[2].Text;
					drTabControlClassSelectedServiceDriverProperties.TabPages[0].ImageIndex = drListViewSelectedSOD.ImageIndex;
					drTabControlClassSelectedServiceDriverProperties.TabPages[1].ImageIndex = drListViewSelectedSOD.ImageIndex;
					try {
						System.Exception exFixServiceOrDriverPath = null;
						// The raw binary path from the service path column is normalized by
						// FixServiceOrDriverBinaryPath before the existence check.
						string drListViewSelectSODivceRawPath = drListViewSelectedSOD.SubItems[this.columnHeaderServiceBinaryPath.Index].Text;
						string drListViewSelectSODeviceFixedPath = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FixServiceOrDriverBinaryPath(drListViewSelectSODivceRawPath, ref exFixServiceOrDriverPath);
						if (!string.IsNullOrEmpty(drListViewSelectSODeviceFixedPath)) {
							if (DeviceRemover.Globals.DRWin32API.ShlwapiAPI.PathFileExists(drListViewSelectSODeviceFixedPath)) {
								// Version details are shown only for a file that exists; a missing
								// file, an empty fixed path or any exception in this block clears
								// only the version grid.
								System.Diagnostics.FileVersionInfo drSelectedFileFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(drListViewSelectSODeviceFixedPath);
								drPropertyGridClassServiceDriverFileVersionInformation.SelectedObject = drSelectedFileFileVersionInfo;
							} else {
								drPropertyGridClassServiceDriverFileVersionInformation.SelectedObject = null;
							}
						} else {
							drPropertyGridClassServiceDriverFileVersionInformation.SelectedObject = null;
						}
					} catch {
						drPropertyGridClassServiceDriverFileVersionInformation.SelectedObject = null;
					}
				} catch (System.Exception ex) {
					DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
				}
			} else {
				drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject = null;
				drRichTextBoxExClassServiceDriverDescription.Text = DeviceRemover.Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
				drPropertyGridClassServiceDriverFileVersionInformation.SelectedObject = null;
				drListViewItemPropertyGridClassServiceOrDriver.SelectedListViewItem = null;
			}
		}

		/// <summary>
		/// Asks for the OS-environment privilege and then a confirmation whose default is No; only
		/// Yes continues. It then calls CrashOSByCSRSSTermination, and if that returns false it
		/// shows the message of the exception it returned.
		/// </summary>
		public void CrashUserCSRSSLevelRequest() { 
			if (DeviceRemover.Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment) == DialogResult.Cancel) {
				return;
			}
			DeviceRemover.Forms.DRMessageBoxFormEx drCrashConfMsg = new DeviceRemover.Forms.DRMessageBoxFormEx();
			drCrashConfMsg.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
			if (drCrashConfMsg.ShowMessageBox("[CRITICAL WARNING!!!]\n\nYou are about to terminate the critical Windows csrss (Client/Server Runtime Sub-System) Process. This will crash your complete Operating System instantly and any data you did not save will be lost! Are you really sure?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Hand.ToBitmap(),DeviceRemover.Globals.DRWin32API.BeepType.Error, this) != DialogResult.Yes) {
					return;
			}
			System.Exception exTerminateCSRSS = null;
			if (!DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.CrashOSByCSRSSTermination(ref exTerminateCSRSS)) {
				DeviceRemover.Classes.DRMessageBoxClass.Show(this, "Could not terminate the csrss (Client/Server Runtime Sub-System) Process. Reason:\n\n" + exTerminateCSRSS.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Same two prompts as the csrss request, but the privilege prompt gets an extra true
		/// argument. It then requests the bug check through the driver IOCTL without checking any
		/// result.
		/// </summary>
		public void CrashOSLevelRequest() {
			if (DeviceRemover.Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, true) == DialogResult.Cancel) {
				return;
			}
			DeviceRemover.Forms.DRMessageBoxFormEx drCrashConfMsg = new DeviceRemover.Forms.DRMessageBoxFormEx();
			drCrashConfMsg.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
			if (drCrashConfMsg.ShowMessageBox("[CRITICAL WARNING!!!]\n\nYou are about to request a Device IO Control on the Device Remover Kernel Driver to raise a BugCheck on the Device Remover Driver itself. This will crash your complete Operating System instantly and any data you did not save will be lost! Are you really sure?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Hand.ToBitmap(), DeviceRemover.Globals.DRWin32API.BeepType.Error, this) != DialogResult.Yes) {
				return;
			}
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.CrashOSByDevRemDrvKeBugCheckExByIOCTL();
		}

		/// <summary>
		/// Menu entry for the driver bug-check request.
		/// </summary>
		private void crashDriverIncludingOSToolStripMenuItem_Click(object sender, System.EventArgs e) {
			CrashOSLevelRequest();
		}

		/// <summary>
		/// After a balloon tip is closed, the tray icon stays visible only while the send-to-tray
		/// option is checked.
		/// </summary>
		private void notifyIconDRTrayIcon_BalloonTipClosed(object sender, System.EventArgs e) {
			if (!sendDeviceRemoverToTrayToolStripMenuItem.Checked) {
				notifyIconDRTrayIcon.Visible = false;
			}
		}

		/// <summary>
		/// Same rule as when the balloon closes: clicking the balloon hides the icon unless tray
		/// mode is on.
		/// </summary>
		private void notifyIconDRTrayIcon_BalloonTipClicked(object sender, System.EventArgs e) {
			if (!sendDeviceRemoverToTrayToolStripMenuItem.Checked) {
				notifyIconDRTrayIcon.Visible = false;
			}
		}

		/// <summary>
		/// Prints the current view.
		/// </summary>
		private void printDevices_Click(object sender, System.EventArgs e) {
			PrintCurrentView();
		}
#endregion
	}
}
