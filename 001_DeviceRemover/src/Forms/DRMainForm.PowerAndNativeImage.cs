#region Application Code Declaration

using System; using System.Collections; using System.Collections.Generic; using System.Configuration; using System.Data; using System.Drawing; using System.Drawing.Imaging; using System.IO; using System.Diagnostics; using System.Linq; using System.ComponentModel; using System.Reflection; using System.Runtime.InteropServices; using System.Runtime.Serialization; using System.Security; using System.Security.Principal; using System.Text; using System.Text.RegularExpressions; using System.Threading; using System.Web; using System.Windows.Forms; using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using DeviceRemover.Properties;    /// For Resources ...
using DeviceRemover.Globals;       /// For Global Structures, Constants and DataTypes ...
using DeviceRemover.Classes;       /// For special Classes ...
using Message = System.Windows.Forms.Message;

using DRStaticMethods                  = DeviceRemover.Globals.DRStaticMethods;
using DRStaticData                     = DeviceRemover.Globals.DRStaticData;
using DeviceRemoverOperations          = DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations;
using DeviceOperations                 = DeviceRemover.Globals.DRStaticMethods.DeviceOperations;
using ProcessOperations                = DeviceRemover.Globals.DRStaticMethods.ProcessOperations;
using FileSystemOperations             = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations;
using OperatingSystemOperations        = DeviceRemover.Globals.DRStaticMethods.OperatingSystemOperations;
using ControlOperations                = DeviceRemover.Globals.DRStaticMethods.ControlOperations;
using DeviceInstanceObject             = DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject;
using DevicesViewBuildingMode          = DeviceRemover.Globals.DRDataStructures.DevicesViewBuildingMode;
using PrivilegedCommandType            = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType;
using TriStateResult                   = DeviceRemover.Globals.DRDataStructures.TriStateResult;
using DeviceStateFlags                 = DeviceRemover.Globals.DRWin32API.DeviceStateFlags;
using DeviceInstanceStatusFlags        = DeviceRemover.Globals.DRWin32API.DeviceInstanceStatusFlags;
using ConfigurationManagerStatusCodes  = DeviceRemover.Globals.DRWin32API.ConfigurationManagerStatusCodes;
using DeviceInstanceProblems           = DeviceRemover.Globals.DRWin32API.DeviceInstanceProblems;
using BeepType                         = DeviceRemover.Globals.DRWin32API.BeepType;
using ShutdownReason                   = DeviceRemover.Globals.DRWin32API.ShutdownReason;
using ShowWindowConstants              = DeviceRemover.Globals.DRWin32API.ShowWindowConstants;
using PNP_VETO_TYPE                    = DeviceRemover.Globals.DRWin32API.PNP_VETO_TYPE;
using HardwareEnumerationKind          = DeviceRemover.Globals.DRWin32API.HardwareEnumerationKind;
using HardwareScanningKind             = DeviceRemover.Globals.DRWin32API.HardwareScanningKind;

