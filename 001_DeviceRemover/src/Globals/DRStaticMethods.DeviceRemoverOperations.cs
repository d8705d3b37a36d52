/*
 * Runs configured external tools from the main menu, removes those tool entries from the menu
 * again, and manages plug-ins kept in their own application domains. For plug-ins it can run a
 * command, check whether one is loaded, list them, build native images for them, and unload them.
 * Each user-triggered operation first calls PromptForPrivilegedExecutionAffirmation and stops when
 * the answer is Cancel. The plug-in methods read and change the shared
 * DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns dictionary, and most of them catch
 * their own exceptions and report through the main form's message log. Plug-in compilation runs on
 * a worker thread guarded by a named mutex that the worker closes when it ends, and menu clearing
 * reads and changes the menu only through the ThreadSafe menu helpers.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using DeviceRemover.Classes;
using DeviceRemover.Forms;

// Static Methods Class
namespace DeviceRemover.Globals
{
    /// <summary>
    /// <para>
    /// DRStaticMethods class built for DeviceRemover main application higher level operations
    /// </para>
    /// </summary>
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class DeviceRemoverOperations
        {
            public sealed partial class ApplicationExtraToolsDatabase
            {
                /// <summary>
                /// Runs the executable of one configured extra tool. ExecutionType picks where the
                /// parameters come from: True means none, False means the stored
                /// ToolExecutableParameters, and Unknown means the user types them.
                /// ExecutionContext picks how the tool starts: State0 elevated, State1 non-elevated
                /// when possible, State2 under credentials the user enters. Any failure in these
                /// calls ends in the single catch below, which logs the failure and shows a warning
                /// instead of passing the exception on.
                /// </summary>
                public static void ExecuteApplicationExtraTool(DRDataStructures.ApplicationExtraTool extraTool)
                {
                    // Filled through ref by ExecuteApplicationPromptForUserCredentials when that
                    // call reports failure, so the State2 branches can rethrow it into the common
                    // catch.
                    Exception exceptionObject = null;

                    try
                    {
                        // Check for Privileged Execution affirmation
                        if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand, new string[] { "PrivilegedProcessExecution", "ApplicationExtraToolExecution" }) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            // A Cancel answer returns before anything runs and shows no message;
                            // any other result goes on.
                            return;
                        }

                        // Get application and parameters
                        switch (extraTool.ToolExecutionOptions.ExecutionType)
                        {
                            // True means the tool takes no parameters, so every start call in this
                            // case passes string.Empty even when ToolExecutableParameters holds
                            // text.
                            case DRDataStructures.TriStateResult.True:

                                // Only State0, State1 and State2 start anything. Any other
                                // ExecutionContext value falls through to break, and the method
                                // returns without running the tool or reporting anything.
                                if (extraTool.ToolExecutionOptions.ExecutionContext == DRDataStructures.MultiState10Result.State0)
                                {
                                    DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(extraTool.ToolMenuText, extraTool.ToolExecutableFullPath, string.Empty);
                                }
                                else if (extraTool.ToolExecutionOptions.ExecutionContext == DRDataStructures.MultiState10Result.State1)
                                {
                                    DRStaticMethods.ProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException(extraTool.ToolMenuText, extraTool.ToolExecutableFullPath, string.Empty);
                                }
                                else if (extraTool.ToolExecutionOptions.ExecutionContext == DRDataStructures.MultiState10Result.State2)
                                {
                                    // This start path reports failure through its bool result
                                    // rather than by throwing, and it is given the main form's
                                    // window handle. A false result is turned back into an
                                    // exception here, so all three contexts share one error
                                    // report.
                                    if (!DRStaticMethods.ProcessOperations.ExecuteApplicationPromptForUserCredentials(extraTool.ToolExecutableFullPath, string.Empty, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Handle, ref exceptionObject))
                                    {
                                        throw exceptionObject;
                                    }
                                }

                                break;

                            // False runs the tool with its stored ToolExecutableParameters,
                            // unchanged.
                            case DRDataStructures.TriStateResult.False:

                                if (extraTool.ToolExecutionOptions.ExecutionContext == DRDataStructures.MultiState10Result.State0)
                                {
                                    // Read parameters from variable
                                    DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(extraTool.ToolMenuText, extraTool.ToolExecutableFullPath, extraTool.ToolExecutableParameters);
                                }
                                else if (extraTool.ToolExecutionOptions.ExecutionContext == DRDataStructures.MultiState10Result.State1)
                                {
                                    DRStaticMethods.ProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException(extraTool.ToolMenuText, extraTool.ToolExecutableFullPath, extraTool.ToolExecutableParameters);
                                }
                                else if (extraTool.ToolExecutionOptions.ExecutionContext == DRDataStructures.MultiState10Result.State2)
                                {
                                    if (!DRStaticMethods.ProcessOperations.ExecuteApplicationPromptForUserCredentials(extraTool.ToolExecutableFullPath, extraTool.ToolExecutableParameters, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Handle, ref exceptionObject))
                                    {
                                        throw exceptionObject;
                                    }
                                }

                                break;

                            // Unknown asks the user on every run, with the stored parameters as
                            // the starting text of the input box.
                            case DRDataStructures.TriStateResult.Unknown:
                                // Prompt for parameters
                                string applicationParameters = string.Empty;
                                applicationParameters = DRStaticMethods.ControlOperations.DRInputBox("Please enter the command line parameters for the application " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(extraTool.ToolExecutable) + " to execute:", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Application Parameters ...", extraTool.ToolExecutableParameters);

                                // An empty or null answer ends the method without starting the
                                // tool, so a tool in this mode can't be run with no parameters at
                                // all.
                                if (string.IsNullOrEmpty(applicationParameters))
                                {
                                    return;
                                }

                                if (extraTool.ToolExecutionOptions.ExecutionContext == DRDataStructures.MultiState10Result.State0)
                                {
                                    DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(extraTool.ToolMenuText, extraTool.ToolExecutableFullPath, applicationParameters);
                                }
                                else if (extraTool.ToolExecutionOptions.ExecutionContext == DRDataStructures.MultiState10Result.State1)
                                {
                                    DRStaticMethods.ProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException(extraTool.ToolMenuText, extraTool.ToolExecutableFullPath, applicationParameters);
                                }
                                else if (extraTool.ToolExecutionOptions.ExecutionContext == DRDataStructures.MultiState10Result.State2)
                                {
                                    if (!DRStaticMethods.ProcessOperations.ExecuteApplicationPromptForUserCredentials(extraTool.ToolExecutableFullPath, applicationParameters, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Handle, ref exceptionObject))
                                    {
                                        throw exceptionObject;
                                    }
                                }

                                break;
                        }
                    }
                    catch (Exception DRException)
                    {
                        // The report names the tool and its full path. For example, a tool "Disk
                        // Tool" at C:\Tools\dt.exe gives a first part of 'Failed to execute
                        // Application Extra Tool named "Disk Tool". Application Details:', then a
                        // blank line, then 'Application Executable:C:\Tools\dt.exe' with no space
                        // after the colon.
                        string exceptionString = "Failed to execute Application Extra Tool named \"" + extraTool.ToolMenuText + "\". Application Details: " + "\r\n\r\n"
                            + "Application Executable:" + extraTool.ToolExecutableFullPath + "\r\n\r\n";

                        // The parameters line is left out for True tools, which run without
                        // parameters. For Unknown tools it shows the stored
                        // ToolExecutableParameters, not the text typed into the input box.
                        if (extraTool.ToolExecutionOptions.ExecutionType != DRDataStructures.TriStateResult.True)
                        {
                            exceptionString = exceptionString + "Application Parameters: " + extraTool.ToolExecutableParameters + "\r\n\r\n";
                        }

                        if (DRException is Win32Exception)
                        {
                            exceptionString = exceptionString + "Reason: " + (DRException as Win32Exception).Message;
                        }
                        else
                        {
                            exceptionString = exceptionString + "Reason: " + DRException.Message;
                        }

                        // The debug output gets the full exception text, including the stack
                        // trace. The message log and the warning box below get only the short
                        // report.
                        DRStaticMethods.DebuggingOperations.OutputDebugStringError(exceptionString + "\r\n\r\n" + DRException.ToString() + "\r\n");
                        // Write message log
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(exceptionString);

                        DRMessageBoxClass.Show(exceptionString, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Application Extra Tool Execution failed ...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                /// <summary>
                /// Empties a menu item's drop-down tree depth first. Each child is first cleared of
                /// its own children by recursion, then removed from its parent, unhooked from
                /// ExecuteApplicationExtraTool_Click and disposed.
                /// </summary>
                public static void DisposeExtraToolToolStripMenuItems(ToolStripMenuItem toolStripMenuItem)
                {
                    if (toolStripMenuItem.HasDropDownItems == true)
                    {
                        for (int a = 0; a < toolStripMenuItem.DropDownItems.Count; a++)
                        {
                            ToolStripItem dropDownItem = toolStripMenuItem.DropDownItems[a];
                            DisposeExtraToolToolStripMenuItems(dropDownItem as ToolStripMenuItem);
                            toolStripMenuItem.DropDownItems.Remove(dropDownItem);
                            // Removing the item shifts the rest down by one, so the index is
                            // stepped back to read the same position again. With three children, a
                            // is back at 0 on each pass, and the loop ends once Count drops to 0.
                            a--;

                            // Unhooking Click drops the item's reference to the handler before the
                            // item is disposed.
                            dropDownItem.Click -= new System.EventHandler(ExecuteApplicationExtraTool_Click);
                            dropDownItem.Dispose();
                            // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                            // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                            if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                        }
                    }
                }
                /// <summary>
                /// Removes every tool entry from the Application Extra Tools menu. It returns true
                /// on success and false when any step throws. An entry counts as a tool entry when
                /// its Tag is set; entries without a Tag stay. While this runs, the root item is
                /// disabled and shows a wait caption, and the finally block puts back its caption
                /// and enables it in both outcomes.
                /// </summary>
                public static bool ClearApplicationExtraToolsMenuItems()
                {
                    DRMainForm appMainForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;
                    ToolStripMenuItem extraToolsRootMenuItem = appMainForm.drToolStripMenuItemClassApplicationExtraTools;
                    // The current caption is read before it is replaced, so the finally block can
                    // restore it.
                    string previousCaption = DRStaticMethods.ToolStripMenuItemOperations.GetMenuItemTextThreadSafe(appMainForm.menuStripDRMainMenuStrip, extraToolsRootMenuItem);

                    try
                    {
                        // Access child menu items under the "Application Extra Tools" Root Menu
                        DRStaticMethods.ToolStripMenuItemOperations.EnableMenuItemThreadSafe(appMainForm.menuStripDRMainMenuStrip, extraToolsRootMenuItem, false);
                        // The root is disabled before the wait caption is set, so it can't be
                        // opened while entries are being removed.
                        DRStaticMethods.ToolStripMenuItemOperations.SetMenuItemTextThreadSafe(appMainForm.menuStripDRMainMenuStrip, extraToolsRootMenuItem, "Clearing Menu, please wait ...");

                        // The outer loop ends only when the drop-down holds exactly three items,
                        // so it depends on three untagged entries staying in the menu. For
                        // example, with five items of which two are tagged, pass one removes one
                        // (five to four), pass two removes the other (four to three), and the
                        // check then ends the loop.
                        do
                        {
                            // Each pass scans from the top for the first entry with a Tag, removes
                            // only that entry and breaks. The item count is read again on every
                            // step through the thread-safe helper, since removals change it.
                            for (int menuIndex = 0; menuIndex < DRStaticMethods.ToolStripMenuItemOperations.GetMenuItemDropDownItemsCountThreadSafe(appMainForm.menuStripDRMainMenuStrip, appMainForm.drToolStripMenuItemClassApplicationExtraTools); menuIndex++)
                            {
                                ToolStripItem applicationExtraToolsMenuItem = DRStaticMethods.ToolStripMenuItemOperations.GetMenuItemDropDownMenuItemByIndexThreadSafe(appMainForm.menuStripDRMainMenuStrip, appMainForm.drToolStripMenuItemClassApplicationExtraTools, menuIndex);

                                if (applicationExtraToolsMenuItem.Tag != null)
                                {
                                    // The entry is detached from the menu first. Only then, and
                                    // only if it is a DRToolStripMenuItemClass, are its sub-menu,
                                    // its image and the entry itself disposed.
                                    DRStaticMethods.ToolStripMenuItemOperations.RemoveMenuItemDropDownMenuAtThreadSafe(appMainForm.menuStripDRMainMenuStrip, appMainForm.drToolStripMenuItemClassApplicationExtraTools, menuIndex);

                                    if (applicationExtraToolsMenuItem is DRToolStripMenuItemClass)
                                    {
                                        DisposeExtraToolToolStripMenuItems(applicationExtraToolsMenuItem as DRToolStripMenuItemClass);
                                        applicationExtraToolsMenuItem.Image.Dispose();
                                        applicationExtraToolsMenuItem.Dispose();
                                        applicationExtraToolsMenuItem = null;
                                    }

                                    // Breaking restarts the scan at index 0 in the outer loop
                                    // instead of going on with indexes that the removal has
                                    // shifted.
                                    break;
                                }

                                if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                            }

                            if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();

                            // if only three items remain, all items are cleared, quit the loop and move on...
                        } while (DRStaticMethods.ToolStripMenuItemOperations.GetMenuItemDropDownItemsCountThreadSafe(appMainForm.menuStripDRMainMenuStrip, appMainForm.drToolStripMenuItemClassApplicationExtraTools) != 3);

                        // Reached only after the count is three.
                        return true;
                    }
                    catch
                    {
                        // Any exception, whether from the menu helpers or from Dispose, gives
                        // false; the finally block still restores the root item.
                        return false;
                    }
                    finally
                    {
                        // Call Garbage Collect to clear lingering resources
                        DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers();

                        // Restore the drToolStripMenuItemClassApplicationExtraTools Menu item
                        DRStaticMethods.ToolStripMenuItemOperations.SetMenuItemTextThreadSafe(appMainForm.menuStripDRMainMenuStrip, extraToolsRootMenuItem, previousCaption);
                        // Enabling comes after the caption is restored and runs in every outcome,
                        // since the finally block runs after both return true and return false.
                        DRStaticMethods.ToolStripMenuItemOperations.EnableMenuItemThreadSafe(appMainForm.menuStripDRMainMenuStrip, extraToolsRootMenuItem, true);
                    }
                }
            }

            public partial class DeviceRemoverCommands
            {
                #region Device Remover Plug-In Manager

                /// <summary>
                /// Runs one command on a loaded plug-in. The first token of the command, minus its
                /// first character, names the plug-in, and the remaining tokens are passed to it. A
                /// plug-in that is not yet loaded is loaded first through LoadDeviceRemoverPlugIn.
                /// Output goes to ConsoleWriteLine and the message log, which are handed to the
                /// plug-in as callbacks, and failures are logged rather than thrown.
                /// </summary>
                private static void ExecutePlugInCommand(string commandToExecute)
                {
                    // Stays empty until the command is parsed, which tells the catch block whether
                    // there is a plug-in to remove.
                    string plugInIdentifier = string.Empty;

                    try
                    {
                        // Write message log
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to execute Device Remover Plug-In command ...");

                        // Check for Privileged Execution affirmation
                        if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification
                            | DRDataStructures.PrivilegedCommandType.DeviceRemoverUIModification
                            | DRDataStructures.PrivilegedCommandType.DeviceRemoverEnvironmentModification
                            | DRDataStructures.PrivilegedCommandType.DeviceRemoverPlugInCommandExecutionRequest, null) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            // Write message log
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Executing Device Remover Plug-In command ... aborted. Reason: " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                            return;
                        }

                        // Make Command line parameter checks for compatability
                        string[] commandLineParameters = DRStaticMethods.EnvironmentOperations.GetCommandLineParametersByWinAPI(commandToExecute);

                        // A single token names a plug-in but gives it nothing to do, so nothing
                        // runs. With two or more tokens, the first token loses its leading
                        // character to form the identifier; for example, '/Sample run' gives the
                        // identifier 'Sample' and the argument 'run'.
                        if (commandLineParameters.Length == 1)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Could not execute Plug-In command. Reason: Parameter missing on the command \"" + commandToExecute + "\"");

                            return;
                        }

                        // Get PlugInIdentifier from commandline
                        plugInIdentifier = commandLineParameters[0].Trim().Remove(0, 1); ;

                        // If this Plug-In is not loaded ...
                        if (DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.ContainsKey(plugInIdentifier.ToUpperInvariant()) == false)
                        {
                            // The loaded check above looks up the upper-case form of the
                            // identifier, the same form UnLoadDeviceRemoverPlugIn uses for its
                            // keys. Loading is requested with 'load plugin ' plus the identifier
                            // and with silent loading off. A false result throws, so the catch
                            // logs the failure.
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Could not execute Plug-In command. Reason: No Plug-In loaded to handle the command. Trying to find and load a suitable Plug-In ...");

                            // Load it
                            if (LoadDeviceRemoverPlugIn("load plugin " + plugInIdentifier, false) == false)
                            {
                                throw new Exception("Could not find suitable Plug-In to handle the command \"" + plugInIdentifier + "\"");
                            }
                        }

                        // Now handle the command execution
                        if (DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.Count == 0)
                        {
                            // Checked after the load attempt, so it stops the command only when no
                            // plug-in is loaded at all.
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Could not execute Plug-In command. Reason: No Plug-Ins have been loaded yet.");

                            return;
                        }

                        // The identifier is matched without regard to case. The first match runs
                        // the command and returns, and the arguments it receives are the tokens
                        // from the second one on.
                        foreach (KeyValuePair<string, DRDataStructures.DeviceRemoverPlugInObject> currentPlugInObject in DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns)
                        {
                            if (String.Compare(currentPlugInObject.Key, plugInIdentifier, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                currentPlugInObject.Value.ExecuteCommand(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArrayStartAtElement(commandLineParameters, 1), DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog);

                                return;
                            }

                            System.Windows.Forms.Application.DoEvents();
                        }

                        // Reached when no key matches the identifier, even after the load attempt.
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("No Plug-In found to handle the command: " + commandToExecute);
                    }
                    catch (Exception DRException)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Plug-In Command Execution failed. Reason: " + DRException.Message);

                        // The identifier is set only once parsing has succeeded, so failures
                        // before that remove nothing. Otherwise the entry under the identifier as
                        // typed is removed, and the log line shows whether Remove found it (True
                        // or False). Errors from this cleanup are ignored, so the original error
                        // is still reported below.
                        if (plugInIdentifier != string.Empty)
                        {
                            // Try to remove the Plug-In responsible for the Exception
                            try
                            {
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to remove Plug-In \"" + plugInIdentifier + "\" from application: " + DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.Remove(plugInIdentifier).ToString());
                            }
                            catch
                            {
                            }
                        }

                        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + DRException.ToString() + "\r\n");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Error: " + DRException.Message);
                    }
                }

                /// <summary>
                /// Returns True only when an entry has the same name and points at the same file
                /// path, with both compared ignoring case. A name match with a different path keeps
                /// searching and ends as False. Unknown means the check itself threw, for example
                /// when a name matches and plugInFileInfo is null.
                /// </summary>
                public static DRDataStructures.TriStateResult IsPlugInAlreadyLoaded(string plugInName, System.IO.FileInfo plugInFileInfo)
                {
                    try
                    {
                        // Check whether this Plug-In is alaready loaded ...
                        foreach (KeyValuePair<string, DRDataStructures.DeviceRemoverPlugInObject> currentPlugInObject in DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns)
                        {
                            if (string.Compare(plugInName, currentPlugInObject.Key, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                if (string.Compare(plugInFileInfo.FullName, currentPlugInObject.Value.DRPlugIn_PlugInFileName, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    return DRDataStructures.TriStateResult.True;
                                }
                            }

                            System.Windows.Forms.Application.DoEvents();
                        }

                        return DRDataStructures.TriStateResult.False;
                    }
                    catch
                    {
                        return DRDataStructures.TriStateResult.Unknown;
                    }
                }

                /// <summary>
                /// Writes a dated heading, then one undated block per loaded plug-in holding its
                /// key, a dash line and the property dump from GetObjectProperties. With no
                /// plug-ins loaded it logs that and stops.
                /// </summary>
                public static void ListLoadedDeviceRemoverPlugIns()
                {
                    try
                    {
                        // Write message log
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to list Device Remover Plug-Ins ...");

                        if (DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.Count == 0)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Could not execute Plug-Ins list command. Reason: No Plug-Ins have been loaded yet.");
                            return;
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Loaded Plug-Ins:\n");

                        foreach (KeyValuePair<string, DRDataStructures.DeviceRemoverPlugInObject> currentPlugInObject in DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("Loaded Plug-In: " + currentPlugInObject.Key + "\n" +
                                "------------------------------------\n" +
                                DRStaticMethods.RuntimeOperations.GetObjectProperties(currentPlugInObject.Value) + "\n\n");
                        }
                    }
                    catch (Exception DRException)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to list Device Remover Plug-Ins ... failed. Reason: " + DRException.Message);
                    }
                }

                #region Compile Device Remover Plug-In

                /// <summary>
                /// Starts native image generation for plug-ins on a worker thread and returns at
                /// once. The named mutex lets only one compilation run at a time. The worker
                /// receives the mutex as its start parameter and closes it when it ends. True means
                /// the work was started or was already running; false means setup failed, and in
                /// that case the mutex is closed here.
                /// </summary>
                public static bool CompileDeviceRemoverPlugIns()
                {
                    System.Threading.Mutex appGlobalMutex = null;
                    bool mutexCreated = false;

                    try
                    {
                        // The Global\ prefix puts the name in the machine-wide namespace, so
                        // separate sessions and processes share one mutex. initiallyOwned is true,
                        // so a newly created mutex starts owned by this thread.
                        appGlobalMutex = new System.Threading.Mutex(true, @"Global\E12A4D9D-9300-46d5-9990-8EF38DF34879", out mutexCreated);

                        // mutexCreated is false when a mutex of this name already exists, which is
                        // reported as a compilation still in progress. The method logs this but
                        // still returns true.
                        if (!mutexCreated)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to compile Device Remover Plug-Ins ... failed. Reason: " + new Win32Exception(170).Message + ". Details: PlugIns compilation already in progress.");
                            return true;
                        }

                        // The lock on the plug-in dictionary is held only while the thread is
                        // created and started, not while it runs.
                        lock (DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns)
                        {
                            // From here on the worker thread owns the mutex, and this method does
                            // not close it on the success path.
                            new System.Threading.Thread(CompileDeviceRemoverPlugInsThread) { Name = "threadCompileDeviceRemoverPlugInsThread" }.Start(appGlobalMutex);
                            return true;
                        }
                    }
                    catch (Exception DRException)
                    {
                        try
                        {
                            // Null when the Mutex constructor itself threw.
                            if (appGlobalMutex != null)
                            {
                                appGlobalMutex.Close();
                            }
                        }
                        catch
                        {
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to compile Device Remover Plug-Ins ... failed. Reason: " + DRException.Message);
                        return false;
                    }
                }

                /// <summary>
                /// Worker body for CompileDeviceRemoverPlugIns; parameters is the mutex it closes
                /// in finally. After the privilege prompt it generates a native image for each
                /// loaded plug-in's file. It then does the same for each file under the plug-ins
                /// folder whose name starts with DeviceRemover.PlugIn. that was not already handled
                /// and loads as a valid PE image. Each attempt is logged with its success or
                /// failure.
                /// </summary>
                public static void CompileDeviceRemoverPlugInsThread(Object parameters)
                {
                    try
                    {
                        // Write message log
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to compile Device Remover Plug-Ins ...");

                        // Check for Privileged Execution affirmation
                        if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification
                            | DRDataStructures.PrivilegedCommandType.DeviceRemoverUIModification
                            | DRDataStructures.PrivilegedCommandType.DeviceRemoverEnvironmentModification, new string[] { "DeviceRemoverPlugOptimizationRequest" }) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            // Write message log
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Device Remover Plug-Ins compilation...aborted. Reason: " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);

                            return;
                        }

                        // Check whether there is any PlugIn at all to compile
                        string[] allDownloadedPlugIns = System.IO.Directory.GetFiles(DRStaticData.DeviceRemoverConfiguration.ApplicationPlugInsFolder, "DeviceRemover.PlugIn.*", System.IO.SearchOption.AllDirectories);

                        // Stops only when both sources are empty; loaded plug-ins alone, or files
                        // alone, are enough to go on. The folder search is recursive, so files in
                        // sub-folders count too.
                        if ((DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.Count == 0) && (allDownloadedPlugIns.Length == 0))
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Could not compile Plug-Ins. Reason: No Plug-Ins have been loaded or are available in the Plug-Ins directory.");

                            return;
                        }

                        // Create a home for temporary variables
                        string plugInFileName = string.Empty;
                        // Holds the log word for the latest attempt, 'success.' or 'failed.',
                        // taken from the bool result of GenerateNativeImageForAssembly.
                        string NIResult = string.Empty;

                        // Create a list of compiled PlugIns so we can collate and compile any remaining PlugIns
                        System.Collections.Generic.List<string> compiledPlugInsList = new System.Collections.Generic.List<string>();

                        // Compile all Runtime loaded PlugIns
                        foreach (KeyValuePair<string, DRDataStructures.DeviceRemoverPlugInObject> currentPlugInObject in DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns)
                        {
                            // Loaded plug-ins are compiled from the file path recorded when they
                            // were loaded.
                            plugInFileName = currentPlugInObject.Value.DRPlugIn_PlugInFileName;

                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to compile PlugIn-File: " + plugInFileName + " ...");

                            NIResult = DRStaticMethods.BinaryImageOperations.GenerateNativeImageForAssembly(plugInFileName) ? "success." : "failed.";

                            // Save the Plugin's compiled file info so we can check other PlugIns that are not loaded but exist
                            if (compiledPlugInsList.Contains(plugInFileName) == false)
                            {
                                // The path is recorded so the folder pass below skips the same
                                // file. The Contains check keeps each path once when two loaded
                                // plug-ins share a file.
                                compiledPlugInsList.Add(plugInFileName);
                            }

                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to compile PlugIn-File: " + plugInFileName + " ... " + NIResult);

                            if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                        }

                        // Now check through all downloaded Plug-Ins ...
                        foreach (string currentPlugInFile in allDownloadedPlugIns)
                        {
                            // Is this Plug-In already compiled as a result of a loaded Plug-In?
                            if ((compiledPlugInsList.Contains(currentPlugInFile) == false) && (DRStaticMethods.BinaryImageOperations.IsFileValidPEByImageLoad(currentPlugInFile)))
                            {
                                // A folder file is skipped when its path is already in the list.
                                // The PE check runs only for files not in the list. List.Contains
                                // compares exactly, including case, so for example a loaded
                                // plug-in at C:\P\DeviceRemover.PlugIn.A.dll and the same string
                                // returned by the search give one compile, not two.
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to compile PlugIn-File: " + currentPlugInFile + " ...");

                                NIResult = DRStaticMethods.BinaryImageOperations.GenerateNativeImageForAssembly(currentPlugInFile) ? "success." : "failed.";

                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to compile PlugIn-File: " + currentPlugInFile + " ... " + NIResult);
                            }

                            if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    catch (Exception DRException)
                    {
                        // Any error, including the one Directory.GetFiles throws when the folder
                        // is missing, ends the run with a single log line, and files after the
                        // failing step are not attempted.
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to compile Device Remover Plug-Ins ... failed. Reason: " + DRException.Message);
                    }
                    finally
                    {
                        // Releases this run's handle to the named mutex in every outcome,
                        // including the early returns above. A close error is ignored.
                        try
                        {
                            (parameters as System.Threading.Mutex).Close();
                        }
                        catch
                        {
                        }
                    }
                }

                #endregion

                // UnLoad a Device Remover Plug-In
                public static bool UnLoadDeviceRemoverPlugIn(string commandToExecute)
                {
                    // Unloads one plug-in named in the command and deletes its shadow-copy folder.
                    // Returns true only when the named plug-in was found and unloaded. The name is
                    // the third token, so a command shaped like 'unload plugin Sample' names
                    // Sample, and it is looked up in its upper-case form. A command with fewer
                    // than three tokens throws on the index and ends in the catch as false.
                    try
                    {
                        // Write message log
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to unload Device Remover Plug-In ...");

                        // Check for Privileged Execution affirmation
                        if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification
                            | DRDataStructures.PrivilegedCommandType.DeviceRemoverUIModification
                            | DRDataStructures.PrivilegedCommandType.DeviceRemoverEnvironmentModification, new string[] { "DeviceRemoverPlugInUnloadRequest" }) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            // Write message log
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Unloading Device Remover Plug-In ...aborted. Reason: " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);

                            return false;
                        }

                        // Checked before parsing, so an empty dictionary returns false with its
                        // own message.
                        if (DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.Count == 0)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Could not execute Plug-In unload command. Reason: No Plug-Ins have been loaded yet.");

                            return false;
                        }

                        // Make Command line parameter checks for compatability
                        string[] commandLineParameters = DRStaticMethods.EnvironmentOperations.GetCommandLineParametersByWinAPI(commandToExecute);

                        // Get PlugInIdentifier from commandline
                        string plugInName = commandLineParameters[2].Trim();
                        string plugInIndentifier = plugInName.ToUpperInvariant();

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to unload Plug-In: " + plugInName + " ...");

                        if (!(DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.ContainsKey(plugInIndentifier)))
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Plug-In named \"" + plugInName + "\" is not loaded and could not be found.");
                            return false;
                        }

                        // The folder path is read before the entry is removed, since it can't be
                        // reached afterwards.
                        string currentPlugInDirectory = DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns[plugInIndentifier].DRPlugIn_PlugInShadowCopyFolder;

                        // AppDomain.Unload reads the domain from the entry, so the entry must
                        // still be in the dictionary at that point; setting the entry to null and
                        // removing it come last. The plug-in object is disposed before its domain
                        // is unloaded.
                        DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns[plugInIndentifier].Dispose();
                        AppDomain.Unload(DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns[plugInIndentifier].DRPlugIn_PlugInAppDomain);
                        DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns[plugInIndentifier] = null;
                        DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.Remove(plugInIndentifier);

                        // Delete shadow copied Plug-In files ...
                        try
                        {
                            // The folder and its contents are deleted recursively after the domain
                            // is unloaded. A failure, such as files still in use, is ignored, so
                            // the unload still counts as done.
                            System.IO.Directory.Delete(currentPlugInDirectory, true);
                        }
                        catch
                        {
                        }

                        // Clear Resources
                        DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers();

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to unload Plug-In: " + plugInName + " ... success.");

                        return true;
                    }
                    catch (Exception DRException)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Trying to unload Device Remover Plug-In ... failed. Reason: " + DRException.Message);
                        return false;
                    }
                }

                /// <summary>
                /// Wraps a file name into the 'load plugin ' command text, so C:\P\x.dll becomes
                /// 'load plugin C:\P\x.dll', and passes the silent flag on unchanged.
                /// </summary>
                public static bool LoadDeviceRemoverPlugInFile(string fileName, bool loadPlugInSilently)
                {
                    string commandToExecute = "load plugin " + fileName;
                    return LoadDeviceRemoverPlugIn(commandToExecute, loadPlugInSilently);
                }
              
                #endregion
            }
        }
    }
}
