using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DeviceRemover.Classes;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>The Archive File Packer's cabinet maker: the files go into a CAB made by the system folder's makecab.exe.</summary>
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
    }
}
