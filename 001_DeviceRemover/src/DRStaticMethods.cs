/*
 * Runs the shell's "DEVICE" command on a worker thread and lists System Restore Points on a second
 * thread. DeviceObjectsControlCommandThread takes the command text and splits it. It prompts for
 * elevation on state-changing verbs and validates the verb and its arguments. It then either
 * answers directly (ABORT, PENDING, GET listings) or opens a SetupAPI device information set, maps
 * the given identifiers or FIND patterns to device objects and applies the verb to each one.
 * Concurrent DEVICE threads share four things on DeviceRemoverCommandShell: the running flag, the
 * abort flag, the pending device queue and the console timer. ABORT and PENDING read them without
 * claiming the running flag, while commands that go on to touch devices or GET listings claim it
 * first, and only the claiming thread resets it. ConstructDeviceObjectStatusString formats the
 * per-device text used by PENDING, the found list and each dispatch message, and
 * ConsoleShellTimer_Tick writes the timer's text while long steps run.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

using System.Management;
using static DeviceRemover.Globals.DRDataStructures;
using System.ComponentModel;
using Microsoft.VisualBasic.Devices;
using System.ServiceProcess;
using System.Security.Cryptography;
using static DeviceRemover.Globals.DRWin32API;
using DeviceRemover.Classes;

namespace DeviceRemover
{
    namespace Globals
    {
        #region DRStaticMethods

        /// <summary>
        /// Static class that exposes static functions to use accross the application.
        /// </summary>
        internal sealed partial class DRStaticMethods
        {
            /// <summary>
            /// This class contains all operations functions to manipulate and handle the device tree and it''s device objects.
            /// </summary>
            public sealed partial class DeviceRemoverOperations
            {
                /// <summary>
                /// Contains the command shell handlers for the device control commands and related diagnostic listings.
                /// </summary>
                public partial class DeviceRemoverCommands
                {
                    /// <summary>
                    /// Worker thread function to process device remover commands on the device object tree of the current shell.
                    /// </summary>
                    /// <param name="parameters">Object array whose first element is the command line text to eval and dispatch to the device object tree using the native Win32 API</param>
                    private static void DeviceObjectsControlCommandThread(object parameters)
                    {
                        // Starts empty so the failure message in the catch block can still be
                        // formatted when the command text throws before the verb is read;
                        // afterwards it holds the verb exactly as typed, and every comparison
                        // below ignores case.
                        string eventLogLastCommand = string.Empty;
                        // Filled by reference by the GET helpers: DEVICEFILTERS treats any
                        // non-null value as failure, while MINIFILTERS and RAWINPUTDEVICES rely on
                        // the helper's boolean result and throw this value only when that result
                        // is false.
                        Exception lastException = null;
                        // Becomes true only after this thread has set
                        // ShellDeviceOperationIsRunning, so the finally block resets the shared
                        // flag, queue and timer only when this thread claimed them; an ABORT,
                        // PENDING, refused, rejected or turned-away command leaves the state of
                        // another running command untouched.
                        bool ownsShellDeviceOperation = false;

                        // The lock object stays alive for the whole body, including the catch and
                        // finally blocks, so it is disposed only after the shared state has been
                        // reset and the reboot check has run; the reason and the message are what
                        // it is given for the time a DEVICE command is still running.
                        using (new ApplicationShutdownLock(ApplicationShutdownLockReason.CriticalThreadStillRunning, "A \"DEVICE\" command is still running. Try to abort the operation with the \"DEVICE ABORT\" command first or wait for the operation/dispatch queue to complete."))
                        {
                            try
                            {
                                // The first element of the object array is the raw command text; a
                                // null argument or a value that is not an object array makes this
                                // line throw, and the catch block below then logs it as a failed
                                // dispatch.
                                string eventlogText = (parameters as object[])[0] as string;

                                // Element 0 of the split result is not used, element 1 is the verb
                                // and elements from index 2 onward are the device arguments; a
                                // result with fewer than two elements makes the index throw, which
                                // the catch block reports.
                                string[] deviceCommandLineParameters = DRStaticMethods.EnvironmentOperations.GetCommandLineParametersByWinAPI(eventlogText);
                                eventLogLastCommand = deviceCommandLineParameters[1];

                                #region Elevation Check

                                // Only FIND, STATUS, PENDING, ABORT and GET run without the
                                // privilege prompt. Because the prompt comes before the syntax
                                // check, an unknown verb is still prompted for before it is
                                // rejected.
                                if (string.Compare(eventLogLastCommand, "FIND", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "STATUS", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "PENDING", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "ABORT", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "GET", true) != 0)
                                {
                                    // Cancel returns without writing any log message; nothing has
                                    // been claimed yet, so the finally block only runs the reboot
                                    // check.
                                    if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.SystemHardwareEnvironment | PrivilegedCommandType.OperatingSystemEnvironment, null) == DialogResult.Cancel)
                                    {
                                        return;
                                    }
                                }

                                #endregion

                                #region Command Syntax Check

                                // Every verb the rest of the method handles is listed here;
                                // anything else throws ERROR_INVALID_PARAMETER with the list of
                                // valid verbs, and the user sees only the message that the catch
                                // block logs.
                                if (string.Compare(eventLogLastCommand, "FIND", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "STATUS", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "REMOVE", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "EJECT", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "RESTART", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "START", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "STOP", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "ENABLE", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "DISABLE", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "ABORT", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "PENDING", true) != 0 &&
                                    string.Compare(eventLogLastCommand, "GET", true) != 0)
                                {
                                    throw new Win32Exception((int)Win32ErrorCode.ERROR_INVALID_PARAMETER, "Wrong arguments specified for the \"DEVICE\" command. Valid arguments are: FIND|STATUS|REMOVE|EJECT|RESTART|START|STOP|ENABLE|DISABLE|ABORT|PENDING|GET");
                                }

                                #endregion

                                #region Abort Command

                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Preparing for \"DEVICE {0}\" command(s) operations, please wait ...", eventLogLastCommand.ToUpperInvariant()));
                                // ABORT never claims the running flag, so it can run while another
                                // DEVICE thread is dispatching. It only raises the abort flag when
                                // a command is running; that thread notices it at its next
                                // checkpoint, throws the user-aborted error and clears the flag in
                                // its catch block.
                                if (string.Compare(eventLogLastCommand, "ABORT", true) == 0)
                                {
                                    if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellDeviceOperationIsRunning)
                                    {
                                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Setting abort flag for subsequent pending \"DEVICE\" commands.");
                                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.AbortCurrentShellDeviceOperations = true;
                                    }
                                    else
                                    {
                                        // With nothing running the abort flag is left unchanged,
                                        // so an ABORT typed too early does not cancel a later
                                        // command.
                                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Could not set abort flag for subsequent pending \"DEVICE\" commands. Reason: No current running commands.");
                                    }
                                    return;
                                }

                                #endregion

                                #region Informational Commands

                                // PENDING reports the queue of whichever DEVICE command is
                                // running, again without claiming the running flag; the running
                                // command removes each device from this queue once it has been
                                // attempted, so repeated PENDING calls show a shrinking list.
                                if (string.Compare(eventLogLastCommand, "PENDING", true) == 0)
                                {
                                    // An empty queue gets one message and nothing else.
                                    if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue.Count == 0)
                                    {
                                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Currently there are no pending devices in the \"DEVICE\" commands dispatching queue.");
                                        return;
                                    }

                                    // Every queued device is appended to one builder, numbered
                                    // from 0 by devIdx, and the whole list is written in a single
                                    // log call after the loop.
                                    StringBuilder sbOutputDevicesInPendingQueue = new StringBuilder();
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Currently pending devices in the \"DEVICE\" commands dispatching queue:\n");
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Total devices in queue: {0}", DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue.Count));
                                    int devIdx = 0;
                                    foreach (KeyValuePair<string, DeviceInstanceObject> deviceInstance in DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue)
                                    {
                                        ConstructDeviceObjectStatusString(ref sbOutputDevicesInPendingQueue, deviceInstance.Value, devIdx);
                                        ++devIdx;
                                        // Only a thread that runs a message loop pumps messages (as the program does elsewhere):
                                        // this worker runs none. Under Mono a worker's DoEvents reads the X connection that the user
                                        // interface thread shares, and can take the event that that thread waits for while it scrolls
                                        // a window (the log), which then waits for ever.
                                        if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                                    }
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(sbOutputDevicesInPendingQueue.ToString());
                                    return;
                                }

                                #endregion

                                string[] deviceIdAndFriendlyNameArrayRead = null;
                                // Takes the arguments after the verb; the checks below treat a
                                // null or empty result the same way, as no device arguments given.
                                deviceIdAndFriendlyNameArrayRead = DRStaticMethods.BinaryDataOperations.GetStringArrayFromArrayStartAtIndex(deviceCommandLineParameters, 2);

                                #region More Command Syntax Check

                                // These verbs need at least one device identifier. FIND and GET
                                // are checked separately because FIND takes patterns and GET
                                // checks its argument only after the running flag has been
                                // claimed.
                                if (string.Compare(eventLogLastCommand, "STATUS", true) == 0 ||
                                    string.Compare(eventLogLastCommand, "REMOVE", true) == 0 ||
                                    string.Compare(eventLogLastCommand, "EJECT", true) == 0 ||
                                    string.Compare(eventLogLastCommand, "RESTART", true) == 0 ||
                                    string.Compare(eventLogLastCommand, "START", true) == 0 ||
                                    string.Compare(eventLogLastCommand, "STOP", true) == 0 ||
                                    string.Compare(eventLogLastCommand, "ENABLE", true) == 0 ||
                                    string.Compare(eventLogLastCommand, "DISABLE", true) == 0)
                                {
                                    if ((null == deviceIdAndFriendlyNameArrayRead) || (0 == deviceIdAndFriendlyNameArrayRead.Length))
                                    {
                                        throw new Win32Exception((int)Win32ErrorCode.ERROR_INVALID_PARAMETER, string.Format("Wrong arguments specified for the \"DEVICE {0}\" command. Valid input arguments are either the device instance identifier or the device hardware identifier. Example: device restart PCI\\VEN_8086&DEV_4235&SUBSYS_10018086&REV_00", eventLogLastCommand));
                                    }
                                }

                                #endregion

                                #region Remaining Informational Commands

                                // Set only for FIND; it later selects pattern matching instead of
                                // attribute matching when the queue is built.
                                bool searchInputForRegEx = false;
                                if (string.Compare(eventLogLastCommand, "FIND", true) == 0)
                                {
                                    // An empty pattern list fails like the device verbs above;
                                    // otherwise FIND switches to pattern matching.
                                    if ((null == deviceIdAndFriendlyNameArrayRead) || (0 == deviceIdAndFriendlyNameArrayRead.Length))
                                    {
                                        throw new Win32Exception((int)Win32ErrorCode.ERROR_INVALID_PARAMETER, string.Format("Wrong arguments specified for the \"DEVICE {0}\" command. The valid input argument is a regular expression pattern to find the device(s) you are looking for. See here for more information: http://en.wikipedia.org/wiki/Regular_expression", eventLogLastCommand));
                                    }
                                    else
                                    {
                                        searchInputForRegEx = true;
                                    }
                                }

                                // From here on the command fills and works on the shared queue, so
                                // only one such command may run at a time; a second one gets a
                                // message and returns before claiming anything.
                                if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellDeviceOperationIsRunning)
                                {
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Another \"DEVICE\" command is still running. Try to abort the operation with the \"DEVICE ABORT\" command first or wait for the operation/dispatch queue to complete.");
                                    return;
                                }
                                // The claim also covers GET, so a GET listing blocks other DEVICE
                                // commands until it returns, and each GET return passes through
                                // the finally block that releases the claim.
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellDeviceOperationIsRunning = true;
                                ownsShellDeviceOperation = true;

                                if (string.Compare(eventLogLastCommand, "GET", true) == 0)
                                {
                                    if ((null == deviceIdAndFriendlyNameArrayRead) || (0 == deviceIdAndFriendlyNameArrayRead.Length))
                                    {
                                        // GET without a sub-command fails here, after the claim,
                                        // so the finally block releases it again.
                                        throw new Win32Exception((int)Win32ErrorCode.ERROR_INVALID_PARAMETER, string.Format("Wrong arguments specified for the \"DEVICE {0}\" command.", eventLogLastCommand));
                                    }

                                    // The sub-command is matched case-insensitively by
                                    // upper-casing the first argument; any further arguments are
                                    // ignored.
                                    string getArg = deviceIdAndFriendlyNameArrayRead[0].ToUpperInvariant();
                                    switch (getArg)
                                    {
                                        case "HELP":
                                            {
                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Supported commands: HELP, DEVICEFILTERS, MINIFILTERS, RAWINPUTDEVICES");
                                            }
                                            return;

                                        case "DEVICEFILTERS":
                                            {
                                                List<string> deviceFilterDriver = null;
                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Collecting registered device filters information, please wait ...");
                                                // This helper reports failure only through
                                                // lastException, so a non-null value is rethrown and
                                                // logged by the catch block instead of printing a
                                                // partial list.
                                                deviceFilterDriver = DRStaticMethods.DeviceOperations.GetInstalledDeviceFilters(ref lastException);
                                                if (null != lastException)
                                                {
                                                    throw lastException;
                                                }
                                                // Each filter name goes on its own line and the
                                                // whole list is written in one log call, preceded by
                                                // two blank lines.
                                                StringBuilder sbDriverOutputText = new StringBuilder();
                                                foreach (string driver in deviceFilterDriver)
                                                {
                                                    sbDriverOutputText.AppendLine(driver);
                                                    if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                                                }
                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("\r\n\r\n" + sbDriverOutputText.ToString());
                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Collecting registered device filters information finished.");
                                            }
                                            return;

                                        case "MINIFILTERS":
                                            {
                                                List<string> miniFilters = null;
                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Collecting registered Minifilters information, please wait ...");
                                                // A false result means failure, and the exception
                                                // the helper set is thrown to the catch block.
                                                if (DRStaticMethods.DeviceOperations.GetRegisteredMiniFilters(out miniFilters, ref lastException))
                                                {
                                                    StringBuilder sbMiniFiltersOutputText = new StringBuilder();
                                                    foreach (string miniFilter in miniFilters)
                                                    {
                                                        sbMiniFiltersOutputText.AppendLine(miniFilter);
                                                        if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                                                    }
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("\r\n\r\n" + sbMiniFiltersOutputText.ToString());
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Collecting registered Minifilters information finished.");
                                                }
                                                else
                                                {
                                                    throw lastException;
                                                }
                                            }
                                            return;

                                        case "RAWINPUTDEVICES":
                                            {
                                                List<string> rawinputDevices = null;
                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Collecting RAW input devices information, please wait ...");
                                                // Same pattern as MINIFILTERS: on success every raw
                                                // input device name is collected and logged at once,
                                                // otherwise the helper's exception is thrown.
                                                if (DRStaticMethods.DeviceOperations.GetRawInputDevicesNames(out rawinputDevices, ref lastException))
                                                {
                                                    StringBuilder sbRawInputDeviceOutputText = new StringBuilder();
                                                    foreach (string rawinputDevice in rawinputDevices)
                                                    {
                                                        sbRawInputDeviceOutputText.AppendLine(rawinputDevice);
                                                        if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                                                    }
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("\r\n\r\n" + sbRawInputDeviceOutputText.ToString());
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Collecting RAW input devices information finished.");
                                                }
                                                else
                                                {
                                                    throw lastException;
                                                }
                                            }
                                            return;

                                        default:
                                            {
                                                // An unknown sub-command becomes a failure message
                                                // naming the upper-cased argument; the finally block
                                                // still releases the claim.
                                                throw new Exception(string.Format("Unrecognized \"GET\" command: {0}", getArg));
                                            }
                                    }
                                }

                                #endregion

                                #region Device Command Processing

                                // At this point the verb is one of FIND, STATUS, REMOVE, EJECT,
                                // RESTART, START, STOP, ENABLE or DISABLE, and the argument array
                                // is known to be non-empty.
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Candiate target devices given: {0}", deviceIdAndFriendlyNameArrayRead.Length));
                                int deviceCounter = 0;
                                StringBuilder sbTargetDevicesOutputText = new StringBuilder();
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Target devices are:\n");
                                // The raw arguments are echoed numbered from 0 before any
                                // matching, so the log shows what was asked for even when nothing
                                // matches.
                                foreach (string devId in deviceIdAndFriendlyNameArrayRead)
                                {
                                    sbTargetDevicesOutputText.AppendLine(string.Format("Device [{0}]: {1}", deviceCounter, devId));
                                    ++deviceCounter;
                                    if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                                }
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDateNoWrapFull(sbTargetDevicesOutputText.ToString() + "\r\n\r\n");

                                // The device information set is disposed when this block ends,
                                // whether dispatch finishes, returns on an empty match or throws
                                // on abort or error.
                                using (DRDeviceInformationSetClass deviceInformationSet = new DRDeviceInformationSetClass())
                                {
                                    #region Create Device Information Set

                                    // The console timer runs while the set is opened; its ticks
                                    // are handled by ConsoleShellTimer_Tick, which writes the
                                    // timer's StringToPrint, and Start is given "." here.
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellConsoleTimer.Start(".");
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoWrap(string.Format("Connecting to machine \"{0}\", please wait ...", DRStaticData.WindowsEnvironment.MachineName));
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDateNoWrapFull("\r\n");
                                    // DIGCF_ALLCLASSES asks SetupAPI for devices of every setup
                                    // class. On failure the set's last error code is thrown both
                                    // as the Win32 error code and, for the message, as its
                                    // SetupApiErrorCodes name.
                                    if (!deviceInformationSet.OpenDeviceInformationSet(DeviceInformationSetType.DIGCF_ALLCLASSES))
                                    {
                                        throw new Win32Exception(deviceInformationSet.LastWin32ErrorCode, ((SetupApiErrorCodes)deviceInformationSet.LastWin32ErrorCode).ToString());
                                    }

                                    // First abort checkpoint. Each checkpoint throws the
                                    // user-aborted message, so the catch block clears the abort
                                    // flag and logs it, and the finally block releases the claim
                                    // and clears the queue.
                                    if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.AbortCurrentShellDeviceOperations)
                                    {
                                        throw new Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                                    }

                                    #endregion

                                    #region Get Device Information

                                    // Stopping and starting again restarts the progress timer for
                                    // the enumeration phase.
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellConsoleTimer.Stop();
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellConsoleTimer.Start(".");
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoWrap("Collecting device and hardware information, please wait ...");

                                    // A null result means enumeration failed, and the set's last
                                    // error is reported the same way as for opening it.
                                    if (null == deviceInformationSet.GetDeviceObjects())
                                    {
                                        throw new Win32Exception(deviceInformationSet.LastWin32ErrorCode, ((SetupApiErrorCodes)deviceInformationSet.LastWin32ErrorCode).ToString());
                                    }

                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellConsoleTimer.Stop();
                                    // Enumeration finished, so its progress line is closed with
                                    // "done" before the abort flag is checked again.
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDateNoWrapFull(" done.\r\n");
                                    if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.AbortCurrentShellDeviceOperations)
                                    {
                                        throw new Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                                    }

                                    #endregion

                                    #region Mapping Device Identifier to Device Objects

                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoWrap("Trying hard to find related pyhsical devices for the device identifiers on your system ...");
                                    // The finally block stops this timer run if it is still
                                    // enabled when the command ends.
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellConsoleTimer.Start(".");

                                    // FIND treats every argument as a regular expression; the
                                    // other verbs match the arguments against the instance id, the
                                    // hardware id and the physical device object name. Either
                                    // result replaces the shared queue, which is what PENDING
                                    // lists from now on.
                                    if (searchInputForRegEx)
                                    {
                                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue = deviceInformationSet.GetDeviceObjetcsByRegExPattern(deviceIdAndFriendlyNameArrayRead);
                                    }
                                    else
                                    {
                                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue = deviceInformationSet.GetDeviceObjetcsByDeviceAttributeValues(new string[] { "DeviceInstanceId", "DeviceHardwareId", "DevicePhysicalDeviceObjectName" }, deviceIdAndFriendlyNameArrayRead);
                                    }
                                    if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.AbortCurrentShellDeviceOperations)
                                    {
                                        throw new Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                                    }

                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDateNoWrapFull(" done.\r\n");

                                    #endregion

                                    #region Build Queue and Device Information Text

                                    // No match ends the command here with a message; the finally
                                    // block still clears the queue and releases the claim.
                                    if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue.Count == 0)
                                    {
                                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Could not find any physical devices for the candidate device identifiers to operate on.");
                                        return;
                                    }

                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Device identfier mapping to physical devices was successfull.");
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Total devices found: {0}", DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue.Count));
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Found devices are: ");
                                    // Reset so the found devices are numbered from 0,
                                    // independently of the argument numbering above.
                                    deviceCounter = 0;
                                    StringBuilder sbFoundDevicesOutputText = new StringBuilder();
                                    foreach (KeyValuePair<string, DeviceInstanceObject> deviceInstance in DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue)
                                    {
                                        ConstructDeviceObjectStatusString(ref sbFoundDevicesOutputText, deviceInstance.Value, deviceCounter);
                                        ++deviceCounter;
                                        if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                                    }
                                    // The found list is written in one log call, before any device
                                    // is touched, so the user sees the full target set first.
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("\r\n" + sbFoundDevicesOutputText.ToString());

                                    #endregion

                                    #region Command Dispatching

                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Starting to process the \"DEVICE\" commands dispatching queue ...");
                                    StringBuilder sbDeviceInformation = new StringBuilder();
                                    Exception exLastError = null;

                                    // The loop walks a copy of the queue because processed devices
                                    // are removed from the shared dictionary at the end of each
                                    // pass, and changing a Dictionary while it is being enumerated
                                    // throws InvalidOperationException.
                                    Dictionary<string, DeviceInstanceObject> pendingDevices = new Dictionary<string, DeviceInstanceObject>(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue);
                                    deviceCounter = 0;
                                    foreach (KeyValuePair<string, DeviceInstanceObject> deviceInstance in pendingDevices)
                                    {
                                        // This checkpoint also catches an abort raised while the
                                        // found list was being written, before the first device is
                                        // touched.
                                        if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.AbortCurrentShellDeviceOperations)
                                        {
                                            throw new Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                                        }

                                        // Setting Length to 0 empties the reused builder, so each
                                        // message carries only the current device's text.
                                        sbDeviceInformation.Length = 0;
                                        ConstructDeviceObjectStatusString(ref sbDeviceInformation, deviceInstance.Value, deviceCounter);
                                        string deviceInformationText = sbDeviceInformation.ToString();
                                        // The result stays true for verbs without a case below, so
                                        // FIND and STATUS only print each matched device, report
                                        // True and take it off the queue.
                                        bool ok = true;
                                        // ENABLE, DISABLE, START, STOP and RESTART all go through
                                        // ChangeDeviceNodeState with the set's handle and the DICS
                                        // state flag for the verb.
                                        switch (eventLogLastCommand.ToUpperInvariant())
                                        {
                                            case "DISABLE":
                                                {
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Trying to disable Device:\n{0}\r\n", deviceInformationText));
                                                    ok = DRStaticMethods.DeviceOperations.ChangeDeviceNodeState(deviceInformationSet.DeviceInformationSet, deviceInstance.Value, DeviceStateFlags.DICS_DISABLE);
                                                }
                                                break;

                                            case "ENABLE":
                                                {
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Trying to enable Device:\n{0}\r\n", deviceInformationText));
                                                    ok = DRStaticMethods.DeviceOperations.ChangeDeviceNodeState(deviceInformationSet.DeviceInformationSet, deviceInstance.Value, DeviceStateFlags.DICS_ENABLE);
                                                }
                                                break;

                                            case "START":
                                                {
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Trying to start Device:\n{0}\r\n", deviceInformationText));
                                                    ok = DRStaticMethods.DeviceOperations.ChangeDeviceNodeState(deviceInformationSet.DeviceInformationSet, deviceInstance.Value, DeviceStateFlags.DICS_START);
                                                }
                                                break;

                                            case "STOP":
                                                {
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Trying to stopping Device:\n{0}\r\n", deviceInformationText));
                                                    ok = DRStaticMethods.DeviceOperations.ChangeDeviceNodeState(deviceInformationSet.DeviceInformationSet, deviceInstance.Value, DeviceStateFlags.DICS_STOP);
                                                }
                                                break;

                                            case "RESTART":
                                                {
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Trying to restart Device:\n{0}\r\n", deviceInformationText));
                                                    // RESTART uses DICS_PROPCHANGE, which in SetupAPI
                                                    // stops and restarts the device so changed settings
                                                    // take effect.
                                                    ok = DRStaticMethods.DeviceOperations.ChangeDeviceNodeState(deviceInformationSet.DeviceInformationSet, deviceInstance.Value, DeviceStateFlags.DICS_PROPCHANGE);
                                                }
                                                break;

                                            case "REMOVE":
                                                {
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Trying to remove Device:\n{0}\r\n", deviceInformationText));
                                                    // REMOVE hands over the set's handle and
                                                    // exLastError, which the helper may fill by
                                                    // reference; the result shown is only the returned
                                                    // boolean.
                                                    ok = DRStaticMethods.DeviceOperations.RemoveDevice(deviceInstance.Value, deviceInformationSet.DeviceInformationSet, ref exLastError);
                                                }
                                                break;

                                            case "EJECT":
                                                {
                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Trying to eject Device:\n{0}\r\n", deviceInformationText));
                                                    // EJECT works from the device object alone and does
                                                    // not use the device information set.
                                                    ok = DRStaticMethods.DeviceOperations.EjectDevice(deviceInstance.Value);
                                                }
                                                break;
                                        }

                                        // The device text already starts with a line break and the
                                        // index header from ConstructDeviceObjectStatusString, so
                                        // it fits between "device" and "finished" without added
                                        // spacing.
                                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Device command \"{0}\" for the device{1}finished with result: {2}\r\n", eventLogLastCommand.ToUpperInvariant(), deviceInformationText, ok));
                                        ++deviceCounter; // increment dev counter
                                        // The queue entry is looked up by DeviceInstanceId, and
                                        // the ContainsKey test makes removal a no-op when no entry
                                        // has that key. A device whose operation failed is removed
                                        // as well, so PENDING lists only devices that have not
                                        // been attempted yet.
                                        if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue.ContainsKey(deviceInstance.Value.DeviceInstanceId))
                                        {
                                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue.Remove(deviceInstance.Value.DeviceInstanceId);
                                        }
                                        // Checked after each device, so an abort stops the loop
                                        // before the next device while the device already in
                                        // progress always finishes its operation.
                                        if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.AbortCurrentShellDeviceOperations)
                                        {
                                            throw new Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                                        }
                                        if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                                    }

                                    #endregion
                                }
                                // Reached only after every queued device has been attempted;
                                // resetting the abort flag keeps an ABORT that came too late from
                                // cancelling the next DEVICE command.
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("The \"DEVICE\" commands dispatch queue has been processed successfully.");
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.AbortCurrentShellDeviceOperations = false;

                                #endregion

                            }
                            catch (Exception ex)
                            {
                                // Any failure or abort lands here. The abort flag is cleared so it
                                // does not carry over, and only the exception message is logged,
                                // with the verb upper-cased, or empty when the command text could
                                // not be parsed.
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.AbortCurrentShellDeviceOperations = false;
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Failed to dispatch \"DEVICE {0}\" device control command(s). Reason: {1}", eventLogLastCommand.ToUpperInvariant(), ex.Message));
                            }
                            finally
                            {
                                // Runs on every exit path, including the returns inside the GET
                                // switch and the empty-match return. The flag, the queue and the
                                // timer are reset together under ShellDeviceOperationSyncObj, so
                                // code that takes the same lock sees them change as one step.
                                if (ownsShellDeviceOperation)
                                {
                                    lock (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellDeviceOperationSyncObj)
                                    {
                                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellDeviceOperationIsRunning = false;
                                        // Empties the shared queue after a finished, failed or
                                        // aborted command, so a later PENDING reports no pending
                                        // devices.
                                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.PendingDeviceObjectsInQueue.Clear();

                                        // Stop is called only while the timer is still enabled,
                                        // which covers the timer run started for identifier
                                        // mapping as well as one left running by an error or
                                        // abort.
                                        if (true == DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellConsoleTimer.Enabled)
                                        {
                                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellConsoleTimer.Stop();
                                        }
                                    }
                                }

                                // Called on every exit, also for refused, rejected and
                                // informational commands, with the same arguments each time.
                                NotifySystemRebootRequirementIfNeeded(false, ShutdownReason.MajorHardware);
                            } // end of thread block
                        }
                    }

                    /// <summary>
                    /// Constructs a string containing a textual representation of the device object instance properties.
                    /// </summary>
                    /// <param name="sbDeviceInfoText">The string to write to.</param>
                    /// <param name="dioObject">The device instance to enumerate.</param>
                    /// <param name="deviceCounter">The device object index.</param>
                    private static void ConstructDeviceObjectStatusString(ref StringBuilder sbDeviceInfoText, DeviceInstanceObject dioObject, int deviceCounter)
                    {
                        string deviceCounterText = string.Empty;
                        // A counter of -1 leaves out the index header; any other value, including
                        // other negatives, produces it.
                        if (-1 != deviceCounter)
                        {
                            // deviceCounterText is still empty here, so for counter 3 the result
                            // is "\n[#3]\n" and the block starts "\r\n\n[#3]\nDevice:" followed by
                            // a dashed underline.
                            deviceCounterText = string.Format("{0}\n[#{1}]\n", deviceCounterText, deviceCounter);
                        }
                        // The builder passed by reference is only appended to, never replaced, so
                        // callers can collect several devices in one builder.
                        sbDeviceInfoText.AppendLine(string.Format("\r\n{0}Device:\n-------", deviceCounterText));
                        sbDeviceInfoText.AppendLine(string.Format("Device Name: {0}", dioObject.DeviceName));
                        sbDeviceInfoText.AppendLine(string.Format("Device Friendly Name: {0}", dioObject.DeviceNameAndFriendlyName));
                        sbDeviceInfoText.AppendLine(string.Format("Device Class Friendly Name: {0}", dioObject.DeviceClassFriendlyName));
                        sbDeviceInfoText.AppendLine(string.Format("Device Class: {0}", dioObject.DeviceClassName));
                        sbDeviceInfoText.AppendLine(string.Format("Device Instance Id: {0}", dioObject.DeviceInstanceId));
                        sbDeviceInfoText.AppendLine(string.Format("Device Hardware Id: {0}", dioObject.DeviceHardwareId));
                        sbDeviceInfoText.AppendLine(string.Format("Device Physical Device Object Name: {0}", dioObject.DevicePhysicalDeviceObjectName));
                        sbDeviceInfoText.AppendLine(string.Format("Device Driver Inf file: {0}", dioObject.DeviceDriverInfFile));
                        sbDeviceInfoText.AppendLine(string.Format("Device Driver Preinstalled Driver Package: {0}", dioObject.DevicePreinstalledDriverPackageDriverStoreInfFile));
                        // Install state, node status, problem status and problem number are
                        // written with ToString, so enum-typed values show their names.
                        sbDeviceInfoText.AppendLine(string.Format("Device Install State: {0}", dioObject.DeviceInstallState.ToString()));
                        sbDeviceInfoText.AppendLine(string.Format("Device Node Status: {0}", dioObject.DeviceNodeStatus.ToString()));
                        sbDeviceInfoText.AppendLine(string.Format("Device Problem Status: {0}", dioObject.DeviceProblemStatus.ToString()));
                        sbDeviceInfoText.AppendLine(string.Format("Device Problem Number: {0}", dioObject.DeviceProblemNumber.ToString()));
                        // The extra "\r\n" after the last field, on top of AppendLine's own line
                        // break, leaves a blank line between consecutive device blocks.
                        sbDeviceInfoText.AppendLine(string.Format("Device System Message: {0}\r\n", dioObject.DeviceStatusSystemMessage));
                    }

                    /// <summary>
                    /// Event callback handler function for the console shell behind form timer.
                    /// </summary>
                    /// <param name="sender"></param>
                    /// <param name="e"></param>
                    public static void ConsoleShellTimer_Tick(object sender, EventArgs e)
                    {
                        // The sender must be the DRFormsTimerClass whose tick fired; any other
                        // sender makes the cast yield null, and the next line then throws.
                        DRFormsTimerClass consoleShellFormsTimer = sender as DRFormsTimerClass;
                        // Writes whatever text the timer holds in StringToPrint; the DEVICE
                        // command hands it "." when starting each progress phase.
                        ConsoleWrite(consoleShellFormsTimer.StringToPrint);
                    }

                    #region Experimental

                    /// <summary>
                    /// Starts a thread and lists all System Restore Restore Points available on the system.
                    /// </summary>
                    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any exception must be displayed in a message.")]
                    public static void ListSystemRestorePoints()
                    {
                        try
                        {
                            // The Windows 2000 case is rejected through the catch block below, so
                            // it only produces a log message.
                            if (DRStaticData.WindowsEnvironment.IsWindowsW2K)
                            {
                                throw new Exception(string.Format("System Restore Point listing is not supported on Windows 2000 based systems."));
                            }
                            // Availability is logged on the calling thread before the listing
                            // starts; the listing itself runs on the new thread, and this method
                            // returns as soon as that thread has started.
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Is System Restore available on system: {0}", DRStaticMethods.WindowsInformation.IsSystemRestoreEnabledAndAvailable()));
                            // The thread keeps its default settings, so it is a foreground thread
                            // and keeps the process alive until the listing ends; its name
                            // identifies it in a debugger.
                            Thread threadListSystemRestorePoints = new Thread(new ThreadStart(ListSystemRestorePointsThread));
                            threadListSystemRestorePoints.Name = "threadListSystemRestorePointsThread";
                            threadListSystemRestorePoints.Start();
                        }
                        catch (Exception ex)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Trying to list Systems Restore Points ... failed. Reason: {0}", ex.Message));
                        }
                    }

                    /// <summary>
                    /// Thread that lists Systems Restore Points.
                    /// </summary>
                    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Method is the most outer exception boundary and has been validated for output that it is displaying exceptions as well.")]
                    private static void ListSystemRestorePointsThread()
                    {
                        try
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to list System Restore Points ... started.");
                            // Connects to the root\default namespace on the machine name held in
                            // the environment data, with default connection options because none
                            // are given, and queries every SystemRestore instance there.
                            ManagementScope ms = new ManagementScope(@"\\" + DRStaticData.WindowsEnvironment.MachineName + @"\root\default", null);
                            ObjectQuery qr = new ObjectQuery("SELECT * FROM SystemRestore");
                            using (ManagementObjectSearcher msMOS = new ManagementObjectSearcher(ms, qr))
                            {
                                // Get runs the query. Reading Count on the result enumerates it,
                                // and an empty result is reported as a failure message rather than
                                // an empty list.
                                ManagementObjectCollection mObjCol = msMOS.Get();
                                if (null == mObjCol)
                                {
                                    throw new Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NO_MORE_DATA_259);
                                }
                                if (0 == mObjCol.Count)
                                {
                                    throw new Exception("There are currently no Systemm Restore Points for listing available");
                                }

                                // All restore points go into one builder and are logged in a
                                // single call together with the machine name.
                                StringBuilder sbOutputValues = new StringBuilder();
                                foreach (ManagementObject sr in mObjCol)
                                {
                                    // CreationTime is a WMI datetime string, so it is converted
                                    // before display. RestorePointType (a boxed UInt32) is converted
                                    // to the enum only to get its name.
                                    sbOutputValues.AppendLine(string.Format("System Restore Description: {0}\r\nSystem Restore Created: {1}\r\nSystem Restore Type: {2}\r\n",
                                        sr["Description"].ToString(), DRStaticMethods.GlobalizationOperations.GetDateTimefromUTCString(sr["CreationTime"].ToString()),
                                        ((RestorePointRestorePtType)Convert.ToInt32(sr["RestorePointType"])).ToString()));
                                    if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                                }
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Available System Restore Points on System \"{0}\":\r\n\r\n{1}", DRStaticData.WindowsEnvironment.MachineName, sbOutputValues.ToString()));
                            }
                            // The success message is written only after the searcher has been
                            // disposed at the end of the using block.
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to list System Restore Points ... success.");
                        }
                        catch (Exception ex)
                        {
                            // Any WMI, conversion or logging failure in the thread ends here as
                            // one failure message; nothing is rethrown, so the thread always ends
                            // normally.
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(string.Format("Trying to list System Restore Points ... failed. Reason: {0}", ex.Message));
                        }
                    }

                    #endregion
                }
            }
        }
        #endregion
    }
}
