using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Dialog to pick a computer of the network: when shown it lists the workstations and servers
    /// of the local computer's workgroup or domain; a computer is picked from the list or its name
    /// typed. OK returns the name in SelectedComputer.
    /// </summary>
    internal sealed partial class DRBrowseForComputersForm : DRBaseForm
    {
        public DRBrowseForComputersForm()
        {
            InitializeComponent();

            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Browse for Computers ...";
        }

        /// <summary>
        /// The name of the picked computer.
        /// </summary>
        public string SelectedComputer
        {
            get { return drTextBoxClassComputerName.Text.Trim(); }
        }

        /// <summary>
        /// The names of the workstations and servers in the local computer's workgroup or domain.
        /// Throws when the network cannot be searched.
        /// </summary>
        internal static List<string> FindNetworkComputers_ThrowsException()
        {
            DRWNetworkLibrary.WNBrowseForNetworkObjects networkBrowser = new DRWNetworkLibrary.WNBrowseForNetworkObjects();
            DRWNetworkLibrary.WNNetworkQueryObjectsResult searchResult;

            if (networkBrowser.StartSearch(networkBrowser.WorkGroupOrDomainName,
                    DRWin32API.SVWorkstationAndServerTypes.SV_TYPE_WORKSTATION | DRWin32API.SVWorkstationAndServerTypes.SV_TYPE_SERVER,
                    out searchResult) != WNBFCStatusCodes.WNBFC_SUCCCESS_NO_ERROR)
            {
                throw networkBrowser.LastException.Exception;
            }

            List<string> computerNames = new List<string>();

            foreach (DRWNetworkLibrary.WNNetworkObject networkObject in searchResult.NetworkObjectsList)
            {
                computerNames.Add(networkObject.NetworkObjectName);
            }

            return computerNames;
        }

        /// <summary>
        /// Searches the network once the dialog is on screen.
        /// </summary>
        private void DRBrowseForComputersForm_Shown(object sender, EventArgs e)
        {
            drLabelClassSearchStatus.Text = "Searching the network, please wait ...";
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                List<string> computerNames = FindNetworkComputers_ThrowsException();

                computerNames.Sort(StringComparer.OrdinalIgnoreCase);
                drListBoxClassComputers.Items.AddRange(computerNames.ToArray());
                drLabelClassSearchStatus.Text = "Computers found: " + computerNames.Count.ToString();
            }
            catch (Exception ex)
            {
                drLabelClassSearchStatus.Text = "Could not search the network. Reason: " + ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void drListBoxClassComputers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (drListBoxClassComputers.SelectedItem != null)
            {
                drTextBoxClassComputerName.Text = drListBoxClassComputers.SelectedItem.ToString();
            }
        }

        private void drListBoxClassComputers_DoubleClick(object sender, EventArgs e)
        {
            if (drListBoxClassComputers.SelectedItem != null)
            {
                drButtonClassOK.PerformClick();
            }
        }

        private void drTextBoxClassComputerName_TextChanged(object sender, EventArgs e)
        {
            drButtonClassOK.Enabled = (drTextBoxClassComputerName.Text.Trim().Length > 0);
        }
    }
}
