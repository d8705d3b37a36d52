using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Properties;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class DeviceRemoverOperations
        {
            #region Application Internal Event

            /// <summary>
            /// The handler type of DeviceRemoverInternalEvent: the event (a window message of the
            /// application, e.g. a WM_DR_APPLICATION_MESSAGES value) and its two parameters; the
            /// handler returns its reply.
            /// </summary>
            public delegate object DeviceRemoverInternalEventDelegate(object deviceRemoverEvent, object wParam, object lParam);

            /// <summary>
            /// The application-wide event every Device Remover form and control wrapper subscribes
            /// to (see the DR*Class controls): a message raised here reaches all of them, and each
            /// forwards it to HandleDeviceRemoverInternalEvent with itself as the target.
            /// </summary>
            public static event DeviceRemoverInternalEventDelegate DeviceRemoverInternalEvent;

            /// <summary>
            /// The shared handler of DeviceRemoverInternalEvent. The event is a window message:
            /// for a target with a window (every form and control) the message is delivered to
            /// that window with its parameters, exactly as a message from another Device Remover
            /// instance would arrive, and the window's reply (LRESULT) is returned. Targets without
            /// a window of their own (menu items, column headers, ...), windows not created yet or
            /// already disposed, and events that are no message number get null.
            /// </summary>
            public static object HandleDeviceRemoverInternalEvent(object target, object deviceRemoverEvent, object wParam, object lParam)
            {
                try
                {
                    Control targetControl = target as Control;

                    if ((targetControl == null) || targetControl.IsDisposed || !targetControl.IsHandleCreated)
                    {
                        return null;
                    }

                    long messageNumber;
                    long wParamValue;
                    long lParamValue;

                    if (!TryGetMessageValue(deviceRemoverEvent, out messageNumber) ||
                        !TryGetMessageValue(wParam, out wParamValue) ||
                        !TryGetMessageValue(lParam, out lParamValue))
                    {
                        return null;
                    }

                    return DRWin32API.User32API.SendMessage(new HandleRef(targetControl, targetControl.Handle), unchecked((uint)messageNumber),
                        new IntPtr(wParamValue), new IntPtr(lParamValue));
                }
                catch
                {
                    // A control that cannot take the message simply gives no reply; one failing
                    // subscriber must not disturb the others.
                    return null;
                }
            }

            /// <summary>
            /// The numeric value of a message or message parameter: null is 0, IntPtr/UIntPtr,
            /// integers and enumeration values are taken as they are; anything else is no message
            /// value.
            /// </summary>
            private static bool TryGetMessageValue(object messageObject, out long messageValue)
            {
                messageValue = 0;

                if (messageObject == null)
                {
                    return true;
                }

                if (messageObject is IntPtr)
                {
                    messageValue = ((IntPtr)messageObject).ToInt64();
                    return true;
                }

                if (messageObject is UIntPtr)
                {
                    messageValue = unchecked((long)((UIntPtr)messageObject).ToUInt64());
                    return true;
                }

                if ((messageObject is Enum) || (messageObject is int) || (messageObject is uint) || (messageObject is long) || (messageObject is ulong) ||
                    (messageObject is short) || (messageObject is ushort) || (messageObject is byte) || (messageObject is sbyte))
                {
                    messageValue = (messageObject is ulong) ? unchecked((long)(ulong)messageObject) : Convert.ToInt64(messageObject);
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Tells all parties that are available about a state of this instance, e.g. that it
            /// terminates: every form and control of this process through
            /// DeviceRemoverInternalEvent, and the main window of every other running Device
            /// Remover instance through a posted window message. As the receiving WndProc expects,
            /// wParam is the sending window and lParam the id of the sending process. Instances
            /// whose main window is hidden (tray mode) have no main window handle and are not
            /// reached. Failures are only logged.
            /// </summary>
            public static void BroadcastDeviceRemoverSystemMessage(IntPtr senderWindowHandle, DRStaticData.DeviceRemoverEnvironment.WM_DR_APPLICATION_MESSAGES applicationMessage)
            {
                IntPtr senderProcessId = new IntPtr(DRStaticData.DeviceRemoverProcess.ProcessId);

                try
                {
                    DeviceRemoverInternalEventDelegate internalEventHandlers = DeviceRemoverInternalEvent;

                    if (internalEventHandlers != null)
                    {
                        foreach (Delegate internalEventHandler in internalEventHandlers.GetInvocationList())
                        {
                            try
                            {
                                ((DeviceRemoverInternalEventDelegate)internalEventHandler)(applicationMessage, senderWindowHandle, senderProcessId);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Raising the application message " + applicationMessage.ToString() + " failed. Reason: " + exceptionInfo.Message);
                }

                int reachedInstances = 0;

                foreach (Process deviceRemoverInstance in GetOtherRunningDeviceRemoverInstances())
                {
                    try
                    {
                        IntPtr instanceMainWindow = deviceRemoverInstance.MainWindowHandle;

                        if (instanceMainWindow != IntPtr.Zero)
                        {
                            if (DRWin32API.User32API.PostMessage(instanceMainWindow, (uint)applicationMessage, senderWindowHandle, senderProcessId))
                            {
                                ++reachedInstances;
                            }
                            else
                            {
                                DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Posting " + applicationMessage.ToString() + " to process " + deviceRemoverInstance.Id.ToString() + " failed. Reason: " + new Win32Exception().Message);
                            }
                        }
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Posting " + applicationMessage.ToString() + " to another instance failed. Reason: " + exceptionInfo.Message);
                    }
                    finally
                    {
                        deviceRemoverInstance.Dispose();
                    }
                }

                DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Application message " + applicationMessage.ToString() + " sent to " + reachedInstances.ToString() + " other Device Remover instance(s).");
            }

            #endregion

            #region Running Instances

            /// <summary>
            /// The number of running Device Remover instances, this one included. An instance is
            /// a process whose main module is an assembly of the same name as this executable and,
            /// when this executable is strong-named, with the same public key token (hash), so a
            /// renamed copy of the executable counts while an unrelated program of that name does
            /// not. Processes that cannot be inspected are not counted.
            /// </summary>
            public static int GetDRRunningInstancesCountByPKTokenHash()
            {
                int instancesCount = 1;

                foreach (Process deviceRemoverInstance in GetOtherRunningDeviceRemoverInstances())
                {
                    ++instancesCount;
                    deviceRemoverInstance.Dispose();
                }

                return instancesCount;
            }

            /// <summary>
            /// The other running processes of this application (see
            /// GetDRRunningInstancesCountByPKTokenHash). The caller disposes them.
            /// </summary>
            private static List<Process> GetOtherRunningDeviceRemoverInstances()
            {
                List<Process> deviceRemoverInstances = new List<Process>();

                try
                {
                    string ownAssemblyName = AssemblyName.GetAssemblyName(DRStaticData.DeviceRemoverProcess.ExecutableFullPath).Name;
                    ulong ownPublicKeyTokenHash = DRStaticMethods.BinaryImageOperations.GetAssemblyStrongNameTokenHash(DRStaticData.DeviceRemoverProcess.ExecutableFullPath);

                    foreach (Process runningProcess in Process.GetProcesses())
                    {
                        bool isDeviceRemoverInstance = false;

                        try
                        {
                            if (runningProcess.Id != DRStaticData.DeviceRemoverProcess.ProcessId)
                            {
                                string processImage = runningProcess.MainModule.FileName;

                                // Native images throw BadImageFormatException here, which makes
                                // this the cheap first test.
                                if (string.Compare(AssemblyName.GetAssemblyName(processImage).Name, ownAssemblyName, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    isDeviceRemoverInstance = (ownPublicKeyTokenHash == 0) ||
                                                              (DRStaticMethods.BinaryImageOperations.GetAssemblyStrongNameTokenHash(processImage) == ownPublicKeyTokenHash);
                                }
                            }
                        }
                        catch
                        {
                            // Protected, exited or native processes are no instance.
                        }

                        if (isDeviceRemoverInstance)
                        {
                            deviceRemoverInstances.Add(runningProcess);
                        }
                        else
                        {
                            runningProcess.Dispose();
                        }

                        Application.DoEvents();
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not enumerate the running Device Remover instances. Reason: " + exceptionInfo.Message);
                }

                return deviceRemoverInstances;
            }

            #endregion

            #region Application Console

            /// <summary>
            /// Serializes the console writes and guards consoleAtLineStart.
            /// </summary>
            private static readonly object applicationConsoleSyncObject = new object();

            /// <summary>
            /// True while the last text written to the console ended a line.
            /// </summary>
            private static bool consoleAtLineStart = true;

            /// <summary>
            /// Set once the console has been closed for good at shutdown; later writes are dropped
            /// instead of creating the console window again.
            /// </summary>
            private static bool applicationConsoleClosed;

            /// <summary>
            /// Writes text to the application console (the command shell window) exactly as
            /// given, continuing the current line, e.g. progress dots.
            /// </summary>
            public static void ConsoleWrite(string consoleText)
            {
                WriteToApplicationConsole(consoleText, false, false);
            }

            /// <summary>
            /// Writes text to the application console as a line of its own: a line left open by
            /// ConsoleWrite is ended first, and the text is followed by a line break.
            /// </summary>
            public static void ConsoleWriteLine(string consoleText)
            {
                WriteToApplicationConsole(consoleText, true, true);
            }

            /// <summary>
            /// Starts a new line on the application console without ending it, so following
            /// ConsoleWrite calls continue it (e.g. "Progress: " then dots).
            /// </summary>
            public static void ConsoleWriteLineNoWrap(string consoleText)
            {
                WriteToApplicationConsole(consoleText, true, false);
            }

            /// <summary>
            /// Writes to the command shell window. Writes from other threads are handed to the
            /// main form's thread, so the window is always created and used on the user interface
            /// thread. Console output must never fail its caller; errors go to the debug output.
            /// </summary>
            private static void WriteToApplicationConsole(string consoleText, bool startOnNewLine, bool endLine)
            {
                try
                {
                    if (applicationConsoleClosed)
                    {
                        return;
                    }

                    DRMainForm mainForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;

                    if ((mainForm != null) && !mainForm.IsDisposed && mainForm.IsHandleCreated && mainForm.InvokeRequired)
                    {
                        mainForm.Invoke(new Action<string, bool, bool>(WriteToApplicationConsole), consoleText, startOnNewLine, endLine);
                        return;
                    }

                    lock (applicationConsoleSyncObject)
                    {
                        StringBuilder consoleOutput = new StringBuilder();

                        if (startOnNewLine && !consoleAtLineStart)
                        {
                            consoleOutput.Append("\r\n");
                        }

                        consoleOutput.Append(consoleText);

                        if (endLine)
                        {
                            consoleOutput.Append("\r\n");
                        }

                        string outputText = consoleOutput.ToString();

                        if (outputText.Length == 0)
                        {
                            return;
                        }

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.WriteToConsole(outputText);

                        consoleAtLineStart = outputText.EndsWith("\n");
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Writing to the Application Console failed. Reason: " + exceptionInfo.Message);
                }
            }

            /// <summary>
            /// Closes the application console (the command shell window). With disposeConsole the
            /// window is disposed and the console stays closed for the rest of the run (at
            /// shutdown); otherwise it is only hidden and shows again on the next request.
            /// </summary>
            public static void CloseApplicationConsole(bool disposeConsole)
            {
                try
                {
                    List<DRCommandShellForm> commandShellForms = new List<DRCommandShellForm>();

                    // The console window is looked up among the loaded forms instead of being
                    // requested, because requesting it would create it.
                    foreach (Form loadedForm in DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms.Keys)
                    {
                        if ((loadedForm is DRCommandShellForm) && !loadedForm.IsDisposed)
                        {
                            commandShellForms.Add((DRCommandShellForm)loadedForm);
                        }
                    }

                    lock (applicationConsoleSyncObject)
                    {
                        if (disposeConsole)
                        {
                            applicationConsoleClosed = true;
                        }
                    }

                    foreach (DRCommandShellForm commandShellForm in commandShellForms)
                    {
                        commandShellForm.Hide();

                        if (disposeConsole)
                        {
                            commandShellForm.Dispose();
                        }
                    }

                    if (disposeConsole)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm = null;
                    }

                    Console.Out.Flush();
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Closing the Application Console failed. Reason: " + exceptionInfo.Message);
                }
            }

            /// <summary>
            /// The arguments of cmd.exe for a Windows command prompt in the given colours, e.g.
            /// (White, Black, "jo") gives "/T:0F /K TITLE Windows Command Prompt - jo@PC": /T takes
            /// the background and then the foreground colour as one hex digit each, and the
            /// ConsoleColor values are exactly the console colour numbers. The window title names
            /// the user account the prompt runs for.
            /// </summary>
            public static string GetCMDConsoleStartCommandLine(ConsoleColor foregroundColor, ConsoleColor backgroundColor, string userName)
            {
                string colourAttribute = ((int)backgroundColor).ToString("X1") + ((int)foregroundColor).ToString("X1");
                string windowTitle = "Windows Command Prompt - " + (string.IsNullOrEmpty(userName) ? Environment.UserName : userName) + "@" + DRStaticData.WindowsEnvironment.MachineName;

                return "/T:" + colourAttribute + " /K TITLE " + windowTitle;
            }

            #endregion

            #region Error Dialog

            /// <summary>
            /// The standard error path: the exception goes to the debug output and, as "Error:
            /// ..." line, to the message log, then the error report window (DRExceptionForm) is
            /// shown with the current call stack.
            /// </summary>
            public static void ShowStandardErrorDialog(Exception errorException, DRMainForm mainForm)
            {
                ShowStandardErrorDialog(errorException, "Error: " + ((errorException != null) ? errorException.ToString() : DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985), mainForm);
            }

            /// <summary>
            /// As ShowStandardErrorDialog(Exception, DRMainForm), with the message log line given
            /// by the caller. Called from another thread, the report is shown on the thread of the
            /// main form. Showing the report never throws; a failure of it is written to the
            /// debug output.
            /// </summary>
            public static void ShowStandardErrorDialog(Exception errorException, string logMessage, DRMainForm mainForm)
            {
                try
                {
                    Exception reportedException = errorException ?? new Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985);
                    StackTrace reportStackTrace = new StackTrace(true);

                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + reportedException.ToString() + "\r\n");

                    if ((mainForm != null) && !mainForm.IsDisposed)
                    {
                        mainForm.WriteMessageLog(logMessage);
                    }

                    Action showErrorReport = delegate
                    {
                        using (DRExceptionForm exceptionForm = new DRExceptionForm(mainForm, reportedException, reportStackTrace))
                        {
                            exceptionForm.ShowDialog();
                        }
                    };

                    if ((mainForm != null) && !mainForm.IsDisposed && mainForm.IsHandleCreated && mainForm.InvokeRequired)
                    {
                        mainForm.Invoke(showErrorReport);
                    }
                    else
                    {
                        showErrorReport();
                    }
                }
                catch (Exception dialogException)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not show the Error Report. Reason: " + dialogException.ToString());
                }
            }

            #endregion

            #region Update Check

            /// <summary>
            /// Starts the update check (CheckForNewDeviceRemoverVersionThread) on a background
            /// thread, so neither the start-up nor the menu waits for the network. The thread is
            /// STA because it may show the update prompt.
            /// </summary>
            public static void CheckForNewDeviceRemoverVersion()
            {
                try
                {
                    Thread updateCheckThread = new Thread(CheckForNewDeviceRemoverVersionThread);
                    updateCheckThread.Name = "threadCheckForNewDeviceRemoverVersionThread";
                    updateCheckThread.IsBackground = true;
                    updateCheckThread.SetApartmentState(ApartmentState.STA);
                    updateCheckThread.Start(null);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not start the update check. Reason: " + exceptionInfo.Message);
                }
            }

            #endregion

            #region Compressed Resources and Application Tools

            /// <summary>
            /// The placeholder a text resource extracted as text template holds for the folder it
            /// is extracted into (e.g. a batch file calling the tool next to it).
            /// </summary>
            private const string TextTemplateFolderPlaceholder = "%__FOLDER_PATH__%";

            /// <summary>
            /// The bytes of a gzip-compressed resource (the *_gz resources). Returns null when the
            /// resource is missing or not gzip data; the reason goes to the debug output.
            /// </summary>
            public static byte[] GetDeCompressedResourceBytes(byte[] compressedResource)
            {
                try
                {
                    return GetDeCompressedResourceBytes_ThrowsException(compressedResource, DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not decompress an application resource. Reason: " + exceptionInfo.ToString());
                    return null;
                }
            }

            /// <summary>
            /// The text of a gzip-compressed resource in the given encoding. Returns null when the
            /// resource cannot be decompressed.
            /// </summary>
            public static string GetDecompressedResourceString(byte[] compressedResource, Encoding resourceEncoding)
            {
                try
                {
                    byte[] resourceBytes = GetDeCompressedResourceBytes_ThrowsException(compressedResource, DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION);

                    return resourceEncoding.GetString(resourceBytes);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not decompress an application text resource. Reason: " + exceptionInfo.ToString());
                    return null;
                }
            }

            /// <summary>
            /// Decompresses resource data; throws when there is no data or it is not valid for the
            /// algorithm. An empty compressed file gives an empty array.
            /// </summary>
            private static byte[] GetDeCompressedResourceBytes_ThrowsException(byte[] compressedResource, DRCompressionClass.CompressionAlgorithm compressionAlgorithm)
            {
                byte[] resourceBytes;
                Exception decompressionException = null;

                if (!DRCompressionClass.DRDataCompression.DeCompressByteArray(compressedResource, out resourceBytes, compressionAlgorithm, ref decompressionException))
                {
                    throw decompressionException ?? new InvalidDataException("The application resource holds no data.");
                }

                return resourceBytes;
            }

            /// <summary>
            /// Writes a compressed resource decompressed into a file; an existing file is
            /// overwritten and a missing folder is created. With textTemplate the resource is text
            /// in the system's default code page (as batch files are), and every
            /// "%__FOLDER_PATH__%" in it is replaced by templateFolder before it is written.
            /// Throws on any failure.
            /// </summary>
            public static void ExtractCompressedApplicationByteResource_ThrowsException(string destinationFile, byte[] compressedResource,
                DRCompressionClass.CompressionAlgorithm compressionAlgorithm, bool textTemplate, string templateFolder)
            {
                byte[] resourceBytes = GetDeCompressedResourceBytes_ThrowsException(compressedResource, compressionAlgorithm);

                if (textTemplate)
                {
                    string resourceText = Encoding.Default.GetString(resourceBytes);
                    resourceBytes = Encoding.Default.GetBytes(resourceText.Replace(TextTemplateFolderPlaceholder, templateFolder ?? string.Empty));
                }

                string destinationFolder = Path.GetDirectoryName(Path.GetFullPath(destinationFile));

                if (!string.IsNullOrEmpty(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }

                File.WriteAllBytes(destinationFile, resourceBytes);
            }

            /// <summary>
            /// Extracts a bundled tool (a gzip resource) into its folder unless it is there
            /// already. toolFolder is the folder of the tool, the application tools folder when
            /// empty; a rooted toolFileName is used as it is. With textTemplate the tool is a text
            /// file (e.g. a batch file) into which its folder is written (see
            /// ExtractCompressedApplicationByteResource_ThrowsException), so it can refer to the
            /// tools next to it. Throws on failure.
            /// </summary>
            public static void ExtractDRApplicationToolOnMissing_ThrowsException(string toolFileName, byte[] compressedTool, bool textTemplate, string toolFolder)
            {
                string targetFolder = string.IsNullOrEmpty(toolFolder) ? DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder : toolFolder;
                string toolFilePath = Path.Combine(targetFolder, toolFileName);

                if (File.Exists(toolFilePath))
                {
                    return;
                }

                DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Extracting Application Tool \"" + toolFilePath + "\" ...");

                ExtractCompressedApplicationByteResource_ThrowsException(toolFilePath, compressedTool, DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION,
                    textTemplate, Path.GetDirectoryName(Path.GetFullPath(toolFilePath)));
            }

            /// <summary>
            /// Deletes everything in the application tools folder (the extracted tools are
            /// extracted again when next needed). Read-only files are deleted too. All entries are
            /// tried; when any could not be deleted an IOException naming them is thrown.
            /// </summary>
            public static void DeleteDeviceRemoverExtractedTools_ThrowsException()
            {
                string toolsFolder = DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder;

                if (!Directory.Exists(toolsFolder))
                {
                    return;
                }

                List<string> failedEntries = new List<string>();
                int deletedEntries = 0;

                foreach (string toolFile in Directory.GetFiles(toolsFolder))
                {
                    try
                    {
                        File.SetAttributes(toolFile, FileAttributes.Normal);
                        File.Delete(toolFile);
                        ++deletedEntries;
                    }
                    catch (Exception exceptionInfo)
                    {
                        failedEntries.Add(toolFile + " (" + exceptionInfo.Message + ")");
                    }
                }

                foreach (string toolSubFolder in Directory.GetDirectories(toolsFolder))
                {
                    try
                    {
                        foreach (string subFolderFile in Directory.GetFiles(toolSubFolder, "*", SearchOption.AllDirectories))
                        {
                            File.SetAttributes(subFolderFile, FileAttributes.Normal);
                        }

                        Directory.Delete(toolSubFolder, true);
                        ++deletedEntries;
                    }
                    catch (Exception exceptionInfo)
                    {
                        failedEntries.Add(toolSubFolder + " (" + exceptionInfo.Message + ")");
                    }
                }

                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Deleted " + deletedEntries.ToString() + " Application Tool(s) in: " + toolsFolder);

                if (failedEntries.Count > 0)
                {
                    throw new IOException("The following Application Tools could not be deleted:\n\n" + string.Join("\n", failedEntries.ToArray()));
                }
            }

            /// <summary>
            /// The product version of the helper library built into this executable (the one an
            /// installed devremlib.dll is compared with). The built-in image is written to a
            /// temporary file to read its version resource and deleted again. The version is
            /// logged; null when it cannot be read.
            /// </summary>
            public static Version GetBuildInDevRemLibVersion()
            {
                string temporaryLibraryFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, "devremlib_" + Guid.NewGuid().ToString("N") + ".dll");

                try
                {
                    ExtractCompressedApplicationByteResource_ThrowsException(temporaryLibraryFile,
                        DRStaticData.ProcessorInformation.Is32BitProcessor ? Resources.devremlib_dll_32_gz : Resources.devremlib_dll_64_gz,
                        DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);

                    Version builtInVersion = new Version(FileVersionInfo.GetVersionInfo(temporaryLibraryFile).ProductVersion);

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Built-in Device Remover Helper Library Version: " + builtInVersion.ToString());

                    return builtInVersion;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not read the built-in Device Remover Helper Library Version. Reason: " + exceptionInfo.Message);
                    return null;
                }
                finally
                {
                    try
                    {
                        if (File.Exists(temporaryLibraryFile))
                        {
                            File.Delete(temporaryLibraryFile);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            #endregion

            #region Native Images

            /// <summary>
            /// The registry value (user key of the application) holding the hash of the executable
            /// path and version a native image was generated for (see OptimizeDeviceRemover).
            /// </summary>
            private const string DeviceRemoverOptimizationHashValueName = "DeviceRemoverOptimizationHash";

            /// <summary>
            /// Tells whether an up-to-date native image of this executable exists: True when the
            /// native images index holds one (its file is returned) and the optimization hash
            /// stored for it belongs to this executable path and version; False when there is none
            /// or it was made for another build or location; Unknown when this cannot be told.
            /// </summary>
            public static DRDataStructures.TriStateResult IsDeviceRemoverNativeImageGenerated(out string nativeImagePath)
            {
                try
                {
                    string foundNativeImage;
                    DRDataStructures.TriStateResult imageAvailable = DRStaticMethods.BinaryImageOperations.IsNativeImageAvailable(
                        Path.GetFileName(DRStaticData.DeviceRemoverProcess.ExecutableFullPath),
                        new Version(DRStaticData.DeviceRemoverInformation.AssemblyVersionString),
                        DRDataStructures.NETFrameworkVersions.vPlatformDepended,
                        DRDataStructures.PlatformLength._PlatformDependend,
                        out foundNativeImage);

                    nativeImagePath = foundNativeImage;

                    if (imageAvailable != DRDataStructures.TriStateResult.True)
                    {
                        return imageAvailable;
                    }

                    string expectedHash = DRStaticMethods.SecurityOperations.GenerateCheckSumHashForString(
                        DRStaticData.DeviceRemoverProcess.ExecutableFullPath + DRStaticData.DeviceRemoverInformation.AssemblyVersionString,
                        Encoding.Default, DRDataStructures.ChecksumKindToGenerate.MD5_CSP).ToUpperInvariant();
                    string storedHash = DRStaticData.DeviceRemoverConfiguration.ApplicationUserRegistryKey.GetValue(DeviceRemoverOptimizationHashValueName, string.Empty) as string;

                    return (string.CompareOrdinal(expectedHash, storedHash) == 0) ? DRDataStructures.TriStateResult.True : DRDataStructures.TriStateResult.False;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not check the Device Remover Native Image. Reason: " + exceptionInfo.Message);
                    nativeImagePath = string.Empty;
                    return DRDataStructures.TriStateResult.Unknown;
                }
            }

            /// <summary>
            /// Generates the native image of this executable (ngen) and records it with the
            /// optimization hash, so IsDeviceRemoverNativeImageGenerated finds it up to date.
            /// Returns false with the error on failure.
            /// </summary>
            public static bool GenerateNativeApplicationImage(ref Exception generationError)
            {
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Generating Device Remover Native Image ...");

                    if (!DRStaticMethods.BinaryImageOperations.GenerateNativeImageForAssembly(DRStaticData.DeviceRemoverProcess.ExecutableFullPath))
                    {
                        throw new Exception("The Native Image Generator could not be run for \"" + DRStaticData.DeviceRemoverProcess.ExecutableFullPath + "\".");
                    }

                    OptimizeDeviceRemover(true);

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Generating Device Remover Native Image ... success.");
                    generationError = null;
                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    generationError = exceptionInfo;
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Generating Device Remover Native Image ... failed. Reason: " + exceptionInfo.Message);
                    return false;
                }
            }

            /// <summary>
            /// Removes the native images of this executable and of the plug-ins in the plug-ins
            /// folder from the native image cache (ngen uninstall) and forgets the optimization
            /// hash, so the next start generates a new image. The output of ngen goes to the
            /// console; failures are logged.
            /// </summary>
            public static void DeleteAllDeviceRemoverNativeImages()
            {
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Deleting all Device Remover Native Images ...");

                    List<string> nativeImageAssemblies = new List<string>();
                    nativeImageAssemblies.Add(DRStaticData.DeviceRemoverProcess.ExecutableFullPath);

                    if (Directory.Exists(DRStaticData.DeviceRemoverConfiguration.ApplicationPlugInsFolder))
                    {
                        nativeImageAssemblies.AddRange(Directory.GetFiles(DRStaticData.DeviceRemoverConfiguration.ApplicationPlugInsFolder, "DeviceRemover.PlugIn.*", SearchOption.AllDirectories));
                    }

                    foreach (string nativeImageAssembly in nativeImageAssemblies)
                    {
                        using (Process nativeImageProcess = new Process())
                        {
                            nativeImageProcess.StartInfo.FileName = DRStaticData.RuntimeEnvironmentInformation.NETRuntimeNGenPathPlatformDependend;
                            nativeImageProcess.StartInfo.Arguments = "uninstall " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(nativeImageAssembly);
                            nativeImageProcess.StartInfo.CreateNoWindow = true;
                            nativeImageProcess.StartInfo.ErrorDialog = false;
                            nativeImageProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            nativeImageProcess.StartInfo.UseShellExecute = false;
                            nativeImageProcess.StartInfo.RedirectStandardOutput = true;

                            ConsoleWriteLine("Deleting Native Images of: " + nativeImageAssembly + " ...");
                            nativeImageProcess.Start();
                            ConsoleWrite(nativeImageProcess.StandardOutput.ReadToEnd());
                            nativeImageProcess.WaitForExit();
                            ConsoleWriteLine("Deleting Native Images of: " + nativeImageAssembly + " ... finished (exit code " + nativeImageProcess.ExitCode.ToString() + ").");
                        }

                        Application.DoEvents();
                    }

                    DRStaticData.DeviceRemoverConfiguration.ApplicationUserRegistryKey.DeleteValue(DeviceRemoverOptimizationHashValueName, false);

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Deleting all Device Remover Native Images ... success.");
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Deleting all Device Remover Native Images ... failed. Reason: " + exceptionInfo.Message);
                }
            }

            #endregion

            #region Application Libraries

            /// <summary>
            /// The registry value (user key of the application) listing the libraries a session
            /// used, which the next start preloads (PreloadDeviceRemoverUsedLibraries).
            /// </summary>
            private const string DeviceRemoverUsedLibrariesValueName = "DeviceRemoverUsedLibraries";

            /// <summary>
            /// The libraries the application needs at run time: the native helper libraries and
            /// tools LoadAndInitializeDeviceRemoverLibraries loads or extracts, then the assemblies
            /// this executable references. Paths of files not extracted yet are listed too.
            /// </summary>
            public static IEnumerable<string> GetApplicationRequiredCoreLibraries()
            {
                List<string> requiredLibraries = new List<string>();

                try
                {
                    string librariesFolder = DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder;

                    requiredLibraries.Add(Path.Combine(librariesFolder, "devremlib.dll"));
                    requiredLibraries.Add(Path.Combine(DRStaticData.WindowsEnvironment.SystemDirectory, "imagehlp.dll"));
                    requiredLibraries.Add(Path.Combine(librariesFolder, "dbghelp.dll"));
                    requiredLibraries.Add(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "dpinst.exe"));
                    requiredLibraries.Add(Path.Combine(librariesFolder, "DIFxAPI.dll"));

                    foreach (AssemblyName referencedAssembly in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
                    {
                        try
                        {
                            string assemblyLocation = Assembly.Load(referencedAssembly).Location;

                            if (!string.IsNullOrEmpty(assemblyLocation) && !requiredLibraries.Contains(assemblyLocation))
                            {
                                requiredLibraries.Add(assemblyLocation);
                            }
                        }
                        catch (Exception exceptionInfo)
                        {
                            DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Required assembly \"" + referencedAssembly.FullName + "\" could not be loaded. Reason: " + exceptionInfo.Message);
                        }
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not list the Application required libraries. Reason: " + exceptionInfo.Message);
                }

                return requiredLibraries;
            }

            /// <summary>
            /// Saves the libraries (".dll" modules) this session has loaded into the user registry
            /// key, separated by "; ", so the next start can preload them. Modules loaded from the
            /// application's temporary folder (plug-in shadow copies) are left out, because they
            /// do not outlive the session.
            /// </summary>
            public static void SaveApplicationLoadedLibraries(ProcessModuleCollection processModules)
            {
                try
                {
                    List<string> loadedLibraries = new List<string>();
                    string temporaryFolder = Path.GetFullPath(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder);

                    foreach (ProcessModule processModule in processModules)
                    {
                        try
                        {
                            string moduleFile = processModule.FileName;

                            if (string.Compare(Path.GetExtension(moduleFile), ".dll", StringComparison.OrdinalIgnoreCase) == 0 &&
                                !moduleFile.StartsWith(temporaryFolder, StringComparison.OrdinalIgnoreCase) &&
                                !loadedLibraries.Contains(moduleFile))
                            {
                                loadedLibraries.Add(moduleFile);
                            }
                        }
                        catch
                        {
                        }
                    }

                    DRStaticData.DeviceRemoverConfiguration.ApplicationUserRegistryKey.SetValue(DeviceRemoverUsedLibrariesValueName, string.Join("; ", loadedLibraries.ToArray()));

                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Saved " + loadedLibraries.Count.ToString() + " Application used Libraries for preloading.");
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not save the Application used Libraries. Reason: " + exceptionInfo.Message);
                }
            }

            /// <summary>
            /// Frees every library the application loaded itself (preloaded and helper libraries,
            /// see LoadLibraryAndAddToApplicationLoadedLibraries) and empties that collection.
            /// </summary>
            public static void UnloadApplicationPreloadedAndUsedDlls()
            {
                try
                {
                    foreach (KeyValuePair<IntPtr, string> loadedLibrary in DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries)
                    {
                        try
                        {
                            if (!DRWin32API.Kernel32API.FreeLibrary(loadedLibrary.Key))
                            {
                                throw new Win32Exception();
                            }
                        }
                        catch (Exception exceptionInfo)
                        {
                            DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not unload the library \"" + loadedLibrary.Value + "\". Reason: " + exceptionInfo.Message);
                        }
                    }

                    DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries.Clear();
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Unloading the Application libraries failed. Reason: " + exceptionInfo.Message);
                }
            }

            #endregion

            #region Kernel Driver

            /// <summary>The service name the kernel driver is registered under.</summary>
            private const string DeviceRemoverKernelDriverServiceName = "devremdrv";

            /// <summary>The file name of the kernel driver.</summary>
            private const string DeviceRemoverKernelDriverFileName = "devremdrv.sys";

            /// <summary>The device the kernel driver creates for the application.</summary>
            private const string DeviceRemoverKernelDriverDevicePath = @"\\.\DevRemDrv";

            /// <summary>
            /// Request codes of the kernel driver: CTL_CODE(FILE_DEVICE_UNKNOWN, 0x800 + n,
            /// METHOD_BUFFERED, FILE_ANY_ACCESS). The echo request returns its input unchanged, the
            /// vendor request the 12 characters of the CPUID vendor string, and the bug check
            /// request stops the system (KeBugCheckEx) and never returns.
            /// </summary>
            private const uint IOCTL_DEVREMDRV_ECHO = 0x00222000;
            private const uint IOCTL_DEVREMDRV_GET_CPU_VENDOR_ID = 0x00222004;
            private const uint IOCTL_DEVREMDRV_KEBUGCHECKEX = 0x00222008;

            /// <summary>
            /// Loads the kernel driver of the application: the driver file is extracted into the
            /// libraries folder when missing, registered as demand-start kernel driver service
            /// when not registered, and started. Progress and failures go to the message log.
            /// </summary>
            public static void LoadDeviceRemoverKernelDriver()
            {
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Loading Device Remover Kernel Driver ...");

                    string driverFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder, DeviceRemoverKernelDriverFileName);

                    if (!File.Exists(driverFile))
                    {
                        ExtractCompressedApplicationByteResource_ThrowsException(driverFile, Resources.devremdrv_sys_gz, DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);
                    }

                    RegisterDeviceRemoverKernelDriverService_ThrowsException(driverFile);

                    using (ServiceController driverService = new ServiceController(DeviceRemoverKernelDriverServiceName, DRStaticData.WindowsEnvironment.MachineName))
                    {
                        if (driverService.Status != ServiceControllerStatus.Running)
                        {
                            driverService.Start();
                            driverService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(15));
                        }
                    }

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Loading Device Remover Kernel Driver ... success.");
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Loading Device Remover Kernel Driver ... failed. Reason: " + exceptionInfo.Message);
                }
            }

            /// <summary>
            /// Registers the kernel driver service for the driver file unless a service of that
            /// name exists. Throws on failure.
            /// </summary>
            private static void RegisterDeviceRemoverKernelDriverService_ThrowsException(string driverFile)
            {
                IntPtr serviceControlManager = IntPtr.Zero;
                IntPtr driverService = IntPtr.Zero;

                try
                {
                    serviceControlManager = DRWin32API.Advapi32API.OpenSCManager(DRStaticData.WindowsEnvironment.MachineName, null,
                        (uint)DRWin32API.OpenSCManagerDesiredAccess.SC_MANAGER_ALL_ACCESS);

                    if (serviceControlManager == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }

                    driverService = DRWin32API.Advapi32API.OpenService(serviceControlManager, DeviceRemoverKernelDriverServiceName, DRWin32API.ServiceAccessRights.SERVICE_QUERY_STATUS);

                    if (driverService != IntPtr.Zero)
                    {
                        return;
                    }

                    driverService = DRWin32API.Advapi32API.CreateService(serviceControlManager, DeviceRemoverKernelDriverServiceName, "Device Remover Kernel Driver",
                        DRWin32API.CreateServiceDesiredAccess.SERVICE_ALL_ACCESS, DRWin32API.CreateServiceServiceType.SERVICE_KERNEL_DRIVER,
                        DRWin32API.CreateServiceStartType.SERVICE_DEMAND_START, DRWin32API.CreateServiceErrorControl.SERVICE_ERROR_NORMAL,
                        driverFile, null, 0, null, null, null);

                    if (driverService == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }
                }
                finally
                {
                    if (driverService != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(driverService);
                    }

                    if (serviceControlManager != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(serviceControlManager);
                    }
                }
            }

            /// <summary>
            /// Stops the kernel driver and removes its service registration, so no driver of this
            /// application stays registered after it ends. Nothing is done when the driver is not
            /// registered; failures go to the message log.
            /// </summary>
            public static void UnloadDeviceRemoverKernelDriver()
            {
                IntPtr serviceControlManager = IntPtr.Zero;
                IntPtr driverService = IntPtr.Zero;

                try
                {
                    serviceControlManager = DRWin32API.Advapi32API.OpenSCManager(DRStaticData.WindowsEnvironment.MachineName, null,
                        (uint)DRWin32API.OpenSCManagerDesiredAccess.SC_MANAGER_CONNECT);

                    if (serviceControlManager == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }

                    driverService = DRWin32API.Advapi32API.OpenService(serviceControlManager, DeviceRemoverKernelDriverServiceName,
                        DRWin32API.ServiceAccessRights.SERVICE_QUERY_STATUS | DRWin32API.ServiceAccessRights.SERVICE_STOP | DRWin32API.ServiceAccessRights.DELETE);

                    if (driverService == IntPtr.Zero)
                    {
                        // ERROR_SERVICE_DOES_NOT_EXIST: the driver was never loaded in this run.
                        if (Marshal.GetLastWin32Error() == 1060)
                        {
                            return;
                        }

                        throw new Win32Exception();
                    }

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Unloading Device Remover Kernel Driver ...");

                    using (ServiceController driverServiceController = new ServiceController(DeviceRemoverKernelDriverServiceName, DRStaticData.WindowsEnvironment.MachineName))
                    {
                        if (driverServiceController.Status != ServiceControllerStatus.Stopped)
                        {
                            driverServiceController.Stop();
                            driverServiceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(15));
                        }
                    }

                    if (!DRWin32API.Advapi32API.DeleteService(driverService))
                    {
                        throw new Win32Exception();
                    }

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Unloading Device Remover Kernel Driver ... success.");
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Unloading Device Remover Kernel Driver ... failed. Reason: " + exceptionInfo.Message);
                }
                finally
                {
                    if (driverService != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(driverService);
                    }

                    if (serviceControlManager != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(serviceControlManager);
                    }
                }
            }

            /// <summary>
            /// Sends a request to the kernel driver and returns its answer (at most outputSize
            /// bytes, cut to what the driver returned). Throws when the driver device cannot be
            /// opened or the request fails.
            /// </summary>
            private static byte[] SendDeviceRemoverKernelDriverRequest_ThrowsException(uint requestCode, byte[] requestInput, int outputSize)
            {
                IntPtr inputBuffer = IntPtr.Zero;
                IntPtr outputBuffer = IntPtr.Zero;

                using (SafeFileHandle driverDevice = DRWin32API.Kernel32API.SafeHandleCreateFile(DeviceRemoverKernelDriverDevicePath,
                           DRWin32API.EFileAccess.GenericReadWrite, DRWin32API.EFileShare.Read | DRWin32API.EFileShare.Write, IntPtr.Zero,
                           DRWin32API.ECreationDisposition.OpenExisting, DRWin32API.EFileAttributes.Normal, IntPtr.Zero))
                {
                    if (driverDevice.IsInvalid)
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error(), "The Device Remover Kernel Driver is not loaded or cannot be reached (" + new Win32Exception(Marshal.GetLastWin32Error()).Message + ").");
                    }

                    try
                    {
                        int inputSize = (requestInput != null) ? requestInput.Length : 0;

                        if (inputSize > 0)
                        {
                            inputBuffer = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(inputSize);
                            Marshal.Copy(requestInput, 0, inputBuffer, inputSize);
                        }

                        if (outputSize > 0)
                        {
                            outputBuffer = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(outputSize);
                        }

                        uint bytesReturned;
                        NativeOverlapped synchronousRequest = new NativeOverlapped();

                        if (!DRWin32API.Kernel32API.DeviceIoControl(driverDevice, requestCode, inputBuffer, (uint)inputSize, outputBuffer, (uint)outputSize,
                                out bytesReturned, ref synchronousRequest))
                        {
                            throw new Win32Exception();
                        }

                        byte[] requestOutput = new byte[Math.Min((int)bytesReturned, outputSize)];

                        if (requestOutput.Length > 0)
                        {
                            Marshal.Copy(outputBuffer, requestOutput, 0, requestOutput.Length);
                        }

                        return requestOutput;
                    }
                    finally
                    {
                        DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(inputBuffer);
                        DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(outputBuffer);
                    }
                }
            }

            /// <summary>
            /// Checks that the application can talk to its kernel driver: a value (this process
            /// id and the time) is sent with the echo request and must come back unchanged. The
            /// result goes to the message log.
            /// </summary>
            public static void CheckDRDriverCommunication()
            {
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Checking the communication with the Device Remover Kernel Driver ...");

                    byte[] echoRequest = BitConverter.GetBytes(((long)DRStaticData.DeviceRemoverProcess.ProcessId << 32) ^ DateTime.Now.Ticks);
                    byte[] echoAnswer = SendDeviceRemoverKernelDriverRequest_ThrowsException(IOCTL_DEVREMDRV_ECHO, echoRequest, echoRequest.Length);

                    if ((echoAnswer.Length != echoRequest.Length) || (BitConverter.ToInt64(echoAnswer, 0) != BitConverter.ToInt64(echoRequest, 0)))
                    {
                        throw new InvalidDataException("The Device Remover Kernel Driver answered with other data than it was sent.");
                    }

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Checking the communication with the Device Remover Kernel Driver ... success.");
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Checking the communication with the Device Remover Kernel Driver ... failed. Reason: " + exceptionInfo.Message);
                }
            }

            /// <summary>
            /// The CPUID vendor string (e.g. "GenuineIntel") as read by the kernel driver in kernel
            /// mode. It is written to the message log; null on failure.
            /// </summary>
            public static string GetCPUVendorIDStringFromDevRemDrvKernelDriver()
            {
                try
                {
                    byte[] vendorAnswer = SendDeviceRemoverKernelDriverRequest_ThrowsException(IOCTL_DEVREMDRV_GET_CPU_VENDOR_ID, null, 13);
                    string vendorString = Encoding.ASCII.GetString(vendorAnswer).TrimEnd('\0');

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("CPUID Vendor String from Kernel Mode (" + DeviceRemoverKernelDriverFileName + "): " + vendorString);

                    return vendorString;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Reading the CPUID Vendor String from Kernel Mode failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
            }

            /// <summary>
            /// Asks the kernel driver to stop the system with a bug check (KeBugCheckEx). The
            /// callers have asked for the privilege and the confirmation. If the call returns at
            /// all, the request failed, which is logged.
            /// </summary>
            public static void CrashOSByDevRemDrvKeBugCheckExByIOCTL()
            {
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Requesting a Bug Check from the Device Remover Kernel Driver ...");

                    SendDeviceRemoverKernelDriverRequest_ThrowsException(IOCTL_DEVREMDRV_KEBUGCHECKEX, null, 0);

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Requesting a Bug Check from the Device Remover Kernel Driver ... failed. Reason: The driver accepted the request but the system is still running.");
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Requesting a Bug Check from the Device Remover Kernel Driver ... failed. Reason: " + exceptionInfo.Message);
                }
            }

            /// <summary>
            /// Terminates the Client/Server Runtime Sub-System process(es) (csrss.exe), which stops
            /// the operating system at once. The callers have asked for the privilege and the
            /// confirmation; terminating csrss needs the debug privilege. Returns false with the
            /// error when no csrss process can be terminated.
            /// </summary>
            public static bool CrashOSByCSRSSTermination(ref Exception terminationError)
            {
                try
                {
                    Process[] csrssProcesses = Process.GetProcessesByName("csrss");

                    if (csrssProcesses.Length == 0)
                    {
                        // ERROR_NOT_FOUND
                        throw new Win32Exception(1168, "No csrss process found.");
                    }

                    Exception lastTerminationException = null;
                    bool anyTerminated = false;

                    foreach (Process csrssProcess in csrssProcesses)
                    {
                        IntPtr csrssHandle = IntPtr.Zero;

                        try
                        {
                            csrssHandle = DRWin32API.Kernel32API.OpenProcess(DRWin32API.ProcessAccessFlags.Terminate, false, csrssProcess.Id);

                            if (csrssHandle == IntPtr.Zero)
                            {
                                throw new Win32Exception();
                            }

                            if (!DRWin32API.Kernel32API.TerminateProcess(csrssHandle, 0xDEAD))
                            {
                                throw new Win32Exception();
                            }

                            anyTerminated = true;
                        }
                        catch (Exception exceptionInfo)
                        {
                            lastTerminationException = exceptionInfo;
                        }
                        finally
                        {
                            if (csrssHandle != IntPtr.Zero)
                            {
                                DRWin32API.Kernel32API.CloseHandle(csrssHandle);
                            }

                            csrssProcess.Dispose();
                        }
                    }

                    if (!anyTerminated)
                    {
                        throw lastTerminationException;
                    }

                    terminationError = null;
                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    terminationError = exceptionInfo;
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("Terminating csrss failed. Reason: " + exceptionInfo.Message);
                    return false;
                }
            }

            #endregion

            #region Token Privileges

            /// <summary>
            /// The names of the well-known privileges by their value (SE_MIN_WELL_KNOWN_PRIVILEGE
            /// is 2, the last one 36); the value is the low part of the privilege LUID.
            /// </summary>
            private static readonly string[] WellKnownPrivilegeNames = new string[]
            {
                null, null,
                "SeCreateTokenPrivilege", "SeAssignPrimaryTokenPrivilege", "SeLockMemoryPrivilege", "SeIncreaseQuotaPrivilege",
                "SeMachineAccountPrivilege", "SeTcbPrivilege", "SeSecurityPrivilege", "SeTakeOwnershipPrivilege",
                "SeLoadDriverPrivilege", "SeSystemProfilePrivilege", "SeSystemtimePrivilege", "SeProfileSingleProcessPrivilege",
                "SeIncreaseBasePriorityPrivilege", "SeCreatePagefilePrivilege", "SeCreatePermanentPrivilege", "SeBackupPrivilege",
                "SeRestorePrivilege", "SeShutdownPrivilege", "SeDebugPrivilege", "SeAuditPrivilege",
                "SeSystemEnvironmentPrivilege", "SeChangeNotifyPrivilege", "SeRemoteShutdownPrivilege", "SeUndockPrivilege",
                "SeSyncAgentPrivilege", "SeEnableDelegationPrivilege", "SeManageVolumePrivilege", "SeImpersonatePrivilege",
                "SeCreateGlobalPrivilege", "SeTrustedCredManAccessPrivilege", "SeRelabelPrivilege", "SeIncreaseWorkingSetPrivilege",
                "SeTimeZonePrivilege", "SeCreateSymbolicLinkPrivilege", "SeDelegateSessionUserImpersonatePrivilege"
            };

            /// <summary>
            /// Enables every privilege the process token holds (the device, driver, debug, backup
            /// and shutdown work of the application needs them enabled, not only held). Each
            /// well-known privilege is enabled for the process (RtlAdjustPrivilege); privileges
            /// the token does not hold are skipped. The enabled ones are listed on the console.
            /// </summary>
            public static void EnableAllPossibleTokenPrivileges()
            {
                try
                {
                    List<string> enabledPrivileges = new List<string>();

                    for (uint privilegeValue = 2; privilegeValue < WellKnownPrivilegeNames.Length; privilegeValue++)
                    {
                        bool wasEnabled;
                        DRWin32API.NTSTATUS adjustStatus = DRWin32API.NativeInterfaceAPI.RtlAdjustPrivilege(privilegeValue, true, false, out wasEnabled);

                        if (adjustStatus == DRWin32API.NTSTATUS.STATUS_SUCCESS)
                        {
                            enabledPrivileges.Add(WellKnownPrivilegeNames[privilegeValue]);
                        }
                        else if (adjustStatus != DRWin32API.NTSTATUS.STATUS_PRIVILEGE_NOT_HELD)
                        {
                            DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not enable " + WellKnownPrivilegeNames[privilegeValue] + ". Reason: " +
                                DRStaticMethods.DebuggingOperations.NtStatusToWin32Exception(adjustStatus).Message);
                        }
                    }

                    ConsoleWriteLine("Enabled Token Privileges (" + enabledPrivileges.Count.ToString() + "): " + string.Join(", ", enabledPrivileges.ToArray()));
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Enabling the Token Privileges failed. Reason: " + exceptionInfo.Message);
                }
            }

            #endregion

            #region File System Objects Cache

            /// <summary>
            /// Builds the cache of known file system objects used to locate database and system
            /// files fast: the modules of this process and the files of the application folders
            /// and of the Windows, system, INF and drivers folders, each with its folder.
            /// </summary>
            public static void GenerateKnownFileSystemObjectsCache()
            {
                try
                {
                    lock (DRStaticData.FileSystemInformation.KnownFileSystemObjects)
                    {
                        DRStaticData.FileSystemInformation.KnownFileSystemObjects.Clear();

                        using (Process currentProcess = Process.GetCurrentProcess())
                        {
                            UpdateFileSystemObjectCacheFromObject(currentProcess, DRDataStructures.WindowsObjectType.Process);
                        }

                        string[] cachedFolders = new string[]
                        {
                            DRStaticData.DeviceRemoverProcess.ExecutableDirectory,
                            DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder,
                            DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationFolder,
                            DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder,
                            DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder,
                            DRStaticData.WindowsEnvironment.WindowsDirectory,
                            DRStaticData.WindowsEnvironment.SystemDirectory,
                            DRStaticData.WindowsEnvironment.WindowsInfDirectory,
                            DRStaticData.WindowsEnvironment.WindowsDriversDirectory
                        };

                        foreach (string cachedFolder in cachedFolders)
                        {
                            if (!string.IsNullOrEmpty(cachedFolder) && Directory.Exists(cachedFolder))
                            {
                                UpdateFileSystemObjectCacheFromObject(cachedFolder, DRDataStructures.WindowsObjectType.Directory);
                            }
                        }

                        ConsoleWriteLine("Known File System Objects cached: " + DRStaticData.FileSystemInformation.KnownFileSystemObjects.Count.ToString());
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Generating the File System Objects Cache failed. Reason: " + exceptionInfo.Message);
                }
            }

            #endregion

            #region Control Panel Item

            /// <summary>The class id the Control Panel item of the application is registered under.</summary>
            private const string DeviceRemoverControlPanelItemClassId = "{D6DAE3C7-2E07-43AA-9118-4400086BD708}";

            /// <summary>
            /// Installs (or repairs) or removes the Control Panel item of the application
            /// (Windows Vista or above): a shell class with the name, description, icon and start
            /// command of this executable in the "Hardware and Sound" category, its task links file
            /// (from the bundled tasks resource, in the configuration folder), and its entry in
            /// the Control Panel namespace. Every step is tried; their errors are collected in
            /// operationErrors. Returns true when no step failed.
            /// </summary>
            public static bool InstallDeviceRemoverControlPanelItem(bool installItem, ref List<Exception> operationErrors)
            {
                if (operationErrors == null)
                {
                    operationErrors = new List<Exception>();
                }

                int previousErrors = operationErrors.Count;
                string classKeyPath = @"SOFTWARE\Classes\CLSID\" + DeviceRemoverControlPanelItemClassId;
                string namespaceKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\ControlPanel\NameSpace\" + DeviceRemoverControlPanelItemClassId;
                string tasksFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationFolder, Resources.drcplapplettasks_xml);
                string itemName = DRStaticData.DeviceRemoverInformation.AssemblyProduct;

                if (!DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    operationErrors.Add(new NotSupportedException("Control Panel items of applications are supported on Windows Vista or above only."));
                    return false;
                }

                if (installItem)
                {
                    try
                    {
                        byte[] tasksData = GetDeCompressedResourceBytes_ThrowsException(Resources.DeviceRemover_DRCplAppletTasks_xml_gz, DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION);
                        Directory.CreateDirectory(Path.GetDirectoryName(tasksFile));
                        File.WriteAllBytes(tasksFile, tasksData);
                    }
                    catch (Exception exceptionInfo)
                    {
                        operationErrors.Add(exceptionInfo);
                    }

                    try
                    {
                        using (RegistryKey classKey = Registry.LocalMachine.CreateSubKey(classKeyPath))
                        {
                            classKey.SetValue(string.Empty, itemName);
                            classKey.SetValue("LocalizedString", itemName);
                            classKey.SetValue("InfoTip", DRStaticData.DeviceRemoverInformation.AssemblyDescription);
                            classKey.SetValue("System.ApplicationName", DRStaticData.DeviceRemoverInformation.AssemblyCompany + "." + itemName);
                            // 2: the "Hardware and Sound" category.
                            classKey.SetValue("System.ControlPanel.Category", "2");
                            classKey.SetValue("System.Software.TasksFileUrl", tasksFile);

                            using (RegistryKey iconKey = classKey.CreateSubKey("DefaultIcon"))
                            {
                                iconKey.SetValue(string.Empty, DRStaticData.DeviceRemoverProcess.ExecutableFullPath + ",0");
                            }

                            using (RegistryKey commandKey = classKey.CreateSubKey(@"Shell\Open\Command"))
                            {
                                commandKey.SetValue(string.Empty, "\"" + DRStaticData.DeviceRemoverProcess.ExecutableFullPath + "\"");
                            }
                        }
                    }
                    catch (Exception exceptionInfo)
                    {
                        operationErrors.Add(exceptionInfo);
                    }

                    try
                    {
                        using (RegistryKey namespaceKey = Registry.LocalMachine.CreateSubKey(namespaceKeyPath))
                        {
                            namespaceKey.SetValue(string.Empty, itemName);
                        }
                    }
                    catch (Exception exceptionInfo)
                    {
                        operationErrors.Add(exceptionInfo);
                    }
                }
                else
                {
                    try
                    {
                        Registry.LocalMachine.DeleteSubKeyTree(namespaceKeyPath, false);
                    }
                    catch (Exception exceptionInfo)
                    {
                        operationErrors.Add(exceptionInfo);
                    }

                    try
                    {
                        Registry.LocalMachine.DeleteSubKeyTree(classKeyPath, false);
                    }
                    catch (Exception exceptionInfo)
                    {
                        operationErrors.Add(exceptionInfo);
                    }

                    try
                    {
                        if (File.Exists(tasksFile))
                        {
                            File.Delete(tasksFile);
                        }
                    }
                    catch (Exception exceptionInfo)
                    {
                        operationErrors.Add(exceptionInfo);
                    }
                }

                return operationErrors.Count == previousErrors;
            }

            #endregion

            #region Global Flags and Device Change Statistics

            /// <summary>
            /// Tells whether the global application flag (e.g. "operating system must be
            /// restarted") is set in this session.
            /// </summary>
            public static bool IsGlobalFlagSet(DRDataStructures.ApplicationGlobalFlags globalFlag)
            {
                return (globalFlag != 0) && ((DRStaticData.DeviceRemoverEnvironment.GlobalApplicationFlags & globalFlag) == globalFlag);
            }

            /// <summary>
            /// The number of WM_DEVICECHANGE messages received per event in this session (the
            /// total is DeviceChangeMessagesCounter.DBT_EVENTSTOTAL).
            /// </summary>
            private static readonly Dictionary<DRWin32API.WM_DEVICECHANGE_MESSAGES, ulong> deviceChangeMessagesPerEvent = new Dictionary<DRWin32API.WM_DEVICECHANGE_MESSAGES, ulong>();

            /// <summary>
            /// Counts a received WM_DEVICECHANGE message: the session total and the count of its
            /// event, including events the main window does not handle.
            /// </summary>
            public static void RecordDeviceChangeMessages(DRWin32API.WM_DEVICECHANGE_MESSAGES deviceChangeMessage)
            {
                lock (deviceChangeMessagesPerEvent)
                {
                    ++DRStaticData.DeviceRemoverDiagnostics.DeviceChangeMessagesCounter.DBT_EVENTSTOTAL;

                    ulong eventCount;
                    deviceChangeMessagesPerEvent.TryGetValue(deviceChangeMessage, out eventCount);
                    deviceChangeMessagesPerEvent[deviceChangeMessage] = eventCount + 1;
                }
            }

            #endregion

            #region Application Help

            /// <summary>
            /// Shows the help file of the application (extracted into the tools folder when
            /// missing) for the window. Failures are shown in the standard error dialog.
            /// </summary>
            public static void ShowApplicationHelp(Form helpOwner)
            {
                try
                {
                    ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemover.chm", Resources.DeviceRemover_chm_gz, false, string.Empty);

                    Help.ShowHelp(helpOwner, Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "DeviceRemover.chm"));
                }
                catch (Exception exceptionInfo)
                {
                    ShowStandardErrorDialog(exceptionInfo, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
            }

            #endregion
        }
    }
}
