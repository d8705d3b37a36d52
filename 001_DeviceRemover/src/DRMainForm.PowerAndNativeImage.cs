#region Using directives

using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;

#endregion

namespace DeviceRemover
{
    /// <summary>
    /// The Device Remover main GUI Form Implementation
    /// </summary>
    internal partial class DRMainForm : DRBaseForm
    {
        #region Operating System Toolbar Button / Context Menu Event Handlers

        /// <summary>
        /// Hibernates after the privilege prompt and a Yes/No confirmation whose default button is
        /// No, so pressing Enter does not suspend the machine by accident.
        /// </summary>
        private void hibernateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                /* BEGIN :: elevating process rights */
                DRPrivilegedOperationSurfaceForm privilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, null);

                // The privilege surface runs before the confirmation, so cancelling it ends the
                // handler without asking anything further and without touching power state.
                privilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

                if (privilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel) return;
                /* END :: elevating process rights */

                if (MessageBox.Show("Do you really want to Hibernate the System?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    WriteMessageLog("Hibernating the System ...");

                    // The first argument of SetSuspendState chooses hibernate (true) over sleep
                    // (false). The other two are passed as false, so the request is not forced and
                    // wake events stay enabled.
                    Boolean hibernationStatus = DRWin32API.PowerManagementAPI.SetSuspendState(true, false, false);

                    // The parameterless Win32Exception reads the thread's last Win32 error, so it
                    // must be built right after the failed native call. Any API call inserted
                    // before it could overwrite the error code and log the wrong reason.
                    if (!hibernationStatus) WriteMessageLog("Hibernation System Status: " + hibernationStatus.ToString() + ". Failed! Fail Reason: " + new Win32Exception().Message);
                    else WriteMessageLog("Hibernation System Status: " + hibernationStatus.ToString() + ". Success ...");
                }
            }
            catch (Exception exc)
            {
                // Every failure goes to three places: the debugger output, the message log and the
                // modal exception form with a source-line stack trace. Keep these steps together
                // so no channel misses an error.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm exceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Same flow as hibernate, but SetSuspendState is called with false, which requests
        /// standby/sleep instead.
        /// </summary>
        private void standbyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                /* BEGIN :: elevating process rights */
                DRPrivilegedOperationSurfaceForm privilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, null);

                privilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

                if (privilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel) return;
                /* END :: elevating process rights */

