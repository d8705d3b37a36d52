using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// Debugging helpers: the levelled debug output, garbage collection and memory trimming,
        /// NTSTATUS and message table translation, and the process debugging tools (dumps,
        /// debug breaks, the system debugger).
        /// </summary>
        public sealed partial class DebuggingOperations
        {
            #region Debug Output

            /// <summary>
            /// Serializes the debug output, so the colour of one line is never mixed with another.
            /// </summary>
            private static readonly object debugOutputSyncObject = new object();

            /// <summary>
            /// Writes a debug line of the level "Debug".
            /// </summary>
            /// <param name="debugString">The text to write.</param>
            public static void OutputDebugStringDebug(string debugString)
            {
                OutputDebugStringWithLevel("Debug", ConsoleColor.Gray, debugString);
            }

            /// <summary>
            /// Writes a debug line of the level "Notification".
            /// </summary>
            /// <param name="debugString">The text to write.</param>
            public static void OutputDebugStringNotification(string debugString)
            {
                OutputDebugStringWithLevel("Notification", ConsoleColor.Cyan, debugString);
            }

            /// <summary>
            /// Writes a debug line of the level "Warning".
            /// </summary>
            /// <param name="debugString">The text to write.</param>
            public static void OutputDebugStringWarning(string debugString)
            {
                OutputDebugStringWithLevel("Warning", ConsoleColor.Yellow, debugString);
            }

            /// <summary>
            /// Writes a debug line of the level "Error".
            /// </summary>
            /// <param name="debugString">The text to write.</param>
            public static void OutputDebugStringError(string debugString)
            {
                OutputDebugStringWithLevel("Error", ConsoleColor.Red, debugString);
            }

            /// <summary>
            /// Writes one debug line, "time [Level] text", to the application debugging console (in
            /// the colour of its level), to the debug log file when it is open, and to the system
            /// debug buffer when the diagnostics ask for it. Debug output must never fail its
            /// caller, so every error here is swallowed; it must also not call anything that logs
            /// through these methods again.
            /// </summary>
            private static void OutputDebugStringWithLevel(string levelName, ConsoleColor levelColor, string debugString)
            {
                try
                {
                    string debugLine = DateTime.Now.ToString("HH:mm:ss.fff") + " [" + levelName + "] " + debugString;

                    lock (debugOutputSyncObject)
                    {
                        // Without a console the standard streams of a Windows application are
                        // null streams, so the write costs nothing there.
                        try
                        {
                            ConsoleColor previousColor = Console.ForegroundColor;
                            Console.ForegroundColor = levelColor;
                            Console.WriteLine(debugLine);
                            Console.ForegroundColor = previousColor;
                        }
                        catch
                        {
                        }

                        try
                        {
                            if ((DRStaticData.DeviceRemoverEnvironment.LogFileDebug != null) && (!DRStaticData.DeviceRemoverEnvironment.LogFileDebug.IsFileStreamClosed))
                            {
                                DRStaticData.DeviceRemoverEnvironment.LogFileDebug.WriteLine(debugLine);
                            }
                        }
                        catch
                        {
                        }
                    }

                    if (DRStaticData.DeviceRemoverDiagnostics.OutputDebugDataToSystemDebugBuffer)
                    {
                        DRWin32API.Kernel32API.OutputDebugString(DRStaticData.DeviceRemoverProcess.ProcessModuleName + ": " + debugLine + "\r\n");
                    }
                }
                catch
                {
                }
            }

            #endregion

            #region Garbage Collection and Memory

            /// <summary>
            /// Runs a full, forced garbage collection and waits for the finalizers it queued, then
            /// collects again what those finalizers released.
            /// </summary>
            public static void GarbageCollectAndWaitForPendingFinalizers()
            {
                GarbageCollectAndWaitForPendingFinalizers(DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }

            /// <summary>
            /// Collects the given generation (FullCollect collects all of them) in the given mode,
            /// waits for the pending finalizers and collects once more, so objects freed by the
            /// finalizers are gone too. Failures are only written to the debug output.
            /// </summary>
            public static void GarbageCollectAndWaitForPendingFinalizers(DRDataStructures.GarbageCollectionGeneration generationToCollect, GCCollectionMode collectionMode)
            {
                try
                {
                    int generation = (generationToCollect == DRDataStructures.GarbageCollectionGeneration.FullCollect)
                        ? GC.MaxGeneration
                        : Math.Min(Math.Max((int)generationToCollect, 0), GC.MaxGeneration);

                    GC.Collect(generation, collectionMode);
                    GC.WaitForPendingFinalizers();
                    GC.Collect(generation, collectionMode);
                }
                catch (Exception exceptionInfo)
                {
                    OutputDebugStringWarning("Garbage collection failed. Reason: " + exceptionInfo.Message);
                }
            }

            /// <summary>
            /// Runs a full garbage collection of the application and writes the managed memory in
            /// use before and after it to the console. With compactLargeObjectHeap the large object
            /// heap is compacted by this collection as well.
            /// </summary>
            public static void GarbageCollectApplication(bool compactLargeObjectHeap)
            {
                try
                {
                    long memoryBefore = GC.GetTotalMemory(false);

                    if (compactLargeObjectHeap)
                    {
                        // Applies to the next blocking full collection only, which is the one below.
                        GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                    }

                    GarbageCollectAndWaitForPendingFinalizers(DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);

                    long memoryAfter = GC.GetTotalMemory(false);

                    DeviceRemoverOperations.ConsoleWriteLine("Application Garbage Collection finished. Managed memory before: " + memoryBefore.ToString("N0") +
                        " bytes, after: " + memoryAfter.ToString("N0") + " bytes, released: " + (memoryBefore - memoryAfter).ToString("N0") + " bytes.");
                }
                catch (Exception exceptionInfo)
                {
                    OutputDebugStringError("Application Garbage Collection failed. Reason: " + exceptionInfo.ToString());
                }
            }

            /// <summary>
            /// Frees what the application no longer uses once it is fully started: a full garbage
            /// collection, then the working set of the process is emptied, so the pages of the
            /// start-up code are given back to the system and only paged in again when used.
            /// </summary>
            public static void OptimizeApplicationMemoryLayout()
            {
                try
                {
                    GarbageCollectAndWaitForPendingFinalizers(DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);

                    using (Process currentProcess = Process.GetCurrentProcess())
                    {
                        if (!DRWin32API.PsapiAPI.EmptyWorkingSet(DRWin32API.Kernel32API.GetCurrentProcess()))
                        {
                            throw new Win32Exception();
                        }
                    }
                }
                catch (Exception exceptionInfo)
                {
                    OutputDebugStringWarning("Optimizing the Application memory layout failed. Reason: " + exceptionInfo.Message);
                }
            }

            /// <summary>
            /// The processor cycles this process has used until now, as counted by the system
            /// (NtQueryInformationProcess, information class ProcessCycleTime). Called at the end
            /// of the start-up, this is the cost of the start-up. Returns 0 when the count cannot
            /// be read.
            /// </summary>
            public static ulong GetApplicationStartupCPUCycles()
            {
                // PROCESSINFOCLASS ProcessCycleTime; the answer is PROCESS_CYCLE_TIME_INFORMATION,
                // whose first member is the accumulated cycle count.
                const int processCycleTimeInformationClass = 38;
                const uint processCycleTimeInformationSize = 16;

                IntPtr cycleTimeInformation = IntPtr.Zero;

                try
                {
                    cycleTimeInformation = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(processCycleTimeInformationSize);
                    uint returnLength;

                    using (Process currentProcess = Process.GetCurrentProcess())
                    {
                        DRWin32API.NTSTATUS status = DRWin32API.NativeInterfaceAPI.NtQueryInformationProcess(currentProcess.Handle,
                            (DRWin32API.ProcessInformationClass)processCycleTimeInformationClass, cycleTimeInformation, processCycleTimeInformationSize, out returnLength);

                        if (status != DRWin32API.NTSTATUS.STATUS_SUCCESS)
                        {
                            throw NtStatusToWin32Exception(status);
                        }
                    }

                    return unchecked((ulong)Marshal.ReadInt64(cycleTimeInformation));
                }
                catch (Exception exceptionInfo)
                {
                    OutputDebugStringWarning("Could not read the Application CPU cycles. Reason: " + exceptionInfo.Message);
                    return 0;
                }
                finally
                {
                    if (cycleTimeInformation != IntPtr.Zero)
                    {
                        DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(cycleTimeInformation);
                    }
                }
            }

            /// <summary>
            /// Removes the forms that have been disposed from the global collections of loaded
            /// forms and search forms, so those collections do not keep dead forms alive.
            /// </summary>
            public static void CleanupGlobalFormsCollection()
            {
                try
                {
                    lock (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms)
                    {
                        List<Form> disposedForms = new List<Form>();

                        foreach (KeyValuePair<Form, Form> loadedForm in DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms)
                        {
                            if ((loadedForm.Key == null) || loadedForm.Key.IsDisposed || (loadedForm.Value == null) || loadedForm.Value.IsDisposed)
                            {
                                disposedForms.Add(loadedForm.Key);
                            }
                        }

                        foreach (Form disposedForm in disposedForms)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms.Remove(disposedForm);
                        }
                    }

                    lock (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationSearchForms)
                    {
                        List<Control> disposedSearchForms = new List<Control>();

                        foreach (KeyValuePair<Control, Form> searchForm in DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationSearchForms)
                        {
                            if ((searchForm.Key == null) || searchForm.Key.IsDisposed || (searchForm.Value == null) || searchForm.Value.IsDisposed)
                            {
                                disposedSearchForms.Add(searchForm.Key);
                            }
                        }

                        foreach (Control disposedSearchForm in disposedSearchForms)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationSearchForms.Remove(disposedSearchForm);
                        }
                    }
                }
                catch (Exception exceptionInfo)
                {
                    OutputDebugStringWarning("Cleaning up the global forms collections failed. Reason: " + exceptionInfo.Message);
                }
            }

            #endregion

            #region Error Translation

            /// <summary>
            /// The exception for an NTSTATUS code: a Win32Exception carrying the code, with the
            /// text of the code from the NTSTATUS message table of ntdll.dll. When that table has
            /// no text for the code, the result is the plain Win32Exception of the code.
            /// </summary>
            public static Exception NtStatusToWin32Exception(DRWin32API.NTSTATUS ntStatus)
            {
                Exception translatedException = GetExceptionFromNtStatusNULLOnFail(ntStatus);

                if (translatedException == null)
                {
                    translatedException = new Win32Exception(unchecked((int)ntStatus));
                }

                return translatedException;
            }

            /// <summary>
            /// The exception for an NTSTATUS code, with the text of the code from the NTSTATUS
            /// message table of ntdll.dll; null when no text can be found for the code.
            /// </summary>
            public static Exception GetExceptionFromNtStatusNULLOnFail(DRWin32API.NTSTATUS ntStatus)
            {
                try
                {
                    string statusMessage = GetMessageFromPEMessageTable(unchecked((int)ntStatus), "ntdll.dll");

                    if (string.IsNullOrEmpty(statusMessage))
                    {
                        return null;
                    }

                    // Message table texts end with a line break, which is not part of the
                    // exception message.
                    return new Win32Exception(unchecked((int)ntStatus), statusMessage.Trim());
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// The text of a message identifier from the message table of an executable or
            /// library (for example an NTSTATUS text from ntdll.dll or a service description from
            /// its binary). The file is found on the system search path when it is given without a
            /// folder. Returns null when the file or the entry cannot be found.
            /// </summary>
            public static string GetMessageFromPEMessageTable(int messageIdentifier, string peFileName)
            {
                try
                {
                    string messageString = string.Empty;
                    Exception lookupException = null;

                    if (!BinaryImageOperations.GetMessageEntryFromPEBinary(peFileName, messageIdentifier, 0, ref messageString, ref lookupException))
                    {
                        OutputDebugStringDebug("No message " + messageIdentifier.ToString() + " (0x" + messageIdentifier.ToString("X8") + ") in \"" + peFileName + "\". Reason: " +
                            ((lookupException != null) ? lookupException.Message : DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985));
                        return null;
                    }

                    return messageString;
                }
                catch (Exception exceptionInfo)
                {
                    OutputDebugStringWarning("Reading message " + messageIdentifier.ToString() + " from \"" + peFileName + "\" failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
            }

            #endregion

            #region Process Debugging

            /// <summary>
            /// Tells whether a debugger is attached to the process of the handle: the debug port
            /// of the process (NtQueryInformationProcess, information class ProcessDebugPort) is
            /// set while a debugger is attached. False when it cannot be read.
            /// </summary>
            public static bool IsRemoteDebuggerPresent(IntPtr processHandle)
            {
                // PROCESSINFOCLASS ProcessDebugPort; the answer is a pointer-sized port value.
                const int processDebugPortInformationClass = 7;

                IntPtr debugPortInformation = IntPtr.Zero;

                try
                {
                    debugPortInformation = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(IntPtr.Size);
                    uint returnLength;

                    DRWin32API.NTSTATUS status = DRWin32API.NativeInterfaceAPI.NtQueryInformationProcess(processHandle,
                        (DRWin32API.ProcessInformationClass)processDebugPortInformationClass, debugPortInformation, (uint)IntPtr.Size, out returnLength);

                    if (status != DRWin32API.NTSTATUS.STATUS_SUCCESS)
                    {
                        throw NtStatusToWin32Exception(status);
                    }

                    return Marshal.ReadIntPtr(debugPortInformation) != IntPtr.Zero;
                }
                catch (Exception exceptionInfo)
                {
                    OutputDebugStringWarning("Could not query the debugger state of a process. Reason: " + exceptionInfo.Message);
                    return false;
                }
                finally
                {
                    if (debugPortInformation != IntPtr.Zero)
                    {
                        DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(debugPortInformation);
                    }
                }
            }

            /// <summary>
            /// Raises a breakpoint exception in the process (DebugBreakProcess): an attached
            /// debugger stops it; without one the system reports the breakpoint as an unhandled
            /// exception of that process. Returns false with the error on failure.
            /// </summary>
            public static bool DebugBreakRemoteProcess(int processId, ref Exception debugBreakError)
            {
                IntPtr processHandle = IntPtr.Zero;

                try
                {
                    processHandle = DRWin32API.Kernel32API.OpenProcess(DRWin32API.ProcessAccessFlags.All, false, processId);

                    if (processHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }

                    if (!DRWin32API.Kernel32API.DebugBreakProcess(processHandle))
                    {
                        throw new Win32Exception();
                    }

                    debugBreakError = null;
                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    debugBreakError = exceptionInfo;
                    OutputDebugStringError("Debug break of process " + processId.ToString() + " failed. Reason: " + exceptionInfo.Message);
                    return false;
                }
                finally
                {
                    if (processHandle != IntPtr.Zero)
                    {
                        DRWin32API.Kernel32API.CloseHandle(processHandle);
                    }
                }
            }

            /// <summary>
            /// Starts the system debugger (the just-in-time debugger registered under
            /// "AeDebug\Debugger") on the process. Its command line holds "%ld" for the process
            /// id, and a second "%ld" for an event handle, for which 0 is passed because the
            /// process has not crashed. Returns false with the error on failure.
            /// </summary>
            public static bool LaunchSystemDebuggerOnProcess(int processId, ref Exception launchError)
            {
                try
                {
                    string debuggerCommandLine = null;

                    using (RegistryKey aeDebugKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AeDebug", false))
                    {
                        if (aeDebugKey != null)
                        {
                            debuggerCommandLine = aeDebugKey.GetValue("Debugger", null) as string;
                        }
                    }

                    if (string.IsNullOrEmpty(debuggerCommandLine) || (debuggerCommandLine.Trim().Length == 0))
                    {
                        throw new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND, "No system debugger is registered (AeDebug\\Debugger).");
                    }

                    // The placeholders are filled in order: first the process id, then the event.
                    debuggerCommandLine = ReplaceFirst(debuggerCommandLine, "%ld", processId.ToString());
                    debuggerCommandLine = ReplaceFirst(debuggerCommandLine, "%ld", "0");

                    string debuggerExecutable;
                    string debuggerArguments;
                    SplitCommandLine(debuggerCommandLine.Trim(), out debuggerExecutable, out debuggerArguments);

                    DeviceRemoverOperations.ConsoleWriteLine("Starting System Debugger: " + debuggerExecutable + " " + debuggerArguments);

                    using (Process.Start(new ProcessStartInfo(debuggerExecutable, debuggerArguments) { UseShellExecute = false }))
                    {
                    }

                    launchError = null;
                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    launchError = exceptionInfo;
                    OutputDebugStringError("Starting the System Debugger on process " + processId.ToString() + " failed. Reason: " + exceptionInfo.Message);
                    return false;
                }
            }

            /// <summary>
            /// Writes a dump of the process into the file (MiniDumpWriteDump of dbghelp), with the
            /// kind of data the dump type asks for. The file is created or overwritten. Returns
            /// false with the error on failure; a failed dump file is deleted.
            /// </summary>
            public static bool CreateProcessDumpWriteDump(uint processId, DRWin32API.MINIDUMP_TYPE dumpType, string dumpFileName, ref Exception dumpError)
            {
                bool dumpWritten = false;

                try
                {
                    using (Process dumpProcess = Process.GetProcessById((int)processId))
                    {
                        using (FileStream dumpFile = new FileStream(dumpFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                        {
                            dumpWritten = DRWin32API.DebuggingErrorHandlingAPI.MiniDumpWriteDump(dumpProcess.Handle, processId, dumpFile.SafeFileHandle, dumpType,
                                IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);

                            if (!dumpWritten)
                            {
                                throw new Win32Exception();
                            }
                        }
                    }

                    dumpError = null;
                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    dumpError = exceptionInfo;
                    OutputDebugStringError("Writing the dump of process " + processId.ToString() + " to \"" + dumpFileName + "\" failed. Reason: " + exceptionInfo.Message);

                    if (!dumpWritten)
                    {
                        try
                        {
                            if (File.Exists(dumpFileName))
                            {
                                File.Delete(dumpFileName);
                            }
                        }
                        catch
                        {
                        }
                    }

                    return false;
                }
            }

            /// <summary>
            /// Replaces the first occurrence of a text only.
            /// </summary>
            private static string ReplaceFirst(string text, string oldValue, string newValue)
            {
                int position = text.IndexOf(oldValue, StringComparison.Ordinal);

                return (position < 0) ? text : text.Substring(0, position) + newValue + text.Substring(position + oldValue.Length);
            }

            /// <summary>
            /// Splits a command line into the executable (quoted or up to the first blank) and the
            /// rest, for example "\"C:\x y\d.exe\" -p 4" gives "C:\x y\d.exe" and "-p 4".
            /// </summary>
            private static void SplitCommandLine(string commandLine, out string executable, out string arguments)
            {
                if (commandLine.StartsWith("\""))
                {
                    int closingQuote = commandLine.IndexOf('"', 1);

                    if (closingQuote > 0)
                    {
                        executable = commandLine.Substring(1, closingQuote - 1);
                        arguments = commandLine.Substring(closingQuote + 1).Trim();
                        return;
                    }
                }

                int firstBlank = commandLine.IndexOf(' ');

                if (firstBlank < 0)
                {
                    executable = commandLine.Trim('"');
                    arguments = string.Empty;
                }
                else
                {
                    executable = commandLine.Substring(0, firstBlank);
                    arguments = commandLine.Substring(firstBlank + 1).Trim();
                }
            }

            #endregion
        }
    }
}
