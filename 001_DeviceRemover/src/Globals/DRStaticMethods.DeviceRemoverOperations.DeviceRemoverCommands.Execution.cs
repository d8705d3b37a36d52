using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Properties;
using Microsoft.Win32;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class DeviceRemoverOperations
        {
            public partial class DeviceRemoverCommands
            {
                #region Command Parser

                /// <summary>
                /// The first character of a command meant for a plug-in: "@Name arguments" runs
                /// the command "arguments" of the plug-in "Name" (loading it first when needed).
                /// </summary>
                private const char PlugInCommandPrefix = '@';

                /// <summary>
                /// Runs one application command, as typed in the command box, the tray or the
                /// command shell (the commands are listed by PrintCommandsHelp). Keywords are not
                /// case sensitive and may be separated by any blanks; arguments keep their case and
                /// may be quoted. Commands that change the system, the application or its files ask
                /// for the privileged operation affirmation first, as their menu items do.
                /// Returns true when the command was recognized and started (its own success or
                /// failure is written to the message log), false when the command is unknown or
                /// lacks a required argument.
                /// </summary>
                public static bool ExecuteCommandString(string commandToExecute)
                {
                    if (commandToExecute == null)
                    {
                        return false;
                    }

                    string trimmedCommand = commandToExecute.Trim();

                    if (trimmedCommand.Length == 0)
                    {
                        return false;
                    }

                    if (trimmedCommand[0] == PlugInCommandPrefix)
                    {
                        ExecutePlugInCommand(trimmedCommand);
                        return true;
                    }

                    string normalizedCommand = Regex.Replace(trimmedCommand, @"\s+", " ").ToUpperInvariant();
                    string[] commandWords = normalizedCommand.Split(' ');
                    string commandKeyword = commandWords[0];

                    // Commands of several words first, the longer forms before the shorter.
                    switch (normalizedCommand)
                    {
                        case "PRINT TOKEN PRIVILEGES":
                            PrintTokenPrivileges();
                            return true;

                        case "RELOAD CURRENT VIEW":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.BuildCurrentViewInformation();
                            return true;

                        case "PRINT ALL DEVICES":
                            PrintAllDevices();
                            return true;

                        case "PRINT APPLICATION PROCESS INFORMATION":
                            PrintProcessInformation();
                            return true;

                        case "PRINT USER INFORMATION":
                            PrintUserInformation();
                            return true;

                        case "TRIGGER HW DETECTION":
                            TriggerHardwareDetection();
                            return true;

                        case "PRINT DRIVER STATUS":
                            PrintDeviceRemoverDriverStatus();
                            return true;

                        case "LOADED LIBRARIES":
                            PrintLoadedLibraries(false);
                            return true;

                        case "LOADED LIBRARIES SHORT":
                            PrintLoadedLibraries(true);
                            return true;

                        case "LOADED PLUGINS":
                            ListLoadedDeviceRemoverPlugIns();
                            return true;

                        case "COMPILE PLUGINS":
                            CompileDeviceRemoverPlugIns();
                            return true;
                    }

                    if ((commandWords.Length >= 2) && (commandWords[1] == "LIBRARY" || commandWords[1] == "PLUGIN"))
                    {
                        string objectArgument = GetCommandArgumentsAfterWords(trimmedCommand, 2);

                        if ((commandKeyword == "LOAD") || (commandKeyword == "FREE") || (commandKeyword == "UNLOAD"))
                        {
                            if (objectArgument.Length == 0)
                            {
                                return false;
                            }

                            if (commandWords[1] == "LIBRARY")
                            {
                                if (commandKeyword == "LOAD")
                                {
                                    LoadApplicationLibrary(objectArgument);
                                    return true;
                                }

                                if (commandKeyword == "FREE")
                                {
                                    FreeApplicationLibrary(objectArgument);
                                    return true;
                                }
                            }
                            else
                            {
                                if (commandKeyword == "LOAD")
                                {
                                    LoadDeviceRemoverPlugIn(trimmedCommand, false);
                                    return true;
                                }

                                if (commandKeyword == "UNLOAD")
                                {
                                    UnLoadDeviceRemoverPlugIn(trimmedCommand);
                                    return true;
                                }
                            }
                        }
                    }

                    string commandArguments = GetCommandArgumentsAfterWords(trimmedCommand, 1);

                    switch (commandKeyword)
                    {
                        case "?":
                        case "HELP":
                            PrintCommandsHelp();
                            return true;

                        case "CLS":
                        case "CLEAR":
                            ClearMessagesWindow();
                            return true;

                        case "CSRP":
                            if (IsPrivilegedCommandAffirmed(commandKeyword, DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment))
                            {
                                CreateSystemRestorePoint(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " " + DateTime.Now.ToString(), true);
                            }
                            return true;

                        case "LSRP":
                            ListSystemRestorePoints();
                            return true;

                        case "LPBF":
                            ListFilesMarkedForBootTimeDeletion();
                            return true;

                        case "RPBF":
                            RemoveFilesMarkedForBootTimeDeletion();
                            return true;

                        case "EXIT":
                        case "HIDESHELL":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.HideDeviceRemoverCommandShell();
                            return true;

                        case "SHOWSHELL":
                        case "SHELL":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ShowDeviceRemoverCommandShell();
                            return true;

                        case "DEVICE":
                            if (commandWords.Length < 2)
                            {
                                return false;
                            }
                            StartDeviceObjectsControlCommand(trimmedCommand);
                            return true;

                        case "DRTM":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput = true;
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Realtime monitoring output disabled.");
                            return true;

                        case "ERTM":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput = false;
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Realtime monitoring output enabled.");
                            return true;

                        case "SHUTDOWN":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Close();
                            return true;

                        case "RSDR":
                        case "RSDRNP":
                            RestartApplication(commandKeyword == "RSDR");
                            return true;

                        case "PTP":
                            PrintTokenPrivileges();
                            return true;

                        case "PRINTENV":
                            PrintEnvironmentVariables();
                            return true;

                        case "RCV":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.BuildCurrentViewInformation();
                            return true;

                        case "PAD":
                            PrintAllDevices();
                            return true;

                        case "PAPI":
                            PrintProcessInformation();
                            return true;

                        case "PUI":
                            PrintUserInformation();
                            return true;

                        case "THWD":
                            TriggerHardwareDetection();
                            return true;

                        case "PADC":
                            PrintAllDeviceClasses();
                            return true;

                        case "PDS":
                            PrintDeviceRemoverDriverStatus();
                            return true;

                        case "PDSC":
                            PrintDeviceSetupClasses();
                            return true;

                        case "STAD":
                            if (IsPrivilegedCommandAffirmed(commandKeyword, DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation | DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment))
                            {
                                LoadDeviceRemoverKernelDriver();
                            }
                            return true;

                        case "STOD":
                            if (IsPrivilegedCommandAffirmed(commandKeyword, DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation | DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment))
                            {
                                UnloadDeviceRemoverKernelDriver();
                            }
                            return true;

                        case "KILLOS":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.CrashOSLevelRequest();
                            return true;

                        case "KILLOSCSRSS":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.CrashUserCSRSSLevelRequest();
                            return true;

                        case "KILLDR":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.CrashDRApplicationRequest();
                            return true;

                        case "CHKKC":
                            CheckDRDriverCommunication();
                            return true;

                        case "PBCC":
                            PrintBugCheckCodes();
                            return true;

                        case "PHEN":
                            PrintHardwareEnumerators();
                            return true;

                        case "EXEC":
                        case "EXECUTE":
                        case "EXECSYS":
                        case "EXECUTESYS":
                        case "EXECNP":
                        case "EXECUTENP":
                        case "EXECNPT":
                        case "EXECUTENPT":
                            if (commandArguments.Length == 0)
                            {
                                return false;
                            }
                            ExecuteProcessCommand(commandKeyword, trimmedCommand);
                            return true;

                        case "VERINFO":
                        case "VERINFODBG":
                        case "RESTARTS":
                        case "DEVICEREMOVERFILEPACKER":
                            RunApplicationToolCommand(commandKeyword, commandArguments);
                            return true;

                        case "SPOTD":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Privileged Operations Test Dialog result: " +
                                DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand, null).ToString());
                            return true;

                        case "PRIVDLG":
                            return SetPrivilegedOperationDialog(commandArguments.ToUpperInvariant());

                        case "GDRNI":
                            if (IsPrivilegedCommandAffirmed(commandKeyword, DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification))
                            {
                                Exception generationError = null;
                                GenerateNativeApplicationImage(ref generationError);
                            }
                            return true;

                        case "DDRNI":
                            if (IsPrivilegedCommandAffirmed(commandKeyword, DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification))
                            {
                                DeleteAllDeviceRemoverNativeImages();
                            }
                            return true;

                        case "PHGS":
                            PrintHardwareDevicesGlobalState();
                            return true;

                        case "PHWES":
                            PrintHardwareEventStatistics();
                            return true;

                        case "CSRS":
                            CheckSystemRebootStatus();
                            return true;

                        case "SYSMON":
                            if (string.Compare(commandArguments, "ON", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                ShowSystemMonitorTab(true);
                                return true;
                            }
                            if (string.Compare(commandArguments, "OFF", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                ShowSystemMonitorTab(false);
                                return true;
                            }
                            return false;

                        case "PDPC":
                            PrintDeviceProblemCodes();
                            return true;

                        case "PICI":
                            PrintInstalledCoInstallers();
                            return true;

                        case "LISTACD":
                        case "FLUSHACD":
                        case "PURGEACD":
                        case "RELOADACD":
                        case "BACKUPACD":
                            // The operation is the keyword without "ACD", e.g. LISTACD gives LIST.
                            AutoCompleteDatabase.OperateAutoCompleteDatabase(commandKeyword.Substring(0, commandKeyword.Length - 3));
                            return true;

                        case "RUNAS":
                            RunProcessAsOtherUser(trimmedCommand);
                            return true;

                        case "WHEREIS":
                        case "WHEREISEX":
                            if (commandArguments.Length == 0)
                            {
                                return false;
                            }
                            PrintFileLocations(commandArguments.Trim('"'), commandKeyword == "WHEREISEX");
                            return true;

                        case "ISFILELOCKED":
                            if (commandArguments.Length == 0)
                            {
                                return false;
                            }
                            PrintFileLockState(commandArguments.Trim('"'));
                            return true;

                        case "DRVERSION":
                            PrintDeviceRemoverVersion();
                            return true;

                        case "LCMDP":
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Device Remover Command Line Parameters:\r\n");
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(GetDeviceRemoverCommandLineParametersString());
                            return true;
                    }

                    return false;
                }

                /// <summary>
                /// The part of a command after its first wordCount words, in its original case,
                /// e.g. ("load library C:\x y\a.dll", 2) gives "C:\x y\a.dll". Empty when there is
                /// nothing more.
                /// </summary>
                private static string GetCommandArgumentsAfterWords(string commandText, int wordCount)
                {
                    Match argumentsMatch = Regex.Match(commandText.Trim(), @"^(\S+\s+){" + wordCount.ToString() + @"}(?<arguments>.*)$", RegexOptions.Singleline);

                    return argumentsMatch.Success ? argumentsMatch.Groups["arguments"].Value.Trim() : string.Empty;
                }

                /// <summary>
                /// Asks for the privileged operation affirmation of a command; a refusal is logged
                /// and gives false.
                /// </summary>
                private static bool IsPrivilegedCommandAffirmed(string commandName, DRDataStructures.PrivilegedCommandType commandType)
                {
                    if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(commandType, null) == DialogResult.Cancel)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Executing \"" + commandName + "\" ... aborted. Reason: " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                        return false;
                    }

                    return true;
                }

                #endregion

                #region Commands

                /// <summary>
                /// Runs a "DEVICE ..." command on its own worker thread
                /// (DeviceObjectsControlCommandThread), so the window stays usable and "DEVICE
                /// ABORT" can reach a running command. STA, because the thread may ask for the
                /// privileged operation affirmation.
                /// </summary>
                private static void StartDeviceObjectsControlCommand(string deviceCommand)
                {
                    try
                    {
                        Thread deviceCommandThread = new Thread(DeviceObjectsControlCommandThread);
                        deviceCommandThread.Name = "threadDeviceObjectsControlCommandThread";
                        deviceCommandThread.IsBackground = true;
                        deviceCommandThread.SetApartmentState(ApartmentState.STA);
                        deviceCommandThread.Start(new object[] { deviceCommand });
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Could not start the \"DEVICE\" command. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Empties the messages window.
                /// </summary>
                private static void ClearMessagesWindow()
                {
                    DRRichTextBoxExClass messagesWindow = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverControls.MainLogRichTextBox;

                    if ((messagesWindow != null) && !messagesWindow.IsDisposed)
                    {
                        messagesWindow.Clear();
                    }
                }

                /// <summary>
                /// Restarts the application, with or without the command line parameters of this
                /// start, after the privileged operation affirmation.
                /// </summary>
                private static void RestartApplication(bool restartWithParameters)
                {
                    if (!IsPrivilegedCommandAffirmed(restartWithParameters ? "RSDR" : "RSDRNP", DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification))
                    {
                        return;
                    }

                    try
                    {
                        RestartDeviceRemover_ThrowsException(restartWithParameters);
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Restarting Device Remover ... failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Starts the silent re-enumeration of all hardware buses, as the menu item does.
                /// </summary>
                private static void TriggerHardwareDetection()
                {
                    if (IsPrivilegedCommandAffirmed("THWD", DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment))
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.RequestHardwareBusRescan(DRWin32API.HardwareEnumerationKind.CM_REENUMERATE_ASYNCHRONOUS,
                            DRWin32API.HardwareScanningKind.CM_LOCATE_DEVNODE_CANCELREMOVE);
                    }
                }

                /// <summary>
                /// Lists the files the system deletes at its next start: the entries of
                /// PendingFileRenameOperations (pairs of source and target) without a target. The
                /// number of pending renames is given too.
                /// </summary>
                private static void ListFilesMarkedForBootTimeDeletion()
                {
                    try
                    {
                        string[] pendingOperations = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations", null) as string[];
                        StringBuilder deletionList = new StringBuilder();
                        int deletions = 0;
                        int renames = 0;

                        if (pendingOperations != null)
                        {
                            for (int operationIndex = 0; operationIndex + 1 < pendingOperations.Length; operationIndex += 2)
                            {
                                string sourceFile = pendingOperations[operationIndex];

                                if (sourceFile.StartsWith(@"\??\"))
                                {
                                    sourceFile = sourceFile.Substring(4);
                                }

                                if (string.IsNullOrEmpty(pendingOperations[operationIndex + 1]))
                                {
                                    deletionList.AppendLine(sourceFile);
                                    ++deletions;
                                }
                                else
                                {
                                    ++renames;
                                }
                            }
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Files marked for boot time deletion: " + deletions.ToString() + " (pending boot time renames: " + renames.ToString() + ")\r\n");

                        if (deletions > 0)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(deletionList.ToString());
                        }
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Listing the files marked for boot time deletion failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Clears the pending boot time operations (all of them, see
                /// OperatingSystemOperations.RemoveFilesMarkedForBootTimeDeletion) after the
                /// privileged operation affirmation.
                /// </summary>
                private static void RemoveFilesMarkedForBootTimeDeletion()
                {
                    if (!IsPrivilegedCommandAffirmed("RPBF", DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification))
                    {
                        return;
                    }

                    Exception removalError = null;

                    if (DRStaticMethods.OperatingSystemOperations.RemoveFilesMarkedForBootTimeDeletion(ref removalError))
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Removing the files marked for boot time deletion ... success.");
                    }
                    else
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Removing the files marked for boot time deletion ... failed. Reason: " + removalError.Message);
                    }
                }

                /// <summary>
                /// Prints the environment variables of the process, the user and the system.
                /// </summary>
                private static void PrintEnvironmentVariables()
                {
                    try
                    {
                        StringBuilder environmentText = new StringBuilder();

                        foreach (EnvironmentVariableTarget variablesTarget in new EnvironmentVariableTarget[] { EnvironmentVariableTarget.Process, EnvironmentVariableTarget.User, EnvironmentVariableTarget.Machine })
                        {
                            IDictionary environmentVariables = Environment.GetEnvironmentVariables(variablesTarget);
                            List<string> variableNames = new List<string>();

                            foreach (object variableName in environmentVariables.Keys)
                            {
                                variableNames.Add(variableName.ToString());
                            }

                            variableNames.Sort(StringComparer.OrdinalIgnoreCase);

                            environmentText.AppendLine("[" + variablesTarget.ToString() + " Environment Variables: " + variableNames.Count.ToString() + "]");

                            foreach (string variableName in variableNames)
                            {
                                environmentText.AppendLine(variableName + "=" + environmentVariables[variableName]);
                            }

                            environmentText.AppendLine();
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Environment Variables:\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(environmentText.ToString());
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Printing the Environment Variables failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Prints every device collected by the last devices list build.
                /// </summary>
                private static void PrintAllDevices()
                {
                    try
                    {
                        StringBuilder devicesText = new StringBuilder();
                        int deviceIndex = 0;

                        foreach (KeyValuePair<string, DRDataStructures.DeviceInstanceObject> collectedDevice in DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDevicesList)
                        {
                            ConstructDeviceObjectStatusString(ref devicesText, collectedDevice.Value, deviceIndex);
                            ++deviceIndex;
                            Application.DoEvents();
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("All collected Devices on \"" + DRStaticData.WindowsEnvironment.MachineName + "\": " + deviceIndex.ToString());
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(devicesText.ToString());
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Printing all Devices failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Prints the state of the application's kernel driver: its file and its service.
                /// </summary>
                private static void PrintDeviceRemoverDriverStatus()
                {
                    StringBuilder driverStatus = new StringBuilder();
                    string driverFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder, DeviceRemoverKernelDriverFileName);

                    try
                    {
                        driverStatus.AppendLine("Driver File: " + driverFile);

                        if (File.Exists(driverFile))
                        {
                            FileVersionInfo driverVersion = FileVersionInfo.GetVersionInfo(driverFile);
                            driverStatus.AppendLine("Driver File Version: " + (driverVersion.FileVersion ?? DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING));
                        }
                        else
                        {
                            driverStatus.AppendLine("Driver File Version: " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING + " (not extracted)");
                        }

                        try
                        {
                            using (ServiceController driverService = new ServiceController(DeviceRemoverKernelDriverServiceName, DRStaticData.WindowsEnvironment.MachineName))
                            {
                                driverStatus.AppendLine("Driver Service: " + driverService.ServiceName + " (" + driverService.DisplayName + ")");
                                driverStatus.AppendLine("Driver Status: " + driverService.Status.ToString());
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            driverStatus.AppendLine("Driver Service: " + DeviceRemoverKernelDriverServiceName + " (not registered)");
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Device Remover Kernel Driver Status:\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(driverStatus.ToString());
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Printing the Device Remover Kernel Driver Status failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Prints the properties of every device setup class of the system.
                /// </summary>
                private static void PrintDeviceSetupClasses()
                {
                    try
                    {
                        Exception setupClassesError = null;
                        List<DRDataStructures.DeviceSetupClassObject> setupClasses = DRStaticMethods.DeviceOperations.GetFullDeviceSetupClassesInformationOnSystem(ref setupClassesError);

                        if (setupClasses == null)
                        {
                            throw setupClassesError ?? new Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985);
                        }

                        StringBuilder setupClassesText = new StringBuilder();

                        foreach (DRDataStructures.DeviceSetupClassObject setupClass in setupClasses)
                        {
                            setupClassesText.AppendLine(DRStaticMethods.RuntimeOperations.GetObjectProperties(setupClass));
                            Application.DoEvents();
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Device Setup Classes on \"" + DRStaticData.WindowsEnvironment.MachineName + "\": " + setupClasses.Count.ToString() + "\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(setupClassesText.ToString());
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Printing the Device Setup Classes failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Prints the bug check (blue screen) codes with their names, as the message table
                /// of the system kernel image holds them.
                /// </summary>
                private static void PrintBugCheckCodes()
                {
                    try
                    {
                        string kernelImage = DRStaticMethods.WindowsInformation.GetWindowsNTKernelImageFileOnSystem();
                        StringBuilder bugCheckText = new StringBuilder();
                        int bugCheckCodes = 0;

                        for (int bugCheckCode = 1; bugCheckCode <= 0x1FF; bugCheckCode++)
                        {
                            string bugCheckMessage = string.Empty;
                            Exception messageError = null;

                            if (DRStaticMethods.BinaryImageOperations.GetMessageEntryFromPEBinary(kernelImage, bugCheckCode, 0, ref bugCheckMessage, ref messageError) && (bugCheckMessage.Trim().Length > 0))
                            {
                                bugCheckText.AppendLine("0x" + bugCheckCode.ToString("X8") + " - " + bugCheckMessage.Trim());
                                ++bugCheckCodes;
                            }

                            Application.DoEvents();
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Bug Check Codes in \"" + kernelImage + "\": " + bugCheckCodes.ToString() + "\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(bugCheckText.ToString());
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Printing the Bug Check Codes failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Prints the names of the hardware enumerators of the system.
                /// </summary>
                private static void PrintHardwareEnumerators()
                {
                    try
                    {
                        List<string> hardwareEnumerators = DRStaticMethods.DeviceOperations.GetSystemHardwareEnumeratorNames(DRStaticData.WindowsEnvironment.MachineName);

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Hardware Enumerators on \"" + DRStaticData.WindowsEnvironment.MachineName + "\": " + hardwareEnumerators.Count.ToString() + "\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(string.Join("\r\n", hardwareEnumerators.ToArray()) + "\r\n");
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Printing the Hardware Enumerators failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Prints the global state of the hardware and devices data of the application.
                /// </summary>
                private static void PrintHardwareDevicesGlobalState()
                {
                    StringBuilder stateText = new StringBuilder();

                    stateText.AppendLine("Machine: " + DRStaticData.WindowsEnvironment.MachineName);
                    stateText.AppendLine("Current Hardware Profile: " + DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString);
                    stateText.AppendLine("Configuration Manager Machine Handle: 0x" + DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle.ToString("X"));
                    stateText.AppendLine("Device Information Set Handle: 0x" + DRStaticData.HardwareAndDevicesInformation.DevicesInfoSetHandle.ToString("X"));
                    stateText.AppendLine("System Reboot needed for Hardware: " + DRStaticData.HardwareAndDevicesInformation.IsSystemRebootNeededForHardware.ToString());
                    stateText.AppendLine("Collected Devices: " + DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDevicesList.Count.ToString());
                    stateText.AppendLine("Device Classes: " + DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses.Count.ToString());
                    stateText.AppendLine("Device Classes with attached Devices: " + DRStaticData.HardwareAndDevicesInformation.SystemAttachedEnumeratedDeviceClasses.Count.ToString());
                    stateText.AppendLine("Device Setup Classes: " + DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceSetupClassObjects.Count.ToString());
                    stateText.AppendLine("Device Enumerators: " + DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDeviceEnumerators.Count.ToString());
                    stateText.AppendLine("Hardware Removal Access: " + DRStaticData.HardwareAndDevicesInformation.MissingHardwareRemovalAccessRightsString);

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Hardware Devices Global State:\r\n");
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(stateText.ToString());
                }

                /// <summary>
                /// Prints the device change messages received in this session, in total and per
                /// event.
                /// </summary>
                private static void PrintHardwareEventStatistics()
                {
                    StringBuilder statisticsText = new StringBuilder();

                    lock (deviceChangeMessagesPerEvent)
                    {
                        statisticsText.AppendLine("Total Device Change Events: " + DRStaticData.DeviceRemoverDiagnostics.DeviceChangeMessagesCounter.DBT_EVENTSTOTAL.ToString());

                        foreach (KeyValuePair<DRWin32API.WM_DEVICECHANGE_MESSAGES, ulong> eventCount in deviceChangeMessagesPerEvent)
                        {
                            statisticsText.AppendLine(eventCount.Key.ToString() + ": " + eventCount.Value.ToString());
                        }
                    }

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Hardware Event Statistics:\r\n");
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(statisticsText.ToString());
                }

                /// <summary>
                /// Tells whether the system or the application must be restarted and why; a needed
                /// restart for hardware changes is offered to the user.
                /// </summary>
                private static void CheckSystemRebootStatus()
                {
                    try
                    {
                        bool hardwareReboot = DRStaticData.HardwareAndDevicesInformation.IsSystemRebootNeededForHardware;
                        bool applicationFilesReboot = IsGlobalFlagSet(DRDataStructures.ApplicationGlobalFlags.DR_OPERATING_SYSTEM_MUST_BE_RESTARTED);
                        bool applicationRestart = IsGlobalFlagSet(DRDataStructures.ApplicationGlobalFlags.DR_DEVICEREMOVER_MUST_BE_RESTARTED);
                        string[] pendingOperations = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations", null) as string[];
                        bool pendingFileOperations = (pendingOperations != null) && (pendingOperations.Length > 0);

                        StringBuilder rebootText = new StringBuilder();
                        rebootText.AppendLine("System Reboot required: " + ((hardwareReboot || applicationFilesReboot || pendingFileOperations) ? "Yes" : "No"));
                        rebootText.AppendLine("Hardware changes need a reboot: " + hardwareReboot.ToString());
                        rebootText.AppendLine("Device Remover core files need a reboot: " + applicationFilesReboot.ToString());
                        rebootText.AppendLine("Pending boot time file operations: " + pendingFileOperations.ToString());
                        rebootText.AppendLine("Device Remover must be restarted: " + applicationRestart.ToString());

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("System Reboot Status:\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(rebootText.ToString());

                        NotifySystemRebootRequirementIfNeeded(true, DRWin32API.ShutdownReason.MajorHardware);
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Checking the System Reboot Status failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Prints the device problem codes with the texts Device Manager shows for them.
                /// </summary>
                private static void PrintDeviceProblemCodes()
                {
                    IntPtr machineHandle = IntPtr.Zero;

                    try
                    {
                        DRWin32API.SetupAPI.CM_Connect_Machine(@"\\" + DRStaticData.WindowsEnvironment.MachineName, out machineHandle);

                        StringBuilder problemCodesText = new StringBuilder();
                        List<uint> printedCodes = new List<uint>();

                        foreach (DRWin32API.DeviceInstanceProblems problemCode in Enum.GetValues(typeof(DRWin32API.DeviceInstanceProblems)))
                        {
                            uint problemNumber = (uint)problemCode;

                            // Several names may share one code (e.g. CM_PROB_NONE and
                            // CM_PROB_SUCCESS); each code is printed once.
                            if (printedCodes.Contains(problemNumber))
                            {
                                continue;
                            }

                            printedCodes.Add(problemNumber);

                            StringBuilder problemText = new StringBuilder();
                            uint textLength = DRWin32API.DeviceManagerAPI.DeviceProblemText(machineHandle, null, problemNumber, problemText, 0);
                            problemText.Capacity = (int)textLength + 1;
                            DRWin32API.DeviceManagerAPI.DeviceProblemText(machineHandle, null, problemNumber, problemText, (uint)problemText.Capacity);

                            problemCodesText.AppendLine("Code " + problemNumber.ToString() + " (" + problemCode.ToString() + "): " + problemText.ToString().Trim());
                            Application.DoEvents();
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Device Problem Codes and their Descriptions:\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(problemCodesText.ToString());
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Printing the Device Problem Codes failed. Reason: " + exceptionInfo.Message);
                    }
                    finally
                    {
                        if (machineHandle != IntPtr.Zero)
                        {
                            DRWin32API.SetupAPI.CM_Disconnect_Machine(machineHandle);
                        }
                    }
                }

                /// <summary>
                /// Prints the class co-installers registered on the system
                /// (Control\CoDeviceInstallers: per setup class the "library,entry point" list).
                /// </summary>
                private static void PrintInstalledCoInstallers()
                {
                    try
                    {
                        StringBuilder coInstallersText = new StringBuilder();
                        int coInstallers = 0;

                        using (RegistryKey coInstallersKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\CoDeviceInstallers", false))
                        {
                            if (coInstallersKey != null)
                            {
                                foreach (string setupClassGuid in coInstallersKey.GetValueNames())
                                {
                                    string setupClassName;

                                    try
                                    {
                                        setupClassName = DRStaticMethods.DeviceOperations.GetDeviceClassFriendlyNameFromGuid(new Guid(setupClassGuid));
                                    }
                                    catch
                                    {
                                        setupClassName = DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;
                                    }

                                    coInstallersText.AppendLine(setupClassName + " " + setupClassGuid + ":");

                                    object coInstallerEntries = coInstallersKey.GetValue(setupClassGuid);
                                    string[] coInstallerList = (coInstallerEntries as string[]) ?? new string[] { Convert.ToString(coInstallerEntries) };

                                    foreach (string coInstaller in coInstallerList)
                                    {
                                        coInstallersText.AppendLine("\t" + coInstaller);
                                        ++coInstallers;
                                    }

                                    Application.DoEvents();
                                }
                            }
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Installed Class Co-Installers: " + coInstallers.ToString() + "\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(coInstallersText.ToString());
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Printing the installed Co-Installers failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Runs "EXEC..." commands: the file (first argument) with the remaining
                /// arguments, after the privileged operation affirmation. EXEC runs it elevated,
                /// EXECSYS under the LocalSystem account if possible, EXECNP with a restricted
                /// (safer) token, EXECNPT with a restricted token that has all its privileges
                /// enabled.
                /// </summary>
                private static void ExecuteProcessCommand(string commandKeyword, string commandText)
                {
                    try
                    {
                        if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand, new string[] { "PrivilegedProcessExecution" }) == DialogResult.Cancel)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Executing \"" + commandKeyword + "\" ... aborted. Reason: " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                            return;
                        }

                        string[] commandParameters = DRStaticMethods.EnvironmentOperations.GetCommandLineParametersByWinAPI(commandText);
                        string executableFile;
                        string executableArguments;

                        if (commandParameters.Length >= 2)
                        {
                            executableFile = commandParameters[1];

                            List<string> argumentList = new List<string>();

                            for (int parameterIndex = 2; parameterIndex < commandParameters.Length; parameterIndex++)
                            {
                                argumentList.Add(DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(commandParameters[parameterIndex]));
                            }

                            executableArguments = string.Join(" ", argumentList.ToArray());
                        }
                        else
                        {
                            // The command line could not be split; the first word after the
                            // keyword is the file.
                            string[] plainParameters = GetCommandArgumentsAfterWords(commandText, 1).Split(new char[] { ' ' }, 2);
                            executableFile = plainParameters[0];
                            executableArguments = (plainParameters.Length > 1) ? plainParameters[1] : string.Empty;
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Executing \"" + executableFile + "\" with parameters \"" + executableArguments + "\" ...");

                        switch (commandKeyword)
                        {
                            case "EXEC":
                            case "EXECUTE":
                                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(Path.GetFileName(executableFile), executableFile, executableArguments);
                                break;

                            case "EXECSYS":
                            case "EXECUTESYS":
                                DRStaticMethods.ProcessOperations.ExecuteApplication_SystemAccountIfPossible_ThrowsException(Path.GetFileName(executableFile), executableFile, executableArguments, null);
                                break;

                            case "EXECNP":
                            case "EXECUTENP":
                                DRStaticMethods.ProcessOperations.CreateProcessWithRestrictedToken_ThrowsException(executableFile, executableArguments, false);
                                break;

                            default:
                                DRStaticMethods.ProcessOperations.CreateProcessWithRestrictedToken_ThrowsException(executableFile, executableArguments, true);
                                break;
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Executing \"" + executableFile + "\" ... success.");
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Executing \"" + commandKeyword + "\" ... failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Runs a bundled tool by name (verinfo, verinfodbg, restarts,
                /// deviceremoverfilepacker) as its menu item does: the tool and its batch file are
                /// extracted when missing and the batch file runs elevated in a command prompt,
                /// here with the given parameters.
                /// </summary>
                private static void RunApplicationToolCommand(string toolKeyword, string toolParameters)
                {
                    try
                    {
                        if (!IsPrivilegedCommandAffirmed(toolKeyword, DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification))
                        {
                            return;
                        }

                        string toolName;
                        byte[] toolExecutable;
                        byte[] toolBatchFile;

                        switch (toolKeyword)
                        {
                            case "VERINFO":
                                toolName = "verinfo";
                                toolExecutable = Resources.verinfo_exe_gz;
                                toolBatchFile = Resources.verinfo_bat_gz;
                                break;

                            case "VERINFODBG":
                                toolName = "verinfodbg";
                                toolExecutable = Resources.verinfodbg_exe_gz;
                                toolBatchFile = Resources.verinfodbg_bat_gz;
                                break;

                            case "RESTARTS":
                                toolName = "restarts";
                                toolExecutable = Resources.restarts_exe_gz;
                                toolBatchFile = Resources.restarts_bat_gz;
                                break;

                            default:
                                toolName = "DeviceRemoverFilePacker";
                                toolExecutable = Resources.DeviceRemoverFilePacker_exe_gz;
                                toolBatchFile = Resources.DeviceRemoverFilePacker_bat_gz;
                                break;
                        }

                        try
                        {
                            ExtractDRApplicationToolOnMissing_ThrowsException(toolName + ".exe", toolExecutable, false, string.Empty);
                            ExtractDRApplicationToolOnMissing_ThrowsException(toolName + ".bat", toolBatchFile, true, DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder);
                        }
                        catch (Exception extractionException)
                        {
                            // A copy already in the tools folder can still be run.
                            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + extractionException.ToString() + "\r\n");
                        }

                        string batchFile = DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, toolName + ".bat"));

                        DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(toolName, "cmd.exe", " /K " + batchFile + ((toolParameters.Length > 0) ? " " + toolParameters : string.Empty));
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Executing the Application Tool \"" + toolKeyword + "\" failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// "PRIVDLG ON|OFF": switches the privileged operation affirmation dialog on or off.
                /// Switching it off is itself a privileged operation and asks for the affirmation
                /// first. False for another argument.
                /// </summary>
                private static bool SetPrivilegedOperationDialog(string dialogState)
                {
                    if (dialogState == "ON")
                    {
                        DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.ShowPrivilegedOperationDialog = true;
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Privileged Operations confirmation Dialog enabled.");
                        return true;
                    }

                    if (dialogState == "OFF")
                    {
                        if (IsPrivilegedCommandAffirmed("PRIVDLG OFF", DRDataStructures.PrivilegedCommandType.DeviceRemoverEnvironmentModification))
                        {
                            DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.ShowPrivilegedOperationDialog = false;
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Privileged Operations confirmation Dialog disabled.");
                        }
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// "RUNAS [file [arguments]]": runs a program under credentials the user enters;
                /// without a file one is chosen in a file dialog.
                /// </summary>
                private static void RunProcessAsOtherUser(string commandText)
                {
                    try
                    {
                        string[] commandParameters = DRStaticMethods.EnvironmentOperations.GetCommandLineParametersByWinAPI(commandText);
                        string executableFile = (commandParameters.Length >= 2) ? commandParameters[1] : string.Empty;
                        List<string> argumentList = new List<string>();

                        for (int parameterIndex = 2; parameterIndex < commandParameters.Length; parameterIndex++)
                        {
                            argumentList.Add(DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(commandParameters[parameterIndex]));
                        }

                        if (executableFile.Length == 0)
                        {
                            using (OpenFileDialog executableDialog = new OpenFileDialog())
                            {
                                executableDialog.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select a file to execute as another user ...";
                                executableDialog.Filter = "Exe files (*.exe)|*.exe|All files|*";

                                if (executableDialog.ShowDialog(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm) == DialogResult.Cancel)
                                {
                                    return;
                                }

                                executableFile = executableDialog.FileName;
                            }
                        }

                        Exception executionError = null;

                        if (!DRStaticMethods.ProcessOperations.ExecuteApplicationPromptForUserCredentials(executableFile, string.Join(" ", argumentList.ToArray()),
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Handle, ref executionError))
                        {
                            throw executionError ?? new Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985);
                        }
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Executing as another user failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// "LOAD LIBRARY file": loads a library into the application (it stays loaded until
                /// freed or the application ends).
                /// </summary>
                private static void LoadApplicationLibrary(string libraryFile)
                {
                    if (!IsPrivilegedCommandAffirmed("LOAD LIBRARY", DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification))
                    {
                        return;
                    }

                    string libraryPath = libraryFile.Trim('"');

                    if (DRStaticMethods.ProcessOperations.LoadLibraryAndAddToApplicationLoadedLibraries(libraryPath))
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Loading Library \"" + libraryPath + "\" ... success.");
                    }
                    else
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Loading Library \"" + libraryPath + "\" ... failed. Reason: the library could not be loaded or is loaded already.");
                    }
                }

                /// <summary>
                /// "FREE LIBRARY file or name": unloads a library loaded by the application, found
                /// by its path or file name; any other loaded module of that name is freed once.
                /// </summary>
                private static void FreeApplicationLibrary(string libraryNameOrPath)
                {
                    if (!IsPrivilegedCommandAffirmed("FREE LIBRARY", DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification))
                    {
                        return;
                    }

                    string libraryName = libraryNameOrPath.Trim('"');

                    try
                    {
                        IntPtr libraryHandle = IntPtr.Zero;

                        foreach (KeyValuePair<IntPtr, string> loadedLibrary in DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries)
                        {
                            if ((string.Compare(loadedLibrary.Value, libraryName, StringComparison.OrdinalIgnoreCase) == 0) ||
                                (string.Compare(Path.GetFileName(loadedLibrary.Value), libraryName, StringComparison.OrdinalIgnoreCase) == 0))
                            {
                                libraryHandle = loadedLibrary.Key;
                                break;
                            }
                        }

                        if (libraryHandle != IntPtr.Zero)
                        {
                            DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries.Remove(libraryHandle);
                        }
                        else
                        {
                            libraryHandle = DRWin32API.Kernel32API.GetModuleHandle(libraryName);
                        }

                        if (libraryHandle == IntPtr.Zero)
                        {
                            throw new Win32Exception(126);
                        }

                        if (!DRWin32API.Kernel32API.FreeLibrary(libraryHandle))
                        {
                            throw new Win32Exception();
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Freeing Library \"" + libraryName + "\" ... success.");
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Freeing Library \"" + libraryName + "\" ... failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Prints the modules loaded into the application: in short one line each (base
                /// address, size, path), else all their properties.
                /// </summary>
                private static void PrintLoadedLibraries(bool shortList)
                {
                    try
                    {
                        StringBuilder librariesText = new StringBuilder();
                        int libraries = 0;

                        using (Process currentProcess = Process.GetCurrentProcess())
                        {
                            foreach (ProcessModule loadedModule in currentProcess.Modules)
                            {
                                if (shortList)
                                {
                                    librariesText.AppendLine("0x" + loadedModule.BaseAddress.ToString("X" + (IntPtr.Size * 2).ToString()) + "  " +
                                        loadedModule.ModuleMemorySize.ToString().PadLeft(10) + "  " + loadedModule.FileName);
                                }
                                else
                                {
                                    librariesText.AppendLine("Library: " + loadedModule.ModuleName + "\n------------------------------------");
                                    librariesText.AppendLine(DRStaticMethods.RuntimeOperations.GetObjectProperties(loadedModule));
                                }

                                ++libraries;
                                loadedModule.Dispose();
                                Application.DoEvents();
                            }
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Application loaded Libraries: " + libraries.ToString() + "\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(librariesText.ToString());
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Printing the loaded Libraries failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// "WHEREIS name" prints where the system finds the file (the search the
                /// application uses for system files); "WHEREISEX name" prints every match in the
                /// application folder, the working folder, the system and Windows folders and the
                /// folders of PATH, trying the PATHEXT extensions for a name without extension.
                /// </summary>
                private static void PrintFileLocations(string fileName, bool extendedSearch)
                {
                    try
                    {
                        if (!extendedSearch)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Location of \"" + fileName + "\": " +
                                DRStaticMethods.FileSystemOperations.FindPathForFileName(fileName));
                            return;
                        }

                        List<string> searchFolders = new List<string>();
                        searchFolders.Add(DRStaticData.DeviceRemoverProcess.ExecutableDirectory);
                        searchFolders.Add(Environment.CurrentDirectory);
                        searchFolders.Add(DRStaticData.WindowsEnvironment.SystemDirectory);
                        searchFolders.Add(DRStaticData.WindowsEnvironment.WindowsDirectory);
                        searchFolders.AddRange((Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(new char[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries));

                        List<string> candidateNames = new List<string>();
                        candidateNames.Add(fileName);

                        if (Path.GetExtension(fileName).Length == 0)
                        {
                            foreach (string executableExtension in (Environment.GetEnvironmentVariable("PATHEXT") ?? ".COM;.EXE;.BAT;.CMD").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                candidateNames.Add(fileName + executableExtension.ToLowerInvariant());
                            }
                        }

                        List<string> foundFiles = new List<string>();

                        foreach (string searchFolder in searchFolders)
                        {
                            foreach (string candidateName in candidateNames)
                            {
                                try
                                {
                                    string candidatePath = Path.GetFullPath(Path.Combine(searchFolder.Trim().Trim('"'), candidateName));

                                    if (File.Exists(candidatePath) && !foundFiles.Exists(delegate(string foundFile) { return string.Compare(foundFile, candidatePath, StringComparison.OrdinalIgnoreCase) == 0; }))
                                    {
                                        foundFiles.Add(candidatePath);
                                    }
                                }
                                catch
                                {
                                    // Folders of PATH that are no valid path are skipped.
                                }
                            }
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Locations of \"" + fileName + "\": " + foundFiles.Count.ToString() + "\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(string.Join("\r\n", foundFiles.ToArray()) + "\r\n");
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Searching for \"" + fileName + "\" failed. Reason: " + exceptionInfo.Message);
                    }
                }

                /// <summary>
                /// Tells whether a file is locked: it is opened for reading without sharing; a
                /// sharing violation means another process (or the system) holds it open.
                /// </summary>
                private static void PrintFileLockState(string fileName)
                {
                    string lockState;

                    try
                    {
                        if (!File.Exists(fileName))
                        {
                            lockState = new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message;
                        }
                        else
                        {
                            using (FileStream lockTestStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                            {
                                lockState = "not locked";
                            }
                        }
                    }
                    catch (UnauthorizedAccessException accessException)
                    {
                        lockState = "unknown, access denied (" + accessException.Message + ")";
                    }
                    catch (IOException lockException)
                    {
                        lockState = "locked (" + lockException.Message + ")";
                    }
                    catch (Exception exceptionInfo)
                    {
                        lockState = "unknown (" + exceptionInfo.Message + ")";
                    }

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("File \"" + fileName + "\" is " + lockState + ".");
                }

                /// <summary>
                /// Prints the version information of the application.
                /// </summary>
                private static void PrintDeviceRemoverVersion()
                {
                    StringBuilder versionText = new StringBuilder();

                    versionText.AppendLine(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion);
                    versionText.AppendLine("Version: " + DRStaticData.DeviceRemoverInformation.AssemblyVersionString);
                    versionText.AppendLine("Copyright: " + DRStaticData.DeviceRemoverInformation.AssemblyCopyright);
                    versionText.AppendLine("Runtime Version: " + DRStaticData.DeviceRemoverInformation.AssemblyImageRuntimeVersion);
                    versionText.AppendLine("Executable: " + DRStaticData.DeviceRemoverProcess.ExecutableFullPath);
                    versionText.AppendLine("MD5: " + DRStaticData.DeviceRemoverInformation.AssemblyMD5HashString);

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Device Remover Version Information:\r\n");
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(versionText.ToString());
                }

                #endregion

                #region System Restore Point

                /// <summary>
                /// Starts the creation of a System Restore Point of the given name (cut to 255
                /// characters) on a worker thread of the main form. With showProgressAndResult a
                /// progress window is shown; the result is reported in the message log and a
                /// message box. Returns false when System Restore is not supported or not available
                /// (logged), true when the creation was started.
                /// </summary>
                public static bool CreateSystemRestorePoint(string restorePointName, bool showProgressAndResult)
                {
                    try
                    {
                        if (DRStaticData.WindowsEnvironment.IsWindowsW2K)
                        {
                            throw new NotSupportedException(DRStaticData.WindowsEnvironment.Win32ErrorMessages.FUNCTION_ON_SYSTEM_NOT_SUPPORTED_120);
                        }

                        if (!DRStaticMethods.WindowsInformation.IsSystemRestoreEnabledAndAvailable())
                        {
                            throw new Exception("System Restore is not available on your System. Please make sure it is enabled and running!");
                        }

                        string pointName = (restorePointName ?? string.Empty).Trim();

                        if (pointName.Length == 0)
                        {
                            pointName = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " " + DateTime.Now.ToString();
                        }

                        if (pointName.Length > 255)
                        {
                            pointName = pointName.Substring(0, 255);
                        }

                        DRMainForm mainForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;
                        mainForm.InitiateSystemRestorePointCreation(pointName, showProgressAndResult ? mainForm : null, null, showProgressAndResult);

                        return true;
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Creating System Restore Point \"" + restorePointName + "\" ... failed. Reason: " + exceptionInfo.Message);
                        return false;
                    }
                }

                #endregion

                #region System Monitor Tab

                /// <summary>The name of the System Monitor tab page in the main tabs.</summary>
                private const string SystemMonitorTabPageName = "drTabPageClassSystemMonitor";

                /// <summary>
                /// Adds (and selects) or removes the tab with the operating system's System Monitor
                /// control in the main tabs. Returns true when the tab is shown or was removed,
                /// false when the control cannot be created or there is no tab to remove.
                /// </summary>
                public static bool ShowSystemMonitorTab(bool showTab)
                {
                    DRTabPageClass systemMonitorTabPage = null;

                    try
                    {
                        DRTabControlClass mainTabs = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTabControlDRDevicesListAndTree;
                        TabPage existingTabPage = mainTabs.TabPages[SystemMonitorTabPageName];

                        if (!showTab)
                        {
                            if (existingTabPage == null)
                            {
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("The System Monitor tab is not shown.");
                                return false;
                            }

                            mainTabs.TabPages.Remove(existingTabPage);
                            existingTabPage.Dispose();
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("System Monitor tab removed.");
                            return true;
                        }

                        if (existingTabPage != null)
                        {
                            mainTabs.SelectedTab = existingTabPage;
                            return true;
                        }

                        systemMonitorTabPage = new DRTabPageClass();
                        systemMonitorTabPage.Name = SystemMonitorTabPageName;
                        systemMonitorTabPage.Text = "System Monitor";

                        DRAxHostingControlClass systemMonitorControl = new DRAxHostingControlClass(DRStaticData.WindowsEnvironment.SystemMonitorGuid.ToString());
                        systemMonitorControl.Dock = DockStyle.Fill;
                        // Creating the window creates the ActiveX control, so a missing control
                        // fails here, before its tab is shown.
                        systemMonitorControl.CreateControl();
                        systemMonitorTabPage.Controls.Add(systemMonitorControl);

                        mainTabs.TabPages.Add(systemMonitorTabPage);
                        mainTabs.SelectedTab = systemMonitorTabPage;

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("System Monitor tab added.");
                        return true;
                    }
                    catch (Exception exceptionInfo)
                    {
                        if (systemMonitorTabPage != null)
                        {
                            try
                            {
                                if (systemMonitorTabPage.Parent is TabControl)
                                {
                                    ((TabControl)systemMonitorTabPage.Parent).TabPages.Remove(systemMonitorTabPage);
                                }

                                systemMonitorTabPage.Dispose();
                            }
                            catch
                            {
                            }
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Showing the System Monitor tab failed. Reason: " + exceptionInfo.Message);
                        return false;
                    }
                }

                #endregion

                #region Device Remover Plug-In Loader

                /// <summary>
                /// "LOAD PLUGIN name or file": loads a plug-in into its own application domain and
                /// adds it to the loaded plug-ins under its name. The plug-in is a file path or a
                /// name, looked up in the plug-ins folder (and its subfolders) as "name",
                /// "name.dll" or "DeviceRemover.PlugIn.name.dll". The privileged operation
                /// affirmation is asked first. With loadPlugInSilently (start-up loading) only
                /// failures are logged. Returns true when the plug-in is loaded (also when it was
                /// loaded already).
                /// </summary>
                private static bool LoadDeviceRemoverPlugIn(string commandToExecute, bool loadPlugInSilently)
                {
                    string plugInArgument = GetCommandArgumentsAfterWords(commandToExecute, 2).Trim('"');
                    DRDataStructures.DeviceRemoverPlugInObject plugInObject = null;

                    try
                    {
                        if (plugInArgument.Length == 0)
                        {
                            throw new ArgumentException("Parameter missing on the command \"" + commandToExecute + "\"");
                        }

                        if (!loadPlugInSilently)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to load Device Remover Plug-In \"" + plugInArgument + "\" ...");
                        }

                        if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification
                            | DRDataStructures.PrivilegedCommandType.DeviceRemoverUIModification
                            | DRDataStructures.PrivilegedCommandType.DeviceRemoverEnvironmentModification, new string[] { "DeviceRemoverPlugInLoadRequest" }) == DialogResult.Cancel)
                        {
                            throw new Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                        }

                        string plugInFile = FindDeviceRemoverPlugInFile(plugInArgument);

                        if (plugInFile == null)
                        {
                            throw new FileNotFoundException("No Plug-In file found for \"" + plugInArgument + "\" in: " + DRStaticData.DeviceRemoverConfiguration.ApplicationPlugInsFolder);
                        }

                        FileInfo plugInFileInfo = new FileInfo(plugInFile);

                        foreach (KeyValuePair<string, DRDataStructures.DeviceRemoverPlugInObject> loadedPlugIn in DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns)
                        {
                            if (IsPlugInAlreadyLoaded(loadedPlugIn.Key, plugInFileInfo) == DRDataStructures.TriStateResult.True)
                            {
                                if (!loadPlugInSilently)
                                {
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Device Remover Plug-In \"" + loadedPlugIn.Key + "\" is loaded already from: " + plugInFileInfo.FullName);
                                }

                                return true;
                            }
                        }

                        plugInObject = new DRDataStructures.DeviceRemoverPlugInObject(plugInFileInfo.FullName);
                        string plugInIdentifier = plugInObject.DRPlugIn_PlugInName.ToUpperInvariant();

                        if (DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.ContainsKey(plugInIdentifier))
                        {
                            throw new InvalidOperationException("Another Plug-In named \"" + plugInObject.DRPlugIn_PlugInName + "\" is loaded already from: " +
                                DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns[plugInIdentifier].DRPlugIn_PlugInFileName);
                        }

                        DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.Add(plugInIdentifier, plugInObject);

                        if (!loadPlugInSilently)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Loading Device Remover Plug-In \"" + plugInObject.DRPlugIn_PlugInName + "\" (" +
                                plugInObject.DRPlugIn_PlugInDescription + ") from \"" + plugInObject.DRPlugIn_PlugInFileName + "\" ... success.");
                        }

                        return true;
                    }
                    catch (Exception exceptionInfo)
                    {
                        // A plug-in that was loaded but not added is unloaded again with its domain
                        // and its shadow copies.
                        if ((plugInObject != null) && !DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.ContainsValue(plugInObject))
                        {
                            try
                            {
                                string shadowCopyFolder = plugInObject.DRPlugIn_PlugInShadowCopyFolder;
                                plugInObject.Dispose();
                                AppDomain.Unload(plugInObject.DRPlugIn_PlugInAppDomain);
                                Directory.Delete(shadowCopyFolder, true);
                            }
                            catch
                            {
                            }
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Loading Device Remover Plug-In \"" + plugInArgument + "\" ... failed. Reason: " + exceptionInfo.Message);
                        return false;
                    }
                }

                /// <summary>
                /// The file of a plug-in given by path or by name (see LoadDeviceRemoverPlugIn);
                /// null when none is found.
                /// </summary>
                private static string FindDeviceRemoverPlugInFile(string plugInNameOrFile)
                {
                    if (File.Exists(plugInNameOrFile))
                    {
                        return Path.GetFullPath(plugInNameOrFile);
                    }

                    if (!Directory.Exists(DRStaticData.DeviceRemoverConfiguration.ApplicationPlugInsFolder))
                    {
                        return null;
                    }

                    string[] candidateNames = new string[] { plugInNameOrFile, plugInNameOrFile + ".dll", "DeviceRemover.PlugIn." + plugInNameOrFile + ".dll" };

                    foreach (string plugInFile in Directory.GetFiles(DRStaticData.DeviceRemoverConfiguration.ApplicationPlugInsFolder, "*", SearchOption.AllDirectories))
                    {
                        foreach (string candidateName in candidateNames)
                        {
                            if (string.Compare(Path.GetFileName(plugInFile), candidateName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                return plugInFile;
                            }
                        }
                    }

                    return null;
                }

                #endregion
            }
        }
    }
}
