/*
 * Runs the later stage of main-window startup: it acts on command-line switches for post-update
 * file cleanup, native-image handling, kernel-driver loading and a debug menu, then builds the
 * window's child forms, notification registrations, menu icons and the initial device list. Many
 * UI classes are constructed once and thrown away, while others are kept in fields for the rest of
 * the session. Splash progress is reported with percentages that never decrease, from 50 up to 95.
 * Most steps sit in their own try/catch so one failure disables a feature rather than stopping
 * startup. Anything uncaught falls to the outer handler, which reports the error and closes the
 * splash.
 */
#region Namespaces Imports
using System;
using System.IO;
using System.Web;
using System.Drawing;
using System.Runtime;
using System.Drawing.Text;
using System.Threading;
using System.Diagnostics;
using System.Security.Permissions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Configuration;
using System.Windows.Forms;

using Microsoft.Win32.SafeHandles;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic.FileIO;

using DeviceRemover.Globals;
using DeviceRemover.Globals.DRWin32API;
using DeviceRemover.Globals.DRStaticData;
using DeviceRemover.Globals.DRStaticMethods;
using DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
#endregion Namespaces Imports

#region DRMainForm
namespace DeviceRemover
{
    /// <summary>
    /// DRMainForm Class (Derived from DRBaseForm Class).
    /// Represents our MDI Application Main Frame Window Class/Object.
    /// </summary>
    internal partial class DRMainForm : DRBaseForm
    {
        #region Core Application Loading Workflow Area
        #region Other Initializations
        /// <summary>
        /// [Part 3] - OTHER INITIALIZATIONS
        /// Initializes extra Statup Data.
        /// </summary>
        private void InitializeStartupData()
        {
            // Any exception not absorbed by an inner handler skips every later step, including
            // notification registration and the device list, and lands in the final catch. That
            // catch does not rethrow, so the caller carries on with a partly initialized window.
            try
            {
                #region REQUEST NECESSARY SECURITY PERMISSIONS
                // PREPARE THE NECESSARY ADDITIONAL SECURITY PERMISSIONS...
                //
                // THE PERMISSION TO CREATE WINDOWS (GLOBALLY - ALL WINDOWS) AND MANIPULATE
                // THE CLIPBOARD (OWN THE CLIPBOARD CONTENT)...

                try
                {
                    UIPermission drOwnWindowsAndClipboard_PermissionObject =
                    new UIPermission(PermissionState.Unrestricted);
                    drOwnWindowsAndClipboard_PermissionObject.Window =
                    UIPermissionWindow.AllWindows;
                    drOwnWindowsAndClipboard_PermissionObject.Clipboard =
                    UIPermissionClipboard.OwnClipboard;
                }
                catch (Exception exception)
                {
                    // This reporting pattern repeats throughout the method: the full exception
                    // text goes to the debug output, then a modal DRExceptionForm is shown. The
                    // StackTrace(true) passed alongside is captured here in the handler, with file
                    // and line details where symbols allow, so it describes this method's
                    // position; the throw site is still in the exception's own trace.
                    DebuggingOperations.OutputDebugStringError("" + "\n" +
                    exception.ToString() + "\n");

                    DRExceptionForm drExceptionFormObject =
                    new DRExceptionForm(this, exception, new System.Diagnostics.StackTrace(true));
                    drExceptionFormObject.ShowDialog();
                }
                #endregion REQUEST NECESSARY SECURITY PERMISSIONS

                #region INITIALIZE AND ADJUST COLLECTIONS & VARIABLES
                #region DO FIRST UPDATE CLEANUPS
                // Perform the needed First Start Cleanups after an Application Update, making sure
                // that any Files which could not be updated after the Upgrade, are Deleted at the
                // next Operating System First Start...
                if (DeviceRemoverProcess.CommandLineUpper.Contains("/DOUPDATECLEANUPS"))
                {
                    // This percentage is the lowest in the method; later calls pass 55, 60, 65,
                    // 70, 75, 80, 81, 85, 90 and finally 95, in call order, so the splash progress
                    // only moves forward.
                    ReportDRApplicationLoadingAndInitializationProgress
                    ("Doing first Start Cleanups after Update ...", 50);

                    // One try wraps the whole loop, so if any delete throws, for example because a
                    // file is locked or access is denied, the remaining files in the folder are
                    // not visited and the error is silently absorbed.
                    try
                    {
                        // Directory.GetFiles without a search option lists only the top level of
                        // the executable's folder, so subfolders are never searched. Names are
                        // upper-cased with the invariant culture and compared in full, so
                        // "DevRemLib.dll" matches while "DevRemLib.dll.bak" does not.
                        foreach (string drFileToProcessObject in
                        Directory.GetFiles(Path.GetDirectoryName(DeviceRemoverProcess.ExecutableFullPath)))
                        {
                            string drFileToProcessFullNameUpper =
                            Path.GetFileName(drFileToProcessObject).ToUpperInvariant();

                            // For each matched name an immediate delete is tried first. If the
                            // file still exists afterwards, MoveFileEx with a null destination and
                            // MOVEFILE_DELAY_UNTIL_REBOOT queues its removal at the next boot, and
                            // the global restart-required flag is OR-ed in, so other flags already
                            // set stay as they are.
                            if ((drFileToProcessFullNameUpper == "DEVICEREMOVER.EXE.TMP") ||
                                (drFileToProcessFullNameUpper == "DEVICEREMOVER.PDB.TMP") ||
                                (drFileToProcessFullNameUpper == "DEVICEREMOVERPOSTUPDATETASKS.EXE") ||
                                (drFileToProcessFullNameUpper == "DEVREMLIB.DLL")
                                ||
                                (drFileToProcessFullNameUpper == "DEVREMDRV.SYS")
                               )
                            {
                                // Try to Delete now...
                                File.Delete(drFileToProcessObject);

                                // Succeeded ?
                                if (File.Exists(drFileToProcessObject))
                                {
                                    // Schedule this to be Deleted in the Next Operating System Start...
                                    Kernel32API.MoveFileEx
                                    (drFileToProcessObject, null, MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT);

                                    // We need to restart the Operating System for the changes to take effect...
                                    DeviceRemoverEnvironment.GlobalApplicationFlags |=
                                    ApplicationGlobalFlags.DR_OPERATING_SYSTEM_MUST_BE_RESTARTED;
                                }
                            }

                            // Pumping messages once per file keeps the splash responsive during
                            // the scan, but it also lets queued window messages run re-entrantly
                            // in the middle of startup.
                            Application.DoEvents();
                        }
                    }
                    catch (Exception) { }
                }
                #endregion DO FIRST UPDATE CLEANUPS

                // INITIALIZE INTERNAL DATA STRUCTURES...
                InitializeInternalDataStructures();

                // NATIVE IMAGES ID ENABLED, DELETE ALL THE NATIVE IMAGES...
                if (DeviceRemoverProcess.CommandLineUpper.Contains("/CLEANUPNATIVEIMAGES"))
                {
                    // Cleanup runs before the generation check below, so with /CLEANUPNATIVEIMAGES
                    // alone the images are removed and then generated again in the same start.
                    // Adding /SKIPNATIVEIMAGE as well leaves them removed.
                    DeviceRemoverOperations.CleanupDeviceRemoverNativeImages();
                }

                // Generation happens on every start unless /SKIPNATIVEIMAGE is present. The three
                // cases are: no switch generates; /CLEANUPNATIVEIMAGES alone cleans and then
                // generates; /SKIPNATIVEIMAGE only reports the skip at the same 55 percent.
                if (!DeviceRemoverProcess.CommandLineUpper.Contains("/SKIPNATIVEIMAGE"))
                {
                    ReportDRApplicationLoadingAndInitializationProgress
                    ("Generating Device Remover Native Image ...", 55);

                    // GENERATE .NET NATIVE IMAGE OF OUR APPLICATION...
                    Exception drNativeImageGenerationException = null;
                    GenerateNativeApplicationImage(ref drNativeImageGenerationException);
                }
                else
                {
                    ReportDRApplicationLoadingAndInitializationProgress
                    ("Device Remover Native Image Generation skipped ...", 55);
                }

                // Libraries are loaded before the kernel-driver step that follows. This step has
                // no local try, so a failure here is caught by the outer handler and ends the rest
                // of startup.
                ReportDRApplicationLoadingAndInitializationProgress
                ("Preloading Application DLLs ...", 60);

                // INITIALIZE AND LOAD AMON OTHER APPLICATION DLLs...
                DeviceRemoverOperations.LoadAndInitializeDeviceRemoverLibraries();
                #endregion INITIALIZE AND ADJUST COLLECTIONS & VARIABLES

                #region LOAD DEVICE REMOVER APPLICATION KERNEL DRIVER
                // LOAD THE DEVICE REMOVER KERNEL DRIVER...
                if (!DeviceRemoverProcess.CommandLineUpper.Contains("/NODRIVER"))
                {
                    ReportDRApplicationLoadingAndInitializationProgress
                    ("Loading Application Kernel Driver ...", 65);

                    // Decision order: /NODRIVER skips the whole step without any progress message.
                    // A Normal boot loads the driver. FailSafe or FailSafeWithNetwork loads it
                    // only when /OVERRIDESAFEMODE is also given, and otherwise reports the skip.
                    if (SystemInformation.BootMode != BootMode.Normal)
                    {
                        // Windows is not in Normal Mode. Checking if Initialization for our
                        // Driver must be skipped...
                        if (DeviceRemoverProcess.CommandLineUpper.Contains("/OVERRIDESAFEMODE"))
                        {
                            DeviceRemoverOperations.LoadDeviceRemoverKernelDriver();
                        }
                        else
                        {
                            // The mode name comes from the BootMode enum's ToString, for example
                            // "...Mode: FailSafeWithNetwork". It is reported at the same 65
                            // percent as the previous message.
                            ReportDRApplicationLoadingAndInitializationProgress("Loading Application Kernel Driver " +
                            "...skipped because Windows is running in Mode: " + SystemInformation.BootMode.ToString(), 65);
                        }
                    }
                    else
                    {
                        // We are not in Safe Mode...
                        DeviceRemoverOperations.LoadDeviceRemoverKernelDriver();
                    }
                }
                #endregion LOAD DEVICE REMOVER APPLICATION KERNEL DRIVER

                #region CREATING/SHOWING USER INTERFACE FORMS
                // CONFIGURE OUR APPLICATION FORM...
                this.Text = DeviceRemoverInformation.AssemblyNameAndVersion +

                " on Machine: [" + WindowsEnvironment.MachineName + "] - " +
                DeviceRemoverInformation.AssemblyCopyright;

                // INITIALIZE CHILD FORMS...
                ReportDRApplicationLoadingAndInitializationProgress
                ("Initializing Application Forms ...", 70);

                // Initialize some Child Forms by creating them, so the PreJitter can apply its
                // optimizations at Application Startup...
                try
                {
                    // The form gets a marker exception and is closed without ever being shown, so
                    // no dialog appears. Disposal happens both explicitly and at the end of the
                    // using block. Only this construction, the about box and the details form have
                    // their own try; the throwaway constructions between them do not, so an error
                    // there goes to the outer handler.
                    using (DRExceptionForm drExceptionFormDummy = new DRExceptionForm(this, new Exception
                    ("76EDCB4E_05AE_40db_A5FB_8B3D7397216B_PRELOADING_DUMMY_EXCEPTION"),
                    new System.Diagnostics.StackTrace(true)))
                    {
                        drExceptionFormDummy.Close();
                        drExceptionFormDummy.Dispose();
                    }
                }
                catch (Exception exception)
                {
                    DebuggingOperations.OutputDebugStringError("" + "\n" +
                    exception.ToString() + "\n");

                    DRExceptionForm drExceptionFormObject =
                    new DRExceptionForm(this, exception, new System.Diagnostics.StackTrace(true));
                    drExceptionFormObject.ShowDialog();
                }

                // Preload the Next Four...
                using (DRMessageBoxForm drMessageBoxForm = new DRMessageBoxForm()) { drMessageBoxForm.Close(); drMessageBoxForm.Dispose(); }
                // As with the line above, these objects are constructed and then released without
                // being displayed, so only the work done by their constructors and Dispose runs at
                // startup. The two classes on the next lines are only disposed, not closed.
                using (DRMessageBoxFormEx drMessageBoxFormEx = new DRMessageBoxFormEx()) { drMessageBoxFormEx.Close(); drMessageBoxFormEx.Dispose(); }
                using (DRRegistryKeyExplorerClass drRegistryKeyExplorerObject = new DRRegistryKeyExplorerClass()) { drRegistryKeyExplorerObject.Dispose(); }
                using (DRINIINFFileExplorerClass drINIInfFileExplorerObject = new DRINIINFFileExplorerClass()) { drINIInfFileExplorerObject.Dispose(); }

                // Preload the Next Three...
                using (DRServiceOrDriverSearchTabPageClass drServiceOrDriverSearchTabPageClassObject =
                new DRServiceOrDriverSearchTabPageClass(this, null)) { drServiceOrDriverSearchTabPageClassObject.Dispose(); }

                // Both tab-page classes are built with this form and a null second argument, then
                // released at once.
                using (DRDeviceSearchTabPageClass drDeviceSearchTabPageClassObject =
                new DRDeviceSearchTabPageClass(this, null)) { drDeviceSearchTabPageClassObject.Dispose(); }

                using (DRReadOnlyPropertyGridClass drReadOnlyPropertyGridClassObject = new DRReadOnlyPropertyGridClass()) { drReadOnlyPropertyGridClassObject.Dispose(); }

                // Create the Next...
                DRDeviceEventsLogForm = new DRDeviceEventsLogForm(this);
                // Unlike the throwaway instances above, these forms are stored in fields and
                // reused for the whole session. Only some of them get this window as Owner, which
                // keeps those owned forms above the main window and minimizes them with it.
                DRLogfilesArchiveForm = new DRLogfilesArchiveFormForm(this);
                DRTranslateErrorMessageForm = new DRTranslateErrorCodeForm(this);
                DRSearchForDeviceForm = new DRSearchForDeviceForm(this);
                DRSearchForDeviceForm.Owner = this;
                DRSearchForServiceOrDriver = new DRSearchForServiceOrDriverForm(this);
                DRSearchForServiceOrDriver.Owner = this;
                DRAppPerfDataForm = new DRApplicationPerformanceDataForm(this);
                // This form must exist before the registry-editor icon block further down, which
                // sets the image and enabled state of its openRegistryHivedrButtonClass button.
                DRMountedDevicesForm = new DRMountedDevicesForm(this);
                DRUserInterfaceInformation = new DRUserInterfaceInformationForm(this);
                DRUserInterfaceInformation.Owner = this;
                DRWMIWQLQueryInterfaceForm = new DRWMIWQLQueryInterfaceForm(this);

                // Create the Next...
                DRApplicationOptionsForm = new DRApplicationOptionsForm(this);
                DRApplicationOptionsForm.Owner = this;
                DRIniInfFileExplorerForm = new DRINIINFFileExplorerForm(this);
                // The second constructor argument is passed as true here. That is the only place
                // this file uses it.
                DRWindowsResourceProtectionForm = new DRWindowsProtectedResourcesForm(this, true);
                DRQuickScratchPadForm = new DRTextScratchPadForm(this);
                DRFileArchivePackerForm = new DRArchiveFilePackerForm(this);

                // Create our Browse For Folder Object...
                drBrowseForFolderClass = new DRBrowseForFolderClass();

                // Create a dummy Bulk Removal Form...ONLY FOR INITIALIZING...
                Dictionary<string, DeviceInstanceObject> drBulkDevicesRemovalList =
                new Dictionary<string, DeviceInstanceObject>();
                // An empty removal list and a true flag are passed to the bulk-removal form. It is
                // closed at once and disposed by the using block, and nothing is kept.
                using (DRBulkRemovalDevicesForm drBulkRemovalDevicesFormObject = new DRBulkRemovalDevicesForm
                (this, drBulkDevicesRemovalList, true))
                { drBulkRemovalDevicesFormObject.Close(); }

                // Initialize some Child Forms by creating them, so the PreJitter can apply its
                // optimizations at Application Startup...
                try
                {
                    // Errors from building the about box are reported through the exception form,
                    // and the remaining steps still run.
                    using (DRAboutBoxForm drAboutBoxFormObject = new DRAboutBoxForm()) { drAboutBoxFormObject.Close(); }
                }
                catch (Exception exception)
                {
                    DebuggingOperations.OutputDebugStringError("" + "\n" +
                    exception.ToString() + "\n");

                    DRExceptionForm drExceptionFormObject =
                    new DRExceptionForm(this, exception, new System.Diagnostics.StackTrace(true));
                    drExceptionFormObject.ShowDialog();
                }

                // Initialize some Child Forms by creating them, so the PreJitter can apply its
                // optimizations at Application Startup...
                try
                {
                    // NOTE: SKIP DRDeviceDetailsForm REGISTRY HIVE PROCESSING BY SENDING NULL AS
                    // THE WORKING DEVICE PARAMETER...
                    using (DRDeviceDetailsForm drDeviceDetailsFormObject = new DRDeviceDetailsForm(this, null))
                    { drDeviceDetailsFormObject.Close(); }
                }
                catch (Exception exception)
                {
                    // Passing null as the device, as the note above says, makes this construction
                    // a warm-up only; a failure is reported and startup continues.
                    DebuggingOperations.OutputDebugStringError("" + "\n" +
                    exception.ToString() + "\n");

                    DRExceptionForm drExceptionFormObject =
                    new DRExceptionForm(this, exception, new System.Diagnostics.StackTrace(true));
                    drExceptionFormObject.ShowDialog();
                }
                #endregion CREATING/SHOWING USER INTERFACE FORMS

                #region CONFIGURE USER INTERFACE AND ADJUST POSITIONS
                // Adjust application available resources to Operating System available resources...
                AdjustUserInterfaceForOperatingSystemEnvironment();

                // Set Application Preferred Settings to User Interface...
                ApplyApplicationSettingsToUserInterface();

                // Initialize and Modify the Main Form System Menu...
                ModifyMainFormSystemMenu();

                // Set our Property Grid Fields to Work as Expected...
                drPropertyGridClassSystemDevicesPropertyTree.TargetDRMainForm = this;
                // Both property grids get the same two settings: a back-reference to this window
                // and restoring of the last selected property.
                drPropertyGridClassSystemDevicesPropertyTree.RestoreLastSelectedProperty = true;
                drPropertyGridClassSystemDevicesListPropertiesList.TargetDRMainForm = this;
                drPropertyGridClassSystemDevicesListPropertiesList.RestoreLastSelectedProperty = true;

                // Register our Application to be Notified of Device Add/Remove events...
                try
                {
                    // Registration uses this window's Handle, and reading Handle creates the
                    // native window if it does not exist yet. Device-change notifications are then
                    // delivered to this window as WM_DEVICECHANGE messages.
                    WriteMessageLog("Registering for Device Notifications ...");

                    // Register for all Device Interface Classes...
                    DEV_BROADCAST_DEVICEINTERFACE DevBcDeviceInterface =
                    new DEV_BROADCAST_DEVICEINTERFACE();

                    // The header size has to equal the marshalled size of the structure, because
                    // the API reads the filter by this size. The device type tells it that the
                    // filter is a device-interface filter.
                    DevBcDeviceInterface.dbcc_size = (uint)
                    Marshal.SizeOf(DevBcDeviceInterface);
                    DevBcDeviceInterface.dbcc_devicetype =
                    DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_DEVICEINTERFACE;

                    // With DEVICE_NOTIFY_ALL_INTERFACE_CLASSES the class GUID in the filter is
                    // ignored, so arrivals and removals for every interface class are reported
                    // with one registration.
                    IntPtr result = User32API.RegisterDeviceNotification(this.Handle,
                    ref DevBcDeviceInterface, DeviceEventNotificationHandleType.DEVICE_NOTIFY_ALL_INTERFACE_CLASSES);

                    if (result != IntPtr.Zero)
                    {
                        // Only a non-zero handle is stored in DeviceNotificationHandles. When
                        // registration fails, nothing is added and the window simply gets no
                        // device notifications.
                        DeviceNotificationHandles.Add(result);
                        WriteMessageLog("Registering for Device Notifications ... success.");
                        result = IntPtr.Zero;
                    }
                    else
                    {
                        // The parameterless Win32Exception reads the calling thread's last Win32
                        // error. It therefore has to be created right after the failing call,
                        // before any other API call can replace that code.
                        Win32Exception win32Exception = new Win32Exception();
                        string registrationFailureMessageText =

                        "Registering for Device Notifications ... fail. Reason: " + win32Exception.Message;

                        WriteMessageLog(registrationFailureMessageText);
                        DebuggingOperations.OutputDebugStringWarning(registrationFailureMessageText);
                    }
                }
                catch (Exception exception)
                {
                    DebuggingOperations.OutputDebugStringError("" + "\n" +
                    exception.ToString() + "\n");

                    WriteMessageLog("Error. Reason: " + exception.Message);
                    DRExceptionForm drExceptionFormObject =
                    new DRExceptionForm(this, exception, new System.Diagnostics.StackTrace(true));
                    drExceptionFormObject.ShowDialog();
                }

                // Register our Application to be Notified of Windows Shell Messages...
                try
                {
                    WriteMessageLog("Registering for Shell Notifications ...");

                    // RegisterShellHookWindow makes the shell send its registered hook message to
                    // this window. A failure is only written to the message log, not to the debug
                    // output as in the device case above.
                    if (User32API.RegisterShellHookWindow(this.Handle))
                    {
                        WriteMessageLog("Registering for Shell Notifications ...success.");
                    }
                    else
                    {
                        Win32Exception win32Exception = new Win32Exception();
                        WriteMessageLog("Registering for Shell Notifications ...failed. Reason: " +
                        win32Exception.Message);
                    }
                }
                catch (Exception exception)
                {
                    DebuggingOperations.OutputDebugStringError("" + "\n" +
                    exception.ToString() + "\n");

                    WriteMessageLog("Error. Reason: " + exception.Message);
                    DRExceptionForm drExceptionFormObject =
                    new DRExceptionForm(this, exception, new System.Diagnostics.StackTrace(true));
                    drExceptionFormObject.ShowDialog();
                }
                #endregion CONFIGURE USER INTERFACE AND ADJUST POSITIONS

                #region ADJUST USER INTERFACE ITEMS AND MENUS
                #region ADJUST OPERATING SYSTEM TOOLS IN MENUS
                // Every tool below follows the same rule. The icon is read from the tool's binary;
                // a null result or an exception disables the related menu items, so a missing tool
                // removes its entries instead of stopping startup.
                ReportDRApplicationLoadingAndInitializationProgress
                ("Loading Application Menu Icons ...", 75);

                // Driver Verifier (verifier.exe)...
                try
                {
                    // The icon is looked up at a fixed path, System32 or the Windows folder built
                    // from WindowsEnvironment, and is never searched for elsewhere. The false
                    // second argument is used for every tool except regedit, which passes true.
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                    Path.DirectorySeparatorChar + "verifier.exe", false));

                    if (imageIcon != null)
                    {
                        driverVerifierToolStripMenuItem.Image = imageIcon.ToBitmap();
                    }
                    else
                    {
                        driverVerifierToolStripMenuItem.Enabled = false;
                    }
                }
                catch (Exception) { driverVerifierToolStripMenuItem.Enabled = false; }

