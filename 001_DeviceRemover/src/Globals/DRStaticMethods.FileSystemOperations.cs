using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DeviceRemover.Classes;
using DeviceRemover.Forms;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// The FileSystemOperations Class handles paths, files, folders and volumes: existence
        /// checks, quoting, the clean-up of Windows service and driver paths, backups,
        /// boot-time deletion and the file dialogs built on them.
        /// </summary>
        public sealed partial class FileSystemOperations
        {
            #region Constants

            /// <summary>
            /// Characters Windows does not allow in a file or folder name.
            /// </summary>
            private static readonly char[] WindowsForbiddenFileNameCharacters = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

            /// <summary>
            /// Native path prefixes that name a Win32 path through the object manager, for example
            /// "\??\C:\Windows\x.sys" from a driver's ImagePath.
            /// </summary>
            private const string NtObjectManagerPrefix = @"\??\";
            private const string Win32FileNamespacePrefix = @"\\?\";
            private const string Win32UncNamespacePrefix = @"\\?\UNC\";

            /// <summary>
            /// The kernel's name for the Windows folder, for example in
            /// "\SystemRoot\System32\drivers\x.sys".
            /// </summary>
            private const string SystemRootPrefix = @"\SystemRoot\";

            /// <summary>
            /// Executable extensions after which an unquoted service path with arguments is cut
            /// when no part of it exists on disk.
            /// </summary>
            private static readonly Regex ExecutablePathWithArgumentsRegex = new Regex(@"^(.+?\.(exe|sys|dll|com|scr|bat|cmd))(\s|$)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

            #endregion

            #region Public Methods - Paths and Names

            /// <summary>
            /// Tests whether a file or a folder exists at the path. A null or empty path does not
            /// exist.
            /// </summary>
            /// <param name="fileSystemObjectPath">The path of the file or folder.</param>
            /// <returns>True if a file or folder exists there.</returns>
            public static bool FileSystemObjectExists(string fileSystemObjectPath)
            {
                if (string.IsNullOrEmpty(fileSystemObjectPath))
                    return false;

                try
                {
                    return File.Exists(fileSystemObjectPath) || Directory.Exists(fileSystemObjectPath);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Puts the path in double quotes when it contains white space and is not quoted yet,
            /// so it passes as one command line argument. For example C:\Program Files\x.exe gives
            /// "C:\Program Files\x.exe"; C:\Windows\x.exe stays as it is. A null path gives an
            /// empty string.
            /// </summary>
            /// <param name="fileSystemObjectPath">The path to quote.</param>
            /// <returns>The path, quoted if needed.</returns>
            public static string QuoteSpacedPathIfNeeded(string fileSystemObjectPath)
            {
                if (string.IsNullOrEmpty(fileSystemObjectPath))
                    return string.Empty;

                if (IsQuoted(fileSystemObjectPath))
                    return fileSystemObjectPath;

                foreach (char pathCharacter in fileSystemObjectPath)
                {
                    if (char.IsWhiteSpace(pathCharacter))
                        return "\"" + fileSystemObjectPath + "\"";
                }

                return fileSystemObjectPath;
            }

            /// <summary>
            /// Puts the path in double quotes unless it is quoted already. A null path gives two
            /// quotes ("").
            /// </summary>
            /// <param name="fileSystemObjectPath">The path to quote.</param>
            /// <returns>The quoted path.</returns>
            public static string QuotePath(string fileSystemObjectPath)
            {
                if (fileSystemObjectPath == null)
                    fileSystemObjectPath = string.Empty;

                if (IsQuoted(fileSystemObjectPath))
                    return fileSystemObjectPath;

                return "\"" + fileSystemObjectPath + "\"";
            }

            /// <summary>
            /// Joins two path parts with exactly one separator, also when the second part starts
            /// with a separator (Path.Combine would then return the second part alone). For example
            /// "\\?\GLOBALROOT\Device\HarddiskVolumeShadowCopy1" and "\Windows\x" give
            /// "\\?\GLOBALROOT\Device\HarddiskVolumeShadowCopy1\Windows\x". An empty part gives the
            /// other part.
            /// </summary>
            /// <param name="firstPath">The leading part.</param>
            /// <param name="secondPath">The trailing part.</param>
            /// <returns>The joined path.</returns>
            public static string CombinePath(string firstPath, string secondPath)
            {
                if (string.IsNullOrEmpty(firstPath))
                    return secondPath ?? string.Empty;

                if (string.IsNullOrEmpty(secondPath))
                    return firstPath;

                return firstPath.TrimEnd('\\', '/') + Path.DirectorySeparatorChar + secondPath.TrimStart('\\', '/');
            }

            /// <summary>
            /// Replaces every character Windows forbids in a file name (\ / : * ? " &lt; &gt; | and
            /// control characters) with the replacement character, for example "PC:1" and '_'
            /// give "PC_1". A null string gives an empty string.
            /// </summary>
            /// <param name="sourceString">The text to turn into a file name.</param>
            /// <param name="replacementCharacter">The character put in place of a forbidden one.</param>
            /// <returns>The cleaned text.</returns>
            public static string CleanStringFromForbiddenFSCharacters(string sourceString, char replacementCharacter)
            {
                if (string.IsNullOrEmpty(sourceString))
                    return string.Empty;

                char[] invalidFileNameCharacters = Path.GetInvalidFileNameChars();
                StringBuilder cleanString = new StringBuilder(sourceString.Length);

                foreach (char sourceCharacter in sourceString)
                {
                    bool isForbidden = char.IsControl(sourceCharacter) ||
                                       Array.IndexOf(WindowsForbiddenFileNameCharacters, sourceCharacter) >= 0 ||
                                       Array.IndexOf(invalidFileNameCharacters, sourceCharacter) >= 0;

                    cleanString.Append(isForbidden ? replacementCharacter : sourceCharacter);
                }

                return cleanString.ToString();
            }

            /// <summary>
            /// Returns the name of the folder itself (the last part of the path), for example
            /// "C:\Windows\System32" gives "System32". A drive root gives the root, for example
            /// "C:\".
            /// </summary>
            /// <param name="directoryPath">The path of the folder.</param>
            /// <returns>The folder name, or an empty string for an invalid path.</returns>
            public static string GetDirectoryName(string directoryPath)
            {
                try
                {
                    if (string.IsNullOrEmpty(directoryPath))
                        return string.Empty;

                    return new DirectoryInfo(directoryPath).Name;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return string.Empty;
                }
            }

            /// <summary>
            /// Returns the current local date and time for use in a file name, its parts joined by
            /// the separator, for example "2012_03_31_14_05_09" for "_".
            /// </summary>
            /// <param name="separator">The text placed between the date and time parts.</param>
            /// <returns>The date and time text.</returns>
            public static string GetCurrentDateTimeForFileSystemWithSeparator(string separator)
            {
                return FormatDateTimeForFileSystem(DateTime.Now, separator ?? string.Empty);
            }

            /// <summary>
            /// Returns a log file name (without extension) made of the current date and time and
            /// the current tick count, for example "2012_03_31_14_05_09_634688235091234567", so two
            /// instances started in the same second still get different files.
            /// </summary>
            /// <returns>The log file name.</returns>
            public static string GetTickedLogFileDateName()
            {
                DateTime currentDateTime = DateTime.Now;

                return FormatDateTimeForFileSystem(currentDateTime, "_") + "_" + currentDateTime.Ticks.ToString(CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Returns the path itself when nothing exists there yet, otherwise the first free
            /// name made by adding " (n)" before the extension, for example "x.reg" gives
            /// "x (2).reg" when "x.reg" exists.
            /// </summary>
            /// <param name="fileName">The wanted file name.</param>
            /// <returns>A file name that is not used yet.</returns>
            public static string MakeFileNameUniqueIfNeeded(string fileName)
            {
                if (string.IsNullOrEmpty(fileName) || !FileSystemObjectExists(fileName))
                    return fileName;

                string directoryName = Path.GetDirectoryName(fileName) ?? string.Empty;
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
                string extension = Path.GetExtension(fileName);

                for (int number = 2; number < int.MaxValue; number++)
                {
                    string candidateName = Path.Combine(directoryName, fileNameWithoutExtension + " (" + number.ToString(CultureInfo.InvariantCulture) + ")" + extension);

                    if (!FileSystemObjectExists(candidateName))
                        return candidateName;
                }

                return fileName;
            }

            /// <summary>
            /// Maps the unit mask of a volume arrival or removal message to its drive letter: bit 0
            /// is A, bit 4 (0x10) is E. With several bits set the lowest one counts; a mask without
            /// a drive bit gives '?'.
            /// </summary>
            /// <param name="unitMask">The unit mask of the volume.</param>
            /// <returns>The drive letter.</returns>
            public static char MapDriveBitMaskToLetter(int unitMask)
            {
                for (int driveIndex = 0; driveIndex < 26; driveIndex++)
                {
                    if ((unitMask & (1 << driveIndex)) != 0)
                        return (char)('A' + driveIndex);
                }

                return '?';
            }

            /// <summary>
            /// Finds a file by name the way Windows searches for a program: a full path must exist
            /// as it is; a name or relative path is looked for in the application folder, the
            /// current folder, the System folder, the Windows folder and then the folders of the
            /// PATH variable. Environment variables are expanded first, and a name without an
            /// extension is also tried with ".exe".
            /// </summary>
            /// <param name="fileName">The file name or path, for example "fltMC.exe".</param>
            /// <returns>The full path of the file, or an empty string if it is not found.</returns>
            public static string FindPathForFileName(string fileName)
            {
                try
                {
                    if (string.IsNullOrEmpty(fileName))
                        return string.Empty;

                    string expandedFileName = Environment.ExpandEnvironmentVariables(fileName.Trim().Trim('"'));

                    if (expandedFileName.Length == 0)
                        return string.Empty;

                    if (Path.IsPathRooted(expandedFileName))
                        return FindExistingFileWithExecutableExtension(expandedFileName);

                    List<string> searchFolders = new List<string>();
                    searchFolders.Add(DRStaticData.DeviceRemoverProcess.ExecutableDirectory);
                    searchFolders.Add(Environment.CurrentDirectory);
                    searchFolders.Add(DRStaticData.WindowsEnvironment.SystemDirectory);
                    if (!string.IsNullOrEmpty(DRStaticData.WindowsEnvironment.WindowsDirectory))
                        searchFolders.Add(Path.Combine(DRStaticData.WindowsEnvironment.WindowsDirectory, "System"));
                    searchFolders.Add(DRStaticData.WindowsEnvironment.WindowsDirectory);
                    searchFolders.AddRange(GetEnvironmentPathFolders());

                    foreach (string searchFolder in searchFolders)
                    {
                        if (string.IsNullOrEmpty(searchFolder))
                            continue;

                        string foundPath = FindExistingFileWithExecutableExtension(Path.Combine(searchFolder, expandedFileName));

                        if (foundPath.Length > 0)
                            return foundPath;
                    }

                    return string.Empty;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return string.Empty;
                }
            }

            /// <summary>
            /// Tests whether the file can be found in one of the folders of the PATH environment
            /// variable, that is whether it can be started by its name alone.
            /// </summary>
            /// <param name="fileName">The file name, for example "iexpress.exe".</param>
            /// <returns>True if a folder of PATH holds the file.</returns>
            public static bool IsFilePathInEnvironmentAvailable(string fileName)
            {
                try
                {
                    if (string.IsNullOrEmpty(fileName))
                        return false;

                    foreach (string pathFolder in GetEnvironmentPathFolders())
                    {
                        if (FindExistingFileWithExecutableExtension(Path.Combine(pathFolder, fileName.Trim())).Length > 0)
                            return true;
                    }

                    return false;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return false;
                }
            }

            /// <summary>
            /// Tests that the file lies directly in the given folder of this application, as a
            /// check before a database or list file is read from there: the folder must be inside
            /// the application folder, the name must be a plain file name (no folder parts, no
            /// "..") and the file must exist.
            /// </summary>
            /// <param name="applicationSubDirectory">The application folder to look in, for example the databases folder.</param>
            /// <param name="fileName">The plain file name.</param>
            /// <returns>True if the file exists in that folder.</returns>
            public static bool IsFileInDRSubDirectory(string applicationSubDirectory, string fileName)
            {
                try
                {
                    if (string.IsNullOrEmpty(applicationSubDirectory) || string.IsNullOrEmpty(fileName))
                        return false;

                    if (fileName != Path.GetFileName(fileName) || fileName == "." || fileName == "..")
                        return false;

                    string applicationDirectory = AppendDirectorySeparator(Path.GetFullPath(DRStaticData.DeviceRemoverProcess.ExecutableDirectory));
                    string subDirectory = AppendDirectorySeparator(Path.GetFullPath(applicationSubDirectory));

                    if (!subDirectory.StartsWith(applicationDirectory, StringComparison.OrdinalIgnoreCase))
                        return false;

                    return File.Exists(Path.Combine(subDirectory, fileName));
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return false;
                }
            }

            #endregion

            #region Public Methods - Windows System Paths

            /// <summary>
            /// Turns a path as the system records it for a service, driver or setup file into a
            /// normal Win32 path. Environment variables are expanded; the prefixes "\??\" and
            /// "\\?\" are removed ("\\?\UNC\server" becomes "\\server"); "\SystemRoot\" and a
            /// leading "System32\" or "SysWOW64\" are resolved against the Windows folder; a path
            /// starting with a single "\" gets the drive of the Windows folder. Quotes and
            /// arguments after the path are kept, for example "\"%ProgramFiles%\x.exe\" -k" keeps
            /// the quotes and "-k".
            /// </summary>
            /// <param name="systemFilePath">The recorded path.</param>
            /// <returns>The Win32 path, or an empty string for a null path.</returns>
            public static string FixSystemFileBinaryPath(string systemFilePath)
            {
                if (string.IsNullOrEmpty(systemFilePath))
                    return string.Empty;

                try
                {
                    string trimmedPath = systemFilePath.Trim();

                    if (trimmedPath.StartsWith("\"", StringComparison.Ordinal))
                    {
                        int closingQuote = trimmedPath.IndexOf('"', 1);

                        if (closingQuote > 0)
                        {
                            return "\"" + ResolveSystemPathPrefixes(trimmedPath.Substring(1, closingQuote - 1)) + "\"" +
                                   Environment.ExpandEnvironmentVariables(trimmedPath.Substring(closingQuote + 1));
                        }

                        return "\"" + ResolveSystemPathPrefixes(trimmedPath.Substring(1));
                    }

                    return ResolveSystemPathPrefixes(trimmedPath);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return systemFilePath;
                }
            }

            /// <summary>
            /// Turns a module or driver file name as the system reports it into a plain Win32 file
            /// path, as FixSystemFileBinaryPath does, and removes any double quotes, for example
            /// "\SystemRoot\System32\drivers\x.sys" gives "C:\Windows\System32\drivers\x.sys".
            /// </summary>
            /// <param name="filePath">The reported file name.</param>
            /// <returns>The file path, or an empty string for a null name.</returns>
            public static string FixFilePathFromIlegalStrings(string filePath)
            {
                if (string.IsNullOrEmpty(filePath))
                    return string.Empty;

                return FixSystemFileBinaryPath(filePath).Replace("\"", string.Empty).Trim();
            }

            /// <summary>
            /// Extracts the binary file of a service or driver from its ImagePath: the system path
            /// forms are resolved (FixSystemFileBinaryPath), then the arguments are removed. A
            /// quoted path gives the text inside the quotes. For an unquoted path with spaces the
            /// parts are tried like Windows does when it starts the service: the whole text, then
            /// every prefix that ends before a space (also with ".exe" added), and the first one
            /// that exists wins; if none exists, the text is cut after the first executable
            /// extension, otherwise at the first space. For example
            /// "%SystemRoot%\system32\svchost.exe -k netsvcs" gives
            /// "C:\Windows\system32\svchost.exe".
            /// </summary>
            /// <param name="serviceOrDriverImagePath">The ImagePath of the service or driver.</param>
            /// <param name="fixPathException">Set to the failure (for example an empty path), or to null on success.</param>
            /// <returns>The binary's path, or an empty string on failure. The file need not exist.</returns>
            public static string FixServiceOrDriverBinaryPath(string serviceOrDriverImagePath, ref Exception fixPathException)
            {
                fixPathException = null;

                try
                {
                    if (string.IsNullOrEmpty(serviceOrDriverImagePath) || serviceOrDriverImagePath.Trim().Length == 0)
                        throw new ArgumentException("The Service or Driver has no binary path.", "serviceOrDriverImagePath");

                    string fixedPath = FixSystemFileBinaryPath(serviceOrDriverImagePath).Trim();

                    if (fixedPath.StartsWith("\"", StringComparison.Ordinal))
                    {
                        int closingQuote = fixedPath.IndexOf('"', 1);

                        return (closingQuote > 0 ? fixedPath.Substring(1, closingQuote - 1) : fixedPath.Substring(1)).Trim();
                    }

                    if (File.Exists(fixedPath))
                        return fixedPath;

                    int spaceIndex = fixedPath.IndexOf(' ');

                    while (spaceIndex > 0)
                    {
                        string candidatePath = fixedPath.Substring(0, spaceIndex);

                        if (File.Exists(candidatePath))
                            return candidatePath;

                        if (Path.GetExtension(candidatePath).Length == 0 && File.Exists(candidatePath + ".exe"))
                            return candidatePath + ".exe";

                        spaceIndex = fixedPath.IndexOf(' ', spaceIndex + 1);
                    }

                    Match executableMatch = ExecutablePathWithArgumentsRegex.Match(fixedPath);

                    if (executableMatch.Success)
                        return executableMatch.Groups[1].Value;

                    spaceIndex = fixedPath.IndexOf(' ');

                    return spaceIndex > 0 ? fixedPath.Substring(0, spaceIndex) : fixedPath;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("\r\n" + exceptionInfo.ToString() + "\r\n");
                    fixPathException = exceptionInfo;
                    return string.Empty;
                }
            }

            #endregion

            #region Public Methods - Files and Folders

            /// <summary>
            /// Creates the folder (with any missing parent folders) if it does not exist yet.
            /// </summary>
            /// <param name="directoryPath">The folder to create.</param>
            /// <returns>True if the folder exists afterwards, false otherwise.</returns>
            public static bool CreateDirectoryOnMissing(string directoryPath)
            {
                try
                {
                    if (string.IsNullOrEmpty(directoryPath))
                        return false;

                    if (!Directory.Exists(directoryPath))
                        Directory.CreateDirectory(directoryPath);

                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return false;
                }
            }

            /// <summary>
            /// Creates a new, empty file with a unique name in the temporary folder Windows gives
            /// this user, for example "C:\Users\x\AppData\Local\Temp\tmp1A2B.tmp".
            /// </summary>
            /// <returns>The path of the new file, or null if it could not be created.</returns>
            public static string CreateTempFileInWindowsTempFolder()
            {
                try
                {
                    return Path.GetTempFileName();
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return null;
                }
            }

            /// <summary>
            /// Deletes a file, or a folder with everything in it. A read-only file has its
            /// read-only attribute cleared first. A path where nothing exists counts as deleted.
            /// </summary>
            /// <param name="fileSystemObjectPath">The file or folder to delete.</param>
            /// <returns>True if nothing exists at the path afterwards, false otherwise.</returns>
            public static bool DeleteFileSystemObject(string fileSystemObjectPath)
            {
                try
                {
                    if (string.IsNullOrEmpty(fileSystemObjectPath))
                        return false;

                    if (File.Exists(fileSystemObjectPath))
                    {
                        FileAttributes fileAttributes = File.GetAttributes(fileSystemObjectPath);

                        if ((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            File.SetAttributes(fileSystemObjectPath, fileAttributes & ~FileAttributes.ReadOnly);

                        File.Delete(fileSystemObjectPath);
                    }
                    else if (Directory.Exists(fileSystemObjectPath))
                    {
                        Directory.Delete(fileSystemObjectPath, true);
                    }

                    return !FileSystemObjectExists(fileSystemObjectPath);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return false;
                }
            }

            /// <summary>
            /// Empties a folder but keeps the folder itself: every sub folder is deleted with its
            /// content and, when deleteChildFiles is true, every file directly in the folder as
            /// well. An item that cannot be deleted (for example a file still in use) is skipped and
            /// the rest is still deleted.
            /// </summary>
            /// <param name="directoryPath">The folder to empty.</param>
            /// <param name="deleteChildFiles">True also deletes the files directly in the folder.</param>
            /// <returns>True if every item was deleted, false otherwise.</returns>
            public static bool DeleteDirectoryChildFolders(string directoryPath, bool deleteChildFiles)
            {
                try
                {
                    if (string.IsNullOrEmpty(directoryPath) || !Directory.Exists(directoryPath))
                        return false;

                    bool allDeleted = true;

                    foreach (string childDirectory in Directory.GetDirectories(directoryPath))
                    {
                        if (!DeleteFileSystemObject(childDirectory))
                            allDeleted = false;
                    }

                    if (deleteChildFiles)
                    {
                        foreach (string childFile in Directory.GetFiles(directoryPath))
                        {
                            if (!DeleteFileSystemObject(childFile))
                                allDeleted = false;
                        }
                    }

                    return allDeleted;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return false;
                }
            }

            /// <summary>
            /// Tests whether the folder (or drive) has at least one sub folder. A folder that
            /// cannot be read has none.
            /// </summary>
            /// <param name="directoryPath">The folder to look into.</param>
            /// <returns>True if a sub folder exists.</returns>
            public static bool DirectoryHasChildren(string directoryPath)
            {
                try
                {
                    if (string.IsNullOrEmpty(directoryPath))
                        return false;

                    using (IEnumerator<string> childDirectories = Directory.EnumerateDirectories(directoryPath).GetEnumerator())
                    {
                        return childDirectories.MoveNext();
                    }
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Adds up the sizes of all files in the folder and its sub folders. Files and folders
            /// that cannot be read are not counted.
            /// </summary>
            /// <param name="directoryPath">The folder to measure.</param>
            /// <returns>The total size in bytes; 0 for a missing folder.</returns>
            public static long GetDirectoryTotalSize(string directoryPath)
            {
                try
                {
                    if (string.IsNullOrEmpty(directoryPath) || !Directory.Exists(directoryPath))
                        return 0;

                    long totalSize = 0;

                    foreach (string filePath in Directory.GetFiles(directoryPath))
                        totalSize += GetFileSize(filePath);

                    foreach (string childDirectory in Directory.GetDirectories(directoryPath))
                        totalSize += GetDirectoryTotalSize(childDirectory);

                    return totalSize;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return 0;
                }
            }

            /// <summary>
            /// Returns the size of the file in bytes, or 0 when the file does not exist (for
            /// example after it was deleted) or cannot be read.
            /// </summary>
            /// <param name="filePath">The file to measure.</param>
            /// <returns>The file size in bytes.</returns>
            public static long GetFileSize(string filePath)
            {
                try
                {
                    if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                        return 0;

                    return new FileInfo(filePath).Length;
                }
                catch
                {
                    return 0;
                }
            }

            /// <summary>
            /// Detects the text encoding of a file from its byte order mark: UTF-8 (EF BB BF),
            /// UTF-32 little endian (FF FE 00 00), UTF-16 little endian (FF FE), UTF-16 big
            /// endian (FE FF) or UTF-32 big endian (00 00 FE FF). A file without a mark, or one
            /// that cannot be read, gets the default encoding.
            /// </summary>
            /// <param name="filePath">The file to examine.</param>
            /// <param name="defaultEncoding">The encoding for a file without a byte order mark.</param>
            /// <returns>The detected encoding.</returns>
            public static Encoding GetFileEncodingType(string filePath, Encoding defaultEncoding)
            {
                try
                {
                    byte[] byteOrderMark = new byte[4];
                    int bytesRead = 0;

                    using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    {
                        while (bytesRead < byteOrderMark.Length)
                        {
                            int readNow = fileStream.Read(byteOrderMark, bytesRead, byteOrderMark.Length - bytesRead);
                            if (readNow == 0)
                                break;
                            bytesRead += readNow;
                        }
                    }

                    if (bytesRead >= 3 && byteOrderMark[0] == 0xEF && byteOrderMark[1] == 0xBB && byteOrderMark[2] == 0xBF)
                        return Encoding.UTF8;

                    if (bytesRead >= 4 && byteOrderMark[0] == 0xFF && byteOrderMark[1] == 0xFE && byteOrderMark[2] == 0x00 && byteOrderMark[3] == 0x00)
                        return Encoding.UTF32;

                    if (bytesRead >= 2 && byteOrderMark[0] == 0xFF && byteOrderMark[1] == 0xFE)
                        return Encoding.Unicode;

                    if (bytesRead >= 2 && byteOrderMark[0] == 0xFE && byteOrderMark[1] == 0xFF)
                        return Encoding.BigEndianUnicode;

                    if (bytesRead >= 4 && byteOrderMark[0] == 0x00 && byteOrderMark[1] == 0x00 && byteOrderMark[2] == 0xFE && byteOrderMark[3] == 0xFF)
                        return new UTF32Encoding(true, true);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("\r\n" + exceptionInfo.ToString() + "\r\n");
                }

                return defaultEncoding ?? Encoding.Default;
            }

            /// <summary>
            /// Describes the version resource of a file. The short form is one line, for example
            /// "C:\Windows\System32\x.dll (Version: 6.1.7600.16385, Microsoft Corporation)"; the
            /// full form lists every field of the version resource.
            /// </summary>
            /// <param name="filePath">The file to describe.</param>
            /// <param name="fullVersionDetails">True for every version field, false for one line.</param>
            /// <returns>The version text; for a missing file the path with a not-found note.</returns>
            public static string GetFileVersionInformationString(string filePath, bool fullVersionDetails)
            {
                try
                {
                    if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                        return (filePath ?? string.Empty) + " (" + new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message + ")";

                    FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(filePath);

                    if (fullVersionDetails)
                        return fileVersionInfo.ToString();

                    string versionText = string.IsNullOrEmpty(fileVersionInfo.FileVersion) ? DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING : fileVersionInfo.FileVersion;

                    if (!string.IsNullOrEmpty(fileVersionInfo.CompanyName))
                        versionText += ", " + fileVersionInfo.CompanyName;

                    return filePath + " (Version: " + versionText + ")";
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return (filePath ?? string.Empty) + " (" + exceptionInfo.Message + ")";
                }
            }

            /// <summary>
            /// Writes the text to the file in the given encoding, replacing an existing file.
            /// Throws on failure.
            /// </summary>
            /// <param name="text">The text to write; null writes an empty file.</param>
            /// <param name="fileName">The file to write.</param>
            /// <param name="encoding">The text encoding; null uses the system's ANSI code page.</param>
            public static void SaveTextToFile_ThrowsException(string text, string fileName, Encoding encoding)
            {
                if (string.IsNullOrEmpty(fileName))
                    throw new ArgumentException("No file name was given to save the text to.", "fileName");

                File.WriteAllText(fileName, text ?? string.Empty, encoding ?? Encoding.Default);
            }

            /// <summary>
            /// Asks the user for a text file (the dialog shows the given title) and writes the text
            /// into it. A failure is logged and shown to the user.
            /// </summary>
            /// <param name="text">The text to save.</param>
            /// <param name="dialogTitle">The title of the save dialog.</param>
            /// <param name="savedFilePath">Set to the written file, or to an empty string if nothing was saved (also when the user cancels).</param>
            /// <returns>True if the file was written, false otherwise.</returns>
            public static bool SaveStringToFile(string text, string dialogTitle, out string savedFilePath)
            {
                savedFilePath = string.Empty;

                try
                {
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Title = dialogTitle;
                        saveFileDialog.Filter = "Text files (*.txt)|*.txt|All files|*";
                        saveFileDialog.FilterIndex = 0;
                        saveFileDialog.DefaultExt = "txt";
                        saveFileDialog.AddExtension = true;
                        saveFileDialog.OverwritePrompt = true;

                        if (saveFileDialog.ShowDialog() != DialogResult.OK)
                            return false;

                        SaveTextToFile_ThrowsException(text, saveFileDialog.FileName, Encoding.Default);

                        savedFilePath = saveFileDialog.FileName;
                        WriteMessageLog("Saving Text to file: \"" + savedFilePath + "\" ... success.");

                        return true;
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    WriteMessageLog("Saving Text to file ... failed. Reason: " + exceptionInfo.Message);
                    DRMessageBoxClass.Show("Could not save the Text to the file. Reason:\n\n" + exceptionInfo.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    savedFilePath = string.Empty;
                    return false;
                }
            }

            /// <summary>
            /// Moves the file to the Recycle Bin through the Windows shell, so it can still be
            /// restored. Errors of the shell are also shown by the shell itself.
            /// </summary>
            /// <param name="filePath">The file to move.</param>
            /// <param name="moveException">Set to the failure, or to null on success.</param>
            /// <returns>True if the file was moved, false otherwise.</returns>
            public static bool MoveFileToRecycleBin(string filePath, ref Exception moveException)
            {
                try
                {
                    if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                        throw new FileNotFoundException(new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message, filePath);

                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(filePath,
                                                                     Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                                                                     Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);

                    moveException = null;
                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    moveException = exceptionInfo;
                    return false;
                }
            }

            #endregion

            #region Public Methods - Volumes

            /// <summary>
            /// Tests whether the volume of the path exists and its root can be accessed, for
            /// example "E:\" of a USB stick that is plugged in. An empty card reader or a drive
            /// letter without a volume is not available.
            /// </summary>
            /// <param name="volumePath">A path on the volume, or its root.</param>
            /// <returns>True if the volume is available.</returns>
            public static bool IsVolumeAvailable(string volumePath)
            {
                try
                {
                    string volumeRoot = GetVolumeRoot(volumePath);

                    if (volumeRoot.Length == 0)
                        return false;

                    DriveInfo driveInfo = new DriveInfo(volumeRoot);

                    return driveInfo.DriveType != DriveType.NoRootDirectory && Directory.Exists(volumeRoot);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Tests whether the volume of the path is ready to be read, for example a drive with
            /// a medium inserted.
            /// </summary>
            /// <param name="volumePath">A path on the volume, or its root.</param>
            /// <returns>True if the volume is ready.</returns>
            public static bool IsVolumeReady(string volumePath)
            {
                try
                {
                    string volumeRoot = GetVolumeRoot(volumePath);

                    if (volumeRoot.Length == 0)
                        return false;

                    return new DriveInfo(volumeRoot).IsReady;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Tests whether the file or folder lies on a volume formatted with NTFS (which allows
            /// file compression).
            /// </summary>
            /// <param name="fileSystemObjectPath">A path on the volume.</param>
            /// <returns>True for an NTFS volume, false otherwise or for an invalid path.</returns>
            public static bool IsFileSystemObjectNTFS(string fileSystemObjectPath)
            {
                try
                {
                    string volumeRoot = GetVolumeRoot(fileSystemObjectPath);

                    if (volumeRoot.Length == 0)
                        return false;

                    return string.Equals(new DriveInfo(volumeRoot).DriveFormat, "NTFS", StringComparison.OrdinalIgnoreCase);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return false;
                }
            }

            /// <summary>
            /// Tests whether files can be created in the folder by creating a temporary file there
            /// (it is deleted again at once). A write-protected medium or a folder without write
            /// permission gives False; a missing folder or any other failure gives Unknown.
            /// </summary>
            /// <param name="directoryPath">The folder to test.</param>
            /// <returns>True, False or Unknown.</returns>
            public static DRDataStructures.TriStateResult IsFolderWritable(string directoryPath)
            {
                try
                {
                    if (string.IsNullOrEmpty(directoryPath) || !Directory.Exists(directoryPath))
                        return DRDataStructures.TriStateResult.Unknown;

                    string probeFile = Path.Combine(directoryPath, "~DR" + Guid.NewGuid().ToString("N") + ".tmp");

                    using (FileStream probeStream = new FileStream(probeFile, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                    {
                        probeStream.WriteByte(0);
                    }

                    return DRDataStructures.TriStateResult.True;
                }
                catch (UnauthorizedAccessException)
                {
                    return DRDataStructures.TriStateResult.False;
                }
                catch (IOException)
                {
                    // For example "The media is write protected".
                    return DRDataStructures.TriStateResult.False;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return DRDataStructures.TriStateResult.Unknown;
                }
            }

            /// <summary>
            /// Tests whether the path lies on the volume that holds the Windows folder. Unknown
            /// when the path or the Windows folder cannot be resolved.
            /// </summary>
            /// <param name="fileSystemObjectPath">The path to test.</param>
            /// <returns>True, False or Unknown.</returns>
            public static DRDataStructures.TriStateResult IsPathDriveVolumeOnSystemPartition(string fileSystemObjectPath)
            {
                try
                {
                    string pathRoot = GetVolumeRoot(fileSystemObjectPath);
                    string systemRoot = GetVolumeRoot(DRStaticData.WindowsEnvironment.WindowsDirectory);

                    if (pathRoot.Length == 0 || systemRoot.Length == 0)
                        return DRDataStructures.TriStateResult.Unknown;

                    return string.Equals(pathRoot, systemRoot, StringComparison.OrdinalIgnoreCase)
                        ? DRDataStructures.TriStateResult.True
                        : DRDataStructures.TriStateResult.False;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return DRDataStructures.TriStateResult.Unknown;
                }
            }

            #endregion

            #region Public Methods - User Interface

            /// <summary>
            /// Lets the user choose a folder and copies the file into it (an existing name is not
            /// overwritten). The result is logged and shown, worded with the given verb, for
            /// example "copied" or "backed-up". Cancelling the folder choice does nothing.
            /// </summary>
            /// <param name="ownerForm">The form that owns the dialogs.</param>
            /// <param name="fileName">The file to copy.</param>
            /// <param name="operationVerb">The past participle that names the operation in the messages.</param>
            /// <returns>True if the file was copied, false otherwise.</returns>
            public static bool BackupFileToFolder(Form ownerForm, string fileName, string operationVerb)
            {
                string destinationFolder = string.Empty;
                DialogResult dialogCloseResult = DialogResult.None;
                Exception copyError = null;
                string messageCaption = GetMessageCaption(ownerForm);

                try
                {
                    WriteMessageLog("File \"" + fileName + "\" is going to be " + operationVerb + " ...");

                    if (DRFileSystemOperationsClass.CopyFileWithDestinationFolderRequest(ownerForm, fileName, ref destinationFolder, out dialogCloseResult, ref copyError))
                    {
                        WriteMessageLog("File \"" + fileName + "\" has been " + operationVerb + " to \"" + destinationFolder + "\" ... success.");
                        DRMessageBoxClass.Show(ownerForm, "The File:\n\n\"" + fileName + "\"\n\nhas been successfully " + operationVerb + " to the folder:\n\n\"" + destinationFolder + "\"", messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return true;
                    }

                    if (IsUserCancellation(copyError))
                    {
                        WriteMessageLog("File \"" + fileName + "\" has not been " + operationVerb + ". Reason: " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                        return false;
                    }

                    throw copyError ?? new Win32Exception();
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    WriteMessageLog("File \"" + fileName + "\" could not be " + operationVerb + ". Reason: " + exceptionInfo.Message);
                    DRMessageBoxClass.Show(ownerForm, "The File:\n\n\"" + fileName + "\"\n\ncould not be " + operationVerb + ". Reason:\n\n" + exceptionInfo.Message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return false;
                }
            }

            /// <summary>
            /// Shows the properties of the file (size, dates, attributes) in the application's
            /// property dialog. Attributes and dates changed there are written to the file, as in
            /// the properties dialog of the shell.
            /// </summary>
            /// <param name="ownerForm">The form that owns the dialog.</param>
            /// <param name="filePath">The file to show.</param>
            /// <returns>True if the dialog was shown, false otherwise.</returns>
            public static bool ShowFilePropertiesDialog(Form ownerForm, string filePath)
            {
                DRObjectPropertyEditorForm propertiesForm = null;

                try
                {
                    if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                        throw new FileNotFoundException(new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message, filePath);

                    FileInfo fileInfo = new FileInfo(filePath);
                    Bitmap fileBitmap = null;

                    try
                    {
                        using (Icon fileIcon = Icon.ExtractAssociatedIcon(fileInfo.FullName))
                        {
                            if (fileIcon != null)
                                fileBitmap = fileIcon.ToBitmap();
                        }
                    }
                    catch
                    {
                        // Without an icon the dialog uses the standard application icon.
                    }

                    propertiesForm = new DRObjectPropertyEditorForm(ownerForm, fileInfo.Name, fileInfo.FullName, fileBitmap);
                    propertiesForm.SelectedObject = fileInfo;
                    propertiesForm.ShowPropertyDialogModal(ownerForm);

                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    WriteMessageLog("Showing the File Properties for \"" + filePath + "\" failed. Reason: " + exceptionInfo.Message);
                    DRMessageBoxClass.Show(ownerForm, "Could not show the File Properties for:\n\n\"" + filePath + "\"\n\nReason: " + exceptionInfo.Message, GetMessageCaption(ownerForm), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return false;
                }
                finally
                {
                    if (propertiesForm != null)
                        propertiesForm.Dispose();
                }
            }

            /// <summary>
            /// Shows the certificate of the Authenticode signature embedded in the file in the
            /// system's certificate dialog.
            /// </summary>
            /// <param name="fileName">The signed file.</param>
            /// <param name="ownerWindowHandle">The window that owns the dialog.</param>
            /// <param name="displayException">Set to the failure, or to null on success. A file without a signature gives a CryptographicException.</param>
            /// <returns>True if the dialog was shown, false otherwise.</returns>
            public static bool ShowBinaryImageCertificateDialogFromFile(string fileName, IntPtr ownerWindowHandle, ref Exception displayException)
            {
                try
                {
                    if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                        throw new FileNotFoundException(new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message, fileName);

                    X509Certificate signerCertificate = X509Certificate.CreateFromSignedFile(fileName);

                    using (X509Certificate2 displayCertificate = new X509Certificate2(signerCertificate))
                    {
                        X509Certificate2UI.DisplayCertificate(displayCertificate, ownerWindowHandle);
                    }

                    displayException = null;
                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("\r\n" + exceptionInfo.ToString() + "\r\n");
                    displayException = exceptionInfo;
                    return false;
                }
            }

            /// <summary>
            /// Lets the user choose a file and reports whether Windows protects it (Windows
            /// Resource Protection, earlier System File Protection).
            /// </summary>
            /// <param name="ownerForm">The form that owns the dialogs.</param>
            public static void CheckFileProtectionStatusByOperatingSystem(Form ownerForm)
            {
                string messageCaption = GetMessageCaption(ownerForm);

                try
                {
                    using (OpenFileDialog openFileDialog = new OpenFileDialog())
                    {
                        openFileDialog.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select the file to check its Protection State ...";
                        openFileDialog.Filter = "All files|*";
                        openFileDialog.FilterIndex = 0;
                        openFileDialog.CheckFileExists = true;

                        if (openFileDialog.ShowDialog(ownerForm) != DialogResult.OK)
                            return;

                        string selectedFile = openFileDialog.FileName;

                        WriteMessageLog("Checking the Protection State of the file \"" + selectedFile + "\" ...");

                        bool isProtected = DRWin32API.WindowsResourceProtectionAPI.SfcIsFileProtected(IntPtr.Zero, selectedFile);

                        string protectionState = "The file:\n\n\"" + selectedFile + "\"\n\nis " + (isProtected ? string.Empty : "NOT ") + "protected by the Operating System.";

                        WriteMessageLog("Checking the Protection State of the file \"" + selectedFile + "\" ... success. Protected: " + isProtected.ToString());
                        DRMessageBoxClass.Show(ownerForm, protectionState, messageCaption, MessageBoxButtons.OK, isProtected ? MessageBoxIcon.Exclamation : MessageBoxIcon.Information);
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    WriteMessageLog("Checking the File Protection State failed. Reason: " + exceptionInfo.Message);
                    DRMessageBoxClass.Show(ownerForm, "Could not check the File Protection State. Reason:\n\n" + exceptionInfo.Message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            /// <summary>
            /// Shows the details of the file (size, dates, version, company), asks the user to
            /// confirm and then has Windows delete the file at the next system start
            /// (MoveFileEx with MOVEFILE_DELAY_UNTIL_REBOOT). On success the application records
            /// that the system must be restarted.
            /// </summary>
            /// <param name="ownerForm">The form that owns the dialogs.</param>
            /// <param name="filePath">The file to delete at the next start.</param>
            /// <returns>True if the file was marked, false if the user declined or on failure.</returns>
            public static bool MarkFileDeleteOnSystemBootWithFileDetails(Form ownerForm, string filePath)
            {
                string messageCaption = GetMessageCaption(ownerForm);

                try
                {
                    if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                        throw new FileNotFoundException(new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message, filePath);

                    string fileDetails = GetFileDetailsText(filePath);

                    if (DRMessageBoxClass.Show(ownerForm, "Do you really want to mark the following file for deletion on the next System Boot?\n\n" + fileDetails,
                                               messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return false;
                    }

                    WriteMessageLog("Marking file \"" + filePath + "\" for deletion on System Boot ...");

                    if (!DRWin32API.Kernel32API.MoveFileEx(filePath, null, DRWin32API.MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT))
                        throw new Win32Exception();

                    DRStaticData.DeviceRemoverEnvironment.GlobalApplicationFlags |= DRDataStructures.ApplicationGlobalFlags.DR_OPERATING_SYSTEM_MUST_BE_RESTARTED;

                    WriteMessageLog("Marking file \"" + filePath + "\" for deletion on System Boot ... success.");
                    DRMessageBoxClass.Show(ownerForm, "The file:\n\n\"" + filePath + "\"\n\nwill be deleted on the next System Boot.", messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    WriteMessageLog("Marking file \"" + filePath + "\" for deletion on System Boot ... failed. Reason: " + exceptionInfo.Message);
                    DRMessageBoxClass.Show(ownerForm, "Could not mark the file:\n\n\"" + filePath + "\"\n\nfor deletion on System Boot. Reason:\n\n" + exceptionInfo.Message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return false;
                }
            }

            /// <summary>
            /// Lets the user choose a file and marks it for deletion at the next system start (see
            /// MarkFileDeleteOnSystemBootWithFileDetails).
            /// </summary>
            /// <param name="ownerForm">The form that owns the dialogs.</param>
            /// <returns>True if a file was marked, false otherwise.</returns>
            public static bool MarkFileDeleteOnSystemBootWithFileDetailsPromptForFilePath(Form ownerForm)
            {
                try
                {
                    using (OpenFileDialog openFileDialog = new OpenFileDialog())
                    {
                        openFileDialog.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select the file to delete on the next System Boot ...";
                        openFileDialog.Filter = "All files|*";
                        openFileDialog.FilterIndex = 0;
                        openFileDialog.CheckFileExists = true;

                        if (openFileDialog.ShowDialog(ownerForm) != DialogResult.OK)
                            return false;

                        return MarkFileDeleteOnSystemBootWithFileDetails(ownerForm, openFileDialog.FileName);
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    WriteMessageLog("Marking a file for deletion on System Boot failed. Reason: " + exceptionInfo.Message);
                    DRMessageBoxClass.Show(ownerForm, "Could not mark the file for deletion on System Boot. Reason:\n\n" + exceptionInfo.Message, GetMessageCaption(ownerForm), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return false;
                }
            }

            /// <summary>
            /// Copies a file that is locked by the system or another process (for example a
            /// registry hive) through a Volume Shadow Copy: the user chooses the file and the
            /// destination, a snapshot of the file's volume is taken, the file is copied from the
            /// snapshot and the snapshot is deleted again.
            /// </summary>
            /// <param name="ownerForm">The form that owns the dialogs.</param>
            /// <param name="reportResultToUser">True shows the result (success or failure) in a message box; the log always gets it.</param>
            /// <param name="copyException">Set to the failure, or to null on success or when the user cancels.</param>
            /// <returns>True if the file was copied, false otherwise.</returns>
            public static bool CopyLockedFileSystemObjectWithUI(Form ownerForm, bool reportResultToUser, ref Exception copyException)
            {
                string messageCaption = GetMessageCaption(ownerForm);
                string sourceFile = string.Empty;
                string destinationFile = string.Empty;
                Cursor previousCursor = Cursor.Current;

                copyException = null;

                try
                {
                    using (OpenFileDialog openFileDialog = new OpenFileDialog())
                    {
                        openFileDialog.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select the locked file to copy ...";
                        openFileDialog.Filter = "All files|*";
                        openFileDialog.FilterIndex = 0;
                        openFileDialog.CheckFileExists = true;

                        if (openFileDialog.ShowDialog(ownerForm) != DialogResult.OK)
                            return false;

                        sourceFile = openFileDialog.FileName;
                    }

                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select where to place the copy of \"" + Path.GetFileName(sourceFile) + "\" ...";
                        saveFileDialog.Filter = "All files|*";
                        saveFileDialog.FilterIndex = 0;
                        saveFileDialog.FileName = Path.GetFileName(sourceFile);
                        saveFileDialog.OverwritePrompt = true;

                        if (saveFileDialog.ShowDialog(ownerForm) != DialogResult.OK)
                            return false;

                        destinationFile = saveFileDialog.FileName;
                    }

                    string volumeRoot = GetVolumeRoot(sourceFile);

                    if (volumeRoot.Length == 0)
                        throw new Win32Exception(15);

                    // The snapshot is addressed by its device object, so the source is given
                    // relative to the volume root, for example "\Windows\System32\config\SAM".
                    string volumeRelativeSource = Path.DirectorySeparatorChar + Path.GetFullPath(sourceFile).Substring(volumeRoot.Length).TrimStart('\\', '/');

                    Cursor.Current = Cursors.WaitCursor;
                    WriteMessageLog("Copying locked file \"" + sourceFile + "\" to \"" + destinationFile + "\" using a Volume Shadow Copy of \"" + volumeRoot + "\", please wait ...");

                    using (DRVSSVolmeShadowCopyClass volumeShadowCopy = new DRVSSVolmeShadowCopyClass())
                    {
                        if (!volumeShadowCopy.IsVolumeShadowCopySupported)
                            throw new Exception("Volume Shadow Copy is not supported on this System. Details: " + new Win32Exception(120).Message);

                        if (!volumeShadowCopy.InitializeVolumeShadowCopyInterface())
                            throw volumeShadowCopy.LastException ?? new Win32Exception();

                        try
                        {
                            if (!volumeShadowCopy.DoSnapShotVolume(volumeRoot))
                                throw volumeShadowCopy.LastException ?? new Win32Exception();

                            if (!volumeShadowCopy.CopyFile(volumeRelativeSource, destinationFile))
                                throw volumeShadowCopy.LastException ?? new Win32Exception();
                        }
                        finally
                        {
                            volumeShadowCopy.CleanupSnapshots();
                        }
                    }

                    Cursor.Current = previousCursor;
                    WriteMessageLog("Copying locked file \"" + sourceFile + "\" to \"" + destinationFile + "\" ... success.");

                    if (reportResultToUser)
                        DRMessageBoxClass.Show(ownerForm, "The file:\n\n\"" + sourceFile + "\"\n\nhas been successfully copied to:\n\n\"" + destinationFile + "\"", messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    Cursor.Current = previousCursor;
                    copyException = exceptionInfo;

                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    WriteMessageLog("Copying locked file \"" + sourceFile + "\" ... failed. Reason: " + exceptionInfo.Message);

                    if (reportResultToUser)
                        DRMessageBoxClass.Show(ownerForm, "Could not copy the locked file:\n\n\"" + sourceFile + "\"\n\nReason:\n\n" + exceptionInfo.Message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return false;
                }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// True if the text starts and ends with a double quote.
            /// </summary>
            private static bool IsQuoted(string text)
            {
                return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"';
            }

            /// <summary>
            /// Formats a point in time as year, month, day, hour, minute and second joined by the
            /// separator.
            /// </summary>
            private static string FormatDateTimeForFileSystem(DateTime dateTime, string separator)
            {
                return dateTime.ToString("yyyy", CultureInfo.InvariantCulture) + separator +
                       dateTime.ToString("MM", CultureInfo.InvariantCulture) + separator +
                       dateTime.ToString("dd", CultureInfo.InvariantCulture) + separator +
                       dateTime.ToString("HH", CultureInfo.InvariantCulture) + separator +
                       dateTime.ToString("mm", CultureInfo.InvariantCulture) + separator +
                       dateTime.ToString("ss", CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Resolves the native and kernel forms of a single Windows path (no quotes, no
            /// arguments handled) as described at FixSystemFileBinaryPath.
            /// </summary>
            private static string ResolveSystemPathPrefixes(string systemPath)
            {
                string resolvedPath = Environment.ExpandEnvironmentVariables(systemPath.Trim());

                if (resolvedPath.StartsWith(NtObjectManagerPrefix, StringComparison.Ordinal))
                    resolvedPath = resolvedPath.Substring(NtObjectManagerPrefix.Length);
                else if (resolvedPath.StartsWith(Win32UncNamespacePrefix, StringComparison.OrdinalIgnoreCase))
                    resolvedPath = @"\\" + resolvedPath.Substring(Win32UncNamespacePrefix.Length);
                else if (resolvedPath.StartsWith(Win32FileNamespacePrefix, StringComparison.Ordinal))
                    resolvedPath = resolvedPath.Substring(Win32FileNamespacePrefix.Length);

                string windowsDirectory = DRStaticData.WindowsEnvironment.WindowsDirectory;

                if (string.IsNullOrEmpty(windowsDirectory))
                    return resolvedPath;

                if (resolvedPath.StartsWith(SystemRootPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    resolvedPath = windowsDirectory + resolvedPath.Substring(SystemRootPrefix.Length - 1);
                }
                else if (resolvedPath.StartsWith(@"System32\", StringComparison.OrdinalIgnoreCase) ||
                         resolvedPath.StartsWith(@"SysWOW64\", StringComparison.OrdinalIgnoreCase))
                {
                    resolvedPath = Path.Combine(windowsDirectory, resolvedPath);
                }
                else if (resolvedPath.Length > 1 && resolvedPath[0] == '\\' && resolvedPath[1] != '\\')
                {
                    // Rooted on the current drive, for example "\WINDOWS\system32\x.sys"; the
                    // drive of the Windows folder is meant.
                    string systemDriveRoot = Path.GetPathRoot(windowsDirectory);

                    if (!string.IsNullOrEmpty(systemDriveRoot))
                        resolvedPath = systemDriveRoot.TrimEnd('\\', '/') + resolvedPath;
                }

                return resolvedPath;
            }

            /// <summary>
            /// Returns the full path of the file if it exists, also trying ".exe" for a name
            /// without an extension; otherwise an empty string.
            /// </summary>
            private static string FindExistingFileWithExecutableExtension(string filePath)
            {
                if (File.Exists(filePath))
                    return Path.GetFullPath(filePath);

                if (Path.GetExtension(filePath).Length == 0 && File.Exists(filePath + ".exe"))
                    return Path.GetFullPath(filePath + ".exe");

                return string.Empty;
            }

            /// <summary>
            /// Returns the folders listed in the PATH environment variable, with their variables
            /// expanded and quotes removed.
            /// </summary>
            private static List<string> GetEnvironmentPathFolders()
            {
                List<string> pathFolders = new List<string>();
                string environmentPath = Environment.GetEnvironmentVariable("PATH");

                if (string.IsNullOrEmpty(environmentPath))
                    return pathFolders;

                foreach (string pathEntry in environmentPath.Split(Path.PathSeparator))
                {
                    string pathFolder = Environment.ExpandEnvironmentVariables(pathEntry.Trim().Trim('"'));

                    if (pathFolder.Length > 0 && !pathFolders.Contains(pathFolder))
                        pathFolders.Add(pathFolder);
                }

                return pathFolders;
            }

            /// <summary>
            /// Returns the path with exactly one directory separator at its end.
            /// </summary>
            private static string AppendDirectorySeparator(string directoryPath)
            {
                return directoryPath.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            }

            /// <summary>
            /// Returns the root of the volume the path lies on, for example "C:\" for
            /// "C:\Windows", or an empty string for an empty or invalid path.
            /// </summary>
            private static string GetVolumeRoot(string fileSystemObjectPath)
            {
                if (string.IsNullOrEmpty(fileSystemObjectPath) || fileSystemObjectPath.Trim().Length == 0)
                    return string.Empty;

                return Path.GetPathRoot(Path.GetFullPath(fileSystemObjectPath.Trim())) ?? string.Empty;
            }

            /// <summary>
            /// True if the copy error says the user cancelled: the folder dialog gives a
            /// Win32Exception with code 0, the shell copy an OperationCanceledException.
            /// </summary>
            private static bool IsUserCancellation(Exception copyError)
            {
                if (copyError is OperationCanceledException)
                    return true;

                Win32Exception win32Error = copyError as Win32Exception;

                return win32Error != null && win32Error.NativeErrorCode == 0;
            }

            /// <summary>
            /// Lists the details of a file for a confirmation: path, size, dates and the main
            /// fields of its version resource.
            /// </summary>
            private static string GetFileDetailsText(string filePath)
            {
                FileInfo fileInfo = new FileInfo(filePath);
                StringBuilder fileDetails = new StringBuilder();

                fileDetails.Append("File: \"" + fileInfo.FullName + "\"\n");
                fileDetails.Append("Size: " + fileInfo.Length.ToString("N0", CultureInfo.CurrentCulture) + " Bytes\n");
                fileDetails.Append("Created: " + fileInfo.CreationTime.ToString(CultureInfo.CurrentCulture) + "\n");
                fileDetails.Append("Last Modified: " + fileInfo.LastWriteTime.ToString(CultureInfo.CurrentCulture) + "\n");
                fileDetails.Append("Attributes: " + fileInfo.Attributes.ToString() + "\n");

                try
                {
                    FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(fileInfo.FullName);

                    if (!string.IsNullOrEmpty(fileVersionInfo.FileDescription))
                        fileDetails.Append("Description: " + fileVersionInfo.FileDescription + "\n");
                    if (!string.IsNullOrEmpty(fileVersionInfo.FileVersion))
                        fileDetails.Append("Version: " + fileVersionInfo.FileVersion + "\n");
                    if (!string.IsNullOrEmpty(fileVersionInfo.CompanyName))
                        fileDetails.Append("Company: " + fileVersionInfo.CompanyName + "\n");
                }
                catch
                {
                    // A file without a readable version resource is described without it.
                }

                return fileDetails.ToString();
            }

            /// <summary>
            /// The caption for message boxes: the owner form's title, or the application name.
            /// </summary>
            private static string GetMessageCaption(Form ownerForm)
            {
                if (ownerForm != null && !string.IsNullOrEmpty(ownerForm.Text))
                    return ownerForm.Text;

                return DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;
            }

            /// <summary>
            /// Writes a line to the main form's message log once the main form exists.
            /// </summary>
            private static void WriteMessageLog(string message)
            {
                if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm != null)
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(message);
            }

            #endregion
        }
    }
}
