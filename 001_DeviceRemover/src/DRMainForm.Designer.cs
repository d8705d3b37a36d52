using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using System;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Management;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRemover.Properties;
using DeviceRemover.Tools;

namespace DeviceRemover
{
    internal partial class DRMainForm : DRBaseForm
    {
        #region Designer Properties
        internal DRArchiveFilePackerForm DRFileArchivePackerForm;
        private bool enableProcessesThreadRefreshing;

        private System.ComponentModel.IContainer components;
        private DRToolStripMenuItemClass reloadDevicesListToolStripMenuItem;
        private DRButtonClass buttonReloadDevicesList;
        private DRButtonClass buttonRemoveAllChecked;
        private DRButtonClass buttonRemoveSelected;
        private DRToolStripMenuItemClass exportDevicesListToolStripMenuItem;
        private DRToolStripMenuItemClass reloadDevicesListToolStripMenuItemContext;
        private DRToolStripMenuItemClass removeSelectedToolStripMenuItem;
        private DRToolStripMenuItemClass removeAllCheckedToolStripMenuItem;
        internal DRListViewExClass drListViewDRAvailableDevicesList;
        internal DRTreeViewExClass drTreeViewDRAvailableDevicesTree;
        internal DRTabControlClass tabControlDRDevicesListAndTree;
        internal DRTabPageClass tabPageDevicesList;
        internal DRTabPageClass tabPageDevicesTree;
        private DRToolStripMenuItemClass checkAllDevicesToolStripMenuItem;
        private DRToolStripMenuItemClass unCheckAllDevicesToolStripMenuItem;
        private DRToolStripMenuItemClass treeViewModeToolStripMenuItem;
        private DRToolStripMenuItemClass listViewModeToolStripMenuItem;
        private DRToolTipClass toolTipDRDeviceTT;
        private DRToolStripButtonClass toolStripButtonReloadDevicesList;
        private DRToolStripMenuItemClass printDevices;
        internal DRTabPageClass tabPageDriversAndServices;
        private DRToolStripButtonClass toolStripButtonPrintDevices;
        internal DRListViewExClass drListViewExClassDriversAndServices;
        private DRButtonClass drButtonClassCreateServiceEntry;
        private DRToolStripMenuItemClass drToolStripMenuItemClassServiceDriverListViewMode;
        internal DRTabPageClass tabPageMemoryLoadedDrivers;
        private DRListViewExClass drListViewExClassInMemoryLoadedDrivers;
        private DRToolStripMenuItemClass drToolStripMenuItemClassInMemoryLoadedDriversMode;
        internal DRTabPageClass tabPageSystemProcessesAndHandles;
        private DRListViewExClass drListViewExClassSystemRunningProcesses;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSystemProcessesAndHandles;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassArchiveFilePacker;
        private DRToolStripMenuItemClass drToolStripMenuItemClassGoToServiceProcess;


        private void deviceRemoverFilePackerdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                DRPrivilegedOperationSurfaceForm DRPrivilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null);
                DRPrivilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
                if (DRPrivilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel)
                    return;

                try
                {
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemoverFilePacker.exe", Resources.DeviceRemoverFilePacker_exe_gz, false);
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemoverFilePacker.bat", Resources.DeviceRemoverFilePacker_bat_gz, true);
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                }

                DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException(@"DeviceRemoverFilePacker - Device Remover File [De-]Compression Utility", "cmd.exe", " /K " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(Path.GetDirectoryName(DRStaticData.DeviceRemoverProcess.ExecutableFullPath) + Path.DirectorySeparatorChar + "DeviceRemoverFilePacker.bat"), Icon);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                WriteMessageLog("Error: " + ex.ToString());
                DRExceptionForm drExceptionForm = new DRExceptionForm(this, ex, new System.Diagnostics.StackTrace(true));
                drExceptionForm.ShowDialog();
            }
        }

        private void drToolStripMenuItemClassArchiveFilePacker_Click(object sender, EventArgs e)
        {
            ToggleMenuFormViewAndMenuItem(DRFileArchivePackerForm, drToolStripMenuItemClassArchiveFilePacker);
        }

        private void textBoxCommand_TextChanged(object sender, EventArgs e)
        {
        }



        private void drToolStripMenuItemClassGoToServiceProcess_Click(object sender, EventArgs e)
        {
            try
            {
                object[] objects = (object[])drToolStripMenuItemClassGoToServiceProcess.Tag;

                System.Diagnostics.Process process = (System.Diagnostics.Process)objects[0];
                System.ServiceProcess.ServiceController serviceControllerOriginal = (System.ServiceProcess.ServiceController)objects[1];

                tabControlDRDevicesListAndTree.SelectedTab = tabPageSystemProcessesAndHandles;

                foreach (ListViewItem listViewItem in drListViewExClassSystemRunningProcesses.Items)
                {
                    if (listViewItem.Text == process.ProcessName  && Convert.ToInt32(listViewItem.SubItems["ProcessId"].Text) == process.Id)
                    {
                        listViewItem.Selected = true;
                        listViewItem.EnsureVisible();
                        return;
                    }

                    Application.DoEvents();
                }

                MessageBox.Show("Could not find the Process \"" + process.ToString() + "\" for the Service \"" + serviceControllerOriginal.ServiceName + "\" on your System.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                WriteMessageLog("Error: " + ex.ToString());
                DRExceptionForm drExceptionForm = new DRExceptionForm(this, ex, new System.Diagnostics.StackTrace(true));
                drExceptionForm.ShowDialog();
            }
        }

        private void tabControlDRDevicesListAndTree_Selecting(object sender, TabControlCancelEventArgs e)
        {
            toolTipDRDeviceTT.Hide(drTreeViewDRAvailableDevicesTree);

            if (drListViewDRAvailableDevicesList.Items.Count == 0)
                return;

            if (e.TabPage == tabPageDevicesList)
            {
                AdjustListViewDeletionControlStates();

                listViewModeToolStripMenuItem.Checked = true;
                treeViewModeToolStripMenuItem.Checked = false;
                drToolStripMenuItemClassServiceDriverListViewMode.Checked = false;
                drToolStripMenuItemClassInMemoryLoadedDriversMode.Checked = false;
                drToolStripMenuItemClassSystemProcessesAndHandles.Checked = false;

                buttonReloadDevicesList.Text = "Re&load Devices List";
                reloadDevicesListToolStripMenuItem.Text = "Re&load Devices List";
                toolStripButtonReloadDevicesList.Text = "Re&load Devices List";
                reloadDevicesListToolStripMenuItemContext.Text = "Re&load Devices List";
                toolStripButtonPrintDevices.Text = "Print Device List";
                printDevices.Text = "Print Device List";

                exportDevicesListToolStripMenuItem.Text = "Export Devices List ...";
                AdjustListViewDeletionControlStates();

                checkAllDevicesToolStripMenuItem.Enabled = true;
                unCheckAllDevicesToolStripMenuItem.Enabled = true;

                drButtonClassCreateServiceEntry.Visible = false;

                if (drListViewDRAvailableDevicesList.Items.Count == 0)
                    BuildCurrentViewInformation();
            }
            else if (e.TabPage == tabPageDevicesTree)
            {
                AdjustTreeViewDeletionControlStates();

                listViewModeToolStripMenuItem.Checked = false;
                treeViewModeToolStripMenuItem.Checked = true;
                drToolStripMenuItemClassServiceDriverListViewMode.Checked = false;
                drToolStripMenuItemClassInMemoryLoadedDriversMode.Checked = false;
                drToolStripMenuItemClassSystemProcessesAndHandles.Checked = false;

                buttonReloadDevicesList.Text = "Re&load Devices Tree";
                reloadDevicesListToolStripMenuItem.Text = "Re&load Devices Tree";
                toolStripButtonReloadDevicesList.Text = "Re&load Devices Tree";
                reloadDevicesListToolStripMenuItemContext.Text = "Re&load Devices Tree";
                toolStripButtonPrintDevices.Text = "Print Device Tree";
                printDevices.Text = "Print Device Tree";

                exportDevicesListToolStripMenuItem.Text = "Export Devices Tree List...";
                AdjustTreeViewDeletionControlStates();

                checkAllDevicesToolStripMenuItem.Enabled = true;
                unCheckAllDevicesToolStripMenuItem.Enabled = true;

                drButtonClassCreateServiceEntry.Visible = false;

                if (drTreeViewDRAvailableDevicesTree.Nodes[0].Nodes.Count == 0)
                    BuildCurrentViewInformation();
            }
            else if (e.TabPage == tabPageDriversAndServices)
            {
                listViewModeToolStripMenuItem.Checked = false;
                treeViewModeToolStripMenuItem.Checked = false;
                drToolStripMenuItemClassServiceDriverListViewMode.Checked = true;
                drToolStripMenuItemClassInMemoryLoadedDriversMode.Checked = false;
                drToolStripMenuItemClassSystemProcessesAndHandles.Checked = false;

                buttonReloadDevicesList.Text = "Re&load Drv/Srv List";
                reloadDevicesListToolStripMenuItem.Text = "Re&load Drv/Srv List";
                toolStripButtonReloadDevicesList.Text = "Re&load Drv/Srv List";
                toolStripButtonPrintDevices.Text = "Print Drv/Srv List";
                printDevices.Text = "Print Drivers/Services List";

                exportDevicesListToolStripMenuItem.Text = "Export Drivers/Services List...";
                reloadDevicesListToolStripMenuItemContext.Text = "Re&load Drv/Srv List";

                buttonRemoveAllChecked.Enabled = false;
                buttonRemoveSelected.Enabled = false;
                removeAllCheckedToolStripMenuItem.Enabled = false;
                removeSelectedToolStripMenuItem.Enabled = false;

                checkAllDevicesToolStripMenuItem.Enabled = false;
                unCheckAllDevicesToolStripMenuItem.Enabled = false;

                drButtonClassCreateServiceEntry.Visible = true;

                if (drListViewExClassDriversAndServices.Items.Count == 0)
                    BuildCurrentViewInformation();
            }
            else if (e.TabPage == tabPageMemoryLoadedDrivers)
            {
                listViewModeToolStripMenuItem.Checked = false;
                treeViewModeToolStripMenuItem.Checked = false;
                drToolStripMenuItemClassServiceDriverListViewMode.Checked = false;
                drToolStripMenuItemClassInMemoryLoadedDriversMode.Checked = true;
                drToolStripMenuItemClassSystemProcessesAndHandles.Checked = false;

                buttonReloadDevicesList.Text = "Re&load Mem Drv List";
                reloadDevicesListToolStripMenuItem.Text = "Re&load Mem Drv List";
                toolStripButtonReloadDevicesList.Text = "Re&load Mem Drv List";
                toolStripButtonPrintDevices.Text = "Print Mem Drv List";
                printDevices.Text = "Print Mem Drv List";

                exportDevicesListToolStripMenuItem.Text = "Export Mem Drv List";
                reloadDevicesListToolStripMenuItemContext.Text = "Re&load Mem Drv List";

                buttonRemoveAllChecked.Enabled = false;
                buttonRemoveSelected.Enabled = false;
                removeAllCheckedToolStripMenuItem.Enabled = false;
                removeSelectedToolStripMenuItem.Enabled = false;

                checkAllDevicesToolStripMenuItem.Enabled = false;
                unCheckAllDevicesToolStripMenuItem.Enabled = false;

                drButtonClassCreateServiceEntry.Visible = false;

                if (drListViewExClassInMemoryLoadedDrivers.Items.Count == 0)
                    BuildCurrentViewInformation();
            }
            else if (e.TabPage == tabPageSystemProcessesAndHandles)
            {
                listViewModeToolStripMenuItem.Checked = false;
                treeViewModeToolStripMenuItem.Checked = false;
                drToolStripMenuItemClassServiceDriverListViewMode.Checked = false;
                drToolStripMenuItemClassInMemoryLoadedDriversMode.Checked = false;
                drToolStripMenuItemClassSystemProcessesAndHandles.Checked = true;

                buttonReloadDevicesList.Text = "Re&load Processes List";
                reloadDevicesListToolStripMenuItem.Text = "Re&load Processes List";
                toolStripButtonReloadDevicesList.Text = "Re&load Processes List";
                toolStripButtonPrintDevices.Text = "Print Processes List";
                printDevices.Text = "Print Processes List";

                exportDevicesListToolStripMenuItem.Text = "Export Processes List";
                reloadDevicesListToolStripMenuItemContext.Text = "Re&load Processes List";

                buttonRemoveAllChecked.Enabled = false;
                buttonRemoveSelected.Enabled = false;
                removeAllCheckedToolStripMenuItem.Enabled = false;
                removeSelectedToolStripMenuItem.Enabled = false;

                checkAllDevicesToolStripMenuItem.Enabled = false;
                unCheckAllDevicesToolStripMenuItem.Enabled = false;

                drButtonClassCreateServiceEntry.Visible = false;

                if (drListViewExClassSystemRunningProcesses.Items.Count == 0)
                    BuildCurrentViewInformation();
            }

            enableProcessesThreadRefreshing = (e.TabPage == tabPageSystemProcessesAndHandles);

            drListViewDRAvailableDevicesList.Update();
            drTreeViewDRAvailableDevicesTree.Update();
        }


        private void backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                DRBackupCurrentViewDriversForm drBackupCurrentViewDriversForm = new DRBackupCurrentViewDriversForm(this);
                drBackupCurrentViewDriversForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                WriteMessageLog("Error: " + ex.ToString());
                DRExceptionForm drExceptionForm = new DRExceptionForm(this, ex, new System.Diagnostics.StackTrace(true));
                drExceptionForm.ShowDialog();
            }
        }
        #endregion

        #region Standard code section

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
