/*
 * Prints the view on the selected tab, moves the main form to and from its notification-area icon,
 * toggles the performance-data window, and prepares the drivers-and-services context menu for the
 * selected row. Printing turns a tree or list into one text block held in CompleteViewToPrint and
 * copies it into SingleStringToPrint. The PrintPage handler then consumes SingleStringToPrint page
 * by page and refills it once the last page is done. Sending to the tray stores the window state
 * in the tray icon's Tag and restoring reads it back, so a restore needs an earlier send. The
 * menu-opening handler sets each item's enabled state, label and Tag from the selected row, the
 * service's live status and its start type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Printing;
using System.ServiceProcess;

using DeviceRemover.Globals;
using DeviceRemover.Forms;
using DeviceRemover.Classes;

namespace DeviceRemover.Forms {
	partial class DRMainForm {
		#region Private Methods
		/// <summary>
		/// Chooses what to print from the selected tab, and every branch follows the same order. It
		/// names the document, attaches it to the preview dialog and asks for a printer. On OK it
		/// builds the text under the working form, copies the printer settings over, closes the
		/// working form and offers a preview. If the preview is declined it prints at once; after a
		/// preview it prints only when that dialog returns OK. If none of the listed tabs is
		/// selected, nothing is printed.
		/// </summary>
		private void PrintCurrentView() {
			// Declared outside the try so the catch can close the working form if building the
			// text or printing throws.
			DRDRWorkingForm drDRWorkingForm = null;

			try {
				drDRWorkingForm = new DRDRWorkingForm(this);
				DRStaticData.DeviceRemoverEnvironment.IsAppEnvironmentExitNeeded = true;

				// The tree tab uses the tree-view text generator; every other tab uses the quoted
				// list generator with its own list view and heading.
				if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree) {
					printDocumentDeviceRemover.DocumentName = "Devices Tree on " + DRStaticData.WindowsEnvironment.MachineName;
					printPreviewDialogDeviceRemover.Document = printDocumentDeviceRemover;

					if (printDialogDeviceRemover.ShowDialog() == DialogResult.OK) {
						drDRWorkingForm.Show();

						drDRWorkingForm.ProgressBarMessage = "Generating Devices Tree Document, please wait ...";
						this.CompleteViewToPrint = DRStaticMethods.TreeViewOperations.GenerateDevicesTreeViewTextRepresentaton(drTreeViewDRAvailableDevicesTree, ref drDRWorkingForm);
						// Both fields get the same text. The page handler eats SingleStringToPrint
						// away and refills it from CompleteViewToPrint, so a preview followed by a
						// real print renders the full text both times.
						this.SingleStringToPrint = this.CompleteViewToPrint;
						// The chosen printer settings are copied only on the OK path, so a
						// cancelled print dialog leaves the document's printer as it was.
						printDocumentDeviceRemover.PrinterSettings = printDialogDeviceRemover.PrinterSettings;
						
						// Closed before the preview question, so the progress window is gone while
						// the user answers and the document prints.
						drDRWorkingForm.Close(true);
						if (DRMessageBoxClass.Show("Do you want to see a preview of the Document\nbefore it will be printed?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
							if (printPreviewDialogDeviceRemover.ShowDialog() == DialogResult.OK) {
								printDocumentDeviceRemover.Print();
							}
						} else {
							printDocumentDeviceRemover.Print();
						}
					}
				} else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList) {
					printPreviewDialogDeviceRemover.Document = printDocumentDeviceRemover;
					printDocumentDeviceRemover.DocumentName = "Devices List on " + DRStaticData.WindowsEnvironment.MachineName;

					if (printDialogDeviceRemover.ShowDialog() == DialogResult.OK) {
						drDRWorkingForm.Show();

						drDRWorkingForm.ProgressBarMessage = "Generating Devices List Document, please wait ...";
						// The last argument is the heading handed to the list generator; each list
						// tab passes its own.
						this.CompleteViewToPrint = DRStaticMethods.ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(drListViewDRAvailableDevicesList, ref drDRWorkingForm, "Details: Devices on System");
						this.SingleStringToPrint = this.CompleteViewToPrint;
						printDocumentDeviceRemover.PrinterSettings = printDialogDeviceRemover.PrinterSettings;

						drDRWorkingForm.Close(true);
						if (DRMessageBoxClass.Show("Do you want to see a preview of the Document\nbefore it will be printed?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
							if (printPreviewDialogDeviceRemover.ShowDialog() == DialogResult.OK) {
								printDocumentDeviceRemover.Print();
							}
						} else {
							printDocumentDeviceRemover.Print();
						}
					}
				} else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDriversAndServices) {
					// This branch and the ones below repeat the devices-list steps with a
					// different list view, document name and heading.
					printPreviewDialogDeviceRemover.Document = printDocumentDeviceRemover;
					printDocumentDeviceRemover.DocumentName = "Drivers/Services List on " + DRStaticData.WindowsEnvironment.MachineName;

					if (printDialogDeviceRemover.ShowDialog() == DialogResult.OK) {
						drDRWorkingForm.Show();

						drDRWorkingForm.ProgressBarMessage = "Generating Drivers/Services List Document, please wait ...";
						this.CompleteViewToPrint = DRStaticMethods.ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(drListViewExClassDriversAndServices, ref drDRWorkingForm, "Details: Drivers/Services on System");
						this.SingleStringToPrint = this.CompleteViewToPrint;
						printDocumentDeviceRemover.PrinterSettings = printDialogDeviceRemover.PrinterSettings;

						drDRWorkingForm.Close(true);
						if (DRMessageBoxClass.Show("Do you want to see a preview of the Document\nbefore it will be printed?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
							if (printPreviewDialogDeviceRemover.ShowDialog() == DialogResult.OK) {
								printDocumentDeviceRemover.Print();
							}
						} else {
							printDocumentDeviceRemover.Print();
						}
					}
				} else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageMemoryLoadedDrivers) {
					printPreviewDialogDeviceRemover.Document = printDocumentDeviceRemover;
					printDocumentDeviceRemover.DocumentName = "Loaded Memory Drivers List on " + DRStaticData.WindowsEnvironment.MachineName;

					if (printDialogDeviceRemover.ShowDialog() == DialogResult.OK) {
						drDRWorkingForm.Show();

						drDRWorkingForm.ProgressBarMessage = "Generating Loaded Memory Drivers List Document, please wait ...";
						this.CompleteViewToPrint = DRStaticMethods.ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(drListViewExClassInMemoryLoadedDrivers, ref drDRWorkingForm, "Details: Loaded Memory Drivers on System");
						this.SingleStringToPrint = this.CompleteViewToPrint;
						printDocumentDeviceRemover.PrinterSettings = printDialogDeviceRemover.PrinterSettings;

						drDRWorkingForm.Close(true);
						if (DRMessageBoxClass.Show("Do you want to see a preview of the Document\nbefore it will be printed?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
							if (printPreviewDialogDeviceRemover.ShowDialog() == DialogResult.OK) {
								printDocumentDeviceRemover.Print();
							}
						} else {
							printDocumentDeviceRemover.Print();
						}
					}
				} else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageSystemRunningProcesses) {
					printPreviewDialogDeviceRemover.Document = printDocumentDeviceRemover;
					printDocumentDeviceRemover.DocumentName = "System Running Processes List on " + DRStaticData.WindowsEnvironment.MachineName;

					if (printDialogDeviceRemover.ShowDialog() == DialogResult.OK) {
						drDRWorkingForm.Show();

						drDRWorkingForm.ProgressBarMessage = "Generating System Running Processes List Document, please wait ...";
						this.CompleteViewToPrint = DRStaticMethods.ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(drListViewExClassSystemRunningProcesses, ref drDRWorkingForm, "Details: System Running Processes on System");
						this.SingleStringToPrint = this.CompleteViewToPrint;
						printDocumentDeviceRemover.PrinterSettings = printDialogDeviceRemover.PrinterSettings;

						drDRWorkingForm.Close(true);
						if (DRMessageBoxClass.Show("Do you want to see a preview of the Document\nbefore it will be printed?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
							if (printPreviewDialogDeviceRemover.ShowDialog() == DialogResult.OK) {
								printDocumentDeviceRemover.Print();
							}
						} else {
							printDocumentDeviceRemover.Print();
						}
					}
				}
			}
			catch (Exception exc) {
				// The reference is still null only if the working form's constructor threw. It is
				// closed here too because an exception skips the Close call inside the branch.
				if (drDRWorkingForm != null) {
					drDRWorkingForm.Close(true);
				}
				DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
			}
		}

		/// <summary>
		/// Delegates to PrintCurrentView, so the printed content follows whichever tab is selected.
		/// </summary>
		private void PrintCurrentTree(DRTreeViewExClass dRTreeViewExClass) {
			PrintCurrentView();
		}
		
		/// <summary>
		/// The toolbar print button takes the same path as PrintCurrentTree.
		/// </summary>
		private void toolStripButtonPrintDevices_Click(object sender, EventArgs e) {
			PrintCurrentView();
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Runs the tray menu handler directly. That handler reads neither its sender nor its event
		/// arguments, so nulls are passed.
		/// </summary>
		public void SendMainFormToTray() {
			this.sendDeviceRemoverToTrayToolStripMenuItem_Click(null, null);
		}
		
		/// <summary>
		/// Restores through the show menu handler, which in turn simulates a left double-click on
		/// the tray icon.
		/// </summary>
		public void RestoreMainFormFromTray() {
			this.toolStripMenuItemDRCMShowDeviceRemover_Click(null, null);
		}
		#endregion

		#region Internal Events & Methods
		private void toolStripMenuItemDRCMShowDeviceRemover_Click(object sender, EventArgs e) {
			// The synthetic MouseEventArgs uses the left button because the double-click handler
			// ignores every other button.
			notifyIconDRTrayIcon_MouseDoubleClick(null, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
		}

		private void sendDeviceRemoverToTrayToolStripMenuItem_Click(object sender, EventArgs e) {
			// The check mark is flipped here and flipped back on restore, so it tracks whether the
			// form is currently in the tray.
			this.sendDeviceRemoverToTrayToolStripMenuItem.Checked = !this.sendDeviceRemoverToTrayToolStripMenuItem.Checked;
			// The current state must be saved before minimizing. Saving it afterwards would store
			// Minimized, and restore would bring back a minimized window.
			this.notifyIconDRTrayIcon.Tag = this.WindowState;
			this.WindowState = FormWindowState.Minimized;
			// With the form hidden and the icon shown, the icon's double-click or
			// RestoreMainFormFromTray brings the form back.
			this.Visible = false;
			notifyIconDRTrayIcon.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;
			this.notifyIconDRTrayIcon.Visible = true;
			this.WriteMessageLog("Application send to Tray ...");
		}

		/// <summary>
		/// Only a left double-click restores the form. The icon's Tag must already hold a
		/// FormWindowState saved by the send-to-tray handler, because the state cast below depends
		/// on it.
		/// </summary>
		private void notifyIconDRTrayIcon_MouseDoubleClick(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				// This flag is cleared whenever the form is restored from the icon.
				DRStaticData.DeviceRemoverEnvironment.StartApplicationInTrayMode = false;
				this.sendDeviceRemoverToTrayToolStripMenuItem.Checked = !this.sendDeviceRemoverToTrayToolStripMenuItem.Checked;
				this.Visible = true;
				// The form is made visible first and the saved state is then reapplied; for
				// example, a form sent to the tray while maximized comes back maximized.
				WindowState = (FormWindowState)this.notifyIconDRTrayIcon.Tag;
				this.notifyIconDRTrayIcon.Visible = false;
				this.WriteMessageLog("Application recovered from Tray ...");
			}
		}

		/// <summary>
		/// Called once per page for both preview and real printing. MeasureString reports how many
		/// characters of the remaining text fit in the margin box. DrawString draws the text
		/// clipped to that box, and those characters are then cut from the front.
		/// </summary>
		private void printDocumentDeviceRemover_PrintPage(object sender, PrintPageEventArgs e) {
			int characterCount;
			int lineCount;

			e.Graphics.MeasureString(this.SingleStringToPrint, this.Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out characterCount, out lineCount);
			e.Graphics.DrawString(this.SingleStringToPrint, this.Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
			// Example: with 5,000 characters of which 1,800 fit on the page, 3,200 remain and
			// another page is requested. When a page takes the rest, the length becomes 0 and
			// printing stops.
			this.SingleStringToPrint = this.SingleStringToPrint.Substring(characterCount);
			e.HasMorePages = (this.SingleStringToPrint.Length > 0);
			
			if (!e.HasMorePages) {
				// Refilled from CompleteViewToPrint after the last page, so the same document can
				// be rendered again, as happens when printing follows a preview.
				this.SingleStringToPrint = this.CompleteViewToPrint;
			}
	  
			// Processes pending window messages between pages so the form keeps repainting during
			// long jobs.
			Application.DoEvents();
		}
		
		/// <summary>
		/// There are three cases. If the window is visible but not focused, it is brought forward
		/// and stays checked. If it is visible and focused, it is hidden and unchecked. If it is
		/// hidden, it is shown and checked.
		/// </summary>
		private void showApplicationPerformanceDataToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.DRAppPerfDataForm.Visible) {
				if (!DRStaticMethods.ControlOperations.HasWindowFocus(this.DRAppPerfDataForm.Handle)) {
					this.DRAppPerfDataForm.BringToFront();
				} else {
					this.showApplicationPerformanceDataToolStripMenuItem.Checked = false;
					this.DRAppPerfDataForm.Hide();
				}
			} else {
				this.showApplicationPerformanceDataToolStripMenuItem.Checked = true;
				this.DRAppPerfDataForm.Show(false, false);
			}
		}
		#endregion
		
		#region Drivers and Services events & Methods 
		/// <summary>
		/// Runs each time the drivers-and-services menu opens and rebuilds it from the current
		/// selection. An empty list gets N/A labels and a disabled menu, and a list with no
		/// selection only disables the menu. A selected row gets labels, Tags and enabled states
		/// from its service. Any exception goes to the standard error dialog.
		/// </summary>
		private void drContextMenuStripClassDriversAndServices_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			try {
				// Convert.ToBoolean on the count is true for any nonzero count, so this entry is
				// enabled when at least one row is checked.
				this.checkedDriversAndServicesdrToolStripMenuItemClass.Enabled = Convert.ToBoolean(this.drListViewExClassDriversAndServices.CheckedItems.Count);
				
				// Every item is enabled first, and the selected service's state narrows this
				// further down.
				if (this.drListViewExClassDriversAndServices.Items.Count != 0) {
					this.drContextMenuStripClassDriversAndServices.Enabled = true;
					this.startToolStripMenuItem.Enabled = true;
					this.stopToolStripMenuItem.Enabled = true;
					this.continueToolStripMenuItem.Enabled = true;
					this.restartToolStripMenuItem.Enabled = true;
					this.pauseToolStripMenuItem.Enabled = true;
					this.propertiesToolStripMenuItem.Enabled = true;
					this.openRegistryEditorToolStripMenuItem.Enabled = true;
					this.drToolStripMenuItemClassSaveServiceInformation.Enabled = true;
					this.servicePropertydrToolStripMenuItemClass.Enabled = true;

					// Returning here skips the submenu rebuild at the end, so the copy and search
					// submenus keep whatever items they held last.
					if (this.drListViewExClassDriversAndServices.SelectedItems.Count == 0) {
						this.drContextMenuStripClassDriversAndServices.Enabled = false;
						return;
					} else {
						// Only the first selected row is used. The process id and binary path come
						// from sub-items looked up by key, and a non-numeric process id makes
						// Convert.ToInt32 throw into the outer catch.
						ListViewItem item = this.drListViewExClassDriversAndServices.SelectedItems[0];
						string serviceItemSubItemName = item.Text;
						string serviceItemSubItemDisplayName = item.SubItems[1].Text;
						Image serviceItemImage = item.ListView.SmallImageList.Images[item.ImageIndex];
						int serviceItemSubItemProcessId = Convert.ToInt32(item.SubItems["ServiceProcessId"].Text);
						string serviceItemSubItemPath = item.SubItems["ServiceFixedBinaryPath"].Text;
						// The controller for the row's service on the working machine is kept in
						// the menu Tag, and the process items' Tags pair it with the Process
						// below.
						ServiceController serviceController = new ServiceController(serviceItemSubItemName, DRStaticData.WindowsEnvironment.MachineName);

						this.drContextMenuStripClassDriversAndServices.Tag = serviceController;

						try {
							this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Enabled = true;
							this.drToolStripMenuItemClassGoToServiceProcess.Enabled = true;

							// Process ids -1, 0, 4 and 8 are not looked up. Both process items get
							// N/A labels and are disabled without calling GetProcessById.
							if (serviceItemSubItemProcessId == -1 || serviceItemSubItemProcessId == 0 || serviceItemSubItemProcessId == 4 || serviceItemSubItemProcessId == 8) {
								this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Text = "Terminate Process [N/A] for " + serviceController.ServiceName;
								this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag = null;
								this.drToolStripMenuItemClassGoToServiceProcess.Text = "Go to Process [N/A] " + serviceController.ServiceName;
								this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Enabled = false;
								this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag = null;
								this.drToolStripMenuItemClassGoToServiceProcess.Enabled = false;
								// The Enabled value set here for mark-for-deletion is replaced
								// further down by the binary-path check, whichever branch ran.
								this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.Enabled = false;
								this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.Tag = null;
							} else {
								// GetProcessById throws if the process has already exited; the
								// catch below then marks the process entries as N/A, disables them
								// and carries on with the rest of the setup.
								Process proc = Process.GetProcessById(serviceItemSubItemProcessId);
								// A label fragment such as "[name(1234)]", shared by both process
								// items.
								string processId = "[" + proc.ProcessName + "(" + serviceItemSubItemProcessId.ToString() + ")]";
								this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Text = "Terminate Process " + processId;
								this.drToolStripMenuItemClassGoToServiceProcess.Text = "Go to Process  " + processId;
								// Each process item's Tag holds the Process and the
								// ServiceController as a two-element object array.
								this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag = new object[] { proc, serviceController };
								this.drToolStripMenuItemClassGoToServiceProcess.Tag = new object[] { proc, serviceController };
							}

						} catch {
							// Reached when the process lookup throws. The N/A labels use the
							// service name taken from the row.
							this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Text = "Terminate Process [N/A] for " + serviceItemSubItemName;
							this.drToolStripMenuItemClassGoToServiceProcess.Text = "Go to Process [N/A] " + serviceItemSubItemName;
							this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Enabled = false;
							this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag = null;
							this.drToolStripMenuItemClassGoToServiceProcess.Enabled = false;
							this.drToolStripMenuItemClassGoToServiceProcess.Tag = null;
						}

						// Enabled only when the service's binary path exists on disk.
						this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.Enabled = DRStaticMethods.FileSystemOperations.FileSystemObjectExists(serviceItemSubItemPath);
						// Pause and Continue start from CanPauseAndContinue, Stop from CanStop,
						// and Restart copies Stop. The status checks below only switch these off,
						// except for Stop, which the disabled-or-pending branch may switch on.
						this.pauseToolStripMenuItem.Enabled = serviceController.CanPauseAndContinue;
						this.continueToolStripMenuItem.Enabled = this.pauseToolStripMenuItem.Enabled;
						this.stopToolStripMenuItem.Enabled = serviceController.CanStop;
						this.startToolStripMenuItem.Enabled = true;
						this.openRegistryKeyForToolStripMenuItem.Enabled = true;
						this.restartToolStripMenuItem.Enabled = this.stopToolStripMenuItem.Enabled;
						this.disableToolStripMenuItem.Enabled = true;
						this.enableToolStripMenuItem.Enabled = true;
						this.deleteToolStripMenuItem.Enabled = true;

						// A service that is running or starting cannot be started or continued.
						if (serviceController.Status == ServiceControllerStatus.Running || serviceController.Status == ServiceControllerStatus.StartPending) {
							this.startToolStripMenuItem.Enabled = false;
							this.continueToolStripMenuItem.Enabled = false;
						}

						// A paused service loses Pause, Start and Restart, and keeps Continue and
						// Stop if its capabilities allowed them.
						if (serviceController.Status == ServiceControllerStatus.Paused) {
							this.pauseToolStripMenuItem.Enabled = false;
							this.startToolStripMenuItem.Enabled = false;
							this.restartToolStripMenuItem.Enabled = false;
						}

						// The start type is read separately and compared with SERVICE_DISABLED.
						int serviceStartType = DRStaticMethods.ServiceOperations.GetServiceStartType(serviceController, DRStaticData.WindowsEnvironment.MachineName);
						string disabledOperationText = String.Empty;


						// For a disabled start type or any pending state, pause, continue, start
						// and restart are all switched off. Since the other tests are all pending
						// states, Stop can stay on here only for a disabled service that is still
						// Running or Paused.
						if ((serviceStartType == DRConstants.SERVICE_DISABLED) || 
							 (serviceController.Status == ServiceControllerStatus.ContinuePending) || 
							 (serviceController.Status == ServiceControllerStatus.PausePending) || 
							 (serviceController.Status == ServiceControllerStatus.StartPending) || 
							 (serviceController.Status == ServiceControllerStatus.StopPending)) {
							this.pauseToolStripMenuItem.Enabled = false;
							this.continueToolStripMenuItem.Enabled = false;

							if (serviceController.Status == ServiceControllerStatus.Running || serviceController.Status == ServiceControllerStatus.Paused) {
								this.stopToolStripMenuItem.Enabled = true;
							} else {
								this.stopToolStripMenuItem.Enabled = false;
							}

							this.startToolStripMenuItem.Enabled = false;
							this.restartToolStripMenuItem.Enabled = false;

							// A disabled service can only be enabled. Pending states just name
							// themselves in the label suffix and leave Enable and Disable
							// unchanged.
							if (serviceStartType == DRConstants.SERVICE_DISABLED) {
								disabledOperationText = " (Service is disabled)";
								this.enableToolStripMenuItem.Enabled = true;
								this.disableToolStripMenuItem.Enabled = false;
							} else {
								if (serviceController.Status == ServiceControllerStatus.ContinuePending) {
									disabledOperationText = " (Continue pending, no Operations available)";
								} else if (serviceController.Status == ServiceControllerStatus.PausePending) {
									disabledOperationText = " (Pause pending, no Operations available)";
								} else if (serviceController.Status == ServiceControllerStatus.StartPending) {
									disabledOperationText = " (Start pending, no Operations available)";
								} else if (serviceController.Status == ServiceControllerStatus.StopPending) {
									disabledOperationText = " (Stop pending, no Operations available)";
								}
							}
						} else {
							// Neither disabled nor pending: Enable is off and Disable keeps its
							// earlier true. Example: a running service with CanStop true and
							// CanPauseAndContinue false ends with Stop, Restart and Disable on,
							// and Start, Continue, Pause and Enable off.
							this.enableToolStripMenuItem.Enabled = false;
						}

						// Labels carry the service name, and the five control items also get the
						// suffix chosen above, for example "Start X (Service is disabled)". Each
						// item's Tag holds the bare service name.
						this.servicePropertydrToolStripMenuItemClass.Text = serviceItemSubItemName + " [" + serviceItemSubItemDisplayName + "]";
						this.servicePropertydrToolStripMenuItemClass.Image = serviceItemImage;
						this.servicePropertydrToolStripMenuItemClass.Tag = serviceItemSubItemName;
						this.startToolStripMenuItem.Text = "Start " + serviceItemSubItemName + disabledOperationText;
						this.startToolStripMenuItem.Tag = serviceItemSubItemName;
						this.stopToolStripMenuItem.Text = "Stop " + serviceItemSubItemName + disabledOperationText;
						this.stopToolStripMenuItem.Tag = serviceItemSubItemName;
						this.pauseToolStripMenuItem.Text = "Pause " + serviceItemSubItemName + disabledOperationText;
						this.pauseToolStripMenuItem.Tag = serviceItemSubItemName;
						this.continueToolStripMenuItem.Text = "Continue " + serviceItemSubItemName + disabledOperationText;
						this.continueToolStripMenuItem.Tag = serviceItemSubItemName;
						this.restartToolStripMenuItem.Text = "Restart " + serviceItemSubItemName + disabledOperationText;
						this.restartToolStripMenuItem.Tag = serviceItemSubItemName;
						this.propertiesToolStripMenuItem.Text = "Show Properties for " + serviceItemSubItemName;
						this.propertiesToolStripMenuItem.Tag = serviceItemSubItemName;
						this.openRegistryKeyForToolStripMenuItem.Text = "Open Registry Key for " + serviceItemSubItemName;
						this.openRegistryKeyForToolStripMenuItem.Tag = serviceItemSubItemName;
						this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Text = "Export Registry Data for " + serviceItemSubItemName;
						this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Tag = serviceItemSubItemName;
						this.drToolStripMenuItemClassSaveServiceInformation.Text = "Save Service Information for " + serviceItemSubItemName + " ...";
						this.drToolStripMenuItemClassSaveServiceInformation.Tag = serviceItemSubItemName;
						this.enableToolStripMenuItem.Text = "Enable " + serviceItemSubItemName;
						this.enableToolStripMenuItem.Tag = serviceItemSubItemName;
						this.disableToolStripMenuItem.Text = "Disable " + serviceItemSubItemName;
						this.disableToolStripMenuItem.Tag = serviceItemSubItemName;
						this.deleteToolStripMenuItem.Text = "Delete " + serviceItemSubItemName;
						this.deleteToolStripMenuItem.Tag = serviceItemSubItemName;
						this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Text = "Print " + serviceItemSubItemName + " Details ...";
						this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Tag = serviceItemSubItemName;
						this.backupBinaryFileForServicedrToolStripMenuItemClass.Text = "Backup Binary file for Service " + serviceItemSubItemName + " ...";
						this.backupBinaryFileForServicedrToolStripMenuItemClass.Tag = serviceItemSubItemName;
						this.openServiceOrDriverLocationdrToolStripMenuItemClass.Text = "Open Service Binary Location for: " + serviceItemSubItemName + " ...";
						this.openServiceOrDriverLocationdrToolStripMenuItemClass.Tag = serviceItemSubItemName;
						this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Text = "Show Registry Details for: " + serviceItemSubItemName + " ...";
						this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Tag = serviceItemSubItemName;
					}
				} else {
					// Empty list: the listed items get the N/A text and a null Tag so they keep no
					// service name from an earlier opening, and the menu is disabled.
					this.drContextMenuStripClassDriversAndServices.Tag = null;
					this.drContextMenuStripClassDriversAndServices.Enabled = false;
					this.startToolStripMenuItem.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.startToolStripMenuItem.Tag = null;
					this.servicePropertydrToolStripMenuItemClass.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.servicePropertydrToolStripMenuItemClass.Tag = null;
					this.stopToolStripMenuItem.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.stopToolStripMenuItem.Tag = null;
					this.pauseToolStripMenuItem.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.pauseToolStripMenuItem.Tag = null;
					this.continueToolStripMenuItem.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.continueToolStripMenuItem.Tag = null;
					this.restartToolStripMenuItem.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.restartToolStripMenuItem.Tag = null;
					this.propertiesToolStripMenuItem.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.propertiesToolStripMenuItem.Tag = null;
					this.openRegistryKeyForToolStripMenuItem.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.openRegistryKeyForToolStripMenuItem.Tag = null;
					this.drToolStripMenuItemClassSaveServiceInformation.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.drToolStripMenuItemClassSaveServiceInformation.Tag = null;
					this.enableToolStripMenuItem.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.enableToolStripMenuItem.Tag = null;
					this.disableToolStripMenuItem.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.disableToolStripMenuItem.Tag = null;
					this.deleteToolStripMenuItem.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.deleteToolStripMenuItem.Tag = null;
					this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Tag = null;
					this.backupBinaryFileForServicedrToolStripMenuItemClass.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.backupBinaryFileForServicedrToolStripMenuItemClass.Tag = null;
					this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag = null;
					this.openServiceOrDriverLocationdrToolStripMenuItemClass.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.openServiceOrDriverLocationdrToolStripMenuItemClass.Tag = null;
					this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Tag = null;
					this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
					this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Tag = null;
				}

				// The three property submenus are emptied on every opening that reaches this point
				// and refilled only when a row is selected.
				this.copyServiceOrDriverPropertyToolStripMenuItem.DropDownItems.Clear();
				this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.DropDownItems.Clear();
				this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.DropDownItems.Clear();

				if (this.drListViewExClassDriversAndServices.Items.Count != 0) {
					if (drListViewExClassDriversAndServices.SelectedItems.Count != 0) {
						// Each submenu is built from the first selected row with its own operation
						// kind: copy to clipboard, search in services and drivers, or search with
						// an online search engine.
						DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(copyServiceOrDriverPropertyToolStripMenuItem, drListViewExClassDriversAndServices.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard, null);
						DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(openSearchWithServiceOrDriverPropertyToolStripMenuItem, drListViewExClassDriversAndServices.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.OpenSearchInServicesAndDrivers, null);
						DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem, drListViewExClassDriversAndServices.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);
					}
				}
			} catch (Exception exc) {
				DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
			}
		}
		#endregion
	}
}
