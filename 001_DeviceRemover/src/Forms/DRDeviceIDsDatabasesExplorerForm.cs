using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using DeviceRemover.Properties;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Browser of the PCI and USB ID databases the application ships (pci.ids/usb.ids format):
    /// vendors with their devices and subsystems or interfaces, and the class lists, as a tree.
    /// The databases are read from the application's databases folder, where they are extracted
    /// at start-up, when the window is first shown. The window is created once by the main form
    /// and hidden when closed.
    /// </summary>
    internal sealed partial class DRDeviceIDsDatabasesExplorerForm : DRBaseForm
    {
        private readonly DRMainForm drMainForm;
        private bool databasesLoaded;

        public DRDeviceIDsDatabasesExplorerForm(DRMainForm drmainForm)
        {
            drMainForm = drmainForm;
            InitializeComponent();

            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Devices and Vendors IDs Databases ...";
        }

        /// <summary>
        /// Reads an ID database into tree nodes. Each line is "id  name"; its leading tabs give
        /// its level below the last line of the level above (vendor, device, subsystem or
        /// interface; class, subclass, programming interface). Comment lines (#) and empty lines
        /// are skipped, as is a line indented deeper than its predecessor allows.
        /// </summary>
        internal static List<TreeNode> ParseDeviceIDsDatabase(TextReader databaseReader)
        {
            List<TreeNode> topLevelNodes = new List<TreeNode>();
            List<TreeNode> currentParents = new List<TreeNode>();
            string line;

            while ((line = databaseReader.ReadLine()) != null)
            {
                if ((line.Trim().Length == 0) || line.TrimStart().StartsWith("#"))
                {
                    continue;
                }

                int level = 0;

                while ((level < line.Length) && (line[level] == '\t'))
                {
                    level++;
                }

                if (level > currentParents.Count)
                {
                    continue;
                }

                // "8086  Intel Corporation" is shown as "8086 - Intel Corporation".
                string entry = line.Substring(level).Trim();
                int nameSeparator = entry.IndexOf("  ", StringComparison.Ordinal);
                string entryText = (nameSeparator > 0) ? entry.Substring(0, nameSeparator) + " - " + entry.Substring(nameSeparator).Trim() : entry;

                TreeNode entryNode = new TreeNode(entryText);

                if (level == 0)
                {
                    topLevelNodes.Add(entryNode);
                }
                else
                {
                    currentParents[level - 1].Nodes.Add(entryNode);
                }

                currentParents.RemoveRange(level, currentParents.Count - level);
                currentParents.Add(entryNode);
            }

            return topLevelNodes;
        }

        /// <summary>
        /// Loads both databases into the tree, one root node each. The database files are
        /// extracted from the application's resources first when they are missing.
        /// </summary>
        private void LoadDeviceIDsDatabases()
        {
            Cursor = Cursors.WaitCursor;
            drTreeViewExClassDatabases.BeginUpdate();

            try
            {
                drTreeViewExClassDatabases.Nodes.Clear();

                string pciDatabaseFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder, Resources.pcidatabase_ids);
                string usbDatabaseFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder, Resources.usbdatabase_ids);

                if (!File.Exists(pciDatabaseFile) || !File.Exists(usbDatabaseFile))
                {
                    DRStaticMethods.DeviceRemoverOperations.LoadAndInitializeDeviceIdFilesInternal_ThrowsException();
                }

                AddDatabaseRootNode("PCI IDs Database (" + Resources.pcidatabase_ids + ")", pciDatabaseFile);
                AddDatabaseRootNode("USB IDs Database (" + Resources.usbdatabase_ids + ")", usbDatabaseFile);

                databasesLoaded = true;
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
            finally
            {
                drTreeViewExClassDatabases.EndUpdate();
                Cursor = Cursors.Default;
            }
        }

        private void AddDatabaseRootNode(string rootNodeText, string databaseFile)
        {
            List<TreeNode> databaseEntries;

            using (StreamReader databaseReader = new StreamReader(databaseFile, true))
            {
                databaseEntries = ParseDeviceIDsDatabase(databaseReader);
            }

            TreeNode rootNode = drTreeViewExClassDatabases.Nodes.Add(rootNodeText + " - " + databaseEntries.Count.ToString() + " entries");
            rootNode.Nodes.AddRange(databaseEntries.ToArray());
        }

        private void drToolStripMenuItemClassHide_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing only hides the window; it closes for real when the application or Windows ends.
        /// </summary>
        private void DRDeviceIDsDatabasesExplorerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// The databases are read the first time the window is shown, not when it is created at
        /// start-up.
        /// </summary>
        private void DRDeviceIDsDatabasesExplorerForm_VisibleChanged(object sender, EventArgs e)
        {
            drMainForm.drToolStripMenuItemClassDeviceIDsDatabasesExplorer.Checked = Visible;

            if (Visible && !databasesLoaded)
            {
                LoadDeviceIDsDatabases();
            }
        }
    }
}
