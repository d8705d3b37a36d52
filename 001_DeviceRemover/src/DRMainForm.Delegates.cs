/*
 * Declares three delegate signatures nested in the main form: one taking only a sender for the
 * start of a hardware list enumeration, one that also hands over the enumerated devices, all
 * device classes and the device enumerators as string-keyed dictionaries when it finishes, and one
 * pairing a device-change message value with the raw window Message.
 */
using System;
using System.Web;
using System.Timers;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Media;
using System.ServiceProcess;
using System.Management;
using System.Threading;
using System.Security;
using System.Security.Principal;
using System.Security.AccessControl;
using Microsoft.VisualBasic.Logging;
using DeviceRemover.Globals;
using DeviceRemover.Classes;
using DeviceRemover.Forms;

using Timer = System.Timers.Timer;

namespace DeviceRemover
{
    internal partial class DRMainForm : DRBaseForm
    {
        internal delegate void DeviceRemoverHardwareListEnumerationStartedDelegate(Object sender);
        internal delegate void DeviceRemoverHardwareListEnumerationFinishedDelegate(Object sender, Dictionary<String, DRDataStructures.DeviceInstanceObject> systemEnumeratedDevicesList, Dictionary<String, String> systemAllEnumeratedDeviceClasses, Dictionary<String, Guid> systemEnumeratedDeviceEnumerators);
        internal delegate void WindowsDeviceNotificationArrivedDelegate(DRWin32API.WM_DEVICECHANGE_MESSAGES wM_DEVICECHANGE_MESSAGES, Message m);
    }
}
