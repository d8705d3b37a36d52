/*
 * Holds the state of the application's main Windows Forms window, a sealed partial class that
 * derives from DRBaseForm. The state covers references to companion tool windows, collections
 * keyed by integer and by tree node, native handles, a background thread reference, watcher
 * objects, busy flags, text for printing, and the window's own controls, menus, dialogs, image
 * lists and tray icon. No field has an initializer, so each starts at its type's default: null for
 * references, false for flags, IntPtr.Zero for the handle and the zero value for the view mode.
 * All partial declarations of a class compile into one type, so members declared in any part can
 * use these fields directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using Timer = System.Windows.Forms.Timer;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Delegate fields are null until something assigns them, and invoking a null delegate
        /// throws NullReferenceException. Any call through this field or the two below needs a null
        /// check or ?.Invoke first.
        /// </summary>
        private DeviceRemoverHardwareListEnumerationFinishedDelegate hardwareListEnumerationFinishedDelegate;
        private DeviceRemoverHardwareListEnumerationStartedDelegate hardwareListEnumerationStartedDelegate;
        /// <summary>
        /// When a delegate field is used from a thread other than the one that created the form's
        /// controls, the handler it reaches must marshal back through Control.Invoke or BeginInvoke
        /// before it touches any control.
        /// </summary>
        private WindowsDeviceNotificationArrivedDelegate windowsDeviceNotificationArrivedDelegate;

        /// <summary>
        /// The form references from here down to the splash form start null. Each one points at an
        /// object only after a form is created and assigned to it. A form shown with Show is
        /// disposed when it closes, but the field keeps the disposed object, so code that reuses
        /// one of these windows has to test IsDisposed as well as null. Because the fields are
        /// internal, any code in the same assembly can read or replace them.
        /// </summary>
        internal DRDeviceEventsLogForm DRDeviceEventsLogForm;
        internal DRLogfilesArchiveFormForm DRLogfilesArchiveForm;
        internal DRSearchForDeviceForm DRSearchForDeviceForm;
        internal DRSearchForServiceOrDriverForm DRSearchForServiceOrDriver;
        internal DRApplicationPerformanceDataForm DRAppPerfDataForm;
        internal DRTranslateErrorCodeForm DRTranslateErrorMessageForm;
        internal DRArchiveFilePackerForm DRFileArchivePackerForm;
        internal DRTextScratchPadForm DRQuickScratchPadForm;
        internal DRPnPServicesManagerHardwareKeysForm DRPnPServicesManagerHardwareKeys;
        internal DRIniInfFileExplorerForm DRIniInfFileExplorerForm;
        internal DRMountedDevicesForm DRMountedDevicesForm;
        internal DRDevicePowerStatesForm DRCurrentDevicesPowerStatesForm;
        internal DRSetupAPILogsForm DRSetupAPILogForm;
        internal DRUserInterfaceInformationForm DRUserInterfaceInformation;
        internal DRFilteredDevicesForm DRFilteredDevicesForm;
        internal DRApplicationExtraToolsEditorForm DRAppToolsEdtorForm;
        internal DRDetectBadBrokenFiltersForm DRBadBrokenFiltersForm;
        internal DRRemoteSystemDevicesForm DRRemoteSystemDevicesInformationForm;
        internal DRDriveOrVolumeDirtyFlagReMountForm DRDriveOrVolumeDirtyFlagForm;
        internal DRWindowsProtectedResourcesForm DRWindowsResourceProtectionForm;
        internal DRWMIWQLQueryInterfaceForm DRWMIWQLQueryInterfaceForm;
        internal DRApplicationOptionsForm DRApplicationOptionsForm;
        internal DRDevicesBulkRemovalForm DRDeleteCheckedDevicesUIForm;
        internal DRServicesControlBulkOperationForm DRMultipleServicesControlOperationUIForm;
        internal DRDeviceIDsDatabasesExplorerForm DRPCIDatabasesExplorer;
        /// <summary>
        /// Like the other form references, this stays null until it is assigned. It keeps pointing
        /// at the form object after that form has closed.
        /// </summary>
        internal DRSplashForm DRStartupSplashForm;

        /// <summary>
        /// The keys are plain ints. Dictionary.Add throws ArgumentException on a key that is
        /// already present, while the indexer setter silently replaces the old entry. Dictionary
        /// does no locking of its own, so if more than one thread reaches it, every access has to
        /// be synchronized from outside.
        /// </summary>
        internal Dictionary<int, ListViewProcessObject> RunningListViewProcessObjects;

        /// <summary>
        /// TreeNode does not override Equals or GetHashCode, so lookups compare node objects by
        /// reference. If the tree is cleared and rebuilt with new TreeNode objects, none of the old
        /// keys will match the new nodes, and stale entries stay until they are removed or the
        /// dictionary is cleared.
        /// </summary>
        internal Dictionary<TreeNode, DeviceInstanceObject> LocalCheckedTreeNodes;

        /// <summary>
        /// IntPtr values are kept here as plain numbers. A List&lt;IntPtr&gt; neither owns nor
        /// releases the native resources they stand for, and it accepts duplicates and IntPtr.Zero.
        /// Whatever code releases the handles has to do so explicitly, each one once, before
        /// clearing the list.
        /// </summary>
        private List<IntPtr> DeviceNotificationHandles;

        /// <summary>
        /// Starts false. As a simple bool, it can only record one registered or unregistered state,
        /// not a count of registrations.
        /// </summary>
        private bool RegisteredShellHookWindowHandle;

        /// <summary> Private handle for device information </summary>
        internal IntPtr DeviceInformationSet;

        /// <summary>
        /// With no initializer, this field begins at the enum's zero value until code assigns
        /// another mode.
        /// </summary>
        internal DevicesViewBuildingMode DeviceViewBuildingMode;

        /// <summary>
        /// A Thread object only references a thread; it does not stop it. If the thread is still
        /// running when the window closes, it keeps the process alive unless it was marked
        /// IsBackground. Code running on it must not touch Windows Forms controls except through
        /// Invoke or BeginInvoke.
        /// </summary>
        private Thread threadProcessesRefresherThread;

        /// <summary>
        ///     Private DRProcessesWatcherClass object for system processes monitoring and refreshing
        /// </summary>
        private DRProcessesWatcherClass drProcessesWatcher;
        /// <summary>
        /// The Application, Security and System watchers are three separate instances of the same
        /// type. Each field holds its own object, so creating, replacing or clearing one leaves the
        /// other two unchanged.
        /// </summary>
        private DREventLogWatcherClass eventLogWatcherClassApplication;
        private DREventLogWatcherClass eventLogWatcherClassSecurity;
        private DREventLogWatcherClass eventLogWatcherClassSystem;

        /// <summary>
        ///     Private DRServicesAndDriversWatcherClass object for system drivers and services monitoring and refreshing
        /// </summary>
        private DRServicesAndDriversWatcherClass servicesAndDriversWatcher;

        /// <summary>
        /// A delegate passed to native code as a callback has to stay reachable for as long as the
        /// native side may call it. Otherwise the garbage collector can reclaim it and a later
        /// callback will fail. Holding the delegate in an instance field keeps it alive for as long
        /// as this form object is alive.
        /// </summary>
        private DRWin32API.DifxLogCallbackCallback delegateDifxLogCallbackCallback;

        /// <summary>
        /// Starts null. It holds a DRWindowHelperClass instance only after something assigns one.
        /// </summary>
        private DRWindowHelperClass MainWindowHook;

        /// <summary>
        ///     Private boolean flag for devices building in progress.
        /// </summary>
        private bool DevicesListBuildingInProgress;

        /// <summary>
        ///     Private flag for tray icon preparation and viewing
        /// </summary>
        private bool TrayIconsBuildInProgress;

        /// <summary>
        /// Public members of an internal class can still be reached only from code that can see the
        /// class, so these two strings are effectively assembly-wide. Both start null, so code that
        /// prints or measures them must allow for null as well as an empty string.
        /// </summary>
        public string CompleteViewToPrint;
        public string SingleStringToPrint;

        /// <summary>
        /// Holds a working-form instance only after one is created. It keeps that reference, even
        /// after the form closes, until the field is cleared.
        /// </summary>
        private DRDRWorkingForm drdrwfCreateSystemRestorePoint;
        /// <summary>
        /// Starts false. While it is true it marks one in-progress state for the whole form, so
        /// nested or overlapping work that sets and clears it can reset it early.
        /// </summary>
        private bool isDetailsViewBuildingForSelectedDeviceNode;
        /// <summary>
        /// Disposing an IContainer disposes every component that was added to it. Components that
        /// are not child controls, such as timers, image lists, tray icons and context menus, are
        /// released with it only if they were created with this container.
        /// </summary>
        private IContainer components;
        private DRToolStripMenuItemClass fileToolStripMenuItem;
        private DRToolStripMenuItemClass exitToolStripMenuItem;
        private DRToolStripMenuItemClass topmostToolStripMenuItem;
        private DRToolStripMenuItemClass helpToolStripMenuItem;
        private DRToolStripMenuItemClass aboutToolStripMenuItem;
        private DRToolStripMenuItemClass gridlinesToolStripMenuItem;
        /// <summary>
        /// The numbered separators and menu items from here on are plain designer-style fields.
        /// Their numbers carry no meaning and are not in the order the items appear on screen.
        /// </summary>
        private DRToolStripSeparatorClass toolStripMenuItem1;
        private DRToolStripSeparatorClass toolStripMenuItem2;
        private DRToolStripMenuItemClass reloadDevicesListToolStripMenuItem;
        private DRSplitContainerClass splitContainerDRDevicesAndOutput;
        private DRGroupBoxClass groupBoxDRDevicesList;
        private DRButtonClass buttonReloadDevicesList;
        private DRButtonClass buttonRemoveAllChecked;
        private DRButtonClass buttonRemoveSelected;
        private DRGroupBoxClass groupBoxDROutput;
        /// <summary>
        /// Windows Forms controls may only be read or changed on the thread that created their
        /// handle. Appending text here from a worker thread requires Invoke or BeginInvoke, or
        /// Windows Forms raises InvalidOperationException when cross-thread checks are on.
        /// </summary>
        private DRRichTextBoxExClass drRichTextBoxExDRMessages;
        private DRContextMenuStripClass contextMenuStripDRMessages;
        private DRToolStripMenuItemClass toolStripMenuItemCopyAll;
        private DRToolStripMenuItemClass toolStripMenuItemCopySelected;
        private DRToolStripSeparatorClass toolStripSeparator1;
        private DRToolStripMenuItemClass toolStripMenuItemClearMessages;
        private DRToolStripSeparatorClass toolStripMenuItem3;
        private DRToolStripMenuItemClass editToolStripMenuItem;
        /// <summary>
        /// ListView matches each item's subitems to columns by position. Subitem 0 is the item text
        /// under the first column, subitem 1 goes under the second, and so on. Adding, removing or
        /// reordering a ColumnHeader shifts which value appears under which heading, unless the
        /// code that fills the rows changes the same way.
        /// </summary>
        private ColumnHeader columnHeaderDeviceName;
        private ColumnHeader columnHeaderDeviceClass;
        private ColumnHeader columnHeaderDeviceInstanceId;
        private ColumnHeader columnHeaderDeviceStatus;
        private DRStatusStripClass statusStripDRDeviceInstanceIDStatusStrip;
        private DRToolStripStatusLabelClass toolStripStatusLabelDeviceInstance;
        private DRToolStripStatusLabelClass toolStripStatusLabelDeviceInstanceInfo;
        private DRStatusStripClass statusStripDRMainStatusStrip;
        private DRToolStripStatusLabelClass toolStripStatusLabelDeviceName;
        private DRToolStripStatusLabelClass toolStripStatusLabelDeviceNameInfo;
        private DRToolStripStatusLabelClass toolStripStatusLabelDeviceClass;
        private DRToolStripStatusLabelClass toolStripStatusLabelDeviceClassInfo;
        private DRToolStripMenuItemClass toolsToolStripMenuItem;
        private ColumnHeader columnHeaderDeviceFriendlyName;
        private ColumnHeader columnHeaderDevicePDOName;
        private ColumnHeader columnHeaderDeviceManufacturer;
        private DRToolStripStatusLabelClass toolStripStatusLabelDeviceStatus;
        private DRToolStripStatusLabelClass toolStripStatusLabelDeviceStatusInfo;
        private DRToolStripMenuItemClass deviceRemoverDevicesDisplayModeToolStripMenuItem;
        private DRToolStripMenuItemClass showAllDevicesToolStripMenuItem;
        private DRToolStripMenuItemClass showOnlyPresentDevicesToolStripMenuItem;
        private DRToolStripMenuItemClass showOnlyHiddenDettachedDevicesToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem4;
        private DRToolStripSeparatorClass toolStripMenuItem5;
        private DRToolStripMenuItemClass devicePropertiesToolStripMenuItem;
        private DRToolStripMenuItemClass exportDevicesListToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem6;
        /// <summary>
        /// Internal, so code elsewhere in the assembly can set its filter and file name. ShowDialog
        /// returns DialogResult.OK only when the user confirms a file; on any other result FileName
        /// should not be treated as chosen.
        /// </summary>
        internal SaveFileDialog saveFileDialogDRExportDL;
        private DRToolStripMenuItemClass saveMessagesToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem7;
        private DRToolStripMenuItemClass reloadDevicesListToolStripMenuItemContext;
        private DRToolStripSeparatorClass toolStripMenuItem9;
        private DRToolStripMenuItemClass devicesToolStripMenuItem;
        private DRToolStripMenuItemClass removeSelectedToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem10;
        private DRToolStripMenuItemClass removeAllCheckedToolStripMenuItem;
        private DRToolStripMenuItemClass deviceDetailsToolStripMenuItem;
        private DRToolStripMenuItemClass copyToolStripMenuItem;
        private DRToolStripMenuItemClass selectAllToolStripMenuItem;
        private DRToolStripStatusLabelClass toolStripStatusLabelDateAndTime;
        /// <summary>
        /// Both System.Threading and System.Windows.Forms are imported and each defines a Timer, so
        /// the using alias above makes this the Windows Forms timer. That timer raises Tick on the
        /// UI thread through the message loop, so its handlers may touch controls directly. Ticks
        /// are skipped, not queued, while the UI thread is busy, and nothing fires until Enabled is
        /// true or Start is called.
        /// </summary>
        private Timer timerGeneric500Timer;
        /// <summary>
        /// Internal, so other code in the assembly can add to or clear this list directly. Calling
        /// BeginUpdate before a large fill and EndUpdate afterwards stops a repaint for every item
        /// added.
        /// </summary>
        internal DRListViewExClass drListViewDRAvailableDevicesList;
        /// <summary>
        /// TreeView nodes are owned by a single tree. Adding a node that already belongs to a tree
        /// throws ArgumentException, so it has to be removed or cloned first.
        /// </summary>
        internal DRTreeViewExClass drTreeViewDRAvailableDevicesTree;
        /// <summary>
        /// A TabControl raises SelectedIndexChanged as its selected page changes. When no page is
        /// selected, SelectedIndex is -1 and SelectedTab is null.
        /// </summary>
        internal DRTabControlClass drTabControlDRDevicesListAndTree;
        internal DRTabPageClass tabPageDevicesList;
        internal DRTabPageClass tabPageDevicesTree;
        private DRToolStripSeparatorClass toolStripMenuItem11;
        private DRToolStripMenuItemClass checkAllToolStripMenuItem;
        private DRToolStripMenuItemClass unCheckAllToolStripMenuItem;
        private DRToolStripMenuItemClass checkAllDevicesToolStripMenuItem;
        private DRToolStripMenuItemClass unCheckAllDevicesToolStripMenuItem;
        private DRButtonClass buttonExit;
        private DRToolStripSeparatorClass toolStripMenuItem13;
        private DRToolStripMenuItemClass treeViewModeToolStripMenuItem;
        private DRToolStripMenuItemClass listViewModeToolStripMenuItem;
        private DRLabelClass labelEnterCommand;
        private DRTextBoxClass textBoxCommand;
        private DRButtonClass buttonExecuteCommand;
        private DRToolStripSeparatorClass toolStripMenuItem14;
        private DRToolStripMenuItemClass triggerHardwareDetectionToolStripMenuItem;
        private DRButtonClass buttonTriggerHWDetection;
        private DRToolStripMenuItemClass expandAllNodesToolStripMenuItem;
        private DRToolStripMenuItemClass collapseAllNodesToolStripMenuItem;
        private DRToolStripMenuItemClass autoscrollMessagesWindowToolStripMenuItem;
        private DRToolStripMenuItemClass sendDeviceRemoverToTrayToolStripMenuItem;
        private DRContextMenuStripClass contextMenuStripDTTrayContextMenu;
        private DRToolStripMenuItemClass tray_toolStripMenuItemDRCMShowDeviceRemover;
        private DRToolStripSeparatorClass toolStripSeparator2;
        private DRToolStripMenuItemClass tray_toolStripMenuItemDRCMClose;
        private DRToolStripMenuItemClass tray_triggerHardwareDetectionDRCMToolStripMenuItem;
        private DRToolStripMenuItemClass systemToolStripMenuItem;
        private DRToolStripMenuItemClass windowsShutdownToolStripMenuItem;
        private DRToolStripMenuItemClass lockWorkstationToolStripMenuItem;
        private DRToolStripMenuItemClass logOffToolStripMenuItem;
        private DRToolStripMenuItemClass hibernateToolStripMenuItem;
        private DRToolStripMenuItemClass standbyToolStripMenuItem;
        private DRToolStripMenuItemClass rebootRestartAppsToolStripMenuItem;
        private DRToolStripMenuItemClass rebootToolStripMenuItem;
        private DRToolStripMenuItemClass poweroffToolStripMenuItem;
        private DRToolStripMenuItemClass shutdownToolStripMenuItem;
        private DRToolStripSeparatorClass drToolStripSeparatorClass65;
        private DRToolStripMenuItemClass windowsTaskManagerToolStripMenuItem;
        private DRToolStripMenuItemClass applicationToolStripMenuItem;
        private DRToolStripMenuItemClass generateNativeImageToolStripMenuItem;
        private DRToolStripMenuItemClass startNewDeviceRemoverToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem12;
        private DRToolStripMenuItemClass aboutMicrosoftWindowsToolStripMenuItem;
        private DRToolStripMenuItemClass jumpToDeviceInTreeViewToolStripMenuItem;
        private DRToolStripMenuItemClass jumpToDeviceInListViewToolStripMenuItem;
        private DRToolStripMenuItemClass debugToolStripMenuItem;
        private DRToolStripMenuItemClass crashApplicationToolStripMenuItem;
        private DRToolStripMenuItemClass crashDriverIncludingOSToolStripMenuItem;
        private DRToolStripMenuItemClass triggerHardwareDetectionToolStripMenuItemDropDown;
        private DRToolStripMenuItemClass showAllDevicesAndDeviceClassesToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem19;
        private ColumnHeader columnHeaderServiceName;
        private ColumnHeader columnHeaderServiceDisplayName;
        private ColumnHeader columnHeaderServiceType;
        private ColumnHeader columnHeaderServiceStatus;
        private DRToolStripSeparatorClass toolStripMenuItem21;
        /// <summary>
        /// An ImageList gives images to a control by index or key. Inserting or removing images
        /// shifts every later index, so controls that store ImageIndex values would show the wrong
        /// picture after such a change. Key-based lookups are not affected by reordering.
        /// </summary>
        internal ImageList imageListDRDeviceClassImages;
        internal ImageList imageListDRDevicesTreeImages;
        /// <summary>
        /// A TreeView draws a node's state picture from StateImageList using the node's
        /// StateImageIndex. A StateImageIndex of -1 shows no state image.
        /// </summary>
        internal ImageList imageListDRTreeViewStateImages;
        internal ImageList imageListServiceStatusImages;
        /// <summary>
        /// Tool strip buttons and the menu items declared nearby are separate objects even where
        /// they carry similar names. Enabling, checking or hiding one does not change the other.
        /// </summary>
        private DRToolStripClass drToolStripClassDRMainToolStrip;
        private DRToolStripButtonClass toolStripButtonSearchForDevice;
        private DRToolStripSeparatorClass toolStripSeparator3;
        private DRToolStripDropDownButtonClass toolStripDropDownButtonDisplayMode;
        private DRToolStripMenuItemClass showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem;
        private DRToolStripMenuItemClass showAllOnSystemDetectedDevicesToolStripMenuItem;
        private DRToolStripMenuItemClass showOnlyPhysicallyPresentDevicesToolStripMenuItem;
        private DRToolStripMenuItemClass showOnlyHiddenDetachedDevicesToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripSeparator4;
        private DRToolStripButtonClass toolStripButtonReloadDevicesList;
        private DRToolStripSeparatorClass toolStripSeparator5;
        private DRToolStripButtonClass toolStripButtonDeviceEvents;
        private DRToolStripMenuItemClass printDevices;
        /// <summary>
        /// Internal, so other code in the assembly can add items to this context menu. A
        /// ContextMenuStrip can be attached to several controls at once, and SourceControl tells
        /// which control opened it.
        /// </summary>
        internal DRContextMenuStripClass contextMenuStripDRDevicesMenu;
        private DRSplitContainerClass drSplitContainerClassDeviceTreeAndDeviceProperties;
        private DRGroupBoxClass drGroupBoxClassSystemDevicesTree;
        private DRGroupBoxClass drGroupBoxClassSystemDeviceTreesProperty;
        private DRSplitContainerClass drSplitContainerClassDevicesListAndProperties;
        private DRGroupBoxClass drGroupBoxClassSystemDevicesList;
        private DRGroupBoxClass drGroupBoxClassSystemDevicesListProperties;
        private DRSplitContainerClass drSplitContainerClassServicesAndDriversListAndProperties;
        private DRGroupBoxClass drGroupBoxClassSystemDriversAndServices;
        private DRGroupBoxClass drGroupBoxClassServerAndDriverProperties;
        /// <summary>
        /// A PropertyGrid shows the public properties of its SelectedObject. Setting SelectedObject
        /// to null clears the grid, and changing property values on the same object does not
        /// repaint until Refresh is called.
        /// </summary>
        private DRPropertyGridClass drPropertyGridClassSelectedServiceOrDriverProperty;
        internal DRToolStripMenuItemClass deviceEventsLogToolStripMenuItem;
        internal DRToolStripMenuItemClass deviceRemoverLogfilesArchiveToolStripMenuItem;
        internal DRToolStripMenuItemClass updateDevicesListOnDeviceChangesToolStripMenuItem;
        internal DRToolStripMenuItemClass searchForDeviceToolStripMenuItem;
        /// <summary>
        /// These two grids use DRReadOnlyPropertyGridClass while the grids declared just before and
        /// after use DRPropertyGridClass, so the two groups are different control types and do not
        /// share behaviour unless one derives from the other.
        /// </summary>
        private DRReadOnlyPropertyGridClass drPropertyGridClassSystemDevicesPropertyTree;
        private DRReadOnlyPropertyGridClass drPropertyGridClassSystemDevicesListPropertiesList;
        internal DRTabPageClass tabPageDriversAndServices;
        private DRToolStripSeparatorClass toolStripSeparator6;
        private DRToolStripButtonClass toolStripButtonPrintDevices;
        private DRToolStripSeparatorClass toolStripMenuItem22;
        internal DRToolStripMenuItemClass showApplicationPerformanceDataToolStripMenuItem;
        private ColumnHeader columnHeaderServiceDescription;
        private ColumnHeader columnHeaderServiceAccountName;
        private ColumnHeader columnHeaderServiceBinaryPath;
        private ColumnHeader columnHeaderServiceAPIType;
        private ColumnHeader columnHeaderServiceErrorControl;
        private ColumnHeader columnHeaderServiceDepends;
        private DRContextMenuStripClass drContextMenuStripClassDriversAndServices;
        private DRToolStripSeparatorClass toolStripMenuItem23;
        private DRToolStripMenuItemClass propertiesToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem24;
        private DRToolStripMenuItemClass forceApplicationTerminationToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem25;
        private DRToolStripMenuItemClass enableToolStripMenuItem;
        private DRToolStripMenuItemClass disableToolStripMenuItem;
        private DRToolStripMenuItemClass deleteToolStripMenuItem;
        private DRToolStripMenuItemClass showSystemPowerEventsInLogWindowToolStripMenuItem;
        private DRToolStripMenuItemClass hardwareRegistryHivesToolStripMenuItem;
        private DRToolStripMenuItemClass hKLMHARDWAREToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem26;
        private DRToolStripMenuItemClass hKLMSYSTEMCurrentControlSetControlToolStripMenuItem;
        private DRToolStripMenuItemClass hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem;
        private DRToolStripMenuItemClass hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem27;
        private ColumnHeader columnHeaderDeviceHardwareID;
        private ColumnHeader columnHeaderDeviceSoftwareRegistryKey;
        private ColumnHeader columnHeaderDeviceClassGuid;
        private ColumnHeader columnHeaderDeviceHardwareLocation;
        private ColumnHeader columnHeaderDeviceHardwareProfile;
        private ColumnHeader columnHeaderDeviceClassPnPEnumeratorName;
        private ColumnHeader columnHeaderDeviceNodeStatus;
        private ColumnHeader columnHeaderDeviceProblemStatus;
        private ColumnHeader columnHeaderDeviceProblemNumber;
        private DRToolStripSeparatorClass toolStripMenuItem28;
        private ColumnHeader columnHeaderDeviceHardwareIDs;
        private ColumnHeader columnHeaderDeviceCompatibleIDs;
        private ColumnHeader columnHeaderDeviceUpperFilters;
        private ColumnHeader columnHeaderDeviceLowerFilters;
        private ColumnHeader columnHeaderDeviceConfigurationFlags;
        private ColumnHeader columnHeaderServiceOpStatus;
        private DRToolStripMenuItemClass deviceOperationsAndCommandsdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass toolStripMenuItemRemoveDevice;
        private DRToolStripMenuItemClass removeAllCheckedToolStripMenuItemContext;
        private DRToolStripSeparatorClass toolStripMenuItem18;
        private DRToolStripMenuItemClass tryEjectDeviceToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem20;
        private DRToolStripMenuItemClass enableDeviceToolStripMenuItem;
        private DRToolStripMenuItemClass disableDeviceToolStripMenuItem;
        private DRToolStripMenuItemClass updateDeviceDriverToolStripMenuItem;
        private DRToolStripMenuItemClass deviceProblemWizardtoolStripMenuItem;
        private DRToolStripMenuItemClass backupSelectedDevicesDriverstoolStripMenuItem;
        private DRToolStripMenuItemClass savedetailedDeviceInformationtoolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem15;
        private DRToolStripSeparatorClass toolStripSeparator7;
        private DRToolStripSeparatorClass drToolStripSeparatorClassLowerDeviceDescription;
        private DRToolStripMenuItemClass stopSelectedDevicedrToolStripMenuItemClass;
        private DRToolStripMenuItemClass startSelectedDevicedrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass2;
        private DRToolStripMenuItemClass selectedDeviceNamedrToolStripMenuItemClass;
        private ColumnHeader columnHeaderDeviceCapabilities;
        private ColumnHeader columnHeaderDeviceCharacteristics;
        private DRTabControlClass drTabControlClassLowerPane;
        private DRTabPageClass tabPageDRMessages;
        private ColumnHeader columnHeaderDeviceInstallState;
        private ColumnHeader columnHeaderDeviceRemovalPolicy;
        private ColumnHeader columnHeaderDeviceRemovalPolicyHwDefault;
        private ColumnHeader columnHeaderDeviceRemovalPolicyOverride;
        private ColumnHeader columnHeaderDeviceAddress;
        private DRToolStripSeparatorClass drToolStripSeparatorClass3;
        private DRToolStripButtonClass drToolStripButtonClassSearchServiceOrDevice;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassFindServiceOrDriver;
        /// <summary>
        /// Internal, like the devices list, so this services list can be filled or searched from
        /// elsewhere in the assembly. The same ListView threading and column-order rules apply to
        /// it.
        /// </summary>
        internal DRListViewExClass drListViewExClassDriversAndServices;
        private DRToolStripSeparatorClass drToolStripSeparatorClass4;
        private DRToolStripMenuItemClass copyServiceOrDriverPropertyToolStripMenuItem;
        private DRToolStripMenuItemClass openSearchWithServiceOrDriverPropertyToolStripMenuItem;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSaveServiceInformation;
        private DRToolStripSeparatorClass drToolStripSeparatorClass5;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassShowMountedDevices;
        private DRToolStripMenuItemClass hKLMSYSTEMMountedDevicesToolStripMenuItem;
        internal DRToolStripMenuItemClass showFilteredDevicesdrToolStripMenuItemClass;
        internal DRToolStripMenuItemClass windowsCommandPromptdrToolStripMenuItemClass;
        private DRTabControlClass drTabControlClassSelectedServiceDriverProperties;
        private DRTabPageClass tabPageServiceDriverProperties;
        private DRTabPageClass tabPageServiceDriverDescription;
        private DRToolStripMenuItemClass deviceRemoverLicensedrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass8;
        private DRToolStripMenuItemClass createServiceOrDriverdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass openServicesManagementMMCSnapIndrToolStripMenuItemClass;
        private DRToolStripMenuItemClass deviceRemoverHomepagedrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass9;
        private DRButtonClass drButtonClassCreateServiceEntry;
        private DRToolStripMenuItemClass windowsControlPanelApplicationsToolStripMenuItem;
        private DRToolStripSeparatorClass drToolStripSeparatorClass10;
        private DRToolStripMenuItemClass drToolStripMenuItemClassStartNewDRWithStartupHelper;
        private DRToolStripMenuItemClass deviceRegistryDataDetailsdrToolStripMenuItemClass;
        private ColumnHeader columnHeaderDeviceINFFile;
        private DRToolStripMenuItemClass openDeviceRegistryKeyToolStripMenuItem;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenSearchWithDeviceProperty;
        private DRToolStripMenuItemClass openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem;
        private DRToolStripMenuItemClass drToolStripMenuItemClassServiceDriverListViewMode;
        private DRRichTextBoxExClass drRichTextBoxExClassServiceDriverDescription;
        internal DRToolStripMenuItemClass showWMIWQLIterfacedrToolStripMenuItemClass;
        private DRToolStripMenuItemClass drToolStripMenuItemClassPrintSelectedDeviceInformation;
        private DRToolStripSeparatorClass drToolStripSeparatorClass11;
        private DRToolStripMenuItemClass drToolStripMenuItemClassPrintDriverOrServiceInformation;
        private DRToolStripMenuItemClass drToolStripMenuItemClassDRHelp;
        internal DRToolStripMenuItemClass optionsToolStripMenuItem;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassDontShowToolTips;
        private DRToolStripSeparatorClass drToolStripSeparatorClass13;
        private DRToolStripMenuItemClass tray_windowsTaskManagerdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass tray_windowsCommandPromptdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass tray_windowsRunDialogdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass14;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassUserInterfaceDetails;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenSystemFolders;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenWindowsDriversFolder;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenWindowsINFFilesFolder;
        private DRToolStripMenuItemClass createSystemRestorePointdrToolStripMenuItemClass;
        private ColumnHeader columnHeaderDeviceInfFileClassName;
        private ColumnHeader columnHeaderDeviceInfFileClassGuid;
        private DRTabPageClass tabPageServiceDriverVersionInformation;
        private DRPropertyGridClass drPropertyGridClassServiceDriverFileVersionInformation;
        private DRToolStripMenuItemClass checkedDriversAndServicesdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass sdStartdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass sdStopdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass sdPausedrToolStripMenuItemClass;
        private DRToolStripMenuItemClass sdContinuedrToolStripMenuItemClass;
        private DRToolStripMenuItemClass sdRestartdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass15;
        private DRToolStripMenuItemClass sdEnabledrToolStripMenuItemClass;
        private DRToolStripMenuItemClass sdDisabledrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass16;
        private DRToolStripMenuItemClass sdDeletedrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass17;
        private DRToolStripMenuItemClass sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass18;
        private DRToolStripMenuItemClass sdInterrogatedrToolStripMenuItemClass;
        private DRToolStripMenuItemClass tray_DevicesRootMenuItemdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass19;
        internal DRTabPageClass tabPageMemoryLoadedDrivers;
        private DRGroupBoxClass drGroupBoxClassLoadedDriversOnSystem;
        private DRSplitContainerClass drSplitContainerClassModulesAndProperty;
        private DRGroupBoxClass drGroupBoxClassLoadedDrivers;
        /// <summary>
        /// When the list is in Details view, the column headers declared for it give the order in
        /// which each item's subitems must be supplied.
        /// </summary>
        private DRListViewExClass drListViewExClassInMemoryLoadedDrivers;
        private DRGroupBoxClass drGroupBoxClassDriverModuleProperties;
        private DRGroupBoxClass drGroupBoxClassModuleFileDetails;
        private DRPropertyGridClass drPropertyGridClassModuleFileProperty;
        private DRGroupBoxClass drGroupBoxClassModuleVersionDetails;
        private DRPropertyGridClass drPropertyGridClassModuleVersionProperty;
        private DRToolStripMenuItemClass drToolStripMenuItemClassInMemoryLoadedDriversMode;
        private ImageList imageListDRInMemoryLoadedDrivers;
        private DRContextMenuStripClass drContextMenuStripClassInMemoryLoadedDrivers;
        private DRToolStripMenuItemClass printInMemLoadDrvdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass saveInMemLoadDrvdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass20;
        private DRToolStripMenuItemClass copyInMemLoadDrvdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass openSearchInMemLoadDrvdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass21;
        private DRToolStripMenuItemClass filePropertiesInMemLoadDrvdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass22;
        private DRToolStripMenuItemClass unloadInMemLoadDrvdrToolStripMenuItemClass;
        private ColumnHeader columnHeaderServiceBinaryPathFixed;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSearchInDriverInMemLoadDrv;
        private ColumnHeader columnHeaderServiceProcess;
        private ColumnHeader columnHeaderServiceProcessID;
        internal DRTabPageClass tabPageSystemRunningProcesses;
        private DRSplitContainerClass drSplitContainerClassProcessesHandlesAndProperties;
        private DRSplitContainerClass drSplitContainerClassProcessLibrariesAndHandles;
        private DRGroupBoxClass drGroupBoxClassRunningProcesses;
        private DRGroupBoxClass drGroupBoxClassProcessLibrariesAndHandles;
        private DRGroupBoxClass drGroupBoxClassSelectedProcessProperty;
        private DRPropertyGridClass drPropertyGridClassSelectedProcessProperties;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSystemProcessesAndHandles;
        private DRListViewExClass drListViewExClassSystemRunningProcesses;
        private DRTabControlClass drTabControlClassLoadedModulesAndHandles;
        private DRTabPageClass tabPageProcessLoadedModules;
        private DRTabPageClass tabPageProcessOpenHandles;
        /// <summary>
        /// ListView items in this list and the other process lists are independent objects. An item
        /// can belong to only one ListView at a time, so moving one between lists needs Remove
        /// first or a Clone.
        /// </summary>
        private DRListViewExClass drListViewExClassProcessOpenHandlesList;
        private DRToolStripMenuItemClass modulePropertiesInMemLoadDrvdrToolStripMenuItemClass;
        private ColumnHeader columnHeaderProcessName;
        private ColumnHeader columnHeaderProcessID;
        private DRListViewExClass drListViewExClassProcessLoadedModulesList;
        private ColumnHeader columnHeaderModuleName;
        private ColumnHeader columnHeaderFileName;
        private ColumnHeader columnHeaderBaseAddress;
        private ColumnHeader columnHeaderEntryPointAddress;
        private ColumnHeader columnHeaderModuleMemorySize;
        private ColumnHeader columnHeaderFileVersionInfo;
        private ColumnHeader columnHeaderFileProtected;
        private ColumnHeader columnHeaderObjectHandleType;
        private ColumnHeader columnHeaderObjectHandleName;
        private ColumnHeader columnHeaderObjectHandleHandle;
        private ColumnHeader columnHeaderProcessPath;
        private ColumnHeader columnHeaderProcessUserContext;
        private ImageList imageListDRProcessImages;
        private ColumnHeader columnHeaderIsFileProtected;
        private DRContextMenuStripClass drContextMenuStripClassProcessesMenu;
        private DRToolStripMenuItemClass killProcessdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass24;
        private DRToolStripMenuItemClass launchDependsdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass debugdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass25;
        private DRToolStripMenuItemClass processPropertiesdrToolStripMenuItemClass;
        private DRContextMenuStripClass drContextMenuStripClassProcessModules;
        private DRToolStripMenuItemClass launchDependsModuledrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass26;
        private DRToolStripMenuItemClass moduleModulePropertiesdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass printProcessInformationdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass saveProcessesdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass27;
        private DRToolStripMenuItemClass processWindowdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass28;
        private DRToolStripMenuItemClass bringToFronWindowdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass restoreWindowdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass minimizeWindowdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass maximizeWindowdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass29;
        private DRToolStripMenuItemClass closeWindowdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass processModulePropertiesdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass30;
        private DRToolStripMenuItemClass backupAllSelectedProcessModulesdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass31;
        private DRToolStripSeparatorClass drToolStripSeparatorClass32;
        private DRToolStripMenuItemClass backupModuleFileInMemLoadDrvdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass backupBinaryFileForServicedrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass33;
        private ColumnHeader columnHeaderFileCompanyName;
        private DRToolStripMenuItemClass updateDeviceDriverFromINFFiledrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass34;
        private DRToolStripMenuItemClass advancedDeviceRemoverToolsdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass deleteINFCHACHE1FileToolStripMenuItem;
        private DRToolStripMenuItemClass markFileForDeleteOnRebootdrToolStripMenuItemClass;
        /// <summary>
        /// ShowDialog on a file dialog blocks the calling thread until the dialog closes, and it
        /// needs a single-threaded apartment thread. Calling it from a worker thread created
        /// without STA fails.
        /// </summary>
        private OpenFileDialog openFileDialogGenericOpenFileDialog;
        private DRToolStripMenuItemClass verifyDriverCatalogFiledrToolStripMenuItemClass;
        private DRToolStripMenuItemClass showFileDigitalCertificatedrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass35;
        private DRToolStripMenuItemClass terminateServiceOrDriverProcessdrToolStripMenuItemClass;
        private DRTabControlClass drTabControlClassProcessProperties;
        private DRTabPageClass drTabPageProcessProperties;
        private DRTabPageClass drTabPageProcessServices;
        private DRListViewExClass drListViewExClassProcessServicesList;
        private ColumnHeader columnHeaderProcessServiceName;
        private ColumnHeader columnHeaderProcessServiceFriendlyName;
        private DRToolStripMenuItemClass tray_EnterApplicationCommanddrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass36;
        private DRToolStripMenuItemClass tray_checkForApplicationUpdatesdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass;
        private DRToolStripMenuItemClass topmostWindowdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass39;
        private ColumnHeader columnHeaderObjectHandleAccessMask;
        private ColumnHeader columnHeaderObjectHandleAddress;
        private DRToolStripSeparatorClass drToolStripSeparatorClass40;
        private DRToolStripMenuItemClass openProcessLocationProcessdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass openModuleLocationProcessModuledrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass41;
        private DRToolStripMenuItemClass openModuleLocationDriverdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass42;
        private DRToolStripMenuItemClass openServiceOrDriverLocationdrToolStripMenuItemClass;
        private DRContextMenuStripClass drContextMenuStripClassProcessHandles;
        private DRToolStripMenuItemClass closeProcessHandledrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass43;
        private DRToolStripMenuItemClass selectedHandlePropertiesdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass44;
        private DRToolStripMenuItemClass reloadSelectedProcessInformationdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass reloadModulesListdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass45;
        private DRToolStripMenuItemClass reloadHandlesListdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass46;
        private DRToolStripSeparatorClass drToolStripSeparatorClass47;
        private DRToolStripMenuItemClass loadedModulePropertiesdrToolStripMenuItemClass;
        private ColumnHeader columnHeaderParentProcessId;
        private DRToolStripSeparatorClass drToolStripSeparatorClass48;
        private DRToolStripMenuItemClass copyProcessPropertydrToolStripMenuItemClass;
        private DRToolStripMenuItemClass openOnlineSearchForProcessPropertydrToolStripMenuItemClass;
        private DRToolStripMenuItemClass copyModulePropertydrToolStripMenuItemClass;
        private DRToolStripMenuItemClass openOnlineSearchWithModulePropertydrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass49;
        private DRToolStripMenuItemClass markFileForDeletionProcessdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass50;
        private DRToolStripMenuItemClass markFileForDeletionModuledrToolStripMenuItemClass;
        private DRToolStripMenuItemClass exportDeviceRegistryDatadrToolStripMenuItemClass;
        private ColumnHeader columnHeaderDeviceBusTypeGuid;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassPnPAndServicesManagerKeys;
        private DRToolStripSeparatorClass drToolStripSeparatorClass51;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassINIINFFileExplorer;
        private DRToolStripSeparatorClass drToolStripSeparatorClass52;
        private DRToolStripMenuItemClass runAsDifferentUserdrToolStripMenuItemClass;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassTryFindBadBrokenFilters;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassShowWindowsProtectedResources;
        private ColumnHeader columnHeaderServiceBinaryWRPProtection;
        private DRToolStripMenuItemClass drToolStripMenuItemClassCheckSingleFileProtectionState;
        private DRToolStripMenuItemClass backupModuleBinaryFiledrToolStripMenuItemClass;
        internal DRToolStripMenuItemClass showDevicePowerStatesdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass backupSelectedProcessBinarydrToolStripMenuItemClass;
        internal DRToolStripMenuItemClass checkForUpdatesToolStripMenuItem;
        private DRToolStripMenuItemClass deviceAdvancedPropertiesdrToolStripMenuItemClass;
        /// <summary>
        /// A PrintDocument raises PrintPage once per page and keeps printing while the handler sets
        /// HasMorePages to true. Printing text longer than one page means the handler has to
        /// remember how far it got between calls. The preview and print dialogs below take a
        /// document through their Document property and do nothing useful without one.
        /// </summary>
        internal PrintDocument printDocumentDeviceRemover;
        /// <summary>
        /// PrintPreviewDialog renders the assigned document's pages by running its PrintPage cycle.
        /// Handlers that keep a position in the text must reset it in BeginPrint, or the real print
        /// after a preview starts at the end.
        /// </summary>
        internal PrintPreviewDialog printPreviewDialogDeviceRemover;
        /// <summary>
        /// PrintDialog copies the user's printer choice into the Document's PrinterSettings only
        /// when a document is assigned before ShowDialog is called.
        /// </summary>
        internal PrintDialog printDialogDeviceRemover;
        internal DRToolStripMenuItemClass translateErrorCodeToolStripMenuItem;
        internal DRToolStripSeparatorClass toolStripSeparator8;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassSaveHandlesList;
        private DRToolStripSeparatorClass drToolStripSeparatorClass53;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassSaveModulesList;
        private DRToolStripSeparatorClass drToolStripSeparatorClass54;
        private DRToolStripMenuItemClass copyHandlePropertydrToolStripMenuItemClass;
        private DRToolStripMenuItemClass openOnlineSearchWithHandlePropertydrToolStripMenuItemClass;
        /// <summary>
        /// A NotifyIcon shows in the notification area only while Visible is true and an Icon is
        /// set. If it is not hidden or disposed before the process exits, the icon can stay visible
        /// until the pointer passes over it.
        /// </summary>
        internal NotifyIcon notifyIconDRTrayIcon;
        private DRToolStripMenuItemClass restartSelectedDevicedrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass56;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassArchiveFilePacker;
        private DRToolStripMenuItemClass drToolStripMenuItemClassGoToServiceProcess;
        private DRToolStripMenuItemClass debugBreakdrToolStripMenuItemClass;
        /// <summary>
        /// Like the other image lists, this one supplies images by position. An image's index stays
        /// valid only while nothing is inserted or removed ahead of it.
        /// </summary>
        private ImageList imageListDRProcessModules;
        private DRToolStripMenuItemClass resetSelectedDevicedrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass57;
        private DRToolStripMenuItemClass deviceRemoverRestartToolStripMenuItemClass;
        private DRTabPageClass tabPageProcessThreads;
        /// <summary>
        /// Thread rows shown here are snapshots taken when they are read. A listed thread may
        /// already have ended when a command acts on it, so any action on a selected row has to
        /// handle a thread that no longer exists.
        /// </summary>
        private DRListViewExClass drListViewExClassProcessRunningThreadsList;
        private ColumnHeader columnHeaderThreadStartTime;
        private ColumnHeader columnHeaderThreadStartAddress;
        private ColumnHeader columnHeaderThreadId;
        private ColumnHeader columnHeaderThreadState;
        private ColumnHeader columnHeaderBasePriority;
        private ColumnHeader columnHeaderCurrentPriority;
        private ColumnHeader columnHeaderPriorityBoostEnabled;
        private ColumnHeader columnHeaderPriorityLevel;
        private ColumnHeader columnHeaderPrivilegedProcessorTime;
        private ColumnHeader columnHeaderTotalProcessorTime;
        private ColumnHeader columnHeaderUserProcessorTime;
        private ColumnHeader columnHeaderThreadModule;
        private DRContextMenuStripClass drContextMenuStripClassProcessThreads;
        private DRToolStripMenuItemClass saveThreadsListToolStripMenuItem;
        /// <summary>
        /// The toolStripSeparator fields carry sequential numbers that are independent of the
        /// drToolStripSeparatorClass numbering used for other separators. The two sets are
        /// unrelated.
        /// </summary>
        private DRToolStripSeparatorClass toolStripSeparator9;
        private DRToolStripMenuItemClass copyThreadPropertyToolStripMenuItem;
        private DRToolStripMenuItemClass openOnlineSearchWithThreadPropertyToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripSeparator10;
        private DRToolStripMenuItemClass terminateSelectedThreadToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripSeparator11;
        private DRToolStripMenuItemClass selectedThreadPropertiesToolStripMenuItem;
        private DRToolStripMenuItemClass reloadThreadsListToolStripMenuItem;
        private DRToolStripSeparatorClass drToolStripSeparatorClass58;
        internal DRToolStripMenuItemClass viewToolStripMenuItem;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSearchInThreadsList;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSearchInHandlesList;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSearchInProcessesList;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSearchInModulesList;
        private DRToolStripSeparatorClass drToolStripSeparatorClass23;
        private ColumnHeader columnHeaderDeviceVendorId;
        private ColumnHeader columnHeaderDeviceDeviceId;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassDeviceIDsDatabasesExplorer;
        private DRToolStripSeparatorClass drToolStripSeparatorClass59;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSearchOnlineForSelectedText;
        private DRToolStripSeparatorClass drToolStripSeparatorClass60;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFindInDRMessages;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassSetupAPILogs;
        private DRToolStripMenuItemClass drToolStripMenuItemClassWordWrap;
        private ColumnHeader columnHeaderDeviceDeviceDriverDriverStorageInfFile;
        private DRToolStripSeparatorClass drToolStripSeparatorClass61;
        private DRToolStripMenuItemClass uninstallDeviceDriverPackagedrToolStripMenuItemClass;
        private DRToolStripMenuItemClass uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass;
        private ColumnHeader columnHeaderDeviceServiceName;
        private ColumnHeader columnHeaderDeviceHardwareRegistryKey;
        private DRToolStripSeparatorClass drToolStripSeparatorClass63;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSearchForHardware;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSearchForServicesDrivers;
        private DRToolStripSeparatorClass drToolStripSeparatorClass62;
        internal DRToolStripMenuItemClass advancedWindowsToolsdrToolStripMenuItemClass;
        internal DRToolStripMenuItemClass windowsRunDialogdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass driverVerifierToolStripMenuItem;
        private DRToolStripMenuItemClass signatureVerifierToolStripMenuItem;
        private DRToolStripMenuItemClass softwareAppletToolStripMenuItem;
        private DRToolStripMenuItemClass windowsDeviceManagerToolStripMenuItem;
        internal DRToolStripMenuItemClass hardwareAssistantdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass computerManagementConsoleToolStripMenuItem;
        private DRToolStripMenuItemClass microsoftManagementConsoledrToolStripMenuItemClass;
        private DRToolStripMenuItemClass servicesManagementConsoledrToolStripMenuItemClass;
        private DRToolStripMenuItemClass systemConfigurationToolStripMenuItem;
        private DRToolStripMenuItemClass systemInformationToolStripMenuItem;
        private DRToolStripMenuItemClass addNewDeviceToolStripMenuItem;
        internal DRToolStripMenuItemClass openNotepadToolStripMenuItem;
        internal DRToolStripMenuItemClass systemRestorePointToolStripMenuItem;
        private DRToolStripMenuItemClass windowsBackupApplicationToolStripMenuItem;
        internal DRToolStripMenuItemClass microsoftDiagnosticsTooldrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass64;
        private DRToolStripMenuItemClass drToolStripMenuItemClassDeviceRemoverApplicationFolders;
        private DRToolStripMenuItemClass openDRLogfilesFolderdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass openDRExeFolderToolStripMenuItemClass;
        private DRToolStripMenuItemClass openDRConfigFileFolderdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass drToolStripMenuItemClassDeviceRemoverApplicationTools;
        private DRToolStripMenuItemClass restartsServiceControllingApplicationToolStripMenuItem;
        private DRToolStripMenuItemClass verinfodbgToolStripMenuItem;
        private DRToolStripMenuItemClass verinfoVersionInformationApplicationdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass deviceRemoverCleanupToolStripMenuItem;
        private DRToolStripMenuItemClass drToolStripMenuItemClassDeviceRemoverStartupHelper;
        private DRToolStripMenuItemClass deviceRemoverFilePackerdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass12;
        private DRToolStripMenuItemClass deleteAllApplicationToolsdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass7;
        private DRToolStripMenuItemClass drToolStripMenuItemClassShowApplicationFileProperties;
        private DRToolStripSeparatorClass drToolStripSeparatorClass55;
        private DRToolStripMenuItemClass drToolStripMenuItemClassDeviceRemoverControlPanelItem;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassScratchPad;
        private DRToolStripMenuItemClass drToolStripMenuItemClassInstallDRCPLItem;
        private DRToolStripMenuItemClass drToolStripMenuItemClassDeleteDRCPLItem;
        private DRTabControlClass drTabControlClassDriverModuleProperties;
        private DRTabPageClass tabPageDriverModuleFileInfo;
        private DRTabPageClass tabPageDriverModuleVersionInfo;
        private DRToolStripSeparatorClass drToolStripSeparatorClass6;
        private DRToolStripMenuItemClass servicePropertydrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass37;
        private DRToolStripMenuItemClass modulePropertydrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass38;
        private DRToolStripMenuItemClass processPropertydrToolStripMenuItemClass;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassVolumeDirtyFlagOrReMounting;
        private ColumnHeader columnHeaderDeviceClassFriendlyName;
        private DRToolStripSeparatorClass drToolStripSeparatorClass66;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassDeviceRemoverCommandShell;
        private DRToolStripMenuItemClass openRegistryEditorToolStripMenuItem;
        private DRToolStripMenuItemClass backupAllDriversToolStripMenuItem;
        private DRToolStripMenuItemClass exportSystemRegistryHivesdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass openDeviceRemoverToolsFolderdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass;
        internal DRToolStripMenuItemClass copyLockedFileSystemObjectdrToolStripMenuItemClass;
        private ColumnHeader columnHeaderProcessCommandLine;
        private DRTabPageClass tabPageServiceDriverInformation;
        private DRTabPageClass tabPageLoadedDriverModule;
        private DRTabPageClass tabPageSelectedProcess;
        private DRToolStripMenuItemClass openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass;
        private ColumnHeader columnHeaderWaitReason;
        /// <summary>
        /// The three DRListViewItemPropertyGridClass fields are separate instances. Each shows data
        /// for its own list, and updating one does not refresh the others.
        /// </summary>
        private DRListViewItemPropertyGridClass drListViewItemPropertyGridClassServiceOrDriver;
        private DRListViewItemPropertyGridClass drListViewItemPropertyGridClassLoadedDriverModule;
        private DRListViewItemPropertyGridClass drListViewItemPropertyGridClassSelectedProcess;
        /// <summary>
        /// Internal, so other code in the assembly can read or set the command text. A
        /// ToolStripTextBox's Text is an empty string, not null, when nothing has been typed.
        /// </summary>
        internal DRToolStripTextBoxClass drToolStripTextBoxApplicationCommand;
        private DRToolStripSeparatorClass drToolStripSeparatorClass67;
        private DRToolStripMenuItemClass tray_drToolStripMenuItemClassShowDRShell;
        internal DRToolStripMenuItemClass remoteSystemDevicesInformationdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass68;
        private DRToolStripMenuItemClass drToolStripMenuItemClassNoWordWrap;
        private DRToolStripMenuItemClass safelyRemoveHardwaredrToolStripMenuItemClass;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSafelyRemoveHardwareFromTray;
        private ColumnHeader columnHeaderDeviceSystemStatus;
        private ColumnHeader columnHeaderIsFileSigned;
        private ColumnHeader columnHeaderServiceBinaryIsFileSigned;
        private ColumnHeader columnHeaderIsModuleFileSigned;
        /// <summary>
        /// Internal, so items can be added to this menu from elsewhere in the assembly. An item
        /// added under one parent menu is moved, not copied, if it is later added to another.
        /// </summary>
        internal DRToolStripMenuItemClass userDefinedToolsdrToolStripMenuItemClass;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassApplicationExtraTools;
        /// <summary>
        /// A separator used to mark a boundary inside a drop-down is found by its reference. Code
        /// that inserts items before or after it uses its current index in the parent collection,
        /// and that index changes as items are added or removed.
        /// </summary>
        internal DRToolStripSeparatorClass drToolStripSeparatorClassExtraToolsDelimiter;
        internal DRToolStripMenuItemClass drToolStripMenuItemClassEditApplicationExtraTools;
        private DRToolStripMenuItemClass drToolStripMenuItemClassReloadApplicationExtraTools;
        private DRToolStripMenuItemClass openDRDatabasesFolderToolStripMenuItemClass;
        /// <summary>
        /// Internal reference to the form's main menu strip. Assigning a strip to the form's
        /// MainMenuStrip property is what lets MDI child menus merge into it.
        /// </summary>
        internal DRMenuStripClass menuStripDRMainMenuStrip;
        private DRToolStripMenuItemClass drToolStripMenuItemClassDonate;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenStartupExecFolder;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenShutdownExecFolder;
        private DRToolStripMenuItemClass drToolStripMenuItemClassRegistryData;
        private DRToolStripSeparatorClass drToolStripSeparatorClass69;
        private DRToolStripMenuItemClass openRegistryKeyForToolStripMenuItem;
        private DRToolStripMenuItemClass exportSerOrDrvRegistryDatadrToolStripMenuItemClass;
        private DRToolStripMenuItemClass showRegistryDetailsSerOrDrvdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSelectedServiceCommands;
        private DRToolStripSeparatorClass drToolStripSeparatorClass70;
        private DRToolStripMenuItemClass startToolStripMenuItem;
        private DRToolStripMenuItemClass stopToolStripMenuItem;
        private DRToolStripMenuItemClass pauseToolStripMenuItem;
        private DRToolStripMenuItemClass continueToolStripMenuItem;
        private DRToolStripMenuItemClass restartToolStripMenuItem;
        private DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DRToolStripMenuItemClass drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion;
        private DRToolStripSeparatorClass drToolStripSeparatorClass71;
        private DRToolStripMenuItemClass drToolStripMenuItemClassMarkServiceExecutableForDeletion;
        private DRToolStripSeparatorClass drToolStripSeparatorClass72;
        private DRToolStripSeparatorClass drToolStripSeparatorClass73;
        /// <summary>
        /// The driver binary, file version and product version columns follow the same position
        /// rule as the other device columns. Rows filled for the device list need one subitem per
        /// column up to the last one shown.
        /// </summary>
        private ColumnHeader columnHeaderDeviceDriverBinary;
        private ColumnHeader columnHeaderDeviceDriverBinaryFileVersion;
        private ColumnHeader columnHeaderDeviceDriverBinaryProductVersion;
        /// <summary>
        /// Last menu item field of the form. It stays null until something creates and assigns it,
        /// so any handler that reads it earlier gets null.
        /// </summary>
        private DRToolStripMenuItemClass hybridShutdownToolStripMenuItem;
    }
}
