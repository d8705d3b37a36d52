/*
 * Shows a device's registry keys in a two-tab control, with one registry key explorer per tab.
 * Assigning SelectedDeviceObject raises a private event, wired up by the constructor after
 * InitializeComponent, and its handler opens read-only keys under HKLM and sets them as the
 * explorers' roots. A class node hides the hardware tab and shows its class key; a device node
 * restores that tab and shows both its software and hardware keys; null clears both roots. Each
 * explorer is copied into its public property once its key opens without an exception.
 * ReloadRegistryKeysView refreshes only the explorer on the visible tab.
 */
namespace DeviceRemover.Classes
{
    using System;
    using System.IO;
    using System.Web;
    using System.Linq;
    using System.Runtime;
    using System.Media;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Security.AccessControl;
    using System.Management;
    using System.Management.Instrumentation;
    using System.Runtime.CompilerServices;
    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;
    using DeviceRemover.Globals;
    using static DeviceRemover.Globals.DRStaticMethods;
    using static DeviceRemover.Globals.DRWin32API;
    using static DeviceRemover.Globals.DRDataStructures;

    ///<summary>
    ///Device object registry keys UserControl
    ///</summary>
    internal sealed class DRDeviceObjectRegistryKeysClass : DRUserControlClass
    {
        //=================================
        //Public members
        //=================================
        private delegate void SelectedDeviceObjectChangedDelegate(DeviceInstanceObject deviceInstanceObject);
        /// <summary>
        /// Raised only by the SelectedDeviceObject setter; its single subscriber is the handler
        /// added in InitializeStartupData.
        /// </summary>
        private event SelectedDeviceObjectChangedDelegate SelectedDeviceObjectChanged;

        ///<summary>
        ///When implemented in a derived class, cleans up unmanaged resources held by an instance of that class; optionally disposes managed resources.
        ///</summary>
        ///<param name="disposing">A Boolean that indicates whether this method is being called due to a call to <see cref="M:System.ComponentModel.Component.Dispose">Dispose</see>.</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && components != null))
            {
                components.Dispose();
            }
            // The base disposal runs whether or not the container exists, so the control's own
            // resources are still released.
            base.Dispose(disposing);
        }


        //=================================
        //Private members
        //=================================
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds both tab pages and is exposed to callers through RegistryKeysTabControl.
        /// </summary>
        private DRTabControlClass drTabControlClassDeviceSoftwareAndHardwareKeys;
        private DRTabPageClass tabPageDeviceSoftwareKey;
        private DRTabPageClass tabPageDeviceHardwareKey;
        /// <summary>
        /// Created in InitializeComponent; its RegistryKeyRoot is replaced on every selection
        /// change.
        /// </summary>
        private DRRegistryKeyExplorerClass drRegistryKeyExplorerClassDeviceSoftwareKey;
        private DRRegistryKeyExplorerClass drRegistryKeyExplorerClassDeviceHardwareKey;
        /// <summary>
        /// Stays null until a key open completes without an exception, and the public setter can
        /// also replace it.
        /// </summary>
        private DRRegistryKeyExplorerClass deviceObjectSoftwareKeyExplorer;
        private DRRegistryKeyExplorerClass deviceObjectHardwareKeyExplorer;
        private DeviceInstanceObject selectedDeviceObject;

