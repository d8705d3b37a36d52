using System;
using System.Windows.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Lists the identifier strings of a device: its instance id, hardware ids, compatible ids,
    /// physical device object name, location, enumerator and service. Multi-string identifiers
    /// give one row per string, in their order of preference.
    /// </summary>
    internal partial class DRDeviceObjectIdentifierStringsExplorerClass : DRUserControlClass
    {
        private DRDataStructures.DeviceInstanceObject selectedDeviceInstanceObject;

        public DRDeviceObjectIdentifierStringsExplorerClass()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The device whose identifier strings are listed; null empties the list.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DRDataStructures.DeviceInstanceObject SelectedDeviceInstanceObject
        {
            get
            {
                return selectedDeviceInstanceObject;
            }

            set
            {
                selectedDeviceInstanceObject = value;
                BuildIdentifierStringsList();
            }
        }

        /// <summary>
        /// Fills the list from the selected device. Identifiers the device does not have are left
        /// out.
        /// </summary>
        private void BuildIdentifierStringsList()
        {
            drListViewExClassIdentifierStrings.BeginUpdate();

            try
            {
                drListViewExClassIdentifierStrings.Items.Clear();

                if (selectedDeviceInstanceObject == null)
                {
                    return;
                }

                AddIdentifierString("Device Instance ID", selectedDeviceInstanceObject.DeviceInstanceId);
                AddIdentifierString("Hardware ID", selectedDeviceInstanceObject.DeviceHardwareId);
                AddIdentifierStrings("Hardware IDs", selectedDeviceInstanceObject.DeviceHardwareIDs);
                AddIdentifierStrings("Compatible IDs", selectedDeviceInstanceObject.DeviceCompatibleIDs);
                AddIdentifierString("Physical Device Object Name", selectedDeviceInstanceObject.DevicePhysicalDeviceObjectName);
                AddIdentifierString("Location", selectedDeviceInstanceObject.DeviceHardwareLocation);
                AddIdentifierString("Enumerator", selectedDeviceInstanceObject.DevicePnPEnumeratorName);
                AddIdentifierString("Service", selectedDeviceInstanceObject.DeviceServiceName);
            }
            finally
            {
                drListViewExClassIdentifierStrings.EndUpdate();
            }
        }

        private void AddIdentifierString(string identifierName, string identifierValue)
        {
            if (string.IsNullOrEmpty(identifierValue))
            {
                return;
            }

            ListViewItem identifierItem = drListViewExClassIdentifierStrings.Items.Add(identifierName);
            identifierItem.SubItems.Add(identifierValue);
            identifierItem.ToolTipText = identifierName + ": " + identifierValue;
        }

        /// <summary>
        /// Adds one row per string, numbered from 1 in the order the device reports them.
        /// </summary>
        private void AddIdentifierStrings(string identifierName, string[] identifierValues)
        {
            if (identifierValues == null)
            {
                return;
            }

            for (int index = 0; index < identifierValues.Length; index++)
            {
                AddIdentifierString(identifierName + " #" + (index + 1).ToString(), identifierValues[index]);
            }
        }
    }
}
