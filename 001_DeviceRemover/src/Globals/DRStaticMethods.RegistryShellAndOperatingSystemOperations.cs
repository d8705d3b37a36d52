/*
 * Wraps registry, shell, process-launch and operating system calls for the rest of the program,
 * mostly through the DRWin32API P/Invoke wrappers, COM late binding and standard .NET classes.
 * Methods whose names end in _ThrowsException let failures reach the caller. The others catch them
 * and report through a bool result with a ref Exception, a message box, or the main form's message
 * log. Several launchers first try a non-elevated or restricted-token start and, on any exception,
 * fall back to Process.Start, sometimes retrying with the unquoted path. Native handles, unmanaged
 * buffers and COM objects are released in finally blocks, and restore point creation temporarily
 * changes a registry value on Windows 8 and puts it back afterwards.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Drawing;
using System.Xml.Xsl;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Diagnostics;
using System.Web;
using System.Management;
using System.Reflection;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using DeviceRemover;
using DeviceRemover.Forms;
using DeviceRemover.Classes;
using static DeviceRemover.Globals.DRDataStructures;

namespace DeviceRemover.Globals
{
    sealed internal partial class DRStaticMethods
    {
        public sealed partial class RegistryOperations
        {
            /// <summary>
            /// Saves a registry key and its subtree to a file and reports the outcome as a bool
            /// instead of throwing. The key is obtained with RegCreateKeyEx using the
            /// backup-restore option and read access. It is then written with RegSaveKey on Windows
            /// 2000, where savingFlags is ignored, or with RegSaveKeyEx and savingFlags elsewhere.
            /// Any failure, including an existing target file when protection is requested, is
            /// stored in error and false is returned. On success error is left as the caller passed
            /// it. The process must already hold and enable the privileges the backup-restore APIs
            /// demand.
            /// </summary>
            public static bool ExportRegistryHiveToFileWithAPI(
                DRWin32API.HKEY_PredefinedKeys registryHive,    // root handle
                string subKeyName,      // follow sub key name
                DRWin32API.RegSaveKeyExFlags savingFlags,       // export format, used for 2k/xp too!
                string fileToExportTheRegistryHive,     // filename to export the hive to
                bool throwExceptionOnExportFileAlreadyExists,   // overwrite file protection
                ref Exception error                         // caller gets informed about error
                )
            {
                // Stays zero until RegCreateKeyEx succeeds, so the finally block closes only a
                // handle that was actually obtained.
                UIntPtr registryHiveHandleFromFunction = UIntPtr.Zero;      // delivered key handle ...
                DRWin32API.RegResult keyCreated = DRWin32API.RegResult.Zero;               // Key not created, but opened!
                int status = 0;

                try
                {
                    // When protection is requested, an existing file aborts with
                    // ERROR_ALREADY_EXISTS before any key is opened. The catch turns it into a
                    // false result with error set, and finally has no handle to close.
                    if (throwExceptionOnExportFileAlreadyExists == true)
                    {
                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(fileToExportTheRegistryHive) == true)
                        {
                            // file already exists ...
                            // throw file already exists exception!
                            throw new Win32Exception(183);     // ERROR_ALREADY_EXISTS
                        }
                    }

                    // file does not exists or you don't care ...
                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(fileToExportTheRegistryHive) == true)
                    {
                        // without prompt, delete ...
                        DRWin32API.Kernel32API.DeleteFile(fileToExportTheRegistryHive);
                    }

                    // The save APIs refuse a target file that already exists, so the block above
                    // deletes any leftover file first. Its DeleteFile result is not checked, so a
                    // file that cannot be deleted shows up later as a save error. RegCreateKeyEx
                    // creates subKeyName if it is missing, so exporting a nonexistent path yields
                    // an export of a new, empty key. The predefined hive enum value is widened to
                    // ulong to form the root handle.
                    status = DRWin32API.Advapi32API.RegCreateKeyEx(
                        new UIntPtr((ulong)registryHive),                   // The open 'root' key or a well known key
                        subKeyName,                                 // The subkey name to open key on (parameter1)
                        0,                                          // reserved
                        null,                                       // not specified
                        DRWin32API.RegOption.BackupRestore,              // backup and restore
                        DRWin32API.RegSamDesired.Read,                   // the only possible sam access parameter for the following API Call
                        IntPtr.Zero,
                        out registryHiveHandleFromFunction,
                        out keyCreated
                        );
                    // A nonzero status is a Win32 error code; wrapping it in Win32Exception gives
                    // the caller the system's message text for that code.
                    if (status != 0)
                    {
                        throw new Win32Exception(status);
                    }

                    // Windows 2000 only has the plain save call, so the requested format flags
                    // cannot be honoured there and the default format is written.
                    if (DRStaticData.WindowsEnvironment.IsWindowsW2K)
                    {
                        // windows 2000 API does not support version differences ...
                        // there is no "-- REG_LATEST_FORMAT" or "-- REG_STANDARD_FORMAT" in w2k ...

                        status = DRWin32API.Advapi32API.RegSaveKey(
                            registryHiveHandleFromFunction,                                     // Handle to the base key
                            fileToExportTheRegistryHive,                    // File Path and String
                            IntPtr.Zero                                     // no descriptor ...
                            );
                        if (status != 0)
                        {
                            throw new Win32Exception(status);
                        }
                    }
                    else
                    {
                        // Other systems use the extended save call so the caller's format flags,
                        // such as latest or standard hive format, take effect.
                        status = DRWin32API.Advapi32API.RegSaveKeyEx(
                            registryHiveHandleFromFunction,                                 // Handle to the base key
                            fileToExportTheRegistryHive,                    // File Path and String
                            IntPtr.Zero,
                            savingFlags                                     // file format and options
                            );
                        if (status != 0)
                        {
                            throw new Win32Exception(status);
                        }
                    }
                    // The finally block still runs after this return and closes the key handle.
                    return true;
                }
                catch (Exception err)
                {
                    // failure !
                    error = err;
                    return false;
                }
                finally
                {
                    // Runs on success and on every failure after the key was opened, so the handle
                    // never outlives this call.
                    if (registryHiveHandleFromFunction != UIntPtr.Zero)
                    {
                        // key handle opened, so close it !
                        DRWin32API.Advapi32API.RegCloseKey(registryHiveHandleFromFunction);
                    }
                }
            }   // function ExportRegistryHiveToFileWithAPI ...

            /// <summary>
            /// Returns a writable handle to keyPath under registryKey, creating the key when
            /// OpenSubKey reports it missing by returning null. For example, with keyPath "A\B" and
            /// neither level present, OpenSubKey gives null and CreateSubKey builds both levels.
            /// Any exception, such as denied access, is swallowed and null is returned, so callers
            /// must test for null. The returned RegistryKey belongs to the caller, who must dispose
            /// it.
            /// </summary>
            public static RegistryKey CreateRegistryKeyOnMissingAndReturnKey(RegistryKey registryKey, string keyPath)
            {
                try
                {
                    RegistryKey openedKey = registryKey.OpenSubKey(keyPath, true);
                    if (openedKey != null)
                    {
                        // key exists, return it ...
                        return openedKey;
                    }
                    // okay, now we must create the key and return it!
                    return registryKey.CreateSubKey(keyPath);
                }
                catch
                {
                    // hell, could not open or create what the heck went wrong?
                    return null;
                }
            }   // function CreateRegistryKeyOnMissingAndReturnKey

            /// <summary>
            /// Returns the argument unchanged on both paths; a null argument comes back as null.
            /// </summary>
            public static string ConvertNativeHiveNameToRegName(string nativeKeyName)
            {
                try
                {
                    return nativeKeyName;
                }
                catch
                {
                    return nativeKeyName;
                }
            }   // function ConvertNativeHiveNameToRegName(p1) ...

        }   // class RegistryOperations  ...

        /// <summary>
        /// Starts external programs for the user: Notepad, a chosen application, Explorer,
        /// Dependency Walker, a web browser, shell-executed files, and desktop shortcuts.
        /// </summary>
        public sealed class ShellProcessOperations
        {
            /// <summary>
            /// Runs notepad.exe from the Windows directory by full path rather than through a
            /// search-path lookup, passing fileName as its argument and null as the last helper
            /// argument. Exceptions from the launch helper propagate to the caller.
            /// </summary>
            public static void OpenFileWithNotepad_NonElevatedIfPossible_ThrowsException(string fileName)
            {
                DRStaticMethods.ProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException(
                    "Notepad",
                    DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + "notepad.exe",    // hardcoded, because specially!
                    fileName,
                    null
                    );
                return;
            }

            /// <summary>
            /// Non-throwing wrapper around the throwing variant. Any exception becomes a warning
            /// built from the file name, the chosen application and the error text, which is
            /// written to debug output and shown in a message box. If the user cancels the picker,
            /// no exception occurs and nothing is shown. If the failure happens before a file is
            /// picked, the message names an empty application.
            /// </summary>
            public static void OpenFileWithAppplication_NonElevatedIfPossible(string fileName, IWin32Window owner)
            {
                string selectedApplication = String.Empty;

                try
                {
                    ShellProcessOperations.OpenFileWithAppplication_NonElevatedIfPossible_ThrowsException(fileName, out selectedApplication, owner);
                }
                catch (Exception err)
                {
                    // informing the user ...
                    string opFailMessage = "Could not open the file named\n\n\"" + fileName + "\"\n\nwith the application\n\n\"" + selectedApplication + "\"";
                    // Operating system errors and runtime errors get different detail headings, so
                    // the user can tell a Win32 failure from a managed one.
                    if (err is Win32Exception)
                    {
                        Win32Exception w32e = err as Win32Exception;

                        opFailMessage = opFailMessage +
                                        "\n\nOperating System Error details:\n\n" + w32e.Message;
                    }
                    else
                    {
                        opFailMessage = opFailMessage +
                                        "\n\nRuntime Error details:\n\n" + err.Message;
                    }
                    // The same text goes to the debugger output and to the message box, so logs
                    // and the user see identical wording.
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning(opFailMessage);
                    DRMessageBoxClass.Show(
                        opFailMessage,
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                    return;
                }
                return;
            }

            /// <summary>
            /// Calls shell32's Control_RunDLL with the owner window, the shell32 module handle,
            /// fileName and a normal show state. LoadLibrarySafe returning zero throws a
            /// Win32Exception whose parameterless constructor takes the last Win32 error. The
            /// library reference taken here is released exactly once in finally, even when
            /// Control_RunDLL throws.
            /// </summary>
            public static void OpenWithWindows_Elevated_ThrowsException(string fileName, IntPtr ownerWindowHandle)
            {
                IntPtr shellDll32Handle = IntPtr.Zero;
                IntPtr openWithAddress = IntPtr.Zero;
                try
                {
                    string shell32Interface = "shell32.dll";
                    shellDll32Handle = DRWin32API.Kernel32API.LoadLibrarySafe( shell32Interface );
                    if( shellDll32Handle == IntPtr.Zero )
                    {
                        throw new Win32Exception();
                    }

                    // GetModuleHandle does not add a reference, so the LoadLibrarySafe call above
                    // is what keeps shell32 mapped while Control_RunDLL runs.
                    openWithAddress = DRWin32API.Kernel32API.GetModuleHandle(shell32Interface);

                    // ref: MSDN Knowledge Base from Microsoft:
                    // http://support.microsoft.com/default.aspx?scid=kb;en-us;830473

                    DRWin32API.Shell32API.Control_RunDLL(
                        ownerWindowHandle,
                        openWithAddress,
                        fileName,
                        DRWin32API.ShowWindowConstants.Normal
                        );
                }
                finally
                {
                    if (shellDll32Handle != IntPtr.Zero)
                    {
                        // successfuly imported open with dialog ... so clean it up ...
                        DRWin32API.Kernel32API.FreeLibrary(shellDll32Handle);
                    }
                }   // finally ...
            }   // function OpenWithWindows_Elevated_ThrowsException(p1, p2) ...

            /// <summary>
            /// Lets the user pick any file as the application and then runs it with fileName as its
            /// argument. The application's file name without extension is used as the title. If the
            /// dialog returns Cancel, nothing is started and fileNameApplication stays empty.
            /// Launch errors propagate to the caller. The dialog is disposed when the using block
            /// ends.
            /// </summary>
            public static void OpenFileWithAppplication_NonElevatedIfPossible_ThrowsException(string fileName, out string fileNameApplication, IWin32Window owner)
            {
                fileNameApplication = String.Empty;

                using (OpenFileDialog windowsFileDialog = new OpenFileDialog())
                {
                    windowsFileDialog.Filter = "All files|*";
                    windowsFileDialog.FilterIndex = 0;
                    windowsFileDialog.Multiselect = false;
                    windowsFileDialog.SupportMultiDottedExtensions = true;

                    windowsFileDialog.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Selecting Application ...";

                    // Only Cancel is tested; any other result is treated as a selection and
                    // continues to the launch.
                    if (windowsFileDialog.ShowDialog(owner) == DialogResult.Cancel)
                    {
                        // user canceled dialog ...
                        return;
                    }

                    // Assigned before the launch. Because an out parameter aliases the caller's
                    // variable, the caller's error message can name the chosen application even
                    // when the launch below throws.
                    fileNameApplication = windowsFileDialog.FileName;
                    DRStaticMethods.ProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException(
                        Path.GetFileNameWithoutExtension(windowsFileDialog.FileName),
                        windowsFileDialog.FileName,
                        fileName,
                        null
                        );
                }   // using windows file dialog object ...
            }   // function OpenFileWithAppplication_NonElevatedIfPossible_ThrowsException(p2, out String) ...

            /// <summary>
            /// A missing folder produces a warning box and a silent return rather than an
            /// exception. Otherwise Explorer is run from the Windows directory with the folder as
            /// its argument through the non-elevated helper. Any exception there is logged and
            /// retried with Process.Start and the quoted folder path. Exceptions from that second
            /// attempt reach the caller.
            /// </summary>
            public static void OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(string folderPath)
            {
                if (Directory.Exists(folderPath) == false)
                {
                    // directory does not exists ..
                    DRMessageBoxClass.Show(
                        "The folder Path named:\n\n\"" + folderPath + "\"\n\ndoes not exists on the System, hence could not be opened!",
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Opening and selecting Explorer Object Problem ...",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                    return;
                }

                string windowsExplorerPath = DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + "explorer.exe";
                try
                {
                    DRStaticMethods.ProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException(
                        Path.GetFileNameWithoutExtension(windowsExplorerPath),
                        windowsExplorerPath,
                        folderPath,
                        null
                        );
                }
                catch
                {
                    // Reached for every exception from the helper, whatever its cause, so the log
                    // shows that the fallback path ran.
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                        "Executing Windows Shell with Target: " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(folderPath) + " ..."
                        );

                    // Disposing the Process object only releases its handle; the started Explorer
                    // keeps running after the using block ends.
                    using (Process startProcess = new Process())
                    {
                        startProcess.StartInfo.FileName = DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + "explorer.exe";
                        startProcess.StartInfo.Arguments = DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(folderPath);
                        startProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                        // Asks for the system error dialog if the target cannot be started, so the
                        // user sees a failure from this fallback even before the exception
                        // propagates.
                        startProcess.StartInfo.ErrorDialog = true;
                        startProcess.Start();
                    }
                }
            }   // function OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException ...

            /// <summary>
            /// Accepts either a file or a directory and asks Explorer to open its parent folder
            /// with the object selected. It first tries a restricted-token process. On any
            /// exception it logs and hands over to the elevated variant, which checks existence
            /// again and may itself throw. A missing object gives a warning box and a return, not
            /// an exception.
            /// </summary>
            public static void OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(string objectPath)
            {
                if(
                    (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(objectPath) == false) &&
                    (Directory.Exists(objectPath) == false)
                    )
                {
                    // path or file does not exists ..
                    DRMessageBoxClass.Show(
                        "The Object/Path named:\n\n\"" + objectPath + "\"\n\ndoes not exists on the System, hence could not be opened!",
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Opening and selecting Explorer Object Problem ...",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                    return;
                }

                try
                {
                    // The /select switch and its trailing comma are appended to the executable
                    // path in the first argument, and the object path travels as the separate
                    // second argument; false is passed as the third argument.
                    DRStaticMethods.ProcessOperations.CreateProcessWithRestrictedToken_ThrowsException(
                        DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + "explorer.exe /select, ",
                        objectPath,
                        false
                        );
                    return;
                }
                catch
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                        "Executing Windows Explorer with Target: " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(objectPath) + " ..."
                        );
                    // Every failure of the restricted-token start, whatever its cause, is retried
                    // here with a normal Process.Start.
                    ShellProcessOperations.OpenWindowsExplorerAndSelectObject_Elevated_ThrowsException(objectPath);
                }
            }   // function OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(p1) ...

            /// <summary>
            /// Starts Explorer with "/select, " and the object path via Process.Start, which runs
            /// with the caller's own token. The first attempt uses the path after
            /// QuoteSpacedPathIfNeeded. If that start throws, the exception is discarded and a
            /// second attempt uses the raw path. An exception from the second attempt is rethrown
            /// to the caller. A missing object shows a warning box and returns.
            /// </summary>
            public static void OpenWindowsExplorerAndSelectObject_Elevated_ThrowsException(string objectPath)
            {
                if (
                    (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(objectPath) == false) &&
                    (Directory.Exists(objectPath) == false)
                    )
                {
                    // path or file does not exists ..
                    DRMessageBoxClass.Show(
                        "The Object/Path named:\n\n\"" + objectPath + "\"\n\ndoes not exists on the System, hence could not be opened!",
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Opening and selecting Explorer Object Problem ...",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                    return;
                }

                // Logged before either start attempt, so the log records the request even when
                // both attempts fail.
                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                    "Executing Windows Explorer with Target: " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(objectPath) + " ..."
                    );

                using (Process startProcess = new Process())
                {
                    startProcess.StartInfo.FileName = DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + "explorer.exe";

                    startProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    startProcess.StartInfo.ErrorDialog = true;

                    // First attempt with the quoted form; a path containing spaces would otherwise
                    // be split into several Explorer arguments.
                    try
                    {
                        startProcess.StartInfo.Arguments = "/select, " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(objectPath);
                        startProcess.Start();

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                            "Executing Windows Explorer with Target: " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(objectPath) + " ... success."
                            );
                        return;
                    }
                    catch { }

                    // Second attempt with the path exactly as given, reusing the same Process
                    // settings; only Arguments changes.
                    try
                    {
                        startProcess.StartInfo.Arguments = "/select, " + objectPath;
                        startProcess.Start();
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                            "Executing Windows Explorer with Target: " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(objectPath) + " ... success."
                            );
                        return;
                    }
                    catch
                    {
                        // A bare throw keeps the original stack trace, so the caller sees where
                        // Process.Start failed.
                        throw;
                    }
                }   // using starting explorer object ...
            }   // function OpenWindowsExplorerAndSelectObject_Elevated_ThrowsException(p1) ...

            /// <summary>
            /// Runs depends.exe on a file. The executable is named without a path, so it must be
            /// reachable through the search path. The order is a restricted-token start, then
            /// Process.Start with the quoted path, then Process.Start with the raw path. Only the
            /// last failure escapes to the outer catch, which shows an enlarged message box instead
            /// of throwing. A missing file shows a warning box and returns.
            /// </summary>
            public static void LaunchDependencyWalkerOnFile_NonElevatedIfPossible(string fileNameAndFullPath, IWin32Window ownerForm = null)
            {
                try
                {
                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(fileNameAndFullPath) == false)
                    {
                        // file does not exists ..
                        DRMessageBoxClass.Show(
                            "The Object/Path named:\n\n\"" + fileNameAndFullPath + "\"\n\ndoes not exists on the System, hence could not be opened!",
                            DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Opening Object Problem ...",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                            );
                        return;
                    }

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                        "Launching Depends on file: \"" + fileNameAndFullPath + "\" ..."
                        );
                    try
                    {
                        // Uses the quoted file path as the argument string, and false as the third
                        // argument, as the other restricted-token launches do.
                        DRStaticMethods.ProcessOperations.CreateProcessWithRestrictedToken_ThrowsException(
                            "depends.exe",
                            DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(fileNameAndFullPath),
                            false
                            );
                        return;
                    }
                    catch
                    {
                        // Any exception from the restricted-token start leads here; exceptions
                        // from this block fall through to the outer catch.
                        using (Process depends = new Process())
                        {
                            depends.StartInfo.FileName = "depends.exe";

                            depends.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                            depends.StartInfo.ErrorDialog = true;

                            try
                            {
                                // Quoted form first, so a path with spaces reaches Dependency
                                // Walker as a single argument.
                                depends.StartInfo.Arguments = DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(fileNameAndFullPath);
                                depends.Start();
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                                    "Launching Depends on file: \"" + depends.StartInfo.Arguments + "\" ... success."
                                    );
                                return;
                            }
                            catch { }

                            try
                            {
                                // Raw path as a second try; if this also fails, the rethrow below
                                // passes the error to the outer catch.
                                depends.StartInfo.Arguments = fileNameAndFullPath;
                                depends.Start();
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                                    "Launching Depends on file: \"" + depends.StartInfo.Arguments + "\" ... success."
                                    );
                                return;
                            }
                            catch
                            {
                                throw;
                            }
                        }   // using starting depends program ...
                    }
                }
                catch (Exception depEx)
                {
                    // The form is made 50 units taller than its default size so the long
                    // explanatory text fits. ownerForm may be null, which is its default value.
                    DRMessageBoxFormEx newMessageBoxForm = new DRMessageBoxFormEx();

                    newMessageBoxForm.Size = new Size(newMessageBoxForm.Size.Width, newMessageBoxForm.Size.Height + 50);
                    newMessageBoxForm.ShowMessageBox(
                        "Could not execute Dependency Walker on the selected file named \"" + fileNameAndFullPath + "\". Reason: "
                        + depEx.Message + ". Please check your Permission on the file. If you miss "
                        + "Alex T. Samplers Dependency Walker, please visit http://www.dependencywalker.com/ "
                        + "and place it in one of your folders in your Operating Systems %PATH% Environment Variable.",
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Executing Dependency Walker Problem ...",
                        MessageBoxButtons.OK,
                        SystemIcons.Exclamation.ToBitmap(),
                        DRWin32API.BeepType.Exclamation,
                        ownerForm
                        );
                }
            }   // function LaunchDependencyWalkerOnFile_NonElevatedIfPossible(p1, p2) ...

            /// <summary>
            /// Shorthand for the verb-based variant with the "open" verb.
            /// </summary>
            public static void ExecuteApplicationShellExecuteNoPriv_Elevated_ThrowsException(string applicationTitle, string applicationPath, string applicationParameters)
            {
                ShellProcessOperations.ExecuteApplicationShellExecuteNoPrivWithVerb_Elevated_ThrowsException(applicationTitle, applicationPath, applicationParameters, "open");
            }
            
            /// <summary>
            /// Starts applicationPath through shell execution, so documents and links open with
            /// their registered handlers. The verb is set only when non-empty. Arguments are set
            /// once and reused by every attempt. The order is the quoted path, then the raw path,
            /// then StartProcessWithFileHandlerApp_Elevated_ThrowsException. That helper receives
            /// the second exception, and the first is discarded. Start and target are logged before
            /// the attempts, and success is logged after either Process.Start succeeds.
            /// </summary>
            public static void ExecuteApplicationShellExecuteNoPrivWithVerb_Elevated_ThrowsException(string applicationTitle, string applicationPath, string applicationParameters, string verbString)
            {
                using (Process startExecutable = new Process())
                {
                    if (String.IsNullOrEmpty(verbString) == false)
                    {
                        // verb string supplied for execution ...
                        startExecutable.StartInfo.Verb = verbString;
                    }
                    startExecutable.StartInfo.Arguments = applicationParameters;
                    startExecutable.StartInfo.UseShellExecute = true;

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                        "Starting " + applicationTitle + " ..."
                        );

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                        "Executing: " + applicationPath + " ..."
                        );

                    try
                    {
                        // Quoting is applied only to FileName; applicationParameters are passed
                        // through untouched.
                        startExecutable.StartInfo.FileName = DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(applicationPath);
                        startExecutable.Start();

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                            "Executing: " + applicationPath + " ... success."
                            );
                        return;
                    }
                    catch { }

                    // try again, to satisfy windows 7
                    try
                    {
                        startExecutable.StartInfo.FileName = applicationPath;
                        startExecutable.Start();

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                            "Executing: " + applicationPath + " ... success."
                            );
                        return;
                    }
                    catch (Exception shellExecEx)
                    {
                        // Last resort, given the path, the parameters, the success log text and
                        // the exception from the unquoted attempt; whatever this helper throws
                        // reaches the caller.
                        DRStaticMethods.ProcessOperations.StartProcessWithFileHandlerApp_Elevated_ThrowsException(
                            applicationPath,
                            applicationParameters,
                            "Executing: " + applicationPath + " ... success.",
                            shellExecEx
                            );
                    }   // second problem, try to open shell ...
                }
            }   // ExecuteApplication_Elevated function ...

            /// <summary>
            /// Builds the search URL by appending the raw search string to the configured search
            /// engine prefix. Encoding is left to
            /// OpenInternetLink_NonElevatedIfPossible_ThrowsException, and exceptions from it
            /// propagate.
            /// </summary>
            public static void OpenOnlineSearchForString_NonElevatedIfPossible_ThrowsException(string stringToSearchFor)
            {
                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                    "Starting online search with string: \"" + stringToSearchFor + "\""
                    );

                ShellProcessOperations.OpenInternetLink_NonElevatedIfPossible_ThrowsException(
                    DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.ApplicationPreferredOnlineSearchEngine + stringToSearchFor
                    );
                return;
            }

            /// <summary>
            /// Opens a URL in the system's standard browser. HttpUtility.UrlPathEncode first
            /// encodes the part before any '?' and leaves the query part as it is. A
            /// restricted-token start of the browser is tried first. On any exception,
            /// Process.Start runs the browser directly, or starts the link itself when no browser
            /// path is known. Exceptions from that fallback reach the caller.
            /// </summary>
            public static void OpenInternetLink_NonElevatedIfPossible_ThrowsException(string internetLink)
            {
                string encodedInternetLink = HttpUtility.UrlPathEncode(internetLink);

                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                    "Starting web browser for link: " + encodedInternetLink
                    );

                try
                {
                    // The browser path is the first argument, and the encoded link, quoted if it
                    // contains spaces, is the second.
                    DRStaticMethods.ProcessOperations.CreateProcessWithRestrictedToken_ThrowsException(
                        DRStaticData.WindowsEnvironment.SystemStandardWebBrowser,
                        DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(encodedInternetLink),
                        false
                        );
                    return;
                }
                catch
                {
                    using (Process startProcess = new Process())
                    {
                        // With no browser path configured, the link itself becomes the file to
                        // start, leaving the choice of handler to the process start.
                        if (String.IsNullOrEmpty(DRStaticData.WindowsEnvironment.SystemStandardWebBrowser) == false)
                        {
                            startProcess.StartInfo.FileName = DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(DRStaticData.WindowsEnvironment.SystemStandardWebBrowser);
                            startProcess.StartInfo.Arguments = encodedInternetLink;
                        }
                        else
                        {
                            startProcess.StartInfo.FileName = encodedInternetLink;
                        }

                        // The window is requested maximized and CreateNoWindow is cleared, so the
                        // browser opens as a normal visible window.
                        startProcess.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                        startProcess.StartInfo.CreateNoWindow = false;
                        startProcess.Start();
                    }
                }
            }   // function OpenInternetLink_NonElevatedIfPossible_ThrowsException ...

            /// <summary>
            /// Creates a .lnk file through the WScript.Shell COM object using late binding. The
            /// file path is the desktop folder combined with shortCutPath and shortCutName plus
            /// ".lnk". For example, "Tools" and "DR" give "&lt;Desktop&gt;\Tools\DR.lnk". A rooted
            /// shortCutPath makes Path.Combine drop the desktop part. Every exception is rethrown
            /// after the finally block releases whichever COM objects were obtained: the link
            /// object first, then the shell object.
            /// </summary>
            public static void CreateShellShortcut_ThrowsException(string shortCutName, string shortCutPath, string executableFullPath, string workingDirectory, string argumentsToExe, string shortCutDescription)
            {
                object wshShortcutHandler = null;
                DRWin32API.IWshShortcut wshLinkHandler = null;

                try
                {
                    // The ProgID is resolved at run time, so no interop assembly is referenced;
                    // CreateInstance then builds the shell object from that type.
                    Type wshNativeType = Type.GetTypeFromProgID("WScript.Shell");
                    wshShortcutHandler = Activator.CreateInstance(wshNativeType);

                    // the following invocation method and "CreateShortcut" parameter is magic
                    wshLinkHandler = (DRWin32API.IWshShortcut)wshNativeType.InvokeMember(
                            "CreateShortcut",
                            BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance,
                            null,
                            wshShortcutHandler,
                            new object[] { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), Path.Combine(shortCutPath, shortCutName) + ".lnk") }
                            );
                   
                    // The properties only change the in-memory link object; nothing is written to
                    // disk until Save is called.
                    wshLinkHandler.WorkingDirectory = workingDirectory;
                    wshLinkHandler.TargetPath = executableFullPath;
                    wshLinkHandler.Arguments = argumentsToExe;
                    wshLinkHandler.Description = shortCutDescription;

                    // Writes the .lnk file; an exception here leaves no shortcut, and the finally
                    // block still frees both COM objects.
                    wshLinkHandler.Save();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // FinalReleaseComObject drops every runtime reference at once instead of
                    // waiting for garbage collection, freeing the COM link object immediately.
                    if (wshLinkHandler != null)
                    {
                        // shortcut link activated, so free it ...
                        Marshal.FinalReleaseComObject(wshLinkHandler);
                    }

                    // Released after the link object, which was created through this shell object.
                    if (wshShortcutHandler != null)
                    {
                        // shortcut link shell handler attached, so free it ...
                        Marshal.FinalReleaseComObject(wshShortcutHandler);
                    }
                }
            }   // function CreateShellShortcut_ThrowsException(p6) ...

        }   // class ShellProcessOperations ...

        /// <summary>
        /// Reboot prompts, clearing boot-time file operations, System Restore points and
        /// Application event log writes.
        /// </summary>
        public sealed class OperatingSystemOperations
        {
            /// <summary>
            /// Shows the shell's restart prompt with the reason text and requests a forced reboot.
            /// If the P/Invoke call throws, for example when the entry point cannot be bound, the
            /// fallback shows the program's own Yes/No prompt with a minor other-driver shutdown
            /// reason. The fallback does not receive hOwnerWindow.
            /// </summary>
            public static void PromptForSystemReboot(IntPtr hOwnerWindow, string rebootReason)
            {
                try
                {
                    DRWin32API.Shell32API.SHRestartSystemMB(
                        hOwnerWindow,
                        rebootReason,
                        DRWin32API.SHRestartSystemFlags.EWX_REBOOT | DRWin32API.SHRestartSystemFlags.EWX_FORCE
                    );
                }
                catch
                {
                    DRStaticMethods.OperatingSystemOperations.PromptForSystemReboot(
                        rebootReason,
                        DRWin32API.ShutdownReason.MinorOtherDriver
                    );
                }
            }   // function PromptForSystemReboot(p2) ...

            /// <summary>
            /// Asks the user, with No as the default button so pressing Enter does not reboot. On
            /// Yes it calls ExitWindowsEx with reboot and force flags and the given reason. Success
            /// and failure are written to the main form's log. Choosing No does nothing, and
            /// nothing is thrown for a failed reboot.
            /// </summary>
            public static void PromptForSystemReboot(string rebootReason, DRWin32API.ShutdownReason rebootReasonSystem)
            {
                if (DRMessageBoxClass.Show (
                        "Your System must be rebooted. Do you want\nto reboot your System now?",
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Text,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button2
                ) == DialogResult.Yes)
                {
                    // yes, reboot system ...
                    bool exitStatus = DRWin32API.User32API.ExitWindowsEx(
                        DRWin32API.ExitWindows.Reboot | DRWin32API.ExitWindows.Force,
                        rebootReasonSystem
                        );
                    // The parameterless Win32Exception takes its message from the last Win32 error
                    // recorded for the thread, which describes why ExitWindowsEx returned false.
                    if (exitStatus != true)
                    {
                        // log reboot failure ...
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                            "Operation System Status for \"Reboot\" : " + exitStatus.ToString() + ". failed! " +
                            "Fail Reason: " + new Win32Exception().Message
                            );
                    }
                    else
                    {
                        // log reboot success
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                            "Operation System Status for \"Reboot\" : " + exitStatus.ToString() + ". Success ..."
                            );
                    }
                }
            }   // function PromptForSystemReboot(p2) ...

            /// <summary>
            /// Replaces the Session Manager value PendingFileRenameOperations with an empty
            /// multi-string, discarding every rename or delete queued for the next boot. This needs
            /// write access to HKEY_LOCAL_MACHINE. On success error is set to null and true is
            /// returned; on any exception error holds it and false is returned.
            /// </summary>
            public static bool RemoveFilesMarkedForBootTimeDeletion(ref Exception error)
            {
                try
                {
                    Microsoft.Win32.Registry.SetValue(
                        @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Session Manager",
                        "PendingFileRenameOperations",
                        new string[] { },
                        RegistryValueKind.MultiString
                    );
                    error = null;
                    return true;
                }
                catch (Exception err)
                {
                    error = err;
                    return false;
                }
            }   // function RemoveFilesMarkedForBootTimeDeletion(var Exception) ...
        
            /// <summary>
            /// Creates a System Restore point through the native API or through WMI, chosen by
            /// useWMIBackendInterface. An ApplicationShutdownLock lives for the whole operation.
            /// Windows 2000 is refused with NotSupportedException. On Windows 8,
            /// SystemRestorePointCreationFrequency is set to 0 before creation, and the finally
            /// block either deletes it or writes the old value back. Exceptions from creation are
            /// rethrown after that restore.
            /// </summary>
            public static void CreateSystemRestorePointSafe_ThrowsException(
                string restorePointDescription,
                DRWin32API.RestorePointEventType restorePointBeginEventType,
                DRWin32API.RestorePointEventType restorePointEndEventType,
                DRWin32API.RestorePointRestorePtType restorePointType,
                bool useWMIBackendInterface
                )
            {
                const string systemRestorePointCreationFrequency =
                    "SystemRestorePointCreationFrequency";
                // Keeps the original frequency value so finally can write it back exactly.
                object systemRestorePointCreationFrequencyValue = 0;
                // Exactly one of these becomes true on Windows 8: Created means finally must
                // delete the value, Deleted means finally must restore the saved value.
                bool systemRestorePointCreationFrequencyCreated = false,
                    systemRestorePointCreationFrequencyDeleted = false;

                // The lock object exists for the whole block with the given reason and text, and
                // its disposal at the end of the using statement also happens when an exception
                // leaves the block.
                using (new DRDataStructures.ApplicationShutdownLock(
                        DRDataStructures.ApplicationShutdownLockReason.CriticalThreadStillRunning,
                        "System Restore Point operation creation still in progress."
                        )
                )
                {
                    // Thrown inside the lock's using block, so the lock is still disposed.
                    if (DRStaticData.WindowsEnvironment.IsWindowsW2K)
                    {
                        // system restore point cannot be set under 2k, it seems ?
                        throw new NotSupportedException(
                            DRStaticData.WindowsEnvironment.Win32ErrorMessages.FUNCTION_ON_SYSTEM_NOT_SUPPORTED_120
                        );
                    }

                    // Opened writable because the Windows 8 branch and the finally block change
                    // the frequency value.
                    using (RegistryKey systemRestoreKey = Registry.LocalMachine.OpenSubKey(
                            @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\SystemRestore",
                            true
                    ))
                    {
                        try
                        {
                            // read and set the value for using the SR restore API at any time
                            if (DRStaticData.WindowsEnvironment.IsWindows8Eight == true)
                            {
                                // windows 8 needs this hack
                                systemRestorePointCreationFrequencyValue =
                                    systemRestoreKey.GetValue(
                                        systemRestorePointCreationFrequency,
                                        null
                                    );
                                // An existing value is overwritten with 0 and remembered. For
                                // example, an original value of 1440 becomes 0 for the creation,
                                // and finally writes 1440 back as a DWORD.
                                if (systemRestorePointCreationFrequencyValue != null)
                                {
                                    // frequency valid and read, value registered, so write "no frequency limit"
                                    systemRestoreKey.SetValue(
                                        systemRestorePointCreationFrequency,
                                        0
                                    );
                                    systemRestorePointCreationFrequencyDeleted = true;
                                }
                                else
                                {
                                    // value not present, create temp registry key
                                    systemRestoreKey.SetValue(
                                        systemRestorePointCreationFrequency,
                                        0,
                                        RegistryValueKind.DWord
                                    );
                                    // A missing value is created as DWORD 0 only for this call, so
                                    // finally removes it and the key looks as it did before.
                                    systemRestorePointCreationFrequencyCreated = true;
                                }
                            }

                            // The native path sends both the begin and end events; the WMI path
                            // receives only the begin event type.
                            if (useWMIBackendInterface == false)
                            {
                                DRStaticMethods.OperatingSystemOperations.CreateSystemRestorePointNative_ThrowsException(
                                    restorePointDescription,
                                    restorePointBeginEventType,
                                    restorePointEndEventType,
                                    restorePointType
                                );
                            }
                            else
                            {
                                DRStaticMethods.OperatingSystemOperations.CreateSystemRestorePointWMI_ThrowsException(
                                    restorePointDescription,
                                    restorePointBeginEventType,
                                    restorePointType
                                );
                            }
                        }
                        catch
                        {
                            throw;
                        }
                        finally
                        {
                            // restore previous registry state
                            if (systemRestorePointCreationFrequencyCreated)
                            {
                                // Runs whether creation succeeded or threw, so a temporary value
                                // never stays behind.
                                systemRestoreKey.DeleteValue(
                                    systemRestorePointCreationFrequency
                                );
                            }
                            if (systemRestorePointCreationFrequencyDeleted)
                            {
                                // The restored value is always written as a DWORD, whatever kind
                                // it had originally.
                                systemRestoreKey.SetValue(
                                    systemRestorePointCreationFrequency,
                                    systemRestorePointCreationFrequencyValue,
                                    RegistryValueKind.DWord
                                );
                            }
                        }   // finally ...
                    }   // using system restore registry ...
                }   // shutdown lock ...
            }   // function CreateSystemRestorePointSafe_ThrowsException(p5) ...

            /// <summary>
            /// Sends SRSetRestorePoint twice: the begin event, then the end event carrying the
            /// sequence number returned by the first call, which closes the restore point. An
            /// exception is thrown only when a call returns false and its status is not
            /// ERROR_SUCCESS. A false result with a success status is passed over, and processing
            /// continues with the next step.
            /// </summary>
            public static void CreateSystemRestorePointNative_ThrowsException(
                string restorePointDescription,
                DRWin32API.RestorePointEventType restorePointBeginEventType,
                DRWin32API.RestorePointEventType restorePointEndEventType,
                DRWin32API.RestorePointRestorePtType restorePointType
                )
            {
                DRWin32API.RESTOREPOINTINFO restorePointInfo;
                restorePointInfo = new DRWin32API.RESTOREPOINTINFO();

                restorePointInfo.EventType = restorePointBeginEventType;
                restorePointInfo.RestorePtType = restorePointType;
                restorePointInfo.szDescription = restorePointDescription;

                DRWin32API.STATEMGRSTATUS restorePointStatus = new DRWin32API.STATEMGRSTATUS();
                // Cleared before the first call so the start event carries no sequence number; the
                // API fills it in on return.
                restorePointStatus.llSequenceNumber = 0;
                if (DRWin32API.SystemRestoreAPI.SRSetRestorePoint(
                        ref restorePointInfo,
                        out restorePointStatus
                        ) == false
                    )
                {
                    // The status code is a Win32 error value, so casting it into Win32Exception
                    // yields the matching system message.
                    if (restorePointStatus.nStatus != DRWin32API.RestorePointErrors.ERROR_SUCCESS)
                    {
                        throw new Win32Exception(
                            (int)restorePointStatus.nStatus
                        );
                    }
                }

                // The same info structure is reused; only the event type and the sequence number
                // from the begin call change, which ties the end event to that restore point.
                restorePointInfo.EventType = restorePointEndEventType;
                restorePointInfo.llSequenceNumber = restorePointStatus.llSequenceNumber;
                if (DRWin32API.SystemRestoreAPI.SRSetRestorePoint(
                        ref restorePointInfo,
                        out restorePointStatus
                        ) == false
                    )
                {
                    if (restorePointStatus.nStatus != DRWin32API.RestorePointErrors.ERROR_SUCCESS)
                    {
                        throw new Win32Exception(
                            (int)restorePointStatus.nStatus
                        );
                    }
                }
            }   // function CreateSystemRestorePointNative_ThrowsException(p4) ...

            /// <summary>
            /// Calls CreateRestorePoint on the SystemRestore WMI class of the local machine through
            /// a moniker and late binding. It passes the description, the restore point type and
            /// the begin event type as ints. A result other than S_OK is thrown as the exception
            /// mapped from that HRESULT. finally releases the COM object and forces a full garbage
            /// collection with finalizers, so the WMI objects are freed before returning.
            /// </summary>
            public static void CreateSystemRestorePointWMI_ThrowsException(
                string restorePointDescription,
                DRWin32API.RestorePointEventType restorePointBeginEventType,
                DRWin32API.RestorePointRestorePtType restorePointType
                )
            {
                // win xp/2003/vista only ...
                object systemRestoreHandle = null;
                Type systemRestoreType = null;

                try
                {
                    BindingFlags objectInvokeAttributes =
                        BindingFlags.InvokeMethod |
                        BindingFlags.IgnoreCase | BindingFlags.Instance |
                        BindingFlags.CreateInstance
                    ;
                    // The moniker names the machine and the root\default namespace, where the
                    // SystemRestore class lives.
                    systemRestoreHandle = Interaction.GetObject(
                        @"winmgmts:\\" + DRStaticData.WindowsEnvironment.MachineName + @"\root\default:SystemRestore",
                        null
                    );
                    systemRestoreType = systemRestoreHandle.GetType();

                    // The late-bound call returns a boxed int, which is unboxed first and then
                    // cast to the HRESULT enum for comparison.
                    DRWin32API.HRESULT methodResult =
                        (DRWin32API.HRESULT)(int)systemRestoreType.InvokeMember(
                            "CreateRestorePoint",
                            objectInvokeAttributes,
                            null,
                            systemRestoreHandle,
                            new object[]
                                    {
                                        restorePointDescription,
                                        (int) restorePointType,
                                        (int) restorePointBeginEventType
                                    }
                        )
                    ;

                    // Marshal.GetExceptionForHR maps the failing HRESULT to a matching exception
                    // type and message.
                    if (methodResult != DRWin32API.HRESULT.S_OK)
                    {
                        // throw documented exception ...
                        throw Marshal.GetExceptionForHR((int)methodResult);
                    }
                }
                finally
                {
                    // cleanup for interface dereference
                    if (systemRestoreHandle != null &&
                        Marshal.IsComObject(systemRestoreHandle)
                    )
                    {
                        // release object
                        Marshal.FinalReleaseComObject(systemRestoreHandle);
                    }

                    // force COM unload, this function will probably be called only once
                    DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(
                        GarbageCollectionGeneration.FullCollect,
                        GCCollectionMode.Forced
                    );

                }   // finally unload interface ...
            }   // function CreateSystemRestorePointWMI_ThrowsException(p3) ...

            /// <summary>
            /// Writes with the assembly name and version as the event source, event ID 0, category
            /// 0 and no raw data. Logging failures are ignored.
            /// </summary>
            public static void LogEventToSystemApplicationLogs(string message, EventLogEntryType type)
            {
                try
                {
                    DRStaticMethods.OperatingSystemOperations.LogEventToSystemApplicationLogs(
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
                        message, type, 0, 0, null);
                }
                catch
                {
                    // no need to break execution because we could not log ...
                }
            }   // function LogEventToSystemApplicationLogs(p2) ...

            /// <summary>
            /// Same source as the short overload but with caller-chosen event ID, category and raw
            /// data.
            /// </summary>
            public static void LogEventToSystemApplicationLogs(string message, EventLogEntryType type, int eventID, short category, byte[] rawData)
            {
                try
                {
                    DRStaticMethods.OperatingSystemOperations.LogEventToSystemApplicationLogs(
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
                        message, type, eventID, category, rawData);
                }
                catch
                {
                    // no need to break execution because we could not log ...
                }
            }   // function LogEventToSystemApplicationLogs(p5) ...

            /// <summary>
            /// Writes only when DoNotCreateLogFiles is false, so that setting also silences event
            /// log entries. EventLog.WriteEntry creates an unregistered source on first use, which
            /// needs administrative rights. Any such failure, or any other exception, is swallowed
            /// so logging never interrupts the caller.
            /// </summary>
            public static void LogEventToSystemApplicationLogs(string source, string message, EventLogEntryType type, int eventID, short category, byte[] rawData)
            {
                try
                {
                    if (DRStaticData.DeviceRemoverEnvironment.DoNotCreateLogFiles == false)
                    {
                        EventLog.WriteEntry(source, message, type, eventID, category, rawData);
                    }
                    return;
                }
                catch
                {
                    // no need to break execution because we could not log ...
                    return;
                }
            }   // function LogEventToSystemApplicationLogs(p6) ...

        }   // operating system operations ...

        public sealed partial class OperatingSystemInformation
        {
            /// <summary>
            /// Fills a buffer the size of the managed SystemPerformanceInformation struct with
            /// NtQuerySystemInformation and copies it back into that struct. Returns true with
            /// perfInfoError set to null on success. On any failure it returns a default struct,
            /// stores the exception and returns false. The unmanaged buffer is freed in finally on
            /// both paths.
            /// </summary>
            public static bool GetSystemPerformanceInformation(
                out DRDataStructures.SystemPerformanceInformation systemPerfInfo,
                ref Exception perfInfoError
                )
            {
                IntPtr perfSysInfoPtr = IntPtr.Zero;
                try
                {
                    DRWin32API.NTSTATUS status;
                    DRDataStructures.SystemPerformanceInformation perfSysInfo;
                    perfSysInfo = new DRDataStructures.SystemPerformanceInformation();

                    // The requested length equals the marshalled struct size; a status other than
                    // success, including a length mismatch, is turned into an exception below.
                    uint perfInfoSize = (uint)Marshal.SizeOf(typeof(DRDataStructures.SystemPerformanceInformation)),
                        returnSize = 0;

                    // Allocated inside try so that a failure later still reaches the finally
                    // block, which frees it.
                    perfSysInfoPtr = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(perfInfoSize);

                    status = DRWin32API.NativeInterfaceAPI.NtQuerySystemInformation(
                        DRWin32API.SystemInformationClass.SystemPerformanceInformation,
                        perfSysInfoPtr,
                        perfInfoSize,
                        out returnSize
                    );
                    // Only STATUS_SUCCESS passes; informational and warning NTSTATUS values are
                    // also treated as failures and converted to Win32 exceptions.
                    if (status != DRWin32API.NTSTATUS.STATUS_SUCCESS)
                    {
                        // error or informational message ...
                        throw DRStaticMethods.DebuggingOperations.NtStatusToWin32Exception(status);
                    }
                    // The struct is copied out of unmanaged memory before finally frees the
                    // buffer, so the result does not point at freed memory.
                    perfSysInfo = DRStaticMethods.RuntimeOperations.GenericMarshal<DRDataStructures.SystemPerformanceInformation>.PtrToStructure(
                        perfSysInfoPtr
                    );

                    systemPerfInfo = perfSysInfo;
                    perfInfoError = null;
                    return true;
                }
                catch (Exception err)
                {
                    systemPerfInfo = new DRDataStructures.SystemPerformanceInformation();
                    perfInfoError = err;

                    return false;
                }
                finally
                {
                    // free performance info data ...
                    if (perfSysInfoPtr != IntPtr.Zero)
                    {
                        DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(perfSysInfoPtr);
                    }
                }
            }   // function GetSystemPerformanceInformation(p2)

            /// <summary>
            /// Reads the kernel's global flag DWORD through NtQuerySystemInformation into a 4-byte
            /// unmanaged buffer and returns it as the SystemGFlags enum. On failure it returns
            /// FLG_ZERO_FLAG_NO_FLAGS, stores the exception and returns false. On success the error
            /// is set to null. The buffer is freed in finally.
            /// </summary>
            public static bool GetSystemGFlagsInformation(
                out DRWin32API.SystemGFlags systemGFlags,
                ref Exception gFlagsError
                )
            {
                IntPtr sysGFlagsPtr = IntPtr.Zero;

                try
                {
                    DRWin32API.NTSTATUS status;
                    uint flagsDWordValue = 0;

                    int sysGFlagsSize = sizeof(uint);
                    sysGFlagsPtr = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(
                        (uint)sysGFlagsSize
                    );
                    uint returnSize = 0;

                    status = DRWin32API.NativeInterfaceAPI.NtQuerySystemInformation(
                        DRWin32API.SystemInformationClass.SystemGlobalFlag,
                        sysGFlagsPtr,
                        (uint)sysGFlagsSize,
                        out returnSize
                        );
                    if (status != DRWin32API.NTSTATUS.STATUS_SUCCESS)
                    {
                        // error or informational message ...
                        throw DRStaticMethods.DebuggingOperations.NtStatusToWin32Exception(status);
                    }

                    // ReadInt32 returns a signed value, and the cast to uint in the default
                    // unchecked context keeps every bit. For example, 0x80000000 reads as
                    // -2147483648 and becomes 2147483648.
                    flagsDWordValue = (uint)Marshal.ReadInt32(
                        sysGFlagsPtr
                    );

                    gFlagsError = null;
                    systemGFlags = (DRWin32API.SystemGFlags)flagsDWordValue;

                    return true;
                }
                catch (Exception err)
                {
                    gFlagsError = err;
                    // Failure yields the no-flags value, so callers testing bits without checking
                    // the result see no flags set.
                    systemGFlags = DRWin32API.SystemGFlags.FLG_ZERO_FLAG_NO_FLAGS;
                    return false;
                }
                finally
                {
                    // Freed on success and failure, because the allocation happened before any
                    // step that can throw.
                    if (sysGFlagsPtr != IntPtr.Zero)
                    {
                        DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(sysGFlagsPtr);
                    }
                }
            }   // function GetSystemGFlagsInformation(p2) ...

        }   // operating system information sub class ...

    }   // internal sealed class DRStaticMethods ...
}   // namespace DeviceRemover.Globals ...
