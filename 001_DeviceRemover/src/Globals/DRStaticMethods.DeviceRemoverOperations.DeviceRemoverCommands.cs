/*
 * Diagnostic console commands that write to the main form's message log: user identity and groups,
 * enabled token privileges, every enumerated device class, details of the running process, and the
 * command help text. Each print method builds its text from shared static data in DRStaticData,
 * then hands it to MainForm through WriteMessageLog, which is used for header lines, or
 * WriteMessageLogNoDate, which is used for bulk text. Errors go to ShowStandardErrorDialog, except
 * in the privileges command, which logs its own failure line. BringUpFakeBSOD builds a full-screen
 * blue text screen from message entries read out of the kernel image and keeps it on screen
 * modally until Escape is pressed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class DeviceRemoverOperations
        {
            public partial class DeviceRemoverCommands
            {
                /// <summary>
                /// Prints the user name, then the identity's property dump, then its groups; the
                /// three writes happen in that order, so a failure on the groups line leaves the
                /// first two already in the log.
                /// </summary>
                public static void PrintUserInformation()
                {
                    try
                    {
                        // The list is passed to GetObjectProperties with the identity, which keeps
                        // the IdentityReferenceCollection type out of the general dump; the groups
                        // are printed on their own at the end instead.
                        List<Type> itemTypesToExclude = new List<Type>();
                        itemTypesToExclude.Add(typeof(IdentityReferenceCollection));
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("User Information for: " + DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentity.Name + "\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(DRStaticMethods.RuntimeOperations.GetObjectProperties(DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentity, false, itemTypesToExclude));
                        // Reading Groups is the step that can throw NotImplementedException; the
                        // catch below then writes a not-available placeholder under the same
                        // heading.
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("User Groups:\n" + DRStaticMethods.SecurityOperations.GetWindowsIdentityUserGroups(DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentity.Groups));
                    }
                    catch (NotImplementedException)
                    {
                        // Mono's WindowsIdentity has no Groups.
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("User Groups:\n" + DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                    }
                    catch (Exception Ex)
                    {
                        // Any other failure raises the standard error dialog owned by the main
                        // form rather than writing to the log.
                        DeviceRemoverOperations.ShowStandardErrorDialog(Ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                    }
                }
                /// <summary>
                /// Collects all enabled privileges first and writes the header and body only
                /// afterwards, so a failure part way leaves just the start line and the failure
                /// line in the log.
                /// </summary>
                public static void PrintTokenPrivileges()
                {
                    try
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("Token Privileges fetching started ...");
                        StringBuilder ReturnValue = new StringBuilder();
                        // Each pair holds the privilege name as Key and its description as Value,
                        // both read for the current process handle.
                        IEnumerable<KeyValuePair<string, string>> TokenPrivilegesDescriptions = DRStaticMethods.SecurityOperations.GetEnabledTokenPrivileges(DRStaticData.DeviceRemoverProcess.ProcessHandle);
                        foreach (KeyValuePair<string, string> TokenPrivilege in TokenPrivilegesDescriptions)
                        {
                            // Each privilege becomes a blank line, then a Name line and a
                            // Description line.
                            ReturnValue.AppendLine("\r\nName: " + TokenPrivilege.Key + "\r\nDescription: " + TokenPrivilege.Value);
                            // DoEvents lets the UI handle pending messages while the loop runs on
                            // the UI thread.
                            Application.DoEvents();
                        }
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Enabled Token Privileges for User: " + DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentity.Name);
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("\r\n" + ReturnValue + "\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Token Privileges fetching ... success.");
                    }
                    catch (Exception Ex)
                    {
                        // Unlike the other commands, a failure here only writes the exception
                        // message to the log and shows no dialog.
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Token Privileges fetching ... failed: Reason: " + Ex.Message);
                    }
                }
                /// <summary>
                /// Writes one line per device class in the form {key}::[value]::friendly name, with
                /// the friendly name looked up from the key parsed as a GUID.
                /// </summary>
                public static void PrintAllDeviceClasses()
                {
                    try
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("All Available Devices Classes on: " + DRStaticData.WindowsEnvironment.MachineName + "\r\n");
                        StringBuilder BuilderResult = new StringBuilder();
                        // The whole list is built before anything is written, so if a lookup
                        // throws, only the header line reaches the log.
                        foreach (KeyValuePair<string, string> DevNode in DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses)
                        {
                            // new Guid throws FormatException for a key that isn't a valid GUID
                            // string; that ends the loop and goes to the error dialog.
                            BuilderResult.AppendLine("{" + DevNode.Key + "}::[" + DevNode.Value + "]::" + DRStaticMethods.DeviceOperations.GetDeviceClassFriendlyNameFromGuid(new Guid(DevNode.Key)));
                            Application.DoEvents();
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("\r\n\r\n" + BuilderResult.ToString());
                    }
                    catch (Exception Ex)
                    {
                        DeviceRemoverOperations.ShowStandardErrorDialog(Ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                    }
                }
                /// <summary>
                /// Prints a header with the process name and id, the stored executable path,
                /// command lines and working directory, then a property dump of the current Process
                /// object.
                /// </summary>
                public static void PrintProcessInformation()
                {
                    try
                    {
                        // The Process object from GetCurrentProcess is disposed when the using
                        // block ends, after the dump has been taken.
                        using (Process CurrenProcessInstance = Process.GetCurrentProcess())
                        {
                            // These thread, module and start-info types are handed to
                            // GetObjectProperties so the dump leaves them out; this call passes
                            // true where PrintUserInformation passes false.
                            List<Type> itemTypesToExclude = new List<Type>();
                            itemTypesToExclude.Add(typeof(ProcessThread));
                            itemTypesToExclude.Add(typeof(ProcessModule));
                            itemTypesToExclude.Add(typeof(ProcessThreadCollection));
                            itemTypesToExclude.Add(typeof(ProcessStartInfo));
                            itemTypesToExclude.Add(typeof(ProcessModuleCollection));
                            // The header and the property dump form one log entry, so the dump
                            // must be built before the write; if it throws, nothing is logged and
                            // the error dialog appears.
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("" +
                            "Process Information for: " + CurrenProcessInstance.ProcessName + "::" + CurrenProcessInstance.Id.ToString() + "\r\n" +
                            "\r\n" +
                            "Executable: " + DRStaticData.DeviceRemoverProcess.ExecutableFullPath + "\r\n" +
                            "Process Command Line: " + DRStaticData.DeviceRemoverProcess.CommandLineNormal + "\r\n" +
                            "Process Command Line Paramater: " + DRStaticData.DeviceRemoverProcess.ProcessCommandLineParameters + "\r\n" +
                            "Process Working Directory: " + DRStaticData.DeviceRemoverProcess.ProcessWorkingDirectory + "\r\n" +
                            DRStaticMethods.RuntimeOperations.GetObjectProperties(CurrenProcessInstance, true, itemTypesToExclude));
                        }
                    }
                    catch (Exception Ex)
                    {
                        DeviceRemoverOperations.ShowStandardErrorDialog(Ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                    }
                }
                /// <summary>
                /// Builds a full-screen dark blue window filled with white text taken from the
                /// kernel image's message entries plus a made-up STOP line, and keeps it open until
                /// Escape is pressed; any exception is caught and ignored, so a failure leaves no
                /// trace.
                /// </summary>
                public static void BringUpFakeBSOD()
                {
                    try
                    {
                        // The image path from here is the source file for every
                        // GetMessageEntryFromPEBinary call below.
                        string CurrentImageFileNameAndPath = DRStaticMethods.WindowsInformation.GetWindowsNTKernelImageFileOnSystem();
                        // All nine calls share this one exception slot and pass it by ref, and
                        // nothing reads it afterwards; a string whose lookup fails keeps whatever
                        // value the call leaves, starting from String.Empty.
                        Exception ReturnException = null;
                        string BSOD_Intro = String.Empty;
                        string BSOD_DriverInfoIntro = String.Empty;
                        string BSOD_DriverDPCInfoDelimiter = String.Empty;
                        string BSOD_DriverDPCInfo = String.Empty;
                        string BSOD_DebuggerInfo = String.Empty;
                        string BSOD_BugCheckArgumentsPreamble = String.Empty;
                        string BSOD_BugCheckArguments = String.Empty;
                        string BSOD_HelpInfo = String.Empty;
                        string BSOD_Description = String.Empty;

                        Random BSOD_Random = new Random();
                        // Next(1, 300) returns 1 to 299 inclusive; the same value is used both as
                        // the message id for BSOD_DebuggerInfo and as the code in the STOP line.
                        int BSOD_BugCheckCode = BSOD_Random.Next(1, 300);

                        // The fixed message ids each fill one named string by ref; they are
                        // fetched in a different order from the order in which they are joined
                        // into the label text.
                        DRStaticMethods.BinaryImageOperations.GetMessageEntryFromPEBinary(CurrentImageFileNameAndPath, 0x4000008B, 0, ref BSOD_DriverDPCInfo, ref ReturnException);
                        DRStaticMethods.BinaryImageOperations.GetMessageEntryFromPEBinary(CurrentImageFileNameAndPath, 0x4000008C, 0, ref BSOD_DriverDPCInfoDelimiter, ref ReturnException);
                        DRStaticMethods.BinaryImageOperations.GetMessageEntryFromPEBinary(CurrentImageFileNameAndPath, 0x4000008D, 0, ref BSOD_Description, ref ReturnException);
                        // Here the random code is the message id, so the debugger text changes
                        // from run to run and may be empty when no entry exists for that number.
                        DRStaticMethods.BinaryImageOperations.GetMessageEntryFromPEBinary(CurrentImageFileNameAndPath, BSOD_BugCheckCode, 0, ref BSOD_DebuggerInfo, ref ReturnException);
                        DRStaticMethods.BinaryImageOperations.GetMessageEntryFromPEBinary(CurrentImageFileNameAndPath, 0x4000007F, 0, ref BSOD_Intro, ref ReturnException);
                        DRStaticMethods.BinaryImageOperations.GetMessageEntryFromPEBinary(CurrentImageFileNameAndPath, 0x40000080, 0, ref BSOD_DriverInfoIntro, ref ReturnException);
                        DRStaticMethods.BinaryImageOperations.GetMessageEntryFromPEBinary(CurrentImageFileNameAndPath, 0x40000081, 0, ref BSOD_BugCheckArgumentsPreamble, ref ReturnException);
                        DRStaticMethods.BinaryImageOperations.GetMessageEntryFromPEBinary(CurrentImageFileNameAndPath, 0x40000082, 0, ref BSOD_BugCheckArguments, ref ReturnException);
                        DRStaticMethods.BinaryImageOperations.GetMessageEntryFromPEBinary(CurrentImageFileNameAndPath, 0x40000083, 0, ref BSOD_HelpInfo, ref ReturnException);

                        // The label fills the whole form and has a transparent background, so the
                        // form's DarkBlue shows behind the white text.
                        DRLabelClass BSOD_Label = new DRLabelClass();

                        BSOD_Label.BorderStyle = BorderStyle.None;
                        BSOD_Label.BackColor = System.Drawing.Color.Transparent;
                        BSOD_Label.Dock = DockStyle.Fill;
                        BSOD_Label.ForeColor = System.Drawing.Color.White;
                        // If creating the Lucida Console font throws, the label falls back to the
                        // main form's font instead of ending the whole method.
                        try
                        {
                            BSOD_Label.Font = new System.Drawing.Font("Lucida Console", 14, FontStyle.Regular);
                        }
                        catch
                        {
                            BSOD_Label.Font = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Font;
                        }

                        // The STOP code is padded by a fixed prefix, so a random 123 becomes hex
                        // 7B and reads "0x0000007B". The first argument is the process entry point
                        // address in hex and the other three come from Random.Next. Each CRLF in
                        // the DPC text becomes "...\r\n", and each CRLF in the delimiter text
                        // becomes ": 100%\r\n".
                        BSOD_Label.Text = BSOD_Intro + "\r\n" + BSOD_DriverInfoIntro + DRStaticData.DeviceRemoverProcess.ProcessModuleName + "\n\n" + BSOD_DebuggerInfo + "\n\n" + BSOD_BugCheckArgumentsPreamble + BSOD_BugCheckArguments + "\r\n" + BSOD_HelpInfo + "\r\n" + "*** STOP: 0x000000" + BSOD_BugCheckCode.ToString("X").ToUpperInvariant() + " (0x" + DRStaticData.DeviceRemoverProcess.ProcessEntryPointAddress.ToString("X") + ",0x" + BSOD_Random.Next().ToString("X") + ",0x" + BSOD_Random.Next().ToString("X") + ", 0x" + BSOD_Random.Next().ToString("X") + ")\n\n" + BSOD_DriverDPCInfo.Replace("\r\n", "...\r\n") + BSOD_DriverDPCInfoDelimiter.Replace("\r\n", ": 100%\r\n") + BSOD_Description + "\n\"Always do more than is required of you\" (George S. Patton, Jr.)";

                        DRBaseForm drBSOD = new DRBaseForm();
                        // Escape is the only close path this method wires up, since the form has
                        // no border and no control box.
                        drBSOD.KeyDown += ((System.Object o, System.Windows.Forms.KeyEventArgs e) =>
                        {
                            if (e.KeyCode == Keys.Escape)
                            {
                                drBSOD.Close();
                            }
                        });

                        drBSOD.Controls.Add(BSOD_Label);
                        drBSOD.FormBorderStyle = FormBorderStyle.None;
                        // Borderless plus maximized covers the whole screen; ShowInTaskbar false
                        // and the null icon leave no taskbar entry to switch back to.
                        drBSOD.WindowState = FormWindowState.Maximized;
                        drBSOD.ControlBox = false;

                        drBSOD.BackColor = Color.DarkBlue;

                        drBSOD.ShowIcon = false;
                        drBSOD.Icon = null;
                        drBSOD.ShowInTaskbar = false;

                        // The cursor is hidden only while the modal dialog is open, and ShowDialog
                        // blocks until the form closes, so Cursor.Show runs after Escape.
                        Cursor.Hide();
                        drBSOD.ShowDialog(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                        Cursor.Show();

                        // A form shown with ShowDialog isn't disposed when it closes, so it has to
                        // be disposed here.
                        drBSOD.Dispose();
                    }
                    catch
                    {
                    }
                }
                /// <summary>
                /// Writes the help heading, then the whole command list as one block of text. It
                /// only prints text and runs no command, and since it has no try block, exceptions
                /// go to the caller.
                /// </summary>
                public static void PrintCommandsHelp()
                {
                    StringBuilder PrintDataBuilder = new StringBuilder();
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("Application Commands Help:\n");

                    // Entries use "NAME | ALIAS - description" where a command has an alias, and a
                    // bare name otherwise.
                    PrintDataBuilder.Append("? | HELP - The Applications Commands Help (this!)\n");
                    PrintDataBuilder.Append("CLS | CLEAR - Empty/Clear Messages Window\n");
                    PrintDataBuilder.Append("CSRP - Creates a System Restore Point on the System\n");
                    PrintDataBuilder.Append("LSRP - List all System Restore Points on the System\n");
                    PrintDataBuilder.Append("LPBF - List all files marked for boot time deletion\n");
                    PrintDataBuilder.Append("RPBF - Remove all files marked for boot time deletion\n");

                    PrintDataBuilder.Append("EXIT - Close the Commands Shell Window\n");
                    // Subcommand lines begin with a tab so they sit under their DEVICE entry in
                    // the log.
                    PrintDataBuilder.Append("DEVICE [Subcommand [DeviceIdentifiers]] - Performs several (non-blocking) operations on given devices. See subcommands for more information\nSubcommands:\n");
                    PrintDataBuilder.Append("\tFIND [string, ...] - Performs a search for devices by using the given string as search pattern.\n");
                    PrintDataBuilder.Append("\tSTATUS [DeviceIdentifier, ...] - Collects device information for the given device(s) by using its device device or hardware ID as identifiers\n");
                    PrintDataBuilder.Append("\tREMOVE | EJECT | RESTART | START | STOP | ENABLE | DISABLE [DeviceIdentifier, ...] - Performs the requested command on the given device(s) by using its device identifiers\n");
                    PrintDataBuilder.Append("\tABORT  - Set the \"ABORT\"-Flag for subsequent \"DEVICE\" commands in the dispatch queue so they wont be processed anymore\n");
                    PrintDataBuilder.Append("\tPENDING - Displays a list of pending device(s) for subsequent \"DEVICE\" commands in the dispatch queque\n");
                    PrintDataBuilder.Append("\tGET [Subcommand] - Requests several detailed information for device related data. Type \"DEVICE GET HELP\" for more\n");
                    PrintDataBuilder.Append("DRTM - Temporarily disables all realtime monitoring output made by the application, including all device events\n");
                    PrintDataBuilder.Append("ERTM - (Re-)Enables all realtime monitoring output made by the application, including all device events\n");
                    PrintDataBuilder.Append("SHUTDOWN - Terminate/Exit Application\n");
                    PrintDataBuilder.Append("RSDR - Restarts Application. Uses same command line parameters from startup with full command line and parameters\n");
                    PrintDataBuilder.Append("RSDRNP - Restarts Application. Uses only the executable file from startup without any parameters\n");
                    PrintDataBuilder.Append("PTP | PRINT TOKEN PRIVILEGES - Print Applications enabled Token Privileges\n");
                    PrintDataBuilder.Append("PRINTENV - Print all available Environment Variables (Process/User/System)\n");
                    PrintDataBuilder.Append("RCV | RELOAD CURRENT VIEW - Reload/Refresh current view\n");
                    PrintDataBuilder.Append("PAD | PRINT ALL DEVICES - Print all collected Devices on this System\n");
                    PrintDataBuilder.Append("PAPI | PRINT APPLICATION PROCESS INFORMATION - Print Applications Process Information\n");
                    PrintDataBuilder.Append("PUI | PRINT USER INFORMATION - Print Process User Context Information\n");
                    PrintDataBuilder.Append("THWD | TRIGGER HW DETECTION - Trigger silent Hardware/Bus Detection\n");
                    PrintDataBuilder.Append("PADC - Print all the Device Classes available on the System\n");
                    PrintDataBuilder.Append("PDS | PRINT DRIVER STATUS - Print the Device Remover Device Drivers Status\n");
                    PrintDataBuilder.Append("PDSC - Print Device Setup Classes\n");
                    PrintDataBuilder.Append("STAD - Starts the Device Remover Device Driver\n");
                    PrintDataBuilder.Append("STOD - Stops the Device Remover Device Driver\n");
                    PrintDataBuilder.Append("KILLOS - Raises an OS-Level Kernel Mode Exception\n");
                    PrintDataBuilder.Append("KILLOSCSRSS - Raises an OS-Level Kernel Mode Exception by terminating the csrss (Client/Server Runtime Sub-System) Process\n");
                    PrintDataBuilder.Append("KILLDR - Raises and Application Debugging Exception\n");
                    PrintDataBuilder.Append("CHKKC - Checks the Communication of the Kernel Driver with Device Remover\n");
                    PrintDataBuilder.Append("PBCC - Prints a list of Bug Check/Blue Screen Messages and Codes on your System\n");
                    PrintDataBuilder.Append("PHEN - Prints a list of Hardware Enumerator Names on your System\n");
                    PrintDataBuilder.Append("EXEC | EXECUTE [ExecutableFilePath] [Parameters] - Executes a Process with optional given Parameters as Administrator User with all Token Privileges enabled\n");
                    // The LocalSystem account name is looked up each time the help is printed, so
                    // a failure in GetUserNameFromSid stops the whole help output.
                    PrintDataBuilder.Append("EXECSYS | EXECUTESYS [ExecutableFilePath] [Parameters] - Executes a Process with optional given Parameters using the powerful \"" + DRStaticMethods.SecurityOperations.GetUserNameFromSid(WellKnownSidType.LocalSystemSid) + "\" account with all Token Privileges enabled\n");
                    PrintDataBuilder.Append("EXECNP | EXECUTENP [ExecutableFilePath] [Parameters] - Executes a Process with optional given Parameters with safer Token and Admin Access Rights (Windows 2000 and XP) or as Standard User (Windows Vista or above)\n");
                    PrintDataBuilder.Append("EXECNPT | EXECUTENPT [ExecutableFilePath] [Parameters] - Executes a Process with optional given Parameters with safer Token and Admin Access Rights (Windows 2000 and XP) or as Standard User (Windows Vista or above) with all Token Privileges enabled\n");
                    PrintDataBuilder.Append("[verinfo | verinfodbg | restarts | deviceremoverfilepacker] [Parameters] - Executes a Device Remover Tool with optional given Parameters\n");
                    PrintDataBuilder.Append("SPOTD - Show privileged Operations Test Dialog\n");
                    PrintDataBuilder.Append("PRIVDLG ON|OFF - Enables or disables the Device Remover Privileged Operations confirmation Dialog\n");
                    PrintDataBuilder.Append("GDRNI - Create a Device Remover Native Image for this Executable in the Systems Cache\n");
                    PrintDataBuilder.Append("DDRNI - Delete all the Device Remover Native Images in the Systems Cache\n");
                    PrintDataBuilder.Append("PHGS - Print Hardware Devices Global State\n");
                    PrintDataBuilder.Append("PHWES - Print Hardware Event Statistics\n");
                    PrintDataBuilder.Append("CSRS - Check for System Reboot Status\n");
                    PrintDataBuilder.Append("SYSMON ON|OFF - Adds a tab to the main tabs with the Operating Systems System Monitor Control\n");
                    PrintDataBuilder.Append("PDPC - Print Device Problem Codes and their Descriptions\n");
                    PrintDataBuilder.Append("PICI - Print Print all know installed Co-Installers\n");
                    PrintDataBuilder.Append("LISTACD - List all Autocomplete information and entries from the Application database\n");
                    PrintDataBuilder.Append("FLUSHACD - Save Autocomplete information from application to the database\n");
                    PrintDataBuilder.Append("PURGEACD - Purge/delete Autocomplete information and application database\n");
                    PrintDataBuilder.Append("RELOADACD - Reload Autocomplete information and application database\n");
                    PrintDataBuilder.Append("BACKUPACD - Backup Autocomplete information and application database\n");
                    PrintDataBuilder.Append("RUNAS - Executes a process with a different user context\n");
                    PrintDataBuilder.Append("SHOWSHELL | SHELL - Shows the Device Remover Command Shell\n");
                    PrintDataBuilder.Append("HIDESHELL | EXIT - Hides the Device Remover Command Shell\n");
                    PrintDataBuilder.Append("LOAD LIBRARY [DllFullFilePath] - Loads a PE-File, in general a dll into the applications address space\n");
                    PrintDataBuilder.Append("FREE LIBRARY [DllFullFilePathOrName] - Unloads a PE-File, in general a dll from the applications address space\n");
                    PrintDataBuilder.Append("LOADED LIBRARIES - Displays a long and detailed list of all appplication loaded libraries\n");
                    PrintDataBuilder.Append("LOADED LIBRARIES SHORT - Displays a short and compact list of all appplication loaded libraries\n");
                    PrintDataBuilder.Append("LOAD PLUGIN [PlugInName or PlugInFile]- Loads a Device Remover Plug-In library\n");
                    PrintDataBuilder.Append("UNLOAD PLUGIN [PlugInName]- Unloads a Device Remover Plug-In library\n");
                    PrintDataBuilder.Append("LOADED PLUGINS - Lists all Device Remover loaded Plug-Ins\n");
                    PrintDataBuilder.Append("COMPILE PLUGINS - Performs a native image generation for all loaded/avaliable Device Remover Plug-Ins\n");
                    PrintDataBuilder.Append("WHEREIS | WHEREISEX [FileName] - Trys to find the exact location of (executable) file(s) on your systems environment\n");
                    PrintDataBuilder.Append("ISFILELOCKED [FileName] - Trys to determine if a given file has been locked by the operating system or some process\n");
                    PrintDataBuilder.Append("DRVERSION - Prints the Device Remover version information\n");
                    PrintDataBuilder.Append("LCMDP - List all available Device Remover command line parameters\n");
                    // The text is written in a single call, so the whole list appears as one
                    // undated log entry.
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(PrintDataBuilder.ToString());
                }
            }
        }
    }
}
