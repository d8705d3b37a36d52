using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using Microsoft.Win32;
using Xunit;
using DeviceRemoverCommands = DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The file tools of Tools > System > Advanced DR Tools, each on a file of its own, on the stand-ins' Windows folder
    /// and registry.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class FileToolsTests : IDisposable
    {
        private readonly MainFormFixture mainForm;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.FileTools." + Path.GetRandomFileName());
        private readonly string windows = Environment.GetEnvironmentVariable("SystemRoot");

        public FileToolsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
            Directory.CreateDirectory(folder);
        }

        [Fact]
        public void MarkFileForDeletionOnBootRecordsThePendingDeletionAndLpbfListsIt()
        {
            string file = Path.Combine(folder, "delete-me.log");
            File.WriteAllText(file, "x");
            UiThread.AnswerFileDialogsWith(file);

            mainForm.Click("markFileForDeleteOnRebootdrToolStripMenuItemClass");

            string[] pending = (string[])Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations", null);
            int index = Array.LastIndexOf(pending, @"\??\" + file);
            Assert.True(index >= 0 && string.IsNullOrEmpty(pending[index + 1]));
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("LPBF")));
            Assert.Contains("Files marked for boot time deletion: ", mainForm.Log());
            Assert.Contains(file, mainForm.Log());
        }

        [Fact]
        public void CheckSingleFileProtectionStateTellsAProtectedDriverFromAFileOfOurOwn()
        {
            string own = Path.Combine(folder, "own.sys");
            File.WriteAllText(own, "MZ");

            string[] results = mainForm.DialogsAfterPicking("drToolStripMenuItemClassCheckSingleFileProtectionState", Path.Combine(windows, "System32", "drivers", "netkvm.sys"), own)
                .Where(text => !text.Contains("Please select")).ToArray();
            Assert.Equal(2, results.Length);
            Assert.Contains("netkvm.sys", results[0]);
            Assert.Contains("is protected", results[0]);
            Assert.Contains("is NOT protected", results[1]);
        }

        [Fact]
        public void CopyLockedFileSystemObjectCopiesAFileOfOurOwnThroughAShadowCopy()
        {
            string source = Path.Combine(folder, "locked.dat");
            string copy = Path.Combine(folder, "copy.dat");
            File.WriteAllText(source, "hive data");
            UiThread.Answer = form => form.GetType().Name == "DialogForm" ? UiThread.PickFile(form, form.Text.Contains("where to place") ? copy : source) : UiThread.DefaultAnswer(form);

            mainForm.Click("copyLockedFileSystemObjectdrToolStripMenuItemClass");

            Assert.Equal("hive data", File.ReadAllText(copy));
            Assert.Contains("Copying locked file \"" + source + "\" to \"" + copy + "\" ... success.", mainForm.Log());
        }

        [Fact]
        public void RawHiveExportsShadowCopySessionShutsDownAfterItsCleanup()
        {
            // The Raw hive export's sequence: Shutdown after Dispose must not release the backup components again.
            // A second cleanup has nothing left to free or delete.
            var shutdown = System.Threading.Tasks.Task.Run(() =>
            {
                using (var shadowCopy = new DeviceRemover.Classes.DRVSSVolmeShadowCopyClass())
                    return shadowCopy.InitializeVolumeShadowCopyInterface() && shadowCopy.DoSnapShotVolume(Path.GetPathRoot(windows))
                        && shadowCopy.CleanupSnapshots() && shadowCopy.CleanupSnapshots() && shadowCopy.ShudownVolumeShadowCopyInterface();
            });
            Assert.True(shutdown.Wait(30000) && shutdown.Result);
        }

        [Fact]
        public void DeleteInfCache1DeletesTheDriverStoresInfCache()
        {
            string cache = Path.Combine(windows, "System32", "DriverStore", "INFCACHE.1");
            Directory.CreateDirectory(Path.GetDirectoryName(cache));
            File.WriteAllText(cache, "cache");

            mainForm.Click("deleteINFCHACHE1FileToolStripMenuItem");

            Assert.False(File.Exists(cache));
            Assert.Contains("INFCACHE.1\" file \"" + windows, mainForm.Log());
        }

        [Fact]
        public void VolumeDirtyFlagIsSetOnAMountedVolumeAndUnknownDrivesFail()
        {
            Assert.False(DRDriveOrVolumeDirtyFlagReMountForm.IsVolumeDirty_ThrowsException("E:"));
            DRDriveOrVolumeDirtyFlagReMountForm.MarkVolumeDirty_ThrowsException("E:");
            Assert.True(DRDriveOrVolumeDirtyFlagReMountForm.IsVolumeDirty_ThrowsException("E:"));
            DRDriveOrVolumeDirtyFlagReMountForm.ReMountVolume_ThrowsException("E:");
            Assert.Equal(2, Assert.ThrowsAny<System.ComponentModel.Win32Exception>(() => DRDriveOrVolumeDirtyFlagReMountForm.IsVolumeDirty_ThrowsException("Q:")).NativeErrorCode);
        }

        [Fact]
        public void VerifyCatalogFileTellsAnUnsignedCatalogFromAFileThatIsNone()
        {
            // A PKCS #7 SignedData holding a certificate trust list, without signer.
            string catalog = Path.Combine(folder, "unsigned.cat");
            File.WriteAllBytes(catalog, new byte[] { 0x30, 0x23, 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x07, 0x02, 0xA0, 0x16, 0x30, 0x14,
                0x02, 0x01, 0x01, 0x31, 0x00, 0x30, 0x0B, 0x06, 0x09, 0x2B, 0x06, 0x01, 0x04, 0x01, 0x82, 0x37, 0x0A, 0x01, 0x31, 0x00 });
            string text = Path.Combine(folder, "text.cat");
            File.WriteAllText(text, "no catalog");

            string[] results = mainForm.DialogsAfterPicking("verifyDriverCatalogFiledrToolStripMenuItemClass", catalog, text).Where(dialog => dialog.Contains("Verification Result:")).ToArray();
            Assert.Equal(2, results.Length);
            Assert.Contains("Verification Result: TRUST_E_NOSIGNATURE", results[0]);
            Assert.Contains("Verification Result: ERROR_INVALID_DATA", results[1]);
        }

        [Fact]
        public void ShowWindowsProtectedResourcesMarksTheProtectedFilesOfAFolder()
        {
            string drivers = Path.Combine(windows, "System32", "drivers");
            // More files than the 16 rows that Mono's list lays out before its update ends.
            string[] own = Enumerable.Range(0, 16).Select(index => Path.Combine(drivers, "own-test-" + index + ".sys")).ToArray();
            Array.ForEach(own, file => File.WriteAllText(file, "MZ"));
            int errorsBefore = UiThread.Snapshot(UiThread.ErrorReports).Length;
            try
            {
                mainForm.Click("drToolStripMenuItemClassShowWindowsProtectedResources");
                Form resources = UiThread.Field<Form>(mainForm.Form, "DRWindowsResourceProtectionForm");
                UiThread.Run(() =>
                {
                    // The user picks the folder in the window's folder tree, then starts the analysis.
                    resources.GetType().GetMethod("drFolderBrowserClassFolderBrowser_DirectoryOrPathSelected", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(resources, new object[] { null, drivers });
                    UiThread.Click(UiThread.Field<Button>(resources, "drButtonClassStartAnalyzing"));
                });

                var states = UiThread.Run(() => UiThread.Field<ListView>(resources, "drListViewExClassProtectedFiles").Items.Cast<ListViewItem>()
                    .ToDictionary(item => Path.GetFileName(item.SubItems["FileFullPath"].Text), item => item.SubItems["FileProtectionStatus"].Text));
                Assert.Equal("Protected", states["netkvm.sys"]);
                Assert.Equal("Unprotected", states["own-test-0.sys"]);
                Assert.Empty(UiThread.Snapshot(UiThread.ErrorReports).Skip(errorsBefore));
            }
            finally
            {
                UiThread.Run(() => UiThread.Field<Form>(mainForm.Form, "DRWindowsResourceProtectionForm").Hide());
                Array.ForEach(own, File.Delete);
            }
        }

        [Fact]
        public void StartExecutableWithDifferentUserRunsTheProgramAsThisUser()
        {
            string marker = Path.Combine(folder, "ran-as.txt");
            string program = Path.Combine(folder, "whoami.sh");
            File.WriteAllText(program, "#!/bin/sh\nid -un > '" + marker + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x '" + program + "'").WaitForExit();
            UiThread.AnswerFileDialogsWith(program);

            mainForm.Click("runAsDifferentUserdrToolStripMenuItemClass");

            Assert.True(UiThread.WaitFor(() => File.Exists(marker) && File.ReadAllText(marker).Length > 0, 30), mainForm.Log());
            Assert.Equal(Environment.UserName, File.ReadAllText(marker).Trim());
        }

        [Fact]
        public void ExecuteWithStandardUserRightsStartsTheProgramThroughASaferToken()
        {
            string marker = Path.Combine(folder, "ran np.txt");
            string program = Path.Combine(folder, "np.sh");
            File.WriteAllText(program, "#!/bin/sh\necho \"$1\" > \"$2\"\n");
            System.Diagnostics.Process.Start("chmod", "+x '" + program + "'").WaitForExit();

            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("EXECNP \"" + program + "\" first \"" + marker + "\"")));

            Assert.True(UiThread.WaitFor(() => File.Exists(marker), 30), mainForm.Log());
            Assert.Equal("first", File.ReadAllText(marker).Trim());
        }

        public void Dispose()
        {
            UiThread.Answer = UiThread.DefaultAnswer;
            Directory.Delete(folder, true);
        }
    }
}
