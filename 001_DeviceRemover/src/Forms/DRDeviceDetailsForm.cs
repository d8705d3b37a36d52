/*
 * Builds a details window for one device-tree object, and its content depends on whether that
 * object is the computer root, a device class or a single device. The constructor creates the
 * controls, stores the main form and the object, and then fills the form in one pass. That pass
 * removes the tabs that do not apply, fills the property list by reflection and, for a device,
 * starts a thread for the driver file list and may add a service tab. The thread passes its work
 * to the main form's thread, where the list replaces a placeholder row. The driver file context
 * menu stores the selected file's path in its Tag, and the item handlers read it from there.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.ServiceProcess;
using System.Security.Principal;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Forms
{
    sealed partial class DRDeviceDetailsForm : DRBaseForm
    {
        #region Constructor
            /// <summary>
            /// The main form is kept for error dialogs, its device class image list, its tray icon
            /// and driver backups, so it must not be null for any node except when the device
            /// object itself is null.
            /// </summary>
            public DRDeviceDetailsForm(DRMainForm drmainForm, DeviceInstanceObject targetDeviceInstance)
            {
                // This must run first, because InitializeStartupData reads and removes tab pages
                // and fills controls that only exist after the designer code has built them.
                InitializeComponent();

                // Both fields are set before InitializeStartupData, which reads them directly
                // instead of taking parameters.
                drMainForm = drmainForm;
                dioDeviceInstance = targetDeviceInstance;

                // All the data is gathered here, inside the constructor, so the form is fully
                // filled (apart from the driver file list) before the caller shows it.
                InitializeStartupData();
            }
        #endregion

        #region Private Methods
            /// <summary>
            /// Fills the form in two passes over the same node kind. The first pass chooses the tab
            /// captions, the pin state, the multiline tabs and the registry keys view. The second
            /// pass removes the tabs that do not apply and fills the property list, title and icon.
            /// Any exception that escapes a nested try ends the whole fill at the outer catch,
            /// which shows the standard error dialog; rows added before the failure stay in the
            /// list.
            /// </summary>
            private void InitializeStartupData()
            {
                try
                {
                    // These three strings are reused across the reflection loops below and are
                    // overwritten for each row.
                    string propertyName = string.Empty;
                    string propertyValue = string.Empty;
                    string propertyDescription = string.Empty;

                    // With no device object the method leaves every tab in place and keeps the
                    // designer's title "-".
                    if (dioDeviceInstance == null) { return; }

                        // The instance-details tab, which holds a property grid of the raw object,
                        // is shown only when the global application flag asks for it. Otherwise
                        // the page is taken out of the tab control.
                        if(!(DRStaticMethods.BinaryDataOperations.IsFlagSet(DeviceRemoverEnvironment.GlobalApplicationFlags, ApplicationGlobalFlags.SHOW_DEVICE_OBJECT_DETAIL_TAB_PAGE)))
                        {
                            tabControlDeviceInformation.TabPages.Remove(tabPageDeviceInstanceDetails);
                        }
                        else
                        {
                            drPropertyGridClassDeviceInstanceDetails.SelectedObject = dioDeviceInstance;
                        }

                        // PerformClick runs the same handler as a user click, so pinning goes
                        // through PinFormToParent with this form, the main form and the menu item.
                        drToolStripMenuItemClassPinFormToParent.PerformClick();

                        // The root node stands for the computer itself, so it has no device
                        // registry keys to show.
                        if (dioDeviceInstance.IsRootNode)
                        {
                            tabControlDeviceInformation.TabPages.Remove(tabPageDeviceRegistryKeys);

                            tabPageDeviceDetailsInfo.Text = "Computer Details";
                        }
                        else
                        {
                            // A class node keeps the registry keys tab but renames it and the
                            // details tab, while a device node keeps the designer captions.
                            if (dioDeviceInstance.IsClassNode)
                            {
                                tabPageDeviceDetailsInfo.Text = "Device Class Details";
                                tabPageDeviceRegistryKeys.Text = "Device Class Registry Keys";
                            }
                            else if (dioDeviceInstance.IsDeviceNode) { /* No changes necessary */ }
                                
                            
                            // The designer leaves Multiline Tabs unchecked, so this click toggles
                            // it to checked. That turns on multiline tabs here and in the nested
                            // registry keys tab control for class and device nodes only.
                            drToolStripMenuItemClassMultilineTabs.PerformClick();

                            // Failures while handing the object to the registry keys view are
                            // swallowed, so the rest of the form still fills if the keys cannot be
                            // read.
                            try { drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.SelectedDeviceObject = dioDeviceInstance; }
                            catch { }
                        }
                    
                    


                    // The second pass picks the same node kind again. A root node gets computer,
                    // OS and user data, a class node gets three class rows, and any other node is
                    // treated as a device.
                    if (dioDeviceInstance.IsRootNode)
                        {
                            // None of these four tabs applies to the computer root, which has no
                            // status, INF file, driver files or identifier strings.
                            tabControlDeviceInformation.TabPages.Remove(tabPageDeviceStatusInfo);
                            tabControlDeviceInformation.TabPages.Remove(tabPageDeviceINFFile);
                            tabControlDeviceInformation.TabPages.Remove(tabPageDeviceDriverFiles);
                            tabControlDeviceInformation.TabPages.Remove(tabPageDeviceIdentifierStrings);

                            // Two extra registry explorer tabs are built for the root. Each one is
                            // opened read-only, because the false argument to OpenSubKey asks for
                            // a key that cannot be written.
                            DRRegistryKeyExplorerClass drRegistryKeyExplorerClassScopedSearchTargetRootKeyDeviceClasses = new DRRegistryKeyExplorerClass();
                            drRegistryKeyExplorerClassScopedSearchTargetRootKeyDeviceClasses.RegistryKeyRoot = Registry.LocalMachine.OpenSubKey(HardwareAndDevicesInformation.WindowsDeviceClassesRegistryKeyHivePath, false);
                            DRRegistryKeyExplorerClass drRegistryKeyExplorerClassScopedSearchTargetRootKeyHardware = new DRRegistryKeyExplorerClass();
                            // If either key is missing, OpenSubKey returns null and the use of
                            // RegistryKeyRoot.Name just below throws. The outer catch then shows
                            // an error dialog, and the OS, computer and user rows are not added.
                            drRegistryKeyExplorerClassScopedSearchTargetRootKeyHardware.RegistryKeyRoot = Registry.LocalMachine.OpenSubKey(HardwareAndDevicesInformation.DevicesPnpManagerRegistryKeyHivePath, false);
                            // The doubled ampersand is how a tab or menu text shows a single "&"
                            // instead of marking a mnemonic key, so the caption reads "Plug&Play
                            // Manager Hardware Keys".
                            DRStaticMethods.TabControlOperations.CreateTabPageWithControlObjectAndAddToTabControl(tabControlDeviceInformation, drRegistryKeyExplorerClassScopedSearchTargetRootKeyHardware.RegistryKeyRoot.Name, "Plug&&Play Manager Hardware Keys", "Plug&&Play Manager Hardware Keys", GraphicsObjects.RegistryObjectIcon.ToBitmap(), drRegistryKeyExplorerClassScopedSearchTargetRootKeyHardware, true);
                            DRStaticMethods.TabControlOperations.CreateTabPageWithControlObjectAndAddToTabControl(tabControlDeviceInformation, drRegistryKeyExplorerClassScopedSearchTargetRootKeyDeviceClasses.Name, "Windows Device Classes Keys", "Windows Device Classes Keys", Properties.Resources.DRUpdateDevice, drRegistryKeyExplorerClassScopedSearchTargetRootKeyDeviceClasses, true);

                            // The title and the header text box show the same machine name string.
                            this.Text = "Machine Name: " + WindowsEnvironment.MachineName;
                            textBoxDeviceName.Text = this.Text;
                            // The root's icon is the first image in the main form's device class
                            // image list. It is converted to an Icon for the window and back to a
                            // bitmap for the picture box.
                            this.Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(drMainForm.imageListDRDeviceClassImages.Images[0] as Bitmap);
                            pictureBoxDRDeviceIcon.Image = this.Icon.ToBitmap();

                            // Every public property of the running OperatingSystem object becomes
                            // one row. Its description comes from the property's description
                            // attribute through the helper, and it goes into the row's tooltip.
                            foreach (PropertyInfo p in Environment.OSVersion.GetType().GetProperties())
                            {
                                propertyName = p.Name;
                                propertyValue = p.GetValue(Environment.OSVersion, null).ToString();
                                propertyDescription = DRStaticMethods.RuntimeOperations.GetObjectPropertyDescriptionAttributeString(Environment.OSVersion.GetType().GetProperty(p.Name));
                                ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add(propertyName);
                                deviceDetails.SubItems.Add(propertyValue);
                                deviceDetails.ToolTipText = "Property Name: " + propertyName + "\nProperty Description: " + propertyDescription + "\nProperty Value: " + propertyValue;
                                // DoEvents between rows lets the application handle pending
                                // messages while this constructor is still filling the list.
                                Application.DoEvents();
                            }

                            // The Visual Basic ComputerInfo class supplies memory and OS facts.
                            // Each of its properties is read in its own try, so one failing getter
                            // only drops that row.
                            Microsoft.VisualBasic.Devices.ComputerInfo systemInformation = new Microsoft.VisualBasic.Devices.ComputerInfo();

                            foreach (PropertyInfo p in systemInformation.GetType().GetProperties())
                            {
                                try
                                {
                                    object systemInformationValue = p.GetValue(systemInformation, null);

                                    // Values that are blank after trimming are shown as the shared
                                    // N/A string, so no row has an empty value cell. A getter that
                                    // returns null throws on ToString here, and the empty catch
                                    // skips that property.
                                    if (string.IsNullOrEmpty(systemInformationValue.ToString().Trim()))
                                    {
                                        systemInformationValue = WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                                    }

                                    ListViewItem systemInformationItems = drListViewExClassDeviceDetails.Items.Add( p.Name);
                                    systemInformationItems.SubItems.Add(systemInformationValue.ToString());
                                }
                                catch { }

                                Application.DoEvents();
                            }

                            // The processor count is not a ComputerInfo property, so it is added
                            // by hand, and the ComputerInfo object is kept in the row's Tag.
                            ListViewItem processorCount = drListViewExClassDeviceDetails.Items.Add("ProcessorCount");
                            processorCount.SubItems.Add(Environment.ProcessorCount.ToString());
                            processorCount.Tag = systemInformation;

                            // The using block disposes the identity object once its properties
                            // have been read.
                            using (WindowsIdentity ownedIdentity = WindowsIdentity.GetCurrent())
                            {
                                foreach (PropertyInfo p in ownedIdentity.GetType().GetProperties())
                                {
                                    // Properties of type IdentityReferenceCollection are left out
                                    // because their ToString does not list the entries.
                                    // Convert.ToString turns a null value into an empty string
                                    // instead of throwing.
                                    if (p.PropertyType != typeof(IdentityReferenceCollection))
                                    {
                                        propertyName = p.Name;
                                        propertyValue = Convert.ToString(p.GetValue(ownedIdentity, null));
                                        propertyDescription = DRStaticMethods.RuntimeOperations.GetObjectPropertyDescriptionAttributeString(ownedIdentity.GetType().GetProperty(p.Name));
                                        ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add( propertyName);
                                        deviceDetails.SubItems.Add(propertyValue);
                                        deviceDetails.ToolTipText = "Property Name: " + propertyName + "\nProperty Description: " + propertyDescription + "\nProperty Value: " + propertyValue;
                                    }
                                    
                                    Application.DoEvents();
                                }
                            }
                            
                        }
                    else if (dioDeviceInstance.IsClassNode)
                        {
                            // A class node has no status, INF file, driver files or identifier
                            // strings of its own, so these four tabs are removed as for the root.
                            tabControlDeviceInformation.TabPages.Remove(tabPageDeviceStatusInfo);
                            tabControlDeviceInformation.TabPages.Remove(tabPageDeviceINFFile);
                            tabControlDeviceInformation.TabPages.Remove(tabPageDeviceDriverFiles);
                            tabControlDeviceInformation.TabPages.Remove(tabPageDeviceIdentifierStrings);

                            // The window icon is looked up by the class GUID string in the main
                            // form's image list, and the unknown-device GUID selects the
                            // unknown-device image.
                            if (dioDeviceInstance.DeviceClassGuid == HardwareAndDevicesInformation.UnknownDeviceGuid) { this.Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(drMainForm.imageListDRDeviceClassImages.Images[HardwareAndDevicesInformation.UnknownDeviceGuid.ToString()] as Bitmap); }
                            else { this.Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(drMainForm.imageListDRDeviceClassImages.Images[dioDeviceInstance.DeviceClassGuid.ToString()] as Bitmap); }

                            pictureBoxDRDeviceIcon.Image = this.Icon.ToBitmap();
                            // The title shows the class friendly name, while the header box shows
                            // the combined name and friendly name string.
                            this.Text = dioDeviceInstance.DeviceClassFriendlyName;
                            textBoxDeviceName.Text = dioDeviceInstance.DeviceNameAndFriendlyName;
                            
                            // Only three fixed class facts are listed. Each tooltip repeats the
                            // property name, its description attribute read by reflection, and its
                            // value.
                            ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add( "Device Class Friendly Name");
                            deviceDetails.SubItems.Add(dioDeviceInstance.DeviceClassFriendlyName);
                            deviceDetails.ToolTipText = "Property Name: DeviceClassFriendlyName\nProperty Description: " + DRStaticMethods.RuntimeOperations.GetObjectPropertyDescriptionAttributeString(dioDeviceInstance.GetType().GetProperty("DeviceClassFriendlyName")) + "\nProperty Value: " + dioDeviceInstance.DeviceClassFriendlyName.ToString();

                            deviceDetails = drListViewExClassDeviceDetails.Items.Add("Device Class Name");
                            deviceDetails.SubItems.Add(dioDeviceInstance.DeviceClassName);
                            deviceDetails.ToolTipText = "Property Name: DeviceClassName\nProperty Description: " + DRStaticMethods.RuntimeOperations.GetObjectPropertyDescriptionAttributeString(dioDeviceInstance.GetType().GetProperty("DeviceClassName")) + "\nProperty Value: " + dioDeviceInstance.DeviceClassName.ToString();
                            
                            deviceDetails = drListViewExClassDeviceDetails.Items.Add("Device Class Guid");
                            deviceDetails.SubItems.Add(dioDeviceInstance.DeviceClassGuid.ToString());
                            deviceDetails.ToolTipText = "Property Name: DeviceClassGuid\nProperty Description: " + DRStaticMethods.RuntimeOperations.GetObjectPropertyDescriptionAttributeString(dioDeviceInstance.GetType().GetProperty("DeviceClassGuid")) + "\nProperty Value: " + dioDeviceInstance.DeviceClassGuid.ToString();
                        }
                    else
                        {
                            // For a device node the identifier strings and INF file tabs are bound
                            // first, so they have their data before the property rows are built.
                            drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings.SelectedDeviceInstanceObject = dioDeviceInstance;

                            drinfFileExplorerClassDeviceINFFile.INFINIFilePath = dioDeviceInstance.DeviceDriverInfFile;

                            // An empty class GUID has no image of its own, so the unknown-device
                            // image is used. Any other GUID is looked up by its string form.
                            if (dioDeviceInstance.DeviceClassGuid == Guid.Empty) { Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(drMainForm.imageListDRDeviceClassImages.Images[HardwareAndDevicesInformation.UnknownDeviceGuid.ToString()] as Bitmap); }
                            else { Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(drMainForm.imageListDRDeviceClassImages.Images[dioDeviceInstance.DeviceClassGuid.ToString()] as Bitmap); }

                            pictureBoxDRDeviceIcon.Image = Icon.ToBitmap();

                            // With a friendly name the title becomes "Name (Friendly)"; for
                            // example, DeviceName "USB Input Device" and friendly name "Keyboard"
                            // give "USB Input Device (Keyboard)". Without one, the title is just
                            // the device name.
                            if (!string.IsNullOrEmpty(dioDeviceInstance.DeviceFriendlyName))
                            {
                                this.Text = dioDeviceInstance.DeviceName + " (" + dioDeviceInstance.DeviceFriendlyName + ")";
                                textBoxDeviceName.Text = this.Text;
                            }
                            else
                            {
                                this.Text = dioDeviceInstance.DeviceName;
                                textBoxDeviceName.Text = this.Text;
                            }


                            

                            // Each public property of the device object becomes one or two rows,
                            // by its type. A SP_DEVINFO_DATA value is split into its class GUID
                            // and devInst rows, and string arrays are joined with ";" or shown as
                            // N/A when null. Any other value uses ToString, with blanks shown as
                            // N/A.
                            foreach (PropertyInfo p in dioDeviceInstance.GetType().GetProperties())
                            {
                                propertyDescription = DRStaticMethods.RuntimeOperations.GetObjectPropertyDescriptionAttributeString(dioDeviceInstance.GetType().GetProperty(p.Name));

                                // Indexing [0] needs every public property to carry both a
                                // Browsable and a Description attribute. A property without one
                                // throws here, and the outer catch ends the fill with an error
                                // dialog.
                                var browseable = p.GetCustomAttributes(typeof(BrowsableAttribute), false)[0] as BrowsableAttribute;
                                var attribDesc = p.GetCustomAttributes(typeof(DescriptionAttribute), false)[0];

                                if (browseable != null)
                                {
                                    // Properties marked Browsable(false) get no row at all.
                                    if (browseable.Browsable)
                                    {
                                        if (p.PropertyType == typeof(SP_DEVINFO_DATA))
                                        {
                                            // The struct is read once through the DeviceInfoData
                                            // property, and both of its rows share the property's
                                            // name and description in their tooltips.
                                            SP_DEVINFO_DATA defInfDataObject = dioDeviceInstance.DeviceInfoData;

                                            ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add( "SP_DEVINFO_DATA.classGuid");
                                            deviceDetails.SubItems.Add(defInfDataObject.classGuid.ToString());
                                            deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: " + defInfDataObject.classGuid.ToString();

                                            deviceDetails = drListViewExClassDeviceDetails.Items.Add( "SP_DEVINFO_DATA.devInst");
                                            deviceDetails.SubItems.Add(defInfDataObject.devInst.ToString());
                                            deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: " + defInfDataObject.devInst.ToString();
                                        }
                                        else if (p.PropertyType == typeof(string[]))
                                        {
                                            var strArr = p.GetValue(dioDeviceInstance, null) as string[];

                                            if (strArr != null)
                                            {
                                                ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add( p.Name);
                                                deviceDetails.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(strArr, ";"));
                                                deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: " + DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(strArr, ";");
                                            }
                                            else
                                            {
                                                ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add( p.Name);
                                                deviceDetails.SubItems.Add(WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                                deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: N/A";
                                            }


                                        }
                                        else
                                        {
                                            ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add( p.Name);
                                            // ToString on the value throws if the getter returns
                                            // null, and that exception reaches the outer catch.
                                            propertyValue = p.GetValue(dioDeviceInstance, null).ToString();

                                            if (propertyValue.Trim().Length == 0)
                                            {
                                                deviceDetails.SubItems.Add( WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                                deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: N/A";
                                            }
                                            else
                                            {
                                                deviceDetails.SubItems.Add(propertyValue);
                                                deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: " + propertyValue;
                                            }


                                        }
                                    }
                                }
                                else if (p.PropertyType == typeof(string[]))
                                {
                                    var strArr = p.GetValue(dioDeviceInstance, null) as string[];

                                    if (strArr != null)
                                    {
                                        ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add( p.Name);
                                        deviceDetails.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(strArr, ";"));
                                        deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: " + DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(strArr, ";");
                                    }
                                    else
                                    {
                                        ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add( p.Name);
                                        deviceDetails.SubItems.Add(WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                        deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: N/A";
                                    }


                                }
                                else if (p.PropertyType == typeof(SP_DEVINFO_DATA))
                                {
                                    SP_DEVINFO_DATA defInfDataObject = dioDeviceInstance.DeviceInfoData;


                                    ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add( "SP_DEVINFO_DATA.classGuid");
                                    deviceDetails.SubItems.Add(defInfDataObject.classGuid.ToString());
                                    deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: " + defInfDataObject.classGuid.ToString();

                                    deviceDetails = drListViewExClassDeviceDetails.Items.Add( "SP_DEVINFO_DATA.devInst");
                                    deviceDetails.SubItems.Add(defInfDataObject.devInst.ToString());
                                    deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: " + defInfDataObject.devInst.ToString();

                                }
                                else
                                {
                                    ListViewItem deviceDetails = drListViewExClassDeviceDetails.Items.Add( p.Name);
                                    propertyValue = p.GetValue(dioDeviceInstance, null).ToString();

                                    if (propertyValue.Trim().Length == 0)
                                    {
                                        deviceDetails.SubItems.Add(WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                        deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: N/A";
                                    }
                                    else
                                    {
                                        deviceDetails.SubItems.Add(propertyValue);
                                        deviceDetails.ToolTipText = "Property Name: " + p.Name + "\nProperty Description: " + propertyDescription + "\nProperty Value: " + propertyValue;
                                    }

                                    
                                }


                                // Messages are pumped once per property, as in the root node's
                                // loops.
                                Application.DoEvents();
                            }

                            // The problem text comes from the device's SP_DEVINFO_DATA and the
                            // shared machine handle that the static device information holds.
                            drRichTextBoxExClassDeviceStatusText.Text = "Returned Device Status Information:\n\n" + DRStaticMethods.DeviceOperations.GetDeviceProblemText(dioDeviceInstance.DeviceInfoData, HardwareAndDevicesInformation.DevicesMachineHandle);

                            try
                            {
                                // The driver list first shows a single disabled placeholder row,
                                // which stays until the enumeration replaces it or puts the "No
                                // Driver files available" row in its place.
                                DisableDriverListViewAndShowMessage("Building Drivers List, please wait ...", 250);

                                // The thread is a background thread, so it does not keep the
                                // process alive. It passes its work to the main form's thread
                                // through Invoke and blocks until that thread processes the call.
                                Thread threadNewDriverFilesThread = new Thread(new ParameterizedThreadStart(DriverFilesEnumeratorThreadProc));
                                threadNewDriverFilesThread.Name = "threadDriverFilesGetterThread";
                                threadNewDriverFilesThread.IsBackground = true;
                                threadNewDriverFilesThread.Start(dioDeviceInstance);
                            }
                            catch
                            {
                                DisableDriverListViewAndShowMessage("No Driver files available ...", 250);
                            }

                            // A service tab is added only when the service name is not the N/A
                            // string and the helper reports the service as accessible. Errors
                            // while creating the ServiceController or the tab are ignored, so the
                            // form opens without that tab.
                            if (dioDeviceInstance.DeviceServiceName != WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING && DRStaticMethods.ServiceOperations.IsServiceAccessible(dioDeviceInstance.DeviceServiceName))
                            {
                                try
                                {
                                    ServiceController driverService = new ServiceController(dioDeviceInstance.DeviceServiceName);

                                    // The ServiceController is shown as a property object on a new
                                    // tab, keyed by the service name.
                                    DRStaticMethods.TabControlOperations.CreateTabPageWithPropertyObjectAndAddToTabControl(tabControlDeviceInformation, dioDeviceInstance.DeviceServiceName, "Device Service", "Device Service State", Properties.Resources.DRServicesAndDrivers, driverService, true);
                                }
                                catch { /* Ignore Errors */ }
                            }
                        }
                    
                }
                catch (Exception Ex1)
                {
                    // Only exceptions that no nested try catches reach this handler, and the form
                    // then opens with whatever tabs and rows were set up before the failure.
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
        #endregion

        #region Event calls
            /// <summary>
            /// Replaces all columns and rows of the driver list with one "Driver Files" column of
            /// the given width and one row with the message text. The list is then disabled so that
            /// the message row cannot be selected for the context menu actions.
            /// </summary>
            private void DisableDriverListViewAndShowMessage(string MessageText, int ColumnWidth)
            {
                drListViewClassDeviceDriverFiles.Columns.Clear();
                drListViewClassDeviceDriverFiles.Items.Clear();

                ColumnHeader driverFilesColumnHeader = new ColumnHeader();
                driverFilesColumnHeader.Text = "Driver Files";
                driverFilesColumnHeader.Width = ColumnWidth;

                drListViewClassDeviceDriverFiles.Columns.Add(driverFilesColumnHeader);
                drListViewClassDeviceDriverFiles.Items.Add(MessageText);
                drListViewClassDeviceDriverFiles.Enabled = false;
            }
        
            /// <summary>
            /// Gets the driver files for the device through the static device helper and rebuilds
            /// the driver list with File Name and Full file Path columns. Next come one column per
            /// FileVersionInfo property and then one per FileInfo property. When the helper returns
            /// false, or any step outside the per-file tries throws, the list shows a disabled "No
            /// Driver files available" row instead.
            /// </summary>
            private void DriverFilesEnumeratorThreadProc(object parameter)
            {
                // The list is filled on the main window's thread, which made this form: text layout under Mono's
                // libgdiplus is not thread safe, and the form's own InvokeRequired is false until its handle exists.
                if (drMainForm.InvokeRequired)
                {
                    // Invoke runs this same method again on the main form's thread, where
                    // InvokeRequired is false, so the second call takes the branch below. The
                    // worker thread then returns without touching any control.
                    drMainForm.Invoke(new ParameterizedThreadStart(DriverFilesEnumeratorThreadProc), parameter);
                    return;
                }

                try
                {
                    // BeginUpdate stops redrawing while the list is rebuilt, and the finally block
                    // always pairs it with EndUpdate.
                    drListViewClassDeviceDriverFiles.BeginUpdate();
                    drListViewClassDeviceDriverFiles.Items.Clear();

                    Exception enumerateDriverFilesException = null;
                    List<string> driverFilesCollection = new List<string>();
                    ImageList driverFilesImageList = new ImageList();
                    // The parameter is the device object that was passed to Thread.Start, and it
                    // is read back with an as-cast.
                    DeviceInstanceObject deviceInstanceObject = parameter as DeviceInstanceObject;

                    // The helper fills the file path list and an image list in place through ref
                    // parameters, and it reports success through its return value.
                    if (DRStaticMethods.DeviceOperations.GetAllDeviceDriverFilesForDevice(HardwareAndDevicesInformation.DevicesInfoSetHandle, deviceInstanceObject, ref driverFilesCollection, ref driverFilesImageList, ref enumerateDriverFilesException))
                    {
                        drListViewClassDeviceDriverFiles.SmallImageList = driverFilesImageList;

                        drListViewClassDeviceDriverFiles.Columns.Clear();
                        drListViewClassDeviceDriverFiles.Items.Clear();

                        // The order of the columns must match the order of the sub items: name,
                        // full path, then the FileVersionInfo properties, then the FileInfo
                        // properties. Each row is filled in that same order below.
                        drListViewClassDeviceDriverFiles.Columns.Add("File Name", 150);
                        drListViewClassDeviceDriverFiles.Columns.Add("Full file Path", 250);

                        DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(typeof(FileVersionInfo).GetProperties(), drListViewClassDeviceDriverFiles);
                        DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(typeof(FileInfo).GetProperties(), drListViewClassDeviceDriverFiles);

                        foreach (string currentDriverFile in driverFilesCollection)
                        {
                                string driverFileName = Path.GetFileName(currentDriverFile);

                                // The full path is both the image key and the Tag. The context
                                // menu later uses that key to fetch the file's icon from
                                // SmallImageList and reads the Tag as the target path.
                                ListViewItem driverFileLVI = drListViewClassDeviceDriverFiles.Items.Add(driverFileName, currentDriverFile);
                                driverFileLVI.SubItems.Add(currentDriverFile);
                                driverFileLVI.Tag = currentDriverFile;

                                // Listed files that are no longer on disk stay in the list but are
                                // drawn in gray.
                                if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(currentDriverFile)) { driverFileLVI.ForeColor = Color.Gray; }

                                try
                                {
                                    // When version data cannot be read, the catch fills every
                                    // FileVersionInfo column with N/A, so the FileInfo values that
                                    // follow still land under their own headers.
                                    FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(currentDriverFile);

                                    DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fvi, fvi.GetType().GetProperties(), driverFileLVI, false, string.Empty);
                                }
                                catch { DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileVersionInfo).GetProperties(), driverFileLVI, true, WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING); }


                                try
                                {
                                FileInfo fi = new FileInfo(currentDriverFile);

                                    // FileInfo failures are handled the same way, so each row
                                    // always has one sub item per column.
                                    DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fi, fi.GetType().GetProperties(), driverFileLVI, false, string.Empty);
                                }
                                catch { DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileInfo).GetProperties(), driverFileLVI, true, WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING); }

                                // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                                // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                                if (Application.MessageLoop) Application.DoEvents();
                        }

                        // The list is turned back on only after every file row has been added.
                        drListViewClassDeviceDriverFiles.Enabled = true;
                    }
                    else { throw new Exception("NO_DRIVER_FILES_AVAILABLE"); }
                }
                catch
                {
                    drListViewClassDeviceDriverFiles.Columns.Clear();
                    drListViewClassDeviceDriverFiles.Items.Clear();

                    ColumnHeader driverFilesColumnHeader = new ColumnHeader();
                    driverFilesColumnHeader.Text = "Driver Files";
                    // Unlike the placeholder's fixed 250 pixels, this message column is half of
                    // the form's current width.
                    driverFilesColumnHeader.Width = this.Width / 2;

                    drListViewClassDeviceDriverFiles.Columns.Add(driverFilesColumnHeader);
                    drListViewClassDeviceDriverFiles.Items.Add("No Driver files available");
                    drListViewClassDeviceDriverFiles.Enabled = false;
                }
                finally
                {
                    drListViewClassDeviceDriverFiles.EndUpdate();
                }
            }

            /// <summary>
            /// The Close button is also the form's AcceptButton and CancelButton, so Enter and
            /// Escape run this handler too.
            /// </summary>
            private void buttonClose_Click(object sender, EventArgs e)
            {
                this.Close();
            }
    
            /// <summary>
            /// The sender's Tag is converted to an integer that selects the sub item of the
            /// selected details row, so 0 copies the property name and 1 copies its value. With no
            /// row selected, the [0] index throws, and the error dialog shows.
            /// </summary>
            private void mnuCopyIndexName_Click(object sender, EventArgs e)
            {
                try
                {
                    DRStaticMethods.ControlOperations.SetClipboardText(drListViewExClassDeviceDetails.SelectedItems[0].SubItems[Convert.ToInt32((sender as ToolStripMenuItem).Tag)].Text, TextDataFormat.Text);
                }
                catch (Exception Ex1)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
    
            /// <summary>
            /// The helper copies the column headers and every row of the details list to the
            /// clipboard.
            /// </summary>
            private void buttonCopyAll_Click(object sender, EventArgs e)
            {
                try
                {
                    DRStaticMethods.ListViewOperations.CopyListViewHeadersAndContentToClipboard(drListViewExClassDeviceDetails);
                }
                catch (Exception Ex2)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex2, drMainForm);
                }
            }
    
            /// <summary>
            /// The user must confirm a privileged operating-system-file change first, and Cancel
            /// ends the handler before the device's INF file is opened through the shell.
            /// </summary>
            private void drButtonClassOpenInfFile_Click(object sender, EventArgs e)
            {
                try
                {
                    if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.OperatingSystemFilesModification, null) == DialogResult.Cancel) { return; }

                    DRStaticMethods.ShellProcessOperations.ExecuteApplicationShellExecuteNoPriv_Elevated_ThrowsException("Edit Driver\\Device INF File",dioDeviceInstance.DeviceDriverInfFile,string.Empty);
                }
                catch (Exception Ex1)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
    
            /// <summary>
            /// The source text box is chosen by the selected tab: the status text or the INF
            /// explorer's content box. On any other tab the variable stays null, and the
            /// NullReferenceException goes to the error dialog.
            /// </summary>
            private void copySelectedINFTextdrToolStripMenuItemClass_Click(object sender, EventArgs e)
            {
                try
                {
                    DRRichTextBoxExClass drRichTextBoxExClassToCopyTextFrom = null;

                    if (tabControlDeviceInformation.SelectedTab == tabPageDeviceStatusInfo) { drRichTextBoxExClassToCopyTextFrom = drRichTextBoxExClassDeviceStatusText; }
                    else if (tabControlDeviceInformation.SelectedTab == tabPageDeviceINFFile) { drRichTextBoxExClassToCopyTextFrom = drinfFileExplorerClassDeviceINFFile.RichTextBoxINFINIFileContent; }
                    
                    DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassToCopyTextFrom.SelectedText, TextDataFormat.Text);
                }
                catch (Exception Ex1)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
    
            /// <summary>
            /// Uses the same tab-based choice as the selected-text copy, but copies the whole text.
            /// </summary>
            private void copyAllINFTextdrToolStripMenuItemClass_Click(object sender, EventArgs e)
            {
                try
                {
                    DRRichTextBoxExClass drRichTextBoxExClassToCopyTextFrom = null;

                    if (tabControlDeviceInformation.SelectedTab == tabPageDeviceStatusInfo) { drRichTextBoxExClassToCopyTextFrom = drRichTextBoxExClassDeviceStatusText; }
                    else if (tabControlDeviceInformation.SelectedTab == tabPageDeviceINFFile) { drRichTextBoxExClassToCopyTextFrom = drinfFileExplorerClassDeviceINFFile.RichTextBoxINFINIFileContent; }

                    DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassToCopyTextFrom.Text, TextDataFormat.Text);
                }
                catch (Exception Ex1)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
    
            /// <summary>
            /// What is printed depends on the tab. The details tab prints the property list for the
            /// device, the status tab prints its text under a job name built from the device name,
            /// and the INF tab sends the file to the shell's "print" verb. Other tabs print
            /// nothing.
            /// </summary>
            private void drButtonClassPrint_Click(object sender, EventArgs e)
            {
                try
                {
                    if (tabControlDeviceInformation.SelectedTab == tabPageDeviceDetailsInfo)
                    {
                        DRStaticMethods.PrintingOperations.PrintSelectedDeviceWithPhysicalPrinter(drListViewExClassDeviceDetails, dioDeviceInstance);
                    }
                    else if (tabControlDeviceInformation.SelectedTab == tabPageDeviceStatusInfo)
                    {
                        string MessageTitle = string.Empty;
                        string CompleteString = string.Empty;

                        // The job name puts the friendly name in square brackets when there is
                        // one; for example "Device Status Text for Device named Mouse [USB Mouse]
                        // on PC1".
                        if (!string.IsNullOrEmpty(dioDeviceInstance.DeviceFriendlyName)) { MessageTitle = dioDeviceInstance.DeviceName + " [" + dioDeviceInstance.DeviceFriendlyName + "]"; }
                        else { MessageTitle = dioDeviceInstance.DeviceName; }

                        CompleteString = drRichTextBoxExClassDeviceStatusText.Text;
                        string PrintJobName = "Device Status Text for Device named " + MessageTitle + " on " + WindowsEnvironment.MachineName;

                        DRStaticMethods.PrintingOperations.PrintStringWithPhysicalPrinter(PrintJobName, CompleteString, PrintJobName, true);
                    }
                    else if (tabControlDeviceInformation.SelectedTab == tabPageDeviceINFFile)
                    {
                        DRStaticMethods.ShellProcessOperations.ExecuteApplicationShellExecuteNoPrivWithVerb_Elevated_ThrowsException("Printing Device Information",drinfFileExplorerClassDeviceINFFile.INFINIFilePath,string.Empty,"print");
                    }
                }
                catch (Exception Ex1)
                {
                    if (Ex1 is Win32Exception)
                    {
                        Win32Exception wEx1 = Ex1 as Win32Exception;

                        // Either of these two error codes is shown as the "no application
                        // associated for printing" warning. Any other Win32Exception is thrown
                        // again out of this click handler.
                        if (wEx1.ErrorCode == 1155 || wEx1.ErrorCode == -2147467259)
                        {
                            DRMessageBoxClass.Show("The selected file does not have a standard Application associated with the file for Printing. Please open the file with another Application and try to print it from there.", "Printing \"" + Text + "\" Information ...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            throw wEx1;
                        }
                    }
                    else
                    {
                        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                    }
                }
            }
    
            /// <summary>
            /// Print is enabled again on every tab change. The INF tab turns it off when the file
            /// path does not exist, and Reload is visible only while the registry keys tab is
            /// selected.
            /// </summary>
            private void tabControlDeviceInformation_Selected(object sender, TabControlEventArgs e)
            {
                drButtonClassPrint.Enabled = true;

                if (e.TabPage == tabPageDeviceINFFile) { drButtonClassPrint.Enabled = DRStaticMethods.FileSystemOperations.FileSystemObjectExists(drinfFileExplorerClassDeviceINFFile.INFINIFilePath); }

                drButtonClassReload.Visible = (e.TabPage == tabPageDeviceRegistryKeys);
            }
    
            /// <summary>
            /// The sender is the details list, so the helper shows the double-clicked row in a
            /// message box owned by this form.
            /// </summary>
            private void drListViewExClassItem_DoubleClick(object sender, EventArgs e)
            {
                DRStaticMethods.ListViewOperations.ListViewItemDblClickMessageBox(sender, this);
            }
    
            /// <summary>
            /// This handler and the three below turn Reload off while a registry view or value
            /// query runs and on again when it ends, so a reload cannot start during one.
            /// </summary>
            private void drRegistryKeyExplorerClassDeviceRegistryKeyExplorer_QuerySelectedRegistryKeyValueFinished()
            {
                drButtonClassReload.Enabled = true;
            }
    
            private void drRegistryKeyExplorerClassDeviceRegistryKeyExplorer_QuerySelectedRegistryKeyValueStarted(RegistryKey SelectedRegistryKey)
            {
                drButtonClassReload.Enabled = false;
            }
    
            private void drRegistryKeyExplorerClassDeviceRegistryKeyExplorer_RegistryNodesViewGenerationFinished()
            {
                drButtonClassReload.Enabled = true;
            }
    
            private void drRegistryKeyExplorerClassDeviceRegistryKeyExplorer_RegistryNodesViewGenerationStarted()
            {
                drButtonClassReload.Enabled = false;
            }
    
            /// <summary>
            /// Reload acts only while the registry keys tab is the selected tab.
            /// </summary>
            private void drButtonClassReload_Click(object sender, EventArgs e)
            {
                if (tabControlDeviceInformation.SelectedTab == tabPageDeviceRegistryKeys)
                {
                    drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.ReloadRegistryKeysView();
                }
            }
    
            /// <summary>
            /// Sets up the driver file menu each time it opens. Find File is enabled whenever the
            /// list has any row, including a message row. With exactly one selected row, each item
            /// names that file, the full path goes into the menu's Tag, and the search and copy
            /// submenus are rebuilt from the row. Otherwise the Tag is cleared and the file items
            /// are disabled with "Nothing Selected" texts.
            /// </summary>
            private void drContextMenuStripClassDriverFiles_Opening(object sender, CancelEventArgs e)
            {
                try
                {
                    // Convert.ToBoolean on a count gives true for any nonzero number of rows.
                    drToolStripMenuItemClassFindFileObject.Enabled = Convert.ToBoolean(drListViewClassDeviceDriverFiles.Items.Count);

                    if (drListViewClassDeviceDriverFiles.SelectedItems.Count == 1)
                    {
                        ListViewItem currentDriverFile = drListViewClassDeviceDriverFiles.SelectedItems[0];
                        string driverFileFullPath = currentDriverFile.Tag as string;

                        drContextMenuStripClassDriverFiles.Enabled = true;
                        // The click handlers below read the target file from this Tag instead of
                        // the list's selection, so they act on the row that was selected when the
                        // menu opened.
                        drContextMenuStripClassDriverFiles.Tag = driverFileFullPath;

                        drToolStripMenuItemClassExecuteFile.Text = "Execute \"" + currentDriverFile.Text + "\" ...";
                        drToolStripMenuItemClassExecuteFile.Enabled = true;

                        drToolStripMenuItemClassOpenFileLocation.Text = "Open file Location for \"" + currentDriverFile.Text + "\" ...";
                        drToolStripMenuItemClassOpenFileLocation.Enabled = true;

                        drToolStripMenuItemClassCopyFileTo.Text = "Copy file \"" + currentDriverFile.Text + "\" to ...";
                        drToolStripMenuItemClassCopyFileTo.Enabled = true;

                        drToolStripMenuItemClassObjectDetails.Text = "Show Object Details for \"" + currentDriverFile.Text + "\" ...";
                        drToolStripMenuItemClassObjectDetails.Enabled = true;

                        drToolStripMenuItemClassShowFilePropertyDialog.Text = "Show Property Dialog for \"" + currentDriverFile.Text + "\" ...";
                        // The string indexer of the image list returns null when no image has this
                        // path as its key, and the item then shows no icon.
                        drToolStripMenuItemClassShowFilePropertyDialog.Image = drListViewClassDeviceDriverFiles.SmallImageList.Images[driverFileFullPath];
                        drToolStripMenuItemClassExecuteFile.Image = Properties.Resources.DRShield;
                        drToolStripMenuItemClassShowFilePropertyDialog.Enabled = true;

                        // The submenus are cleared before they are rebuilt, so repeated openings
                        // do not pile up old entries.
                        drToolStripMenuItemClassOpenOnlineSearchFile.DropDownItems.Clear();
                        drToolStripMenuItemClassOpenOnlineSearchFile.Enabled = true;

                        drToolStripMenuItemClassCopyFileProperty.DropDownItems.Clear();
                        drToolStripMenuItemClassCopyFileProperty.Enabled = true;

                        DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(drToolStripMenuItemClassOpenOnlineSearchFile, currentDriverFile, ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);
                        DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(drToolStripMenuItemClassCopyFileProperty, currentDriverFile, ObjectMenuOperationKind.CopyItemToClipboard, null);
                    }
                    else
                    {
                        drToolStripMenuItemClassOpenOnlineSearchFile.DropDownItems.Clear();
                        drToolStripMenuItemClassCopyFileProperty.DropDownItems.Clear();

                        drToolStripMenuItemClassOpenOnlineSearchFile.Enabled = false;
                        drToolStripMenuItemClassCopyFileProperty.Enabled = false;

                        drContextMenuStripClassDriverFiles.Tag = null;

                        drToolStripMenuItemClassExecuteFile.Text = "Execute \"N/A\" ...";
                        drToolStripMenuItemClassExecuteFile.Enabled = false;

                        drToolStripMenuItemClassOpenFileLocation.Text = "Open file Location for: Nothing Selected";
                        drToolStripMenuItemClassOpenFileLocation.Enabled = false;

                        drToolStripMenuItemClassCopyFileTo.Text = "Copy File: Nothing Selected";
                        drToolStripMenuItemClassCopyFileTo.Enabled = false;

                        drToolStripMenuItemClassShowFilePropertyDialog.Text = "Show Property Dialog for: Nothing Selected";
                        drToolStripMenuItemClassShowFilePropertyDialog.Image = null;
                        drToolStripMenuItemClassShowFilePropertyDialog.Enabled = false;

                        drToolStripMenuItemClassObjectDetails.Text = "Show Object Details for: Nothing Selected";
                        drToolStripMenuItemClassObjectDetails.Enabled = false;
                    }
                }
                catch (Exception Ex1)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
    
            /// <summary>
            /// Copies the file stored in the menu's Tag to a folder through the shared backup
            /// helper, with "copied" as its wording.
            /// </summary>
            private void drToolStripMenuItemClassCopyFileTo_Click(object sender, EventArgs e)
            {
                try
                {
                    DRStaticMethods.FileSystemOperations.BackupFileToFolder(this, drContextMenuStripClassDriverFiles.Tag as string, "copied");
                }
                catch (Exception Ex1)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
    

            /// <summary>
            /// The file path comes from the menu's Tag, and the helper runs the file with no
            /// arguments after its privilege dialog check. Errors go to the standard error dialog.
            /// </summary>
            private void drToolStripMenuItemClassExecuteFile_Click(object sender, EventArgs e)
            {
                try
                {
                    DRStaticMethods.ProcessOperations.ExecuteFileWithPrivDlgCheck_Elevated_ThrowsException(drContextMenuStripClassDriverFiles.Tag as string, string.Empty);
                }
                catch (Exception Ex1)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
    
            /// <summary>
            /// Opens the shell properties dialog for the file in the menu's Tag, owned by this
            /// form.
            /// </summary>
            private void drToolStripMenuItemClassShowFilePropertyDialog_Click(object sender, EventArgs e)
            {
                try
                {
                    DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this, drContextMenuStripClassDriverFiles.Tag as string);
                }
                catch (Exception Ex1)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
    
            /// <summary>
            /// The helper pins or unpins this form relative to the main form and updates the menu
            /// item's state. The constructor calls this handler once through PerformClick.
            /// </summary>
            private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
            {
                DRStaticMethods.ControlOperations.PinFormToParent(this, drMainForm, drToolStripMenuItemClassPinFormToParent);
            }

            /// <summary>
            /// Ctrl+W also reaches this handler through the menu item's shortcut.
            /// </summary>
            private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
            {
                this.Close();
            }

            /// <summary>
            /// Marks the pin item as checked whenever the main form has a nonzero window handle.
            /// When the main form is hidden and only its tray icon shows, the window is centered on
            /// the screen instead of on its parent.
            /// </summary>
            private void DRDeviceDetailsForm_Load(object sender, EventArgs e)
            {
                try
                {
                    // Reading Handle makes the main form create its window if it has none, and any
                    // nonzero value converts to true.
                    drToolStripMenuItemClassPinFormToParent.Checked = Convert.ToBoolean(drMainForm.Handle.ToInt64());

                    if (!drMainForm.Visible && drMainForm.notifyIconDRTrayIcon.Visible) { DRStaticMethods.ControlOperations.CenterFormLocationOnScreen(this); }
                }
                catch { /* WAS NOT YET SHOWN */ }
            }
    
            /// <summary>
            /// The Gridlines toggle applies the same setting to both the details list and the
            /// driver files list.
            /// </summary>
            private void gridlinesToolStripMenuItem_Click(object sender, EventArgs e)
            {
                gridlinesToolStripMenuItem.Checked = !gridlinesToolStripMenuItem.Checked;
                drListViewExClassDeviceDetails.GridLines = gridlinesToolStripMenuItem.Checked;
                drListViewClassDeviceDriverFiles.GridLines = drListViewExClassDeviceDetails.GridLines;
            }
    
            /// <summary>
            /// The backup itself is done by the main form for this form's device object.
            /// </summary>
            private void drToolStripMenuItemClassBackupDrivers_Click(object sender, EventArgs e)
            {
                try { drMainForm.RequestDeviceDriverBackup(dioDeviceInstance); }
                catch (Exception Ex1)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
    
            /// <summary>
            /// The message box shows the selected driver file row of the driver list, whichever
            /// control raised the click.
            /// </summary>
            private void drToolStripMenuItemClassObjectDetails_Click(object sender, EventArgs e)
            {
                DRStaticMethods.ListViewOperations.ListViewItemDblClickMessageBox(drListViewClassDeviceDriverFiles, this);
            }
    
            /// <summary>
            /// A double-click runs the Object Details item, so both paths share one handler.
            /// </summary>
            private void drListViewClassDeviceDriverFiles_DoubleClick(object sender, EventArgs e)
            {
                drToolStripMenuItemClassObjectDetails.PerformClick();
            }
    
            /// <summary>
            /// Explorer is opened with the file from the menu's Tag selected, and the helper runs
            /// it non-elevated if it can.
            /// </summary>
            private void drToolStripMenuItemClassOpenFileLocation_Click(object sender, EventArgs e)
            {
                try { DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(drContextMenuStripClassDriverFiles.Tag as string); }
                catch (Exception Ex1)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex1, drMainForm);
                }
            }
    
            /// <summary>
            /// Flips the check state and then copies it to the main tab control and to the registry
            /// keys view's own tab control, so both always use the same Multiline setting.
            /// </summary>
            private void drToolStripMenuItemClassMultilineTabs_Click(object sender, EventArgs e)
            {
                drToolStripMenuItemClassMultilineTabs.Checked = !drToolStripMenuItemClassMultilineTabs.Checked;
                tabControlDeviceInformation.Multiline = drToolStripMenuItemClassMultilineTabs.Checked;
                drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.RegistryKeysTabControl.Multiline = tabControlDeviceInformation.Multiline;
            }
    
            /// <summary>
            /// The helper switches the form's topmost state and updates the menu item to match.
            /// </summary>
            private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
            {
                DRStaticMethods.ControlOperations.ToggleFormTopmost(this, topmostToolStripMenuItem);
            }
    
            /// <summary>
            /// Opens the shared search dialog over the driver files list, labeled "Mixed File
            /// Objects".
            /// </summary>
            private void drToolStripMenuItemClassFindFileObject_Click(object sender, EventArgs e)
            {
                DRStaticMethods.ControlOperations.OpenGenericSearchForObject(drListViewClassDeviceDriverFiles, this, "Mixed File Objects");
            }
        #endregion
    }
}
