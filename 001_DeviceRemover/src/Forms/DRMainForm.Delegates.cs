using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms {
    internal sealed partial class DRMainForm : DRBaseForm {
        /// <summary>
        /// Takes only a flag, so the caller chooses whether the tree view is rebuilt along with the
        /// device information.
        /// </summary>
        private delegate void BuildCurrentDeviceInformationDelegate(bool buildTreeView);
        /// <summary>
        /// Delivers the enumeration results as three string-keyed dictionaries: device instances,
        /// class names and enumerator GUIDs.
        /// </summary>
        public delegate void DeviceRemoverHardwareListEnumerationFinishedDelegate(object sender, Dictionary<string, DRDataStructures.DeviceInstanceObject> systemEnumeratedDevicesList, Dictionary<string, string> systemAllEnumeratedDeviceClasses, Dictionary<string, Guid> systemEnumeratedDeviceEnumerators);
        public delegate void DeviceRemoverHardwareListEnumerationStartedDelegate(object sender);
        /// <summary>
        /// Carries a progress message and an integer step.
        /// </summary>
        private delegate void ReportDRApplicationLoadingAndInitializationProgressDelegate(string progressMessage, int stepTo100Percent);
        /// <summary>
        /// Passes the WM_DEVICECHANGE subtype together with the original window message.
        /// </summary>
        public delegate void WindowsDeviceNotificationArrivedDelegate(DRWin32API.WM_DEVICECHANGE_MESSAGES wM_DEVICECHANGE_MESSAGES, Message m);
    }
}