        //=================================
        //Component Designer generated code
        //=================================

        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.drTabControlClassDeviceSoftwareAndHardwareKeys = new DRTabControlClass();
            this.tabPageDeviceSoftwareKey = new DRTabPageClass();
            this.tabPageDeviceHardwareKey = new DRTabPageClass();
            this.drRegistryKeyExplorerClassDeviceSoftwareKey = new DRRegistryKeyExplorerClass();
            this.drRegistryKeyExplorerClassDeviceHardwareKey = new DRRegistryKeyExplorerClass();
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.SuspendLayout();
            this.tabPageDeviceSoftwareKey.SuspendLayout();
            this.tabPageDeviceHardwareKey.SuspendLayout();
            this.SuspendLayout();
            //
            //drTabControlClassDeviceSoftwareAndHardwareKeys
            //
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.Controls.Add(this.tabPageDeviceSoftwareKey);
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.Controls.Add(this.tabPageDeviceHardwareKey);
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.HotTrack = true;
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.Location = new System.Drawing.Point(0, 0);
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.Name = "drTabControlClassDeviceSoftwareAndHardwareKeys";
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.SelectedIndex = 0;
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.ShowToolTips = true;
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.Size = new System.Drawing.Size(0413, 0302);
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.TabIndex = 0;
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.TagEx = null;
            //
            //tabPageDeviceSoftwareKey
            //
            this.tabPageDeviceSoftwareKey.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDeviceSoftwareKey.Controls.Add(this.drRegistryKeyExplorerClassDeviceSoftwareKey);
            this.tabPageDeviceSoftwareKey.Location = new System.Drawing.Point(0004, 0022);
            this.tabPageDeviceSoftwareKey.Name = "tabPageDeviceSoftwareKey";
            this.tabPageDeviceSoftwareKey.Padding = new System.Windows.Forms.Padding(0003);
            this.tabPageDeviceSoftwareKey.Size = new System.Drawing.Size(0405, 0276);
            this.tabPageDeviceSoftwareKey.TabIndex = 0;
            this.tabPageDeviceSoftwareKey.Text = "Device Software Key";
            //
            //tabPageDeviceHardwareKey
            //
            this.tabPageDeviceHardwareKey.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDeviceHardwareKey.Controls.Add(this.drRegistryKeyExplorerClassDeviceHardwareKey);
            this.tabPageDeviceHardwareKey.Location = new System.Drawing.Point(0004, 0022);
            this.tabPageDeviceHardwareKey.Name = "tabPageDeviceHardwareKey";
            this.tabPageDeviceHardwareKey.Padding = new System.Windows.Forms.Padding(0003);
            this.tabPageDeviceHardwareKey.Size = new System.Drawing.Size(0405, 0276);
            this.tabPageDeviceHardwareKey.TabIndex = 0001;
            this.tabPageDeviceHardwareKey.Text = "Device Hardware Key";
            //
            //drRegistryKeyExplorerClassDeviceSoftwareKey
            //
            this.drRegistryKeyExplorerClassDeviceSoftwareKey.ControlToSetFocusAfterSelection = null;
            this.drRegistryKeyExplorerClassDeviceSoftwareKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRegistryKeyExplorerClassDeviceSoftwareKey.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRegistryKeyExplorerClassDeviceSoftwareKey.Gridlines = false;
            this.drRegistryKeyExplorerClassDeviceSoftwareKey.Location = new System.Drawing.Point(3, 3);
            this.drRegistryKeyExplorerClassDeviceSoftwareKey.Name = "drRegistryKeyExplorerClassDeviceSoftwareKey";
            this.drRegistryKeyExplorerClassDeviceSoftwareKey.RegistryKeyRoot = null;
            this.drRegistryKeyExplorerClassDeviceSoftwareKey.Size = new System.Drawing.Size(0399, 0270);
            this.drRegistryKeyExplorerClassDeviceSoftwareKey.TabIndex = 0;
            this.drRegistryKeyExplorerClassDeviceSoftwareKey.TagEx = null;
            //
            //drRegistryKeyExplorerClassDeviceHardwareKey
            //
            this.drRegistryKeyExplorerClassDeviceHardwareKey.ControlToSetFocusAfterSelection = null;
            this.drRegistryKeyExplorerClassDeviceHardwareKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRegistryKeyExplorerClassDeviceHardwareKey.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRegistryKeyExplorerClassDeviceHardwareKey.Gridlines = false;
            this.drRegistryKeyExplorerClassDeviceHardwareKey.Location = new System.Drawing.Point(3, 3);
            this.drRegistryKeyExplorerClassDeviceHardwareKey.Name = "drRegistryKeyExplorerClassDeviceHardwareKey";
            this.drRegistryKeyExplorerClassDeviceHardwareKey.RegistryKeyRoot = null;
            this.drRegistryKeyExplorerClassDeviceHardwareKey.Size = new System.Drawing.Size(0399, 0270);
            this.drRegistryKeyExplorerClassDeviceHardwareKey.TabIndex = 0;
            this.drRegistryKeyExplorerClassDeviceHardwareKey.TagEx = null;
            //
            //DRDeviceObjectRegistryKeysClass
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drTabControlClassDeviceSoftwareAndHardwareKeys);
            this.Name = "DRDeviceObjectRegistryKeysClass";
            this.Size = new System.Drawing.Size(0413, 0302);
            this.drTabControlClassDeviceSoftwareAndHardwareKeys.ResumeLayout(false);
            this.tabPageDeviceSoftwareKey.ResumeLayout(false);
            this.tabPageDeviceHardwareKey.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        //=================================
        //Public methods and operators
        //=================================

        ///<summary>
        ///Refreshes and reloads the view of the registry keys objects
        ///</summary>
        public void ReloadRegistryKeysView()
        {
            //Check if needed
            if (drTabControlClassDeviceSoftwareAndHardwareKeys.SelectedTab == tabPageDeviceSoftwareKey)
            {

                // Only the visible tab's explorer is reloaded; if no tab is selected, neither
                // branch runs and nothing reloads.
                drRegistryKeyExplorerClassDeviceSoftwareKey.ReloadRegistryKeysView();
            }
            else if (drTabControlClassDeviceSoftwareAndHardwareKeys.SelectedTab == tabPageDeviceHardwareKey)
            {
                drRegistryKeyExplorerClassDeviceHardwareKey.ReloadRegistryKeysView();
            }
        }

        ///<summary>
        ///Constructor
        ///</summary>
        public DRDeviceObjectRegistryKeysClass()
            : base()
        {
            //Component Designer generated code
            InitializeComponent();
            //Startup data initialization
            InitializeStartupData();
        }

        ///<summary>
        ///Gets or sets the selected device object passed from Device Manager Object Browser on registry key loading
        ///</summary>
        public DeviceInstanceObject SelectedDeviceObject
        {
            get
            {
                return selectedDeviceObject;
            }

            // The field is stored before the event is raised, so the handler and any getter call
            // see the new object. There is no equality check, so assigning the same object again
            // still reopens its keys.
            set
            {
                //Update the datasource
                selectedDeviceObject = value;

                //Check changed
                if (SelectedDeviceObjectChanged != null)
                {
                    //Initialize keys view when changed
                    SelectedDeviceObjectChanged(value);
                }
            }
        }

        ///<summary>
        ///Gets or sets the device objects' software key explorer
        ///</summary>
        public DRRegistryKeyExplorerClass DeviceObjectSoftwareKeyExplorer
        {
            get
            {
                return deviceObjectSoftwareKeyExplorer;
            }

            set
            {
                deviceObjectSoftwareKeyExplorer = value;
            }
        }

        ///<summary>
        ///Gets or sets the device objects' hardware key explorer
        ///</summary>
        public DRRegistryKeyExplorerClass DeviceObjectHardwareKeyExplorer
        {
            get
            {
                return deviceObjectHardwareKeyExplorer;
            }

            set
            {
                deviceObjectHardwareKeyExplorer = value;
            }
        }

        ///<summary>
        ///Gets the registry keys holder tab control
        ///</summary>
        public DRTabControlClass RegistryKeysTabControl
        {
            get
            {
                return drTabControlClassDeviceSoftwareAndHardwareKeys;
            }
        }

        //=================================
        //Private methods and operators
        //=================================

        ///<summary>
        ///Method to initialize startup data
        ///</summary>
        private void InitializeStartupData()
        {
            //Register an event handler
            this.SelectedDeviceObjectChanged += new SelectedDeviceObjectChangedDelegate(DRDeviceObjectRegistryKeysClass_SelectedDeviceObjectChanged);
        }

        ///<summary>
        ///Method to initialize the keys view
        ///</summary>
        private void DRDeviceObjectRegistryKeysClass_SelectedDeviceObjectChanged(DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject deviceInstanceObject)
        {
            //Check
            if (deviceInstanceObject != null)
            {
                //Class node?
                if (deviceInstanceObject.IsClassNode == true)
                {
                    //Remove the hardware key
                    this.drTabControlClassDeviceSoftwareAndHardwareKeys.TabPages.Remove(tabPageDeviceHardwareKey);

                    //Change the define for the subject page
                    tabPageDeviceSoftwareKey.Text = "Devices Class Key";

                    try
                    {
                        // Guid.ToString() gives the hyphenated form without braces, so the braces
                        // are added here to form a path such as Control\Class\{guid}. OpenSubKey
                        // returns null for a missing key without throwing, so the root can be null
                        // while the explorer is still saved below.
                        drRegistryKeyExplorerClassDeviceSoftwareKey.RegistryKeyRoot =
                            Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Class\{" + deviceInstanceObject.DeviceClassGuid.ToString() + "}", false);

                        //Save the device objects to the parent form
                        deviceObjectSoftwareKeyExplorer = drRegistryKeyExplorerClassDeviceSoftwareKey;
                    }
                    catch
                    {
                        // An exception here, such as an access failure, clears the root but leaves
                        // the saved software explorer unchanged.
                        drRegistryKeyExplorerClassDeviceSoftwareKey.RegistryKeyRoot = null;
                    }
                }
                //Devnode
                else if (deviceInstanceObject.IsDeviceNode == true)
                {
                    //Restore the hardware key page and the software key define
                    if (!this.drTabControlClassDeviceSoftwareAndHardwareKeys.TabPages.Contains(tabPageDeviceHardwareKey))
                    {
                        // The Contains check keeps the page from being added twice when moving
                        // from one device node to another. A re-added page goes after the software
                        // page.
                        this.drTabControlClassDeviceSoftwareAndHardwareKeys.TabPages.Add(tabPageDeviceHardwareKey);
                    }
                    // Restores the caption that the class-node branch replaced.
                    tabPageDeviceSoftwareKey.Text = "Device Software Key";

                    try
                    {
                        // Registry.LocalMachine already supplies the hive, so the stored key path
                        // goes through the helper that strips the hive root node before it is
                        // opened as a relative subkey.
                        drRegistryKeyExplorerClassDeviceSoftwareKey.RegistryKeyRoot =
                            Registry.LocalMachine.OpenSubKey(RegistryOperations.GetRegistryPathWithoutHKRootNode(deviceInstanceObject.DeviceSoftwareRegistryKey), false);

                        //Save the device objects to the parent form
                        deviceObjectSoftwareKeyExplorer = drRegistryKeyExplorerClassDeviceSoftwareKey;
                    }
                    catch
                    {
                        drRegistryKeyExplorerClassDeviceSoftwareKey.RegistryKeyRoot = null;
                    }

                    try
                    {
                        // The instance id is joined as a subkey of the configured PnP manager
                        // path. Path.DirectorySeparatorChar is a backslash on Windows, which
                        // matches the registry separator.
                        drRegistryKeyExplorerClassDeviceHardwareKey.RegistryKeyRoot =
                            Registry.LocalMachine.OpenSubKey(DeviceRemover.Globals.DRStaticData.HardwareAndDevicesInformation.DevicesPnpManagerRegistryKeyHivePath + Path.DirectorySeparatorChar + deviceInstanceObject.DeviceInstanceId, false);

                        //Save the device objects to the parent form
                        deviceObjectHardwareKeyExplorer = drRegistryKeyExplorerClassDeviceHardwareKey;
                    }
                    catch
                    {
                        // A failure opening the hardware key does not undo the software key that
                        // was opened just before it.
                        drRegistryKeyExplorerClassDeviceHardwareKey.RegistryKeyRoot = null;
                    }
                }
            }
            else
            {
                // A null selection clears both explorers but leaves the tab layout and captions as
                // the last node set them.
                drRegistryKeyExplorerClassDeviceHardwareKey.RegistryKeyRoot = null;
                drRegistryKeyExplorerClassDeviceSoftwareKey.RegistryKeyRoot = null;
            }
        }
    }
}
