using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Lists the present devices with the power state each device was last in (D0 working to D3
    /// off), as the device's power data reports it. The window is created once by the main form
    /// and hidden when closed; Refresh reads the states again.
    /// </summary>
    internal sealed partial class DRDevicePowerStatesForm : DRBaseForm
    {
        private readonly DRMainForm drMainForm;

        public DRDevicePowerStatesForm(DRMainForm drmainForm)
        {
            drMainForm = drmainForm;
            InitializeComponent();

            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Device Power States ...";
        }

        /// <summary>
        /// Reads the present devices and fills the list with their power states. A device whose
        /// power data cannot be read is listed as "Not available"; a failure to read the devices
        /// is reported in the error dialog and leaves the list empty.
        /// </summary>
        public void BuildDevicePowerStatesList()
        {
            drListViewExClassDevicePowerStates.BeginUpdate();

            try
            {
                drListViewExClassDevicePowerStates.Items.Clear();

                using (DRDeviceInformationSetClass deviceInformationSet = new DRDeviceInformationSetClass())
                {
                    if (!deviceInformationSet.OpenDeviceInformationSet(DRWin32API.DeviceInformationSetType.DIGCF_ALLCLASSES | DRWin32API.DeviceInformationSetType.DIGCF_PRESENT))
                    {
                        throw deviceInformationSet.LastWin32Exception;
                    }

                    Dictionary<string, DRDataStructures.DeviceInstanceObject> devices = deviceInformationSet.GetDeviceObjects();

                    if (devices == null)
                    {
                        throw deviceInformationSet.LastWin32Exception;
                    }

                    foreach (DRDataStructures.DeviceInstanceObject device in devices.Values)
                    {
                        DRWin32API.CM_POWER_DATA powerData;
                        Exception powerDataError = null;
                        string powerStateText;

                        if (DRStaticMethods.DeviceOperations.GetDevicePowerData(deviceInformationSet.DeviceInformationSet, device.DeviceInfoData, out powerData, ref powerDataError))
                        {
                            powerStateText = GetDevicePowerStateText(powerData.PD_MostRecentPowerState);
                        }
                        else
                        {
                            powerStateText = GetDevicePowerStateText(DRWin32API.DEVICE_POWER_STATE.PowerDeviceNoInformationAvailable);
                        }

                        string deviceName = string.IsNullOrEmpty(device.DeviceFriendlyName) ? device.DeviceName : device.DeviceFriendlyName;

                        ListViewItem deviceItem = drListViewExClassDevicePowerStates.Items.Add(deviceName);
                        deviceItem.SubItems.Add(powerStateText);
                        deviceItem.SubItems.Add(device.DeviceClassName);
                        deviceItem.SubItems.Add(device.DeviceInstanceId);
                        deviceItem.ToolTipText = deviceName + "\nPower State: " + powerStateText + "\nDevice Instance ID: " + device.DeviceInstanceId;
                    }
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
            finally
            {
                drListViewExClassDevicePowerStates.EndUpdate();
                drToolStripStatusLabelClassDevicesCount.Text = "Devices: " + drListViewExClassDevicePowerStates.Items.Count.ToString();
            }
        }

        /// <summary>
        /// The readable name of a device power state.
        /// </summary>
        internal static string GetDevicePowerStateText(DRWin32API.DEVICE_POWER_STATE powerState)
        {
            switch (powerState)
            {
                case DRWin32API.DEVICE_POWER_STATE.PowerDeviceD0:
                    return "D0 (Working)";

                case DRWin32API.DEVICE_POWER_STATE.PowerDeviceD1:
                    return "D1 (Low Power)";

                case DRWin32API.DEVICE_POWER_STATE.PowerDeviceD2:
                    return "D2 (Low Power)";

                case DRWin32API.DEVICE_POWER_STATE.PowerDeviceD3:
                    return "D3 (Off)";

                case DRWin32API.DEVICE_POWER_STATE.PowerDeviceUnspecified:
                    return "Unspecified";

                default:
                    return "Not available";
            }
        }

        private void drToolStripMenuItemClassRefresh_Click(object sender, EventArgs e)
        {
            BuildDevicePowerStatesList();
        }

        private void drToolStripMenuItemClassHide_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing only hides the window; it closes for real when the application or Windows ends.
        /// </summary>
        private void DRDevicePowerStatesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void DRDevicePowerStatesForm_VisibleChanged(object sender, EventArgs e)
        {
            drMainForm.showDevicePowerStatesdrToolStripMenuItemClass.Checked = Visible;
        }
    }
}
