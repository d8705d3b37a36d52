/*
 * Static helpers that set file attributes, read whole files, byte ranges or lines, move, copy and
 * compress files, and copy a file to a folder the user picks. A nested DRFileStream wrapper writes
 * and reads text through one open FileStream. The read helpers open with FileShare.ReadWrite, so
 * files that other processes hold open for writing can still be read. Most helpers call
 * Application.DoEvents between steps so the Windows Forms message loop keeps running during long
 * operations. Instead of throwing, they return a Boolean and report failure through a ref or out
 * Exception; the move helpers report it only through false.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Text;
using System.Threading;

using System.Windows.Forms;
using System.ComponentModel;

using Microsoft.Win32;
using Microsoft.VisualBasic.FileIO;


using System.Runtime.InteropServices;

using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRWin32API;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRDataStructures;



namespace DeviceRemover.Classes
{

    internal sealed class DRFileSystemOperationsClass
    {

        #region File Operations

        /// <summary>
        /// Reads the current attributes and ORs in the requested ones, so attributes can only be
        /// added: with ReadOnly (1) already set, asking for Hidden (2) writes 3. When the native
        /// call returns false, the error is a Win32Exception built from the last Win32 error code.
        /// Managed exceptions are written to the debugger output and returned in attributeError.
        /// </summary>
        public static Boolean SetFileAttributes(String fileName, FileAttributes destinationFileAttributes,
                                                 ref Exception attributeError)
        {
            try
            {
                UInt32 newAttributesMask = Kernel32API.GetFileAttributes(fileName);
                newAttributesMask = newAttributesMask | (UInt32)destinationFileAttributes;

                Boolean bResult = Kernel32API.SetFileAttributes(fileName, newAttributesMask);
                if (bResult == true)
                {
                    attributeError = null;
                    return true;
                }
                else
                {
                    attributeError = new Win32Exception();
                    return false;
                }

            }
            catch (Exception error)
            {
                DebuggingOperations.OutputDebugStringError("\n" + error.ToString() + "\n");
                attributeError = error;
                return false;
            }
        }

        /// <summary>
        /// Reads line by line and rebuilds the text with AppendLine. Every line ending becomes
        /// Environment.NewLine, and a file whose last line has no terminator still gets one. The
        /// reader decodes with sourceEncoding unless the file starts with a byte order mark.
        /// </summary>
        public static Boolean ReadTextFileNonInvasive(String fileName, Encoding sourceEncoding,
                                                         out String textFileContent, out Int64 readTextLinesCount,
                                                         ref Exception readError)
        {

            Int64 readLines = 0;
            StringBuilder readText = new StringBuilder();


            String line;

            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fs, sourceEncoding))
                    {
                        // Capacity is only a hint sized in bytes; the decoded character count can
                        // differ, and StringBuilder grows as needed.
                        readText.Capacity = (Int32)fs.Length;
                        while ((line = sr.ReadLine()) != null)
                        {
                            readText.AppendLine(line);
                            readLines++;
                            // Pumps the message loop after every line, which keeps a form
                            // responsive during a large read but lets other UI handlers run in
                            // between.
                            Application.DoEvents();
                        }
                    }

                }

                // An empty file gives an empty string and a count of 0; any non-empty result ends
                // with Environment.NewLine.
                textFileContent = readText.ToString();
                readError = null;
                readTextLinesCount = readLines;

                return true;

            }
            catch (Exception error)
            {
                readError = error;
                readTextLinesCount = 0;
                textFileContent = String.Empty;
                return false;
            }
        }

        /// <summary>
        /// Reads all bytes through ReadFileNonInvasive and decodes them in one call with
        /// sourceEncoding. Unlike the line-based overload, line endings are kept exactly as stored.
        /// There is no byte order mark detection, so decoding follows sourceEncoding alone.
        /// </summary>
        public static Boolean ReadTextFileNonInvasive(String fileName, Encoding sourceEncoding,
                                                        out String textFileContent, ref Exception readError)
        {


            Byte[] fileBytes = null;
            Exception readBytesError = null;

            try
            {

                if (ReadFileNonInvasive(fileName, out fileBytes, ref readBytesError) == false)
                {
                    // Rethrowing the helper's exception sends it through the catch below, so
                    // readError receives the original failure.
                    throw readBytesError;
                }

                Application.DoEvents();

                textFileContent = sourceEncoding.GetString(fileBytes);
                readError = null;

                return true;
            }
            catch (Exception error)
            {
                readError = error;
                textFileContent = String.Empty;

                return false;
            }
        }

        /// <summary>
        /// Loads the whole file into a buffer sized from its length; an empty file yields an empty
        /// array and true. On failure fileBytes is null.
        /// </summary>
        public static Boolean ReadFileNonInvasive(String fileName, out Byte[] fileBytes, ref Exception readError)
        {
            Byte[] readData = null;

            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    readData = new Byte[fs.Length];

                    fs.Read(readData, 0, readData.Length);

                    Application.DoEvents();

                    fileBytes = readData;
                    readError = null;
                    return true;

                }
            }
            catch (Exception error)
            {
                readError = error;
                fileBytes = null;
                return false;
            }
        }

        /// <summary>
        /// Reads bytesToReadLength bytes starting at startOffset, counted from the beginning of the
        /// file. The buffer always has the requested size, so if fewer bytes remain the tail stays
        /// zero. A 10-byte file read from offset 8 with length 4 yields bytes 8 and 9 followed by
        /// two zero bytes. A negative length or offset throws and gives false.
        /// </summary>
        public static Boolean ReadFileNonInvasive(String fileName, Int32 bytesToReadLength, Int32 startOffset,
                                                     out Byte[] fileBytes, ref Exception readError)
        {
            Byte[] readData = null;

            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    readData = new Byte[bytesToReadLength];

                    fs.Seek(startOffset, SeekOrigin.Begin);
                    fs.Read(readData, 0, bytesToReadLength);

                    Application.DoEvents();

                    fileBytes = readData;
                    readError = null;
                    return true;

                }
            }
            catch (Exception error)
            {
                readError = error;
                fileBytes = null;
                return false;
            }
        }

        /// <summary>
        /// Same as the offset overload, with the read starting at byte 0.
        /// </summary>
        public static Boolean ReadFileNonInvasive(String fileName, Int32 bytesToReadLength,
                                                     out Byte[] fileBytes, ref Exception readError)
        {
            Byte[] readData = null;

            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    readData = new Byte[bytesToReadLength];

                    fs.Read(readData, 0, bytesToReadLength);

                    Application.DoEvents();

                    fileBytes = readData;
                    readError = null;
                    return true;

                }
            }
            catch (Exception error)
            {
                readError = error;
                fileBytes = null;
                return false;
            }
        }

        /// <summary>
        /// Returns the lines without their terminators. The reader uses its default UTF-8 decoding
        /// with byte order mark detection, and an empty file yields an empty array.
        /// </summary>
        public static Boolean ReadTextFileLinesNonInvasive(String fileName, out String[] readFileLines,
                                                               ref Exception readError)
        {
            List<String> linesList = new List<String>();

            try
            {

                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        while (!sr.EndOfStream)
                        {
                            linesList.Add(sr.ReadLine());

                            Application.DoEvents();
                        }

                        readError = null;
                        readFileLines = linesList.ToArray();
                        return true;
                    }
                }
            }
            catch (Exception error)
            {
                readError = error;
                readFileLines = null;
                return false;
            }

        }

        /// <summary>
        /// Drops every line that begins with skipStartsWith, compared case-insensitively under the
        /// invariant culture. With a prefix of #, the lines "# note" and "#X" are dropped, while a
        /// line with a space before the # is kept. An empty prefix matches every line, so the
        /// result is empty.
        /// </summary>
        public static Boolean ReadTextFileLinesNonInvasive(String fileName, String skipStartsWith,
                                                              out String[] readFileLines, ref Exception readError)
        {
            List<String> linesList = new List<String>();

            try
            {

                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        while (!sr.EndOfStream)
                        {
                            String readLine = sr.ReadLine();

                            // A null prefix throws here, and the method returns false.
                            if (!readLine.StartsWith(skipStartsWith, StringComparison.InvariantCultureIgnoreCase))
                            {
                                linesList.Add(readLine);
                            }
                            Application.DoEvents();
                        }

                        readError = null;
                        readFileLines = linesList.ToArray();
                        return true;
                    }
                }
            }
            catch (Exception error)
            {
                readError = error;
                readFileLines = null;
                return false;
            }

        }

        // Here we'll use native Kernel32 method
        public static Boolean MoveFileNative(String sourceFile, String destinationFile)
        {
            // Returns the native result directly, so a false return carries no error detail; any
            // managed exception from the call also becomes false.
            try
            {
                return Kernel32API.MoveFile(sourceFile, destinationFile);
            }
            catch
            {
                return false;
            }
        }

        public static Boolean MoveFile(String sourceFile, String destinationFile)
        {
            try
            {
                // File.Move throws when the destination already exists; every exception becomes a
                // false return with no error detail.
                File.Move(sourceFile, destinationFile);
                Application.DoEvents();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the entire source into memory and writes it to the destination in one call, so
        /// memory use equals the file size. The destination is opened with fileCopyMode and no
        /// sharing. FileMode.Append allows only write access, so that mode gets FileAccess.Write
        /// and all others get ReadWrite. On success bytesCopied is the byte count, and copyError
        /// holds a Win32Exception made from the last Win32 error rather than null.
        /// </summary>
        public static Boolean CopyFile(String sourceFile, String destinationFile, FileMode fileCopyMode,
                                          ref Int64 bytesCopied, ref Exception copyError)
        {
            FileStream destStream = null;
            FileStream sourceStream = null;

            try
            {
                using (sourceStream = File.Open(sourceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    if (sourceStream != null)
                    {
                        using (destStream = File.Open(destinationFile, fileCopyMode,
                                                      fileCopyMode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite,
                                                      FileShare.None))
                        {
                            if (destStream != null)
                            {
                                Byte[] readBytes = new Byte[sourceStream.Length];
                                sourceStream.Read(readBytes, 0, (Int32)sourceStream.Length);

                                // The source is closed before writing; the enclosing using blocks
                                // later dispose streams that are already closed, which FileStream
                                // allows.
                                sourceStream.Close();

                                destStream.Write(readBytes, 0, readBytes.Length);
                                destStream.Flush();
                                destStream.Close();

                                copyError = new Win32Exception();
                                bytesCopied = readBytes.Length;

                                Application.DoEvents();

                                return true;
                            }
                        }
                    }

                    try
                    {
                        sourceStream.Close();
                    }
                    catch (Exception ex)
                    {
                        DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                    }

                    try
                    {
                        destStream.Close();
                    }
                    catch (Exception ex)
                    {
                        DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                    }

                    copyError = new Exception("UNKNOWN_ERROR");
                    bytesCopied = 0;

                    return false;


                }
            }
            catch (Exception error)
            {
                DebuggingOperations.OutputDebugStringError("\n" + error.ToString() + "\n");
                copyError = error;

                // Either stream may still be null if its open failed; each Close is wrapped so
                // that any failure, including a null reference, is only logged.
                try
                {
                    sourceStream.Close();
                }
                catch (Exception ex)
                {
                    DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                }

                try
                {
                    destStream.Close();
                }
                catch (Exception ex)
                {
                    DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                }

                return false;
            }
        }


        /// <summary>
        /// The file is opened with FileShare.None, so the call fails if another process holds it
        /// open. The two-byte input value lives in unmanaged memory, and the finally block frees it
        /// on every path, including when opening the file throws.
        /// </summary>
        public static Boolean CompressFile(String fileName, ref Exception compressionError)
        {
            IntPtr unmanagedMemory = IntPtr.Zero;

            try
            {

                UInt32 junk = 0;
                Boolean compressionResult = false;

                NativeOverlapped nvo = new NativeOverlapped();

                unmanagedMemory = DeviceRemoverAPI.DRAllocHGlobal(2);
                // Copies one Int16 of value 1 into the two bytes just allocated; the input length
                // passed to DeviceIoControl is 2 to match.
                Marshal.Copy(new Int16[1] { 1 }, 0, unmanagedMemory, 1);


                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    compressionResult = Kernel32API.DeviceIoControl(fs.SafeFileHandle, 0x0009c040, unmanagedMemory, 2,
                                                                    IntPtr.Zero, 0, out junk, ref nvo);


                    fs.Flush();
                    fs.Close();

                    Application.DoEvents();

                }

                // A false native result becomes a Win32Exception built from the last Win32 error,
                // which the catch returns in compressionError.
                if (compressionResult == false)
                {
                    throw new Win32Exception();
                }

                compressionError = null;
                return compressionResult;

            }
            catch (Exception error)
            {
                compressionError = error;
                return false;
            }
            finally
            {
                if (unmanagedMemory != IntPtr.Zero)
                {
                    DeviceRemoverAPI.DRFreeHGlobal(unmanagedMemory);
                }
            }
        }

        /// <summary>
        /// Checks that the file exists, asks the user for a folder, then copies the file there. On
        /// Windows Vista or later, the Visual Basic FileSystem.CopyFile shows the shell dialogs,
        /// and a user cancel throws into the catch. Earlier systems use SHFileOperation and rename
        /// the copy on a name collision. destinationFolder gets the chosen folder on success and an
        /// empty string on any failure or cancel.
        /// </summary>
        public static Boolean CopyFileWithDestinationFolderRequest(Form parentForm, String fileToCopy,
                                                                   ref String destinationFolder,
                                                                   out DialogResult dialogCloseResult,
                                                                   ref Exception copyError)
        {
            DRBrowseForFolderClass bffClass = new DRBrowseForFolderClass();

            try
            {

                if (FileSystemOperations.FileSystemObjectExists(fileToCopy) == false)
                {
                    throw new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND);
                }

                bffClass.DialogCaption = "Please select the folder where you want to place the selected File:";


                if (bffClass.ShowDialog(parentForm.Handle) == true)
                {
                    destinationFolder = bffClass.SelectedFolderPath;

                    String newFileName = Path.GetFileName(fileToCopy);
                    String fileTargetFullName = bffClass.SelectedFolderPath + Path.DirectorySeparatorChar + newFileName;

                    if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper == true)
                    {
                        FileSystem.CopyFile(fileToCopy, fileTargetFullName, UIOption.AllDialogs,
                                            UICancelOption.ThrowException);
                    }

                    else
                    {

                        SHFILEOPSTRUCT shfopFileOperation = new SHFILEOPSTRUCT();
                        shfopFileOperation.hwnd = parentForm.Handle;
                        shfopFileOperation.wFunc = FO_Func.FO_COPY;
                        // SHFileOperation takes lists of paths, each ended by a null character,
                        // with an extra null closing the list; hence the two appended nulls.
                        shfopFileOperation.pFrom = fileToCopy + "\0\0";
                        shfopFileOperation.pTo = bffClass.SelectedFolderPath + "\0\0";
                        shfopFileOperation.fFlags = FILEOP_FLAGS.FOF_RENAMEONCOLLISION | FILEOP_FLAGS.FOF_NOCOPYSECURITYATTRIBS;

                        SHFileOperationErrorCodes shfError = Shell32API.SHFileOperation(ref shfopFileOperation);

                        Application.DoEvents();

                        // fAnyOperationsAborted is nonzero when the user cancels in the shell
                        // dialogs, so a cancel counts as failure even when no error code is
                        // returned.
                        if (shfError != SHFileOperationErrorCodes.NO_ERRORS || shfopFileOperation.fAnyOperationsAborted != 0)
                        {
                            throw new Exception("The file Copy Operation could not be finished successfully. Reason was: " +
                                                shfError.ToString());
                        }
                    }

                    copyError = null;
                    dialogCloseResult = bffClass.DialogCloseResult;

                    return true;
                }

                else
                {

                    // A cancelled dialog returns false with a Win32Exception of code 0; any other
                    // dialog outcome that is not true throws code 3 into the catch.
                    if (bffClass.DialogCloseResult == DialogResult.Cancel)
                    {
                        destinationFolder = String.Empty;
                        copyError = new Win32Exception(0);
                        dialogCloseResult = bffClass.DialogCloseResult;

                        return false;
                    }

                    else
                    {
                        throw new Win32Exception(3);
                    }
                }

            }
            catch (Exception error)
            {
                destinationFolder = String.Empty;
                copyError = error;
                dialogCloseResult = bffClass.DialogCloseResult;

                return false;
            }

        }

        #endregion


        #region FileStream

        /// <summary>
        /// Wraps one FileStream opened at construction and remembers its path. Text goes through
        /// Encoding.Default in both directions, and every write is flushed at once. Dispose closes
        /// and disposes the stream. If Dispose was not called, the finalizer flushes and closes a
        /// stream that can still be written.
        /// </summary>
        public class DRFileStream : IDisposable
        {
            Object tagEx;

            String streamFilePath;
            FileStream fileStream;

            /// <summary>
            /// The attributes are designer metadata only; the property stores any object the caller
            /// attaches.
            /// </summary>
            [CategoryAttribute("Extra Properties"), DesignOnly(false),
             DescriptionAttribute("Property to hold extended Object Information."),
             Browsable(true), ReadOnly(false), Bindable(false), DefaultValueAttribute("")]
            public Object TagEx
            {
                get { return tagEx; }
                set { tagEx = value; }
            }

            public DRFileStream(String path, FileMode mode, FileAccess access, FileShare share)
            {
                // Exceptions from File.Open propagate out of the constructor, so a failed open
                // produces no instance.
                fileStream = File.Open(path, mode, access, share);
                streamFilePath = path;
            }


            public void Dispose()
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }

            ~DRFileStream()
            {
                // Flush runs only while the stream is writable; a closed stream reports CanWrite
                // false and is skipped.
                if (fileStream != null && fileStream.CanWrite == true)
                {
                    fileStream.Flush();
                    fileStream.Close();
                }

                try
                {
                    if (fileStream != null)
                    {
                        fileStream.Dispose();
                    }
                }
                catch
                {
                }

            }


            public void Write(String value)
            {
                // On .NET Framework, Encoding.Default is the system ANSI code page, so characters
                // outside that code page may not survive the write.
                Byte[] dataToWrite = Encoding.Default.GetBytes(value);
                fileStream.Write(dataToWrite, 0, dataToWrite.Length);
                fileStream.Flush();
            }

            public void WriteLine(String value)
            {
                // The line terminator is always CRLF, whatever Environment.NewLine is.
                String dataToWrite = value + "\r\n";
                Byte[] dataBytes = Encoding.Default.GetBytes(dataToWrite);

                fileStream.Write(dataBytes, 0, dataBytes.Length);
                fileStream.Flush();
            }

            public Microsoft.Win32.SafeHandles.SafeFileHandle SafeFileHandle
            {
                get
                {
                    return fileStream.SafeFileHandle;
                }
            }

            public System.IntPtr FileHandle
            {
                get
                {
                    return fileStream.Handle;
                }
            }

            /// <summary>
            /// A closed FileStream reports CanSeek false, and a handle that cannot seek, such as a
            /// pipe, also reads as closed. If the check throws, the stream is treated as closed.
            /// </summary>
            public Boolean IsFileStreamClosed
            {
                get
                {
                    try
                    {
                        return !fileStream.CanSeek;
                    }
                    catch
                    {
                        return true;
                    }
                }
            }


            /// <summary>
            /// Reads from the current position to the end of the file and decodes only the bytes
            /// actually read.
            /// </summary>
            public String ReadToEnd()
            {
                // Math.Max keeps the size at zero when the position lies past the end; with length
                // 100 and position 40 the buffer holds 60 bytes.
                Byte[] buffer = new Byte[Math.Max(0L, fileStream.Length - fileStream.Position)];

                Int32 bytesRead = fileStream.Read(buffer, 0, buffer.Length);

                return Encoding.Default.GetString(buffer, 0, bytesRead);
            }

            public void Flush()
            {
                fileStream.Flush();
            }

            public void Close()
            {
                fileStream.Close();
            }

            public String StreamFilePath
            {
                get
                {
                    return streamFilePath;
                }
            }

            public String StreamFileFolder
            {
                get
                {
                    // Path.GetDirectoryName returns null for a root path such as C:\.
                    return Path.GetDirectoryName(streamFilePath);
                }
            }

            /// <summary>
            /// Writes the slice and flushes at once, like the text writers.
            /// </summary>
            public void Write(Byte[] StreamBytes, int offset, int count)
            {
                fileStream.Write(StreamBytes, offset, count);
                fileStream.Flush();
            }
        }

        #endregion

    }
}
