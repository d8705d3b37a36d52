/*
 * Handles the main form's device-change logging, view toggles, startup finishing work, UI locking
 * and the rebuilding of its device, driver and process views. Window device-change messages are
 * turned into five-column rows in the device events log form, written to the message log as one
 * line and then passed on through u. The load handler closes the splash form and acts on
 * command-line switches and restart flags before it records startup timing. The rebuild methods
 * keep checked and selected driver rows across a refresh, and the class-image builder fills the
 * shared image list and the GUID-to-name table that the device views draw on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Globals.DRStaticMethods;
using DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover
{
    internal partial class DRMainForm : DRBaseForm
    {
        #region Device Change Handling
        // http://msdn.microsoft.com/en-us/library/aa363480(VS.85).aspx

        delegate void WindowsDeviceNotificationArrivedDelegate(WM_DEVICECHANGE_MESSAGES EventCode, Message msg); 
        #endregion Device Change Handling

        #region Main Application
        /// <summary>
        /// Every row it adds has five columns in the same order: the local time as item text, the
        /// message code, a device type, a location such as a port name or drive root, and a details
        /// string. Rows for messages outside the six listed event codes hold "N/A" in the last
        /// three columns.
        /// </summary>
        private void ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES DEVICECHANGE_MESSAGE, Message m)
        {
            ListViewItem DeviceEventItem = null;
            string DataDetails = string.Empty, DeviceName = string.Empty, DriveLetter = string.Empty;

            // Only these six wParam codes are read as carrying a DEV_BROADCAST_HDR at LParam. Any
            // other code takes the else branch, and LParam is never dereferenced for it.
            if ((m.WParam.ToInt32() == (int)WM_DEVICECHANGE_EVENTS.DBT_DEVICEARRIVAL) ||
                (m.WParam.ToInt32() == (int)WM_DEVICECHANGE_EVENTS.DBT_DEVICEQUERYREMOVE) ||
                (m.WParam.ToInt32() == (int)WM_DEVICECHANGE_EVENTS.DBT_DEVICEQUERYREMOVEFAILED) ||
                (m.WParam.ToInt32() == (int)WM_DEVICECHANGE_EVENTS.DBT_DEVICEREMOVECOMPLETE) ||
                (m.WParam.ToInt32() == (int)WM_DEVICECHANGE_EVENTS.DBT_DEVICEREMOVEPENDING) ||
                (m.WParam.ToInt32() == (int)WM_DEVICECHANGE_EVENTS.DBT_DEVICETYPESPECIFIC)) 
            {
                // The second argument of Items.Add is an image index, so completed removals show
                // image 2, the other listed events image 0, and unlisted messages image 1.
                if (m.WParam.ToInt32() == (int)WM_DEVICECHANGE_EVENTS.DBT_DEVICEREMOVECOMPLETE)
                {
                    DeviceEventItem = this.DRDeviceEventsLogForm.listViewDRDeviceEventsList.Items.Add(DateTime.Now.ToString(), 2);
                }
                else
                {
                    DeviceEventItem = this.DRDeviceEventsLogForm.listViewDRDeviceEventsList.Items.Add(DateTime.Now.ToString(), 0);
                }

                DeviceEventItem.SubItems.Add(DEVICECHANGE_MESSAGE.ToString());

                // The common header is read first only to learn the device type. Each case then
                // reads the larger structure for that type again from the same pointer.
                DEV_BROADCAST_HDR devBroadcastHdr = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                DataDetails = "N/A";

                // Each case adds exactly two sub-items, a device type and a location, so that the
                // details column added after the switch always lands fifth.
                switch (devBroadcastHdr.dbch_devicetype)
                {
                    case (DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_DEVICEINTERFACE):
                        DEV_BROADCAST_DEVICEINTERFACE drCurrentEventDeviceInterface = (DEV_BROADCAST_DEVICEINTERFACE)Marshal.PtrToStructure(
                            m.LParam, typeof(DEV_BROADCAST_DEVICEINTERFACE));

                        DeviceEventItem.SubItems.Add(drCurrentEventDeviceInterface.dbcc_devicetype.ToString());

                        // The interface name is converted from Unicode to ASCII, and it is kept in
                        // the item's Tag so the raw name can be reached without parsing the
                        // details text.
                        DeviceName = BinaryDataOperations.ConvertStringToStringEncoding(drCurrentEventDeviceInterface.dbcc_name1, Encoding.Unicode, Encoding.ASCII);
                        DeviceEventItem.Tag = DeviceName;

                        // The class GUID is cast to Guid so that it prints in the standard
                        // hyphenated form inside the braces.
                        DataDetails = "Device Interface Class Guid:{" + ((Guid)drCurrentEventDeviceInterface.dbcc_classguid).ToString() +
                        "}, Device Name:{" + DeviceName + "}";

                        DeviceEventItem.SubItems.Add("N/A");
                        break;

                    case (DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_HANDLE):
                        DEV_BROADCAST_HANDLE drCurrentEventDeviceHandle = (DEV_BROADCAST_HANDLE)Marshal.PtrToStructure(
                            m.LParam, typeof(DEV_BROADCAST_HANDLE));

                        DeviceEventItem.SubItems.Add(drCurrentEventDeviceHandle.dbch_devicetype.ToString());

                        DataDetails = "Device Handle:{" + drCurrentEventDeviceHandle.dbch_handle.ToString() + "}";
                        DeviceEventItem.SubItems.Add("N/A");
                        break;

                    case (DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_OEM):
                        DEV_BROADCAST_OEM drCurrentEventDeviceOem = (DEV_BROADCAST_OEM)Marshal.PtrToStructure(
                            m.LParam, typeof(DEV_BROADCAST_OEM));

                        DeviceEventItem.SubItems.Add(drCurrentEventDeviceOem.dbch_devicetype.ToString());

                        DataDetails = "Oem Identifier:{" + drCurrentEventDeviceOem.dbco_identifier.ToString() +
                            ", Oem Function Value:{" + drCurrentEventDeviceOem.dbco_suppfunc.ToString() + "}";

                        // OEM events have no name, so the location column is built from the OEM
                        // identifier instead.
                        DeviceEventItem.SubItems.Add("OEM Device " + drCurrentEventDeviceOem.dbco_identifier.ToString());
                        break;

                    case (DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_PORT):
                        DEV_BROADCAST_PORT devBroadcastPort = (DEV_BROADCAST_PORT)Marshal.PtrToStructure(
                            m.LParam, typeof(DEV_BROADCAST_PORT));

                        DeviceEventItem.SubItems.Add(devBroadcastPort.dbcp_devicetype.ToString());

                        // The port name serves both as the details text and as the location
                        // column.
                        DeviceName = devBroadcastPort.dbcp_name;
                        DataDetails = "Port Name:{" + DeviceName + "}";

                        DeviceEventItem.SubItems.Add(DeviceName);
                        break;

                    case (DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_VOLUME):
                        DEV_BROADCAST_VOLUME drCurrentEventDeviceVolume = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(
                            m.LParam, typeof(DEV_BROADCAST_VOLUME));

                        DeviceEventItem.SubItems.Add(drCurrentEventDeviceVolume.dbcv_devicetype.ToString());

                        // The volume's unit mask is mapped to a single drive letter, and that
                        // letter feeds both the details text and the location column.
                        DriveLetter = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.MapDriveBitMaskToLetter((int)drCurrentEventDeviceVolume.dbcv_unitmask).ToString();
                        DataDetails = "Volume Type:{" + drCurrentEventDeviceVolume.dbcv_flags.ToString() +
                            "}, Volume Letter:{" + DriveLetter + ":}";

                        // The location is written as a drive root, for example "E:" followed by
                        // the platform directory separator.
                        DeviceEventItem.SubItems.Add(DriveLetter + ":" + Path.DirectorySeparatorChar);
                        break;

                    // Any other header type still adds two placeholder columns, so the column
                    // count matches the other cases.
                    default:
                        DeviceEventItem.SubItems.Add("N/A");
                        DeviceEventItem.SubItems.Add("N/A");
                        DataDetails = "N/A";
                        break;
                }
                // DataDetails was set to "N/A" before the switch, so a case that fails to set it
                // still fills the fifth column.
                DeviceEventItem.SubItems.Add(DataDetails);
            }
            else
            {
                // Image index 1 marks messages whose LParam is not read at all.
                DeviceEventItem = this.DRDeviceEventsLogForm.listViewDRDeviceEventsList.Items.Add(DateTime.Now.ToString(), 1);
                DeviceEventItem.SubItems.Add(DEVICECHANGE_MESSAGE.ToString());
                DeviceEventItem.SubItems.Add("N/A");
                DeviceEventItem.SubItems.Add("N/A");
                DeviceEventItem.SubItems.Add("N/A");
            }

            // The new row is scrolled into view only while the log form's autoscroll menu item is
            // checked.
            if (this.DRDeviceEventsLogForm.autoscrollDeviceEventsToolStripMenuItem.Checked)
            {
                DeviceEventItem.EnsureVisible();
            }

            // Each column, item text included, is wrapped in double quotes and joined with no
            // separator. For example, the columns a, b, c, d, e produce the log text
            // "a""b""c""d""e".
            string TempEventsLog = string.Empty;
            foreach (ListViewItem.ListViewSubItem lvsi in DeviceEventItem.SubItems)
            {
                TempEventsLog += "\"" + lvsi.Text + "\"";
                // DoEvents lets pending window messages be processed between columns, so other
                // handlers can run before this method returns.
                Application.DoEvents();
            }
            WriteMessageLog(TempEventsLog);

            // The row is logged before u is invoked with the same message code and message, and
            // only when u is non-null.
            if (u != null)
            {
                u(DEVICECHANGE_MESSAGE, m);
            }
        }

        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The chained assignment flips TopMost first and then copies the new value into the
            // menu check, so the two cannot drift apart. The title only gains the " - [TOPMOST]"
            // suffix while the window is topmost.
            TopMost = this.topmostToolStripMenuItem.Checked = !TopMost;
            WriteMessageLog("Changed Window Topmost-State to: " + TopMost);

            if (TopMost)
            {
                this.Text = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion +
                    " on Machine: [" + DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName + "] - " +
                    DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyCopyright + " - [TOPMOST]";
                
            }
            else
            {
                this.Text = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion +
                    " on Machine: [" + DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName + "] - " +
                    DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyCopyright;
            }
        }

        private void gridlinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The chain is evaluated right to left: the menu item's negated check state becomes
            // the new value, and that same value is stored in every list's GridLines, so all seven
            // lists and the menu item always agree.
            this.drListViewDRAvailableDevicesList.GridLines = this.drListViewExClassDriversAndServices.GridLines = this.drListViewExClassInMemoryLoadedDrivers.GridLines =
            this.drListViewExClassSystemRunningProcesses.GridLines = this.drListViewExClassProcessLoadedModulesList.GridLines = this.drListViewExClassProcessOpenHandlesList.GridLines =
            this.drListViewExClassProcessServicesList.GridLines =
            this.gridlinesToolStripMenuItem.Checked = !this.gridlinesToolStripMenuItem.Checked;
            // Only the devices list's state is logged, and it holds the same value as the other
            // lists.
            WriteMessageLog("Changed Drives List Gridlines-State to: " + this.drListViewDRAvailableDevicesList.GridLines.ToString());
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Only the exact Ctrl+Shift combination calls DeviceRemoverCommands.BringUpFakeBSOD in
            // place of closing. Any other set of modifier keys, or none, closes the form.
            if (ModifierKeys == (Keys.Control | Keys.Shift))
            {
                DeviceRemoverOperations.DeviceRemoverCommands.BringUpFakeBSOD();
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Runs once the main form is ready. The order matters: the splash form is closed, the
        /// switches are handled, loaded assemblies are listed, the memory thread starts, the
        /// booting flag is cleared, restart prompts are shown, and startup timing is logged last.
        /// </summary>
        private void DRMainForm_Load(object sender, EventArgs e)
        {
            // FormCanBeClosed must be set before Close is called, since the splash form checks it
            // before it will close.
            drSplashForm.FormCanBeClosed = true;
            this.drSplashForm.Close();

            // GetConsoleWindow returns zero when the process has no console, and in that case
            // nothing is minimized.
            IntPtr hWndConsole = Kernel32API.GetConsoleWindow();
            if (hWndConsole != IntPtr.Zero)
            {
                User32API.ShowWindow(hWndConsole, ShowWindowConstants.Minimize);
            }

            bool CheckNewRelease = false;

            // The match is case-insensitive and looks at the whole command line, executable path
            // included. The switch forces a version check even when the configured startup check
            // is off.
            if (Environment.CommandLine.ToUpperInvariant().Contains("/CHECKFORNEWVERSION"))
            {
                CheckNewRelease = true;
            }
            else if(DeviceRemover.Globals.DRDataInstances.ApplicationConfiguration.CheckForNewDeviceRemoverReleasesOnStartup)
            {
                CheckNewRelease = true;
            }

            if (CheckNewRelease)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.CheckForNewDeviceRemoverVersion();
            }

            // On Windows 2000 only a warning is shown. On later systems, a restore point is
            // created once the privileged-operation dialog is accepted.
            if (Environment.CommandLine.ToUpperInvariant().Contains("/CREATESTARTUPSRP"))
            {
                if (DeviceRemover.Globals.DRStaticMethods.WindowsInformation.IsWindowsW2K())
                {
                    MessageBox.Show("You started the Application with the \"/CREATESTARTUPSRP\" Startup Command Line Parameter on a Windows 2000 based System. The Creation of Windows System Restore Points is ony supported on Windows NT-Based Versions above Windows 2000. If you want to Backup your System, please use the Windows Backup Tool or another reliable Windows Backup Software of your choice.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    DRPrivilegedOperationSurfaceForm DRPrivilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this,
                        PrivilegedCommandType.RegistryDataModification | PrivilegedCommandType.OperatingSystemFilesModification | PrivilegedCommandType.OperatingSystemEnvironment, null);
                    DRPrivilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

                    // Cancelling returns from the load handler at once, which skips the assembly
                    // listing, the memory thread, the booting flag reset, the restart prompts and
                    // the startup timing log.
                    if (DRPrivilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }

                    InitiateSystemRestorePointCreation(DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion +
                        " Automatic Application Startup Restore Point Creation", this, null, true);
                }
            }

            try
            {
                // The list of loaded assemblies goes to the console only, and any failure while
                // building it is ignored.
                Assembly[] AppAssemblies = AppDomain.CurrentDomain.GetAssemblies();
                string AssembliesRunning = string.Empty;

                foreach (Assembly ApplicationRunningAssembly in AppAssemblies)
                {
                    AssembliesRunning += "Assembly: " + ApplicationRunningAssembly.FullName + "\n";
                    Application.DoEvents();
                }

                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Application loaded Assemblies:\n\n" + AssembliesRunning + "\n");
            }
            catch (Exception)
            {
            }

            try
            {
                // IsBackground is false, so this thread keeps the process alive until
                // OptimizeApplicationMemoryLayoutThread returns, even after the main form closes.
                new Thread(new ThreadStart(DRStaticMethods.DebuggingOperations.OptimizeApplicationMemoryLayoutThread))
                {
                    IsBackground=false
                }.Start();
            }
            catch (Exception)
            {
            }

            // Booting is cleared only here, after the switches have been handled and the memory
            // thread has been started.
            DRStaticData.DeviceRemoverEnvironment.ApplicationIsBooting = false;

            // The nested ifs have no braces, so each prompt is shown only when its flag is set.
            // Button2, "No", is the default.
            if(DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.IsGlobalFlagSet(ApplicationGlobalFlags.DR_DEVICEREMOVER_MUST_BE_RESTARTED))
                if (MessageBox.Show("Important Device Remover Core Files have been modified and your Device Remover must be restarted to make it work correctly. Do you want to restart Device Remover now?", this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Answering Yes runs ApplicationShutdownAndCleanup and returns, so the
                    // operating-system restart prompt and the timing log are skipped.
                    ApplicationShutdownAndCleanup();
                    return;
                }

            if(DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.IsGlobalFlagSet(ApplicationGlobalFlags.DR_OPERATING_SYSTEM_MUST_BE_RESTARTED))
                if (MessageBox.Show("Important Device Remover Core Files have been modified and your Operating System must be restarted to make Device Remover work correctly. Do you want to restart your Windows now?", this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // A reboot is requested through ExitWindowsEx with a major-software reason.
                    // The handler still goes on to record the finish time.
                    User32API.ExitWindowsEx(ExitWindows.Reboot, ShutdownReason.MajorSoftware);
                }

            // The stopwatch is stopped here, so the elapsed time covers startup up to the end of
            // this handler, prompts and dialogs included.
            DRStaticData.DeviceRemoverDiagnostics.ApplicationStartupFinishTime = DateTime.Now;
            DRStaticData.DeviceRemoverDiagnostics.StartupStopwatch.Stop();
            WriteMessageLog("Application Startup initiated at: " + DRStaticData.DeviceRemoverDiagnostics.ApplicationStartupStartTime.ToString("T"));
            WriteMessageLog("Application Startup finished at: " + DRStaticData.DeviceRemoverDiagnostics.ApplicationStartupFinishTime.ToString("T"));
            WriteMessageLog("Time elapsed for Application Startup: " + DRStaticMethods.GlobalizationOperations.ReturnTimeSpanTimeInformationNoTicks(DRStaticData.DeviceRemoverDiagnostics.StartupStopwatch.Elapsed));
        }

        private void deviceEventsLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ToggleMenuFormViewAndMenuItem(this.DRDeviceEventsLogForm, this.deviceEventsLogToolStripMenuItem);
        }

        /// <summary>
        /// The WithThisLock argument is not read. The overload applies the full lock and then sets
        /// Enabled again, which the single-argument overload has already set to the same value.
        /// </summary>
        internal void LockUI(bool Lock, bool WithThisLock)
        {
            this.LockUI(Lock);
            this.Enabled = !Lock;
        }

        /// <summary>
        /// Disables every removal button and menu item at once, whatever the current selection. The
        /// Adjust methods called afterwards decide which ones to enable again.
        /// </summary>
        internal void LockDeletionControlsDirect()
        {
            this.buttonRemoveAllChecked.Enabled = false;
            this.buttonRemoveSelected.Enabled = false;
            this.removeAllCheckedToolStripMenuItem.Enabled = false;
            this.removeSelectedToolStripMenuItem.Enabled = false;
            this.removeAllCheckedToolStripMenuItem.Enabled = false;
            this.toolStripMenuItemRemoveDevice.Enabled = false;
        }

        /// <summary>
        /// Locking disables the device views, their buttons, this form and the auxiliary forms, and
        /// it also forbids application shutdown until the lock is released.
        /// </summary>
        internal void LockUI(bool Lock)
        {
            this.drTreeViewDRAvailableDevicesTree.Enabled = !Lock;
            this.drListViewDRAvailableDevicesList.Enabled = !Lock;
            this.buttonReloadDevicesList.Enabled = !Lock;
            this.drButtonClassCreateServiceEntry.Enabled = !Lock;
            this.buttonTriggerHWDetection.Enabled = !Lock;
            this.Enabled = !Lock;

            // The shutdown ban follows the lock, so it has to be released by a later LockUI(false)
            // call.
            DRStaticData.DeviceRemoverEnvironment.IsAppShutdownForbidden = Lock;

            // The first nine forms here are used without a null check. The forms after them are
            // updated only once they have been created.
            try
            {
                this.DRDeviceEventsLogForm.Enabled = !Lock;
                this.DRLogfilesArchiveForm.Enabled = !Lock;
                this.DRTranslateErrorMessageForm.Enabled = !Lock;
                this.DRSearchForDeviceForm.Enabled = !Lock;
                this.DRSearchForServiceOrDriver.Enabled = !Lock;
                this.DRMountedDevicesForm.Enabled = !Lock;
                this.DRWMIWQLQueryInterfaceForm.Enabled = !Lock;
                this.DRApplicationOptionsForm.Enabled = !Lock;
                this.DRWindowsResourceProtectionForm.Enabled = !Lock;

                if (this.DRBadBrokenFiltersForm != null)
                {
                    this.DRBadBrokenFiltersForm.Enabled = !Lock;
                }

                if (this.DRFilteredDevicesForm != null)
                {
                    this.DRFilteredDevicesForm.Enabled = !Lock;
                }

                if (this.DRMultipleServicesControlOperationUIForm != null)
                {
                    this.DRMultipleServicesControlOperationUIForm.Enabled = !Lock;
                }

                if (this.DRDeleteCheckedDevicesUIForm != null)
                {
                    this.DRDeleteCheckedDevicesUIForm.Enabled = !Lock;
                }

                if (this.DRPnPServicesManagerHardwareKeys != null)
                {
                    this.DRPnPServicesManagerHardwareKeys.Enabled = !Lock;
                }

                if (this.DRCurrentDevicesPowerStatesForm != null)
                {
                    this.DRCurrentDevicesPowerStatesForm.Enabled = !Lock;
                }
            }
            catch (Exception Error)
            {
                // When any auxiliary form throws, shutdown is allowed again even during a lock.
                // The controls set above keep their new state, and the forms not yet reached keep
                // their old one.
                DRStaticData.DeviceRemoverEnvironment.IsAppShutdownForbidden = false;
                DRStaticMethods.DebuggingOperations.OutputDebugStringError(Error.ToString());
            }
            
        }

        private void buttonReloadDevicesList_Click(object sender, EventArgs e)
        {
            this.BuildCurrentViewInformation();
        }

        /// <summary>
        /// Builds the Information in the currently active Tab
        /// </summary>
        public void BuildCurrentViewInformation()
        {
            // Only the selected tab is rebuilt, and when no listed tab is selected nothing
            // happens. Both device tabs run the same device build and differ only in which view's
            // deletion controls are adjusted afterwards.
            if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesTree)
            {
                // Removal controls are disabled before the rebuild so that they cannot act on
                // stale items while the list is filled.
                this.LockDeletionControlsDirect();
                this.BuildSystemHardwareDevicesList(true);
                this.AdjustTreeViewDeletionControlStates();
            }
            else if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesList)
            {
                this.LockDeletionControlsDirect();
                this.BuildSystemHardwareDevicesList(true);
                this.AdjustListViewDeletionControlStates();
            }
            else if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDriversAndServices)
            {
                // The other tabs pass null where RebuildDriversAndServicesList passes drdrwf.
                this.BuildServicesAndDriversList(true, null);
            }
            else if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageMemoryLoadedDrivers)
            {
                this.BuildInMemoryLoadedDriversList(true, null);
            }
            else if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageSystemProcessesAndHandles)
            {
                this.BuildSystemProcessesList(true, null);
            }
        }

        /// <summary>
        /// Progress is forwarded only while the splash form exists and is visible. After it closes,
        /// calls are dropped without any error.
        /// </summary>
        internal void ReportDRApplicationLoadingAndInitializationProgress(string ProgressMessage, int StepTo100Percent)
        {
            if (this.drSplashForm != null)
            {
                if (this.drSplashForm.Visible)
                {
                    this.drSplashForm.ReportProgress(ProgressMessage, StepTo100Percent);
                }
            }
        }

        /// <summary>
        /// Rebuilds the in-memory driver list and the services and drivers list, then restores the
        /// checked items and the single selected item of the services list by matching item text.
        /// </summary>
        internal void RebuildDriversAndServicesList()
        {
            try
            {
                // The property grid is cleared first so that it no longer shows an object from the
                // list that is about to be rebuilt.
                this.drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject = null;

                // A selection is remembered only when exactly one item is selected. With several
                // selected, none is restored.
                ListViewItem SelectedItem = null;
                if ((this.drListViewExClassDriversAndServices.Items.Count != 0) && (this.drListViewExClassDriversAndServices.SelectedItems.Count == 1))
                {
                    SelectedItem = this.drListViewExClassDriversAndServices.SelectedItems[0];
                }

                // Checked items are keyed by item text. Dictionary.Add throws on a repeated text,
                // and that exception reaches the catch below and shows the exception dialog.
                Dictionary<string, ListViewItem> CheckedList = new Dictionary<string, ListViewItem>();
                foreach (ListViewItem drdi in this.drListViewExClassDriversAndServices.Items)
                {
                    if (drdi.Checked)
                    {
                        CheckedList.Add(drdi.Text, drdi);
                    }

                    Application.DoEvents();
                }

                // The in-memory driver list is rebuilt before the services list, and both receive
                // the same drdrwf form for progress.
                this.BuildInMemoryLoadedDriversList(true, this.drdrwf);
                this.BuildServicesAndDriversList(true, this.drdrwf);

                foreach (KeyValuePair<string, ListViewItem> kvp in CheckedList)
                {
                    // This does a whole-text match from index 0 that ignores sub-items, so only
                    // the first item whose text matches is checked again.
                    ListViewItem lvi = DRStaticMethods.ListViewOperations.FindListViewItemByText(this.drListViewExClassDriversAndServices, kvp.Key);
                    
                    // An item whose text no longer appears after the rebuild simply stays
                    // unchecked.
                    if(lvi != null)
                    {
                        lvi.Checked = true;
                    }

                    Application.DoEvents();
                }

                // SelectedItem is the item from before the rebuild, and it is used here only for
                // its Text.
                if (SelectedItem != null)
                {
                    // The whole name is searched first; only without it are sub-items included, so
                    // a match in another column can then select a different row.
                    ListViewItem lvi = DRStaticMethods.ListViewOperations.FindListViewItemByText(this.drListViewExClassDriversAndServices, SelectedItem.Text) ?? this.drListViewExClassDriversAndServices.FindItemWithText(SelectedItem.Text, true, 0);

                    if (lvi != null)
                    {
                        lvi.Selected = true;
                        lvi.EnsureVisible();
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are written to the debug output and the message log, and then shown in a
                // modal exception dialog, so the caller never sees the exception.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + e.ToString() + "\n");
                this.WriteMessageLog("Error:" + e.ToString());
                Forms.DRExceptionForm ExceptionForm = new Forms.DRExceptionForm(this, e, new StackTrace(true));
                ExceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Fills imageListDRDeviceClassImages and SystemAllEnumeratedDeviceClasses from the device
        /// setup classes, keyed by class GUID string, and reports progress to drdrwf and to the
        /// splash form while either is visible. It returns true on success. err is set only when an
        /// exception is caught, not when the class query returns null.
        /// </summary>
        private bool BuildSystemHardwareDeviceClassesImagesList(ref Exception err, ref DRDRWorkingForm drdrwf)
        {
            Exception LocalError = null;

            try
            {
                List<DeviceSetupClassObject> alldsc = null;

                this.WriteMessageLog("Gathering Device Classes Information ...");
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLineNoWrap("Progress: ");

                if (drdrwf != null)
                {
                    if (drdrwf.Visible)
                    {
                        drdrwf.ProgressBarMessage = "Gathering Device Classes Information ...";
                        drdrwf.ProgressImage = SystemIcons.Information.ToBitmap();
                    }
                }

                if (this.drSplashForm != null)
                {
                    if (this.drSplashForm.Visible)
                    {
                        try
                        {
                            drSplashForm.ExtraProgressMessage = "Gathering Device Classes Information ...";
                            drSplashForm.ExtraProgressImage = SystemIcons.Information.ToBitmap();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // LocalError is filled by the query, and its message is logged when the list comes
                // back null.
                alldsc = DeviceOperations.GetFullDeviceSetupClassesInformationOnSystem(ref LocalError);

                if (alldsc == null)
                {
                    this.WriteMessageLog("CRITICAL: Could not build Device Classes Information List! Reason: " + LocalError.Message + " Failed in: " + new StackTrace().GetFrame(0).GetMethod().Name);
                    return false;
                }

                // The old tables are cleared only after the new data has arrived, so a failed
                // query leaves the previous contents in place.
                this.SystemAllEnumeratedDeviceSetupClassObjects.Clear();
                this.SystemAllEnumeratedDeviceClasses.Clear();

                // The image at index 0 is kept and re-added first under the machine name, so it
                // stays at index 0 after the clear. The list must hold at least one image
                // beforehand, or this line throws into the catch.
                Image MachineImage = this.imageListDRDeviceClassImages.Images[0];
                this.imageListDRDeviceClassImages.Images.Clear();
                this.imageListDRDeviceClassImages.Images.Add(DRStaticData.WindowsEnvironment.MachineName, MachineImage);
                this.SystemAllEnumeratedDeviceSetupClassObjects = alldsc;
                
                foreach (DeviceSetupClassObject dsc in alldsc)
                {
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(".");

                    // Classes that share a GUID get one image, taken from the first of them.
                    if (!this.imageListDRDeviceClassImages.Images.ContainsKey(dsc.DeviceClassGuid.ToString()))
                    {
                        this.imageListDRDeviceClassImages.Images.Add(dsc.DeviceClassGuid.ToString(), dsc.DeviceClassIcon.ToBitmap());
                    }

                    // For a repeated GUID the first class name is kept and later names are
                    // ignored.
                    if (!this.SystemAllEnumeratedDeviceClasses.ContainsKey(dsc.DeviceClassGuid.ToString()))
                    {
                        this.SystemAllEnumeratedDeviceClasses.Add(dsc.DeviceClassGuid.ToString(), dsc.DeviceClassName);
                    }

                    Application.DoEvents();

                    if (drdrwf != null)
                    {
                        if (drdrwf.Visible)
                        {
                            drdrwf.ProgressBarMessage = "Device Class: " + dsc.DeviceClassName + "::" + dsc.DeviceClassGuid.ToString();
                            // The progress image is looked up by the GUID key that was added just
                            // above.
                            drdrwf.ProgressImage = this.imageListDRDeviceClassImages.Images[dsc.DeviceClassGuid.ToString()];
                        }
                    }

                    if (this.drSplashForm != null)
                    {
                        if (this.drSplashForm.Visible)
                        {
                            try
                            {
                                drSplashForm.ExtraProgressMessage = "Class: " + dsc.DeviceClassName;

                                // When the image lookup or the assignment throws, a question-mark
                                // icon is shown instead, and the outer try ignores any other
                                // splash failure.
                                try
                                {
                                    drSplashForm.ExtraProgressImage = this.imageListDRDeviceClassImages.Images[dsc.DeviceClassGuid.ToString()];
                                }
                                catch (Exception)
                                {
                                    drSplashForm.ExtraProgressImage = SystemIcons.Question.ToBitmap();
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                DRStaticMethods.DeviceRemoverOperations.ConsoleWrite("... finished!\n");
                // The total is the image count, which includes the machine image, so 40 distinct
                // class GUIDs are reported as 41.
                this.WriteMessageLog("Gathering Device Classes Information ... ...success. Total Device Classes examined: " + this.imageListDRDeviceClassImages.Images.Count.ToString());
                return true;
            }
            catch (Exception Error)
            {
                // Besides logging and showing the dialog, the caught exception is handed back
                // through err, and the method returns false.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + Error.ToString() + "\n");
                this.WriteMessageLog("Error. Reason: " + Error.Message);
                err = Error;
                Forms.DRExceptionForm ExceptionForm = new Forms.DRExceptionForm(this, Error, new StackTrace(true));
                ExceptionForm.ShowDialog();
                return false;
            }
        }
        #endregion Main Application
    }
}
