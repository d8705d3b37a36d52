using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// The internal class used to locate and run fltMC.exe commands
    /// </summary>
    internal sealed class DRFltMCInterfaceClass : IDisposable
    {
        public delegate void FltMCCommandStartedDelegate(string[] commandsIssued);
        public delegate void FltMCCommandFinishedDelegate(string[] commandsIssued, string commandResult);
        public delegate void FltMCCommandErrorDelegate(string[] commandsIssued, string commandResult, Exception error);

        public event FltMCCommandStartedDelegate FltMCCommandStarted;
        public event FltMCCommandFinishedDelegate FltMCCommandFinished;
        public event FltMCCommandErrorDelegate FltMCCommandError;

        // The object used to lock the class
        private Object syncObject;

        // Set this value if while executing the fltMC commands, another fltMC instance is running
        private bool isThreadRunning;
        // The thread used to execute fltMC commands asynchronously
        private Thread threadFltMCExecutionThread;
        
        // Last exception occurred while using the class
        private Exception lastException;

        // Objects holding the path and the FileInfo objects for the fltmc command executable
        private string fltmcExePath;
        private FileInfo fltMCFileInfo;
        private FileVersionInfo fltMCFileVersionInfo;

        /// <summary>
        /// Executes a FltMC command synchronously with no UI
        /// </summary>
        /// <param name="fltMCCommands">The fltMC command to execute</param>
        /// <param name="commandResult">The command's output, if any...</param>
        /// <returns>Returns true if everything went ok, false otherwise</returns>
        public bool ExecuteFltMCCommand(string fltMCCommands, ref string commandResult)
        {
            // The string is split with the Windows command-line rules and then handed to the array
            // overload. That overload resets LastException again and records its own failures.
            try
            {
                // Reset the last exception
                SetLastException(null);

                // Execute the command by parsing the command line arguments
                return ExecuteFltMCCommand(DRStaticMethods.EnvironmentOperations.GetCommandLineParametersByWinAPI(fltMCCommands), ref commandResult);
            }
            catch (Exception exc)
            {
                // Only the string overload puts the exception message into commandResult. The
                // array overload leaves commandResult unchanged when it fails.
                commandResult = exc.Message;
                SetLastException(exc);
                return false;
            }
        }

        /// <summary>
        /// Executes a FltMC command synchronously with no UI
        /// </summary>
        /// <param name="fltMCCommands">The fltMC command to execute as a string array od command/arguments</param>
        /// <param name="commandResult">The command's output, if any...</param>
        /// <returns>Returns true if everything went ok, false otherwise</returns>
        public bool ExecuteFltMCCommand(string[] fltMCCommands, ref string commandResult)
        {
            // Any failure, including a path that was never set because InitializeDRFltmcInterface
            // was not called, is caught here and reported as false. The details are kept in
            // LastException.
            try
            {
                // Reset the last exception
                SetLastException(null);

                // Create the process
                using (Process processFltMCCommand = new Process())
                {
                    // Create the process and the startInfo structure
                    ProcessStartInfo processStartInfo = new ProcessStartInfo();
                    // The arguments are joined back with single spaces and nothing is quoted
                    // again, so an argument that contains spaces is split into several when the
                    // tool parses its command line.
                    processStartInfo.Arguments = DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(fltMCCommands, " ");

                    // Create no window and don't display error dialogs
                    processStartInfo.CreateNoWindow = true;
                    processStartInfo.ErrorDialog = false;

                    // Set the path of the executable
                    processStartInfo.FileName = this.fltmcExePath;

                    // Don't use the shell execute
                    processStartInfo.UseShellExecute = false;

                    // Redirect the standard output so it can be read
                    processStartInfo.RedirectStandardOutput = true;

                    // Set to hidden so this will not show any windows
                    processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    // If we're working on a vista or upper, use the runas verb
                    if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper == true)
                    {
                        // With UseShellExecute false the verb is not applied, so the tool runs
                        // with the caller's own privileges and no elevation prompt appears.
                        processStartInfo.Verb = "runas";
                    }

                    // Set the process startinfo
                    processFltMCCommand.StartInfo = processStartInfo;

                    // Start the process...
                    processFltMCCommand.Start();
                    
                    // Read the standard output, if available
                    if (processFltMCCommand.StandardOutput != null)
                    {
                        // The process output stream is wrapped in a new reader that decodes with
                        // StreamReader's default UTF-8 detection rather than the process's
                        // configured output encoding.
                        using (StreamReader reader = new StreamReader(processFltMCCommand.StandardOutput.BaseStream))
                        {
                            // Grab the output
                            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

                            // Read until the end of the stream
                            while (!reader.EndOfStream)
                            {
                                // Read a character (-1 if not available)
                                int character = reader.Read();
                                // NUL characters are dropped from the output. Read returns -1 only
                                // at end of stream, which the loop condition already excludes.
                                if (character != 0)
                                {
                                    stringBuilder.Append((char)character);
                                }

                                // Refresh the UI
                                // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                                // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                                if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                            }

                            // Copy the command's result
                            commandResult = stringBuilder.ToString() + "\r\n";
                        }
                    }

                    // Wait for the process to exit
                    processFltMCCommand.WaitForExit();
                }

                // The command completed successfully
                return true;
            }
            catch (Exception exc)
            {
                // When the call fails, commandResult still holds whatever value the caller passed
                // in. The failure details are only in LastException.
                SetLastException(exc);

                // The command completed with an error
                return false;
            }
        }

        /// <summary>
        /// Executes a FltMC command as a thread
        /// </summary>
        /// <param name="fltMCCommands">The command to execute</param>
        public void ExecuteFltMCCommandAsync(string fltMCCommands)
        {
            // The split is not protected by the try in the array overload. An exception thrown
            // here reaches the caller directly and does not raise FltMCCommandError.
            ExecuteFltMCCommandAsync(DRStaticMethods.EnvironmentOperations.GetCommandLineParametersByWinAPI(fltMCCommands));
        }

        /// <summary>
        /// Executes a FltMC command as a thread
        /// </summary>
        /// <param name="fltMCCommands">The command to execute is a command[] array where [0] is the command to execute and the other parameters are other command line arguments</param>
        public void ExecuteFltMCCommandAsync(string[] fltMCCommands)
        {
            try
            {
                // If there is another thread running, exit immediately
                if (isThreadRunning)
                {
                    // isThreadRunning is only set once the worker thread has begun running. Two
                    // calls made in quick succession can therefore both pass this check.
                    throw new Exception("Another FltMC command is still running.");
                }

                // Create the thread and set the variables...
                this.threadFltMCExecutionThread = new Thread(new ParameterizedThreadStart(this.ExecuteFltMCCommandAsyncThread));
                this.threadFltMCExecutionThread.Name = "threadFltMCExecutionThread";
                // Because this is a background thread, a command that is still running does not
                // keep the application alive when the application exits.
                this.threadFltMCExecutionThread.IsBackground = true;

                // Start the thread
                this.threadFltMCExecutionThread.Start(fltMCCommands);

                // Raise the event if any
                if (FltMCCommandStarted != null)
                {
                    // The started event is raised on the caller's thread after Start returns. The
                    // worker may already have raised Finished or Error before this line runs.
                    FltMCCommandStarted(fltMCCommands);
                }
            }
            catch (Exception exc)
            {
                if (FltMCCommandError != null)
                {
                    // On this path commandResult is always empty and nothing is executed. This
                    // covers the rejection when a command is already running and any failure to
                    // create the thread.
                    FltMCCommandError(fltMCCommands, string.Empty, exc);
                }

                SetLastException(exc);
            }
        }

        /// <summary>
        /// The thread function used to execute a FltMC command and be notified as an event after it is completed
        /// </summary>
        /// <param name="parameters">The FltMC command to execute is a string[] array where [0] is the command to execute and the other parameters are other command line arguments</param>
        private void ExecuteFltMCCommandAsyncThread(object parameters)
        {
            // This block has no catch. An exception thrown from an event handler ends the
            // background thread unhandled, and the finally block still clears the flag.
            try
            {
                // Set the variable stating that this thread is executing
                isThreadRunning = true;

                // Convert for ease of use
                string[] fltMCCommands = parameters as string[];
                // A parameters value that is not a string[] arrives here as null.
                string commandResult = string.Empty;

                // Execute the command
                if (ExecuteFltMCCommand(fltMCCommands, ref commandResult))
                {
                    if (FltMCCommandFinished != null)
                    {
                        // Finished and Error are raised on the worker thread, so Windows Forms
                        // handlers must marshal back to the UI thread before they touch controls.
                        FltMCCommandFinished(fltMCCommands, commandResult);
                    }
                }
                else
                {
                    if (FltMCCommandError != null)
                    {
                        // lastException is shared by the whole instance, so a synchronous call
                        // made on another thread in the meantime can replace the exception
                        // reported here.
                        FltMCCommandError(fltMCCommands, commandResult, lastException);
                    }
                }                
            }
            finally
            {
                // Set the variable stating that this thread is no longer executing
                isThreadRunning = false;
            }
        }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public DRFltMCInterfaceClass()
        {
            // Create the class object and components, if any...
            syncObject = new Object();
        }

        /// <summary>
        /// Disposes the class
        /// </summary>
        public void Dispose()
        {
        }

        #region Properties - Exception info
        /// <summary>
        /// Get/Set the last exception
        /// </summary>
        public Exception LastException
        {
            get
            {
                return lastException;
            }

            set
            {
                lastException = value;
            }
        }
        #endregion

        #region Properties - FltMC command info
        /// <summary>
        /// Get the current instance of the fltMC.exe file image FileInfo
        /// </summary>
        public FileInfo FltMCFileInfo
        {
            get
            {
                return this.fltMCFileInfo;
            }
        }

        /// <summary>
        /// Get the current instance image path for fltmc.exe
        /// </summary>
        public string FltMCExePath
        {
            get
            {
                return this.fltmcExePath;
            }
        }

        /// <summary>
        /// Get the current instance of the fltMC.exe file image FileVersionInfo
        /// </summary>
        public FileVersionInfo FltMCFileVersionInfo
        {
            get
            {
                return this.fltMCFileVersionInfo;
            }
        }
        #endregion

        /// <summary>
        /// Initializes the DRFltmcInterface class
        /// </summary>
        /// <returns>Returns true if all goes ok, false otherwise</returns>
        public bool InitializeDRFltmcInterface()
        {
            try
            {
                // Reset the last exception value
                this.SetLastException(null);

                // Get the fltmc.exe path and the file info
                fltmcExePath = DRStaticMethods.FileSystemOperations.FindPathForFileName("fltMC.exe");
                // Any path that fails the existence check turns into FileNotFoundException, which
                // the catch below converts into a false return with LastException set.
                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(fltmcExePath) == false)
                {
                    throw new System.IO.FileNotFoundException("Could not find the fltMC.exe on your System.", "fltMC.exe");
                }

                // Get the file's version info etc...
                this.fltMCFileVersionInfo = FileVersionInfo.GetVersionInfo(fltmcExePath);
                this.fltMCFileInfo = new FileInfo(fltmcExePath);

                // The class was initialized successfully..
                return true;
            }
            catch (Exception exc)
            {
                this.SetLastException(exc);
                return false;
            }
        }

        #region Private class methods
        /// <summary>
        /// Set the last exception occurred in this class
        /// </summary>
        /// <param name="exception">The exception object to set</param>
        private Exception SetLastException(Exception exception)
        {
            // The assignment expression returns the value just stored, so callers could chain it.
            // Every caller here ignores the result.
            return this.lastException = exception;
        }
        #endregion
    }
}
