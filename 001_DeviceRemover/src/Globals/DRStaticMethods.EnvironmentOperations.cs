/*
 * Reads and searches the process's environment: it splits and searches command-line text, turns
 * Win32 error codes into message text, tests paths for network forms, and looks up the WOW64
 * state, the default web browser and the user profile folder. Every method except
 * CmdLineContainsUpper and IsPathNetworkBased catches its own exceptions. Those methods return a
 * fallback value instead of throwing: null, an empty string, -1, a not-available text or the
 * unsplit input. GetSystemDefaultWebBrowser reuses GetCommandLineParametersByWinAPI to cut the
 * executable path out of the registry command. Several loops call Application.DoEvents, so they
 * pump the calling thread's message queue as they go.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed class EnvironmentOperations
        {
            /// <summary>
            /// Splits a command line string in chunks
            /// </summary>
            public static string[] SplitParameterString(string parameterString,
                                                         char delimiterChar)
            {
                try
                {
                    // Null or empty input gives null, not an empty array, so callers must test for
                    // null before using the result. StringSplitOptions.None keeps empty pieces:
                    // "a,,b" split on ',' gives three items, "a", "" and "b".
                    if (String.IsNullOrEmpty(parameterString))
                    {
                        return null;
                    }
                    else
                    {
                        return parameterString.Split(new char[] { delimiterChar },
                                                     StringSplitOptions.None);
                    }
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// Returns the first command line parameter containing the given substring
            /// </summary>
            /// <param name="subStringParameter"></param>
            /// <param name="commandLineParameters"></param>
            /// <returns></returns>
            public static string GetCommandLineParameterBySubString(string subStringParameter, string[] commandLineParameters)
            {
                try
                {
                    if (commandLineParameters == null)
                    {
                        return String.Empty;
                    }

                    if (commandLineParameters.Length == 0)
                    {
                        return String.Empty;
                    }
                    // The match ignores case because both sides are upper-cased with the invariant
                    // culture, and the whole element that contains the text is returned, not just
                    // the matched part. A null search text or a null element throws inside the try
                    // and ends the whole search with String.Empty, the same result as no match.
                    foreach (String commandParameter in commandLineParameters)
                    {
                        if (commandParameter.ToUpperInvariant().Contains(subStringParameter.ToUpperInvariant()))
                        {
                            return commandParameter;
                        }
                        Application.DoEvents();
                    }
                    return String.Empty;
                }
                catch
                {
                    return String.Empty;
                }
            }

            /// <summary>
            /// Get a given command line parameter 
            /// </summary>
            /// <param name="args">Commandline Arguments</param>
            /// <param name="commandLineParameterToFind">Parameter to find</param>
            /// <returns>Position of the element</returns>
            public static int GetCommandLineParameterPosition(String[] args, string commandLineParameterToFind)
            {
                try
                {
                    // An empty search text is rejected up front because IndexOf finds the empty
                    // string at position 0 of any string, so without this check the first argument
                    // would always match. A null args array throws at args.Length and is caught as
                    // -1.
                    if (String.IsNullOrEmpty(commandLineParameterToFind))
                    {
                        return -1;
                    }
                    for (int index = 0; index < args.Length; index++)
                    {
                        // Example: args {"/log", "/Silent"} searched for "silent" returns 1, the
                        // index of the first element that contains the text anywhere inside it.
                        if (args[index].ToUpperInvariant().IndexOf(commandLineParameterToFind.ToUpperInvariant(), 0,
                                                                   StringComparison.InvariantCultureIgnoreCase) != -1)
                        {
                            return index;
                        }
                        Application.DoEvents();
                    }

                    return -1;
                }
                catch
                {
                    return -1;
                }
            }

            /// <summary>
            /// Build a string with the resulting Messages codes given
            /// </summary>
            /// <param name="systemCodes"></param>
            /// <returns></returns>
            public static string GetStringListOfSystemMessages(int[] systemCodes)
            {
                System.Text.StringBuilder resultString = new System.Text.StringBuilder();
                try
                {
                    // A null or empty list gives the success message rather than an empty string,
                    // so callers always get some text to show.
                    if (systemCodes == null)
                    {
                        return DRStaticData.WindowsEnvironment.Win32ErrorMessages.OPERATION_SUCCESS_0;
                    }
                    else if (systemCodes.Length == 0)
                    {
                        return DRStaticData.WindowsEnvironment.Win32ErrorMessages.OPERATION_SUCCESS_0;
                    }
                    foreach (Int32 code in systemCodes)
                    {
                        // Win32Exception(code) looks the code up in the system message table.
                        // AppendLine puts each message on its own line, with a trailing line break
                        // after the last one as well.
                        resultString.AppendLine(new Win32Exception(code).Message);
                        Application.DoEvents();
                    }
                    return resultString.ToString();
                }
                catch (Exception genericException)
                {
                    return genericException.Message;
                }
            }

            /// <summary>
            /// Get the command line parameters using the Win32 API service
            /// </summary>
            /// <param name="commandLineString"></param>
            /// <returns></returns>
            public static string[] GetCommandLineParametersByWinAPI(string commandLineString)
            {
                try
                {
                    int numberOfArgs;
                    // CommandLineToArgvW returns one block of memory holding an array of
                    // numberOfArgs string pointers plus the strings, released in a single call in
                    // the finally. Element i is read at offset i * IntPtr.Size, so 0, 8 and 16 in
                    // a 64-bit process.
                    IntPtr pArgs = Shell32API.CommandLineToArgvW(commandLineString, out numberOfArgs);
                    if (pArgs == IntPtr.Zero)
                    {
                        // A zero pointer raises the last Win32 error, which the outer catch turns
                        // into the single-element fallback.
                        throw new Win32Exception();
                    }

                    try
                    {
                        String[] args = new String[numberOfArgs];
                        for (int i = 0; i < args.Length; i++)
                        {
                            IntPtr pArg = Marshal.ReadIntPtr(pArgs, i * IntPtr.Size);
                            args[i] = Marshal.PtrToStringUni(pArg);
                            // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                            // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                            if (Application.MessageLoop) Application.DoEvents();
                        }
                        return args;
                    }
                    catch
                    {
                        // If reading the pointers fails, the caller gets the whole input back as
                        // one element. The finally still frees the block before the method
                        // returns.
                        return new string[] { commandLineString };
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(pArgs);
                    }
                }
                catch
                {
                    return new string[] { commandLineString };
                }
            }

            /// <summary>
            /// Gets a parameter if present in the Application's commandline
            /// converts it to upper and verify if present
            /// </summary>
            /// <param name="stringToFind">String to Find</param>
            /// <returns></returns>
            public static bool CmdLineContainsUpper(string stringToFind)
            {
                // Only the command line is upper-cased, so stringToFind must already be
                // upper-case: "SILENT" can match, "silent" never does. This is a substring test
                // over the whole line, including the program path.
                return Environment.CommandLine.Trim().ToUpperInvariant().Contains(stringToFind);
            }

            /// <summary>
            /// Verifies if a Path Name it's Network Based, URL or UNC
            /// </summary>
            /// <param name="pathName"></param>
            /// <returns></returns>
            public static Boolean IsPathNetworkBased(string pathName)
            {
                // Any one of the four Shlwapi tests is enough. PathIsURLEx gives a three-state
                // result and only True counts, so False and Unknown both fall through to false.
                if (ShlwapiAPI.PathIsUNC(pathName) ||
                    ShlwapiAPI.PathIsUNCServer(pathName) ||
                    ShlwapiAPI.PathIsUNCServerShare(pathName) ||
                    ShlwapiAPI.PathIsURLEx(pathName) == TriStateResult.True)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Is a process WOW64(32 bit) Process?
            /// Use this function against the DeviceRemover application
            /// </summary>
            /// <returns></returns>
            public static ProcessWow64State IsOwnProcessWow64Process()
            {
                // Any exception from the check is reported as STATE_WOW_UNKNOWN rather than passed
                // to the caller.
                try
                {
                    //no need to close the handle, pseudo handles need not to be closed!
                    //http://msdn.microsoft.com/en-us/library/windows/desktop/ms683179(v=vs.85).aspx
                    return DRStaticMethods.ProcessOperations.IsProcessWow64Process(Kernel32API.GetCurrentProcess());
                }
                catch
                {
                    return ProcessWow64State.STATE_WOW_UNKNOWN;
                }
            }

            /// <summary>
            /// Returns the System Default Web Browser
            /// </summary>
            public static string GetSystemDefaultWebBrowser()
            {
                try
                {
                    string defaultWebBrowser = String.Empty;
                    // The default value of HKCR\http\shell\open\command holds the command used to
                    // open http links. If the key is missing, subKey is null, so the GetValue call
                    // throws and the method ends in String.Empty.
                    using (RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command",
                                                                                false))
                    {
                        // The value is lower-cased before it is split, so the returned path is
                        // lower-case too.
                        defaultWebBrowser = subKey.GetValue(null, String.Empty).ToString().ToLowerInvariant();
                        if (String.IsNullOrEmpty(defaultWebBrowser))
                        {
                            throw new Exception("Could not find System Standard Web Browser");
                        }
                        else
                        {
                            // Splitting with the shell's own rules drops the quotes and arguments:
                            // a value of "c:\program files\b\b.exe" -- "%1" gives c:\program
                            // files\b\b.exe as the first part.
                            string[] parts = DRStaticMethods.EnvironmentOperations.GetCommandLineParametersByWinAPI(defaultWebBrowser);
                            defaultWebBrowser = parts[0];
                            subKey.Close();
                            return defaultWebBrowser;
                        }
                    }
                }
                catch
                {
                    return String.Empty;
                }
            }

            /// <summary>
            /// Return the USERPROFILE directory of the current process, otherwise N/A to
            /// the Caller.
            /// </summary>
            /// <returns></returns>
            public static string TryGetUserProfilePath()
            {
                try
                {
                    // Only the process-level variable is read. An unset or empty value gives the
                    // not-available text, so callers always get a string and must compare it with
                    // that text to spot a miss.
                    string userProfileDirectory = Environment.GetEnvironmentVariable("USERPROFILE", EnvironmentVariableTarget.Process);
                    if (!String.IsNullOrEmpty(userProfileDirectory))
                    {
                        return userProfileDirectory;
                    }
                    else
                    {
                        return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                    }
                }
                catch
                {
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
            }
        }
    }
}
