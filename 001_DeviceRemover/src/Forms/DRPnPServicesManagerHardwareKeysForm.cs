/*
 * Shows three registry explorers over one control set under HKLM: its Enum tree, its Services tree
 * and its Control\Class tree. The control set is picked from a menu built from the subkeys of
 * HKLM\SYSTEM. A background thread watches the Plug&Play manager key with RegNotifyChangeKeyValue
 * and counts the changes into the status strip through a thread-safe setter. When the synchronize
 * check box is ticked, each selected key is turned into a HardwareRegistryKeySelected,
 * ServiceRegistryKeySelected or DeviceClassRegistryKeySelected event for the main window. The
 * constructor must keep the main form before startup runs, and the menu must be built before the
 * first control set is assigned, so that its check mark can be set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
    {
    sealed partial class DRPnPServicesManagerHardwareKeysForm : DRBaseForm
        {
        #region Delegates...

        /// <summary>
        /// dioDevice tells listeners whether the key is the tree root, an enumerator key or a
        /// device instance key; hardwareKeyString is passed as String.Empty by every call in this
        /// class.
        /// </summary>
        public delegate void HardwareRegistryKeySelectedDelegate(String hardwareKeyString, RegistryKey selectedRegistryKey, DRDataStructures.DeviceInstanceObject dioDevice);
        /// <summary>
        /// Raised only from the device classes tab; className is the key's "Class" value in upper
        /// case and classGuidString is the GUID segment of the upper-cased path.
        /// </summary>
        public delegate void DeviceClassRegistryKeySelectedDelegate(String className, String classGuidString, RegistryKey selectedRegistryKey);
        /// <summary>
        /// serviceName is the first path segment below Services and serviceKeyString is the full
        /// path as RegistryKey.ToString reports it.
        /// </summary>
        public delegate void ServiceRegistryKeySelectedDelegate(String serviceName, String serviceKeyString, RegistryKey selectedRegistryKey);
        #endregion

        #region Events...

        /// <summary>
        /// These events are raised inside the try blocks of the trigger methods, whose catch blocks
        /// discard any exception thrown while raising or handling them.
        /// </summary>
        public event HardwareRegistryKeySelectedDelegate HardwareRegistryKeySelected;
        public event ServiceRegistryKeySelectedDelegate ServiceRegistryKeySelected;
        public event DeviceClassRegistryKeySelectedDelegate DeviceClassRegistryKeySelected;
        #endregion

        #region PNPManager members...

        //Form specific(private members)...
        DRMainForm drMainForm;
        /// <summary>
        /// Written only by the watcher thread, once per wake of the wait handle, so one count can
        /// stand for several registry changes made before the notification was re-registered.
        /// </summary>
        private Int64 PnPRegistryKeysChangesCount = 0;
        /// <summary>
        /// Relative to HKLM and read by the watcher thread, so it must be assigned before that
        /// thread starts; it comes from static data and does not follow CurrentSelectedKey.
        /// </summary>
        private String PnPManagerRegistryKey;
        Thread threadPnPKeyChangeWatcherThread;
        /// <summary>
        /// Shared by the watcher thread, which creates a new wrapper for it on each round, and by
        /// FormClosing, which sets it to wake the thread; the name makes it an operating system
        /// wide named event.
        /// </summary>
        EventWaitHandle RegistryEventToWait;
        /// <summary>
        /// Maps a menu item's Name, the path without the hive root, to the item in the Control Sets
        /// menu; BuildSelectableRegistryKeys refills it.
        /// </summary>
        Dictionary<String, DRToolStripMenuItemClass> SelectableRegistryKeys = new Dictionary<String, DRToolStripMenuItemClass>();
        #endregion

        #region RegistryKey Explorer members...

        /// <summary>
        /// Backing field of CurrentSelectedKey; it becomes String.Empty when the setter fails.
        /// </summary>
        private String currentSelectedKey;
        /// <summary>
        /// Tab images; the order of the Add calls fixes the indices 0 to 2 that the three tab pages
        /// use.
        /// </summary>
        ImageList imageListTabPages;
        Bitmap HardwareKeysBitmap;
        Bitmap ServicesKeysBitmap;
        /// <summary>
        /// The last key selected in each explorer; they are kept so that ticking the check box or
        /// switching tabs can replay the selection for the visible tab.
        /// </summary>
        RegistryKey currentSelectedDeviceRegistryKey;
        RegistryKey currentSelectedServiceRegistryKey;
        RegistryKey currentSelectedWindowsDeviceClassesRegistryKey;
        #endregion

        #region Form and Private Methods...

        /// <summary>
        /// The main form reference has to be stored before InitializeStartupData, which reads its
        /// menu image and image list and subscribes to its enumeration event.
        /// </summary>
        public DRPnPServicesManagerHardwareKeysForm(DRMainForm drmainForm)
            {
            drMainForm = drmainForm;
            InitializeComponent();
            InitializeStartupData();
            }


        /// <summary>
        /// Finalizer: disposes the images and closes the last selected device and service keys if
        /// they are set.
        /// </summary>
        ~DRPnPServicesManagerHardwareKeysForm()
            {
            if (imageListTabPages != null)
                {
                imageListTabPages.Dispose();
                }
            if (HardwareKeysBitmap != null)
                {
                HardwareKeysBitmap.Dispose();
                }
            if (ServicesKeysBitmap != null)
                {
                ServicesKeysBitmap.Dispose();
                }
            if (currentSelectedDeviceRegistryKey != null)
                {
                currentSelectedDeviceRegistryKey.Close();
                }

            if (currentSelectedServiceRegistryKey != null)
                {
                currentSelectedServiceRegistryKey.Close();
                }
            }

        /// <summary>
        /// Runs once from the constructor, after InitializeComponent has created the controls it
        /// configures.
        /// </summary>
        private void InitializeStartupData()
            {
            try
                {
                this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Plug&Play/Services Manager Hardware Registry Keys ...";

                // Both bitmaps are taken from the main form; the service image is entry 5 of its
                // service status image list.
                HardwareKeysBitmap = (drMainForm.drToolStripMenuItemClassPnPAndServicesManagerKeys.Image as Bitmap);
                ServicesKeysBitmap = (drMainForm.imageListServiceStatusImages.Images[5] as Bitmap);
                // The window icon is made from the same bitmap that the main form's menu item for
                // this window shows.
                this.Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(HardwareKeysBitmap);

                // The images are added in tab order, so index 0 is the hardware keys, 1 the
                // services keys and 2 the device classes keys, matching the ImageIndex values set
                // below.
                imageListTabPages = new ImageList();
                imageListTabPages.Images.Add(HardwareKeysBitmap);
                imageListTabPages.Images.Add(ServicesKeysBitmap);
                imageListTabPages.Images.Add(Properties.Resources.DRUpdateDevice);
                drTabControlClassPnPAndServiceKeys.ImageList = imageListTabPages;
                tabPagePnPManagerHardwareKeys.ImageIndex = 0;
                tabPageSystemDriversAndServicesKeys.ImageIndex = 1;
                drTabPageClassWindowsDeviceClassesKey.ImageIndex = 2;

                //internal members...
                SelectableRegistryKeys = new Dictionary<String, DRToolStripMenuItemClass>();

                // Must come before the first CurrentSelectedKey assignment, because the setter
                // checks the menu item whose Name equals the new value and would find none in an
                // empty menu.
                BuildSelectableRegistryKeys();
                // Opens the Enum, Services and Control\Class roots of the live control set in the
                // three explorers.
                CurrentSelectedKey = "SYSTEM\\CurrentControlSet";

                //find Registry PNP Hardware Key from Device Remover...
                PnPManagerRegistryKey = DRStaticData.HardwareAndDevicesInformation.DevicesPnpManagerRegistryKeyHivePath;

                //initialize and start thread...
                threadPnPKeyChangeWatcherThread = new Thread(RegistryPnPKeyChangeWatcherThread);
                // The thread reads PnPManagerRegistryKey, which is assigned just above.
                threadPnPKeyChangeWatcherThread.Name = "threadPnPKeyChangeWatcherThread";
                // The watcher runs on its own thread because it blocks in WaitOne until the
                // hardware key changes.
                // A background thread, as the closing handler calls it: nothing sets its event when the
                // program ends (Mono raises no FormOwnerClosing on this owned form, so the shutdown's
                // Close only hides it; File > Restart disposes it), and a foreground one kept the process.
                threadPnPKeyChangeWatcherThread.IsBackground = true;
                // Started before the form is first shown, so changes are counted even while the
                // window is hidden.
                threadPnPKeyChangeWatcherThread.Start();

                //need to pin this Registry Key Tree form topmost...
                drToolStripMenuItemClassPinFormToParent.PerformClick();
                // DateTime.Now is formatted in the current culture; the count itself goes into the
                // second status label.
                drToolStripStatusLabelRegisteredKeyChanges.Text = "Monitored Hardware Key Changes since " + DateTime.Now + ": ";

                // Lets the form offer a reload of the hardware view when the main window finishes
                // enumerating devices.
                drMainForm.DeviceRemoverHardwareListEnumerationFinished += new DRMainForm.DeviceRemoverHardwareListEnumerationFinishedDelegate(drMainForm_DeviceRemoverHardwareListEnumerationFinished);
                }
            catch (Exception ex)
                {
                // A failure at any step shows the dialog and skips every later step, for example
                // starting the watcher thread.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
                }
            }

        /// <summary>
        /// This is the current selected Hive to analyse the registry '
        /// form SYSTEM\ControlSet00x
        /// </summary>
        private String CurrentSelectedKey
            {
            // Holds a path relative to HKLM, such as "SYSTEM\CurrentControlSet", as passed to the
            // setter.
            get
                {
                return currentSelectedKey;
                }
            // Assigning a value reopens all three explorer roots under it and moves the check mark
            // in the Control Sets menu.
            set
                {
                try
                    {
                    // Each root is opened read-only under HKLM; for the value
                    // "SYSTEM\ControlSet001" on Windows the paths are "SYSTEM\ControlSet001\Enum",
                    // "...\Services" and "...\Control\Class". RegistryKey.OpenSubKey returns null
                    // for a missing path, so an explorer can receive a null root.
                    drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.RegistryKeyRoot = Registry.LocalMachine.OpenSubKey(value + System.IO.Path.DirectorySeparatorChar + "Enum", false);
                    drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.RegistryKeyRoot = Registry.LocalMachine.OpenSubKey(value + System.IO.Path.DirectorySeparatorChar + "Services", false);
                    drRegistryKeyExplorerClassWindowsDeviceClassesKey.RegistryKeyRoot = Registry.LocalMachine.OpenSubKey(value + System.IO.Path.DirectorySeparatorChar + @"Control\Class", false);

                    //set check state to the selected Key from menu list..
                    foreach (DRToolStripMenuItemClass drToolStripMenuitemCLass in drToolStripMenuItemAvailableControlSetKeys.DropDownItems)
                        {
                        // Every item is unchecked and only the one whose Name equals the value is
                        // checked; the comparison is exact and case sensitive.
                        drToolStripMenuitemCLass.Checked = false;
                        if (drToolStripMenuitemCLass.Name == value)
                            {
                            drToolStripMenuitemCLass.Checked = true;
                            }
                        // Pumps window messages between items, so other UI handlers can run while
                        // the loop is in progress.
                        Application.DoEvents();
                        }

                    //internal..
                    currentSelectedKey = value;
                    }
                catch (Exception ex)
                    {
                    //reset selection...
                    currentSelectedKey = string.Empty;
                    // With the key reset to empty, the trigger methods later build root paths such
                    // as "HKEY_LOCAL_MACHINE\\Enum", which match no selected key.
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
                    }
                }
            }

        /// <summary>
        /// Fills the Control Sets menu with one item for each control set key found directly under
        /// HKLM\SYSTEM.
        /// </summary>
        private void BuildSelectableRegistryKeys()
            {
            // The using block disposes the SYSTEM key handle; if the key cannot be opened, regKey
            // is null and GetSubKeyNames throws into the caller's catch.
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SYSTEM", false))
                {
                //clear any old info...
                SelectableRegistryKeys.Clear();
                // Both collections are emptied first so a rebuild starts clean; Dictionary.Add
                // would throw on a Name that is already present.
                drToolStripMenuItemAvailableControlSetKeys.DropDownItems.Clear();

                foreach (String currentSubKey in regKey.GetSubKeyNames())
                    {
                    // Matches names such as "ControlSet001" or "ControlSet002" through the
                    // "CONTROLSET0" prefix, and "CurrentControlSet"; other subkeys such as
                    // "Select" are skipped.
                    if (currentSubKey.ToUpperInvariant().StartsWith("CONTROLSET0", StringComparison.InvariantCultureIgnoreCase)
                        ||
                        currentSubKey.ToUpperInvariant().StartsWith("CURRENTCONTROLSET", StringComparison.InvariantCultureIgnoreCase))
                        {
                        //Hardware key..
                        DRToolStripMenuItemClass newRootNode = new DRToolStripMenuItemClass();
                        // A new bitmap is made from the shared registry icon for each item.
                        newRootNode.Image = DRStaticData.GraphicsObjects.RegistryObjectIcon.ToBitmap();
                        // The Name is what the click handler passes to CurrentSelectedKey, so it
                        // has to be a path relative to HKLM that the setter can compare with and
                        // open.
                        newRootNode.Name = DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(regKey.Name + '\\' + currentSubKey);
                        newRootNode.Tag = newRootNode.Name;
                        // The menu shows only the bare subkey name, while Name and Tag keep the
                        // longer path.
                        newRootNode.Text = currentSubKey;
                        newRootNode.Click += new EventHandler(drtsmiAvailableKey_Click);

                        //add to list's'
                        SelectableRegistryKeys.Add(newRootNode.Name, newRootNode);
                        // Items appear in the order GetSubKeyNames returns them.
                        drToolStripMenuItemAvailableControlSetKeys.DropDownItems.Add(newRootNode);
                        }
                    // Keeps the UI responsive while the subkeys are scanned.
                    Application.DoEvents();
                    }
                }
            }

        /// <summary>
        /// Switches all three explorers to the control set of the clicked menu item.
        /// </summary>
        private void drtsmiAvailableKey_Click(object sender, EventArgs e)
            {
            try
                {
                DRToolStripMenuItemClass select = (sender as DRToolStripMenuItemClass);
                // Clears the check marks before the setter reopens the roots and checks the
                // matching item.
                foreach (DRToolStripMenuItemClass item in drToolStripMenuItemAvailableControlSetKeys.DropDownItems)
                    {
                    item.Checked = false;
                    Application.DoEvents();
                    }
                // The setter catches its own errors, so the item below is checked even when
                // opening the roots failed.
                CurrentSelectedKey = select.Name;
                select.Checked = true;
                }
            catch (Exception ex)
                {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
                }
            }

        /// <summary>
        /// Called when the main window has re-enumerated its devices; the dictionaries are not used
        /// here.
        /// </summary>
        private void drMainForm_DeviceRemoverHardwareListEnumerationFinished(Object sender, Dictionary<string, DRDataStructures.DeviceInstanceObject> systemEnumeratedDevicesList, Dictionary<string, string> systemAllEnumeratedDeviceClasses, Dictionary<string, Guid> systemEnumeratedDeviceEnumerators)
            {
            // Nothing is offered while the form is hidden.
            if (this.Visible)
                {
                //ask user for an update action...
                if (CurrentSelectedKey == @"SYSTEM\CurrentControlSet")
                    {
                    // A reload is offered only for the live control set, because that is the one
                    // the main window enumerates; only the Enum explorer is reloaded and the other
                    // tabs are left as they are.
                    if (DRMessageBoxClass.Show("The internal Devices list in Device Remover have has updated. Would you like to update your data in your view?", this.Text,
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                        //reload the keys...
                        drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.ReloadRegistryKeysView();
                        }
                    }
                }
            }

        /// <summary>
        /// Each round opens the key with notify access, creates the event, registers an
        /// asynchronous notification for the whole subtree, waits, counts one change, updates the
        /// label and closes the key. The loop ends when opening or registering fails or when the
        /// shutdown flag is seen before or after the wait.
        /// </summary>
        private void RegistryPnPKeyChangeWatcherThread(object parameters)
            {
            // The finally block closes this handle if it is non-zero when the loop ends.
            UIntPtr ptrPnpKey = UIntPtr.Zero;

            try
                {
                while (true)
                    {
                    // The predefined HKLM handle is used as the parent for the relative path in
                    // PnPManagerRegistryKey.
                    UIntPtr HIVE = new UIntPtr((uint)DRWin32API.HKEY_PredefinedKeys.HKEY_LOCAL_MACHINE); //HKLM...
                    // Notify access is enough for RegNotifyChangeKeyValue; the key is only watched
                    // here and never read.
                    Int64 result = DRWin32API.Advapi32API.RegOpenKeyEx(HIVE, PnPManagerRegistryKey, 0, DRWin32API.RegSamDesired.Notify, out ptrPnpKey);
                    // On failure the message is shown and the thread ends, so the count stops
                    // changing from then on.
                    if (result != DRWin32API.SystemErrorCodes.ERROR_SUCCESS)
                        {
                        // The label is set on the window's thread: text laid out on two threads at once corrupts
                        // the heap of Mono's libgdiplus (its pango font map is not thread safe).
                        DRStaticMethods.ControlOperations.SetControlValueThreadSafe(drToolStripStatusLabelRegisteredKeyChangesInfo, "Text", "Error opening Key: " + new Win32Exception((Int32)result).Message);
                        // Leaves the loop; the finally block still runs.
                        break;
                        }

                    //create an operating system EventHandle for Synchronization or create a named, existing one...
                    RegistryEventToWait = new EventWaitHandle(false, EventResetMode.AutoReset, "RegistryPnPKeyChangeWatcherThreadEvent");

                    //register this function
                    result = DRWin32API.Advapi32API.RegNotifyChangeKeyValue(
                        ptrPnpKey, //pnp key handle
                        true, //enumerates sub keys if some...
                        DRWin32API.RegistryChangeNotificationFilter.REG_NOTIFY_CHANGE_ALL, //notify any change in this Key...
                        RegistryEventToWait.SafeWaitHandle.DangerousGetHandle(), //OS-Event Synchronization Handel wich is used to indicate Registry changes...
                        true); //is asynchronous operation...
                    // A registration failure also ends the thread for good.
                    if (result != DRWin32API.SystemErrorCodes.ERROR_SUCCESS)
                        {
                        // Win32Exception turns the system error code into its message text.
                        DRStaticMethods.ControlOperations.SetControlValueThreadSafe(drToolStripStatusLabelRegisteredKeyChangesInfo, "Text", "Error monitoring Key: " + new Win32Exception((Int32)result).Message);
                        break;
                        }

                    //test for shutdown..
                    //handel is cloesd after operation in between 
                    //notifcation IO is also closed by the OS, waiting will return in a ObjectDisposedException at next run...
                    if (DRStaticData.DeviceRemoverEnvironment.ApplicationIsShuttingDown)
                        {
                        // Checked before waiting, because nothing may ever signal the event once
                        // the program is closing.
                        break;
                        }

                    //blocks thread until Registry changes are called on Key...
                    RegistryEventToWait.WaitOne();
                    // Each registration signals the event only once, so the wrapper is closed here
                    // and a new event and registration are made at the top of the next round.
                    RegistryEventToWait.Close();

                    //test for shutdown..
                    //handle is cloesd after operation in between 
                    //notifcation IO is also closed by the OS, waiting will return in a ObjectDisposedException at next run...
                    if (DRStaticData.DeviceRemoverEnvironment.ApplicationIsShuttingDown)
                        {
                        // FormClosing sets the event to wake this wait; the flag decides whether
                        // that wake ends the thread or is counted as a change.
                        break;
                        }

                    //to be sure...
                    PnPRegistryKeysChangesCount += 1;

                    //update window...
                    DRStaticMethods.ControlOperations.SetControlValueThreadSafe(drToolStripStatusLabelRegisteredKeyChangesInfo, "Text", PnPRegistryKeysChangesCount.ToString());

                    //close handle to allow to monitor again...
                    DRWin32API.Advapi32API.RegCloseKey(ptrPnpKey);
                    }
                }
            finally
                {
                //to be sure...
                if (ptrPnpKey != UIntPtr.Zero)
                    {
                    // Releases the key handle from the last successful open when the loop breaks,
                    // for example on shutdown.
                    DRWin32API.Advapi32API.RegCloseKey(ptrPnpKey);
                    }
                }
            }

        #endregion

        #region Action Events(like clicking buttons......

        /// <summary>
        /// Goes through FormClosing, which only hides the form when the user closes it.
        /// </summary>
        private void drButtonClassClose_Click(object sender, EventArgs e)
            {
            this.Close();
            }

        /// <summary>
        /// Reloads only the explorer on the selected tab; the lock makes concurrent callers run one
        /// at a time.
        /// </summary>
        private void ReloadSelectedView()
            {
            lock (this)
                {
                try
                    {
                    // The branches match the tab pages one by one, so a new tab needs its own
                    // branch here.
                    if (drTabControlClassPnPAndServiceKeys.SelectedTab == tabPagePnPManagerHardwareKeys)
                        {
                        drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.ReloadRegistryKeysView();
                        }
                    else if (drTabControlClassPnPAndServiceKeys.SelectedTab == tabPageSystemDriversAndServicesKeys)
                        {
                        drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.ReloadRegistryKeysView();
                        }
                    else if (drTabControlClassPnPAndServiceKeys.SelectedTab == drTabPageClassWindowsDeviceClassesKey)
                        {
                        drRegistryKeyExplorerClassWindowsDeviceClassesKey.ReloadRegistryKeysView();
                        }
                    }
                catch (Exception ex)
                    {
                    // A reload error shows the dialog and leaves the tab as it was.
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
                    }
                }
            }

        /// <summary>
        /// The same reload as F5 in the View menu.
        /// </summary>
        private void drButtonClassReloadPnPKeys_Click(object sender, EventArgs e)
            {
            ReloadSelectedView();
            }

        /// <summary>
        /// The one reload button is shared by all three explorers, so its state follows whichever
        /// explorer last raised a start or finish event.
        /// </summary>
        private void drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_RegistryNodesViewGenerationStarted()
            {
            //prevet reload if generation is going on....
            drButtonClassReloadPnpKeys.Enabled = false;
            }

        /// <summary>
        /// Enables the shared reload button again once the node tree has been built.
        /// </summary>
        private void drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_RegistryNodesViewGenerationFinished()
            {
            drButtonClassReloadPnpKeys.Enabled = true;
            }

        /// <summary>
        /// Sends the selected key to the main window as a device event, or on the device classes
        /// tab as a class event. For "HKEY_LOCAL_MACHINE\SYSTEM\CURRENTCONTROLSET\ENUM\PCI\X\Y" the
        /// Enum root is removed, giving "\PCI\X\Y", then "PCI\X\Y". That contains a backslash, so
        /// it is a device instance; "\PCI" becomes the enumerator "PCI", and "HTREE" or the root
        /// itself becomes the root node.
        /// </summary>
        private void TriggerDeviceSelectionEventForSelectedKey(RegistryKey SelectedRegistryKey)
            {
            try
                {
                // A null key, such as when the check box is ticked before anything is selected,
                // throws here and the catch ends the method without raising an event.
                drTextBoxClassCurrentSelectedHive.Text = SelectedRegistryKey.Name;
                // Upper-casing both strings lets the exact comparisons and Replace below ignore
                // case.
                String currentSelectedRegistryPath = SelectedRegistryKey.ToString().ToUpperInvariant();
                // This is the full Enum root as RegistryKey.ToString reports it, e.g.
                // "HKEY_LOCAL_MACHINE\SYSTEM\CURRENTCONTROLSET\ENUM": both in upper case, since Mono
                // reports key names in lower case and instance IDs and enumerators are upper case.
                String enumRootPath = (@"HKEY_LOCAL_MACHINE\" + CurrentSelectedKey + @"\Enum").ToUpperInvariant();

                //structures to send back...
                DRDataStructures.DeviceInstanceObject dioDevice = new DRDataStructures.DeviceInstanceObject();
                // Stays empty in every hardware event raised here.
                String className = String.Empty;
                // Replace removes the root wherever it appears and leaves the leading backslash;
                // on the device classes tab the root does not match, so the whole upper-cased path
                // stays.
                String selectedSubTreeKey = currentSelectedRegistryPath.Replace(enumRootPath, String.Empty); //remove hardware tree key...

                // The tab decides how the path is read; on the services tab this method raises
                // nothing.
                if (drTabControlClassPnPAndServiceKeys.SelectedTab == tabPagePnPManagerHardwareKeys)
                    {
                    //Key is stored in SYSTEM\ControlSetxyzAsDefault\Enum...

                    if (currentSelectedRegistryPath == enumRootPath)
                        {
                        //Is Root key...
                        dioDevice.IsRootNode = true;
                        // The Enum root itself is reported with the instance ID "HTREE" and marked
                        // as a root node.
                        dioDevice.DeviceInstanceId = "HTREE";
                        // Raises the event with the root node descriptor filled in above.
                        HardwareRegistryKeySelected(className, SelectedRegistryKey, dioDevice);
                        return;
                        }
                    else
                        {
                        //HTREE\ROOT\0000 or something similar 
                        selectedSubTreeKey = selectedSubTreeKey.Substring(1); //remove \ at the string start...

                        //find out if Key is Device or class...
                        //Device Key... (a registry path's separator is the backslash, also where
                        //Path.DirectorySeparatorChar is not, as under Mono)
                        if (selectedSubTreeKey.Contains("\\"))
                            {
                            // A path with at least one backslash, such as "PCI\X\Y", is a device
                            // instance key whose relative path is the instance ID.
                            dioDevice.IsDeviceNode = true;
                            // The upper-cased relative path is used directly as the device
                            // instance ID.
                            dioDevice.DeviceInstanceId = selectedSubTreeKey; //HTREE\ROOT\0000..
                            // Raises the event for a single device instance.
                            HardwareRegistryKeySelected(className, SelectedRegistryKey, dioDevice);
                            }
                        else
                            {
                            //is HTREE or a specivic Device class...
                            if (selectedSubTreeKey == "HTREE")
                                {
                                // The HTREE enumerator key is reported as the root, like the Enum
                                // key itself.
                                dioDevice.IsRootNode = true;
                                dioDevice.DeviceInstanceId = "HTREE";
                                HardwareRegistryKeySelected(className, SelectedRegistryKey, dioDevice);
                                return;
                                }

                            //is Devices class...
                            dioDevice.IsClassNode = true;
                            // A single segment below Enum is an enumerator such as "PCI" or "USB".
                            dioDevice.DevicePnPEnumeratorName = selectedSubTreeKey; //PCI,SCSI....
                            // Raises the event for an enumerator key.
                            HardwareRegistryKeySelected(className, SelectedRegistryKey, dioDevice);
                            }
                        // Every Enum branch ends here, so the device classes branch is never
                        // reached from this tab.
                        return;
                        }
                    }
                else if (drTabControlClassPnPAndServiceKeys.SelectedTab == drTabPageClassWindowsDeviceClassesKey)
                    {
                    // Selecting the Control\Class root itself is reported like the hardware root,
                    // through HardwareRegistryKeySelected and not the class event.
                    if (drRegistryKeyExplorerClassWindowsDeviceClassesKey.RegistryKeyRoot.Name == SelectedRegistryKey.Name)
                        {
                        //Is Root key...
                        dioDevice.IsRootNode = true;
                        dioDevice.DeviceInstanceId = "HTREE";
                        HardwareRegistryKeySelected(className, SelectedRegistryKey, dioDevice);
                        return;
                        }
                    else
                        {
                        //SYSTEM\CurrentControlSet\Control\Class\{36fc9e60-c465-11cf-8056-444553540000}
                        //remove last{36fc9e60-c465-11cf-8056-444553540000} \ to get a path like below
                        String[] classGuid = selectedSubTreeKey.Split('\\');
                        // For "HKEY_LOCAL_MACHINE\SYSTEM\CURRENTCONTROLSET\CONTROL\CLASS\{G}\0000"
                        // the split gives [1] "SYSTEM", [2] "CURRENTCONTROLSET" and [5] "{G}", so
                        // any key below a class GUID maps back to
                        // "SYSTEM\CURRENTCONTROLSET\Control\Class\{G}". The indices assume a
                        // control set path with two segments.
                        String tempSelectedSubTreeKey = System.IO.Path.Combine(classGuid[1], classGuid[2]);
                        tempSelectedSubTreeKey = System.IO.Path.Combine(tempSelectedSubTreeKey, "Control");
                        tempSelectedSubTreeKey = System.IO.Path.Combine(tempSelectedSubTreeKey, "Class");
                        tempSelectedSubTreeKey = System.IO.Path.Combine(tempSelectedSubTreeKey, classGuid[5]);

                        // Opened read-only; for a missing key OpenSubKey returns null, GetValue
                        // then throws and the catch ends the method without an event.
                        using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(tempSelectedSubTreeKey, false))
                            {
                            //mus find Registry Value "Class" wich contains the class name
                            //for display to user...
                            dioDevice.IsClassNode = true;
                            // A class key without a "Class" value yields String.Empty.
                            dioDevice.DevicePnPEnumeratorName = ((String)registryKey.GetValue("Class", String.Empty)).ToUpperInvariant();
                            // The GUID is passed in upper case because it comes from the
                            // upper-cased path.
                            DeviceClassRegistryKeySelected(dioDevice.DevicePnPEnumeratorName, classGuid[5], SelectedRegistryKey);
                            return;
                            }
                        }
                    }
                }
            catch
                {
                //if something fails too bad...
                return;
                }
            }

        /// <summary>
        /// The key is stored even when the check box is clear, so ticking it later can replay this
        /// selection.
        /// </summary>
        private void drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_RegistryKeySelected(object sender, RegistryKey SelectedRegistryKey)
            {
            currentSelectedDeviceRegistryKey = SelectedRegistryKey;

            if (drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Checked)
                {
                //testing if I can find something to display to main window
                TriggerDeviceSelectionEventForSelectedKey(SelectedRegistryKey);
                }
            }

        /// <summary>
        /// A close by the user only hides the form, so the window and its watcher thread stay alive
        /// to be shown again; only owner, system, application or task manager closes let it go.
        /// </summary>
        private void DRPnPManagerHardwareKeysForm_FormClosing(object sender, FormClosingEventArgs e)
            {
            //if not called from MainForm to shutdown all, only hide...
            if (e.CloseReason != CloseReason.FormOwnerClosing &&
                e.CloseReason != CloseReason.WindowsShutDown &&
                e.CloseReason != CloseReason.ApplicationExitCall &&
                e.CloseReason != CloseReason.TaskManagerClosing)
                {
                // Cancelling keeps the form and its explorers alive.
                e.Cancel = true;
                // Hiding raises VisibleChanged, which unchecks the main window's menu item.
                this.Hide();
                }
            else
                {
                // Setting the event wakes the watcher's WaitOne; the thread then leaves only if
                // the shutdown flag is set, otherwise it counts one change and registers again.
                try
                    {
                    //send a set signal to background watch thread 
                    //wait handle is closed by the OS, setting then will result in a exception...
                    RegistryEventToWait.Set();
                    // The watcher also closes its own wrapper after waking, and a field still null
                    // because the thread never got that far throws here; the empty catch absorbs
                    // both cases.
                    RegistryEventToWait.Close();
                    }
                catch
                    {
                    }
                }
            }

        /// <summary>
        /// Keeps the main window's menu check mark in step with this form's visibility.
        /// </summary>
        private void DRPnPManagerHardwareKeysForm_VisibleChanged(object sender, EventArgs e)
            {
            //set main menu dependant on this form State...
            drMainForm.drToolStripMenuItemClassPnPAndServicesManagerKeys.Checked = this.Visible;
            // Each show or hide copies the main window's TopMost, replacing any state set with the
            // Topmost menu item.
            this.TopMost = drMainForm.TopMost;
            }

        /// <summary>
        /// Re-enables the shared reload button after the hardware explorer has finished reading a
        /// key's values.
        /// </summary>
        private void drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_QuerySelectedRegistryKeyValueFinished()
            {
            drButtonClassReloadPnpKeys.Enabled = true;
            }

        /// <summary>
        /// Reloading while values are being read is blocked through the shared button.
        /// </summary>
        private void drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_QuerySelectedRegistryKeyValueStarted(RegistryKey SelectedRegistryKey)
            {
            drButtonClassReloadPnpKeys.Enabled = false;
            }

        /// <summary>
        /// The error text replaces the selected path, and nothing in this class sets the colour
        /// back, so later key names also appear in red.
        /// </summary>
        private void drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_RegistryKeyError(string ErrorString)
            {
            drTextBoxClassCurrentSelectedHive.ForeColor = System.Drawing.Color.Red;
            drTextBoxClassCurrentSelectedHive.Text = "Error: " + ErrorString;
            }

        /// <summary>
        /// Ctrl+W; it hides the form through FormClosing, like the button.
        /// </summary>
        private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
            {
            this.Close();
            }

        /// <summary>
        /// Also run once at startup through PerformClick.
        /// </summary>
        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
            {
            DRStaticMethods.ControlOperations.PinFormToParent(this, drMainForm, drToolStripMenuItemClassPinFormToParent);
            }

        /// <summary>
        /// F5 reloads only the visible tab.
        /// </summary>
        private void drToolStripMenuItemClassReload_Click(object sender, EventArgs e)
            {
            ReloadSelectedView();
            }

        /// <summary>
        /// The helper toggles TopMost and updates the menu item given to it.
        /// </summary>
        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
            {
            DRStaticMethods.ControlOperations.ToggleFormTopmost(this, topmostToolStripMenuItem);
            }

        /// <summary>
        /// Changes the check box text to name the main window view that the visible tab syncs with,
        /// then replays that tab's last selection.
        /// </summary>
        private void drTabControlClassPnPAndServiceKeys_SelectedIndexChanged(object sender, EventArgs e)
            {
            TabPage currentTabPage = drTabControlClassPnPAndServiceKeys.SelectedTab;

            //any manual and auto check to sacle after switch the view...
            if (currentTabPage == tabPagePnPManagerHardwareKeys)
                {
                //on PnPKeys...
                drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Text = "Try synchronize selected Key with main Window Hardware View";
                }
            else if (currentTabPage == tabPageSystemDriversAndServicesKeys)
                {
                //on Services...
                drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Text = "Try synchronize selected Key with main Window Services/Drivers View";
                }
            else if (currentTabPage == drTabPageClassWindowsDeviceClassesKey)
                {
                //on Service Class node...
                drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Text = "Try synchronize selected Key with main Window Hardware View";
                }

            //try to sacle this node...
            if (drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Enabled)
                {
                // Calls the handler directly with null arguments, which it does not use, so the
                // selection is replayed without toggling the check box.
                drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView_CheckedChanged(null, null);
                }
            }

        /// <summary>
        /// Stores the service key for later replay and syncs it at once if the check box is ticked.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_RegistryKeySelected(object sender, RegistryKey SelectedRegistryKey)
            {
            currentSelectedServiceRegistryKey = SelectedRegistryKey;

            if (drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Checked)
                {
                TriggerServiceSelectionEventForSelectedKey(SelectedRegistryKey);
                }
            }

        /// <summary>
        /// Re-enables the shared reload button after the services explorer has read a key's values.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_QuerySelectedRegistryKeyValueFinished()
            {
            drButtonClassReloadPnpKeys.Enabled = true;
            }

        /// <summary>
        /// Disables the shared reload button while the services explorer reads values.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_QuerySelectedRegistryKeyValueStarted(RegistryKey SelectedRegistryKey)
            {
            drButtonClassReloadPnpKeys.Enabled = false;
            }

        /// <summary>
        /// Same error display as the hardware explorer, in the shared hive text box.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_RegistryKeyError(string ErrorString)
            {
            drTextBoxClassCurrentSelectedHive.ForeColor = System.Drawing.Color.Red;
            drTextBoxClassCurrentSelectedHive.Text = "Error: " + ErrorString;
            }

        /// <summary>
        /// The services explorer's tree build also drives the shared reload button.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_RegistryNodesViewGenerationFinished()
            {
            drButtonClassReloadPnpKeys.Enabled = true;
            }

        /// <summary>
        /// Disables reloading while the services tree is being built.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_RegistryNodesViewGenerationStarted()
            {
            drButtonClassReloadPnpKeys.Enabled = false;
            }

        /// <summary>
        /// Replays the stored key of the visible tab when the box is ticked; clearing the box sends
        /// nothing. A stored key that is still null throws inside the trigger method and is
        /// swallowed there.
        /// </summary>
        private void drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView_CheckedChanged(Object sender, EventArgs e)
            {
            TabPage currentTabPage = drTabControlClassPnPAndServiceKeys.SelectedTab;

            if (currentTabPage == tabPagePnPManagerHardwareKeys)
                {
                if (drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Checked)
                    {
                    //trigger with last selected PnPKey node registry key...
                    TriggerDeviceSelectionEventForSelectedKey(currentSelectedDeviceRegistryKey);
                    }
                }
            else if (currentTabPage == tabPageSystemDriversAndServicesKeys)
                {
                if (drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Checked)
                    {
                    //trigger with last selected PnPKey node registry key...
                    TriggerServiceSelectionEventForSelectedKey(currentSelectedServiceRegistryKey);
                    }
                }
            else if (currentTabPage == drTabPageClassWindowsDeviceClassesKey)
                {
                if (drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Checked)
                    {
                    //trigger with last selected PnPKey node registry key...
                    TriggerDeviceSelectionEventForSelectedKey(currentSelectedWindowsDeviceClassesRegistryKey);
                    }
                }
            }


        /// <summary>
        /// Reduces a selected key to the service that owns it. For
        /// "HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\Tcpip\Parameters" the prefix
        /// "HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\" is removed, leaving
        /// "Tcpip\Parameters", and the part before the first backslash, "Tcpip", is reported.
        /// </summary>
        private void TriggerServiceSelectionEventForSelectedKey(RegistryKey SelectedRegistryKey)
            {
            try
                {
                // Unlike the device path, this one is not upper-cased; the prefix test below
                // ignores case instead.
                String currentSelectedRegistryPath = SelectedRegistryKey.ToString();
                // The trailing backslash means the Services key itself does not match, so
                // selecting it raises no event.
                String servicesRootPath = @"HKEY_LOCAL_MACHINE\" + CurrentSelectedKey + @"\Services" + '\\';

                //get service name
                if (currentSelectedRegistryPath.StartsWith(servicesRootPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                    String serviceName = currentSelectedRegistryPath.Substring(servicesRootPath.Length);
                    if (serviceName.Contains("\\"))
                        {
                        // Keeps only the service's own key name when a deeper subkey is selected.
                        serviceName = serviceName.Substring(0, serviceName.IndexOf('\\'));
                        }
                    //trigger Event...
                    ServiceRegistryKeySelected(serviceName, currentSelectedRegistryPath, SelectedRegistryKey);
                    }
                }
            catch
                {
                // Any failure, including a null key, ends the method without an event.
                return;
                }
            }

        /// <summary>
        /// The search always opens for the hardware explorer, whatever tab is selected.
        /// </summary>
        private void drToolStripMenuItemClassFindFileObject_Click(Object sender, EventArgs e)
            {
            drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.ShowRegistryTreeNodesSearchForm(this);
            }

        private void DRPnPServicesManagerHardwareKeysForm_KeyDown(object sender, KeyEventArgs e)
            {
            // Ctrl+F pressed on the form runs the same item as its menu shortcut.
            if (e.KeyCode == Keys.F && e.Control)
                {
                drToolStripMenuItemClassFindFileObject.PerformClick();
                }
            }

        /// <summary>
        /// Re-enables the shared reload button after the device classes explorer has read a key's
        /// values.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsDeviceClassesKey_QuerySelectedRegistryKeyValueFinished()
            {
            drButtonClassReloadPnpKeys.Enabled = true;
            }

        /// <summary>
        /// Disables the shared reload button while the device classes explorer reads values.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsDeviceClassesKey_QuerySelectedRegistryKeyValueStarted(RegistryKey SelectedRegistryKey)
            {
            drButtonClassReloadPnpKeys.Enabled = false;
            }

        /// <summary>
        /// Same error display as the other two explorers.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsDeviceClassesKey_RegistryKeyError(string ErrorString)
            {
            drTextBoxClassCurrentSelectedHive.ForeColor = System.Drawing.Color.Red;
            drTextBoxClassCurrentSelectedHive.Text = "Error: " + ErrorString;
            }

        /// <summary>
        /// Wired to the device classes explorer; the stored key is what the check box replays on
        /// that tab.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsSetupClassesKey_RegistryKeySelected(object sender, RegistryKey SelectedRegistryKey)
            {
            currentSelectedWindowsDeviceClassesRegistryKey = SelectedRegistryKey;

            if (drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Checked)
                {
                //testing if I can find something to display to main window
                TriggerDeviceSelectionEventForSelectedKey(SelectedRegistryKey);
                }
            }

        /// <summary>
        /// Re-enables the shared reload button once the device classes tree has been built.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsDeviceClassesKey_RegistryNodesViewGenerationFinished()
            {
            drButtonClassReloadPnpKeys.Enabled = true;
            }

        /// <summary>
        /// Disables reloading while the device classes tree is being built.
        /// </summary>
        private void drRegistryKeyExplorerClassWindowsDeviceClassesKey_RegistryNodesViewGenerationStarted()
            {
            drButtonClassReloadPnpKeys.Enabled = false;
            }

        #endregion
        }
    }