#endregion

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Members joined from the older copy of the main form: the handlers that the designer wires, the hardware
    /// re-scan, the native image generation and the file-system Control Panel listing.
    /// </summary>
    internal sealed partial class DRMainForm : DRBaseForm
    {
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
        private void SystemPowerModeChangerToolStripMenuItem_Click(object sender, EventArgs e)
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
                // Each case value here must therefore match a member of that enum, and the menu
                // item Tags must use the same values.
                switch (windowsOperation)
                {
                    case (int)DRWin32API.ExitWindows.LogOff: operationName = " Logoff ";
                        break;
                    case (int)DRWin32API.ExitWindows.ShutDown: operationName = " Shutdown ";
                        break;
                    case (int)DRWin32API.ExitWindows.PowerOff: operationName = " Poweroff ";
                        break;
                    case (int)DRWin32API.ExitWindows.Reboot: operationName = " Reboot ";
                        break;
                    case (int)DRWin32API.ExitWindows.RestartApps: operationName = " Reboot (Restarting Apps) ";
                        break;
                    case 4194305: operationName = " Hybrid Shutdown ";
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
        private void drListViewDRAvailableDevices_KeyDown(object sender, KeyEventArgs e)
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
        private void drTreeViewDRDeviceTree_KeyDown(object sender, KeyEventArgs e)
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
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Computer Management Console", "compmgmt.msc", String.Empty, null);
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
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("File Signature Verifier", "sigverif.exe", String.Empty, null);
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
                DRStaticMethods.ProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException(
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

                        // The up-to-date check compares the native image with the running executable, so a new version
                        // always triggers regeneration.
                        if (DRStaticMethods.DeviceRemoverOperations.IsDeviceRemoverNativeImageGenerated() == TriStateResult.True) /* no need for a Native Image since an up to date one already exists - we return SUCCESS */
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

        internal void BuildWindowsControlPanelMenuEntriesWithFileSystem()
        {
            try
            {
                //1. Find out default Control Panel add-in application icon
                System.Drawing.Icon cplAddInPluginFileIcon = null;
                cplAddInPluginFileIcon = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.GetIconFromBinaryFileImage(DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemDirectory + System.IO.Path.DirectorySeparatorChar + "appwiz.cpl", true);
                if (cplAddInPluginFileIcon == null)
                {
                    cplAddInPluginFileIcon = System.Drawing.SystemIcons.WinLogo;
                }
                //2. Create a [Key,Value] pair collection of these CPLs
                System.Collections.Generic.Dictionary<string, string> ControlPanelItems = new System.Collections.Generic.Dictionary<string, string>();
                windowsControlPanelApplicationsToolStripMenuItem.DropDownItems.Clear();

                //Add first CPLs from the filesystem
                string[] DirectoryCPLS = System.IO.Directory.GetFiles(DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemDirectory + System.IO.Path.DirectorySeparatorChar, "*.cpl", System.IO.SearchOption.TopDirectoryOnly);
                foreach (string DirectoryCPLPath in DirectoryCPLS)
                {
                    // Keys are full file paths; Directory.GetFiles returns no duplicates, so Add
                    // cannot throw in this loop. The registry entries are merged in afterwards
                    // through AddStringToStringDictionary.
                    ControlPanelItems.Add(DirectoryCPLPath, DirectoryCPLPath);
                }
                //Add last(and more complete) CPLs from the registry (First by Value, then by Name)
                Microsoft.Win32.RegistryKey rkCPLPluginsByValue = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Control Panel\Cpls", false /* readonly */);
                if (rkCPLPluginsByValue != null)
                    AddCPLDataToStringCollectionByValue(ref ControlPanelItems, rkCPLPluginsByValue);

                Microsoft.Win32.RegistryKey rkDriverSignatureGroups = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Control Panel\Extended Properties", false /* readonly */);
                if (rkDriverSignatureGroups != null)
                {
                    string[] CPLSubkeyNames = rkDriverSignatureGroups.GetSubKeyNames();
                    foreach (string CPLSubkeyName in CPLSubkeyNames)
                    {
                        Microsoft.Win32.RegistryKey rkSubKey = rkDriverSignatureGroups.OpenSubKey(CPLSubkeyName, false);
                        if (rkSubKey != null)
                            AddCPLDataToStringCollectionByName(ref ControlPanelItems, rkSubKey);
                        // Close is called even when OpenSubKey returned null, which would throw
                        // and abandon the rest of the menu build into the catch below.
                        rkSubKey.Close();
                    }
                }
                //Close main CPL keys now
                if (rkDriverSignatureGroups != null)
                {
                    rkDriverSignatureGroups.Close();
                }
                if (rkCPLPluginsByValue != null)
                {
                    rkCPLPluginsByValue.Close();
                }

                string CPLFilePath;

                // The menu item name is the path with its parameters removed, and ContainsKey
                // checks those names, so each .cpl file gets exactly one menu entry no matter how
                // many registry variants point at it.
                foreach (System.Collections.Generic.KeyValuePair<string, string> KVP in ControlPanelItems)
                {
                    CPLFilePath = GetCPLFilePathOnlyWithoutParameters(KVP.Value);
                    if (!windowsControlPanelApplicationsToolStripMenuItem.DropDownItems.ContainsKey(CPLFilePath))
                    {
                        //3. Find out details about this .CPL Plugin
                        FileVersionInfo CPLFileVersionInfo = FileVersionInfo.GetVersionInfo(CPLFilePath);
                        FileInfo CPLFileInformation = new FileInfo(CPLFilePath);
                        //Create a tool strip menu item
                        DeviceRemover.Classes.DRToolStripMenuItemClass CPLItemToStripMenu = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                        CPLItemToStripMenu.Name = CPLFilePath;
                        CPLItemToStripMenu.Tag = (new object[] { CPLFileVersionInfo, CPLFileInformation });
                        // FileDescription can be null or empty for files without version
                        // resources; the menu item then shows no text.
                        CPLItemToStripMenu.Text = CPLFileVersionInfo.FileDescription;
                        CPLItemToStripMenu.ToolTipText = DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectProperties(CPLFileVersionInfo, true, null);
                        System.Exception LastException = null;
                        System.Drawing.Icon CPLAddInPluginFileIconByFile = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.GetAppFirstIconForBinaryFile(CPLFilePath, ref LastException);
                        if (CPLAddInPluginFileIconByFile != null)
                            CPLItemToStripMenu.Image = CPLAddInPluginFileIconByFile.ToBitmap();
                        else
                            CPLItemToStripMenu.Image = cplAddInPluginFileIcon.ToBitmap();
                        CPLItemToStripMenu.Click += new EventHandler(CPItem_Click);
                        windowsControlPanelApplicationsToolStripMenuItem.DropDownItems.Add(CPLItemToStripMenu);
                    }
                }
                // The count tested is that of the gathered paths, not of the menu items created;
                // the two differ only when entries share a file path.
                if (ControlPanelItems.Count != 0)
                {
                    windowsControlPanelApplicationsToolStripMenuItem.Image = cplAddInPluginFileIcon.ToBitmap();
                }
                else
                {
                    windowsControlPanelApplicationsToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.Message);
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Here the value names themselves are the file paths (used for the Extended Properties
        /// subkeys); AddCPLDataToStringCollectionByValue below reads the value data instead.
        /// </summary>
        private void AddCPLDataToStringCollectionByName(ref System.Collections.Generic.Dictionary<string, string> ControlPanelItems, Microsoft.Win32.RegistryKey rkTargetKey)
        {
            string[] CPLFilesByValueName = rkTargetKey.GetValueNames();
            string ValueCPLFile;
            string ValueCPLFileOnly;
            foreach (string ValueCPLValue in CPLFilesByValueName)
            {
                ValueCPLFile = DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.ExpandEnvironmentVariablesInString(ValueCPLValue);
                ValueCPLFileOnly = GetCPLFilePathOnlyWithoutParameters(ValueCPLFile);
                // Only value names that expand to an existing .cpl file are kept; any text after a
                // comma is ignored for the extension and existence check.
                if (System.IO.Path.GetExtension(ValueCPLFileOnly).ToUpperInvariant() == ".CPL" && System.IO.File.Exists(ValueCPLFileOnly))
                {
                    DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.AddStringToStringDictionary(ref ControlPanelItems, ValueCPLFile, ValueCPLFile);
                }
            }
        }

        private string GetCPLFilePathOnlyWithoutParameters(string CPLFile)
        {
            try
            {
                if (CPLFile.Contains(","))
                {
                    return CPLFile.Substring(0, CPLFile.IndexOf(",")).Trim();
                }
                return CPLFile;
            }
            catch (Exception)
            {
                return CPLFile;
            }
        }

        private void AddCPLDataToStringCollectionByValue(ref System.Collections.Generic.Dictionary<string, string> ControlPanelItems, Microsoft.Win32.RegistryKey rkTargetKey)
        {
            string[] CPLFilesByValueName = rkTargetKey.GetValueNames();
            string ValueCPLFile;
            string ValueCPLFileOnly;
            foreach (string ValueCPLValue in CPLFilesByValueName)
            {
                // A value that is missing in the registry is read as an empty string, whose
                // extension is not ".CPL", so it is skipped.
                ValueCPLFile = DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.ExpandEnvironmentVariablesInString(rkTargetKey.GetValue(ValueCPLValue, string.Empty).ToString());
                ValueCPLFileOnly = GetCPLFilePathOnlyWithoutParameters(ValueCPLFile);
                if (System.IO.Path.GetExtension(ValueCPLFileOnly).ToUpperInvariant() == ".CPL" && System.IO.File.Exists(ValueCPLFileOnly))
                {
                    DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.AddStringToStringDictionary(ref ControlPanelItems, ValueCPLFile, ValueCPLFile);
                }
            }
        }

        private void CPItem_Click(object sender, EventArgs e)
        {
            try
            {
                DeviceRemover.Classes.DRToolStripMenuItemClass tsItem = (DeviceRemover.Classes.DRToolStripMenuItemClass)sender;
                // The Tag layout, {FileVersionInfo, FileInfo}, is the one set in
                // BuildWindowsControlPanelMenuEntries; both places must stay in the same order.
                object[] CPLData = (object[])tsItem.Tag;
                System.Diagnostics.FileVersionInfo CPLFileVersionInfo = (System.Diagnostics.FileVersionInfo)CPLData[0];
                System.IO.FileInfo CPLFileInformation = (System.IO.FileInfo)CPLData[1];
                DeviceRemover.Globals.DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(CPLFileVersionInfo.FileDescription, CPLFileInformation.FullName, string.Empty, null);
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        private void triggerHardwareDetectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonTriggerHWDetection.PerformClick();
        }

        private void buttonTriggerHWDetection_Click(object sender, EventArgs e)
        {
            DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm PrivilegedForm = new DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm(this, PrivilegedCommandType.SystemHardwareEnvironment | PrivilegedCommandType.OperatingSystemEnvironment, null);
            PrivilegedForm.ShowPrivilegedOperationDialog(DeviceRemover.Globals.DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
            // Cancelling the privileged-operation dialog stops here, before any rescan starts.
            if (PrivilegedForm.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            // On the platform detected by IsWindowsW2K, the rescan is synchronous and runs on a
            // foreground thread so the UI does not block. Everywhere else an asynchronous
            // re-enumeration is requested directly on the UI thread.
            bool IsW2K = DeviceRemover.Globals.DRStaticMethods.WindowsInformation.IsWindowsW2K();
            if (IsW2K)
            {
                try
                {
                    Thread thdHardwareRescanThread = null;
                    thdHardwareRescanThread = new Thread(new ThreadStart(RescanHardwareBusThread));
                    // As a foreground thread, the rescan keeps the process alive until it
                    // finishes, even if the form is closed.
                    thdHardwareRescanThread.IsBackground = false;
                    thdHardwareRescanThread.Start();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                RequestHardwareBusRescan(HardwareEnumerationKind.CM_REENUMERATE_ASYNCHRONOUS, HardwareScanningKind.CM_LOCATE_DEVNODE_CANCELREMOVE);
            }
        }

        private void RescanHardwareBusThread()
        {
            // This runs off the UI thread, but RequestHardwareBusRescan writes to the message log
            // and may show the exception dialog, so those calls happen from this worker thread.
            RequestHardwareBusRescan(HardwareEnumerationKind.CM_REENUMERATE_SYNCHRONOUS, HardwareScanningKind.CM_LOCATE_DEVNODE_CANCELREMOVE);
        }

        internal void RequestHardwareBusRescan(DeviceRemover.Globals.DRWin32API.HardwareEnumerationKind ScaningType, DeviceRemover.Globals.DRWin32API.HardwareScanningKind WhatToScanFor)
        {
            try
            {
                WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices, please wait ...");
                uint uint32RootDNHandle = 0u;

                // An empty device ID locates the root of the device tree. Re-enumerating from the
                // root rescans every bus below it.
                ConfigurationManagerStatusCodes legacyReportedStatus = DeviceRemover.Globals.DRWin32API.SetupAPI.CM_Locate_DevNode(ref uint32RootDNHandle, string.Empty, WhatToScanFor);
                // Zero is success; any other status ends the rescan and is logged by its enum
                // name.
                if (legacyReportedStatus != ConfigurationManagerStatusCodes.CR_SUCCESS)
                {
                    WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices ... failed: Reason: " + legacyReportedStatus.ToString());
                    return;
                }

                bool IsW2K = DeviceRemover.Globals.DRStaticMethods.WindowsInformation.IsWindowsW2K();
                if (IsW2K)
                {
                    WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices ... success. Rescanning System Buses, please wait ...");
                    // Forces a repaint so the progress message shows before the synchronous
                    // re-enumeration blocks.
                    this.drRichTextBoxExDRMessages.Update();
                }

                legacyReportedStatus = DeviceRemover.Globals.DRWin32API.SetupAPI.CM_Reenumerate_DevNode(uint32RootDNHandle, ScaningType);
                if (legacyReportedStatus != ConfigurationManagerStatusCodes.CR_SUCCESS)
                {
                    WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices ... failed: Reason: " + legacyReportedStatus.ToString());
                    return;
                }
                else
                {
                    if (IsW2K)
                    {
                        WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices ... success. Rescanning System Buses silently ...");
                    }
                    else
                    {
                        WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices ... success. Rescanning System Buses done ...");
                    }
                }
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.Message);
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        private void expandAllNodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drTreeViewDRAvailableDevicesTree.BeginUpdate();
            drTreeViewDRAvailableDevicesTree.ExpandAll();
            drTreeViewDRAvailableDevicesTree.EndUpdate();
        }

        private void collapseAllNodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drTreeViewDRAvailableDevicesTree.BeginUpdate();
            drTreeViewDRAvailableDevicesTree.CollapseAll();
            // The root is expanded again so the top-level categories stay visible after collapsing
            // everything.
            drTreeViewDRAvailableDevicesTree.Nodes[0].Expand();
            drTreeViewDRAvailableDevicesTree.EndUpdate();
        }

        private void lockWorkstationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm PrivilegedForm = new DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm(this, DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, null);
                PrivilegedForm.ShowPrivilegedOperationDialog(DeviceRemover.Globals.DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
                if (PrivilegedForm.DialogResult == DialogResult.Cancel)
                {
                    return;
                }

                // No is the default button, so pressing Enter does not lock by accident.
                if (MessageBox.Show("Do you really want to Lock the System?",
                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    WriteMessageLog("Locking System ...");
                    bool blnLocked;
                    blnLocked = DeviceRemover.Globals.DRWin32API.User32API.LockWorkStation();
                    if (!blnLocked)
                    {
                        // Win32Exception with no arguments takes the last Win32 error from the
                        // LockWorkStation call; it has to be built before any other API call can
                        // overwrite that error.
                        WriteMessageLog("Locking System Status: " + blnLocked.ToString() + ". Failed. Fail Reason: " + new System.ComponentModel.Win32Exception().Message);
                    }
                    else
                    {
                        WriteMessageLog("Locking System Status: " + blnLocked.ToString() + ". Success ...");
                    }
                }
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error:: " + exc.ToString());
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }
    }
}
