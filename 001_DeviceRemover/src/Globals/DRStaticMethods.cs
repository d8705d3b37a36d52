/*
 * Static helpers that inspect and change Windows PE binaries and .NET assemblies. They find a
 * native image through the Fusion registry index, run ngen, read strings, messages, timestamps,
 * subsystem, machine type and the CLR header out of a file, and replace an executable's manifest
 * resource; one extra helper dumps an object for debugging. Most methods turn failures into a
 * neutral result (false, 0, the Unix epoch or TriStateResult.Unknown) instead of throwing, and
 * several hand the caught exception back through a ref parameter. Unmanaged handles and buffers
 * are released in finally blocks, and environment facts such as runtime version, processor width
 * and Windows version come from DRStaticData.
 */
using System;
using System.Text;
using System.Globalization;
using System.Management;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Security.Principal;
using System.Reflection;
using System.ServiceProcess;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Xml.XPath;
using System.Web;

namespace DeviceRemover.Globals
{
    sealed partial class DRStaticMethods
    {
        public DRStaticMethods()
        {
        }

        #region Methods-Binary Image Operations
        /// <summary>
        /// Container for the PE and assembly helpers; every member shown is static, so callers use
        /// it through the type name.
        /// </summary>
        public sealed class BinaryImageOperations
        {
            /// <summary>
            /// Looks for an installed native image of an assembly by walking the Fusion
            /// NativeImagesIndex tree under HKLM for one runtime/bitness directory. It matches each
            /// entry's DisplayName on simple name, ignoring case, and on exact Version, then checks
            /// that the expected .ni file exists on disk. Returns True with the path on the first
            /// match, False with an empty path when nothing matches, and Unknown with an empty path
            /// when an exception escapes the walk.
            /// </summary>
            public static DRDataStructures.TriStateResult IsNativeImageAvailable(string assemblyExecutableName, Version assemblyVersion, DRDataStructures.NETFrameworkVersions targetFWVersion, DRDataStructures.PlatformLength targetPlatformLength, out string foundNativeImageFile)
            {
                try
                {
                    // DisplayName is split on commas; element 0 must be the simple name and
                    // element 1 the version text.
                    char[] chars = new char[] { ',' };
                    DRDataStructures.TriStateResult WasFound = DRDataStructures.TriStateResult.False;
                    string TargetNGenDirectory = string.Empty;
                    string DotNETNativeImagesDepotBaseName = @"NativeImages_";
                    // Name and extension are kept apart so the .ni file keeps the original
                    // extension, e.g. Foo.dll gives Foo and .dll, and later Foo.ni.dll.
                    string pureAssemblyName = Path.GetFileNameWithoutExtension(assemblyExecutableName);
                    string pureAssemblyFileExtension = Path.GetExtension(assemblyExecutableName);
                    string platformString32 = "_32";
                    string platformString64 = "_64";
                    // The directory name is the runtime version text: an enum member named
                    // v4_0_30319 becomes v4.0.30319, while vPlatformDepended takes DRStaticData's
                    // NETRuntimeVersion as is.
                    if (targetFWVersion == DRDataStructures.NETFrameworkVersions.vPlatformDepended)
                    {
                        TargetNGenDirectory = DRStaticData.RuntimeEnvironmentInformation.NETRuntimeVersion;
                    }
                    else
                    {
                        TargetNGenDirectory = targetFWVersion.ToString().Replace("_", ".");
                    }
                    // Only _32Bit and _64Bit force a suffix; every other value, including _MSIL,
                    // picks _32 or _64 from the processor width, so v4.0.30319 on a 64-bit
                    // processor gives v4.0.30319_64.
                    switch (targetPlatformLength)
                    {
                        case DRDataStructures.PlatformLength._32Bit:
                            TargetNGenDirectory = TargetNGenDirectory + platformString32;
                            break;
                        case DRDataStructures.PlatformLength._64Bit:
                            TargetNGenDirectory = TargetNGenDirectory + platformString64;
                            break;
                        case DRDataStructures.PlatformLength._PlatformDependend:
                            if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                            {
                                TargetNGenDirectory = TargetNGenDirectory + platformString32;
                            }
                            else
                            {
                                TargetNGenDirectory = TargetNGenDirectory + platformString64;
                            }
                            break;
                        case DRDataStructures.PlatformLength._MSIL:
                            if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                            {
                                TargetNGenDirectory = TargetNGenDirectory + platformString32;
                            }
                            else
                            {
                                TargetNGenDirectory = TargetNGenDirectory + platformString64;
                            }
                            break;
                        default:
                            if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                            {
                                TargetNGenDirectory = TargetNGenDirectory + platformString32;
                            }
                            else
                            {
                                TargetNGenDirectory = TargetNGenDirectory + platformString64;
                            }
                            break;
                    }
                    // The disk folder mirrors the registry directory name, e.g.
                    // NativeImages_v4.0.30319_64 under %WINDIR%\assembly.
                    DotNETNativeImagesDepotBaseName = DotNETNativeImagesDepotBaseName + TargetNGenDirectory;
                    // Opened read-only. If this key does not exist the result is null, the
                    // SubKeyCount access below throws, and the outer catch reports Unknown.
                    RegistryKey nativeImageTupleRegPath = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Fusion\NativeImagesIndex\" + TargetNGenDirectory + @"\NI", false);
                    try
                    {
                        for(int nativeImageRootHash = 0;nativeImageRootHash < nativeImageTupleRegPath.SubKeyCount;nativeImageRootHash++)
                        {
                            // A failure anywhere under one root hash is swallowed here, so the
                            // walk skips that hash and goes on with the next one instead of
                            // ending.
                            try
                            {                                
                                RegistryKey nativeImageHash = nativeImageTupleRegPath.OpenSubKey(nativeImageTupleRegPath.GetSubKeyNames()[nativeImageRootHash], false);
                                try
                                {
                                    string[] fileSizesPerRootHash = nativeImageHash.GetSubKeyNames();
                                    for(int nativeImageFileSizeIndex = 0;nativeImageFileSizeIndex < fileSizesPerRootHash.Length;nativeImageFileSizeIndex++)
                                    {
                                        RegistryKey nativeImageFileSize = nativeImageHash.OpenSubKey(fileSizesPerRootHash[nativeImageFileSizeIndex], false);
                                        try
                                        {
                                            string[] InternalVersionsPerFileSize = nativeImageFileSize.GetSubKeyNames();
                                            for (int internalVersionIndex = 0;internalVersionIndex < InternalVersionsPerFileSize.Length;internalVersionIndex++)
                                            {
                                                RegistryKey nativeImageInstanceRegPath = nativeImageFileSize.OpenSubKey(InternalVersionsPerFileSize[internalVersionIndex], false);
                                                try
                                                {
                                                    string assemblyName = nativeImageInstanceRegPath.GetValue("DisplayName", string.Empty) as string;
                                                    byte[] assemblyXMVID = nativeImageInstanceRegPath.GetValue("MVID", null) as byte[];
                                                    // Entries without a DisplayName or without a binary
                                                    // MVID are skipped.
                                                    if (!string.IsNullOrEmpty(assemblyName) && assemblyXMVID != null)
                                                    {
                                                        string[] assemblyNativeImageData = assemblyName.Split(chars);
                                                        // The MVID bytes become a lowercase hex string
                                                        // without separators, e.g. bytes 0A 1B give 0a1b;
                                                        // this string names the per-image subfolder.
                                                        string targetAssemblyMVID = BitConverter.ToString(assemblyXMVID).Replace("-", String.Empty).ToLowerInvariant();
                                                        if ((String.Compare(assemblyNativeImageData[0], pureAssemblyName, true) == 0) && (new Version(assemblyNativeImageData[1]) == assemblyVersion))
                                                        {
                                                            // Expected file:
                                                            // %WINDIR%\assembly\NativeImages_<dir>\<name>\<mvid>\<name>.ni<ext>.
                                                            // A registry hit alone is not enough; the file has
                                                            // to exist too.
                                                            string nativeImageFileName = Path.Combine(DRStaticData.WindowsEnvironment.WindowsDirectory, @"assembly\" + DotNETNativeImagesDepotBaseName + @"\" + pureAssemblyName + @"\" + targetAssemblyMVID + @"\" + pureAssemblyName + ".ni" + pureAssemblyFileExtension);
                                                            if (FileSystemOperations.FileSystemObjectExists(nativeImageFileName))
                                                            {
                                                                foundNativeImageFile = nativeImageFileName;
                                                                // The first matching file ends the search; later
                                                                // entries are not looked at.
                                                                return DRDataStructures.TriStateResult.True;
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                finally
                                                {
                                                    // Each opened key is disposed in its own finally,
                                                    // which also runs on the early return above.
                                                    if (nativeImageInstanceRegPath != null)
                                                        nativeImageInstanceRegPath.Dispose();
                                                }
                                                // Pumps the message queue between entries so a long
                                                // registry walk keeps the UI responsive; UI event
                                                // handlers can therefore run in the middle of the
                                                // search.
                                                Application.DoEvents();
                                            }
                                        }
                                        finally 
                                        {
                                            if (nativeImageFileSize != null)
                                                nativeImageFileSize.Dispose();
                                        }
                                        Application.DoEvents();
                                    }
                                }
                                finally
                                {
                                    if (nativeImageHash != null)
                                        nativeImageHash.Dispose();
                                }
                            }
                            catch
                            {
                            }
                            Application.DoEvents();
                        }
                    }
                    finally
                    {
                        if (nativeImageTupleRegPath != null)
                            nativeImageTupleRegPath.Dispose();
                    }
                    // Reached only when the whole walk found no existing file; WasFound is still
                    // False here.
                    foundNativeImageFile = string.Empty;
                    return WasFound;
                }
                catch
                {
                    // Any exception escaping the walk, such as the missing index key, turns into
                    // Unknown with an empty path.
                    foundNativeImageFile = string.Empty;
                    return DRDataStructures.TriStateResult.Unknown;
                }
            }

            /// <summary>
            /// Runs the ngen tool path from DRStaticData with "install &lt;path&gt;" in a hidden
            /// window, echoes its standard output to the command shell form and reports success
            /// through the exit code. A failure to start or run the process is logged to the same
            /// console and gives false.
            /// </summary>
            public static bool GenerateNativeImageForAssembly(string fileName)
            {
                // Paths containing spaces are quoted so ngen receives them as one argument.
                string targetAssemblyName = FileSystemOperations.QuoteSpacedPathIfNeeded(fileName);
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.WriteToConsole("Starting Native Image generation for: " + targetAssemblyName + " ...");
                    using (Process process = new Process())
                    {
                        process.StartInfo.Arguments = "install " + targetAssemblyName;
                        process.StartInfo.CreateNoWindow = true;
                        process.StartInfo.ErrorDialog = false;
                        process.StartInfo.FileName = DRStaticData.RuntimeEnvironmentInformation.NETRuntimeNGenPathPlatformDependend;
                        process.StartInfo.LoadUserProfile = true;
                        process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        // UseShellExecute has to be false for standard output and error
                        // redirection to work.
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.RedirectStandardError = true;
                        process.StartInfo.RedirectStandardOutput = true;
                        if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                        {
                            process.StartInfo.Verb = "runas";
                        }
                        process.Start();
                        // Draining standard error in the background keeps ngen from stalling on a
                        // full error pipe while this thread blocks reading standard output.
                        process.BeginErrorReadLine();
                        // ReadToEnd blocks until ngen closes its output stream. Standard error is
                        // read asynchronously and discarded.
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.WriteToConsole(process.StandardOutput.ReadToEnd());
                        // ExitCode can only be read after the process has exited, so the wait
                        // comes before the return below.
                        process.WaitForExit();
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.WriteToConsole("Starting Native Image generation for: " + targetAssemblyName + " ... finished.");
                        // True only when ngen exits with code 0.
                        return process.ExitCode == 0;
                    }
                }
                catch (Exception exceptionStack)
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.WriteToConsole("Starting Native Image generation for: " + targetAssemblyName + " ... failed. Reason: " + exceptionStack.Message);
                    return false;
                }
            }

            public static DateTime GetAssemblyBuildDate(Assembly assembly)
            {
                try
                {
                    Version versionInfo = assembly.GetName().Version;
                    return (new DateTime(2000, 1, 1)).AddDays(versionInfo.Build).AddSeconds(versionInfo.Revision * 2);
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }

            /// <summary>
            /// Asks the runtime's strong-name API for the assembly's public key token and reads the
            /// first eight bytes of the returned buffer as one UInt64 in native byte order. Returns
            /// 0 when the API reports failure or throws, so 0 also covers unsigned or unreadable
            /// files.
            /// </summary>
            public static UInt64 GetAssemblyStrongNameTokenHash(string fileName)
            {
                IntPtr memorySpace = IntPtr.Zero;
                UInt32 memorySize = 0;
                try
                {
                    if (DRWin32API.NETRuntimeNativeUnmanagedAPI.StrongNameTokenFromAssembly(fileName, out memorySpace, out memorySize) == false)
                    {
                        return 0;
                    }
                    else
                    {
                        return (UInt64)Marshal.ReadInt64(memorySpace);
                    }
                }
                catch
                {
                    return 0;
                }
                finally
                {
                    // The buffer comes from the strong-name API and must go back through its
                    // matching StrongNameFreeBuffer call, even after the value has been read.
                    if (memorySpace != IntPtr.Zero)
                    {
                        DRWin32API.NETRuntimeNativeUnmanagedAPI.StrongNameFreeBuffer(memorySpace);
                    }
                }
            }

            /// <summary>
            /// Resolves fileName to a full path, then on Vista and later reads the string from the
            /// satellite .mui file for the current UI culture, where localized string tables are
            /// kept. Example: &lt;dir&gt;\x.dll with culture de-DE reads
            /// &lt;dir&gt;\de-DE\x.dll.mui. Earlier systems read fileName as given. If the .mui
            /// file is missing the load fails and the exception comes back through error.
            /// </summary>
            public static bool GetStringEntryFromPEBinaryLocalized(string fileName, int stringID, ref string stringString, ref Exception error)
            {
                try
                {
                    string foundLocation = FileSystemOperations.FindPathForFileName(fileName);
                    if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                    {
                        string muiFileToLoadFrom = Path.Combine(Path.Combine(Path.GetDirectoryName(foundLocation), CultureInfo.CurrentUICulture.Name), Path.GetFileName(foundLocation) + ".mui");
                        return GetStringEntryFromPEBinary(muiFileToLoadFrom, stringID, ref stringString, ref error);
                    }
                    else
                    {
                        return GetStringEntryFromPEBinary(fileName, stringID, ref stringString, ref error);
                    }
                }
                catch (Exception exceptionStack)
                {
                    error = exceptionStack;
                    stringString = string.Empty;
                    return false;
                }
            }

            /// <summary>
            /// Maps the file as a data file, so its initialization code does not run, looks up
            /// string-table entry stringID and unloads the file again in finally. On failure
            /// stringString becomes empty and error holds the exception; on success error is reset
            /// to null.
            /// </summary>
            public static bool GetStringEntryFromPEBinary(string fileName, int stringID, ref string stringString, ref Exception error)
            {
                IntPtr libraryHandle = IntPtr.Zero;
                try
                {
                    libraryHandle = DRWin32API.Kernel32API.LoadLibraryExSafe(fileName, IntPtr.Zero, DRWin32API.LoadLibraryFlags.LOAD_LIBRARY_AS_DATAFILE);
                    if (libraryHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }
                    stringString = DRWin32API.User32API.LoadString(libraryHandle, stringID);
                    error = null;
                    return true;
                }
                catch (Exception exceptionStack)
                {
                    stringString = string.Empty;
                    error = exceptionStack;
                    return false;
                }
                finally
                {
                    if (libraryHandle != IntPtr.Zero)
                    {
                        DRWin32API.Kernel32API.FreeLibrary(libraryHandle);
                    }
                }
            }

            /// <summary>
            /// Loads the file as data and asks FormatMessage to render message-table entry
            /// messageID in languageID, letting the system allocate the result buffer; insert
            /// placeholders such as %1 stay in the text unexpanded. Returns the text through
            /// messageString, or an empty string plus the exception on failure.
            /// </summary>
            public static bool GetMessageEntryFromPEBinary(string fileName, int messageID, int languageID, ref string messageString, ref Exception error)
            {
                IntPtr libraryHandle = IntPtr.Zero;
                UInt32 byteCount = 0;
                IntPtr stringPtrPointer = IntPtr.Zero;
                try
                {
                    libraryHandle = DRWin32API.Kernel32API.LoadLibraryEx(fileName, IntPtr.Zero, DRWin32API.LoadLibraryFlags.LOAD_LIBRARY_AS_DATAFILE);
                    if (libraryHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }
                    byteCount = DRWin32API.Kernel32API.FormatMessage(DRWin32API.FormatMessageFlags.FORMAT_MESSAGE_ALLOCATE_BUFFER | DRWin32API.FormatMessageFlags.FORMAT_MESSAGE_FROM_HMODULE | DRWin32API.FormatMessageFlags.FORMAT_MESSAGE_IGNORE_INSERTS, libraryHandle, messageID, languageID, ref stringPtrPointer, 0, null);
                    // FormatMessage returns the number of characters it wrote; 0 means it failed.
                    if (byteCount == 0)
                    {
                        throw new Win32Exception();
                    }
                    // The text is copied into a managed string here, so the native buffer can be
                    // freed in finally without affecting the result.
                    messageString = Marshal.PtrToStringUni(stringPtrPointer);
                    error = null;
                    return true;
                }
                catch (Exception exceptionStack)
                {
                    messageString = string.Empty;
                    error = exceptionStack;
                    return false;
                }
                finally
                {
                    if (libraryHandle != IntPtr.Zero)
                    {
                        DRWin32API.Kernel32API.FreeLibrary(libraryHandle);
                    }
                    // With FORMAT_MESSAGE_ALLOCATE_BUFFER the system allocates the text with
                    // LocalAlloc, so it has to be released with LocalFree.
                    if (stringPtrPointer != IntPtr.Zero)
                    {
                        DRWin32API.Kernel32API.LocalFree(stringPtrPointer);
                    }
                }
            }

            /// <summary>
            /// Replaces the manifest resource of an executable with the template bundled in this
            /// program. It first probes for a manifest named #1 and deletes it in one update
            /// session if found, then writes the template as manifest 1, language 1033, in a second
            /// session. Returns true on success, or false with the exception in error.
            /// </summary>
            public static bool AddUACAwareManifestToExecutable(string fileName, ref Exception error)
            {
                IntPtr fileToUpdate = IntPtr.Zero;
                IntPtr libraryHandle = IntPtr.Zero;
                IntPtr hResource = IntPtr.Zero;
                Byte[] manifestData = null;
                try
                {
                    libraryHandle = DRWin32API.Kernel32API.LoadLibrarySafe(fileName);
                    if (libraryHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }
                    hResource = DRWin32API.Kernel32API.FindResource(libraryHandle, "#1", DRWin32API.BinaryResourceTypes.RT_MANIFEST);
                    // The image is unloaded before editing because BeginUpdateResource has to
                    // write the same file that the loaded mapping keeps open.
                    if (DRWin32API.Kernel32API.FreeLibrary(libraryHandle) == false)
                    {
                        throw new Win32Exception();
                    }
                    // Cleared so the finally block does not free the same handle a second time.
                    libraryHandle = IntPtr.Zero;
                    if (hResource != IntPtr.Zero)
                    {
                        fileToUpdate = DRWin32API.Kernel32API.BeginUpdateResource(fileName, false);
                        // A null data pointer with size 0 tells UpdateResource to delete the
                        // resource; EndUpdateResource with false then commits the deletion to the
                        // file.
                        if (DRWin32API.Kernel32API.UpdateResource(fileToUpdate, DRWin32API.BinaryResourceTypes.RT_MANIFEST, 1, 1033, IntPtr.Zero, 0) == false)
                        {
                            throw new Win32Exception();
                        }
                        if (DRWin32API.Kernel32API.EndUpdateResource(fileToUpdate, false) == false)
                        {
                            throw new Win32Exception();
                        }
                    }
                    manifestData = DeviceRemoverOperations.GetDeCompressedResourceBytes(DeviceRemover.Properties.Resources.DeviceRemoverUACManifestTemplate_xml_gz);
                    // A fresh update session is opened because the previous one, if any, was
                    // closed by EndUpdateResource.
                    fileToUpdate = DRWin32API.Kernel32API.BeginUpdateResource(fileName, false);
                    if (DRWin32API.Kernel32API.UpdateResource(fileToUpdate, DRWin32API.BinaryResourceTypes.RT_MANIFEST, 1, 1033, manifestData, Convert.ToUInt32(manifestData.Length)) == false)
                    {
                        throw new Win32Exception();
                    }
                    if (DRWin32API.Kernel32API.EndUpdateResource(fileToUpdate, false) == false)
                    {
                        throw new Win32Exception();
                    }
                    error = null;
                    return true;
                }
                catch (Exception exceptionStack)
                {
                    error = exceptionStack;
                    return false;
                }
                finally
                {
                    if (libraryHandle != IntPtr.Zero)
                    {
                        DRWin32API.Kernel32API.FreeLibrary(libraryHandle);
                    }
                }
            }

            /// <summary>
            /// Uses SHGetFileInfo with SHGFI_EXETYPE, which returns zero for files the shell does
            /// not treat as executables and a nonzero type code otherwise. Only the zero test is
            /// used, so the kind of executable is not reported; exceptions give Unknown.
            /// </summary>
            public static DRDataStructures.TriStateResult IsFileWindowsExecutable(string fileName)
            {
                try
                {
                    DRWin32API.SHFILEINFO fileInfo = new DRWin32API.SHFILEINFO();
                    // SHGetFileInfo is told the struct size so it knows how many bytes it may
                    // write.
                    UInt32 byteCount = Convert.ToUInt32(Marshal.SizeOf(fileInfo));
                    IntPtr result = DRWin32API.Shell32API.SHGetFileInfo(fileName, 0, ref fileInfo, byteCount, DRWin32API.SHGetFileInfoFlags.SHGFI_EXETYPE);
                    if (result == IntPtr.Zero)
                    {
                        return DRDataStructures.TriStateResult.False;
                    }
                    else
                    {
                        return DRDataStructures.TriStateResult.True;
                    }
                }
                catch
                {
                    return DRDataStructures.TriStateResult.Unknown;
                }
            }

            /// <summary>
            /// Loads the DLL normally, so its initialization code runs, and reports True as soon as
            /// one of four standard COM server exports is found. A file that fails to load counts
            /// as False, not Unknown; only exceptions give Unknown. The library is freed in finally
            /// on every path.
            /// </summary>
            public static DRDataStructures.TriStateResult IsPEDllFileCOMComponent(string fileName)
            {
                IntPtr libraryHandle = IntPtr.Zero;
                try
                {
                    string DllRegisterServerName = "DllRegisterServer";
                    string DllUnregisterServerName = "DllUnregisterServer";
                    string DllCanUnloadNowName = "DllCanUnloadNow";
                    string DllGetClassObjectname = "DllGetClassObject";
                    IntPtr procAddress = IntPtr.Zero;
                    libraryHandle = DRWin32API.Kernel32API.LoadLibrary(fileName);
                    if (libraryHandle == IntPtr.Zero)
                    {
                        return DRDataStructures.TriStateResult.False;
                    }
                    // DllGetClassObject is tried first; any single export is enough, so a DLL
                    // exporting only DllCanUnloadNow also counts as a COM component.
                    string[] procAddresses = new string[] {DllGetClassObjectname, DllRegisterServerName, DllUnregisterServerName, DllCanUnloadNowName};
                    foreach (string procAddressName in procAddresses)
                    {
                        procAddress = DRWin32API.Kernel32API.GetProcAddress(libraryHandle, procAddressName);
                        if (procAddress != IntPtr.Zero)
                        {
                            return DRDataStructures.TriStateResult.True;
                        }
                        // Keeps the UI pumping between export lookups.
                        Application.DoEvents();
                    }
                    return DRDataStructures.TriStateResult.False;
                }
                catch
                {
                    return DRDataStructures.TriStateResult.Unknown;
                }
                finally
                {
                    if (libraryHandle != IntPtr.Zero)
                    {
                        DRWin32API.Kernel32API.FreeLibrary(libraryHandle);
                    }
                }
            }

            /// <summary>
            /// Reads the whole file without changing it, takes the Subsystem field straight from
            /// the header bytes and compares it with fileSubSystems. Read failures and offsets past
            /// the end of a short file end in the catch as Unknown.
            /// </summary>
            public static DRDataStructures.TriStateResult IsPEFileSubSystem(string fileName, DRWin32API.PE_FILE_SUBSYSTEMS fileSubSystems)
            {
                try
                {
                    byte[] peFileData = null;
                    DRWin32API.PE_FILE_SUBSYSTEMS fileSubsystem;
                    Exception FileSystemReadError = null;
                    if (DRFileSystemOperationsClass.ReadFileNonInvasive(fileName, out peFileData, ref FileSystemReadError) == false)
                    {
                        throw FileSystemReadError;
                    }
                    // e_lfanew, the DWORD at offset 60 of the DOS header, gives the file offset of
                    // the PE signature.
                    int PE_Header_offset = BitConverter.ToInt32(new byte[] { peFileData[60], peFileData[61], peFileData[62], peFileData[63] }, 0);
                    // Subsystem sits 92 bytes after the signature: 4 for the signature, 20 for the
                    // file header and 68 into the optional header, the same for PE32 and PE32+.
                    // Example: e_lfanew 0x80 reads bytes 0xDC and 0xDD as a little-endian UInt16.
                    fileSubsystem = (DRWin32API.PE_FILE_SUBSYSTEMS)(BitConverter.ToUInt16(new byte[] { peFileData[(PE_Header_offset + 92)], peFileData[(PE_Header_offset + 93)] }, 0));
                    // A subsystem other than fileSubSystems returns False. A match on a subsystem
                    // listed below returns True, and a match on any other value returns Unknown.
                    if (fileSubsystem != fileSubSystems)
                    {
                        return DRDataStructures.TriStateResult.False;
                    }
                    if (fileSubsystem == DRWin32API.PE_FILE_SUBSYSTEMS.IMAGE_SUBSYSTEM_NATIVE)
                    {
                        return DRDataStructures.TriStateResult.True;
                    }
                    else if (fileSubsystem == DRWin32API.PE_FILE_SUBSYSTEMS.IMAGE_SUBSYSTEM_NATIVE_WINDOWS)
                    {
                        return DRDataStructures.TriStateResult.True;
                    }
                    else if (fileSubsystem == DRWin32API.PE_FILE_SUBSYSTEMS.IMAGE_SUBSYSTEM_OS2_CUI)
                    {
                        return DRDataStructures.TriStateResult.True;
                    }
                    else if (fileSubsystem == DRWin32API.PE_FILE_SUBSYSTEMS.IMAGE_SUBSYSTEM_POSIX_CUI)
                    {
                        return DRDataStructures.TriStateResult.True;
                    }
                    else if (fileSubsystem == DRWin32API.PE_FILE_SUBSYSTEMS.IMAGE_SUBSYSTEM_WINDOWS_CE_GUI)
                    {
                        return DRDataStructures.TriStateResult.True;
                    }
                    else if (fileSubsystem == DRWin32API.PE_FILE_SUBSYSTEMS.IMAGE_SUBSYSTEM_WINDOWS_CUI)
                    {
                        return DRDataStructures.TriStateResult.True;
                    }
                    else if (fileSubsystem == DRWin32API.PE_FILE_SUBSYSTEMS.IMAGE_SUBSYSTEM_WINDOWS_GUI)
                    {
                        return DRDataStructures.TriStateResult.True;
                    }
                    else
                    {
                        return DRDataStructures.TriStateResult.Unknown;
                    }
                }
                catch (Exception)
                {
                    return DRDataStructures.TriStateResult.Unknown;
                }
            }

            /// <summary>
            /// Reads the first two bytes and compares them with MZ ignoring case, so mz also
            /// passes. A file shorter than two bytes leaves zero bytes in the buffer and fails the
            /// compare; an unreadable file returns false.
            /// </summary>
            public static bool IsFileValidPEByMZHeader(string fileName)
            {
                try
                {
                    Byte[] mzHeader = new byte[2];
                    using (FileStream peDataFileToRead = File.OpenRead(fileName))
                    {
                        peDataFileToRead.Read(mzHeader, 0, 2);
                        peDataFileToRead.Close();
                    }
                    return (string.Compare(Encoding.Default.GetString(mzHeader), "MZ", StringComparison.InvariantCultureIgnoreCase) == 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Counts the file as a valid PE if ImageLoad can map it; the mapping is released
            /// straight away in finally, and any failure gives false.
            /// </summary>
            public static bool IsFileValidPEByImageLoad(string fileName)
            {
                IntPtr libraryHandle = IntPtr.Zero;
                try
                {
                    libraryHandle = DRWin32API.ImageHelperAPI.ImageLoad(fileName, null);
                    if (libraryHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }
                    else
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
                finally
                {
                    if (libraryHandle != IntPtr.Zero)
                    {
                        DRWin32API.ImageHelperAPI.ImageUnload(libraryHandle);
                    }
                }
            }

            /// <summary>
            /// Rejects only two cross cases: an i386 image on a 64-bit processor and an AMD64 image
            /// on a 32-bit one. Any image that neither check flags returns true; only an exception
            /// returns false.
            /// </summary>
            public static bool IsPEFileSameMachineTypeLikeDREnvironment(string fileName)
            {
                DRWin32API.ImageHelperAPI.MachineSignature ProcessorMachineType = DRWin32API.ImageHelperAPI.MachineSignature.IMAGE_FILE_MACHINE_UNKNOWN;
                try
                {
                    // Any processor not reported as 32-bit is treated as AMD64.
                    if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                    {
                        ProcessorMachineType = DRWin32API.ImageHelperAPI.MachineSignature.IMAGE_FILE_MACHINE_I386;
                    }
                    else
                    {
                        ProcessorMachineType = DRWin32API.ImageHelperAPI.MachineSignature.IMAGE_FILE_MACHINE_AMD64;
                    }
                    if ((IsPEFileSpecificMachineType(fileName, DRWin32API.ImageHelperAPI.MachineSignature.IMAGE_FILE_MACHINE_I386) == true) && (ProcessorMachineType == DRWin32API.ImageHelperAPI.MachineSignature.IMAGE_FILE_MACHINE_AMD64))
                    {
                        return false;
                    }
                    if ((IsPEFileSpecificMachineType(fileName, DRWin32API.ImageHelperAPI.MachineSignature.IMAGE_FILE_MACHINE_AMD64) == true) && (ProcessorMachineType == DRWin32API.ImageHelperAPI.MachineSignature.IMAGE_FILE_MACHINE_I386))
                    {
                        return false;
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            public static bool IsPEFileSpecificMachineType(string fileName, DRWin32API.ImageHelperAPI.MachineSignature machineTypeToCheckFor)
            {
                return DRStaticMethods.BinaryDataOperations.IsFlagSet(GetPEFileMachineType(fileName), machineTypeToCheckFor);
            }

            /// <summary>
            /// Maps the image with ImageLoad, using the file's own directory as the search path,
            /// follows LOADED_IMAGE.FileHeader to the NT headers and reads the Machine field from
            /// the file header. Returns IMAGE_FILE_MACHINE_UNKNOWN when the load fails or throws.
            /// </summary>
            public static DRWin32API.ImageHelperAPI.MachineSignature GetPEFileMachineType(string fileName)
            {
                IntPtr libraryHandle = IntPtr.Zero;
                DRWin32API.ImageHelperAPI.MachineSignature machineType = DRWin32API.ImageHelperAPI.MachineSignature.IMAGE_FILE_MACHINE_UNKNOWN;
                try
                {
                    libraryHandle = DRWin32API.ImageHelperAPI.ImageLoad(fileName, Path.GetDirectoryName(fileName));
                    if (libraryHandle != IntPtr.Zero)
                    {
                        // ImageLoad's return value points at a LOADED_IMAGE struct, so the handle
                        // itself is read as that struct.
                        DRWin32API.ImageHelperAPI.LOADED_IMAGE loadedImage = DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.ImageHelperAPI.LOADED_IMAGE>.PtrToStructure(libraryHandle);
                        DRWin32API.ImageHelperAPI.IMAGE_NT_HEADERS_ARCHITECTURE_NEUTRAL ntHeaders = DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.ImageHelperAPI.IMAGE_NT_HEADERS_ARCHITECTURE_NEUTRAL>.PtrToStructure(loadedImage.FileHeader);
                        machineType = ntHeaders.FileHeader.MachineSignature;
                    }
                    return machineType;
                }
                catch
                {
                    return machineType;
                }
                finally
                {
                    if (libraryHandle != IntPtr.Zero)
                    {
                        // Unload errors are swallowed so they cannot replace the machine type
                        // already chosen for return.
                        try
                        {
                            DRWin32API.ImageHelperAPI.ImageUnload(libraryHandle);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            public static void GetDotNETPEDateTimeStampAndVersionFromFile(string fileName, out DateTime creationTime, out Version assemblyVersion)
            {
                DateTime defaultTimeStamp = new DateTime(1970, 1, 1);
                Version defaultResourceVersion = new Version();
                try
                {
                    // The timestamp helper has its own fallback to the Unix epoch, so a read
                    // failure still leaves defaultTimeStamp set.
                    GetPEFileDateTimeStampFromPEFile(fileName, out defaultTimeStamp);
                    creationTime = defaultTimeStamp;
                    assemblyVersion = defaultResourceVersion;
                }
                catch
                {
                    creationTime = defaultTimeStamp;
                    assemblyVersion = defaultResourceVersion;
                }
            }



            /// <summary>
            /// Decides whether a file is a managed assembly by checking that the CLR runtime header
            /// data directory, entry 14, has a nonzero address and size. The file is opened
            /// read-only with FileShare.ReadWrite so it can be read while other processes have it
            /// open for writing. Files too short for a read give Unknown.
            /// </summary>
            public static DRDataStructures.TriStateResult IsFileValidPEManagedAssmebly(string fileName)
            {
                try
                {
                    int peHeaderOffsetNumber = 60;
                    int peHeaderAddress = 0;
                    UInt16 architecture = 0;
                    int virtualAddress = 0;
                    int imageSize = 0;
                    using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            fs.Seek(peHeaderOffsetNumber, SeekOrigin.Begin);
                            peHeaderAddress = br.ReadInt32();
                            // Skips the 4-byte PE signature and the 20-byte file header to land on
                            // the optional header's Magic field.
                            fs.Seek(peHeaderAddress + 4, SeekOrigin.Begin);
                            fs.Seek(20, SeekOrigin.Current);
                            architecture = br.ReadUInt16();
                            // After Magic the stream is 2 bytes into the optional header; entry 14
                            // starts at 208 in PE32 (96 + 14 × 8) and at 224 in PE32+ (112 + 14 ×
                            // 8), hence 206 and 222 more.
                            if (architecture == 0x10B)
                            {
                                fs.Seek(206, SeekOrigin.Current); //advance 206 more bytes (to the CLR header directory of a PE32 image)
                            }
                            else if (architecture == 0x20B)
                            {
                                fs.Seek(222, SeekOrigin.Current); //advance 222 more bytes (to the CLR header directory of a PE32+ image)
                            }
                            // A data directory entry is an RVA followed by a size; both must be
                            // nonzero for True.
                            virtualAddress = br.ReadInt32();
                            imageSize = br.ReadInt32();
                            if ((virtualAddress != 0) && (imageSize != 0))
                            {
                                return DRDataStructures.TriStateResult.True;
                            }
                            else
                            {
                                return DRDataStructures.TriStateResult.False;
                            }
                        }
                    }
                }
                catch
                {
                    return DRDataStructures.TriStateResult.Unknown;
                }
            }

            /// <summary>
            /// Loads dbghelp.dll, binds its GetTimestampForLoadedLibrary export through a delegate
            /// and calls it with peBytes; the returned seconds are added to the Unix epoch.
            /// Example: 3600 gives one hour past the epoch. Any failure returns 0 with the epoch
            /// itself, so a failure looks the same as a genuine zero stamp.
            /// </summary>
            public static UInt32 GetPEFileDateTimeStampFromPEByteArrayNative(byte[] peBytes, out DateTime creationTime)
            {
                IntPtr libraryHandle = IntPtr.Zero;
                DateTime defaultTimeStamp = new DateTime(1970, 1, 1);
                UInt32 rawTimeStamp = 0;
                try
                {
                    libraryHandle = DRWin32API.Kernel32API.LoadLibrarySafe("dbghelp.dll");
                    if (libraryHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }
                    IntPtr procAddress = DRWin32API.Kernel32API.GetProcAddress(libraryHandle, "GetTimestampForLoadedLibrary");
                    if (procAddress == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }
                    DRWin32API.GetTimestampForLoadedLibraryDelegateByteArray GetTimestampForLoadedLibrary = (DRWin32API.GetTimestampForLoadedLibraryDelegateByteArray)Marshal.GetDelegateForFunctionPointer(procAddress, typeof(DRWin32API.GetTimestampForLoadedLibraryDelegateByteArray));
                    rawTimeStamp = GetTimestampForLoadedLibrary(peBytes);
                    creationTime = defaultTimeStamp.AddSeconds(rawTimeStamp);
                    return rawTimeStamp;
                }
                catch
                {
                    creationTime = defaultTimeStamp;
                    return 0;
                }
                finally
                {
                    // The bound delegate is only usable while dbghelp.dll stays loaded, so it must
                    // not be kept beyond this call.
                    if (libraryHandle != IntPtr.Zero)
                    {
                        DRWin32API.Kernel32API.FreeLibrary(libraryHandle);
                    }
                }
            }

            /// <summary>
            /// Reads the same header timestamp as the file variant, from bytes already in memory
            /// and without native calls. Example: e_lfanew 0x80 reads bytes 0x88 to 0x8B
            /// little-endian, and a value of 86400 gives one day past the Unix epoch. Arrays too
            /// short for these offsets end in the catch with 0 and the epoch.
            /// </summary>
            public static UInt32 GetPEFileDateTimeStampFromPEByteArray(byte[] peBytes, out DateTime creationTime)
            {
                DateTime defaultTimeStamp = new DateTime(1970, 1, 1);
                try
                {
                    UInt32 rawTimeStamp = 0;
                    // The PE header offset is read from the DWORD at 60. The timestamp is the
                    // DWORD at signature + 8: 4 for the signature, 2 for Machine, 2 for
                    // NumberOfSections.
                    int peHeaderOffset = BitConverter.ToInt32(peBytes, 60);
                    rawTimeStamp = BitConverter.ToUInt32(new byte[] { peBytes[peHeaderOffset + 8], peBytes[peHeaderOffset + 9], peBytes[peHeaderOffset + 10], peBytes[peHeaderOffset + 11] }, 0);
                    creationTime = defaultTimeStamp.AddSeconds(rawTimeStamp);
                    return rawTimeStamp;
                }
                catch
                {
                    creationTime = defaultTimeStamp;
                    return 0;
                }
            }

            /// <summary>
            /// Loads the entire file into memory, then reads the DWORD at e_lfanew + 8 as seconds
            /// since the Unix epoch. Files larger than Int32.MaxValue bytes fail before the header
            /// is parsed and, like any other error, give 0 and the epoch.
            /// </summary>
            public static UInt32 GetPEFileDateTimeStampFromPEFile(string fileName, out DateTime creationTime)
            {
                DateTime defaultTimeStamp = new DateTime(1970, 1, 1);
                try
                {
                    UInt32 rawTimeStamp = 0;
                    using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        byte[] exeBinary = new byte[fs.Length];
                        int readedBytes = fs.Read(exeBinary, 0, Convert.ToInt32(fs.Length));
                        int peHeaderOffset = BitConverter.ToInt32(exeBinary, 60);
                        rawTimeStamp = BitConverter.ToUInt32(new byte[] { exeBinary[peHeaderOffset + 8], exeBinary[peHeaderOffset + 9], exeBinary[peHeaderOffset + 10], exeBinary[peHeaderOffset + 11] }, 0);
                        fs.Close();
                        fs.Dispose();
                    }
                    creationTime = defaultTimeStamp.AddSeconds(rawTimeStamp);
                    return rawTimeStamp;
                }
                catch
                {
                    creationTime = defaultTimeStamp;
                    return 0;
                }
            }
        }
        #endregion
        #region Methods-Debugging Operations
        public sealed partial class DebuggingOperations
        {
            #region Methods

            /// <summary>
            /// Writes the runtime type name, ToString() and the property listing from
            /// RuntimeOperations.GetObjectProperties as one block through OutputDebugStringDebug. A
            /// null argument, or any exception while building the text, is swallowed and skips the
            /// output.
            /// </summary>
            public static void DumpObjectToConsoleOutput(Object objectToDump)
            {
                try
                {
                    OutputDebugStringDebug("[Object Dump]" + "\r\n" +
                                           "Object Name: " + objectToDump.GetType().Name + "\r\n" +
                                           "Object String: " + objectToDump.ToString() + "\r\n" +
                                           DRStaticMethods.RuntimeOperations.GetObjectProperties(objectToDump, false, null));
                }
                catch
                {
                }
            }

            #endregion
        }
        #endregion
    }
}
