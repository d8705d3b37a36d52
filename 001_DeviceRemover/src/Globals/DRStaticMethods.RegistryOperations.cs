using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRemover.Classes;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class RegistryOperations
        {
            #region Constants

            // The first line of a registration file in the format of the Registry Editor 5.
            private const string RegistryFileHeader = "Windows Registry Editor Version 5.00";

            // The file dialogs' filter for registration files.
            private const string RegistryFileDialogFilter = "Registration files (*.reg)|*.reg|All files|*";

            // Where the Registry Editor keeps the key it shows when it starts.
            private const string RegistryEditorSettingsKey = @"Software\Microsoft\Windows\CurrentVersion\Applets\Regedit";

            // Win32 errors used for the exceptions of this class.
            private const int ERROR_FILE_NOT_FOUND = 2;
            private const int ERROR_INVALID_DATA = 13;
            private const int ERROR_CANCELLED = 1223;

            #endregion

            #region Registry paths

            /// <summary>
            /// A registry path without its root node: "HKEY_LOCAL_MACHINE\SYSTEM\Setup" (or
            /// "HKLM\SYSTEM\Setup") becomes "SYSTEM\Setup", a bare root becomes empty. A path
            /// that does not start with a root node is returned as it is, null stays null.
            /// </summary>
            public static string GetRegistryPathWithoutHKRootNode(string registryPath)
            {
                if (string.IsNullOrEmpty(registryPath))
                {
                    return registryPath;
                }

                string trimmedPath = registryPath.TrimStart(RegistryPathSeparators);
                int separatorIndex = trimmedPath.IndexOfAny(RegistryPathSeparators);
                string firstNode = (separatorIndex < 0) ? trimmedPath : trimmedPath.Substring(0, separatorIndex);

                if (GetRegistryRootKeyByName(firstNode) == null)
                {
                    return registryPath;
                }

                return (separatorIndex < 0) ? string.Empty : trimmedPath.Substring(separatorIndex + 1).TrimStart(RegistryPathSeparators);
            }

            /// <summary>
            /// Opens a part of a key's path: its nodes from startDepth up to, but not including,
            /// endDepth, where depth 0 is the root node. For
            /// "HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Class\{guid}\0000", depths
            /// 1 to 6 open "SYSTEM\CurrentControlSet\Control\Class\{guid}". A shorter path opens
            /// what it has. The key is opened under the same root node; null on failure. The
            /// caller disposes the key.
            /// </summary>
            public static RegistryKey GetPartialRegistryKeyPathByDepth(RegistryKey registryKey, int startDepth, int endDepth, bool writable)
            {
                try
                {
                    if ((registryKey == null) || (startDepth < 1) || (endDepth <= startDepth))
                    {
                        return null;
                    }

                    string[] keyNodes = registryKey.Name.Split(RegistryPathSeparators, StringSplitOptions.RemoveEmptyEntries);
                    RegistryKey rootKey = GetRegistryRootKeyByName(keyNodes[0]);
                    if ((rootKey == null) || (keyNodes.Length <= startDepth))
                    {
                        return null;
                    }

                    int lastDepth = Math.Min(endDepth, keyNodes.Length);
                    string partialPath = string.Join(@"\", keyNodes, startDepth, lastDepth - startDepth);

                    return rootKey.OpenSubKey(partialPath, writable);
                }
                catch (Exception exceptionError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Opening a part of the registry key path failed. Reason: " + exceptionError.Message);
                    return null;
                }
            }

            #endregion

            #region Registry values

            /// <summary>
            /// A value of a key, environment variables left unexpanded; null when the key is
            /// null, the value does not exist or cannot be read.
            /// </summary>
            public static object GetRegistryKeyValue(RegistryKey registryKey, string valueName)
            {
                try
                {
                    if (registryKey == null)
                    {
                        return null;
                    }

                    return registryKey.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                }
                catch (Exception exceptionError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the registry value \"" + valueName + "\" failed. Reason: " + exceptionError.Message);
                    return null;
                }
            }

            /// <summary>
            /// True when a key below the root holds a value of this name (case does not
            /// matter). The key is opened writable when asked, so a key that may not be written
            /// answers false then.
            /// </summary>
            public static bool IsRegistryKeyNameAvailable(RegistryKey rootKey, string subKeyPath, string valueName, bool writable)
            {
                try
                {
                    using (RegistryKey subKey = rootKey.OpenSubKey(subKeyPath, writable))
                    {
                        if (subKey == null)
                        {
                            return false;
                        }

                        foreach (string existingValueName in subKey.GetValueNames())
                        {
                            if (string.Compare(existingValueName, valueName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                return true;
                            }
                        }

                        return false;
                    }
                }
                catch (Exception exceptionError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Looking for the registry value \"" + valueName + "\" failed. Reason: " + exceptionError.Message);
                    return false;
                }
            }

            /// <summary>
            /// The values of a key as text, one a line: "Name [Kind]: Value". The default value
            /// is named "(Default)", multi-strings are joined with "; ", binary data is shown as
            /// hex bytes. A key that cannot be read gives the reason instead.
            /// </summary>
            public static string GetRegistryKeyValuesTextRepresentation(RegistryKey registryKey)
            {
                StringBuilder valuesText = new StringBuilder();

                try
                {
                    if (registryKey == null)
                    {
                        throw new Win32Exception(ERROR_FILE_NOT_FOUND);
                    }

                    foreach (string valueName in registryKey.GetValueNames())
                    {
                        RegistryValueKind valueKind = registryKey.GetValueKind(valueName);
                        object valueData = registryKey.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);

                        valuesText.Append(string.IsNullOrEmpty(valueName) ? "(Default)" : valueName);
                        valuesText.Append(" [" + valueKind.ToString() + "]: ");
                        valuesText.Append(GetRegistryValueDataText(valueData));
                        valuesText.Append("\r\n");
                    }
                }
                catch (Exception exceptionError)
                {
                    valuesText.Append("The values could not be read. Reason: " + exceptionError.Message + "\r\n");
                }

                return valuesText.ToString();
            }

            /// <summary>
            /// The time a key was last written (RegQueryInfoKey). Returns false and the error
            /// when the key is null or the time cannot be read.
            /// </summary>
            public static bool GetRegistryKeyLastWriteDate(RegistryKey registryKey, ref DateTime lastWriteDate, ref Exception error)
            {
                try
                {
                    if (registryKey == null)
                    {
                        throw new Win32Exception(ERROR_FILE_NOT_FOUND);
                    }

                    // The key is opened again by its name: Mono's RegistryKey has no Windows handle (Handle throws).
                    string[] rootAndPath = registryKey.Name.Split(new char[] { '\\' }, 2);
                    UIntPtr keyHandle;
                    int openResult = DRWin32API.Advapi32API.RegOpenKeyEx(new UIntPtr((uint)Enum.Parse(typeof(DRWin32API.HKEY_PredefinedKeys), rootAndPath[0])),
                                                                         rootAndPath.Length > 1 ? rootAndPath[1] : null, 0, DRWin32API.RegSamDesired.Read, out keyHandle);
                    if (openResult != 0)
                    {
                        throw new Win32Exception(openResult);
                    }
                    long lastWriteFileTime;

                    int queryResult = DRWin32API.Advapi32API.RegQueryInfoKey(keyHandle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero,
                                                                             IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, out lastWriteFileTime);
                    DRWin32API.Advapi32API.RegCloseKey(keyHandle);

                    if (queryResult != 0)
                    {
                        throw new Win32Exception(queryResult);
                    }

                    lastWriteDate = DateTime.FromFileTime(lastWriteFileTime);
                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    error = exceptionError;
                    return false;
                }
            }

            #endregion

            #region Registry Editor

            /// <summary>
            /// Opens the Registry Editor on a key below HKEY_LOCAL_MACHINE (the path without its
            /// root node). Any failure is thrown.
            /// </summary>
            public static void OpenLMRegistryKeyInRegistryEditor_TrowsException(string localMachineKeyPath)
            {
                string keyPath = (localMachineKeyPath ?? string.Empty).Trim(RegistryPathSeparators);

                OpenLMRegistryKeyWithRootNodeInRegistryEditor_TrowsException(keyPath.Length == 0 ? "HKEY_LOCAL_MACHINE" : @"HKEY_LOCAL_MACHINE\" + keyPath);
            }

            /// <summary>
            /// Opens the Registry Editor on a key given with its root node
            /// ("HKEY_LOCAL_MACHINE\..."; HKLM and the other short forms work too). The editor
            /// shows the key it finds in its own settings (LastKey), so the key is written there
            /// first, under the name the editor uses for the computer node, and a new editor
            /// instance is started (/m). Any failure is thrown.
            /// </summary>
            public static void OpenLMRegistryKeyWithRootNodeInRegistryEditor_TrowsException(string keyPathWithRootNode)
            {
                if (string.IsNullOrEmpty(keyPathWithRootNode))
                {
                    throw new ArgumentNullException("keyPathWithRootNode");
                }

                string keyPath = keyPathWithRootNode.Trim(RegistryPathSeparators).Replace('/', '\\');
                int separatorIndex = keyPath.IndexOf('\\');
                string rootNode = (separatorIndex < 0) ? keyPath : keyPath.Substring(0, separatorIndex);
                RegistryKey rootKey = GetRegistryRootKeyByName(rootNode);

                if (rootKey == null)
                {
                    throw new ArgumentException("The registry path \"" + keyPathWithRootNode + "\" does not start with a root node.", "keyPathWithRootNode");
                }

                // The editor names its root nodes by their long names.
                keyPath = rootKey.Name + ((separatorIndex < 0) ? string.Empty : keyPath.Substring(separatorIndex));

                using (RegistryKey editorSettings = Registry.CurrentUser.CreateSubKey(RegistryEditorSettingsKey))
                {
                    // The computer node has a localized name; the one the editor last wrote is
                    // kept.
                    string computerNode = DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper ? "Computer" : "My Computer";
                    string lastKey = editorSettings.GetValue("LastKey") as string;
                    if (!string.IsNullOrEmpty(lastKey))
                    {
                        string lastKeyFirstNode = lastKey.Split('\\')[0];
                        if ((lastKeyFirstNode.Length > 0) && (GetRegistryRootKeyByName(lastKeyFirstNode) == null))
                        {
                            computerNode = lastKeyFirstNode;
                        }
                    }

                    editorSettings.SetValue("LastKey", computerNode + @"\" + keyPath, RegistryValueKind.String);
                }

                WriteMessageLog("Opening the Registry Editor on \"" + keyPath + "\" ...");

                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Registry Editor",
                                                                                            Path.Combine(DRStaticData.WindowsEnvironment.WindowsDirectory, "regedit.exe"),
                                                                                            "/m");
            }

            #endregion

            #region Export and import

            /// <summary>
            /// Lets the user save registry data of a device or of a key to a registration file:
            /// for a device its hardware and software keys, else the given key, each with all
            /// of its sub keys. Success and failure are reported in a message box and the log;
            /// returns false on failure or when the user cancels.
            /// </summary>
            public static bool ExportDeviceObjectRegistryData(IWin32Window ownerWindow, DRDataStructures.DeviceInstanceObject deviceObject, RegistryKey registryKey)
            {
                List<RegistryKey> openedKeys = new List<RegistryKey>();
                List<RegistryKey> keysToExport = new List<RegistryKey>();
                string exportName = null;

                try
                {
                    if (deviceObject != null)
                    {
                        foreach (string deviceKeyPath in new string[] { deviceObject.DeviceHardwareRegistryKey, deviceObject.DeviceSoftwareRegistryKey })
                        {
                            RegistryKey deviceKey = OpenRegistryKeyByFullName(deviceKeyPath);
                            if (deviceKey != null)
                            {
                                openedKeys.Add(deviceKey);
                                // A device without a driver key has its Enum key as software key too
                                // (the legacy driver lookup's last fallback): it is exported once.
                                if (!keysToExport.Exists(exportKey => string.Equals(exportKey.Name, deviceKey.Name, StringComparison.OrdinalIgnoreCase)))
                                {
                                    keysToExport.Add(deviceKey);
                                }
                            }
                        }
                        exportName = deviceObject.DeviceName;
                    }

                    if (registryKey != null)
                    {
                        keysToExport.Add(registryKey);
                        if (exportName == null)
                        {
                            exportName = GetLastRegistryPathNode(registryKey.Name);
                        }
                    }

                    if (keysToExport.Count == 0)
                    {
                        throw new Win32Exception(ERROR_FILE_NOT_FOUND, "There is no registry data to export for the selected object.");
                    }

                    string exportFileName = PromptForRegistryFileName(ownerWindow, true, exportName, "Exporting Registry Data ...");
                    if (exportFileName == null)
                    {
                        return false;
                    }

                    WriteMessageLog("Exporting Registry Data to \"" + exportFileName + "\" ...");
                    WriteRegistryFile(exportFileName, keysToExport, null);
                    WriteMessageLog("Exporting Registry Data to \"" + exportFileName + "\" ... success.");

                    DRMessageBoxClass.Show("The Registry Data has been exported successfully to the file:\n\n\"" + exportFileName + "\"",
                                           DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                catch (Exception exceptionError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionError.ToString() + "\r\n");
                    WriteMessageLog("Exporting Registry Data ... failed. Reason: " + exceptionError.Message);

                    DRMessageBoxClass.Show("Could not export the Registry Data. Reason:\n\n" + exceptionError.Message,
                                           DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                finally
                {
                    foreach (RegistryKey openedKey in openedKeys)
                    {
                        openedKey.Close();
                    }
                }
            }

            /// <summary>
            /// Lets the user save a key with all of its sub keys to a registration file. The file
            /// is written directly (successfulDirect true); when that fails, the Registry Editor
            /// exports it (successfulDirect false). A cancelled file prompt returns false with
            /// Win32 error 1223; other failures return false with their error.
            /// </summary>
            public static bool ExportRegistryHiveKeyToFileWithFilePathPrompt(IWin32Window ownerWindow, RegistryKey registryKey, string registryKeyPath,
                                                                             out string exportFileName, out bool successfulDirect, ref Exception error)
            {
                exportFileName = string.Empty;
                successfulDirect = false;

                try
                {
                    if (registryKey == null)
                    {
                        throw new Win32Exception(ERROR_FILE_NOT_FOUND, "The registry key \"" + registryKeyPath + "\" does not exist.");
                    }

                    string selectedFileName = PromptForRegistryFileName(ownerWindow, true, GetLastRegistryPathNode(registryKey.Name), "Exporting Registry Key ...");
                    if (selectedFileName == null)
                    {
                        throw new Win32Exception(ERROR_CANCELLED);
                    }
                    exportFileName = selectedFileName;

                    WriteMessageLog("Exporting Registry Key \"" + registryKey.Name + "\" to \"" + selectedFileName + "\" ...");

                    try
                    {
                        WriteRegistryFile(selectedFileName, new List<RegistryKey>(new RegistryKey[] { registryKey }), null);
                        successfulDirect = true;
                    }
                    catch (Exception directExportError)
                    {
                        WriteMessageLog("Exporting Registry Key \"" + registryKey.Name + "\" directly failed (" + directExportError.Message + "); the Registry Editor exports it ...");

                        int editorExitCode;
                        Exception editorExportError = null;
                        if (!ExportRegistryRootKeyToFileWithProcess(registryKey, selectedFileName, true, out editorExitCode, ref editorExportError))
                        {
                            throw editorExportError;
                        }
                    }

                    WriteMessageLog("Exporting Registry Key \"" + registryKey.Name + "\" to \"" + selectedFileName + "\" ... success.");
                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    error = exceptionError;
                    return false;
                }
            }

            /// <summary>
            /// Lets the user save one value of a key to a registration file. The value must
            /// exist (else Win32 error 2) and be of the expected kind (else Win32 error 13); a
            /// cancelled file prompt gives Win32 error 1223. Returns false and the error on
            /// failure.
            /// </summary>
            public static bool ExportRegistryHiveKeyValueToFileWithFilePathPrompt(IWin32Window ownerWindow, RegistryKey registryKey, string valueName,
                                                                                  RegistryValueKind expectedValueKind, string defaultFileName,
                                                                                  out string exportFileName, ref Exception error)
            {
                exportFileName = string.Empty;

                try
                {
                    if ((registryKey == null) || (GetRegistryKeyValue(registryKey, valueName) == null))
                    {
                        throw new Win32Exception(ERROR_FILE_NOT_FOUND, "The registry value \"" + valueName + "\" does not exist.");
                    }

                    RegistryValueKind valueKind = registryKey.GetValueKind(valueName);
                    if (valueKind != expectedValueKind)
                    {
                        throw new Win32Exception(ERROR_INVALID_DATA, "The registry value \"" + valueName + "\" is of kind " + valueKind.ToString() + ", not " + expectedValueKind.ToString() + ".");
                    }

                    string selectedFileName = PromptForRegistryFileName(ownerWindow, true, defaultFileName, "Exporting Registry Value ...");
                    if (selectedFileName == null)
                    {
                        throw new Win32Exception(ERROR_CANCELLED);
                    }
                    exportFileName = selectedFileName;

                    WriteMessageLog("Exporting Registry Value \"" + valueName + "\" of \"" + registryKey.Name + "\" to \"" + selectedFileName + "\" ...");
                    WriteRegistryFile(selectedFileName, new List<RegistryKey>(new RegistryKey[] { registryKey }), valueName);
                    WriteMessageLog("Exporting Registry Value \"" + valueName + "\" of \"" + registryKey.Name + "\" to \"" + selectedFileName + "\" ... success.");

                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    error = exceptionError;
                    return false;
                }
            }

            /// <summary>
            /// Exports a key with all of its sub keys to a registration file with the Registry
            /// Editor ("regedit.exe /e"). When waiting, the editor's exit code comes back and
            /// the export counts only when the editor ends with 0 and the file exists; without
            /// waiting, the exit code is -1 and the started editor counts. Returns false and the
            /// error on failure.
            /// </summary>
            public static bool ExportRegistryRootKeyToFileWithProcess(RegistryKey registryKey, string exportFileName, bool waitForExport, out int exitCode, ref Exception error)
            {
                exitCode = -1;

                try
                {
                    if (registryKey == null)
                    {
                        throw new ArgumentNullException("registryKey");
                    }

                    using (Process editorProcess = new Process())
                    {
                        editorProcess.StartInfo.FileName = Path.Combine(DRStaticData.WindowsEnvironment.WindowsDirectory, "regedit.exe");
                        editorProcess.StartInfo.Arguments = "/e \"" + exportFileName + "\" \"" + registryKey.Name + "\"";
                        editorProcess.StartInfo.UseShellExecute = false;
                        editorProcess.StartInfo.CreateNoWindow = true;
                        editorProcess.Start();

                        if (waitForExport)
                        {
                            editorProcess.WaitForExit();
                            exitCode = editorProcess.ExitCode;

                            if ((exitCode != 0) || !File.Exists(exportFileName))
                            {
                                throw new Win32Exception(ERROR_FILE_NOT_FOUND, "The Registry Editor did not export \"" + registryKey.Name + "\" (exit code " + exitCode.ToString() + ").");
                            }
                        }
                    }

                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    error = exceptionError;
                    return false;
                }
            }

            /// <summary>
            /// Lets the user pick a registration file and imports it ("reg.exe import"). A
            /// cancelled prompt returns false with userAborted set; a failed import returns
            /// false and the error.
            /// </summary>
            public static bool ImportRegistryFileIntoRegistryWithFilePathPrompt(IWin32Window ownerWindow, out string importFileName, out bool userAborted, ref Exception error)
            {
                importFileName = string.Empty;
                userAborted = false;

                try
                {
                    string selectedFileName = PromptForRegistryFileName(ownerWindow, false, null, "Importing Registry File ...");
                    if (selectedFileName == null)
                    {
                        userAborted = true;
                        error = new Win32Exception(ERROR_CANCELLED);
                        return false;
                    }
                    importFileName = selectedFileName;

                    WriteMessageLog("Importing Registry File \"" + selectedFileName + "\" ...");

                    using (Process importProcess = new Process())
                    {
                        importProcess.StartInfo.FileName = Path.Combine(DRStaticData.WindowsEnvironment.SystemDirectory, "reg.exe");
                        importProcess.StartInfo.Arguments = "import \"" + selectedFileName + "\"";
                        importProcess.StartInfo.UseShellExecute = false;
                        importProcess.StartInfo.CreateNoWindow = true;
                        importProcess.StartInfo.RedirectStandardOutput = true;
                        importProcess.StartInfo.RedirectStandardError = true;
                        importProcess.Start();

                        string standardOutput = importProcess.StandardOutput.ReadToEnd();
                        string errorOutput = importProcess.StandardError.ReadToEnd();
                        importProcess.WaitForExit();

                        if (importProcess.ExitCode != 0)
                        {
                            string reason = (errorOutput.Trim().Length > 0) ? errorOutput.Trim() : standardOutput.Trim();
                            throw new Exception("The import ended with exit code " + importProcess.ExitCode.ToString() + ": " + reason);
                        }
                    }

                    WriteMessageLog("Importing Registry File \"" + selectedFileName + "\" ... success.");
                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    WriteMessageLog("Importing Registry File \"" + importFileName + "\" ... failed. Reason: " + exceptionError.Message);
                    error = exceptionError;
                    return false;
                }
            }

            #endregion

            #region Private helpers

            // Registry paths are separated by backslashes; the code base also builds them with
            // the platform's directory separator.
            private static readonly char[] RegistryPathSeparators = new char[] { '\\', Path.DirectorySeparatorChar };

            /// <summary>
            /// Writes a line to the main form's message log once the main form exists.
            /// </summary>
            private static void WriteMessageLog(string message)
            {
                if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm != null)
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(message);
            }

            /// <summary>
            /// The root key for a root node name, long (HKEY_LOCAL_MACHINE) or short (HKLM);
            /// null for any other name.
            /// </summary>
            private static RegistryKey GetRegistryRootKeyByName(string rootNodeName)
            {
                switch ((rootNodeName ?? string.Empty).ToUpperInvariant())
                {
                    case "HKEY_LOCAL_MACHINE":
                    case "HKLM":
                        return Registry.LocalMachine;
                    case "HKEY_CURRENT_USER":
                    case "HKCU":
                        return Registry.CurrentUser;
                    case "HKEY_CLASSES_ROOT":
                    case "HKCR":
                        return Registry.ClassesRoot;
                    case "HKEY_USERS":
                    case "HKU":
                        return Registry.Users;
                    case "HKEY_CURRENT_CONFIG":
                    case "HKCC":
                        return Registry.CurrentConfig;
                    case "HKEY_PERFORMANCE_DATA":
                        return Registry.PerformanceData;
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Opens a key by its full name (with root node) for reading; null when the name is
            /// empty, has no root node or the key does not exist.
            /// </summary>
            private static RegistryKey OpenRegistryKeyByFullName(string fullKeyName)
            {
                if (string.IsNullOrEmpty(fullKeyName))
                {
                    return null;
                }

                string trimmedName = fullKeyName.TrimStart(RegistryPathSeparators);
                int separatorIndex = trimmedName.IndexOfAny(RegistryPathSeparators);
                RegistryKey rootKey = GetRegistryRootKeyByName((separatorIndex < 0) ? trimmedName : trimmedName.Substring(0, separatorIndex));

                if ((rootKey == null) || (separatorIndex < 0))
                {
                    return null;
                }

                return rootKey.OpenSubKey(trimmedName.Substring(separatorIndex + 1), false);
            }

            /// <summary>
            /// The last node of a registry path.
            /// </summary>
            private static string GetLastRegistryPathNode(string registryPath)
            {
                string trimmedPath = (registryPath ?? string.Empty).TrimEnd(RegistryPathSeparators);
                int separatorIndex = trimmedPath.LastIndexOfAny(RegistryPathSeparators);

                return (separatorIndex < 0) ? trimmedPath : trimmedPath.Substring(separatorIndex + 1);
            }

            /// <summary>
            /// Asks for a registration file to save (with a default name made of the given name
            /// and the date) or to open; null when the user cancels.
            /// </summary>
            private static string PromptForRegistryFileName(IWin32Window ownerWindow, bool saveFile, string defaultName, string dialogTitle)
            {
                FileDialog registryFileDialog = saveFile ? (FileDialog)new SaveFileDialog() : (FileDialog)new OpenFileDialog();

                using (registryFileDialog)
                {
                    registryFileDialog.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - " + dialogTitle;
                    registryFileDialog.Filter = RegistryFileDialogFilter;
                    registryFileDialog.FilterIndex = 1;
                    registryFileDialog.DefaultExt = "reg";

                    if (saveFile)
                    {
                        string baseName = string.IsNullOrEmpty(defaultName) ? "Registry" : defaultName;
                        foreach (char invalidCharacter in Path.GetInvalidFileNameChars())
                        {
                            baseName = baseName.Replace(invalidCharacter, '_');
                        }

                        registryFileDialog.FileName = baseName + "_" + DRStaticMethods.FileSystemOperations.GetCurrentDateTimeForFileSystemWithSeparator("_") + ".reg";
                        ((SaveFileDialog)registryFileDialog).OverwritePrompt = true;
                    }
                    else
                    {
                        ((OpenFileDialog)registryFileDialog).CheckFileExists = true;
                        ((OpenFileDialog)registryFileDialog).Multiselect = false;
                    }

                    if (registryFileDialog.ShowDialog(ownerWindow) != DialogResult.OK)
                    {
                        return null;
                    }

                    return registryFileDialog.FileName;
                }
            }

            /// <summary>
            /// Writes keys (each with all of its sub keys) to a registration file in the format
            /// of the Registry Editor 5 (UTF-16). With a value name, only that value of the
            /// first key is written.
            /// </summary>
            private static void WriteRegistryFile(string fileName, List<RegistryKey> registryKeys, string onlyValueName)
            {
                using (StreamWriter registryFileWriter = new StreamWriter(fileName, false, Encoding.Unicode))
                {
                    registryFileWriter.Write(RegistryFileHeader + "\r\n");

                    if (onlyValueName != null)
                    {
                        RegistryKey valueKey = registryKeys[0];
                        registryFileWriter.Write("\r\n[" + valueKey.Name + "]\r\n");
                        registryFileWriter.Write(FormatRegistryFileValueLine(valueKey, onlyValueName) + "\r\n");
                    }
                    else
                    {
                        foreach (RegistryKey registryKey in registryKeys)
                        {
                            WriteRegistryFileKey(registryFileWriter, registryKey);
                        }
                    }

                    registryFileWriter.Write("\r\n");
                }
            }

            /// <summary>
            /// Writes a key's section and then those of its sub keys. A sub key that cannot be
            /// opened is written as a comment line with the reason.
            /// </summary>
            private static void WriteRegistryFileKey(StreamWriter registryFileWriter, RegistryKey registryKey)
            {
                registryFileWriter.Write("\r\n[" + registryKey.Name + "]\r\n");

                foreach (string valueName in registryKey.GetValueNames())
                {
                    registryFileWriter.Write(FormatRegistryFileValueLine(registryKey, valueName) + "\r\n");
                }

                foreach (string subKeyName in registryKey.GetSubKeyNames())
                {
                    try
                    {
                        using (RegistryKey subKey = registryKey.OpenSubKey(subKeyName, false))
                        {
                            if (subKey != null)
                            {
                                WriteRegistryFileKey(registryFileWriter, subKey);
                            }
                        }
                    }
                    catch (Exception subKeyError)
                    {
                        registryFileWriter.Write("\r\n; [" + registryKey.Name + @"\" + subKeyName + "] could not be read: " + subKeyError.Message + "\r\n");
                    }

                    Application.DoEvents();
                }
            }

            /// <summary>
            /// One value as a registration file line: "name"="text", "name"=dword:0000000a,
            /// "name"=hex(b):... for a QWORD, hex(2)/hex(7) for expandable and multi strings
            /// (UTF-16 with terminating zeros), hex: for binary data; @ names the default value.
            /// </summary>
            private static string FormatRegistryFileValueLine(RegistryKey registryKey, string valueName)
            {
                string nameText = string.IsNullOrEmpty(valueName) ? "@" : "\"" + EscapeRegistryFileString(valueName) + "\"";
                RegistryValueKind valueKind = registryKey.GetValueKind(valueName);
                object valueData = registryKey.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);

                switch (valueKind)
                {
                    case RegistryValueKind.String:
                        return nameText + "=\"" + EscapeRegistryFileString(Convert.ToString(valueData)) + "\"";

                    case RegistryValueKind.DWord:
                        return nameText + "=dword:" + unchecked((uint)Convert.ToInt32(valueData)).ToString("x8");

                    case RegistryValueKind.QWord:
                        return nameText + "=hex(b):" + FormatRegistryFileBytes(BitConverter.GetBytes(Convert.ToInt64(valueData)));

                    case RegistryValueKind.ExpandString:
                        return nameText + "=hex(2):" + FormatRegistryFileBytes(Encoding.Unicode.GetBytes(Convert.ToString(valueData) + "\0"));

                    case RegistryValueKind.MultiString:
                        string[] valueStrings = (valueData as string[]) ?? new string[0];
                        return nameText + "=hex(7):" + FormatRegistryFileBytes(Encoding.Unicode.GetBytes(string.Join("\0", valueStrings) + "\0\0"));

                    case RegistryValueKind.Binary:
                        return nameText + "=hex:" + FormatRegistryFileBytes(valueData as byte[]);

                    default:
                        // Kinds .NET does not name (REG_NONE and others) are kept as their bytes.
                        return nameText + "=hex(0):" + FormatRegistryFileBytes(valueData as byte[]);
                }
            }

            /// <summary>
            /// Escapes backslashes and quotes for a quoted registration file string.
            /// </summary>
            private static string EscapeRegistryFileString(string text)
            {
                return (text ?? string.Empty).Replace(@"\", @"\\").Replace("\"", "\\\"");
            }

            /// <summary>
            /// Bytes as comma-separated lower-case hex pairs ("01,0a,ff"); empty for none.
            /// </summary>
            private static string FormatRegistryFileBytes(byte[] data)
            {
                if ((data == null) || (data.Length == 0))
                {
                    return string.Empty;
                }

                StringBuilder bytesText = new StringBuilder(data.Length * 3);
                for (int byteIndex = 0; byteIndex < data.Length; byteIndex++)
                {
                    if (byteIndex > 0)
                    {
                        bytesText.Append(',');
                    }
                    bytesText.Append(data[byteIndex].ToString("x2"));
                }

                return bytesText.ToString();
            }

            /// <summary>
            /// A value's data as text for the text representation of a key.
            /// </summary>
            private static string GetRegistryValueDataText(object valueData)
            {
                if (valueData == null)
                {
                    return string.Empty;
                }

                string[] valueStrings = valueData as string[];
                if (valueStrings != null)
                {
                    return string.Join("; ", valueStrings);
                }

                byte[] valueBytes = valueData as byte[];
                if (valueBytes != null)
                {
                    return FormatRegistryFileBytes(valueBytes).Replace(',', ' ');
                }

                return valueData.ToString();
            }

            #endregion
        }
    }
}