                if (MessageBox.Show("Do you really want to Suspend the System?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    WriteMessageLog("Suspending the System ...");

                    // The variable name is reused from the hibernate handler. Here the value
                    // reports the standby result.
                    Boolean hibernationStatus = DRWin32API.PowerManagementAPI.SetSuspendState(false, false, false);

                    // The last Win32 error is captured immediately after the call, for the same
                    // reason as in the hibernate handler.
                    if (!hibernationStatus) WriteMessageLog("Standby System Status: " + hibernationStatus.ToString() + ". Failed! Fail Reason: " + new Win32Exception().Message);
                    else WriteMessageLog("Standby System Status: " + hibernationStatus.ToString() + ". Success ...");
                }
            }
            catch (Exception exc)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm exceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Shared handler for every logoff/shutdown menu item. The item's Tag chooses the
        /// operation, so one method serves all of them.
        /// </summary>
        private void shutdownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /* BEGIN :: elevating process rights */
            DRPrivilegedOperationSurfaceForm privilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, null);

            privilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

            // Unlike the power handlers, the privilege prompt sits outside the try block. An
            // exception thrown while showing it is not caught by this handler.
            if (privilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel) return;
            /* END :: elevating process rights */

            String operationName;
            int windowsOperation;

            try
            {
                // Assigned before the switch because the compiler demands a definite value, even
                // though every non-returning case overwrites it.
                operationName = String.Empty;

                // Throws when sender is not a ToolStripMenuItem or when its Tag cannot be
                // converted to an integer. The catch below reports this like any other failure.
                windowsOperation = Convert.ToInt32(((ToolStripMenuItem)sender).Tag);

                // The accepted numbers are cast directly to DRWin32API.ExitWindows further down.
                // Each value left after the switch must therefore match a member of that enum, and
                // the menu item Tags must use the case values.
                switch (windowsOperation)
                {
                    case 0: operationName = " Logoff ";
                        break;
                    case 1: operationName = " Shutdown ";
                        break;
                    case 8: operationName = " Poweroff ";
                        break;
                    case 2: operationName = " Reboot ";
                        break;
                    case 40: operationName = " Reboot (Restarting Apps) ";
                        windowsOperation = 0x40;
                        break;
                    // Any Tag outside the listed cases stops the handler with a warning before any
                    // confirmation or system call happens.
                    default:
                        MessageBox.Show("Unknown Windows Shutdown Command issued!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                }

                // The operation names carry leading and trailing spaces so they read correctly
                // when spliced between the surrounding words of the prompt and the log lines.
                if (MessageBox.Show("Do you really want to" + operationName + "the System?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    WriteMessageLog(operationName + "the System ...");

                    // The shutdown reason is always the user-defined flag. The action itself comes
                    // only from the Tag value checked by the switch.
                    Boolean shutdownStatus = DRWin32API.User32API.ExitWindowsEx((DRWin32API.ExitWindows)windowsOperation, DRWin32API.ShutdownReason.FlagUserDefined);

                    // The last Win32 error is read right after ExitWindowsEx, before any other
                    // native call can replace it.
                    if (!shutdownStatus) WriteMessageLog("Operation System Status for \"" + operationName + "\" : " + shutdownStatus.ToString() + ". Failed! Fail Reason: " + new Win32Exception().Message);
                    else WriteMessageLog("Operation System Status for \"" + operationName + "\" : " + shutdownStatus.ToString() + ". Success ...");
                }
            }
            catch (Exception exc)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm exceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        #endregion

        #region Device Remover Logfile Archive Window Visibility Toggle and Related Methods

        /// <summary>
        /// Toggles visibility-state based menu item check-state and invokes either hide on, or bring to front depending on provided GUI formToToggle.Visible
        /// </summary>
        /// <param name="formToToggle">The GUI form to toggle</param>
        /// <param name="formMenuItem">The menu Form item in Menu, to toggle Check state</param>
        private void ToggleMenuFormViewAndMenuItem(DRBaseForm formToToggle, DRToolStripMenuItemClass formMenuItem)
        {
            // Three outcomes. A hidden form is shown and checked. A visible form without focus is
            // restored from minimized and brought to front, and stays checked. A visible, focused
            // form is hidden and unchecked. So a first click on a background window raises it, and
            // only a second click hides it.
            if (formToToggle.Visible) /* check if Form is Visible */
            {
                if (!DRStaticMethods.ControlOperations.HasWindowFocus(formToToggle.Handle))
                {
                    // BringToFront alone leaves a minimized window minimized, so the state is
                    // reset to Normal first.
                    if (formToToggle.WindowState == FormWindowState.Minimized)
                    {
                        formToToggle.WindowState = FormWindowState.Normal;
                    }

                    formToToggle.BringToFront();
                }
                else
                {
                    // The check mark changes before Hide/Show. This also raises the CheckedChanged
                    // handler that logs the new visibility.
                    formMenuItem.Checked = false;

                    /* toggle the state of the Window Visibility */
                    formToToggle.Hide();
                }
            }
            else /* Form is invisible */
            {
                formMenuItem.Checked = true;
                formToToggle.Show();
            }
        }

        /// <summary>
        /// Shows or hides Device Remover Logfiles Archive
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void deviceRemoverLogfilesArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /* toggle the state of the Device Remover Logfiles Archive Window Visibility */
            ToggleMenuFormViewAndMenuItem(DRLogfilesArchiveForm, deviceRemoverLogfilesArchiveToolStripMenuItem);
        }

        /// <summary>
        /// Checks whether Key-Sequences for Device Removal are requested
        /// </summary>
        /// <param name="sender">Source of the Event</param>
        /// <param name="e">Event Information</param>
        private void listViewDRAvailableDevices_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+Delete also satisfies the plain Delete test below, so the plain Delete
            // check only runs when the first one did not fire.
            if (e.KeyCode == Keys.Delete && e.Shift && e.Control && buttonRemoveAllChecked.Enabled)
            {
                buttonRemoveAllChecked.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete && buttonRemoveSelected.Enabled)
            {
                buttonRemoveSelected.PerformClick();
            }

            // Enter opens the device details through the context menu item, so the same enabling
            // rules apply as for a mouse click.
            if (e.KeyCode == Keys.Return) /* Enter Key-Press */
            {
                deviceDetailsToolStripMenuItem.PerformClick();
            }
        }

        /// <summary>
        /// Checks whether Key-Sequences for Device Removal are requested
        /// </summary>
        /// <param name="sender">Source of the Event</param>
        /// <param name="e">Event Information</param>
        private void treeViewDRDeviceTree_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key mapping as the list view handler, so both device views react identically.
            // Keep the two in step.
            if (e.KeyCode == Keys.Delete && e.Shift && e.Control && buttonRemoveAllChecked.Enabled)
            {
                buttonRemoveAllChecked.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete && buttonRemoveSelected.Enabled)
            {
                buttonRemoveSelected.PerformClick();
            }

            if (e.KeyCode == Keys.Return) /* Enter Key-Press */
            {
                deviceDetailsToolStripMenuItem.PerformClick();
            }
        }

        #endregion

        #region Device Remover Misc Methods and GUI Event-Handlers (special operations)

        /// <summary>
        /// Opens Windows Computer Management Console
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void computerManagementConsoleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The tool is started elevated. Errors from the launch are raised as exceptions
                // and handled by the catch below.
                DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Computer Management Console", "compmgmt.msc", String.Empty, null);
            }
            catch (Exception exc)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm exceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens Windows File Signatur Verifier
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void signatureVerifierToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // sigverif is also started elevated. Errors surface as exceptions to the catch.
                DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("File Signature Verifier", "sigverif.exe", String.Empty, null);
            }
            catch (Exception exc)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm exceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens Notepad, non-elevated if possible
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void openNotepadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Notepad is started from the Windows directory by full path, not by name lookup,
                // and without elevation where the helper can manage it.
                DRStaticMethods.ShellProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException(
                    "Notepad",
                    DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + "notepad.exe",
                    null,
                    null
                );
            }
            catch (Exception exc)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm exceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Writes a message about Changed Window Visibility-State to Messages
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void deviceRemoverLogfilesArchiveToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            WriteMessageLog("Changed Device Remover Logfiles Archive Window Visibility-State to: " + deviceRemoverLogfilesArchiveToolStripMenuItem.Checked.ToString());
        }

        /// <summary>
        /// Toggles the autoscroll check-state of the Messages window in Device Remover Main form
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void autoscrollMessagesWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item toggles its own check state by hand, so CheckOnClick must stay off on this
            // item or a click would flip it twice.
            autoscrollMessagesWindowToolStripMenuItem.Checked = !autoscrollMessagesWindowToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Sends Device Remover to Tray
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void sendDeviceRemoverToTrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark is flipped rather than set. The restore path is expected to flip it
            // back.
            sendDeviceRemoverToTrayToolStripMenuItem.Checked = !sendDeviceRemoverToTrayToolStripMenuItem.Checked;

            // The Tag keeps the window state from before minimizing, so restoring from the tray
            // can return to Normal or Maximized instead of always Normal.
            notifyIconDRTrayIcon.Tag = WindowState; /* storing old window state */

            /* minimize window */
            WindowState = FormWindowState.Minimized;
            // Hiding the form also removes it from the taskbar. From here the tray icon is the
            // only way back to the window.
            this.Visible = false;

            /* initialize tray icon visual interface */
            notifyIconDRTrayIcon.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;
            // The tray icon text is set before the icon is shown, so the tooltip is correct from
            // the first hover.
            notifyIconDRTrayIcon.Visible = true;

            WriteMessageLog("Application send to Tray ...");
        }

        /// <summary>
        /// Calls notifyIconDRTrayIcon_MouseDoubleClick to show the Device Remover window
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void toolStripMenuItemDRCMShowDeviceRemover_Click(object sender, EventArgs e)
        {
            // Reuses the double-click restore logic. The fabricated args report a left-button
            // click at the origin, and sender is null, so that handler must not depend on sender.
            notifyIconDRTrayIcon_MouseDoubleClick(null, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
        }

        /// <summary>
        /// Closes the Device Remover Form
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void toolStripMenuItemDRCMClose_Click(object sender, EventArgs e)
        {
            // Closing goes through the normal FormClosing path, so any shutdown logic attached to
            // the form still runs.
            this.Close();
        }

        /// <summary>
        /// Calls Hardware Detection button event
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void triggerHardwareDetectionDRCMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Null sender and args are passed, so the detection handler must not use them.
            buttonTriggerHWDetection_Click(null, null);
        }

        /// <summary>
        /// Generates Device Remover Native Application Image
        /// </summary>
        /// <param name="err">Exception out param (on failed Generation)</param>
        /// <returns>True on success (or up to date Native Image already exists), false on failure</returns>
        private Boolean GenerateNativeApplicationImage(ref Exception err)
        {
            // Returns true in two cases: a current native image already exists, or background
            // generation has been started. In the second case the return does not wait for ngen to
            // finish, and a failure inside the thread only reaches the message log.
            try
            {
                String windowsDirectory = DRStaticData.WindowsEnvironment.WindowsDirectory;

                // A missing Windows directory is turned into a FileNotFoundException. The outer
                // catch converts it into a false return with err set.
                if (!String.IsNullOrEmpty(windowsDirectory))
                {
                    try
                    {
                        String appFilename = DRStaticData.DeviceRemoverProcess.ExecutableFullPath;

                        WriteMessageLog("Checking whether Native Image needs to be generated ...");

                        // The up-to-date check uses the executable path and the running assembly
                        // version, so a new version always triggers regeneration.
                        if (DRStaticMethods.DeviceRemoverOperations.IsNativeImageAlreadyCreated(
                           appFilename,
                           System.Reflection.Assembly.GetExecutingAssembly().GetName().Version)
                           ) /* no need for a Native Image since an up to date one already exists - we return SUCCESS */
                        {
                            WriteMessageLog("No need to generate a Native Image, one up to date already exists ...");

                            return true;
                        }
                        else
                        {
                            // A foreground thread keeps the process alive until ngen and the
                            // registry update complete, even if the main form closes meanwhile.
                            Thread generatorThread = new Thread(NativeImageGeneratorThread);

                            generatorThread.IsBackground = false;

                            generatorThread.Start();
                        }
                    }
                    catch (Exception exc)
                    {
                        WriteMessageLog(exc.ToString());

                        err = exc;

                        return false;
                    }
                }
                else
                {
                    WriteMessageLog("Error: Could not find Windows Directory ...");

                    throw new FileNotFoundException("Error: Could not find Windows Directory ...");
                }

                // err is cleared only on this path. On the early true return above it keeps
                // whatever the caller passed in.
                err = null;

                return true;
            }
            catch (Exception exc)
            {
                err = exc;

                return false;
            }
        }

        /// <summary>
        /// Native Image Generator Thread
        /// </summary>
        private void NativeImageGeneratorThread()
        {
            // Runs on a worker thread. WriteMessageLog is called from here, so it must be callable
            // from a non-UI thread.
            try
            {
                String windowsDirectory = DRStaticData.WindowsEnvironment.WindowsDirectory;
                String appFilename      = DRStaticData.DeviceRemoverProcess.ExecutableFullPath;

                WriteMessageLog("Generating Native Image ...");

                using (Process generatorProcess = new Process())
                {
                    // The executable path is quoted when it contains spaces, so ngen receives it
                    // as a single argument.
                    generatorProcess.StartInfo.Arguments = "install " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(appFilename);
                    generatorProcess.StartInfo.CreateNoWindow = true;
                    generatorProcess.StartInfo.ErrorDialog = false;
                    // The ngen path is built from the Windows directory and the fixed framework
                    // folder name. If that folder is absent, Start throws and the catch logs the
                    // failure.
                    generatorProcess.StartInfo.FileName = windowsDirectory + Path.DirectorySeparatorChar + @"Microsoft.NET\Framework\v2.0.50727\ngen.exe";
                    generatorProcess.StartInfo.LoadUserProfile = true;
                    generatorProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    generatorProcess.StartInfo.UseShellExecute = false;

                    bool isWinVistaOrUpper = DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper();

                    // On Vista and later, ngen needs elevated rights, so the runas verb is set for
                    // that case only.
                    if (isWinVistaOrUpper) /* if running on Vista ngen requires privileged rights to operate which must be requested */
                    {
                        generatorProcess.StartInfo.UseShellExecute = true;
                        generatorProcess.StartInfo.Verb = "runas";
                    }

                    generatorProcess.Start();

                    // Blocks only this worker thread until ngen exits, so the registry is written
                    // after generation has ended. The ngen exit code is not checked.
                    generatorProcess.WaitForExit();
                }

                WriteMessageLog("Generating native Image ...done!");

                // The key is opened for writing under the current user's hive, named after the
                // assembly title. If the key does not exist, regKey is null and the write throws;
                // the catch then logs it.
                using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"Software" + Path.DirectorySeparatorChar + DRStaticData.DeviceRemoverInformation.AssemblyTitle, true)) /* open registry key with write access */
                {
                    // The flag is stored as a DWORD together with an upper-case MD5 of the
                    // executable, so later checks can tell whether the image matches the current
                    // binary.
                    regKey.SetValue("NativeImageGenerated", true, RegistryValueKind.DWord);
                    regKey.SetValue("AssemblyNGenMD5", DRStaticMethods.SecurityOperations.GetApplicationExeBinaryMD5Hash().ToUpperInvariant());
                    regKey.Flush();
                    regKey.Close();
                }
            }
            catch (Exception exc)
            {
                // Exceptions on this thread are only logged. Nothing reaches the caller, which has
                // already returned.
                WriteMessageLog(exc.ToString());
            }
        }

        /// <summary>
        /// Generates Native Applicaton Image, Administrator rights are required
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void generateNativeImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                /* BEGIN :: elevating process rights */
                DRPrivilegedOperationSurfaceForm privilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification |
                                                                                                                            DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification |
                                                                                                                            DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification
                                                                                                                           , null);

                // Generation touches system files and the application's own files and process, so
                // all three privilege kinds are requested together.
                privilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

                if (privilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel) return;
                /* END :: elevating process rights */

                Exception generatorEx = null;

                WriteMessageLog("The Device Remover Native Image Generation has been started ...");

                // A true result only means that generation has been started or was not needed. The
                // success box can appear while ngen is still running.
                if (GenerateNativeApplicationImage(ref generatorEx))
                {
                    WriteMessageLog("The Device Remover Native Image Generation has been finished ...");

                    MessageBox.Show("The Device Remover Native Image has been\nsuccessfully created on this System!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    WriteMessageLog("The Device Remover Native Image Generation failed ...");

                    // The collected exception is rethrown into the shared catch, so it is shown in
                    // the exception form like other errors.
                    throw generatorEx;
                }
            }
            catch (Exception exc)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm exceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Starts new Device Remover instance/process
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void startNewDeviceRemoverToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                /* BEGIN :: elevating process rights */
                DRPrivilegedOperationSurfaceForm privilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification |
                                                                                                                            DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification
                                                                                                                           , null);

                privilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

                if (privilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel) return;
                /* END :: elevating process rights */

                WriteMessageLog("Starting new Device Remover Instance ...");

                // The Process object is disposed at once. The new instance keeps running
                // independently, and this handler does not wait for it.
                using (Process p = Process.Start(DRStaticData.DeviceRemoverProcess.ExecutableFullPath)) { }

                WriteMessageLog("Starting new Device Remover Instance ... success.");
            }
            catch (Exception exc)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm exceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the Microsoft About dialog
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void aboutMicrosoftWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form's title, the assembly description and the form icon are passed to the
            // shell's About box. This needs this.Icon to be set.
            DRWin32API.Shell32API.ShellAbout(this.Handle, this.Text, DRStaticData.DeviceRemoverInformation.AssemblyDescription, this.Icon.Handle);
        }

        #endregion

        #region Device Handling Context Menu Item Methods and Click-Event Handler Methods

        /// <summary>
        /// Switches to Device Tree View and Jumps to selected Device
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void jumpToDeviceInTreeViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SelectedItems[0] throws when nothing is selected, and a null Tag throws on
            // DeviceInstanceID. Both cases end in the catch with a message box.
            try
            {
                /* retrieve selected deviceInstanceObject from list view */
                DRDataStructures.DeviceInstanceObject d = (DRDataStructures.DeviceInstanceObject)this.drListViewDRAvailableDevicesList.SelectedItems[0].Tag;

                /* find device in drtreeview */
                TreeNode treeNode = DRStaticMethods.TreeViewOperations.FindTreeNodeByInstanceId((TreeNode)this.drTreeViewDRAvailableDevicesTree.Nodes[0], d.DeviceInstanceID);

                /* check status of lookup */
                if (treeNode != null)
                {
                    /* switch to the tree page */
                    this.tabControlDRDevicesListAndTree.SelectedTab = this.tabPageDevicesTree;

                    /* select the according node in the treeview */
                    this.drTreeViewDRAvailableDevicesTree.SelectedNode = treeNode;

                    /* ensure visibility of the selected node */
                    treeNode.EnsureVisible();
                }
            }
            catch (Exception exc)
            {
                // This handler reports errors with a message box instead of the exception form, so
                // a failed jump stays lightweight.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                MessageBox.Show("Error while jumping to Device in Tree View: " + exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                WriteMessageLog("Error: " + exc.ToString());
            }
        }

        /// <summary>
        /// Switches to Device List View and Jumps to selected Device
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void jumpToDeviceInListViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Throws when no tree node is selected or its Tag is null. The catch reports this.
            try
            {
                /* retrieve selected deviceInstanceObject from tree view */
                DRDataStructures.DeviceInstanceObject d = (DRDataStructures.DeviceInstanceObject)this.drTreeViewDRAvailableDevicesTree.SelectedNode.Tag;

                /* find device in drlistview */
                foreach (ListViewItem lvi in this.drListViewDRAvailableDevicesList.Items)
                {
                    DRDataStructures.DeviceInstanceObject dio = (DRDataStructures.DeviceInstanceObject)lvi.Tag;

                    // Items without a device object, or items that are not device nodes, are
                    // skipped. Only device nodes with the same instance ID count as a match.
                    if (dio != null)
                    {
                        if (dio.IsDeviceNode && dio.DeviceInstanceID == d.DeviceInstanceID)
                        {
                            /* switch to the list view page */
                            this.tabControlDRDevicesListAndTree.SelectedTab = this.tabPageDevicesList;

                            /* select the according node in the listview */
                            lvi.Selected = true;

                            /* ensure visibility of the selected node */
                            lvi.EnsureVisible();

                            // Stops at the first match, so the "not found" message below only
                            // shows when the loop finds no matching item.
                            return;
                        }
                    }

                    // Pumps messages between items so the UI stays responsive during a long scan.
                    // Other handlers may run inside this loop.
                    Application.DoEvents();
                }

                MessageBox.Show("The Device could not be found in the List View.\nPleasereload the Devices List!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception exc)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                MessageBox.Show("Error while jumping to Device in List View: " + exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                WriteMessageLog("Error: " + exc.ToString());
            }
        }

        /// <summary>
        /// Enables selected Device
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void enableDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The enable and disable handlers differ only in wording and state flag. Validation of
            // the selected device is left to RequestDeviceStateModification.
            RequestDeviceStateModification("enable",
                                           "enabled",
                                           DRWin32API.DeviceStateFlags.DICS_ENABLE,
                                           GetSelectedDevice()
                                          );
        }

        /// <summary>
        /// Disables selected Device
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void disableDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RequestDeviceStateModification("disable",
                                           "disabled",
                                           DRWin32API.DeviceStateFlags.DICS_DISABLE,
                                           GetSelectedDevice()
                                          );
        }

        #endregion

        #region Device Remover Keyboard Shortcut Event Handlers

        /// <summary>
        /// Generic DRMainForm Keyboard Shortcut Event Handler
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Arguments</param>
        private void DRMainForm_KeyDown(object sender, KeyEventArgs e)
        {
            /* check for Ctrl + Shift + F9 pressed - unlock Implicit Debug features */
            if (e.Control && e.Shift && e.KeyCode == Keys.F9)
            {
                // Credentials are asked for only when the debug menu is being revealed. Hiding it
                // again with the same keys needs no prompt.
                if (!debugToolStripMenuItem.Visible) /* ask for credentials when we want to unlock it */
                {
                    /* BEGIN :: elevating process rights */
                    DRPrivilegedOperationSurfaceForm privilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.ProcessSecurityModification |
                                                                                                                                                DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification |
                                                                                                                                                DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification
                                                                                                                                               , null);

                    // true is passed here instead of the user setting, so this privilege prompt
                    // cannot be turned off by the user.
                    privilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(true);

                    if (privilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel) return;
                    /* END :: elevating process rights */

                    String password = DRStaticMethods.ControlOperations.DRInputBox("Please enter the Debug Menu Access Credentials here:", this.Text, String.Empty);

                    // The text entered must equal the assembly version string exactly. Any other
                    // input, including an empty one, leaves the menu hidden.
                    if (password != DRStaticData.DeviceRemoverInformation.AssemblyVersion)
                    {
                        MessageBox.Show("Sorry, wrong Password!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // Reached either after a successful unlock or when the menu was already visible,
                // so the same key combination toggles it both ways.
                debugToolStripMenuItem.Visible = !debugToolStripMenuItem.Visible;

                if (debugToolStripMenuItem.Visible)
                {
                    // The drop-down opens at once after unlocking, so the revealed menu can be
                    // seen immediately.
                    debugToolStripMenuItem.ShowDropDown();
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                /* Find Device/GUID or Driver/Service depending on currently selected tab */
                if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesList || this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesTree)
                {
                    // F2 searches according to the active tab. Device list and tree share one
                    // search; on any other tab nothing happens.
                    this.searchForDeviceToolStripMenuItem.PerformClick();
                }
                else if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDriversAndServices)
                {
                    this.drToolStripMenuItemClassFindServiceOrDriver.PerformClick();
                }
            }
        }

        /// <summary>
        /// Crashes the Device Remover process (Message Box Dialog, Win32 Debugger Detach and Generation of UBI; automatically invokes VS 8 .Net Debugger in Debug build or 3rd party registered with Windows)
        /// </summary>
        public void CrashDRApplicationRequest()
        {
            /* BEGIN :: elevating process rights */
            DRPrivilegedOperationSurfaceForm privilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification |
                                                                                                                         DRDataStructures.PrivilegedCommandType.DeviceRemoverDebugging
                                                                                                                        , null);

            // As with the debug unlock, the prompt is always shown regardless of the user setting.
            privilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(true);

            if (privilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel) return;
            /* END   :: elevating process rights */

            if (MessageBox.Show("Do you really want to Crash/Debug the Application?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                WriteMessageLog("Starting Device Remover native Debugging ...");

                // DebugBreak raises a breakpoint exception. Without a debugger attached, the
                // process goes to the system's unhandled-exception handling instead of returning
                // here.
                DRWin32API.Kernel32API.DebugBreak(); /* Trigger VS 8 Debugging/AEDebug Key/UBI here, if any Debugger attached */
            }
        }

        /// <summary>
        /// Crashes the Device Remover process (Message Box Dialog, Win32 Debugger Detach and Generation of UBI; automatically invokes VS 8 .Net Debugger in Debug build or 3rd party registered with Windows)
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Type</param>
        private void crashApplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Thin wrapper so the menu and other callers share the privilege check and
            // confirmation.
            CrashDRApplicationRequest();
        }

        #endregion

        #region Device Remover Misc Method and GUI Event-Handlers

        /// <summary>
        /// Makes sure the tool and its batch script exist next to the executable, then opens them
        /// in an elevated console window.
        /// </summary>
        private void restartsServiceControllingApplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                /* BEGIN :: elevating process rights */
                DRPrivilegedOperationSurfaceForm privilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification |
                                                                                                                            DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification
                                                                                                                           , null);

                privilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

                if (privilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel) return;
                /* END :: elevating process rights */

                /* BEGIN :: implement on-demand extraction of restarts tool and batch script */
                try
                {
                    // Extraction failures are only traced. A copy that is already on disk can
                    // still be launched. If neither exists, the launch or the script fails later.
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("restarts.exe", Properties.Resources.restarts_exe_gz, false);
                    // The last argument differs between the two files: false for the executable,
                    // true for the batch script.
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("restarts.bat", Properties.Resources.restarts_bat_gz, true);
                }
                catch (Exception exc)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                }
                /* END   :: implement on-demand extraction of restarts tool and batch script */

                /* BEGIN :: Launch restarts script on Disk Elevated */

                DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException(
                    "restarts - Service Controlling Application Console",
                    "cmd.exe",
                    " /K " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(Path.GetDirectoryName(DRStaticData.DeviceRemoverProcess.ExecutableFullPath) + Path.DirectorySeparatorChar + "restarts.bat"),
                    this.Icon                    
                );

                /* END   :: Launch restarts script on Disk Elevated */
            }
            catch (Exception exc)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm exceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        #endregion
    }
}
