namespace DeviceRemover
{
    //using declarations
    using System;
    using System.Management;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Microsoft.Win32;
    using System.Runtime.InteropServices;
    using DeviceRemover.Forms;
    using DeviceRemover.Globals;
    using DeviceRemover.Classes;
    /// <summary>
    /// A partial of the MainForm Class
    /// </summary>
    internal partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Applies the stored Application Settings to the User Interface
        /// </summary>
        private void ApplyApplicationSettingsToUserInterface()
        {
            try
            {
                // The progress value 72 is the same as in
                // AdjustUserInterfaceForOperatingSystemEnvironment, so these two steps report the
                // same stage.
                ReportDRApplicationLoadingAndInitializationProgress("Applying Settings to User Interface ...", 72);             
                drToolStripMenuItemClassDontShowToolTips.Checked = DeviceRemover.Globals.DRDataInstances.ApplicationConfiguration.DontShowApplicationToolTipBallons;
                // The privileged operation dialog flag is copied from the configuration into the
                // user environment. Later changes to the configuration are not picked up until
                // this method runs again.
                DeviceRemover.Globals.DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog = DeviceRemover.Globals.DRDataInstances.ApplicationConfiguration.ActivatePrivilegedOperationCheckDialog;
            }
            catch (Exception ex)
            {
                //output the exception
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                //write the exception to message log
                WriteMessageLog("Error. Reason: " + ex.Message);
                //show the runnimg exception form
                DRExceptionForm exceptionForm = new DRExceptionForm(this, ex, new StackTrace(true));
                // A failure is logged twice, to the debug output and to the message log, then
                // shown in a modal dialog that blocks until the user dismisses it. Loading
                // continues afterwards.
                exceptionForm.ShowDialog();
            }
        }
        /// <summary>
        /// Adjusts the User Interface to visualize only what is possible or available to the actual running Operating Systwm
        /// </summary>
        private void AdjustUserInterfaceForOperatingSystemEnvironment()
        {
            try
            {
                ReportDRApplicationLoadingAndInitializationProgress("Adjusting User Interface for OS Environment ...", 72);                
                // Any exception from the menu changes is caught here. Items changed before the
                // failure stay changed.
                ModifyDeviceMenuesForTargetOperatingSystem();
            }
            catch (Exception ex)
            {
                //output the exception
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                //write the exception to message log
                WriteMessageLog("Error. Reason: " + ex.Message);
                //show the runnimg exception form
                DRExceptionForm exceptionForm = new DRExceptionForm(this, ex, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }
        /// <summary>
        /// Modifies the Device Menues given the running Operating System - OS specific functionality
        /// </summary>
        private void ModifyDeviceMenuesForTargetOperatingSystem()
        {
            //we are running within Windows W2K
            if (DeviceRemover.Globals.DRStaticMethods.WindowsInformation.IsWindowsW2K())
            {
                //invalidate and hide the DeviceProblem Wizard
                this.deviceProblemWizardtoolStripMenuItem.Enabled = false;
                this.deviceProblemWizardtoolStripMenuItem.Visible = false;
                // Each item is disabled, hidden and marked unavailable to the user together, so no
                // single flag alone brings it back.
                this.deviceProblemWizardtoolStripMenuItem.MenuItemAvailableForUser = false;
                //invalidate the SystemRestore Items
                this.systemRestorePointToolStripMenuItem.Enabled = false;
                this.systemRestorePointToolStripMenuItem.Visible = false;
                this.systemRestorePointToolStripMenuItem.MenuItemAvailableForUser = false;
                createSystemRestorePointdrToolStripMenuItemClass.Enabled = false;
                createSystemRestorePointdrToolStripMenuItemClass.Visible = false;
                createSystemRestorePointdrToolStripMenuItemClass.MenuItemAvailableForUser = false;
                //invalidate the Delete INFCache Files Items
                deleteINFCHACHE1FileToolStripMenuItem.Enabled = false;
                deleteINFCHACHE1FileToolStripMenuItem.Visible = false;
                deleteINFCHACHE1FileToolStripMenuItem.MenuItemAvailableForUser = false;
            }
            //we are running within Windows Vista or up
            else if (DeviceRemover.Globals.DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper())
            {
                //invalidate and hide the DeviceProblem Wizard
                this.deviceProblemWizardtoolStripMenuItem.Enabled = false;
                this.deviceProblemWizardtoolStripMenuItem.Visible = false;
                this.deviceProblemWizardtoolStripMenuItem.MenuItemAvailableForUser = false;
            }            
        }
        /// <summary>
        /// Adds more Items to the Main Form's System Menu Item
        /// </summary>
        private void ModifyMainFormSystemMenu()
        {
            //modify the DR Main Form 's Syatem MENU
            try
            {
                //get the system menu
                IntPtr systemMenuHandle = DeviceRemover.Globals.DRWin32API.User32API.GetSystemMenu(this.Handle, false);
                //append a seprator
                DeviceRemover.Globals.DRWin32API.User32API.AppendMenu(systemMenuHandle, DeviceRemover.Globals.DRWin32API.SysMenuCommands.MF_SEPARATOR, 0, string.Empty);
                //append a menu item for send to tray
                DeviceRemover.Globals.DRWin32API.User32API.AppendMenu(systemMenuHandle, DeviceRemover.Globals.DRWin32API.SysMenuCommands.MF_STRING, 1002u, "Send to Tray ...");
                //append another separator
                DeviceRemover.Globals.DRWin32API.User32API.AppendMenu(systemMenuHandle, DeviceRemover.Globals.DRWin32API.SysMenuCommands.MF_SEPARATOR, 0, string.Empty);
                //append a menu item for about
                DeviceRemover.Globals.DRWin32API.User32API.AppendMenu(systemMenuHandle, DeviceRemover.Globals.DRWin32API.SysMenuCommands.MF_STRING, 1001u, "About Device Remover ...");
                //fire
                DeviceRemover.Globals.DRWin32API.User32API.DrawMenuBar(this.Handle);
            }
            catch (Exception ex)
            {
                //output the exception
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                //write the exception to message log
                WriteMessageLog("Error. Reason: " + ex.Message);
                //show the runnimg exception form
                DRExceptionForm exceptionForm = new DRExceptionForm(this, ex, new StackTrace(true));
                // A failure to change the system menu leaves any entries already appended in
                // place.
                exceptionForm.ShowDialog();
            }
        }
        /// <summary>
        /// The Form Class instances' message processing routine
        /// </summary>
        /// <param name="m"> A (ref) normalized win32 message class</param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            //on device change
            if (m.Msg == (int)DeviceRemover.Globals.DRWin32API.WindowsMessages.WM_DEVICECHANGE)
            {
                //retrieve the WM_device chnage message enum
                DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES wDeviceChangeFlag = (DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES)unchecked((uint)m.WParam.ToInt32());
                //handle the device activity
                switch (wDeviceChangeFlag)
                {
                    //write the event to the device activity log
                    case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_CONFIGCHANGECANCELED:
                        // This first switch only reports the known detail values to the device
                        // activity log. Blocking is decided separately further down, so every
                        // logged event is reported before any block decision.
                        ReportAndWriteDeviceEventToLog(DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_CONFIGCHANGECANCELED, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_CONFIGCHANGED:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_CONFIGCHANGED, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_CUSTOMEVENT:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_CUSTOMEVENT, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEARRIVAL:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEARRIVAL, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVE:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVE, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVEFAILED:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVEFAILED, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVECOMPLETE:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVECOMPLETE, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVEPENDING:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVEPENDING, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICETYPESPECIFIC:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICETYPESPECIFIC, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVNODES_CHANGED:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVNODES_CHANGED, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_QUERYCHANGECONFIG:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_QUERYCHANGECONFIG, m);
                        break;
                    //write the event to the device activity log
                    case DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_USERDEFINED:
                        ReportAndWriteDeviceEventToLog(DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_USERDEFINED, m);
                        break;
                    // Unknown detail values are not reported here, but they are still written to
                    // the message log just below.
                    default:
                        break;
                }
                //always write the device chnages window message to the log window
                WriteMessageLog("WM_DEVICECHANGE arrived...detail: " + ((DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES)unchecked((uint)m.WParam.ToInt32())).ToString());
                //auto show hde device activityy log
                if ((notifyIconDRTrayIcon.Visible == true) && (this.Visible == false) && (this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Checked == true) && (DRDeviceEventsLogForm.Visible == false))
                {
                    //show the device activity log
                    DRDeviceEventsLogForm.Visible = true;
                }
                //retrieve the WM_device chnage message enum
                string wDeviceChangeFlagString = ((DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES)unchecked((uint)m.WParam.ToInt32())).ToString();
                //check if all device activity shoud be blocked
                if (this.block_WM_DEVICECHANGE_drToolStripMenuItemClass.Checked == true)
                {
                    //dispatch the event
                    base.WndProc(ref m);
                    //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                    m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                    //write the event to the message log
                    WriteMessageLog("Device Remover is in full Hardware Configuration Change Blocking Mode ans has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                    //exit the routine
                    return;
                }
                //else process the message detailed
                else
                {
                    //get the incomming message detailed
                    switch ((DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES)unchecked((uint)m.WParam.ToInt32()))
                    {
                        // Each case answers BROADCAST_QUERY_DENY only if its own block menu item
                        // is checked. Otherwise it breaks out and processing continues with the
                        // optional devices list rebuild. A detail value with no matching case is
                        // never blocked individually.
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_CONFIGCHANGECANCELED:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_CONFIGCHANGECANCELED_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_CONFIGCHANGED:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_CONFIGCHANGED_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_CUSTOMEVENT:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_CUSTOMEVENT_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEARRIVAL:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_DEVICEARRIVAL_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVE:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_DEVICEQUERYREMOVE_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEQUERYREMOVEFAILED:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_DEVICEQUERYREMOVEFAILED_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVECOMPLETE:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_DEVICEREMOVECOMPLETE_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVEPENDING:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_DEVICEREMOVEPENDING_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICETYPESPECIFIC:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_DEVICETYPESPECIFIC_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVNODES_CHANGED:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_DEVNODES_CHANGED_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_QUERYCHANGECONFIG:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_QUERYCHANGECONFIG_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        case DeviceRemover.Globals.DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_USERDEFINED:
                            //.. and check if it's blocked or not
                            if (this.block_DBT_USERDEFINED_drToolStripMenuItemClass.Checked == true)
                            {
                                //dispatch the event
                                base.WndProc(ref m);
                                //block the event into the system by setting the MessageResult to BROADCAST_QUERY_DENY
                                m.Result = (IntPtr)DeviceRemover.Globals.DRWin32API.BROADCAST_QUERY_DENY;
                                //write the event to the message log
                                WriteMessageLog("Device Remover has blocked the Request \"WM_DEVICECHANGE\" with Hardware Request Detail \"" + wDeviceChangeFlagString + "\" on your System with Message Return Code \"BROADCAST_QUERY_DENY\" ...");
                                //exit the routine
                                return;
                            }
                            break;
                        default:
                            break;
                    }
                    //update the devices list if requested
                    if (this.updateDevicesListOnDeviceChangesToolStripMenuItem.Checked == true)
                    {
                        WriteMessageLog("WM_DEVICECHANGE arrived...rebuilding Devices List ...");
                        //toggle the status of the checked state of this menu item
                        updateDevicesListOnDeviceChangesToolStripMenuItem.Checked = false;
                        //rebuild the hardware list
                        BuildSystemHardwareDevicesList(true);
                        //and chnage it back
                        updateDevicesListOnDeviceChangesToolStripMenuItem.Checked = true;
                    }
                }
            }
            //Win32 system notifyer for handling of the Main Windows System menu
            else if (m.Msg == (int)DeviceRemover.Globals.DRWin32API.WindowsMessages.WM_SYSCOMMAND)
            {
                //react on the invoked menu command
                if (m.WParam.ToInt32() == 1001)
                {
                    //handle the about box call
                    DRAboutBoxForm aboutBox = new DRAboutBoxForm(this);
                    //and show the aboutbox
                    aboutBox.ShowDialog();
                }
                // This is a plain if rather than an else-if. Only one of the two ids can match, so
                // at most one action runs.
                if (m.WParam.ToInt32() == 1002)
                {
                    //reuse the send to tray code, but this time programatically
                    sendDeviceRemoverToTrayToolStripMenuItem.PerformClick();
                }
            }
            //Win32 notifyer for system power managment
            else if (m.Msg == (int)DeviceRemover.Globals.DRWin32API.WindowsMessages.WM_POWERBROADCAST)
            {
                //check if we are to write system power events to the log
                if (showSystemPowerEventsInLogWindowToolStripMenuItem.Checked == true)
                {
                    //write a message
                    WriteMessageLog("WM_POWERBROADCAST received ...");
                    //get the function's return code
                    DeviceRemover.Globals.DRWin32API.PowerBroadcastEvents powerEvent = ((DeviceRemover.Globals.DRWin32API.PowerBroadcastEvents)unchecked((uint)m.WParam.ToInt32()));
                    //write the type of message
                    WriteMessageLog("Power-Management Event Type: " + powerEvent.ToString());

                    //try to get the windows power status
                    try
                    {
                        //get the power status from the subroutine
                        DeviceRemover.Globals.DRWin32API.SYSTEM_POWER_STATUS powerStatus = new DeviceRemover.Globals.DRWin32API.SYSTEM_POWER_STATUS();
                        //call the win32 api
                        bool fPowerStatusResult = DeviceRemover.Globals.DRWin32API.Kernel32API.GetSystemPowerStatus(out powerStatus);
                        //on success
                        if (fPowerStatusResult == true)
                        {
                            //get the battery time estimations
                            string batteryTime = string.Empty;
                            string batteryFullTime = string.Empty;
                            //check for the enum values
                            if (powerStatus.BatteryLifeTime != DeviceRemover.Globals.DRWin32API.BatteryLifeTime.Unknown)
                            {
                                //get the timespan
                                TimeSpan ts = new TimeSpan(0, 0, (int)powerStatus.BatteryLifeTime);
                                //get the string value
                                batteryTime = ts.ToString();
                            }
                            else
                            {
                                // This prints the enum name, so the log reads "Unknown" rather
                                // than a number.
                                batteryTime = powerStatus.BatteryLifeTime.ToString();
                            }
                            //check for the enum values
                            if (powerStatus.BatteryFullLifeTime != DeviceRemover.Globals.DRWin32API.BatteryLifeTime.Unknown)
                            {
                                //get the timespan
                                TimeSpan ts = new TimeSpan(0, 0, (int)powerStatus.BatteryFullLifeTime);
                                //get the string value
                                batteryFullTime = ts.ToString();
                            }
                            else
                            {
                                batteryFullTime = powerStatus.BatteryFullLifeTime.ToString();
                            }
                            //format the power status
                            string statusString = string.Format("AC Power Status: {0}\nBattery Charge Status: {1}\nBattery Percentage Status: {2}%\nBattery Life Time: {3}\nBattery Full Life Time: {4}", powerStatus.ACLineStatus.ToString(), powerStatus.BatteryFlag.ToString(), powerStatus.BatteryLifePercent.ToString(), batteryTime, batteryFullTime);
                            //create an instance of the SYSTEM_POWER_INFORMATION struicture
                            DeviceRemover.Globals.DRWin32API.SYSTEM_POWER_INFORMATION powerInformation = new DeviceRemover.Globals.DRWin32API.SYSTEM_POWER_INFORMATION();
                            //retrieve the integer size of the powerInformation structure
                            int intPowerInformationSize = Marshal.SizeOf(powerInformation);
                            //call the api to request the power status information level
                            DeviceRemover.Globals.DRWin32API.NTSTATUS ntStatusSystemPowerInformationResult = DeviceRemover.Globals.DRWin32API.PowerManagementAPI.GetSystemIdlenessInformation(DeviceRemover.Globals.DRWin32API.PowerInformationLevel.SystemPowerInformation, IntPtr.Zero, 0, ref powerInformation, (uint)intPowerInformationSize);
                            //on success
                            if (ntStatusSystemPowerInformationResult == DeviceRemover.Globals.DRWin32API.NTSTATUS.STATUS_SUCCESS)
                            {
                                //update the powerstatus string
                                statusString += "\n" + DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectFields(powerInformation, null);
                            }
                            //create an instance of the SYSTEM_POWER_CAPABILITIES structure
                            DeviceRemover.Globals.DRWin32API.SYSTEM_POWER_CAPABILITIES powerCapabilities = new DeviceRemover.Globals.DRWin32API.SYSTEM_POWER_CAPABILITIES();
                            //retrieve the integer size of the powerInformation structure
                            int intPowerCapabilitiesSize = Marshal.SizeOf(powerCapabilities);
                            //call the api to request the power status information level
                            ntStatusSystemPowerInformationResult = DeviceRemover.Globals.DRWin32API.PowerManagementAPI.GetSystemPowerCapabilitiesInformation(DeviceRemover.Globals.DRWin32API.PowerInformationLevel.SystemPowerCapabilities, IntPtr.Zero, 0, ref powerCapabilities, (uint)intPowerCapabilitiesSize);
                            //on success
                            if (ntStatusSystemPowerInformationResult == DeviceRemover.Globals.DRWin32API.NTSTATUS.STATUS_SUCCESS)
                            {
                                //create a dictionary and populate it
                                Dictionary<Guid, Type> arrayTypeDictionary = new Dictionary<Guid, Type>();
                                //set it
                                arrayTypeDictionary.Add(Guid.NewGuid(), typeof(byte[]));
                                arrayTypeDictionary.Add(Guid.NewGuid(), typeof(DeviceRemover.Globals.DRWin32API.BATTERY_REPORTING_SCALE));
                                //update the powerstatus string
                                statusString += "\n" + DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectFields(powerCapabilities, arrayTypeDictionary);
                            }
                            //write the messagge
                            WriteMessageLog("Detailed Power Status:\n\n" + statusString);
                        }
                        //error
                        else
                        {
                            //throw the error
                            throw new Win32Exception();
                        }
                    }
                    //catch an exception
                    catch (Exception ex)
                    {
                        //write the failure to the message log
                        WriteMessageLog("Detailed Power Status failed: " + ex.Message);
                    }
                }
            }
            else if (m.Msg == (int)DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.WM_DR_APPLICATION_MESSAGES.WM_RESTORE_MAIN_WINDOW)
            {
                //add entry to message log
                WriteMessageLog("Received a \"WM_RESTORE_MAIN_WINDOW\" from Process \"" + DeviceRemover.Globals.DRStaticMethods.ProcessOperations.TryGetProcessNameFromId((int)m.LParam) + " [" + m.LParam.ToString() + "]\" ...");
                //show the main window
                if (this.Visible == false)
                {
                    //show the main window
                    this.Visible = true;
                }
                //toggle the association
                if (WindowState == FormWindowState.Minimized)
                {
                    // A minimized window is restored to Maximized, not Normal, on every restore
                    // request.
                    WindowState = FormWindowState.Maximized;
                }
                //force it to the front
                BringToFront();
                //recover from tray
                if (this.notifyIconDRTrayIcon.Visible == true)
                {
                    //toggle the check state of the menu item to report sencing to tray
                    sendDeviceRemoverToTrayToolStripMenuItem.Checked = !sendDeviceRemoverToTrayToolStripMenuItem.Checked;
                    //disable the tray icon visibilkity
                    this.notifyIconDRTrayIcon.Visible = false;
                    //else write to log
                    WriteMessageLog("Application recovered from Tray ...");
                }
                //force it to the front
                BringToFront();
            }
            else if (m.Msg == (int)DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.WM_DR_APPLICATION_MESSAGES.WM_DESTROY_MAIN_WINDOW)
            {
                //add entry to message log
                WriteMessageLog("Received a \"WM_DESTROY_MAIN_WINDOW\" from Process \"" + DeviceRemover.Globals.DRStaticMethods.ProcessOperations.TryGetProcessNameFromId((int)m.LParam) + " [" + m.LParam.ToString() + "]\" ...");
                //close mainform
                Close();
            }
            else if (m.Msg == (int)DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.WM_DR_APPLICATION_MESSAGES.WM_TERMINATE_DEVICE_REMOVER)
            {
                //add entry to message log
                WriteMessageLog("Received a \"WM_TERMINATE_DEVICE_REMOVER\" from Process \"" + DeviceRemover.Globals.DRStaticMethods.ProcessOperations.TryGetProcessNameFromId((int)m.LParam) + " [" + m.LParam.ToString() + "]\" ...");
                //terminate the application
                Environment.Exit(1223);
            }
            //Win32 system notifyer for ShellWindow events
            else if (m.Msg == (int)DeviceRemover.Globals.DRStaticData.WindowsEnvironment.RegisteredWindowsWindowMessages.WM_SHELLHOOKMESSAGE)
            {
                //write a line
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Windows Shell Message arrived: " + ((DeviceRemover.Globals.DRWin32API.ShellHookMessages)unchecked((uint)(int)m.WParam)).ToString());
                //get the incomming message
                switch ((DeviceRemover.Globals.DRWin32API.ShellHookMessages)unchecked((uint)(int)m.WParam))
                {
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_ACTIVATESHELLWINDOW :
                        //nop
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_GETMINRECT :
                        //nop
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_REDRAW :
                        //nop
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_TASKMAN :
                        //nop
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_LANGUAGE :
                        //nop
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_SYSMENU :
                        //nop
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_ACCESSIBILITYSTATE :
                        //nop
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_APPCOMMAND :
                        //nop
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_FLASH :
                        //nop
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_WINDOWCREATED :
                        //write a line
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Window created [" + m.LParam.ToString() + "], Window Text: \"" + DeviceRemover.Globals.DRWin32API.User32API.GetWindowText(m.LParam) + "\"");
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_WINDOWDESTROYED :
                        //write a line
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Window destroyed [" + m.LParam.ToString() + "], Window Text: \"" + DeviceRemover.Globals.DRWin32API.User32API.GetWindowText(m.LParam) + "\"");
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_WINDOWACTIVATED:
                        //write a line
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Window activated [" + m.LParam.ToString() + "], Window Text: \"" + DeviceRemover.Globals.DRWin32API.User32API.GetWindowText(m.LParam) + "\"");
                        break;
                    // A rude activation is logged with the same wording as a normal activation.
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_RUDEAPPACTIVATED :
                        //write a line
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Window activated [" + m.LParam.ToString() + "], Window Text: \"" + DeviceRemover.Globals.DRWin32API.User32API.GetWindowText(m.LParam) + "\"");
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_ENDTASK :
                        //write a line
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Window must be forced to exit [" + m.LParam.ToString() + "], Window Text: \"" + DeviceRemover.Globals.DRWin32API.User32API.GetWindowText(m.LParam) + "\"");
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_WINDOWREPLACED :
                        //write a line
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Window replaced current top-level window [" + m.LParam.ToString() + "], Window Text: \"" + DeviceRemover.Globals.DRWin32API.User32API.GetWindowText(m.LParam) + "\"");
                        break;
                    case DeviceRemover.Globals.DRWin32API.ShellHookMessages.HSHELL_WINDOWREPLACING :
                        //write a line
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Window replacing current top-level window [" + m.LParam.ToString() + "], Window Text: \"" + DeviceRemover.Globals.DRWin32API.User32API.GetWindowText(m.LParam) + "\"");
                        break;
                    default:
                        break;
                }
            }
            //dispatch the message
            base.WndProc(ref m);
        }
    }
}
