/*
 * Reports system activity and sets up the main form's device-browsing state. Most notification
 * handlers here (network, driver and service, file system, event log, process and SystemEvents)
 * return at once when the command shell's DisableRealTimeOutput flag is set, and otherwise format
 * the event and write it to the console or the message log. InitializeApplicationLocalizedData
 * fills two shared strings in DRStaticData.HardwareAndDevicesInformation.
 * InitializeInternalDataStructures replaces the shared device collections and wires double-click
 * and enumeration handlers. It also connects to the machine's configuration manager, starts the
 * process refresher thread and process watcher, and subscribes the SystemEvents handlers. The
 * remaining methods handle the startup view switch, double-clicks in the device and service views,
 * termination requests and unhandled exceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Reflection.Emit;
using System.Security.Permissions;
using System.Security.AccessControl;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;

using DeviceRemover.Properties;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;


namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : Classes.DRBaseForm
    {
        /// <summary>
        /// Writes one console block for a change in network availability, built from the event
        /// arguments dumped with a false flag and no type list.
        /// </summary>
        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            // This gate is checked first in most handlers below, so no text is built while
            // real-time output is off; the process-created handler checks it only after updating
            // its cache.
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("[System Notification]::Network Event: " + Environment.NewLine
                    + "Type: Network Availability Changed" + Environment.NewLine
                    + DRStaticMethods.RuntimeOperations.GetObjectProperties(e, false, null) + Environment.NewLine);
        }

        /// <summary>
        /// Gathers a report on every network interface into one buffer and writes it with a single
        /// console call at the end, so the interfaces appear as one block after the header lines.
        /// </summary>
        private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            // Accumulates text for all interfaces; it is converted to a string only once, after
            // the loop.
            StringBuilder networkPhysicalAddresses = new StringBuilder();
            // Each interface contributes, in order: a header and its own properties, its IP
            // properties, one line per unicast address, then a blank line.
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                networkPhysicalAddresses.AppendLine("\n#Interface:\n" + DRStaticMethods.RuntimeOperations.GetObjectProperties(networkInterface, true, null) + Environment.NewLine);

                // This type list is passed only with the IP properties object, naming the five
                // address collection types that IPInterfaceProperties exposes; it is rebuilt for
                // each interface with the same contents.
                List<Type> propertiesTypesToProcess = new List<Type>();
                propertiesTypesToProcess.Add(typeof(IPAddressCollection));
                propertiesTypesToProcess.Add(typeof(IPAddressInformationCollection));
                propertiesTypesToProcess.Add(typeof(GatewayIPAddressInformationCollection));
                propertiesTypesToProcess.Add(typeof(MulticastIPAddressInformationCollection));
                propertiesTypesToProcess.Add(typeof(UnicastIPAddressInformationCollection));

                // GetIPProperties returns the addressing configuration of this interface; the same
                // object feeds both the property dump and the unicast loop below.
                IPInterfaceProperties networkInterfaceProperties = networkInterface.GetIPProperties();
                networkPhysicalAddresses.AppendLine(DRStaticMethods.RuntimeOperations.GetObjectProperties(networkInterfaceProperties, true, propertiesTypesToProcess) + Environment.NewLine);

                // Unicast addresses are also dumped one by one, after the IPInterfaceProperties
                // dump, each on its own line.
                foreach (UnicastIPAddressInformation unicast in networkInterfaceProperties.UnicastAddresses)
                {
                    networkPhysicalAddresses.AppendLine(DRStaticMethods.RuntimeOperations.GetObjectProperties(unicast, true, null));
                    // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                    // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                    if (Application.MessageLoop) Application.DoEvents();
                }
                // Separates one interface's block from the next.
                networkPhysicalAddresses.AppendLine("");

                // Pumps once more after each interface, under the same message-loop condition as
                // inside the address loop.
                if (Application.MessageLoop) Application.DoEvents();
            }

            // Written even when no interface exists, in which case only the header lines and an
            // empty list appear.
            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("[System Notification]::Network Event: " + Environment.NewLine
                    + "Type: Network Address Changed" + Environment.NewLine
                    + "[Interfaces]" + Environment.NewLine
                    + networkPhysicalAddresses.ToString());
        }



        /// <summary>
        /// Public entry point that forwards the process id, temporary file name and destination
        /// file name unchanged to CommitApplicationUpdatePostProcesses.
        /// </summary>
        public void StartApplicationUpdatePostProcesses(Int32 processID, string tempFileName, string destinationFileName)
        {
            DRStaticMethods.DeviceRemoverOperations.CommitApplicationUpdatePostProcesses(processID, tempFileName, destinationFileName);
        }



        /// <summary>
        /// Logs a driver change; the action name is appended straight after the word Driver,
        /// followed by the driver object's properties dumped with a false flag.
        /// </summary>
        private void servicesAndDriversWatcher_DriverEvent(object sender, OperatingSystemDriver systemDriverObject, ServiceOrDriverActionType driverActionType)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("[System Notification]::Driver Event: " + Environment.NewLine
                    + "Type: Driver" + driverActionType.ToString() + Environment.NewLine
                    + DRStaticMethods.RuntimeOperations.GetObjectProperties(systemDriverObject, false, null) + Environment.NewLine);
        }



        /// <summary>
        /// Logs a service change in the same layout as driver events, with the action name appended
        /// after the word Service.
        /// </summary>
        private void servicesAndDriversWatcher_ServiceEvent(object sender, OperatingSystemService systemServiceObject, ServiceOrDriverActionType serviceActionType)
        {            
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("[System Notification]::Service Event: " + Environment.NewLine
                    + "Type: Service" + serviceActionType.ToString() + Environment.NewLine
                    + DRStaticMethods.RuntimeOperations.GetObjectProperties(systemServiceObject, false, null) + Environment.NewLine);

        }



        /// <summary>
        /// Logs a rename by dumping the RenamedEventArgs with a true flag; the sender watcher is
        /// not included in the text.
        /// </summary>
        private void FSOWatcher_FSORenamed(DRDataStructures.DRFileSystemWatcherBaseClass sender, RenamedEventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("File System Object renamed:" + Environment.NewLine
                    + DRStaticMethods.RuntimeOperations.GetObjectProperties(e, true, null) + Environment.NewLine);
        }



        /// <summary>
        /// Logs a deletion; same layout as the rename handler, using FileSystemEventArgs.
        /// </summary>
        private void FSOWatcher_FSODeleted(DRDataStructures.DRFileSystemWatcherBaseClass sender, FileSystemEventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("File System Object deleted:" + Environment.NewLine
                    + DRStaticMethods.RuntimeOperations.GetObjectProperties(e, true, null) + Environment.NewLine);
        }



        /// <summary>
        /// Logs a creation; same layout as the deletion handler.
        /// </summary>
        private void FSOWatcher_FSOCreated(DRDataStructures.DRFileSystemWatcherBaseClass sender, FileSystemEventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("File System Object created:" + Environment.NewLine
                    + DRStaticMethods.RuntimeOperations.GetObjectProperties(e, true, null) + Environment.NewLine);
        }



        /// <summary>
        /// Logs a newly written event log entry from the application, system or security log, as
        /// the name indicates.
        /// </summary>
        private void ApplicationSystemOrSecurityEventLog_EntryWritten(object sender, Globals.DRDataStructures.EventLogEntryWrittenEventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            // Names byte[] and string[] as the property types passed with the entry arguments,
            // unlike the other handlers that pass no list.
            List<Type> propertiesTypesToProcess = new List<Type>();
            propertiesTypesToProcess.Add(typeof(byte[]));
            propertiesTypesToProcess.Add(typeof(string[]));

            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("[System Notification]::Windows Event Log Entry created: " + Environment.NewLine
                    + DRStaticMethods.RuntimeOperations.GetObjectProperties(e, false, propertiesTypesToProcess) + Environment.NewLine);
        }



        /// <summary>
        /// Reads the startup view mode from a /STARTUPVIEW: command-line argument. For example, if
        /// element 1 of the split holds " all_detected ", Trim and ToUpperInvariant give
        /// ALL_DETECTED, which selects AllDetected. A missing argument, a null split, an unknown
        /// name or any exception all yield defaultViewBuildingMode.
        /// </summary>
        private DRDataStructures.DevicesViewBuildingMode GetStartUpDevicesViewMode(DRDataStructures.DevicesViewBuildingMode defaultViewBuildingMode)
        {
            DRDataStructures.DevicesViewBuildingMode selectedViewBuildingMode;
            try
            {
                // An empty string means no argument contains the /STARTUPVIEW: text; the default
                // is returned without splitting.
                string viewBuildingModeCommandLine = DRStaticMethods.EnvironmentOperations.GetCommandLineParameterBySubString(@"/STARTUPVIEW:", DRStaticData.DeviceRemoverProcess.CommandLineArgs);
                if (viewBuildingModeCommandLine == string.Empty)
                    return defaultViewBuildingMode;

                string[] viewBuildingModeParameters = DRStaticMethods.EnvironmentOperations.SplitParameterString(viewBuildingModeCommandLine, ':');
                // A null split result is treated as an unreadable argument.
                if (viewBuildingModeParameters == null)
                    return defaultViewBuildingMode;

                // Reads element 1, the text after the separator; a split with only one element
                // throws IndexOutOfRangeException, which the catch below turns into the default.
                // ToUpperInvariant makes matching case-insensitive without depending on the
                // current culture.
                switch (viewBuildingModeParameters[1].Trim().ToUpperInvariant())
                {
                    case "ALL_HIDDEN_DETACHED":
                        selectedViewBuildingMode = DRDataStructures.DevicesViewBuildingMode.AllHiddenDetached;
                        break;

                    case "ALL_DETECTED":
                        selectedViewBuildingMode = DRDataStructures.DevicesViewBuildingMode.AllDetected;
                        break;

                    case "ALL_DETECTED_AND_CLASSES":
                        selectedViewBuildingMode = DRDataStructures.DevicesViewBuildingMode.AllDetectedAndClasses;
                        break;

                    case "ALL_PRESENT_ACTIVE":
                        selectedViewBuildingMode = DRDataStructures.DevicesViewBuildingMode.AllPresentActive;
                        break;

                    // Any name outside the four known values falls back to the caller's default
                    // rather than failing.
                    default:
                        selectedViewBuildingMode = defaultViewBuildingMode;
                        break;
                }
            }
            catch
            {
                // Any exception during lookup, split or matching yields the default, so startup
                // never fails on a malformed switch.
                selectedViewBuildingMode = defaultViewBuildingMode;
            }

            return selectedViewBuildingMode;
        }



        #region WORK METHODS

        /// <summary>
        /// Logs the current culture and AppDomain setup, then loads two localized strings from
        /// devmgr.dll into the shared hardware information. A fallback text is stored whenever a
        /// lookup returns false. Only a failure outside the two logging blocks reaches the error
        /// dialog.
        /// </summary>
        private void InitializeApplicationLocalizedData()
        {
            // The same progress value 19 is reported at start, on success and on failure, so this
            // step never advances the progress beyond 19.
            ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Localized Data ...", 19);

            try
            {
                // Shared by ref between both resource lookups; its value is not inspected in this
                // method.
                Exception exceptionParsingResources = null;

                // Type list passed with the CultureInfo dump, naming bool and the two calendar
                // array types.
                List<Type> propertiesTypesToProcess = new List<Type>();
                propertiesTypesToProcess.Add(typeof(bool));
                propertiesTypesToProcess.Add(typeof(System.Globalization.GregorianCalendar[]));
                propertiesTypesToProcess.Add(typeof(System.Globalization.Calendar[]));

                // Start empty and are overwritten only by a lookup that returns true; the else
                // branches never read them.
                string devMgrUnknownDeviceString = string.Empty;
                string devMgrNoPermissionString = string.Empty;

                // Logging the culture is optional; any failure is swallowed so the string lookups
                // still run.
                try
                {
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Using Culture Settings based on Culture:\n\n" + DRStaticMethods.RuntimeOperations.GetObjectProperties(System.Globalization.CultureInfo.CurrentCulture, true, propertiesTypesToProcess) + Environment.NewLine);
                }
                catch
                {
                }

                // Logging the AppDomain setup is likewise optional and cannot stop initialization.
                try
                {
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Application Domain Configuration Settings:\n\n" + DRStaticMethods.RuntimeOperations.GetObjectProperties(AppDomain.CurrentDomain.SetupInformation, false, null) + Environment.NewLine);
                }
                catch
                {
                }

                // On success the devmgr.dll resource string is stored; otherwise the system
                // message text for the Win32 error code given to Win32Exception is used, so
                // MissingHardwareRemovalAccessRightsString is always set when this line completes.
                if (DRStaticMethods.BinaryImageOperations.GetStringEntryFromPEBinaryLocalized("devmgr.dll", 1357, ref devMgrNoPermissionString, ref exceptionParsingResources))
                    DRStaticData.HardwareAndDevicesInformation.MissingHardwareRemovalAccessRightsString = devMgrNoPermissionString;
                else
                    DRStaticData.HardwareAndDevicesInformation.MissingHardwareRemovalAccessRightsString = new Win32Exception(8344).Message;

                // Same pattern for UnknownDeviceString, falling back to a constant from
                // Win32ErrorMessages when the lookup returns false.
                if (DRStaticMethods.BinaryImageOperations.GetStringEntryFromPEBinaryLocalized("devmgr.dll", 38, ref devMgrUnknownDeviceString, ref exceptionParsingResources))
                    DRStaticData.HardwareAndDevicesInformation.UnknownDeviceString = devMgrUnknownDeviceString;
                else
                    DRStaticData.HardwareAndDevicesInformation.UnknownDeviceString = DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;

                ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Localized Data... success.", 19);
            }
            catch (Exception launchException)
            {
                ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Localized Data... failed.", 19);
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(launchException, this);
            }
        }



        /// <summary>
        /// Sets up the main form's working state in a fixed order. First it replaces the shared
        /// device collections and form dictionaries, wires handlers and sets the user identity.
        /// Then it adds list view columns and connects to the machine, and only then starts the
        /// refresher thread, process watcher and system event subscriptions. Because the
        /// collections are assigned before any thread or watcher starts, code started afterwards
        /// sees the new instances.
        /// </summary>
        private void InitializeInternalDataStructures()
        {
            ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Internal Data ...", 50);

            // Each call assigns new empty collections, discarding whatever the shared static
            // fields held before.
            DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDevicesList = new Dictionary<string, DRDataStructures.DeviceInstanceObject>();
            LocalCheckedTreeNodes = new Dictionary<TreeNode, DRDataStructures.DeviceInstanceObject>();
            DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses = new Dictionary<string, string>();
            DRStaticData.HardwareAndDevicesInformation.SystemAttachedEnumeratedDeviceClasses = new Dictionary<string, string>();
            DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDeviceEnumerators = new Dictionary<string, Guid>();
            DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceSetupClassObjects = new List<DRDataStructures.DeviceSetupClassObject>();
            RunningListViewProcessObjects = new Dictionary<int, DRDataStructures.ListViewProcessObject>();
            DeviceNotificationHandles = new List<IntPtr>();

            // The += subscriptions here add a new handler on each call, so calling this method
            // twice would run each double-click and enumeration handler twice.
            drTreeViewDRAvailableDevicesTree.TreeViewDoubleClicked += new Classes.DRTreeViewExClass.TreeViewDoubleClickedDelegate(drTreeViewDRAvailableDevicesTree_TreeViewDoubleClicked);
            drListViewDRAvailableDevicesList.ListViewDoubleClicked += new Classes.DRListViewExClass.ListViewDoubleClickedDelegate(drListViewDRAvailableDevicesList_ListViewDoubleClicked);
            drListViewExClassDriversAndServices.ListViewDoubleClicked += new Classes.DRListViewExClass.ListViewDoubleClickedDelegate(drListViewExClassDriversAndServices_ListViewDoubleClicked);
            DeviceRemoverHardwareListEnumerationFinished += new DeviceRemoverHardwareListEnumerationFinishedDelegate(DRMainForm_DeviceRemoverHardwareListEnumerationFinished);
            
            // A new settings object is created before UserIdentity is assigned, so the identity
            // always belongs to the fresh instance.
            DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings = new DRDataStructures.UserEnvironmentSettings();
            DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentity = WindowsIdentity.GetCurrent();

            // The elevation column is only added on Vista or later, matching the process-created
            // handler, which reports elevation under the same condition; it is added before the
            // reflected columns.
            if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                drListViewExClassSystemRunningProcesses.Columns.Add("Is Process Elevated", 100);

            // Columns come from the public properties of FileVersionInfo and then FileInfo, for
            // both list views; GetProperties does not guarantee a particular property order, so
            // column order follows reflection.
            DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(typeof(FileVersionInfo).GetProperties(), drListViewExClassSystemRunningProcesses);
            DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(typeof(FileInfo).GetProperties(), drListViewExClassSystemRunningProcesses);

            DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(typeof(FileVersionInfo).GetProperties(), drListViewExClassDriversAndServices);
            DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(typeof(FileInfo).GetProperties(), drListViewExClassDriversAndServices);

            IntPtr machineHandle = IntPtr.Zero;
            // Connects to the configuration manager of the local machine by UNC name, for example
            // \\NAME; the returned status is not checked and the out handle is stored as given.
            SetupAPI.CM_Connect_Machine(@"\\" + DRStaticData.WindowsEnvironment.MachineName, out machineHandle);
            DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle = machineHandle;
            DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString = DRStaticMethods.DeviceOperations.GetCurrentHWProfileName();

            // A parameterized thread started with no argument receives null as its parameter; the
            // name identifies it in debuggers.
            threadProcessesRefresherThread = new Thread(new ParameterizedThreadStart(ProcessesViewRefreshThreadProc));
            threadProcessesRefresherThread.Name = "threadProcessesRefresherThread";

            // A failed start is swallowed, so initialization goes on without the refresher thread.
            try { threadProcessesRefresherThread.Start(); }
            catch { }

            //############################################################################################################
            //##########   RUN MANAGEMENT OBJECT QUERY CLASS WATCHING THREADS FOR OPERATING SYSTEM PROCESSES  ############
            //############################################################################################################

            try
            {
                // Both handlers are attached before StartWatching so that no event raised after
                // watching begins can arrive unhandled; any failure leaves drProcessesWatcher
                // partly set up and is swallowed.
                drProcessesWatcher = new Classes.DRProcessesWatcherClass();
                drProcessesWatcher.ProcessCreated += new Classes.DRProcessesWatcherClass.ProcessCreatedDelegate(drProcessesWatcher_ProcessCreated);
                drProcessesWatcher.ProcessTerminated += new Classes.DRProcessesWatcherClass.ProcessTerminatedDelegate(drProcessesWatcher_ProcessTerminated);
                drProcessesWatcher.StartWatching();
            }
            catch
            {
            }

            try
            {
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Starting System Events Registration ...");

                // SystemEvents events are static, so these subscriptions keep this form reachable
                // until they are removed.
                Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);
                Microsoft.Win32.SystemEvents.DisplaySettingsChanging += new EventHandler(SystemEvents_DisplaySettingsChanging);
                Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
                Microsoft.Win32.SystemEvents.SessionEnded += new Microsoft.Win32.SessionEndedEventHandler(SystemEvents_SessionEnded);
                Microsoft.Win32.SystemEvents.SessionEnding += new Microsoft.Win32.SessionEndingEventHandler(SystemEvents_SessionEnding);
                Microsoft.Win32.SystemEvents.SessionSwitch += new Microsoft.Win32.SessionSwitchEventHandler(SystemEvents_SessionSwitch);
                Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
                Microsoft.Win32.SystemEvents.UserPreferenceChanging += new Microsoft.Win32.UserPreferenceChangingEventHandler(SystemEvents_UserPreferenceChanging);

                // Subscribes to the application's own notifications about the auto-complete
                // database being reloaded or purged.
                DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabaseReloaded += new DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabaseReloadedDelegate(AutoCompleteDatabaseReloaded);
                DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabasePurged += new DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabasePurgedDelegate(AutoCompleteDatabasePurged);

                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Starting System Events Registration ... success.");
            }
            catch (Exception systemEventException)
            {
                // Subscriptions made before the failing one stay in place; only the single failure
                // message is written.
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Could not complete System Events Registration... failed! Reason: " + systemEventException.Message);
            }

            try
            {
                // Variables set at process scope are inherited by child processes started
                // afterwards, such as Device Manager launched from this application, as the
                // warning text below indicates.
                Environment.SetEnvironmentVariable("DEVMGR_SHOW_DETAILS", @"1", EnvironmentVariableTarget.Process);
                Environment.SetEnvironmentVariable("DEVMGR_SHOW_NONPRESENT_DEVICES", @"1", EnvironmentVariableTarget.Process);
            }
            catch (Exception environmentVariableException)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not set Environment Variables for the Windows Device Manager Execution from Device Remover. Reason: " + environmentVariableException.Message);
            }
        }

        /// <summary>
        /// Runs when hardware enumeration completes; the three result collections are not used,
        /// only the reboot-notification check is made with false and MajorHardware.
        /// </summary>
        private void DRMainForm_DeviceRemoverHardwareListEnumerationFinished(object sender, Dictionary<string, DRDataStructures.DeviceInstanceObject> systemEnumeratedDevicesList, Dictionary<string, string> systemAllEnumeratedDeviceClasses, Dictionary<string, Guid> systemEnumeratedDeviceEnumerators)
        {
            DRStaticMethods.DeviceRemoverOperations.NotifySystemRebootRequirementIfNeeded(false, ShutdownReason.MajorHardware);
        }



        /// <summary>
        /// A double-click in the drivers and services list simulates a click on the service
        /// properties menu item; any exception is swallowed.
        /// </summary>
        private void drListViewExClassDriversAndServices_ListViewDoubleClicked(IntPtr virtualKeyCode, Point pointCoordinates)
        {
            try
            {
                servicePropertydrToolStripMenuItemClass.PerformClick();
            }
            catch
            {
            }
        }



        /// <summary>
        /// Opens the property dialog for the list item under the double-click point; a click on
        /// empty space returns null and does nothing.
        /// </summary>
        private void drListViewDRAvailableDevicesList_ListViewDoubleClicked(IntPtr virtualKeyCode, Point pointCoordinates)
        {
            try
            {
                ListViewItem drListViewItem = drListViewDRAvailableDevicesList.GetItemAt(pointCoordinates.X, pointCoordinates.Y);

                if (drListViewItem != null)
                {
                    // The as-cast yields null when the tag is not a DeviceInstanceObject, and that
                    // null is passed to the dialog call; any exception it raises is swallowed.
                    DRDataStructures.DeviceInstanceObject drListViewItemDeviceObjectTag = drListViewItem.Tag as DRDataStructures.DeviceInstanceObject;
                    DRStaticMethods.DeviceOperations.ShowDRDevicePropertiesDialog(drListViewItemDeviceObjectTag);
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Class and root nodes toggle their expansion when they have children and show properties
        /// when they have none; device nodes always show properties. A tag that is not a
        /// DeviceInstanceObject makes the as-cast yield null, the property access throws, and the
        /// empty catch leaves the tree unchanged.
        /// </summary>
        private void drTreeViewDRAvailableDevicesTree_TreeViewDoubleClicked(IntPtr virtualKeyCode, Point pointCoordinates)
        {
            try
            {
                TreeNode drTreeViewNode = drTreeViewDRAvailableDevicesTree.GetNodeAt(pointCoordinates);

                if (drTreeViewNode != null)
                {
                    DRDataStructures.DeviceInstanceObject drTreeViewNodeDeviceObjectTag = drTreeViewNode.Tag as DRDataStructures.DeviceInstanceObject;

                    if (drTreeViewNodeDeviceObjectTag.IsClassNode || drTreeViewNodeDeviceObjectTag.IsRootNode)
                    {
                        // BeginUpdate and EndUpdate bracket the expand or collapse so the tree
                        // redraws once instead of for each node shown.
                        drTreeViewDRAvailableDevicesTree.BeginUpdate();
                        if (drTreeViewNode.Nodes.Count == 0)
                            DRStaticMethods.DeviceOperations.ShowDRDevicePropertiesDialog(drTreeViewNodeDeviceObjectTag);
                        else if (drTreeViewNode.IsExpanded)
                            drTreeViewNode.Collapse();
                        else
                            drTreeViewNode.Expand();

                        drTreeViewDRAvailableDevicesTree.EndUpdate();
                    }
                    else
                    {
                        DRStaticMethods.DeviceOperations.ShowDRDevicePropertiesDialog(drTreeViewNodeDeviceObjectTag);
                    }
                }
            }
            catch
            {
            }
        }

        #endregion



        #region EVENT HANDLERS

        /// <summary>
        /// Logs a terminated process from the watcher's arguments plus a parent lookup by its id;
        /// the handle passed in is not used.
        /// </summary>
        private void drProcessesWatcher_ProcessTerminated(Int32 processId, Int32 processExitCode, IntPtr processHandle, String processName, String processFullPath, String processCommandLine)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("[System Notification]::Process terminated:" +
                "\n" + "Proces Name: " + processName +
                "\n" + "Process Id: " + processId +
                "\n" + "Process Parent Process: " + DRStaticMethods.ProcessOperations.GetParentProcessNameAndIdString(processId) +
                "\n" + "Process Exit Code: " + processExitCode +
                "\n" + "Process Path: " + processFullPath +
                "\n" + "Process Command Line: " + processCommandLine);
        }



        /// <summary>
        /// Refreshes the file system object cache for a new process and then logs it. The cache
        /// update runs before the real-time output check, so the cache is kept current even when
        /// output is off.
        /// </summary>
        private void drProcessesWatcher_ProcessCreated(Int32 processId, ProcessPriority processPriority, String processUserName, Int32 processSessionId, IntPtr processHandle, String processName, String processFullPath, String processCommandLine)
        {
            Process createdProcess;
            try
            {
                // GetProcessById throws if the process has already exited; the outer catch
                // swallows that, skipping the cache update.
                createdProcess = Process.GetProcessById(processId);
                DRStaticMethods.DeviceRemoverOperations.UpdateFileSystemObjectCacheFromObject(createdProcess, WindowsObjectType.Process);
                try
                {
                    // Releases the Process object once the cache has been updated; a failed
                    // dispose is ignored.
                    createdProcess.Dispose();
                }
                catch
                {
                }
            }
            catch
            {
            }

            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            // Built as one string so that the Vista-only elevation line can be appended before the
            // single console write.
            string processCreatedLogMessage = string.Empty;
            processCreatedLogMessage = "[System Notification]::New process started:" +
                 "\nProces Name: " + processName +
                 "\nProcess Path: " + processFullPath +
                 "\nProcess Command Line: " + processCommandLine +
                 "\nProcess Id: " + processId.ToString() +
                 "\nProcess Parent Process: " + DRStaticMethods.ProcessOperations.GetParentProcessNameAndIdString(processId) +
                 "\nProcess Handle: " + processHandle.ToString() +
                 "\nProcess User Context: " + processUserName +
                 "\nProcess Session Id: " + processSessionId.ToString() +
                 "\nProcess Priority: " + processPriority.ToString();

            // Elevation is only queried on Vista or later, the same condition under which the
            // process list gets its elevation column.
            if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                processCreatedLogMessage += "\nIs Elevated: " + DRStaticMethods.ProcessOperations.IsProcessElevated(processId).ToString();

            DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(processCreatedLogMessage);
        }



        /// <summary>
        /// The SystemEvents handlers below write through WriteMessageLog instead of the console,
        /// each inside a try whose exceptions are ignored.
        /// </summary>
        private void SystemEvents_UserPreferenceChanging(object sender, Microsoft.Win32.UserPreferenceChangingEventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            try { WriteMessageLog("User Preference Change detected. Category affected: " + e.Category.ToString()); }
            catch { }
        }



        /// <summary>
        /// Writes the same text as the Changing handler, so the log does not tell the two apart.
        /// </summary>
        private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            try { WriteMessageLog("User Preference Change detected. Category affected: " + e.Category.ToString()); }
            catch { }
        }



        /// <summary>
        /// Logs the SessionSwitchReason, for example a lock or unlock of the session.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, Microsoft.Win32.SessionSwitchEventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            try { WriteMessageLog("Session Switch detected. Details for Reason: " + e.Reason.ToString()); }
            catch { }
        }



        /// <summary>
        /// Logs why the session is ending; the handler leaves e.Cancel untouched.
        /// </summary>
        private void SystemEvents_SessionEnding(object sender, Microsoft.Win32.SessionEndingEventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            try { WriteMessageLog("Session Ending detected. Details for Reason: " + e.Reason.ToString()); }
            catch { }
        }



        /// <summary>
        /// Logs the reason once the session has ended.
        /// </summary>
        private void SystemEvents_SessionEnded(object sender, Microsoft.Win32.SessionEndedEventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            try { WriteMessageLog("Session End detected. Details for Reason: " + e.Reason.ToString()); }
            catch { }
        }



        /// <summary>
        /// Logs the PowerModes value reported, such as Suspend or Resume.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            try { WriteMessageLog("Power Mode Change detected. Details for Mode: " + e.Mode.ToString()); }
            catch { }
        }



        /// <summary>
        /// Logs before the display settings change; the text matches the Changed handler.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanging(object sender, EventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            try { WriteMessageLog("Display Settings Change detected ..."); }
            catch { }
        }



        /// <summary>
        /// Logs after the display settings change, with the same text as the Changing handler.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput)
                return;

            try { WriteMessageLog("Display Settings Change detected ..."); }
            catch { }
        }



        /// <summary>
        /// Asks for confirmation before terminating at the splash form's request. The generic timer
        /// is paused while the system-modal prompt is open. On Yes the application is cleaned up
        /// and the process exits with the given code; on No the timer is re-enabled.
        /// </summary>
        private void DRSplashForm_RequestApplicationTermination(Int32 exitCode)
        {
            timerGeneric500Timer.Enabled = false;
            string messageDialogText = "Do you really want to terminate the Application?";
            this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " on Machine: [" + DRStaticData.WindowsEnvironment.MachineName + "] - " + DRStaticData.DeviceRemoverInformation.AssemblyCopyright;

            // Button2, No, is the default, so pressing Enter does not terminate; SystemModal is
            // cast from the Win32 flag set because MessageBoxOptions has no such member.
            if (Classes.DRMessageBoxClass.Show(messageDialogText, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, (MessageBoxOptions)DRWin32API.MessageBoxExFlags.SystemModal) == DialogResult.Yes)
            {
                // Perform Shutdown and Cleanup
                ShutdownAndCleanupApplication();

                //Now exit this process
                Environment.Exit(exitCode);
            }

            // Reached only when the user declines, because Environment.Exit does not return.
            timerGeneric500Timer.Enabled = true;
        }



        /// <summary>
        /// Shows the exception form modally for an unhandled exception. A non-Exception object
        /// becomes null through the as-cast. The StackTrace is captured here, in the handler, not
        /// where the exception was thrown, and IsTerminating is passed through.
        /// </summary>
        public void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            DRExceptionForm exceptionHandler = new DRExceptionForm(this, e.ExceptionObject as Exception, new StackTrace(), e.IsTerminating);
            exceptionHandler.ShowDialog();
        }
        #endregion
    }
}
