using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>The Archive File Packer's cabinet maker: the files go into a CAB made by the system folder's makecab.exe.</summary>
    // With the main window, from which the program opens the packer: the packer's thread writes its report to the command
    // shell window through the main window's thread. Without one it made that window on its own thread, and text layout
    // under Mono's libgdiplus is not thread safe.
    [Collection(MainFormCollection.Name)]
    public class FilePackerTests
    {
        [Fact]
        public void CabinetPackageHoldsTheChosenFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.packer." + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "first notes.txt"), "first");
                File.WriteAllText(Path.Combine(folder, "second.log"), "second");
                DRCompressionClass.DRCabinetFile.CabinetFilePackage package = new DRCompressionClass.DRCabinetFile.CabinetFilePackage();
                package.PackageFiles.Add(Path.Combine(folder, "first notes.txt"));
                package.PackageFiles.Add(Path.Combine(folder, "second.log"));
                package.PackageTargetCABFilePath = Path.Combine(folder, "Out", "Package.cab");

                Exception error = new TimeoutException("The packer did not finish.");
                string report = null;
                using (ManualResetEventSlim finished = new ManualResetEventSlim())
                {
                    DRCompressionClass.DRCabinetFile packer = new DRCompressionClass.DRCabinetFile();
                    packer.CABCreationFinished += (information, makeCabReport, creationError) => { report = makeCabReport; error = creationError; finished.Set(); };
                    packer.CreateCabinetFilePackage(package);
                    finished.Wait(TimeSpan.FromSeconds(60));
                }

                Assert.Null(error);
                Assert.Contains("Total files:      2", report);
                using (Process list = Process.Start(new ProcessStartInfo("gcab", "-t \"" + package.PackageTargetCABFilePath + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
                {
                    string contents = list.StandardOutput.ReadToEnd();
                    list.WaitForExit();
                    Assert.Equal(new[] { "first notes.txt", "second.log" }, contents.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SelfExtractingPackageHoldsTheCabinetAndTheManifest()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.packer." + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "Own files"));
            try
            {
                File.WriteAllText(Path.Combine(folder, "Own files", "first notes.txt"), "first");
                File.WriteAllText(Path.Combine(folder, "second.log"), "second");
                DRCompressionClass.DRSelfExtractingExecutable.SelfExecutableFilePackage package = new DRCompressionClass.DRSelfExtractingExecutable.SelfExecutableFilePackage();
                package.AddFileToPackage(Path.Combine(folder, "Own files", "first notes.txt"));
                package.AddFileToPackage(Path.Combine(folder, "second.log"));
                package.SourcesFilesFolderPath = folder;
                package.PackageTargetExeFilePath = Path.Combine(folder, "Package.exe");
                package.MakePackageUACAware = true;

                Exception error = new TimeoutException("The packer did not finish.");
                Thread packerThread = null;
                using (ManualResetEventSlim finished = new ManualResetEventSlim())
                {
                    DRCompressionClass.DRSelfExtractingExecutable packer = new DRCompressionClass.DRSelfExtractingExecutable();
                    packer.SEFCreationFinished += (information, creationError) => { error = creationError; packerThread = Thread.CurrentThread; finished.Set(); };
                    packer.CreateSelfExecutableFilePackage(package);
                    Assert.True(finished.Wait(TimeSpan.FromSeconds(60)));
                    // The manifest is written after the event on the packer's thread, which raises it again if that fails.
                    packerThread.Join(TimeSpan.FromSeconds(60));
                }

                Assert.Null(error);
                IntPtr module = DRWin32API.Kernel32API.LoadLibrarySafe(package.PackageTargetExeFilePath);
                Assert.NotEqual(IntPtr.Zero, DRWin32API.Kernel32API.FindResource(module, "#1", DRWin32API.BinaryResourceTypes.RT_MANIFEST));
                Assert.NotEqual(IntPtr.Zero, DRWin32API.Kernel32API.FindResource(module, "CABINET", DRWin32API.BinaryResourceTypes.RT_RCDATA));
                DRWin32API.Kernel32API.FreeLibrary(module);
                // The cabinet resource: from its signature, as many bytes as its header's cabinet size.
                byte[] image = File.ReadAllBytes(package.PackageTargetExeFilePath);
                int cabinet = Encoding.ASCII.GetString(image).IndexOf("MSCF", StringComparison.Ordinal);
                File.WriteAllBytes(Path.Combine(folder, "Package.cab"), image.Skip(cabinet).Take(BitConverter.ToInt32(image, cabinet + 8)).ToArray());
                using (Process list = Process.Start(new ProcessStartInfo("gcab", "-t \"" + Path.Combine(folder, "Package.cab") + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
                {
                    string contents = list.StandardOutput.ReadToEnd();
                    list.WaitForExit();
                    Assert.Equal(new[] { "first notes.txt", "second.log" }, contents.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
