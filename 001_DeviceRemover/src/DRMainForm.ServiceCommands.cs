/*
 * Handlers for the main window's menu items, toolbar buttons and form events, mostly around
 * Windows services and drivers, with some device, registry, tool and shutdown commands. Most
 * commands that change the system first show the privileged-operation dialog and stop if it
 * returns Cancel. Work then goes to the DRStaticMethods helpers or to secondary forms the main
 * form owns, such as the mounted-devices, filtered-devices, options and search windows. Errors are
 * written to debug output and the message log and shown in an exception or message dialog. Service
 * commands that finish normally end by rebuilding the current view, so the list shows the new
 * state.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRemover;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;


namespace DeviceRemover
{
	internal partial class DRMainForm : DRBaseForm
	{
		private void ServiceCommand_Click(object sender, EventArgs e)
		{
			// Requires at least one selected item in the drivers-and-services list. This line runs
			// before any try block, so an empty selection throws out of the handler.
			var ListViewCurrentItem = drListViewExClassDriversAndServices.SelectedItems[0];
			DRPropertyGridClass RegistryKeyPropertyGridClass = null;
			DRServiceCommandProgressFormClass ServiceCommandProgressFormClass = null;

			var currentMenuItem = (ToolStripMenuItem)sender;

			// One message box instance is built up front. It serves as the confirmation dialog for
			// delete, enable and disable, and the two detail tabs added below appear inside it.
			DRMessageBoxFormEx ServiceCommandMessageBox = new DRMessageBoxFormEx();

			ServiceCommandMessageBox.Height = 400;

			// Button2 is the "No" button of a YesNo box, so pressing Enter on a confirmation
			// declines the change.
			ServiceCommandMessageBox.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

			// The Properties item only displays information, so it is the one service command that
			// skips the privileged-operation prompt.
			if (currentMenuItem.Name != propertiesToolStripMenuItem.Name)
			{
				// The flags are OR-ed together so that one prompt covers registry, environment and
				// driver/service changes. A Cancel result returns before any progress form is
				// created or any log line is written.
				var PrivilegedOperationSurfaceFormClass = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.RegistryDataModification | (DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation), null);
				PrivilegedOperationSurfaceFormClass.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
				if (PrivilegedOperationSurfaceFormClass.DialogResult == DialogResult.Cancel)
				{
					return;
				}
			}

			try
			{
				ServiceCommandProgressFormClass = new DRServiceCommandProgressFormClass(this);

				// The text form of the selected row is built once here and reused for every
				// command's log entry.
				var ServiceCommandListViewItemTextRepresentation = DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText((DRListViewExClass)ListViewCurrentItem.ListView, ListViewCurrentItem);

				// The menu item's Tag holds the service name. It is the key for the
				// ServiceController, the registry path under Services, and the log and
				// confirmation texts.
				var ServiceCommandTargetServiceName = currentMenuItem.Tag.ToString();
				var ServiceCommandTargetServiceMachineName = DRStaticData.WindowsEnvironment.MachineName;

				// Failures here are swallowed, so a missing image or an unreadable item only drops
				// this tab and does not stop the command.
				try //Additionally Information gathering (Item ListView)
				{
					ListView ListViewCurrentItemListView = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(ListViewCurrentItem);
					ServiceCommandMessageBox.AddTabPage(ListViewCurrentItemListView, (Bitmap)ListViewCurrentItem.ListView.SmallImageList.Images[ListViewCurrentItem.ImageIndex], "Selected Service/Driver Details");
				}
				catch (Exception)
				{
				}

				// Same rule as the tab above: if the ServiceController cannot be built or shown,
				// only this second details tab is missing.
				try
				{ //Property Grid
					RegistryKeyPropertyGridClass = new DRPropertyGridClass();
					// The property grid shows the live ServiceController for the target service on
					// the current machine.
					RegistryKeyPropertyGridClass.SelectedObject = new ServiceController(ServiceCommandTargetServiceName, DRStaticData.WindowsEnvironment.MachineName);
					RegistryKeyPropertyGridClass.Cursor = Cursors.Hand;
					ServiceCommandMessageBox.AddTabPage(RegistryKeyPropertyGridClass, SystemIcons.Information.ToBitmap(), "Selected Service/Driver Details");
				}
				catch (Exception)
				{
				}

				// The command is chosen by the menu item's Name. Cases that end in break fall
				// through to the view rebuild below, while cases that end in return skip it.
				switch (currentMenuItem.Name)
				{
					case "startToolStripMenuItem":
						this.WriteMessageLog(currentMenuItem.ToolTipText + " \"" + ServiceCommandTargetServiceName + "\":\n---------------");
						this.WriteMessageLogNoDate(ServiceCommandListViewItemTextRepresentation);
						// Each state command first logs the tooltip text and the service name,
						// then the item's text, and then hands the target status to the progress
						// form.
						ServiceCommandProgressFormClass.ShowProgressForServiceCommand(ServiceCommandTargetServiceName, ServiceControllerStatus.Running, ServiceCommandTargetServiceMachineName);
						break;

					case "stopToolStripMenuItem":
						this.WriteMessageLog(currentMenuItem.ToolTipText + " \"" + ServiceCommandTargetServiceName + "\":\n---------------");
						this.WriteMessageLogNoDate(ServiceCommandListViewItemTextRepresentation);
						ServiceCommandProgressFormClass.ShowProgressForServiceCommand(ServiceCommandTargetServiceName, ServiceControllerStatus.Stopped, ServiceCommandTargetServiceMachineName);
						break;

					case "pauseToolStripMenuItem":
						this.WriteMessageLog(currentMenuItem.ToolTipText + " \"" + ServiceCommandTargetServiceName + "\":\n---------------");
						this.WriteMessageLogNoDate(ServiceCommandListViewItemTextRepresentation);
						ServiceCommandProgressFormClass.ShowProgressForServiceCommand(ServiceCommandTargetServiceName, ServiceControllerStatus.Paused, ServiceCommandTargetServiceMachineName);
						break;

					case "continueToolStripMenuItem":
						this.WriteMessageLog(currentMenuItem.ToolTipText + " \"" + ServiceCommandTargetServiceName + "\":\n---------------");
						this.WriteMessageLogNoDate(ServiceCommandListViewItemTextRepresentation);
						// The continue command passes ContinuePending as the target status, where
						// start, stop and pause pass Running, Stopped and Paused.
						ServiceCommandProgressFormClass.ShowProgressForServiceCommand(ServiceCommandTargetServiceName, ServiceControllerStatus.ContinuePending, ServiceCommandTargetServiceMachineName);
						break;

					case "restartToolStripMenuItem":
						this.WriteMessageLog(currentMenuItem.ToolTipText + " \"" + ServiceCommandTargetServiceName + "\":\n---------------");
						this.WriteMessageLogNoDate(ServiceCommandListViewItemTextRepresentation);
						// Restart runs in two phases. First it waits for Stopped, then it closes
						// that progress form and creates a new one for the Running phase.
						ServiceCommandProgressFormClass.ShowProgressForServiceCommand(ServiceCommandTargetServiceName, ServiceControllerStatus.Stopped, ServiceCommandTargetServiceMachineName);

						//Kill
						ServiceCommandProgressFormClass.Close(true);

						//Recreate
						ServiceCommandProgressFormClass = new DRServiceCommandProgressFormClass(this);

						ServiceCommandProgressFormClass.ShowProgressForServiceCommand(ServiceCommandTargetServiceName, ServiceControllerStatus.Running, ServiceCommandTargetServiceMachineName);
						break;

					case "propertiesToolStripMenuItem":
						// The command returns right after showing the properties, so the view is
						// not rebuilt.
						DRStaticMethods.ServiceOperations.ShowServiceDeviceProperties( null);
						return;

					case "openRegistryKeyForToolStripMenuItem":
						// The key is opened under HKEY_LOCAL_MACHINE at
						// SYSTEM\CurrentControlSet\Services\<name>. For a Tag of "Spooler" the
						// path is SYSTEM\CurrentControlSet\Services\Spooler.
						DRStaticMethods.RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(@"SYSTEM\CurrentControlSet\Services\" + ServiceCommandTargetServiceName);
						return;

					case "exportSerOrDrvRegistryDatadrToolStripMenuItemClass":
						// OpenSubKey returns null when the Services subkey does not exist, and
						// that value is passed on as it is.
						DeviceRemover.Globals.DRStaticMethods.RegistryOperations.ExportObjectRegistryData(this, null, Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + ServiceCommandTargetServiceName));
						return;

					case "showRegistryDetailsSerOrDrvdrToolStripMenuItemClass":
						// The registry details window is modeless. Show returns at once, and the
						// handler returns without refreshing.
						DRDeviceHardwareObjectRegistryInformationForm DeviceHardwareObjectRegistryInformationFormClass = new DRDeviceHardwareObjectRegistryInformationForm( this, null, ServiceCommandTargetServiceName);

						DeviceHardwareObjectRegistryInformationFormClass.RegistryKeyType = DRDeviceHardwareObjectRegistryInformationForm.RegistryObjectKeyType.Service;
						DeviceHardwareObjectRegistryInformationFormClass.AddRegistryKey(Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + ServiceCommandTargetServiceName));
						DeviceHardwareObjectRegistryInformationFormClass.Show();
						return;

					case "deleteToolStripMenuItem":
						// Only an explicit Yes deletes the service. Any other answer reaches the
						// return below, with no log entry and no refresh.
						if (ServiceCommandMessageBox.ShowMessageBox( string.Format("Do you really want to delete the Service" + "\n" + "named" + " \"" + ServiceCommandTargetServiceName + "\" " + "from your System?" ), Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this) == DialogResult.Yes)
						{
							this.WriteMessageLog(currentMenuItem.ToolTipText + " \"" + ServiceCommandTargetServiceName + "\":\n---------------");
							this.WriteMessageLogNoDate(ServiceCommandListViewItemTextRepresentation);

							Exception DeleteServiceException = null;

							// Errors come back through the ref parameter instead of being thrown.
							// Rethrowing the captured exception sends it to the outer catch, which
							// reports it.
							DRStaticMethods.ServiceOperations.DeleteServiceObject( ServiceCommandTargetServiceName, DRStaticData.WindowsEnvironment.MachineName, ref DeleteServiceException);
							if (DeleteServiceException != null)
							{
								throw DeleteServiceException;
							}
							break;
						}
						return;

					case "enableToolStripMenuItem":
						// The test is "not No", so any result other than No goes on to the
						// enable-mode dialog.
						if (ServiceCommandMessageBox.ShowMessageBox("Do you really want to enable the Service named:" + "\n\n" + ServiceCommandTargetServiceName + "\n\n" + "on your System?", Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this) != DialogResult.No)
						{
							Exception EnableServiceException1;

							EnableServiceException1 = null;

							var formServiceEnableType = new DRServiceEnableTypeForm( this);

							formServiceEnableType.ServiceName = ServiceCommandTargetServiceName;
							// The dialog is modal. An empty SelectedEnablingMode after it closes
							// counts as a cancel and reaches the return at the end of this case.
							formServiceEnableType.ShowDialog();

							if (!string.IsNullOrEmpty(formServiceEnableType.SelectedEnablingMode))
							{
								this.WriteMessageLog(currentMenuItem.ToolTipText + " \"" + ServiceCommandTargetServiceName + "\":\n---------------");
								this.WriteMessageLogNoDate(ServiceCommandListViewItemTextRepresentation);

								// Logging has already happened at this point, so an unrecognised
								// mode string is logged and then returns through default without a
								// change or a refresh.
								switch (formServiceEnableType.SelectedEnablingMode)
								{
									case "SERVICE_AUTO_START":
										DeviceRemover.Globals.DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceCommandTargetServiceName, DRStaticData.WindowsEnvironment.MachineName, true, DeviceRemover.Globals.DRWin32API.ServiceEnablingStates.SERVICE_AUTO_START, false, ref EnableServiceException1);
										break;

									case "SERVICE_AUTO_START_DELAYED":
										// The delayed mode uses the same SERVICE_AUTO_START state
										// as plain automatic start. Only the final flag differs,
										// passed as true here and as false in every other mode.
										DeviceRemover.Globals.DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceCommandTargetServiceName, DRStaticData.WindowsEnvironment.MachineName, true, DeviceRemover.Globals.DRWin32API.ServiceEnablingStates.SERVICE_AUTO_START, true, ref EnableServiceException1);
										break;

									case "SERVICE_BOOT_START":
										DeviceRemover.Globals.DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceCommandTargetServiceName, DRStaticData.WindowsEnvironment.MachineName, true, DeviceRemover.Globals.DRWin32API.ServiceEnablingStates.SERVICE_BOOT_START, false, ref EnableServiceException1);
										break;

									case "SERVICE_DEMAND_START":
										DeviceRemover.Globals.DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceCommandTargetServiceName, DRStaticData.WindowsEnvironment.MachineName, true, DeviceRemover.Globals.DRWin32API.ServiceEnablingStates.SERVICE_DEMAND_START, false, ref EnableServiceException1);
										break;

									case "SERVICE_SYSTEM_START":
										DeviceRemover.Globals.DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceCommandTargetServiceName, DRStaticData.WindowsEnvironment.MachineName, true, DeviceRemover.Globals.DRWin32API.ServiceEnablingStates.SERVICE_SYSTEM_START, false, ref EnableServiceException1);
										break;

									default:
										return;
								}

								// Any error captured by the enable call is rethrown so the outer
								// catch closes the progress form and shows the reason.
								if (EnableServiceException1 != null)
								{
									throw EnableServiceException1;
								}
								break;
							}
						}
						return;

					case "disableToolStripMenuItem":
						// As with enable, any answer other than No proceeds. Disabling uses the
						// same enable call with the SERVICE_DISABLED state and no mode dialog.
						if (ServiceCommandMessageBox.ShowMessageBox("Do you really want to disable the Service named:" + "\n\n" + ServiceCommandTargetServiceName + "\n\n" + "on your System?", Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this) != DialogResult.No)
						{
							this.WriteMessageLog(currentMenuItem.ToolTipText + " \"" + ServiceCommandTargetServiceName + "\":\n---------------");
							this.WriteMessageLogNoDate(ServiceCommandListViewItemTextRepresentation);
							Exception EnableServiceException2;
							EnableServiceException2 = null;
							DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceCommandTargetServiceName, DRStaticData.WindowsEnvironment.MachineName, true, DeviceRemover.Globals.DRWin32API.ServiceEnablingStates.SERVICE_DISABLED, false, ref EnableServiceException2);

							if (EnableServiceException2 != null)
							{
								throw EnableServiceException2;
							}
							break;
						}
						return;

					default:
						// An unrecognised menu item name only warns. It still breaks out, so the
						// view is rebuilt afterwards.
						MessageBox.Show("The Service Command is unknown to this Application.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
				}

				// Reached only by cases that break, which are the state commands and the delete,
				// enable and disable paths that completed.
				this.BuildCurrentViewInformation();
			}
			catch (Exception ex)
			{
				// The progress form is closed only if it exists and is still visible. It is null
				// when the constructor itself threw.
				if (ServiceCommandProgressFormClass != null && ServiceCommandProgressFormClass.Visible)
				{
					ServiceCommandProgressFormClass.Close(true);
				}

				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

				// The inner exception's message is added after the main message only when one
				// exists. Otherwise an empty string is appended.
				string InnerExceptionMessage = string.Empty;
				if (ex.InnerException != null)
				{
					InnerExceptionMessage = ex.InnerException.Message;
				}

				MessageBox.Show("Could not successfully execute Service Command. Reason:" + "\n\n" + ex.Message + "\n" + InnerExceptionMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void forceApplicationTerminationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Termination needs only the process-modification privilege. Cancelling the prompt
			// returns before the confirmation box is shown.
			var ForceApplicationTerminationPrivilegedOperationSurfaceFormClass = new DRPrivilegedOperationSurfaceForm( this, DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null);
			ForceApplicationTerminationPrivilegedOperationSurfaceFormClass.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
			if (ForceApplicationTerminationPrivilegedOperationSurfaceFormClass.DialogResult == DialogResult.Cancel)
			{
				return;
			}

			if (MessageBox.Show("Do you really want to terminate the Application?" + "\n" + "You should use this only in problematic Situations!", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				WriteMessageLog("User requested Application Termination initiated ..." );

				// Environment.FailFast ends the process without running finally blocks or
				// finalizers, so cleanup has to be called explicitly before it.
				this.ApplicationShutdownAndCleanup();
				Environment.FailFast("DEVICE_REMOVER_USER_REQUEST_FOR_APPLICATION_FORCED_TERMINATION");
			}
		}

		private void showSystemPowerEventsInLogWindowToolStripMenuItem_Click( object sender, EventArgs e)
		{
			// The check mark is flipped first. A power status broadcast is then requested, both
			// when the option is switched on and when it is switched off.
			this.showSystemPowerEventsInLogWindowToolStripMenuItem.Checked = !this.showSystemPowerEventsInLogWindowToolStripMenuItem.Checked;
            DRStaticMethods.DeviceRemoverOperations.RequestSystemPowerStatusByWMBroadcast();
		}

		private void OpenRegistryHiveKeyToolStripMenuItem_Click( object sender, EventArgs e)
		{
			try
			{
				var OpenRegistryHiveKeyPrivilegedOperationSurfaceFormClass = new DRPrivilegedOperationSurfaceForm( this, DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, null);
				OpenRegistryHiveKeyPrivilegedOperationSurfaceFormClass.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
				if (OpenRegistryHiveKeyPrivilegedOperationSurfaceFormClass.DialogResult == DialogResult.Cancel)
				{
					return;
				}

				var currentMenuItem = (ToolStripMenuItem)sender;
				// Casting a null sender gives null without throwing, so this guard skips the
				// registry call for a null sender.
				if (sender != null)
				{
					string SubKeyValue = currentMenuItem.Text;
					// Everything up to and including the first backslash is dropped, so the hive
					// prefix is removed. "HKEY_LOCAL_MACHINE\SYSTEM\Setup" becomes "SYSTEM\Setup".
					// If there is no backslash, IndexOf gives -1 and the +1 makes it 0, so the
					// whole text is kept.
					SubKeyValue = SubKeyValue.Substring(SubKeyValue.IndexOf(@"\", 0) + 1);

					DRStaticMethods.RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(SubKeyValue);
				}
			}
			catch (Exception ex)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

				WriteMessageLog("Error: " + ex.ToString());

				var formDRException = new DRExceptionForm(this, ex, new StackTrace(true));
				formDRException.ShowDialog();
			}
		}

		private void checkForUpdatesToolStripMenuItem_Click( object sender, EventArgs e)
		{
			try
			{
				// The update window needs the application-files privilege. Cancelling the prompt
				// returns without creating it.
				var FileAssociationPrivilegedOperationSurfaceFormClass = new DRPrivilegedOperationSurfaceForm( this, DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification, null);
				FileAssociationPrivilegedOperationSurfaceFormClass.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
				if (FileAssociationPrivilegedOperationSurfaceFormClass.DialogResult == DialogResult.Cancel)
				{
					return;
				}

				DRApplicationUpdateForm DeviceRemoverApplicationUpdateForm = new DRApplicationUpdateForm( this);
				if (DeviceRemoverApplicationUpdateForm != null)
				{
					DeviceRemoverApplicationUpdateForm.ShowDialog(this);
				}
			}
			catch (Exception ex)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

				WriteMessageLog("Error: " + ex.ToString());

				var formDRException = new DRExceptionForm(this, ex, new StackTrace(true));
				formDRException.ShowDialog();
			}
        }
        

		/// <summary>
		/// The options handler toggles visibility, so the click is sent only while the options form
		/// is hidden. Otherwise this call would hide it.
		/// </summary>
		internal void ShowApplicationOptionsSettingsDialog()
		{
			if (!this.DRApplicationOptionsForm.Visible)
			{
				this.optionsToolStripMenuItem.PerformClick();
			}
		}

		private void optionsToolStripMenuItem_Click( object sender, EventArgs e)
		{
			// A second click on a visible options form hides it and clears the check mark without
			// asking for privileges.
			if (this.DRApplicationOptionsForm.Visible)
			{
				this.optionsToolStripMenuItem.Checked = false;
				this.DRApplicationOptionsForm.Hide();
			}
			else
			{
				// Opening the options needs both the application-files and the process privileges.
				// On Cancel the check mark stays off and the form stays hidden.
				var OptionsPrivilegedOperationSurfaceFormClass = new DRPrivilegedOperationSurfaceForm( this, DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null);
				OptionsPrivilegedOperationSurfaceFormClass.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
				if (OptionsPrivilegedOperationSurfaceFormClass.DialogResult == DialogResult.Cancel)
				{
					return;
				}

				this.optionsToolStripMenuItem.Checked = true;
				this.DRApplicationOptionsForm.Show();
			}
		}

		private void DRMainForm_FormClosing( object sender, FormClosingEventArgs e)
		{
			// While shutdown is forbidden, the close is cancelled and none of the cleanup below
			// runs.
			if (DRStaticData.DeviceRemoverEnvironment.IsAppShutdownForbidden)
			{
				e.Cancel = true; //Forbid -> Cancel
				return;
			}

			this.WriteMessageLog("Device Remover shutdown initialized ...");

			// The shutting-down flag is set before the cleanup call, so it is already true while
			// cleanup runs.
			DRStaticData.DeviceRemoverEnvironment.ApplicationIsShuttingDown = true;

			this.WriteMessageLog("Device Remover is cleaning-up its resources and terminating then.");

			this.ApplicationShutdownAndCleanup();

			// Environment.Exit ends the process from inside this closing handler, so nothing after
			// this point in the close sequence runs on that path.
			if (DRStaticData.DeviceRemoverEnvironment.IsAppEnvironmentExitNeeded)
			{
				Environment.Exit(0);
			}
		}

		private void DRMainForm_FormClosed( object sender, FormClosedEventArgs e)
		{
			// Failures while writing these final debug lines are ignored so that closing is never
			// interrupted.
			try
			{
				DRWin32API.DRWin32APIInternal.OutputDebugStringDeviceRemoverCRLF("Device Remover Shutdown finished ...");
				DRWin32API.DRWin32APIInternal.OutputDebugStringDeviceRemoverCRLF("Device Remover will terminate now ...");
			}
			catch (Exception)
			{
			}
		}

		private void startSelectedDevicedrToolStripMenuItemClass_Click( object sender, EventArgs e)
		{
			// The verb pair "start"/"started" and the DICS_START flag are passed with the device
			// returned by GetSelectedDevice. The stop handler below follows the same pattern with
			// DICS_STOP.
			RequestDeviceStateModification("start", "started", DRWin32API.DeviceStateFlags.DICS_START, GetSelectedDevice());
		}

		private void stopSelectedDevicedrToolStripMenuItemClass_Click( object sender, EventArgs e)
		{
			RequestDeviceStateModification("stop", "stopped", DRWin32API.DeviceStateFlags.DICS_STOP, GetSelectedDevice());
		}

		private void drTabControlClassLowerPane_DrawItem( object sender, DrawItemEventArgs e)
		{
			// The tab at e.Index is cast to DRTabPageClass, so every page of the lower pane must
			// be of that type.
			var tabControlClass = (DRTabPageClass)drTabControlClassLowerPane.TabPages[e.Index];
			Graphics g = e.Graphics;
			// The caption is drawn at the fixed point (2, 2) of the supplied Graphics, using the
			// page's own font and foreground colour.
			g.DrawString(((TabPage)tabControlClass).Text, ((TabPage)tabControlClass).Font, new SolidBrush(((TabPage)tabControlClass).ForeColor), new PointF(2f, 2f));
		}

		private void drToolStripMenuItemClassDontShowToolTips_Click( object sender, EventArgs e)
		{
			// Only the check state is toggled here.
			this.drToolStripMenuItemClassDontShowToolTips.Checked = !this.drToolStripMenuItemClassDontShowToolTips.Checked;
		}

		private void treeViewDRDeviceTree_KeyPress( object sender, KeyPressEventArgs e)
		{
			// Marking the Enter key as handled stops the tree view from processing it further.
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		private void drToolStripMenuItemClassFindServiceOrDriver_Click( object sender, EventArgs e)
		{
			if (this.drToolStripMenuItemClassFindServiceOrDriver.Checked)
			{
				this.drToolStripMenuItemClassFindServiceOrDriver.Checked = false;
				this.DRSearchForServiceOrDriver.Hide();
			}
			else
			{
				// The services-and-drivers list is built only when it is empty, so the search
				// window always has items to search and reopening it does not rebuild the list.
				if (this.drListViewExClassDriversAndServices.Items.Count == 0)
				{
					this.BuildServicesAndDriversList(true, null);
				}

				this.drToolStripMenuItemClassFindServiceOrDriver.Checked = true;
				this.DRSearchForServiceOrDriver.Show();
			}
		}

		private void drToolStripMenuItemClassFindServiceOrDriver_CheckedChanged( object sender, EventArgs e)
		{
			// This logs every change of the check state, including the changes made by the click
			// handler above.
			this.WriteMessageLog("Changed Search for Service/Driver Window Visibility-State to: " + this.drToolStripMenuItemClassFindServiceOrDriver.Checked.ToString());
		}

		private void drToolStripButtonClassSearchServiceOrDevice_Click( object sender, EventArgs e)
		{
			// The toolbar button runs the menu item's own click, so the check mark and window
			// state stay the same whichever control is used.
			drToolStripMenuItemClassFindServiceOrDriver.PerformClick();
		}

		private void drToolStripMenuItemClassSaveServiceInformation_Click( object sender, EventArgs e)
		{
			try
			{
				var ServiceCommandTargetDriverOrServiceMenuItem = (DRToolStripMenuItemClass)sender;

				// The menu item's Tag holds the service name, and the list lookup uses the
				// controller's ServiceName instead of the raw Tag text.
				var TargetServiceController = new ServiceController(ServiceCommandTargetDriverOrServiceMenuItem.Tag.ToString(), DRStaticData.WindowsEnvironment.MachineName);

				// FindListViewItemByText matches the item whose text is the whole name.
				ListViewItem TargetServiceListViewItem = DRStaticMethods.ListViewOperations.FindListViewItemByText(drListViewExClassDriversAndServices, TargetServiceController.ServiceName);
				if (TargetServiceListViewItem == null)
				{
					// A service without a matching list row is reported through the exception
					// dialog instead of saving an empty file.
					throw new Exception("SERVICE_OR_DRIVER_ITEM_COULD_NOT_BE_FOUND");
				}
				string TextRepresentationFromListView = DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText(drListViewExClassDriversAndServices, TargetServiceListViewItem);

				string SaveDialogSelectedFileName;
				DRStaticMethods.FileSystemOperations.SaveStringToFile(TextRepresentationFromListView, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Driver/Service Information ...", out SaveDialogSelectedFileName);

				// The confirmation is shown only when the save reported a non-empty file name, so
				// a save that returns no name ends quietly.
				if (!string.IsNullOrEmpty(SaveDialogSelectedFileName))
				{
					var ServiceSaveInformationMessageBox = new DRMessageBoxForm();

					ServiceSaveInformationMessageBox.Height = 400;

					ServiceSaveInformationMessageBox.ShowMessageBox("The following Informaton:" + "\n\n" + TextRepresentationFromListView + "\n\n" + "has been saved successfully to:" + "\n\n" + "\"" + SaveDialogSelectedFileName + "\"", "Saved Driver/Service Information ...", MessageBoxButtons.OK, SystemIcons.Information.ToBitmap(), DRWin32API.BeepType.OK, this);
				}

			}
			catch (Exception ex)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

				WriteMessageLog("Error: " + ex.ToString());

				var formDRException = new DRExceptionForm(this, ex, new StackTrace(true));
				formDRException.ShowDialog();
			}
		}

		private void drToolStripMenuItemClassShowMountedDevices_Click( object sender, EventArgs e)
		{
			// While the window is visible, a click restores it if minimized, brings it forward if
			// it is unfocused, and hides it and clears the check mark if it already has focus.
			if (DRMountedDevicesForm.Visible)
			{
				if (DRMountedDevicesForm.WindowState == FormWindowState.Minimized)
				{
					DRWin32API.User32API.ShowWindow( DRMountedDevicesForm.Handle, DRWin32API.ShowWindowConstants.Restore);
				}
				else
				{
					if (!DRStaticMethods.ControlOperations.HasWindowFocus(DRMountedDevicesForm.Handle))
					{
						DRMountedDevicesForm.BringToFront();
					}
					else
					{
						drToolStripMenuItemClassShowMountedDevices.Checked = false;
						DRMountedDevicesForm.Hide();
					}
				}
			}
			else
			{
				// Showing the window needs registry, hardware and environment privileges. A Cancel
				// leaves it hidden.
				var StartPrivilegedOperationSurfaceFormClass = new DRPrivilegedOperationSurfaceForm( this, DRDataStructures.PrivilegedCommandType.RegistryDataModification | (DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment), null);
				StartPrivilegedOperationSurfaceFormClass.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
				if (StartPrivilegedOperationSurfaceFormClass.DialogResult == DialogResult.Cancel)
				{
					return;
				}

				drToolStripMenuItemClassShowMountedDevices.Checked = true;
				// The list is rebuilt every time the window is shown, so it reflects the devices
				// mounted at that moment.
				this.DRMountedDevicesForm.BuildMountedDevicesList(true);
				this.DRMountedDevicesForm.Show();
			}
		}

		private void hardwareAssistantdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				// The Hardware Assistant control panel applet is started elevated, with no
				// arguments.
				DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Hardware Assistant", @"hdwwiz.cpl", string.Empty, null);
			}
			catch (Exception ex)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

				WriteMessageLog("Error: " + ex.ToString());

				var formDRException = new DRExceptionForm(this, ex, new StackTrace(true));
				formDRException.ShowDialog();
			}
		}

		private void showFilteredDevicesdrToolStripMenuItemClass_Click( object sender, EventArgs e)
		{
			// The filtered-devices form is created the first time it is needed. It borrows the
			// registry-button image from the mounted-devices form, so that form must already
			// exist.
			if (this.DRFilteredDevicesForm == null)
			{
				this.DRFilteredDevicesForm = new DRFilteredDevicesForm(this);
				this.DRFilteredDevicesForm.openSelecteddeviceRegistryKeydrButtonClass.Image = this.DRMountedDevicesForm.openRegistryHivedrButtonClass.Image;
			}

			// The same restore, bring-to-front and hide cycle as the mounted-devices window, with
			// the same privilege prompt before it is shown.
			if (this.DRFilteredDevicesForm.Visible)
			{
				if (this.DRFilteredDevicesForm.WindowState == FormWindowState.Minimized)
				{
					DRWin32API.User32API.ShowWindow( this.DRFilteredDevicesForm.Handle, DRWin32API.ShowWindowConstants.Restore);
				}
				else
				{
					if (!DRStaticMethods.ControlOperations.HasWindowFocus(this.DRFilteredDevicesForm.Handle))
					{
						this.DRFilteredDevicesForm.BringToFront();
					}
					else
					{
						this.showFilteredDevicesdrToolStripMenuItemClass.Checked = false;
						this.DRFilteredDevicesForm.Hide();
					}
				}
			}
			else
			{
				var StartPrivilegedOperationSurfaceFormClass = new DRPrivilegedOperationSurfaceForm( this, DRDataStructures.PrivilegedCommandType.RegistryDataModification | (DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment), null);
				StartPrivilegedOperationSurfaceFormClass.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
				if (StartPrivilegedOperationSurfaceFormClass.DialogResult == DialogResult.Cancel)
				{
					return;
				}

				this.showFilteredDevicesdrToolStripMenuItemClass.Checked = true;
				this.DRFilteredDevicesForm.Show();
			}
		}

		private void windowsCommandPromptdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				// An elevated command prompt is started with no arguments.
				DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Command Prompt", @"cmd.exe", string.Empty, null);
			}
			catch (Exception ex)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

				WriteMessageLog("Error: " + ex.ToString());

				var formDRException = new DRExceptionForm(this, ex, new StackTrace(true));
				formDRException.ShowDialog();
			}
		}

		internal void ShowWindowsRunDialog()
		{
			// Sending the call through PerformClick reuses the menu handler, including its error
			// reporting.
			windowsRunDialogdrToolStripMenuItemClass.PerformClick();
		}

		private void windowsRunDialogdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				// The shell Run dialog is owned by this window and shows the form's icon, an empty
				// working directory, and a title built from the assembly name and version.
				DRWin32API.Shell32API.SHRunDialog( this.Handle, base.Icon.Handle, string.Empty, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Execute Application ...", "Please enter the Applications Path here:", DRWin32API.RunDialogFlags.SHRD_DEFAULT);
			}
			catch (Exception ex)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

				WriteMessageLog("Error: " + ex.ToString());

				var formDRException = new DRExceptionForm(this, ex, new StackTrace(true));
				formDRException.ShowDialog();
			}
		}

		private void openDRExeFolderToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
                // Explorer opens with the application's own executable selected.
                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(DRStaticData.DeviceRemoverProcess.ExecutableFullPath);
			}
			catch (Exception ex)
			{
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

				WriteMessageLog("Error: " + ex.ToString());

				var formDRException = new DRExceptionForm(this, ex, new StackTrace(true));
				formDRException.ShowDialog();
			}
		}

		private void openDRLogfilesFolderdrToolStripMenuItemClass_Click( object sender, EventArgs e)
		{
			try
			{
				string StreamFolderPath = string.Empty;
				StreamFolderPath = DRStaticData.DeviceRemoverEnvironment.LogFileStream.StreamFileFolder;
				// Everything from the last directory separator on is cut off, so "C:\Logs\Session"
				// becomes "C:\Logs". With no separator, LastIndexOf gives -1, Substring throws,
				// and the catch below reports the error.
				StreamFolderPath = StreamFolderPath.Substring(0, StreamFolderPath.LastIndexOf(Path.DirectorySeparatorChar));

				DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException( StreamFolderPath);
			}
			catch (Exception ex)
			{
				DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

				WriteMessageLog("Error: " + ex.ToString());

				var formDRException = new DRExceptionForm(this, ex, new StackTrace(true));
				formDRException.ShowDialog();
			}
		}

	}

}