                // Open Notepad (notepad.exe)...
                try
                {
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.WindowsDirectory +
                    Path.DirectorySeparatorChar + "notepad.exe", false));

                    if (imageIcon != null)
                    {
                        openNotepadToolStripMenuItem.Image = imageIcon.ToBitmap();
                        // The scratch-pad item reuses Notepad's bitmap. On failure only the
                        // Notepad item is disabled; the scratch-pad item stays enabled without an
                        // image.
                        drToolStripMenuItemClassScratchPad.Image = openNotepadToolStripMenuItem.Image;
                    }
                    else
                    {
                        openNotepadToolStripMenuItem.Enabled = false;
                    }
                }
                catch (Exception) { openNotepadToolStripMenuItem.Enabled = false; }

                // Microsoft Management Console Snapshot Creator (mmc.exe)...
                try
                {
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                    Path.DirectorySeparatorChar + "mmc.exe", false));

                    if (imageIcon != null)
                    {
                        microsoftManagementConsoledrToolStripMenuItemClass.Image = imageIcon.ToBitmap();
                    }
                    else
                    {
                        microsoftManagementConsoledrToolStripMenuItemClass.Enabled = false;
                    }
                }
                catch (Exception) { microsoftManagementConsoledrToolStripMenuItemClass.Enabled = false; }

                // Signature Verifier (sigverif.exe)...
                try
                {
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                    Path.DirectorySeparatorChar + "sigverif.exe", false));

                    if (imageIcon != null)
                    {
                        signatureVerifierToolStripMenuItem.Image = imageIcon.ToBitmap();
                    }
                    else
                    {
                        signatureVerifierToolStripMenuItem.Enabled = false;
                    }
                }
                catch (Exception) { signatureVerifierToolStripMenuItem.Enabled = false; }

                // System Restore Point Interface (restore\rstrui.exe for Windows XP or rstrui.exe for
                // Windows Vista or higher)...
                try
                {
                    Icon imageIcon = null;

                    // The check is "is XP": on XP the path is System32\restore\rstrui.exe, and on
                    // any other version it is System32\rstrui.exe.
                    if (WindowsInformation.IsWindowsXP())
                    {
                        // For Windows XP...
                        imageIcon =
                        (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                        Path.DirectorySeparatorChar + "restore\\rstrui.exe", false));
                    }
                    else
                    {
                        // For Windows Vista or higher...
                        imageIcon =
                        (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                        Path.DirectorySeparatorChar + "rstrui.exe", false));
                    }

                    if (imageIcon != null)
                    {
                        systemRestorePointToolStripMenuItem.Image = imageIcon.ToBitmap();
                        createSystemRestorePointdrToolStripMenuItemClass.Image = systemRestorePointToolStripMenuItem.Image;
                    }
                    else
                    {
                        systemRestorePointToolStripMenuItem.Enabled = false;
                        // The second item copies the first item's Enabled value, which was just
                        // set to false, so both end up disabled. The catch below does the same.
                        createSystemRestorePointdrToolStripMenuItemClass.Enabled = systemRestorePointToolStripMenuItem.Enabled;
                    }
                }
                catch (Exception) { systemRestorePointToolStripMenuItem.Enabled = false;
                createSystemRestorePointdrToolStripMenuItemClass.Enabled = systemRestorePointToolStripMenuItem.Enabled; }

                // Microsoft Backup Utility (sdclt.exe for Windows Vista or higher, ntbackup.exe
                // otherwise)...
                try
                {
                    Icon imageIcon = null;

                    // This block and the msconfig block use the opposite check,
                    // IsWindowsVistaOrUpper. Any version below Vista therefore takes the XP path,
                    // ntbackup.exe here and PCHealth\HelpCtr\Binaries\MSConfig.exe in the Windows
                    // folder below.
                    if (WindowsInformation.IsWindowsVistaOrUpper())
                    {
                        // For Windows Vista or higher (sdclt.exe)...
                        imageIcon =
                        (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                        Path.DirectorySeparatorChar + "sdclt.exe", false));
                    }
                    else
                    {
                        // For Windows XP (ntbackup.exe)...
                        imageIcon =
                        (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                        Path.DirectorySeparatorChar + "ntbackup.exe", false));
                    }

                    if (imageIcon != null)
                    {
                        windowsBackupApplicationToolStripMenuItem.Image = imageIcon.ToBitmap();
                    }
                    else
                    {
                        windowsBackupApplicationToolStripMenuItem.Enabled = false;
                    }
                }
                catch (Exception) { windowsBackupApplicationToolStripMenuItem.Enabled = false; }

                // System Configuration Applet (msconfig.exe)...
                try
                {
                    Icon imageIcon = null;

                    if (WindowsInformation.IsWindowsVistaOrUpper())
                    {
                        // For Windows Vista or higher...
                        imageIcon =
                        (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                        Path.DirectorySeparatorChar + "msconfig.exe", false));
                    }
                    else
                    {
                        // For XP...
                        imageIcon =
                        (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.WindowsDirectory +
                        Path.DirectorySeparatorChar + "PCHealth\\HelpCtr\\Binaries\\MSConfig.exe", false));
                    }

                    if (imageIcon != null)
                    {
                        systemConfigurationToolStripMenuItem.Image = imageIcon.ToBitmap();
                    }
                    else
                    {
                        systemConfigurationToolStripMenuItem.Enabled = false;
                    }
                }
                catch (Exception) { systemConfigurationToolStripMenuItem.Enabled = false; }

                // System Information Applet (msinfo32.exe)...
                try
                {
                    // msinfo32 is found under the Common Program Files special folder rather than
                    // System32. The path is that folder plus "Microsoft
                    // Shared\MSInfo\msinfo32.exe".
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) +
                    Path.DirectorySeparatorChar + "Microsoft Shared\\MSInfo\\msinfo32.exe", false));

                    if (imageIcon != null)
                    {
                        systemInformationToolStripMenuItem.Image = imageIcon.ToBitmap();
                    }
                    else
                    {
                        systemInformationToolStripMenuItem.Enabled = false;
                    }
                }
                catch (Exception) { systemInformationToolStripMenuItem.Enabled = false; }

                // Software Applet On Add/Remove Programs (appwiz.cpl)...
                try
                {
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                    Path.DirectorySeparatorChar + "appwiz.cpl", false));

                    if (imageIcon != null)
                    {
                        softwareAppletToolStripMenuItem.Image = imageIcon.ToBitmap();
                    }
                    else
                    {
                        softwareAppletToolStripMenuItem.Enabled = false;
                    }
                }
                catch (Exception) { softwareAppletToolStripMenuItem.Enabled = false; }

                // Services Management Console Snapshot (services.msc)...
                try
                {
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                    Path.DirectorySeparatorChar + "services.msc", false));

                    if (imageIcon != null)
                    {
                        servicesManagementConsoledrToolStripMenuItemClass.Image = imageIcon.ToBitmap();
                        // The MMC snap-in item shares the services console's bitmap and is enabled
                        // or disabled together with it in every path.
                        openServicesManagementMMCSnapIndrToolStripMenuItemClass.Image = servicesManagementConsoledrToolStripMenuItemClass.Image;
                    }
                    else
                    {
                        servicesManagementConsoledrToolStripMenuItemClass.Enabled = false;
                        openServicesManagementMMCSnapIndrToolStripMenuItemClass.Enabled = false;
                    }
                }
                catch (Exception) { servicesManagementConsoledrToolStripMenuItemClass.Enabled = false;
                openServicesManagementMMCSnapIndrToolStripMenuItemClass.Enabled = false; }

                // Computer Management Console Snapshot (compmgmt.msc)...
                try
                {
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                    Path.DirectorySeparatorChar + "compmgmt.msc", false));

                    if (imageIcon != null)
                    {
                        computerManagementConsoleToolStripMenuItem.Image = imageIcon.ToBitmap();
                    }
                    else
                    {
                        computerManagementConsoleToolStripMenuItem.Enabled = false;
                    }
                }
                catch (Exception) { computerManagementConsoleToolStripMenuItem.Enabled = false; }

                // File Digital Certificate Manager (certmgr.dll!00000255)...
                try
                {
                    // The bitmap comes from a module resource, not from an executable's icon, so a
                    // transparency color is chosen by OS version: Magenta before Vista and Black
                    // from Vista on.
                    Exception loadImageException = null;

                    Color transparentIconColor;
                    if (!WindowsInformation.IsWindowsVistaOrUpper())
                    {
                        transparentIconColor = Color.Magenta;
                    }
                    else
                    {
                        transparentIconColor = Color.Black;
                    }

                    Image imageIcon =
                    GraphicsOperations.GetBitmapFromModuleByImageResourceID
                    ("certmgr.dll", 255, transparentIconColor, ref loadImageException);

                    // A null bitmap does not disable this item. It falls back to the Windows logo,
                    // and only an exception disables it.
                    if (imageIcon != null)
                    {
                        showFileDigitalCertificatedrToolStripMenuItemClass.Image = imageIcon;
                    }
                    else
                    {
                        showFileDigitalCertificatedrToolStripMenuItemClass.Image = SystemIcons.WinLogo.ToBitmap();
                    }
                }
                catch (Exception) { showFileDigitalCertificatedrToolStripMenuItemClass.Enabled = false; }

                // Command Prompt Console (cmd.exe)...
                try
                {
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                    Path.DirectorySeparatorChar + "cmd.exe", false));

                    if (imageIcon != null)
                    {
                        windowsCommandPromptdrToolStripMenuItemClass.Image = imageIcon.ToBitmap();
                        tray_windowsCommandPromptdrToolStripMenuItemClass.Image = windowsCommandPromptdrToolStripMenuItemClass.Image;
                    }
                    else
                    {
                        windowsCommandPromptdrToolStripMenuItemClass.Enabled = false;
                        tray_windowsCommandPromptdrToolStripMenuItemClass.Enabled = false;
                    }
                }
                catch (Exception) { windowsCommandPromptdrToolStripMenuItemClass.Enabled = false;
                tray_windowsCommandPromptdrToolStripMenuItemClass.Enabled = false; }

                // Verify Certificate File for a Driver (cryptui.dll!00003418)...
                try
                {
                    Exception loadImageException = null;
                    // The result is typed as object and cast to Icon only after the null check. A
                    // non-Icon result makes the cast throw, and the catch then sets the logo and
                    // disables the item. A null result keeps the item enabled with the logo.
                    object imageIcon =
                    GraphicsOperations.GetImageResourceFromBinaryByOrdinalNumber
                    (WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "cryptui.dll",
                    LoadImageImageType.IMAGE_ICON, 3418, ref loadImageException);

                    if (imageIcon != null)
                    {
                        verifyDriverCatalogFiledrToolStripMenuItemClass.Image = ((Icon)imageIcon).ToBitmap();
                    }
                    else
                    {
                        verifyDriverCatalogFiledrToolStripMenuItemClass.Image = SystemIcons.WinLogo.ToBitmap();
                    }
                }
                catch (Exception) { verifyDriverCatalogFiledrToolStripMenuItemClass.Image = SystemIcons.WinLogo.ToBitmap();
                verifyDriverCatalogFiledrToolStripMenuItemClass.Enabled = false; }

                // Microsoft Windows Device Manager Console Snapshot (devmgmt.msc)...
                try
                {
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                    Path.DirectorySeparatorChar + "devmgmt.msc", false));

                    if (imageIcon != null)
                    {
                        windowsDeviceManagerToolStripMenuItem.Image = imageIcon.ToBitmap();
                        hardwareAssistantdrToolStripMenuItemClass.Image = windowsDeviceManagerToolStripMenuItem.Image;
                    }
                    else
                    {
                        windowsDeviceManagerToolStripMenuItem.Enabled = false;
                        hardwareAssistantdrToolStripMenuItemClass.Enabled = false;
                    }
                }
                catch (Exception) { windowsDeviceManagerToolStripMenuItem.Enabled = false;
                hardwareAssistantdrToolStripMenuItemClass.Enabled = false; }

                // Windows Operating System Shutdown (Windows Logo)...
                try
                {
                    // The shutdown item always shows the system Windows logo, and any failure here
                    // is ignored.
                    windowsShutdownToolStripMenuItem.Image = SystemIcons.WinLogo.ToBitmap();
                }
                catch (Exception) { }

                // Run As Different User (shell32.dll!00000025)...
                try
                {
                    Exception loadImageException = null;

                    // This block casts straight to Icon, unlike the cryptui block. On success one
                    // bitmap is shared by the Run dialog, tray Run and run-as items, and on null
                    // all three are disabled.
                    Icon imageIcon =
                    (Icon)GraphicsOperations.GetImageResourceFromBinaryByOrdinalNumber
                    ("shell32.dll", LoadImageImageType.IMAGE_ICON, 25, ref loadImageException);

                    if (imageIcon != null)
                    {
                        windowsRunDialogdrToolStripMenuItemClass.Image = imageIcon.ToBitmap();
                        tray_windowsRunDialogdrToolStripMenuItemClass.Image = windowsRunDialogdrToolStripMenuItemClass.Image;
                        runAsDifferentUserdrToolStripMenuItemClass.Image = tray_windowsRunDialogdrToolStripMenuItemClass.Image;
                    }
                    else
                    {
                        windowsRunDialogdrToolStripMenuItemClass.Enabled = false;
                        runAsDifferentUserdrToolStripMenuItemClass.Enabled = false;
                        tray_windowsRunDialogdrToolStripMenuItemClass.Enabled = false;
                    }
                }
                catch (Exception) { windowsRunDialogdrToolStripMenuItemClass.Enabled = false;
                runAsDifferentUserdrToolStripMenuItemClass.Enabled = false;
                tray_windowsRunDialogdrToolStripMenuItemClass.Enabled = false; }

                // Registry Editor Application (windir\regedit.exe)...
                try
                {
                    // When WindowsDirectory is null or empty the whole block is skipped: none of
                    // these items is disabled, and none of them gets an image.
                    if (!string.IsNullOrEmpty(WindowsEnvironment.WindowsDirectory))
                    {
                        Icon imageIcon =
                        (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.WindowsDirectory +
                        Path.DirectorySeparatorChar + "regedit.exe", true));

                        if (imageIcon != null)
                        {
                            // The one bitmap made from regedit's icon is passed along a chain of
                            // assignments. About ten items, the mounted-devices button, and every
                            // drop-down item under the hardware-hives menu end up sharing the same
                            // Image.
                            openDeviceRegistryKeyToolStripMenuItem.Image = imageIcon.ToBitmap();
                            openRegistryEditorToolStripMenuItem.Image = openDeviceRegistryKeyToolStripMenuItem.Image;
                            openRegistryKeyForToolStripMenuItem.Image = openRegistryEditorToolStripMenuItem.Image;
                            hardwareRegistryHivesToolStripMenuItem.Image = openRegistryKeyForToolStripMenuItem.Image;
                            DRMountedDevicesForm.openRegistryHivedrButtonClass.Image = hardwareRegistryHivesToolStripMenuItem.Image;
                            deviceRegistryDataDetailsdrToolStripMenuItemClass.Image = hardwareRegistryHivesToolStripMenuItem.Image;
                            preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass.Image = deviceRegistryDataDetailsdrToolStripMenuItemClass.Image;
                            exportDeviceRegistryDatadrToolStripMenuItemClass.Image = preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass.Image;
                            exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Image = exportDeviceRegistryDatadrToolStripMenuItemClass.Image;
                            showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Image = exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Image;

                            // The foreach casts each entry in DropDownItems to ToolStripMenuItem.
                            // DoEvents is called per item to keep the splash painting.
                            foreach (ToolStripMenuItem toolItemObject in hardwareRegistryHivesToolStripMenuItem.DropDownItems)
                            {
                                toolItemObject.Image = hardwareRegistryHivesToolStripMenuItem.Image;
                                Application.DoEvents();
                            }
                        }
                        else
                        {
                            openDeviceRegistryKeyToolStripMenuItem.Enabled = false;
                            openRegistryEditorToolStripMenuItem.Enabled = false;
                            openRegistryKeyForToolStripMenuItem.Enabled = false;
                            hardwareRegistryHivesToolStripMenuItem.Enabled = false;
                            DRMountedDevicesForm.openRegistryHivedrButtonClass.Enabled = false;
                            // On a null icon only the open, hive and mounted-devices controls are
                            // disabled. The preferred-hive item just loses its image, and the
                            // details and export items are left as they are.
                            preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass.Image = null;
                            foreach (ToolStripMenuItem toolItemObject in hardwareRegistryHivesToolStripMenuItem.DropDownItems)
                            {
                                toolItemObject.Enabled = false;
                                Application.DoEvents();
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // This is the only icon block whose catch also logs and shows the exception
                    // form, and it disables the same set of controls as the null case above.
                    openDeviceRegistryKeyToolStripMenuItem.Enabled = false;
                    openRegistryEditorToolStripMenuItem.Enabled = false;
                    openRegistryKeyForToolStripMenuItem.Enabled = false;
                    hardwareRegistryHivesToolStripMenuItem.Enabled = false;
                    DRMountedDevicesForm.openRegistryHivedrButtonClass.Enabled = false;

                    foreach (ToolStripMenuItem toolItemObject in hardwareRegistryHivesToolStripMenuItem.DropDownItems)
                    {
                        toolItemObject.Enabled = false;
                        Application.DoEvents();
                    }

                    DebuggingOperations.OutputDebugStringError("" + "\n" +
                    exception.ToString() + "\n");

                    WriteMessageLog("Loading Registry Editor Icons failed. Reason: " + exception.ToString());
                    DRExceptionForm drExceptionFormObject =
                    new DRExceptionForm(this, exception, new System.Diagnostics.StackTrace(true));
                    drExceptionFormObject.ShowDialog();
                }

                // Operating System Task Manager (windir\task manager taskmgr.exe)...
                try
                {
                    Icon imageIcon =
                    (GraphicsOperations.GetIconFromBinaryFileImage(WindowsEnvironment.SystemDirectory +
                    Path.DirectorySeparatorChar + "taskmgr.exe", false));

                    if (imageIcon != null)
                    {
                        windowsTaskManagerToolStripMenuItem.Image = imageIcon.ToBitmap();
                        // The tray menu's Task Manager item shares the main item's bitmap and
                        // enabled state.
                        tray_windowsTaskManagerdrToolStripMenuItemClass.Image = windowsTaskManagerToolStripMenuItem.Image;
                    }
                    else
                    {
                        windowsTaskManagerToolStripMenuItem.Enabled = false;
                        tray_windowsTaskManagerdrToolStripMenuItemClass.Enabled = false;
                    }
                }
                catch (Exception) { windowsTaskManagerToolStripMenuItem.Enabled = false;
                tray_windowsTaskManagerdrToolStripMenuItemClass.Enabled = false; }
                #endregion ADJUST OPERATING SYSTEM TOOLS IN MENUS

                #region ADJUST CONTROL PANEL TOOLS IN MENUS
                ReportDRApplicationLoadingAndInitializationProgress
                ("Loading/Building Windows Control Panel Items Menu ...", 80);
                try
                {
                    // The control-panel menu is built on a separate, non-background thread. It
                    // runs alongside the rest of startup and keeps the process alive until it
                    // finishes even if the window closes. This catch covers only creating and
                    // starting the thread, not errors raised inside it.
                    Thread drExecuteInNewThreadObject = new Thread(BuildWindowsControlPanelMenuEntries);
                    drExecuteInNewThreadObject.IsBackground = false;
                    drExecuteInNewThreadObject.Start();
                }
                catch (Exception) { }
                #endregion ADJUST CONTROL PANEL TOOLS IN MENUS

                #region ADJUST USER TOOLS IN MENUS
                // We have a valid Tools Configuration Section on our XML File...Build the User
                // Defined Tools Bar Buttons and their Drop Down Item(s)...
                try
                {
                    // The user-tools thread starts only when the configuration has an
                    // ApplicationUserDefinedTools element containing a Tool element at any depth.
                    // If there is no such element, the indexer returns null, SelectSingleNode
                    // throws, and the outer catch quietly skips user tools.
                    if (DeviceRemoverConfiguration.XMLDApplicationConfigurationXMLFile.
                    GetElementsByTagName("ApplicationUserDefinedTools")[0].SelectSingleNode("descendant::Tool") !=
                    null)
                    {
                        ReportDRApplicationLoadingAndInitializationProgress
                        ("Loading/Building User defined Tools Items Menu ...", 81);
                        try
                        {
                            Thread drExecuteInNewThreadObject = new Thread(BuildUserDefinedToolsMenuItems);
                            drExecuteInNewThreadObject.IsBackground = false;
                            drExecuteInNewThreadObject.Start();
                        }
                        catch (Exception) { }
                    }
                }
                catch (Exception) { }
                #endregion ADJUST USER TOOLS IN MENUS
                #endregion ADJUST USER INTERFACE ITEMS AND MENUS

                #region BUILD DEVICES ANALYSIS LIST
                // Build the Initial Devices Analysis List...
                drSplashForm.ExtraProgressImage = SystemIcons.Information.ToBitmap();
                // The splash's extra image and message are set around the device scan: once before
                // it starts and again after it returns.
                drSplashForm.ExtraProgressMessage = "Starting Devices Analyze ...";
                ReportDRApplicationLoadingAndInitializationProgress
                ("Building Devices and Drivers/Services List ...", 85);
                // The device and driver/service list is built synchronously on this thread. The
                // tree and list selections that follow depend on its results.
                BuildSystemHardwareDevicesList(false);
                drSplashForm.ExtraProgressImage = SystemIcons.Information.ToBitmap();
                drSplashForm.ExtraProgressMessage = "Devices Analyze finished successfully ...";
                ReportDRApplicationLoadingAndInitializationProgress
                ("Building Devices and Drivers/Services List ... done!", 90);

                // Adjust Tree(s)...
                drTreeViewDRAvailableDevicesTree.SelectedNode =
                drTreeViewDRAvailableDevicesTree.Nodes[0];

                // Adjust List(s)...
                if (drListViewDRAvailableDevicesList.Items.Count > 0)
                {
                    // The first device-list entry is selected only when the list has items, so an
                    // empty list leaves nothing selected and raises no error.
                    drListViewDRAvailableDevicesList.Items[0].Selected = true;
                }
                if (drListViewExClassDriversAndServices.Items.Count != 0)
                {
                    // The driver and service list is handled the same way: its first entry is
                    // selected only when the list is not empty.
                    drListViewExClassDriversAndServices.Items[0].Selected = true;
                }
                #endregion BUILD DEVICES ANALYSIS LIST

                #region FINAL ADJUSTMENTS
                // ENABLE THE DEBUG MENU IF REQUESTED ON THE COMMAND LINE...
                if (DeviceRemoverProcess.CommandLineUpper.Contains("/DEBUGMENU"))
                {
                    // The debug menu is shown only when the /DEBUGMENU switch is present. Both
                    // this message and the final completion message use 95, so the splash never
                    // reaches 100 from this method.
                    ReportDRApplicationLoadingAndInitializationProgress
                    ("Enabling Application Debug Menu ...", 95);
                    debugToolStripMenuItem.Visible = true;
                }

                // FINALLY: SHOW THE COMPLETION STATUS OF OUR APPLICATION LOADING PROCESS...
                ReportDRApplicationLoadingAndInitializationProgress
                ("Application Core has been loaded successfully!", 95);
                #endregion FINAL ADJUSTMENTS
            }
            catch (Exception exception)
            {
                // Outer handler: the error goes to the debug output and the message log, then a
                // modal exception form is shown. Only after that form is dismissed is the splash
                // dealt with.
                DebuggingOperations.OutputDebugStringError("" + "\n" +
                exception.ToString() + "\n");

                WriteMessageLog("Error. Reason: " + exception.Message);
                DRExceptionForm drExceptionFormObject =
                new DRExceptionForm(this, exception, new System.Diagnostics.StackTrace(true));
                drExceptionFormObject.ShowDialog();

                try
                {
                    // The splash is closed only if it exists and is visible. FormCanBeClosed is
                    // set to true before Close is called.
                    if (drSplashForm != null)
                    {
                        if (drSplashForm.Visible)
                        {
                            drSplashForm.FormCanBeClosed = true;
                            drSplashForm.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    // A failure while closing the splash goes only to the debug output, so the
                    // original error report above stays the one the user sees.
                    DebuggingOperations.
                    OutputDebugStringError(exception2.ToString());
                }
            }
        }
        #endregion Other Initializations
        #endregion Core Application Loading Workflow Area
    }
    #endregion DRMainForm
}
