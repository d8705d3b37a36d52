/*
 * Handles the main window's Windows messages and turns them into log output, form changes and
 * device list rebuilds. WndProc compares m.Msg against device-change, system-command,
 * power-broadcast, WM_NOTIFY and registered shell-hook message ids, plus this program's own
 * restore, destroy and terminate messages. Device-change messages go through
 * ReportAndWriteDeviceEventToLog, which adds a row to the device events log form, writes it to the
 * message log and raises WindowsDeviceNotificationArrived. Most branches check
 * DeviceRemoverCommandShell.DisableRealTimeOutput before writing any output. Messages end in
 * base.WndProc, except the terminate message, which ends the process instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRWin32API;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Forms
{
    #region ========== DRMainForm CLASS ==========

    /// <summary>
    /// Defines an internal sealed partial class that implements a <see cref="DRBaseForm"/>, this class represents the Device Remover's main window.
    /// </summary>
    internal sealed partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Description: A protected method of a <see cref="DRMainForm"/> class, this method overrides a <see cref="Form"/>'s previous Windows Message Process, implement custom procedures and handlers.
        /// </summary>
        /// <param name="m">A <see cref="Message"/> structure describing the current window message.</param>
        /// <remarks>You may override this method to create your own message handling.</remarks>
        protected override void WndProc(ref Message m)
        {
            //If the Message is WM_DEVICECHANGE...
            if (m.Msg == (int)WindowsMessages.WM_DEVICECHANGE) // WM_DEVICECHANGE
            {
                // Every WM_DEVICECHANGE wParam is recorded here before the switch, including
                // values the switch below does not list.
                DeviceRemoverOperations.RecordDeviceChangeMessages((WM_DEVICECHANGE_MESSAGES)m.WParam.ToInt32()); 

                //Log every handled device change message...
                switch ((WM_DEVICECHANGE_MESSAGES)m.WParam.ToInt32())
                {
                    // Each listed DBT value passes its own enum value and the message on. Values
                    // not listed fall to default, so they get no row in the device events list and
                    // do not raise WindowsDeviceNotificationArrived.
                    case WM_DEVICECHANGE_MESSAGES.DBT_CONFIGCHANGECANCELED:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_CONFIGCHANGECANCELED, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_CONFIGCHANGED:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_CONFIGCHANGED, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_CUSTOMEVENT:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_CUSTOMEVENT, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_DEVICEARRIVAL:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_DEVICEARRIVAL, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVE:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVE, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVEFAILED:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVEFAILED, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVECOMPLETE:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVECOMPLETE, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVEPENDING:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVEPENDING, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_DEVICETYPESPECIFIC:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_DEVICETYPESPECIFIC, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_DEVNODES_CHANGED:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_DEVNODES_CHANGED, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_QUERYCHANGECONFIG:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_QUERYCHANGECONFIG, m);
                        break;
                    case WM_DEVICECHANGE_MESSAGES.DBT_USERDEFINED:
                        ReportAndWriteDeviceEventToLog(WM_DEVICECHANGE_MESSAGES.DBT_USERDEFINED, m);
                        break;
                    default:
                        break;
                }


                // This log line is written for every device-change wParam, whether or not the
                // switch above matched it.
                if (!DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                    WriteMessageLog("WM_DEVICECHANGE arrived ... detail: " + ((WM_DEVICECHANGE_MESSAGES)m.WParam.ToInt32()).ToString());
                

                // The events log form pops up only while the application sits in the tray (icon
                // shown, main form hidden) and the matching tray menu option is checked.
                if (notifyIconDRTrayIcon.Visible && !this.Visible && tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Checked)
                {
                    if (!DRDeviceEventsLogForm.Visible)
                    {
                        DRDeviceEventsLogForm.Visible = true;
                    }
                }
                

                //If the proper application option is checked, re-enumerate devices if something changes in the system.
                if (updateDevicesListOnDeviceChangesToolStripMenuItem.Checked)
                {
                    if (!DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                        WriteMessageLog("WM_DEVICECHANGE arrived ... rebuilding Devices List ...");

                    updateDevicesListOnDeviceChangesToolStripMenuItem.Checked = false;

                    BuildSystemHardwareDevicesList(true, DRDataStructures.DevicesViewBuildingMode.DefaultBuildingMode);

                    updateDevicesListOnDeviceChangesToolStripMenuItem.Checked = true;
                }
            }
            

            //If the message is WM_SYSCOMMAND...
            else if (m.Msg == (int)WindowsMessages.WM_SYSCOMMAND) // WM_SYSCOMMAND
            {
                //Check the embedded ID in the message to figure out which event to handle...
                if ((m.WParam.ToInt32() == 0x2B1A))
                {
                    // wParam carries the system-menu command id. This form acts only on the two
                    // ids tested here and lets every other command through to base.WndProc
                    // unchanged.
                    DRAboutBoxForm AboutBox = new DRAboutBoxForm(this);

                    // ShowDialog runs a modal message loop, so this WndProc can be entered again
                    // for other messages while the about box is open.
                    AboutBox.ShowDialog();
                }


                if ((m.WParam.ToInt32() == 0x2B24))
                {
                    // PerformClick runs the same handler as the tray menu item, so this
                    // system-menu command and the menu item send the window to the tray in one
                    // shared way.
                    sendDeviceRemoverToTrayToolStripMenuItem.PerformClick();
                }

            }


            //If the Message is WM_POWERBROADCAST indicating a Power-Management event...
            else if (m.Msg == (int)WindowsMessages.WM_POWERBROADCAST) // WM_POWERBROADCAST
            {
                // When this option is unchecked, the power message is not logged and simply
                // reaches base.WndProc at the end of the method.
                if (showSystemPowerEventsInLogWindowToolStripMenuItem.Checked)
                {
                    // With real-time output disabled, the message is passed to the base handler
                    // and the method returns at once. The outcome is the same as falling through,
                    // but none of the power queries below run.
                    if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                    {
                        base.WndProc(ref m);
                        return;
                    }
                    else
                    {
                        WriteMessageLog("WM_POWERBROADCAST received ...");

                        // For WM_POWERBROADCAST, wParam holds the power-management event type,
                        // which is logged by its enum name.
                        PowerBroadcastEvents powerBroadCastEvent = (PowerBroadcastEvents)m.WParam.ToInt32();
                        WriteMessageLog("Power-Management Event Type: " + powerBroadCastEvent.ToString());

                        try
                        {
                            SYSTEM_POWER_STATUS DeviceRemoverAppSystemPowerStatus;

                            bool getSuccess = Kernel32API.GetSystemPowerStatus(out DeviceRemoverAppSystemPowerStatus);
                            if (getSuccess)
                            {
                                #region Detailed System Power Information Status

                                string batteryLifeTimeValueString = String.Empty;
                                string batteryFullLifeTimeValueString = String.Empty;

                                // Battery times are given in seconds and are formatted as a
                                // TimeSpan, so 5400 prints as "01:30:00". The Unknown value is
                                // printed by its enum name instead.
                                if (DeviceRemoverAppSystemPowerStatus.BatteryLifeTime != BatteryLifeTime.Unknown)
                                {
                                    System.TimeSpan ts = new System.TimeSpan(0, 0, (int)DeviceRemoverAppSystemPowerStatus.BatteryLifeTime);
                                    batteryLifeTimeValueString = ts.ToString();
                                }
                                else
                                    batteryLifeTimeValueString = DeviceRemoverAppSystemPowerStatus.BatteryLifeTime.ToString();

                                if (DeviceRemoverAppSystemPowerStatus.BatteryFullLifeTime != BatteryLifeTime.Unknown)
                                {
                                    System.TimeSpan ts = new System.TimeSpan(0, 0, (int)DeviceRemoverAppSystemPowerStatus.BatteryFullLifeTime);
                                    batteryFullLifeTimeValueString = ts.ToString();
                                }
                                else
                                    batteryFullLifeTimeValueString = DeviceRemoverAppSystemPowerStatus.BatteryFullLifeTime.ToString();

                                // This first block is joined with "\n", while the sections
                                // appended below start with "\r\n".
                                string powerStatus = String.Format("AC Power Status: {0}\nBattery Charge Status: {1}\nBattery Percentage Status: {2}%\nBattery Life Time: {3}\nBattery Full Life Time: {4}",
                                    DeviceRemoverAppSystemPowerStatus.ACLineStatus.ToString(),
                                    DeviceRemoverAppSystemPowerStatus.BatteryFlag.ToString(),
                                    DeviceRemoverAppSystemPowerStatus.BatteryLifePercent.ToString(),
                                    batteryLifeTimeValueString,
                                    batteryFullLifeTimeValueString);


                                // The managed size of the struct is passed as the output buffer
                                // length, so the native call fills a buffer of exactly this
                                // layout. No input buffer is given (IntPtr.Zero, length 0).
                                SYSTEM_POWER_INFORMATION SysPowerInformation = new SYSTEM_POWER_INFORMATION();
                                int SysPowerInformationStructSize = System.Runtime.InteropServices.Marshal.SizeOf(SysPowerInformation);
                                NTSTATUS retValue = PowerManagementAPI.GetSystemIdlenessInformation(PowerInformationLevel.SystemPowerInformation, System.IntPtr.Zero, 0, ref SysPowerInformation, (uint)SysPowerInformationStructSize);
                                // The idleness section is added only on STATUS_SUCCESS. Any other
                                // status leaves it out silently and the rest of the report is
                                // still logged.
                                if (retValue == NTSTATUS.STATUS_SUCCESS)
                                {
                                    // null is passed as the exclusion argument here, unlike the
                                    // capabilities dump below, which passes an explicit type list.
                                    powerStatus += "\r\n" + RuntimeOperations.GetObjectFields(SysPowerInformation, null);
                                }

                                // The capabilities query uses the same pattern as the idleness
                                // query: a struct sized with Marshal.SizeOf, no input buffer, and
                                // output appended only on success.
                                SYSTEM_POWER_CAPABILITIES SysPowerCapabilitiesInfo = new SYSTEM_POWER_CAPABILITIES();
                                int SysPowerCapabilitiesInformationStructSize = System.Runtime.InteropServices.Marshal.SizeOf(SysPowerCapabilitiesInfo);
                                retValue = PowerManagementAPI.GetSystemPowerCapabilitiesInformation(PowerInformationLevel.SystemPowerCapabilities, System.IntPtr.Zero, 0, ref SysPowerCapabilitiesInfo, (uint)SysPowerCapabilitiesInformationStructSize);
                                if (retValue == NTSTATUS.STATUS_SUCCESS)
                                {
                                    // These array types are passed to GetObjectFields as
                                    // exclusions for the capabilities dump.
                                    List<System.Type> exclusionList = new List<Type>();

                                    exclusionList.Add(typeof(byte[]));

                                    exclusionList.Add(typeof(BATTERY_REPORTING_SCALE[]));

                                    powerStatus += "\r\n" + RuntimeOperations.GetObjectFields(SysPowerCapabilitiesInfo, exclusionList);
                                }


                                WriteMessageLog("Detailed Power Status:\n\n" + powerStatus);

                                #endregion Detailed System Power Information Status
                            }
                            else
                            {
                                throw new System.ComponentModel.Win32Exception();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the power queries or the formatting is caught and
                            // logged here and not rethrown, so the message still reaches
                            // base.WndProc.
                            WriteMessageLog("Detailed Power Status failed: " + ex.Message);
                        }
                    }
                }
            }


            //Else if the message was received by the application invoking the WM_RESTORE_MAIN_WINDOW DeviceRemover Application Framework Window Message. 
            else if (m.Msg == (int)DRStaticData.DeviceRemoverEnvironment.WM_DR_APPLICATION_MESSAGES.WM_RESTORE_MAIN_WINDOW)
            {
                // For this program's own messages, LParam carries the sender's process id. It is
                // resolved to a process name only for this log line.
                if (!DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                    WriteMessageLog("Received a \"WM_RESTORE_MAIN_WINDOW\" from Process \"" + ProcessOperations.GetProcessNameFromId(m.LParam.ToInt32()) + " [" + m.LParam.ToString() + "]\" ...");
                
                // Clearing the tray-start flag records in the shared environment state that the
                // application is no longer meant to run in tray mode.
                DRStaticData.DeviceRemoverEnvironment.StartApplicationInTrayMode = false;

                if (!this.Visible)
                {
                    this.Visible = true;
                }
                
                // A minimized window is restored through ShowWindowAsync, which posts the request
                // instead of waiting for it to finish.
                if (WindowState == FormWindowState.Minimized)
                {
                    User32API.ShowWindowAsync(this.Handle, ShowWindowConstants.Restore);
                }

                // If the application was in the tray, the send-to-tray item is toggled to show it
                // has left the tray, and the tray icon is hidden.
                if (notifyIconDRTrayIcon.Visible)
                {
                    sendDeviceRemoverToTrayToolStripMenuItem.Checked = !sendDeviceRemoverToTrayToolStripMenuItem.Checked;

                    notifyIconDRTrayIcon.Visible = false;

                    if (!DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                        WriteMessageLog("Application recovered from Tray ...");
                }


                // Show, SetForegroundWindow and Focus are called in this order, so the window is
                // visible before it is brought to the front and given input focus.
                this.Show();


                // Activate this window...
                User32API.SetForegroundWindow(this.Handle);
                this.Focus();

            }


            //Else if the message was received by the application invoking the WM_DESTROY_MAIN_WINDOW DeviceRemover Application Framework Window Message.  
            else if (m.Msg == (int)DRStaticData.DeviceRemoverEnvironment.WM_DR_APPLICATION_MESSAGES.WM_DESTROY_MAIN_WINDOW)
            {
                // This goes through the form's normal Close path, unlike the terminate message
                // below, which ends the process directly.
                if (!DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                    WriteMessageLog("Received a \"WM_DESTROY_MAIN_WINDOW\" from Process \"" + ProcessOperations.GetProcessNameFromId(m.LParam.ToInt32()) + " [" + m.LParam.ToString() + "]\" ...");  

                // Close main window
                this.Close();

            }


            //Else if the message was received by the application invoking the WM_TERMINATE_DEVICE_REMOVER DeviceRemover Application Framework Window Message. 
            else if (m.Msg == (int)DRStaticData.DeviceRemoverEnvironment.WM_DR_APPLICATION_MESSAGES.WM_TERMINATE_DEVICE_REMOVER)
            {
                // After logging, the terminate message calls Environment.Exit with a fixed exit
                // code. The process ends there, and base.WndProc is never reached for this
                // message.
                if (!DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                    WriteMessageLog("Received a \"WM_TERMINATE_DEVICE_REMOVER\" from Process \"" + ProcessOperations.GetProcessNameFromId(m.LParam.ToInt32()) + " [" + m.LParam.ToString() + "]\" ...");  

                // Terminate the application...
                System.Environment.Exit(1223);

            }


            //Else if the message was received by the application invoking the RegisterShellHookWindow DeviceRemover Application Framework Window Message. 
            else if (m.Msg == (int)DRStaticData.WindowsEnvironment.RegisteredWindowsWindowMessages.WM_SHELLHOOKMESSAGE)
            {
                // With real-time output disabled, shell-hook messages go straight to the base
                // handler and nothing is written.
                if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                {
                    base.WndProc(ref m);
                    return;
                }
                else
                {
                    // Shell-hook output goes to the console writer, not the message log. Every
                    // shell event is announced here, including codes the switch below does not
                    // list.
                    DeviceRemoverOperations.ConsoleWriteLine("Windows Shell Message arrived: " + ((ShellHookMessages)m.WParam.ToInt32()).ToString());

                    ShellHookMessages message = (ShellHookMessages)m.WParam.ToInt32();

                    switch (message)
                    {
                        // For the listed shell events, LParam is treated as a window handle. Each
                        // case logs the handle, the id of the owning process and the window text.
                        case ShellHookMessages.HSHELL_WINDOWCREATED:
                            {
                                DeviceRemoverOperations.ConsoleWriteLine("Window created, Window Handle [" + m.LParam.ToString() + "], Process Id [" + ProcessOperations.GetProcessIdFromWindowHandle(m.LParam).ToString() + "], Window Text: \"" + User32API.GetWindowText(m.LParam) + "\"");
                                break;
                            }
                        case ShellHookMessages.HSHELL_WINDOWDESTROYED:
                            {
                                DeviceRemoverOperations.ConsoleWriteLine("Window destroyed, Window Handle [" + m.LParam.ToString() + "], Process Id [" + ProcessOperations.GetProcessIdFromWindowHandle(m.LParam).ToString() + "], Window Text: \"" + User32API.GetWindowText(m.LParam) + "\"");
                                break;
                            }
                        case ShellHookMessages.HSHELL_WINDOWACTIVATED:
                            {
                                DeviceRemoverOperations.ConsoleWriteLine("Window activated, Window Handle [" + m.LParam.ToString() + "], Process Id [" + ProcessOperations.GetProcessIdFromWindowHandle(m.LParam).ToString() + "], Window Text: \"" + User32API.GetWindowText(m.LParam) + "\"");
                                break;
                            }
                        case ShellHookMessages.HSHELL_ENDTASK:
                            {
                                DeviceRemoverOperations.ConsoleWriteLine("Window must be forced to exit, Window Handle [" + m.LParam.ToString() + "], Process Id [" + ProcessOperations.GetProcessIdFromWindowHandle(m.LParam).ToString() + "], Window Text: \"" + User32API.GetWindowText(m.LParam) + "\"");
                                break;
                            }
                        case ShellHookMessages.HSHELL_WINDOWREPLACED:
                            {
                                DeviceRemoverOperations.ConsoleWriteLine("Window replaced current top-level window, Window Handle [" + m.LParam.ToString() + "], Process Id [" + ProcessOperations.GetProcessIdFromWindowHandle(m.LParam).ToString() + "], Window Text: \"" + User32API.GetWindowText(m.LParam) + "\"");
                                break;
                            }
                        case ShellHookMessages.HSHELL_WINDOWREPLACING:
                            {
                                DeviceRemoverOperations.ConsoleWriteLine("Window replacing current top-level window, Window Handle [" + m.LParam.ToString() + "], Process Id [" + ProcessOperations.GetProcessIdFromWindowHandle(m.LParam).ToString() + "], Window Text: \"" + User32API.GetWindowText(m.LParam) + "\"");
                                break;
                            }
                        // The rude-activation event is logged with the same wording as a normal
                        // window activation.
                        case ShellHookMessages.HSHELL_RUDEAPPACTIVATED:
                            {
                                DeviceRemoverOperations.ConsoleWriteLine("Window activated, Window Handle [" + m.LParam.ToString() + "], Process Id [" + ProcessOperations.GetProcessIdFromWindowHandle(m.LParam).ToString() + "], Window Text: \"" + User32API.GetWindowText(m.LParam) + "\"");
                                break;
                            }
                    }
                }

            }


            //Else if the message is a WM_NOTIFY Window Message sent by the Run File dialog. 
            else if (m.Msg == 0x004E) // WM_NOTIFY
            {
                // The catch is empty, so any marshaling failure while reading the notification is
                // ignored, and the message still reaches base.WndProc.
                try
                {
                    // Only the common NMHDR header is read first, to get the notification code.
                    // The larger NMRUNFILEDLG struct is read from the same pointer only when the
                    // code matches.
                    NMHDR nmh = Globals.DRStaticMethods.RuntimeOperations.GenericMarshal<NMHDR>.PtrToStructure(m.LParam);

                    if (nmh.code == -510)
                    {
                        NMRUNFILEDLG nmrfd = Globals.DRStaticMethods.RuntimeOperations.GenericMarshal<NMRUNFILEDLG>.PtrToStructure(m.LParam);

                        if (!DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                            WriteMessageLog("Executing " + Globals.DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(nmrfd.lpszFile) + " ...");
                    }
                }
                catch
                {

                }
            }
            

            // Messages that did not return early or end the process reach the base handler here,
            // so default window processing still happens after the custom handling.
            base.WndProc(ref m);
        }
        
        /// <summary>
        /// Description: A private method of a <see cref="DRMainForm"/> class.
        /// </summary>
        /// <param name="wM_DEVICECHANGE_MESSAGES">A <see cref="WM_DEVICECHANGE_MESSAGES"/> enum that indicates the current Device Change Message.</param>
        /// <param name="m">A <see cref="Message"/> structure describing the current window message.</param>
        private void ReportAndWriteDeviceEventToLog(DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES wM_DEVICECHANGE_MESSAGES, System.Windows.Forms.Message m)
        {
            // When real-time output is disabled, nothing is added to the device events list and
            // the WindowsDeviceNotificationArrived event is not invoked.
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            // Every row built below has five columns: time, event name, device type, device or
            // location name, and details. Events without a broadcast header fill the last three
            // with the not-available string.
            System.Windows.Forms.ListViewItem lvi = null;

            // DBT_DEVICEARRIVAL, DBT_DEVICEQUERYREMOVE, DBT_DEVICEQUERYREMOVEFAILED, DBT_DEVICEREMOVEPENDING, DBT_DEVICEREMOVECOMPLETE and DBT_DEVICETYPESPECIFIC carry a device broadcast header.
            if (m.WParam.ToInt32() != (int)WM_DEVICECHANGE_MESSAGES.DBT_DEVICEARRIVAL && m.WParam.ToInt32() != (int)WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVE && m.WParam.ToInt32() != (int)WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVEFAILED && m.WParam.ToInt32() != (int)WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVECOMPLETE && m.WParam.ToInt32() != (int)WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVEPENDING && m.WParam.ToInt32() != (int)WM_DEVICECHANGE_MESSAGES.DBT_DEVICETYPESPECIFIC)
            {
                //Create new item...
                lvi = this.DRDeviceEventsLogForm.listViewDRDeviceEventsList.Items.Add(System.DateTime.Now.ToString(), 1);

                lvi.SubItems.Add(wM_DEVICECHANGE_MESSAGES.ToString());
                lvi.SubItems.Add(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                lvi.SubItems.Add(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                lvi.SubItems.Add(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
            }
            else
            {
                // Image index 2 marks a completed removal; index 0 marks every other event that
                // carries a broadcast header.
                if (m.WParam.ToInt32() == (int)WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVECOMPLETE) // DBT_DEVICEREMOVECOMPLETE
                {
                    //Create new item...
                    lvi = this.DRDeviceEventsLogForm.listViewDRDeviceEventsList.Items.Add(System.DateTime.Now.ToString(), 2);
                }
                else
                {
                    //Create new item...
                    lvi = this.DRDeviceEventsLogForm.listViewDRDeviceEventsList.Items.Add(System.DateTime.Now.ToString(), 0);
                }

                lvi.SubItems.Add(wM_DEVICECHANGE_MESSAGES.ToString());

                // The header is read first, and its dbch_devicetype decides which full broadcast
                // struct is re-read from the same LParam pointer.
                DRWin32API.DEV_BROADCAST_HDR hdr = DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.DEV_BROADCAST_HDR>.PtrToStructure(m.LParam);

                string devNodesChanged = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;

                switch (hdr.dbch_devicetype)
                {
                    case DeviceRemover.Globals.DRWin32API.DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_DEVICEINTERFACE:
                        // For device interfaces, the device name is also stored in the row's Tag
                        // so it can be read back from the list item later. The location column
                        // shows the not-available string.
                        DRWin32API.DEV_BROADCAST_DEVICEINTERFACE devIf = DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.DEV_BROADCAST_DEVICEINTERFACE>.PtrToStructure(m.LParam);

                        lvi.SubItems.Add(devIf.dbcc_devicetype.ToString());
                        string deviceName = devIf.dbcc_name;
                        lvi.Tag = deviceName;
                        devNodesChanged = "Device Interface Class Guid:{" + devIf.dbcc_classguid + "}, Device Name:{" + deviceName + "}";
                        lvi.SubItems.Add(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        break;

                    case DeviceRemover.Globals.DRWin32API.DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_HANDLE:
                        // For handle notifications, only the handle value goes into the details,
                        // and the location column shows the not-available string.
                        DRWin32API.DEV_BROADCAST_HANDLE devH = DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.DEV_BROADCAST_HANDLE>.PtrToStructure(m.LParam);

                        lvi.SubItems.Add(devH.dbch_devicetype.ToString());

                        devNodesChanged = "Device Handle:{" + devH.dbch_handle.ToString() + "}";
                        lvi.SubItems.Add(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        break;

                    case DeviceRemover.Globals.DRWin32API.DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_OEM:
                        // For OEM notifications, the location column shows the OEM identifier and
                        // the details include the supported-function value.
                        DRWin32API.DEV_BROADCAST_OEM oem = DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.DEV_BROADCAST_OEM>.PtrToStructure(m.LParam);

                        lvi.SubItems.Add(oem.dbch_devicetype.ToString());
                        devNodesChanged = "Oem Identifier:{" + oem.dbco_identifier.ToString() + ", Oem Function Value:{" + oem.dbco_suppfunc.ToString() + "}";
                        lvi.SubItems.Add("OEM Device " + oem.dbco_identifier.ToString());
                        break;

                    case DeviceRemover.Globals.DRWin32API.DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_PORT:
                        // For port notifications, the port name fills both the location column and
                        // the details.
                        DRWin32API.DEV_BROADCAST_PORT devPort = DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.DEV_BROADCAST_PORT>.PtrToStructure(m.LParam);

                        lvi.SubItems.Add(devPort.dbcp_devicetype.ToString());
                        string portName = devPort.dbcp_name;

                        devNodesChanged = "Port Name:{" + portName + "}";
                        lvi.SubItems.Add(portName);
                        break;

                    case DeviceRemover.Globals.DRWin32API.DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_VOLUME:
                        DRWin32API.DEV_BROADCAST_VOLUME devVolume = DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.DEV_BROADCAST_VOLUME>.PtrToStructure(m.LParam);
                        lvi.SubItems.Add(devVolume.dbcv_devicetype.ToString());

                        // The volume unit mask is a bitmask of drives, converted here by
                        // MapDriveBitMaskToLetter. The location column then shows the letter as a
                        // root path such as "E:\".
                        char mappedVolumeLetter = DRStaticMethods.FileSystemOperations.MapDriveBitMaskToLetter((int)devVolume.dbcv_unitmask);

                        string volumeLetter = mappedVolumeLetter.ToString();

                        devNodesChanged = "Volume Type:{" + devVolume.dbcv_flags.ToString() + "}, Volume Letter:{" + volumeLetter + ":}";
                        lvi.SubItems.Add(volumeLetter + ":\\");
                        break;

                    // An unrecognised device type still adds two columns, so the row keeps the
                    // same five-column shape as the other branches.
                    default:
                        lvi.SubItems.Add(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        lvi.SubItems.Add(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        devNodesChanged = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                        break;
                }

                // The details column is added last, in every header branch, including the default.
                lvi.SubItems.Add(devNodesChanged);
            }

            // Scrolling to the new row happens only when the log form's autoscroll option is
            // checked.
            if (this.DRDeviceEventsLogForm.autoscrollDeviceEventsToolStripMenuItem.Checked)
            {
                // Make sure the item shows in ListView control
                lvi.EnsureVisible();
            }

            // The row's text for the message log is built by wrapping each column in quotes with
            // no separator between them. Columns "a" and "b" become "a""b" with the outer quotes
            // kept.
            string recordDeviceChangeInfo = String.Empty;

            foreach (System.Windows.Forms.ListViewItem.ListViewSubItem lviSubItem in lvi.SubItems)
            {
                recordDeviceChangeInfo += "\"" + lviSubItem.Text + "\"";
                // DoEvents pumps pending messages on each pass of the loop, so other window
                // messages, including further device changes, can be handled before this row is
                // logged.
                System.Windows.Forms.Application.DoEvents();
            }

            WriteMessageLog(recordDeviceChangeInfo);
            
            // The WindowsDeviceNotificationArrived event is invoked only after the item has been added and logged. It is
            // skipped when it is null or when real-time output is disabled.
            if (WindowsDeviceNotificationArrived != null)
                WindowsDeviceNotificationArrived.Invoke(wM_DEVICECHANGE_MESSAGES, m);
        }


        /// <summary>
        /// Description: A private method of a <see cref="DRMainForm"/> class that handles the Click Event for the TopMost Toolstrip menu item.
        /// </summary>
        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The chained assignment flips TopMost and sets the menu item's check mark to the same
            // new value, so the two cannot get out of step.
            this.TopMost = this.topmostToolStripMenuItem.Checked = !this.TopMost;

            WriteMessageLog("Changed Window Topmost-State to: " + this.TopMost.ToString());

            if (this.TopMost)
                this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " on Machine: [" + DRStaticData.WindowsEnvironment.MachineName + "] - " + DRStaticData.DeviceRemoverInformation.AssemblyCopyright + " - [TOPMOST]";
            else
                this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " on Machine: [" + DRStaticData.WindowsEnvironment.MachineName + "] - " + DRStaticData.DeviceRemoverInformation.AssemblyCopyright;
        }

    }

    #endregion ========== DRMainForm CLASS ==========
}
