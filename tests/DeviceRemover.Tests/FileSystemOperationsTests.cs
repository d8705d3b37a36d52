using System;
using System.IO;
using System.Text;
using Xunit;
using FileSystemOperations = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations;

namespace DeviceRemover.Tests
{
    /// <summary>Path quoting and the file-system helpers the backups, exports and tools rest on, on a temporary folder.</summary>
    public class FileSystemOperationsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.Files." + Path.GetRandomFileName());

        public FileSystemOperationsTests()
        {
            Directory.CreateDirectory(folder);
        }

        [Fact]
        public void PathsWithBlanksAreQuotedOnceAndOthersStayAsTheyAre()
        {
            Assert.Equal("\"C:\\Program Files\\x.exe\"", FileSystemOperations.QuoteSpacedPathIfNeeded("C:\\Program Files\\x.exe"));
            Assert.Equal("\"C:\\Program Files\\x.exe\"", FileSystemOperations.QuoteSpacedPathIfNeeded("\"C:\\Program Files\\x.exe\""));
            Assert.Equal("C:\\Windows\\x.exe", FileSystemOperations.QuoteSpacedPathIfNeeded("C:\\Windows\\x.exe"));
            Assert.Equal("\"C:\\Windows\\x.exe\"", FileSystemOperations.QuotePath("C:\\Windows\\x.exe"));
            Assert.Equal("\"\"", FileSystemOperations.QuotePath(null));
        }

        [Fact]
        public void FileNamesAreCleanedOfForbiddenCharactersAndMadeUnique()
        {
            Assert.Equal("PC_1__x_ y", FileSystemOperations.CleanStringFromForbiddenFSCharacters("PC:1/\"x\" y", '_'));

            string export = Path.Combine(folder, "devices.reg");
            Assert.Equal(export, FileSystemOperations.MakeFileNameUniqueIfNeeded(export));
            File.WriteAllText(export, "x");
            Assert.Equal(Path.Combine(folder, "devices (2).reg"), FileSystemOperations.MakeFileNameUniqueIfNeeded(export));
            File.WriteAllText(Path.Combine(folder, "devices (2).reg"), "x");
            Assert.Equal(Path.Combine(folder, "devices (3).reg"), FileSystemOperations.MakeFileNameUniqueIfNeeded(export));
        }

        [Fact]
        public void FolderContentIsMeasuredEmptiedAndDeletedReadOnlyFilesIncluded()
        {
            string child = Path.Combine(folder, "child");
            Directory.CreateDirectory(Path.Combine(child, "grandchild"));
            File.WriteAllBytes(Path.Combine(folder, "top.bin"), new byte[10]);
            File.WriteAllBytes(Path.Combine(child, "grandchild", "deep.bin"), new byte[32]);
            string readOnlyFile = Path.Combine(folder, "readonly.bin");
            File.WriteAllBytes(readOnlyFile, new byte[5]);
            File.SetAttributes(readOnlyFile, FileAttributes.ReadOnly);

            Assert.Equal(47, FileSystemOperations.GetDirectoryTotalSize(folder));
            Assert.True(FileSystemOperations.DirectoryHasChildren(folder));

            Assert.True(FileSystemOperations.DeleteDirectoryChildFolders(folder, false));
            Assert.False(Directory.Exists(child));
            Assert.True(File.Exists(Path.Combine(folder, "top.bin")));

            Assert.True(FileSystemOperations.DeleteFileSystemObject(readOnlyFile));
            Assert.False(File.Exists(readOnlyFile));
            Assert.True(FileSystemOperations.DeleteDirectoryChildFolders(folder, true));
            Assert.Empty(Directory.GetFileSystemEntries(folder));
            Assert.False(FileSystemOperations.DeleteDirectoryChildFolders(Path.Combine(folder, "missing"), true));
        }

        [Fact]
        public void CopyInAppendModeAddsTheSourceToTheEndOfTheDestination()
        {
            string source = Path.Combine(folder, "part2.txt");
            string destination = Path.Combine(folder, "whole.txt");
            File.WriteAllText(source, "world");
            File.WriteAllText(destination, "hello ");
            long bytesCopied = 0;
            Exception error = null;

            Assert.True(DeviceRemover.Classes.DRFileSystemOperationsClass.CopyFile(source, destination, FileMode.Append, ref bytesCopied, ref error), error == null ? "" : error.ToString());
            Assert.Equal(5, bytesCopied);
            Assert.Equal("hello world", File.ReadAllText(destination));
        }

        [Fact]
        public void TextFileEncodingIsToldByItsByteOrderMark()
        {
            Assert.Equal(Encoding.UTF8.WebName, FileSystemOperations.GetFileEncodingType(WriteBytes("utf8.txt", 0xEF, 0xBB, 0xBF, 0x41), Encoding.ASCII).WebName);
            Assert.Equal(Encoding.Unicode.WebName, FileSystemOperations.GetFileEncodingType(WriteBytes("utf16.txt", 0xFF, 0xFE, 0x41, 0x00), Encoding.ASCII).WebName);
            Assert.Equal(Encoding.UTF32.WebName, FileSystemOperations.GetFileEncodingType(WriteBytes("utf32.txt", 0xFF, 0xFE, 0x00, 0x00), Encoding.ASCII).WebName);
            Assert.Equal(Encoding.BigEndianUnicode.WebName, FileSystemOperations.GetFileEncodingType(WriteBytes("utf16be.txt", 0xFE, 0xFF, 0x00, 0x41), Encoding.ASCII).WebName);
            Assert.Equal(Encoding.ASCII.WebName, FileSystemOperations.GetFileEncodingType(WriteBytes("plain.txt", 0x41, 0x42), Encoding.ASCII).WebName);
            Assert.Equal(Encoding.ASCII.WebName, FileSystemOperations.GetFileEncodingType(Path.Combine(folder, "missing.txt"), Encoding.ASCII).WebName);
        }

        private string WriteBytes(string name, params byte[] bytes)
        {
            string file = Path.Combine(folder, name);
            File.WriteAllBytes(file, bytes);
            return file;
        }

        public void Dispose()
        {
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(folder, true);
        }
    }
}
