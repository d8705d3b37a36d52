using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    [CollectionDefinition(Name)]
    public sealed class MainFormCollection : ICollectionFixture<MainFormFixture>
    {
        public const string Name = "Main form on the stand-ins";
    }

    /// <summary>
    /// The real main form, started once as Main starts it, on a copy of the stand-ins' sample device set
    /// (DR_DEVICES_FILE points at the copy before the form enumerates anything). The user option "ask before
    /// privileged operations" is off, as a user who switched it off in Tools > Options has it, so that device
    /// jobs run without the privileged-operation surface; the program's own confirmations are answered by
    /// <see cref="UiThread"/>.
    /// </summary>
    public sealed class MainFormFixture : IDisposable
    {
        internal DeviceSetFile Devices { get; }
        internal DRMainForm Form { get; private set; }
        internal string[] StartupErrors { get; }
        internal string[] StartupListInstanceIds { get; }
        internal Dictionary<string, string[]> StartupTreeClasses { get; }
        internal string SampleDevicesFile { get { return Devices.SampleFile; } }

        public MainFormFixture()
        {
            Devices = DeviceSetFile.CopyOfSample();
            // Mono's file dialog opens on the desktop folder when it has no last folder yet (a new machine) and stops
            // with a message box if that folder is missing.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Desktop"));
            // The program starts as on a new installation: the Windows libraries a run before extracted (stand-ins
            // without a version resource) are not there yet.
            if (Directory.Exists(DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder))
                Directory.Delete(DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder, true);

            int errorsBefore = UiThread.Snapshot(UiThread.ErrorReports).Length;
            UiThread.Run(() =>
            {
                DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.ActivatePrivilegedOperationCheckDialog = false;
                Form = new DRMainForm();
                Form.Show();
            });
            UiThread.WaitFor(() => Form.Visible && Form.IsHandleCreated);
            StartupErrors = UiThread.Snapshot(UiThread.ErrorReports).Skip(errorsBefore).ToArray();
            StartupListInstanceIds = ListInstanceIds();
            StartupTreeClasses = TreeClasses();
        }

        /// <summary>The devices list: one row per device with its named columns.</summary>
        internal List<Dictionary<string, string>> ListRows()
        {
            return UiThread.Run(() => Form.drListViewDRAvailableDevicesList.Items.Cast<ListViewItem>().Select(item =>
                item.SubItems.Cast<ListViewItem.ListViewSubItem>().Where(subItem => !string.IsNullOrEmpty(subItem.Name))
                    .GroupBy(subItem => subItem.Name).ToDictionary(group => group.Key, group => group.First().Text)).ToList());
        }

        internal string[] ListInstanceIds()
        {
            return ListRows().Select(row => row["DEVICE_INSTANCE_ID"]).ToArray();
        }

        internal Dictionary<string, string> ListRow(string instanceId)
        {
            return ListRows().FirstOrDefault(row => row["DEVICE_INSTANCE_ID"] == instanceId);
        }

        /// <summary>The devices tree: class node text to the instance ids of its device nodes.</summary>
        internal Dictionary<string, string[]> TreeClasses()
        {
            return UiThread.Run(() => Form.drTreeViewDRAvailableDevicesTree.Nodes[0].Nodes.Cast<TreeNode>()
                .ToDictionary(classNode => classNode.Text, classNode => classNode.Nodes.Cast<TreeNode>().Select(node => node.Name).ToArray()));
        }

        internal string Log()
        {
            return UiThread.Run(() => UiThread.Field<Control>(Form, "drRichTextBoxExDRMessages").Text);
        }

        /// <summary>Shows the devices list and selects the one device, as a click on its row does.</summary>
        internal void SelectInList(string instanceId)
        {
            UiThread.Run(() =>
            {
                Form.drTabControlDRDevicesListAndTree.SelectedTab = Form.tabPageDevicesList;
                foreach (ListViewItem item in Form.drListViewDRAvailableDevicesList.Items)
                    item.Selected = item.SubItems["DEVICE_INSTANCE_ID"].Text == instanceId;
                Assert.Equal(1, Form.drListViewDRAvailableDevicesList.SelectedItems.Count);
            });
        }

        /// <summary>Clicks one of the main form's buttons or menu items, named as in its designer.</summary>
        internal void Click(string controlName)
        {
            UiThread.Run(() => UiThread.Click(UiThread.Field<object>(Form, controlName)));
        }

        /// <summary>Runs the menu item once per file, each picked in its file dialog; the text of the windows answered meanwhile.</summary>
        internal string[] DialogsAfterPicking(string menuItem, params string[] files)
        {
            int dialogsBefore = UiThread.Snapshot(UiThread.ShownDialogs).Length;
            foreach (string file in files)
            {
                UiThread.AnswerFileDialogsWith(file);
                Click(menuItem);
            }
            return UiThread.Snapshot(UiThread.ShownDialogs).Skip(dialogsBefore).ToArray();
        }

        /// <summary>Reloads the devices view with the Reload button, which keeps the current display mode.</summary>
        internal void Reload()
        {
            // The button reloads the list of the shown tab (a test before may have left another one shown).
            UiThread.Run(() =>
            {
                if (Form.drTabControlDRDevicesListAndTree.SelectedTab != Form.tabPageDevicesTree)
                    Form.drTabControlDRDevicesListAndTree.SelectedTab = Form.tabPageDevicesList;
            });
            Click("buttonReloadDevicesList");
        }

        public void Dispose()
        {
            // The program disposes its main window, and the tool windows it owns with it, on its thread when it closes;
            // left to the finalizer at the host's exit, their Dispose lays out windows there, beside the user interface thread.
            UiThread.Run(() => Form.Dispose());
            Devices.Dispose();
        }
    }

    /// <summary>
    /// A copy of the stand-ins' sample device set (stubs/win32/devices.txt) in a temporary folder, named by
    /// DR_DEVICES_FILE, and likewise the service set. Changes made behind the program's back stand for what
    /// happens on the machine meanwhile (a device plugged in or gone); a re-enumeration makes the stand-ins
    /// read the file again.
    /// </summary>
    internal sealed class DeviceSetFile : IDisposable
    {
        private readonly string folder;

        public string DevicesFile { get; }

        public string ServicesFile { get; }

        /// <summary>The sample itself (stubs/win32/devices.txt), as it was copied.</summary>
        public string SampleFile { get; private set; }

        private DeviceSetFile(string folder)
        {
            this.folder = folder;
            DevicesFile = Path.Combine(folder, "devices.txt");
            ServicesFile = Path.Combine(folder, "services.txt");
        }

        public static DeviceSetFile CopyOfSample()
        {
            string samples = FindSampleFolder();
            DeviceSetFile set = new DeviceSetFile(Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests." + Path.GetRandomFileName()));
            Directory.CreateDirectory(set.folder);
            set.SampleFile = Path.Combine(samples, "devices.txt");
            File.Copy(Path.Combine(samples, "devices.txt"), set.DevicesFile);
            File.Copy(Path.Combine(samples, "services.txt"), set.ServicesFile);
            Environment.SetEnvironmentVariable("DR_DEVICES_FILE", set.DevicesFile);
            Environment.SetEnvironmentVariable("DR_SERVICES_FILE", set.ServicesFile);
            // The stand-ins may have read another set already: a scan makes them read this one.
            Reenumerate();
            return set;
        }

        private static string FindSampleFolder()
        {
            for (DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); directory != null; directory = directory.Parent)
            {
                string samples = Path.Combine(directory.FullName, "stubs", "win32");
                if (File.Exists(Path.Combine(samples, "devices.txt")))
                    return samples;
            }
            throw new FileNotFoundException("stubs/win32/devices.txt was not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>The device's record ([Device] and its lines) as the file holds it now; null when absent.</summary>
        public string Record(string instanceId)
        {
            return Records(DevicesFile).FirstOrDefault(record => record.Contains("\nInstanceId=" + instanceId + "\n"));
        }

        /// <summary>The service's record ([Service] and its lines) in the service set's file; null when absent.</summary>
        public string ServiceRecord(string name)
        {
            return Records(ServicesFile).FirstOrDefault(record => record.Contains("\nName=" + name + "\n"));
        }

        /// <summary>Takes the device out of the file, as when it leaves the machine, and lets the stand-ins scan.</summary>
        public void RemoveBehindTheProgramsBack(string instanceId)
        {
            File.WriteAllText(DevicesFile, string.Join("\n", Records(DevicesFile).Where(record => !record.Contains("\nInstanceId=" + instanceId + "\n"))));
            Reenumerate();
        }

        /// <summary>Adds a device record to the file, as when a device arrives (it is found on the next scan).</summary>
        public void Add(string record)
        {
            File.AppendAllText(DevicesFile, "\n" + record.Trim() + "\n");
        }

        private static IEnumerable<string> Records(string file)
        {
            string text = File.ReadAllText(file).Replace("\r\n", "\n");
            int start = 0;
            for (int index = text.IndexOf("\n[", StringComparison.Ordinal); index >= 0; index = text.IndexOf("\n[", index + 1, StringComparison.Ordinal))
            {
                yield return text.Substring(start, index + 1 - start);
                start = index + 1;
            }
            yield return text.Substring(start).TrimEnd('\n') + "\n";
        }

        private static void Reenumerate()
        {
            uint root = 0;
            Assert.Equal(DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS, DRWin32API.SetupAPI.CM_Locate_DevNode(ref root, null, DRWin32API.HardwareScanningKind.CM_LOCATE_DEVNODE_NORMAL));
            Assert.Equal(DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS, DRWin32API.SetupAPI.CM_Reenumerate_DevNode(root, DRWin32API.HardwareEnumerationKind.CM_REENUMERATE_SYNCHRONOUS));
        }

        public void Dispose()
        {
            try { Directory.Delete(folder, true); }
            catch (IOException) { }
        }
    }
}
