/*
 * Shows the values of one or more registry keys for a device, or for another object named by the
 * extra constructor data, in a form that can be printed or exported. Callers construct the form,
 * add keys with AddRegistryKey, set RegistryKeyType, and then call Show or ShowDialog, which run
 * InitializeStartupData before the window appears. That setup fills the combo box with the key
 * paths, sets the icons and captions, and builds one tab per key holding a list of that key's
 * values. The combo box and the per-key tab control are kept on the same index, and a selection in
 * either one loads the key into the extended explorer view and the status strip. The keys the form
 * holds are closed when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Collections.Generic;
using DeviceRemover.Classes;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Forms;
using DeviceRemover.Properties;
using Microsoft.Win32;
using System.IO;

namespace DeviceRemover.Forms
{
    sealed class DRDeviceHardwareObjectRegistryInformationForm : DRBaseForm
    {
        /// <summary>
        /// The value is turned into text in the window title and the outer tab captions, for
        /// example "Service Registry Data for: ...". It must be set before Show, because the
        /// captions are built only once, in InitializeStartupData.
        /// </summary>
        public enum RegistryObjectKeyType : byte
        {
            Device = 0,
            Class = 1,
            Service = 2,
            Computer = 3
        }

        /// <summary>
        /// The keys to display, in the order they were added. That order sets the combo item order
        /// and the tab order, so combo index i and tab index i refer to the same key.
        /// DisposeInternal closes these keys when the form closes.
        /// </summary>
        private List<RegistryKey>     rkTargetKeys
                                      = new List<RegistryKey>();
        /// <summary>
        /// May be null. In that case the title and the printed name come from ExtraObjectData, and
        /// the form's own icon takes the place of the device class icon.
        /// </summary>
        private DeviceInstanceObject  dioDevice;
        private DRMainForm            drMainForm;
        private Icon                  iconDevice;
        /// <summary>
        /// Read only through ToString, and only when dioDevice is null, to name the object in the
        /// title and on the printout.
        /// </summary>
        private object                ExtraObjectData;
        private RegistryObjectKeyType registryObjectKeyType
                                      = RegistryObjectKeyType.Device;

        public RegistryObjectKeyType RegistryKeyType
        {
            get { return this.registryObjectKeyType; }
            set { this.registryObjectKeyType = value; }
        }

        /// <summary>
        /// Cstr
        /// </summary>
        /// <param name="drmainForm">The main application form reference</param>
        /// <param name="dioDevice">The referenced device object</param>
        public DRDeviceHardwareObjectRegistryInformationForm(DRMainForm drmainForm, DeviceInstanceObject dioDevice, object ExtraData = null)
        {
            // Only stores the references. No registry data is read here; loading waits until Show
            // or ShowDialog runs.
            this.drMainForm             = drmainForm;
            this.dioDevice              = dioDevice;
            this.ExtraObjectData        = ExtraData;

            InitializeComponent();
         }

        /// <summary>
        /// Disposes the device icon and closes each held key. Each Close has its own catch, so one
        /// failing key does not stop the rest from closing. It is called from the FormClosing
        /// handler, not from Dispose.
        /// </summary>
        private void DisposeInternal()
        {
            if(iconDevice != null) iconDevice.Dispose();

            if(rkTargetKeys != null)
            {
                try
                {
                    foreach(RegistryKey rk in rkTargetKeys)
                    {
                        try
                        {
                            rk.Close();
                        }
                        catch
                        {
                        }
                        
                        // Pumps pending window messages between key closes so the UI keeps
                        // responding while the keys are released.
                        Application.DoEvents();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Initializes startup data for the control and form
        /// </summary>
        private void InitializeStartupData()
        {
            // Runs once per Show or ShowDialog call. Calling it a second time would add the combo
            // items and images again, because nothing is cleared first.
            try
            {
                foreach(RegistryKey rk in rkTargetKeys)
                {
                    try
                    {
                        // The key's ToString gives its full path including the hive name. Build
                        // uses the same string as each tab's Name, and the combo handler depends
                        // on that to find a tab by the combo text.
                        drComboBoxClassSelectedRegistryKeys.Items.Add(rk.ToString());
                    }
                    catch
                    {
                    }

                    Application.DoEvents();
                }

                if(drComboBoxClassSelectedRegistryKeys.Items.Count > 0) drComboBoxClassSelectedRegistryKeys.SelectedIndex = 0;
                drButtonClassOpenRegistryKeyData.Image    = GraphicsObjects.RegistryObjectIcon.ToBitmap();
                // The form icon is made from the registry icon bitmap, so the open and export
                // buttons and the window share one image.
                this.Icon                                 = GraphicsOperations.GetIconFromBitmap(drButtonClassOpenRegistryKeyData.Image as System.Drawing.Bitmap);
                
                // With a device, the device class icon is used for the picture box and for the
                // per-key tabs. Without one, the form icon is used for both.
                if(dioDevice != null) iconDevice = Icon.FromHandle(dioDevice.DeviceClassIcon.GetHicon());
                else iconDevice = this.Icon;
                
                drButtonClassExportKey.Image              = drButtonClassOpenRegistryKeyData.Image;
                
                if(dioDevice != null) drPictureBoxClassDeviceImage.Image = iconDevice.ToBitmap();
                else                  drPictureBoxClassDeviceImage.Image = drButtonClassExportKey.Image;

                // When no image was added earlier, the device icon lands at index 0 and the form
                // icon at index 1. Build gives every per-key tab ImageIndex 0, so it relies on
                // this order. An AddTabPage call made before Show would shift the indexes.
                imageListRegistryImages.Images.Add(iconDevice);
                imageListRegistryImages.Images.Add(this.Icon);

                // Count - 1 points at the image just added, the form icon. With two images that is
                // index 1, and both outer tabs show it.
                drTabPageClassDeviceRegistryKey.ImageIndex                = (imageListRegistryImages.Images.Count - 1);
                drTabPageClassDeviceRegistryKeyExtendedDetails.ImageIndex = drTabPageClassDeviceRegistryKey.ImageIndex;

                if(dioDevice != null)
                {
                    // For example, a device named "USB Hub" with friendly name "Generic Hub" and
                    // type Device gives the title "Device Registry Data for: USB Hub [Generic
                    // Hub]".
                    if(!String.IsNullOrEmpty(dioDevice.DeviceFriendlyName)) this.Text = this.RegistryKeyType + " Registry Data for: " + dioDevice.DeviceName + " " + "[" + dioDevice.DeviceFriendlyName + "]";
                    else this.Text = this.RegistryKeyType + " Registry Data for: " + dioDevice.DeviceName;

                    drTabPageClassDeviceRegistryKey.Text                      = this.RegistryKeyType + " Registry Details";
                    drTabPageClassDeviceRegistryKeyExtendedDetails.Text       = this.RegistryKeyType + " Registry Extended Details";
                }
                else
                {
                    // This branch does not change the outer tab captions, so they keep their
                    // designer texts.
                    this.Text = this.RegistryKeyType + " Registry Data for: " + this.ExtraObjectData.ToString();
                }

                drLabelClassDeviceOrDriverInfo.Text = this.Text;
                // Clicking the menu item in code runs its handler, so the form starts out pinned
                // to the main form.
                drToolStripMenuItemClassPinFormToParent.PerformClick();

                // The tabs are built last, after the combo box has been filled from the same key
                // list.
                BuildDeviceOrDriverRegistryDataList();
             }
             catch(Exception ex)
             {
                // Any failure during setup is reported through the main form's standard error
                // dialog, and the form is still shown afterwards.
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm); 
             }
        }

        /// <summary>
        /// Adds a new tab page to the control with the supplied control
        /// instance
        /// </summary>
        /// <param name="ControlObject">The control to add to the tab page</param>
        /// <param name="TabPageIcon">Image to use for tab icon</param>
        /// <param name="TabPageText">Text to display on tab page</param>
        /// <returns>TabPageInstance, or null (if fails)</returns>
        public DRTabPageClass AddTabPage(RegistryKey registryKey, object ControlObject, Bitmap TabPageIcon, string TabPageText)
        {
            // The icon is added to the shared image list first, and its index becomes the tab's
            // icon. The page goes into the outer normal/extended view tab control, not into the
            // per-key tab control. If ControlObject is not a Control, setting Dock fails, the
            // method returns null, and the icon stays in the image list.
            try
            {
                Control control                      = ControlObject as Control;
                imageListRegistryImages.Images.Add(TabPageIcon);

                DRTabPageClass drTabPageClass        = new DRTabPageClass();
                drTabPageClass.Text                  = TabPageText;
                drTabPageClass.ImageIndex            = imageListRegistryImages.Images.Count - 1;
                control.Dock                         = DockStyle.Fill;
                drTabPageClass.Controls.Add(control);
                drTabControlClassRegistryKeyNormalAndExtendedView.TabPages.Add(drTabPageClass);

                return drTabPageClass;
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// Adds a registry key to the list of registry key objects to be displayed
        /// </summary>
        /// <param name="registryKey">The target Registry key to add</param>
        public void AddRegistryKey(RegistryKey registryKey)
        {
                // Must be called before Show for the key to appear in the combo box. A key added
                // later shows up only as a tab after a reload. Duplicate paths give tabs with the
                // same Name, and a lookup by name finds the first of them. The form closes every
                // added key when it closes.
                this.rkTargetKeys.Add(registryKey);
        }

        /// <summary>
        /// Shows the form non-modal with no parent handle
        /// based dependency
        /// </summary>
        public new void Show()
        {
            // Setup has to run before the window is shown, so that it opens with its captions and
            // tabs already filled.
            InitializeStartupData();
            base.Show(null);
        }

        /// <summary>
        /// Shows the form non-modal with the parent window being
        /// the supplied IWin32Window reference object
        /// </summary>
        /// <param name="owner">The IWin32Window reference to utilize as parent</param>
        public new void Show(IWin32Window owner)
        {
            InitializeStartupData();
            base.Show(owner);
        }

        /// <summary>
        /// Shows the form modal regardless whether or not a parent handle
        /// is currently associated with the form
        /// </summary>
        /// <returns>The associated DialogResult instance selected by the user</returns>
        public new DialogResult ShowDialog()
        {
            // Same setup as Show, followed by a modal display. It returns the result chosen by the
            // user.
            InitializeStartupData();
            return base.ShowDialog();
        }

        /// <summary>
        /// This method will build the devices and service registry information according
        /// to the supplied objects
        /// </summary>
        private void BuildDeviceOrDriverRegistryDataList()
        {
            // Rebuilds the per-key tabs from scratch on every call. Reload is disabled while the
            // build runs and enabled again on both the success path and the error path.
            try
            {
                drTabControlClassDeviceOrDriverRegistryData.TabPages.Clear();
                drButtonClassReloadRegistryData.Enabled = false;
                
                foreach(RegistryKey rkKey in rkTargetKeys)
                {
                    DRTabPageClass drTabPageClassRegistryKey = new DRTabPageClass();

                    // The tab's Tag holds the key object itself. The open, export and print
                    // handlers read the selected key from this Tag.
                    drTabPageClassRegistryKey.Tag = rkKey;
                    drTabPageClassRegistryKey.Text = rkKey.ToString();
                    drTabPageClassRegistryKey.ToolTipText = drTabPageClassRegistryKey.Text;
                    // Index 0 of the shared image list is the device icon placed there by
                    // InitializeStartupData.
                    drTabPageClassRegistryKey.ImageIndex = 0;
                    drTabPageClassRegistryKey.Name = rkKey.ToString();

                    DRListViewExClass drListViewExClassRegistryKeyData = new DRListViewExClass();

                    drListViewExClassRegistryKeyData.Tag = drTabPageClassRegistryKey.Text;
                    drListViewExClassRegistryKeyData.Dock = DockStyle.Fill;
                    drListViewExClassRegistryKeyData.Cursor = System.Windows.Forms.Cursors.Hand;
                    drListViewExClassRegistryKeyData.View = View.Details;
                    drListViewExClassRegistryKeyData.FullRowSelect = true;
                    drListViewExClassRegistryKeyData.HideSelection = false;
                    drListViewExClassRegistryKeyData.GridLines = true;
                    drListViewExClassRegistryKeyData.DoubleClick += new System.EventHandler(this.drListViewExClassItem_DoubleClick);

                    ColumnHeader chItemValueName = new ColumnHeader();
                    chItemValueName.Text = "Value Name";
                    chItemValueName.Name = "ValueName";
                    chItemValueName.Width = 150;

                    ColumnHeader chItemValueKind = new ColumnHeader();
                    chItemValueKind.Text = "Value Data Type";
                    chItemValueKind.Name = "ValueKind";
                    chItemValueKind.Width = 150;

                    // No width is set for the data column, so it keeps the ListView default width.
                    ColumnHeader chItemValueData = new ColumnHeader();
                    chItemValueData.Text = "Data";
                    chItemValueData.Name = "ValueData";

                    drListViewExClassRegistryKeyData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                    chItemValueName,
                    chItemValueKind,
                    chItemValueData});

                    // Value names are read once per build, so a value added to the registry later
                    // appears only after a reload.
                    string[] valuenames = rkKey.GetValueNames();

                    foreach(string valuename in valuenames)
                    {
                        string strRealName = String.Empty;

                        // The default value of a key has an empty name. It is listed as
                        // "(Standard)", but the real empty name is still the one used to read its
                        // kind and data.
                        if (String.IsNullOrEmpty(valuename))
                        {
                            strRealName = "(Standard)";
                        }
                        else
                        {
                            strRealName = valuename;
                        }

                        ListViewItem lviItemValue = new ListViewItem(strRealName);
                        // Each item's Tag points back to the key it came from.
                        lviItemValue.Tag = rkKey;

                        // The kind decides how the data is turned into text: Binary, Unknown and
                        // any other kind are cast to byte[] and rendered as hex, DWord, QWord and
                        // String use ToString, and MultiString is joined.
                        RegistryValueKind rvkValueKind = rkKey.GetValueKind(valuename);
                        lviItemValue.SubItems.Add(rvkValueKind.ToString());

                        switch (rvkValueKind)
                        {
                            case RegistryValueKind.Binary:
                                {
                                    lviItemValue.SubItems.Add(BinaryDataOperations.ConvertByteArrayTo16HexString(rkKey.GetValue(valuename) as byte[]));
                                    break;
                                }
                            case RegistryValueKind.DWord:
                                {
                                    lviItemValue.SubItems.Add(rkKey.GetValue(valuename).ToString());
                                    break;
                                }
                            case RegistryValueKind.ExpandString:
                                {
                                    try
                                    {
                                        // Expanded strings come back from GetValue as a single
                                        // (expanded) string, not an array.
                                        lviItemValue.SubItems.Add(rkKey.GetValue(valuename).ToString());
                                    }
                                    catch
                                    {
                                        lviItemValue.SubItems.Add(rkKey.GetValue(valuename).ToString());
                                    }
                                    break;
                                }
                            case RegistryValueKind.MultiString:
                                {
                                    try
                                    {
                                        // The string array is joined with a comma separator. If
                                        // that fails, the fallback ToString on a string[] gives
                                        // the type name, not the contents.
                                        lviItemValue.SubItems.Add(BinaryDataOperations.ReturnStringFromStringArray(rkKey.GetValue(valuename) as string[], ","));
                                        
                                    }
                                    catch
                                    {
                                        lviItemValue.SubItems.Add(rkKey.GetValue(valuename).ToString());
                                    }
                                    break;
                                }
                            case RegistryValueKind.QWord:
                                {
                                    lviItemValue.SubItems.Add(rkKey.GetValue(valuename).ToString());
                                    break;
                                }
                            case RegistryValueKind.String:
                                {
                                    lviItemValue.SubItems.Add(rkKey.GetValue(valuename).ToString());
                                    break;
                                }
                            case RegistryValueKind.Unknown:
                                {
                                    lviItemValue.SubItems.Add(BinaryDataOperations.ConvertByteArrayTo16HexString(rkKey.GetValue(valuename) as byte[]));
                                    break;
                                }
                            default:
                                {
                                    lviItemValue.SubItems.Add(BinaryDataOperations.ConvertByteArrayTo16HexString(rkKey.GetValue(valuename) as byte[]));
                                    break;
                                }
                        }

                        drListViewExClassRegistryKeyData.Items.Add(lviItemValue);
                    }

                    // Each list view is added to its tab as the only control, which is why the
                    // print handler can reach it as Controls[0].
                    drTabPageClassRegistryKey.Controls.Add(drListViewExClassRegistryKeyData);
                    drTabControlClassDeviceOrDriverRegistryData.TabPages.Add(drTabPageClassRegistryKey);
                    // Pumping messages after each tab keeps the window responsive while many keys
                    // are read.
                    Application.DoEvents();
                }

                drButtonClassReloadRegistryData.Enabled = true;
            }
            catch (Exception ex)
            {
                // Tabs built before the failure stay in place, so the view can show only some of
                // the keys.
                DRMessageBoxClass.Show("Error building Registry data List. Reason: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                drButtonClassReloadRegistryData.Enabled = true;
            }
        }


        /// <summary>
        /// Handler for: 'clicked'
        /// Event raised: When button is clicked
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void drButtonClassClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handler for: 'clicked'
        /// Event raised: When button is clicked
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void drButtonClassOpenRegistryKeyData_Click(object sender, EventArgs e)
        {
            try
            {

                // Opening the editor is a registry modification command, so the user must confirm
                // it first. Cancel aborts without opening anything.
                if (SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.RegistryDataModification, null) == DialogResult.Cancel)
                {
                    return;
                }

                String targetKeyPath = String.Empty;

                //The following is because Registry.LocalMachine.OpenSubKey(J, M) will throw an arg.exception should the node be check without the top HKEY_LOCAL_MACHINE parent node in the targetkey
                targetKeyPath          = (drTabControlClassDeviceOrDriverRegistryData.SelectedTab.Tag as RegistryKey).ToString();
                // For example, "HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Enum\X" becomes
                // "SYSTEM\CurrentControlSet\Enum\X". A path with no backslash gives IndexOf -1, so
                // Substring(0) keeps the whole string.
                targetKeyPath          = targetKeyPath.Substring(targetKeyPath.IndexOf("\\", StringComparison.InvariantCultureIgnoreCase) + 1);

                // The stripped path is opened under the local machine root, so the selected key
                // must be a path below HKEY_LOCAL_MACHINE for this to find it.
                RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(targetKeyPath);
            }
            catch (Exception ex)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Handler for: 'clicked'
        /// Event raised: When button is clicked
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void drButtonClassReloadRegistryData_Click(object sender, EventArgs e)
        {
            // Rebuilds the tabs but not the combo box, so a key added after Show appears as a tab
            // only. The tab selection handler is detached during the rebuild, so clearing and
            // re-adding pages does not trigger the sync and explorer loading for every page.
            lock (this)
            {
                drTabControlClassDeviceOrDriverRegistryData.SelectedIndexChanged -= new System.EventHandler(this.drTabControlClassDeviceOrDriverRegistryData_SelectedIndexChanged);
                BuildDeviceOrDriverRegistryDataList();
                drTabControlClassDeviceOrDriverRegistryData.SelectedIndexChanged += new System.EventHandler(this.drTabControlClassDeviceOrDriverRegistryData_SelectedIndexChanged);
            }
        }


        /// <summary>
        /// Handler for: 'key down'
        /// Event raised: When form has focus, and a key is pressed
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void DRDeviceOrDeviceClassRegistryInformationForm_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the same rebuild as the reload button, but leaves the tab selection handler
            // attached while it runs.
            switch (e.KeyCode)
            {
                case Keys.F5:
                {
                    BuildDeviceOrDriverRegistryDataList();
                    break;
                }
            }
        }

        /// <summary>
        /// Handler for: 'clicked'
        /// Event raised: When button is clicked
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void drButtonClassPrint_Click(object sender, EventArgs e)
        {
            // Kept outside the try block so the catch can close the working form if it was already
            // shown.
            DRDRWorkingForm drdrWorkingForm = null;

            try
            {
                string strSelectedWorkingSetData = String.Empty;
                string strTargetDeviceName       = String.Empty;

                // Without a device, the printed name comes from the extra data passed to the
                // constructor, as in the form title.
                if (dioDevice == null)
                {
                    strTargetDeviceName      = this.ExtraObjectData.ToString();
                }
                else if (!String.IsNullOrEmpty(dioDevice.DeviceFriendlyName))
                {
                    strTargetDeviceName      = dioDevice.DeviceName + " " + "[" + dioDevice.DeviceFriendlyName + "]";
                }
                else
                {
                    strTargetDeviceName      = dioDevice.DeviceName;
                }

                drdrWorkingForm              = new DRDRWorkingForm(drMainForm);
                // The working form is shown during text generation and passed by reference to the
                // generator. It is closed on both the success path and the error path.
                drdrWorkingForm.Show(this);
                string strGeneratedTitle     = "Detailed Registry Key Information on " + WindowsEnvironment.MachineName + " for " + strTargetDeviceName;
                // The header passed in adds the key path from the combo box below the title. Only
                // the selected tab's list view is printed.
                strSelectedWorkingSetData    = ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(drTabControlClassDeviceOrDriverRegistryData.SelectedTab.Controls[0] as DRListViewExClass, ref drdrWorkingForm, strGeneratedTitle + "\n" + "Registry Key Hive: " + drComboBoxClassSelectedRegistryKeys.Text);
                drdrWorkingForm.Close(true);
                PrintingOperations.PrintStringWithPhysicalPrinter(strGeneratedTitle, strSelectedWorkingSetData, String.Empty, false);
            }
            catch (Exception ex)
            {
                if (drdrWorkingForm != null)
                {
                    drdrWorkingForm.Close(true);
                }
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void drButtonClassExportKey_Click(object sender, EventArgs e)
        {
            try
            {
                // With no keys there are no tabs, so export is skipped. Otherwise the selected
                // tab's key is handed to the export routine.
                if (rkTargetKeys.Count >= 1)
                {
                    RegistryOperations.ExportDeviceObjectRegistryData(this, null, drTabControlClassDeviceOrDriverRegistryData.SelectedTab.Tag as RegistryKey);        
                }
            }
            catch(Exception ex)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Handler for: 'double click'
        /// Event raised: When listview item is double clicked
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void drListViewExClassItem_DoubleClick(object sender, EventArgs e)
        {
            // The sender is the list view that was double-clicked, created in Build.
            ListViewOperations.ListViewItemDblClickMessageBox(sender, this);
        }

        /// <summary>
        /// Handler for: 'selected index changed'
        /// Event raised: When combobox selected index has changed
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void drComboBoxClassSelectedRegistryKeys_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // TabPages[string] looks up a page by Name, and Build set each Name to the same
                // key path that the combo item shows. The extended view then opens a fresh
                // read-only key under the local machine root, using the path without its hive
                // part.
                drTabControlClassDeviceOrDriverRegistryData.SelectedTab = drTabControlClassDeviceOrDriverRegistryData.TabPages[drComboBoxClassSelectedRegistryKeys.Text];
                SetRegistryKeyDataViewProtectionAndModificationDate(Registry.LocalMachine.OpenSubKey(RegistryOperations.GetRegistryPathWithoutHKRootNode(drComboBoxClassSelectedRegistryKeys.Text), false));
            }
            catch (Exception ex)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Sets up the data in the protection view based on the supplied key
        /// </summary>
        /// <param name="rkKey"></param>
        private void SetRegistryKeyDataViewProtectionAndModificationDate(RegistryKey rkKey)
        {
            // Loads the key into the extended explorer control and updates the status strip. Every
            // error is caught here, so a selection change never raises an exception from this
            // method.
            try
            {
                Exception ex  = null;
                Exception ex2 = null;

                // Starts at tick 0. It is displayed only when the helper reports success, in which
                // case the helper has filled in the value.
                DateTime dtLastModified = new DateTime(0);

                drRegistryKeyExplorerClassDeviceRegistryKeyDetails.RegistryKeyRoot = rkKey;

                try
                {
                    if (RegistryOperations.GetRegistryKeyLastWriteDate(rkKey, ref dtLastModified, ref ex2))
                    {
                        drToolStripStatusLabelClassKeyLastModifiedInfo.ForeColor = Color.DarkBlue;
                        // A readable date is shown in dark blue. When no date is available, the
                        // label turns gray and shows "No Information available".
                        drToolStripStatusLabelClassKeyLastModifiedInfo.Text      = dtLastModified.ToString();
                    }
                    else
                    {
                        drToolStripStatusLabelClassKeyLastModifiedInfo.ForeColor = Color.DarkGray;
                        drToolStripStatusLabelClassKeyLastModifiedInfo.Text      = "No Information available";
                    }

                    // The protection check runs only on Vista or later. On older systems the label
                    // keeps its previous text, which is "N/A" from the designer until set.
                    if (WindowsEnvironment.IsWindowsVistaOrUpper)
                    {
                        if (SecurityOperations.IsRegistryKeyProtectedByWindows(rkKey, ref ex))
                        {
                            drToolStripStatusLabelClassIsKeyWRPProtectedInfo.ForeColor = Color.DarkGreen;
                            drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Text      = "Yes";
                        }
                        else
                        {
                            drToolStripStatusLabelClassIsKeyWRPProtectedInfo.ForeColor = Color.Red;
                            drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Text      = "No";
                        }
                    }
                }
                catch (Exception ex3)
                {
                    // An error is written into the protection label only while the status strip is
                    // visible.
                    if (drStatusStripClassSelectedKeyExtraInformation.Visible)
                    {
                        drToolStripStatusLabelClassIsKeyWRPProtectedInfo.ForeColor = Color.Red;
                        drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Text      = "Error: " + ex3.Message;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handler for: 'selected index changed'
        /// Event raised: When select index has changed
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void drTabControlClassDeviceOrDriverRegistryData_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo handler is detached while the combo index is changed in code.
                // Otherwise it would select the tab again and load the explorer view a second
                // time. Matching by index works because both lists follow the rkTargetKeys order.
                drComboBoxClassSelectedRegistryKeys.SelectedIndexChanged -= new System.EventHandler(this.drComboBoxClassSelectedRegistryKeys_SelectedIndexChanged);
                drComboBoxClassSelectedRegistryKeys.SelectedIndex         = drTabControlClassDeviceOrDriverRegistryData.SelectedIndex;
                // The tab's Text is the key path, so the extended view gets the same key as the
                // combo path would give.
                SetRegistryKeyDataViewProtectionAndModificationDate(Registry.LocalMachine.OpenSubKey(RegistryOperations.GetRegistryPathWithoutHKRootNode(drTabControlClassDeviceOrDriverRegistryData.SelectedTab.Text), false));
                drComboBoxClassSelectedRegistryKeys.SelectedIndexChanged += new System.EventHandler(this.drComboBoxClassSelectedRegistryKeys_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Handler for: 'click'
        /// Event raised: Menu item close clicked
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handler for: 'click'
        /// Event raised: Menu item button is clicked
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            ControlOperations.PinFormToParent(this, drMainForm, drToolStripMenuItemClassPinFormToParent);
        }

        /// <summary>
        /// Handles the 'click'
        /// Event raised: When the 'multiline' menu item is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drToolStripMenuItemClassMultilineTabs_Click(object sender, EventArgs e)
        {
            // Toggles the check mark and applies the resulting state to both tab controls, so they
            // always share one Multiline setting.
            drToolStripMenuItemClassMultilineTabs.Checked = !drToolStripMenuItemClassMultilineTabs.Checked;
            drTabControlClassDeviceOrDriverRegistryData.Multiline = drToolStripMenuItemClassMultilineTabs.Checked;
            drTabControlClassRegistryKeyNormalAndExtendedView.Multiline = drTabControlClassDeviceOrDriverRegistryData.Multiline;
        }

        /// <summary>
        /// Handle 'click' event from topmost button
        /// Event raised: When the 'view topmost button' is clicked
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event object arguments</param>
        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item is passed along so its state can be kept in step with the form's
            // topmost setting.
            ControlOperations.ToggleFormTopmost(this, topmostToolStripMenuItem);
        }

        /// <summary>
        /// Raised when the FormClosing event is raised
        /// </summary>
        /// <param name="sender">The sender object which raised the event</param>
        /// <param name="e">FormClosingEventArgs</param>
        private void DRDeviceHardwareObjectRegistryInformationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keys and the device icon are released at closing time, before the form is disposed.
            DisposeInternal();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container. The held keys are handled by
            // DisposeInternal at closing time.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRDeviceHardwareObjectRegistryInformationForm));
            this.drButtonClassClose = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassOpenRegistryKeyData = new DeviceRemover.Classes.DRButtonClass();
            this.imageListRegistryImages = new System.Windows.Forms.ImageList(this.components);
            this.drPictureBoxClassDeviceImage = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drTabControlClassDeviceOrDriverRegistryData = new DeviceRemover.Classes.DRTabControlClass();
            this.drLabelClassDeviceOrDriverInfo = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassRegistryKeyPath = new DeviceRemover.Classes.DRLabelClass();
            this.drButtonClassReloadRegistryData = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassPrint = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassExportKey = new DeviceRemover.Classes.DRButtonClass();
            this.drComboBoxClassSelectedRegistryKeys = new DeviceRemover.Classes.DRComboBoxClass();
            this.drStatusStripClassSelectedKeyExtraInformation = new DeviceRemover.Classes.DRStatusStripClass();
            this.drToolStripStatusLabelClassIsKeyWRPProtected = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassKeylastModified = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassKeyLastModifiedInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drTabControlClassRegistryKeyNormalAndExtendedView = new DeviceRemover.Classes.DRTabControlClass();
            this.drTabPageClassDeviceRegistryKey = new DeviceRemover.Classes.DRTabPageClass();
            this.drTabPageClassDeviceRegistryKeyExtendedDetails = new DeviceRemover.Classes.DRTabPageClass();
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails = new DeviceRemover.Classes.DRRegistryKeyExplorerClass();
            this.drMenuStripClassMainMenu = new DeviceRemover.Classes.DRMenuStripClass();
            this.drToolStripMenuItemClassFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassClose = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.topmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripSeparator1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassMultilineTabs = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassDeviceImage)).BeginInit();
            this.drStatusStripClassSelectedKeyExtraInformation.SuspendLayout();
            this.drTabControlClassRegistryKeyNormalAndExtendedView.SuspendLayout();
            this.drTabPageClassDeviceRegistryKey.SuspendLayout();
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.SuspendLayout();
            this.drMenuStripClassMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // drButtonClassClose
            // 
            this.drButtonClassClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassClose.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassClose.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassClose.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassClose.Location = new System.Drawing.Point(489, 360);
            this.drButtonClassClose.Name = "drButtonClassClose";
            this.drButtonClassClose.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassClose.TabIndex = 0;
            this.drButtonClassClose.TagEx = null;
            this.drButtonClassClose.Text = "&Close";
            this.drButtonClassClose.UseVisualStyleBackColor = true;
            this.drButtonClassClose.Click += new System.EventHandler(this.drButtonClassClose_Click);
            // 
            // drButtonClassOpenRegistryKeyData
            // 
            this.drButtonClassOpenRegistryKeyData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassOpenRegistryKeyData.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassOpenRegistryKeyData.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassOpenRegistryKeyData.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassOpenRegistryKeyData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassOpenRegistryKeyData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassOpenRegistryKeyData.Location = new System.Drawing.Point(375, 360);
            this.drButtonClassOpenRegistryKeyData.Name = "drButtonClassOpenRegistryKeyData";
            this.drButtonClassOpenRegistryKeyData.Size = new System.Drawing.Size(108, 23);
            this.drButtonClassOpenRegistryKeyData.TabIndex = 1;
            this.drButtonClassOpenRegistryKeyData.TagEx = null;
            this.drButtonClassOpenRegistryKeyData.Text = "Open Key ...";
            this.drButtonClassOpenRegistryKeyData.UseVisualStyleBackColor = true;
            this.drButtonClassOpenRegistryKeyData.Click += new System.EventHandler(this.drButtonClassOpenRegistryKeyData_Click);
            // 
            // imageListRegistryImages
            // 
            this.imageListRegistryImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListRegistryImages.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListRegistryImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // drPictureBoxClassDeviceImage
            // 
            this.drPictureBoxClassDeviceImage.Location = new System.Drawing.Point(12, 35);
            this.drPictureBoxClassDeviceImage.Name = "drPictureBoxClassDeviceImage";
            this.drPictureBoxClassDeviceImage.Size = new System.Drawing.Size(40, 40);
            this.drPictureBoxClassDeviceImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.drPictureBoxClassDeviceImage.TabIndex = 3;
            this.drPictureBoxClassDeviceImage.TabStop = false;
            this.drPictureBoxClassDeviceImage.TagEx = null;
            // 
            // drTabControlClassDeviceOrDriverRegistryData
            // 
            this.drTabControlClassDeviceOrDriverRegistryData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassDeviceOrDriverRegistryData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassDeviceOrDriverRegistryData.ImageList = this.imageListRegistryImages;
            this.drTabControlClassDeviceOrDriverRegistryData.Location = new System.Drawing.Point(3, 3);
            this.drTabControlClassDeviceOrDriverRegistryData.Name = "drTabControlClassDeviceOrDriverRegistryData";
            this.drTabControlClassDeviceOrDriverRegistryData.SelectedIndex = 0;
            this.drTabControlClassDeviceOrDriverRegistryData.ShowToolTips = true;
            this.drTabControlClassDeviceOrDriverRegistryData.Size = new System.Drawing.Size(535, 215);
            this.drTabControlClassDeviceOrDriverRegistryData.TabIndex = 2;
            this.drTabControlClassDeviceOrDriverRegistryData.TagEx = null;
            this.drTabControlClassDeviceOrDriverRegistryData.SelectedIndexChanged += new System.EventHandler(this.drTabControlClassDeviceOrDriverRegistryData_SelectedIndexChanged);
            // 
            // drLabelClassDeviceOrDriverInfo
            // 
            this.drLabelClassDeviceOrDriverInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.drLabelClassDeviceOrDriverInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.drLabelClassDeviceOrDriverInfo.Location = new System.Drawing.Point(58, 35);
            this.drLabelClassDeviceOrDriverInfo.Name = "drLabelClassDeviceOrDriverInfo";
            this.drLabelClassDeviceOrDriverInfo.Size = new System.Drawing.Size(499, 40);
            this.drLabelClassDeviceOrDriverInfo.TabIndex = 4;
            this.drLabelClassDeviceOrDriverInfo.TagEx = null;
            this.drLabelClassDeviceOrDriverInfo.Text = "-";
            this.drLabelClassDeviceOrDriverInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // drLabelClassRegistryKeyPath
            // 
            this.drLabelClassRegistryKeyPath.AutoSize = true;
            this.drLabelClassRegistryKeyPath.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.drLabelClassRegistryKeyPath.Location = new System.Drawing.Point(12, 81);
            this.drLabelClassRegistryKeyPath.Name = "drLabelClassRegistryKeyPath";
            this.drLabelClassRegistryKeyPath.Size = new System.Drawing.Size(132, 14);
            this.drLabelClassRegistryKeyPath.TabIndex = 5;
            this.drLabelClassRegistryKeyPath.TagEx = null;
            this.drLabelClassRegistryKeyPath.Text = "Registry Hive Key Path:";
            // 
            // drButtonClassReloadRegistryData
            // 
            this.drButtonClassReloadRegistryData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassReloadRegistryData.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassReloadRegistryData.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassReloadRegistryData.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassReloadRegistryData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassReloadRegistryData.Image = global::DeviceRemover.Properties.Resources.DRRefreshList;
            this.drButtonClassReloadRegistryData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassReloadRegistryData.Location = new System.Drawing.Point(12, 360);
            this.drButtonClassReloadRegistryData.Name = "drButtonClassReloadRegistryData";
            this.drButtonClassReloadRegistryData.Size = new System.Drawing.Size(116, 23);
            this.drButtonClassReloadRegistryData.TabIndex = 7;
            this.drButtonClassReloadRegistryData.TagEx = null;
            this.drButtonClassReloadRegistryData.Text = "&Reload Data";
            this.drButtonClassReloadRegistryData.UseVisualStyleBackColor = true;
            this.drButtonClassReloadRegistryData.Click += new System.EventHandler(this.drButtonClassReloadRegistryData_Click);
            // 
            // drButtonClassPrint
            // 
            this.drButtonClassPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassPrint.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassPrint.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassPrint.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassPrint.Image = global::DeviceRemover.Properties.Resources.DRPrint;
            this.drButtonClassPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassPrint.Location = new System.Drawing.Point(134, 360);
            this.drButtonClassPrint.Name = "drButtonClassPrint";
            this.drButtonClassPrint.Size = new System.Drawing.Size(93, 23);
            this.drButtonClassPrint.TabIndex = 1;
            this.drButtonClassPrint.TagEx = null;
            this.drButtonClassPrint.Text = "&Print ...";
            this.drButtonClassPrint.UseVisualStyleBackColor = true;
            this.drButtonClassPrint.Click += new System.EventHandler(this.drButtonClassPrint_Click);
            // 
            // drButtonClassExportKey
            // 
            this.drButtonClassExportKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassExportKey.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassExportKey.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassExportKey.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassExportKey.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassExportKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassExportKey.Location = new System.Drawing.Point(233, 360);
            this.drButtonClassExportKey.Name = "drButtonClassExportKey";
            this.drButtonClassExportKey.Size = new System.Drawing.Size(93, 23);
            this.drButtonClassExportKey.TabIndex = 8;
            this.drButtonClassExportKey.TagEx = null;
            this.drButtonClassExportKey.Text = "&Export ...";
            this.drButtonClassExportKey.UseVisualStyleBackColor = true;
            this.drButtonClassExportKey.Click += new System.EventHandler(this.drButtonClassExportKey_Click);
            // 
            // drComboBoxClassSelectedRegistryKeys
            // 
            this.drComboBoxClassSelectedRegistryKeys.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.drComboBoxClassSelectedRegistryKeys.BackColor = System.Drawing.SystemColors.Control;
            this.drComboBoxClassSelectedRegistryKeys.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drComboBoxClassSelectedRegistryKeys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drComboBoxClassSelectedRegistryKeys.FormattingEnabled = true;
            this.drComboBoxClassSelectedRegistryKeys.Location = new System.Drawing.Point(150, 78);
            this.drComboBoxClassSelectedRegistryKeys.Name = "drComboBoxClassSelectedRegistryKeys";
            this.drComboBoxClassSelectedRegistryKeys.Size = new System.Drawing.Size(407, 22);
            this.drComboBoxClassSelectedRegistryKeys.TabIndex = 9;
            this.drComboBoxClassSelectedRegistryKeys.TagEx = null;
            this.drComboBoxClassSelectedRegistryKeys.SelectedIndexChanged += new System.EventHandler(this.drComboBoxClassSelectedRegistryKeys_SelectedIndexChanged);
            // 
            // drStatusStripClassSelectedKeyExtraInformation
            // 
            this.drStatusStripClassSelectedKeyExtraInformation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripStatusLabelClassIsKeyWRPProtected,
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo,
            this.drToolStripStatusLabelClassKeylastModified,
            this.drToolStripStatusLabelClassKeyLastModifiedInfo});
            this.drStatusStripClassSelectedKeyExtraInformation.Location = new System.Drawing.Point(0, 394);
            this.drStatusStripClassSelectedKeyExtraInformation.Name = "drStatusStripClassSelectedKeyExtraInformation";
            this.drStatusStripClassSelectedKeyExtraInformation.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drStatusStripClassSelectedKeyExtraInformation.ShowItemToolTips = true;
            this.drStatusStripClassSelectedKeyExtraInformation.Size = new System.Drawing.Size(576, 22);
            this.drStatusStripClassSelectedKeyExtraInformation.TabIndex = 10;
            this.drStatusStripClassSelectedKeyExtraInformation.TagEx = null;
            // 
            // drToolStripStatusLabelClassIsKeyWRPProtected
            // 
            this.drToolStripStatusLabelClassIsKeyWRPProtected.Name = "drToolStripStatusLabelClassIsKeyWRPProtected";
            this.drToolStripStatusLabelClassIsKeyWRPProtected.Size = new System.Drawing.Size(117, 17);
            this.drToolStripStatusLabelClassIsKeyWRPProtected.TagEx = null;
            this.drToolStripStatusLabelClassIsKeyWRPProtected.Text = "Is Key WRP protected:";
            // 
            // drToolStripStatusLabelClassIsKeyWRPProtectedInfo
            // 
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.ForeColor = System.Drawing.Color.Gray;
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Name = "drToolStripStatusLabelClassIsKeyWRPProtectedInfo";
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Size = new System.Drawing.Size(29, 17);
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.TagEx = null;
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Text = "N/A";
            // 
            // drToolStripStatusLabelClassKeylastModified
            // 
            this.drToolStripStatusLabelClassKeylastModified.Name = "drToolStripStatusLabelClassKeylastModified";
            this.drToolStripStatusLabelClassKeylastModified.Size = new System.Drawing.Size(92, 17);
            this.drToolStripStatusLabelClassKeylastModified.TagEx = null;
            this.drToolStripStatusLabelClassKeylastModified.Text = "Key last modified:";
            // 
            // drToolStripStatusLabelClassKeyLastModifiedInfo
            // 
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.ForeColor = System.Drawing.Color.Gray;
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.Name = "drToolStripStatusLabelClassKeyLastModifiedInfo";
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.Size = new System.Drawing.Size(29, 17);
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.TagEx = null;
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.Text = "N/A";
            // 
            // drTabControlClassRegistryKeyNormalAndExtendedView
            // 
            this.drTabControlClassRegistryKeyNormalAndExtendedView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.drTabControlClassRegistryKeyNormalAndExtendedView.Controls.Add(this.drTabPageClassDeviceRegistryKey);
            this.drTabControlClassRegistryKeyNormalAndExtendedView.Controls.Add(this.drTabPageClassDeviceRegistryKeyExtendedDetails);
            this.drTabControlClassRegistryKeyNormalAndExtendedView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassRegistryKeyNormalAndExtendedView.HotTrack = true;
            this.drTabControlClassRegistryKeyNormalAndExtendedView.ImageList = this.imageListRegistryImages;
            this.drTabControlClassRegistryKeyNormalAndExtendedView.Location = new System.Drawing.Point(15, 106);
            this.drTabControlClassRegistryKeyNormalAndExtendedView.Name = "drTabControlClassRegistryKeyNormalAndExtendedView";
            this.drTabControlClassRegistryKeyNormalAndExtendedView.SelectedIndex = 0;
            this.drTabControlClassRegistryKeyNormalAndExtendedView.ShowToolTips = true;
            this.drTabControlClassRegistryKeyNormalAndExtendedView.Size = new System.Drawing.Size(549, 248);
            this.drTabControlClassRegistryKeyNormalAndExtendedView.TabIndex = 11;
            this.drTabControlClassRegistryKeyNormalAndExtendedView.TagEx = null;
            // 
            // drTabPageClassDeviceRegistryKey
            // 
            this.drTabPageClassDeviceRegistryKey.Controls.Add(this.drTabControlClassDeviceOrDriverRegistryData);
            this.drTabPageClassDeviceRegistryKey.ImageIndex = 0;
            this.drTabPageClassDeviceRegistryKey.Location = new System.Drawing.Point(4, 23);
            this.drTabPageClassDeviceRegistryKey.Name = "drTabPageClassDeviceRegistryKey";
            this.drTabPageClassDeviceRegistryKey.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageClassDeviceRegistryKey.Size = new System.Drawing.Size(541, 221);
            this.drTabPageClassDeviceRegistryKey.TabIndex = 0;
            this.drTabPageClassDeviceRegistryKey.TagEx = null;
            this.drTabPageClassDeviceRegistryKey.Text = "Device Registry Details";
            this.drTabPageClassDeviceRegistryKey.UseVisualStyleBackColor = true;
            // 
            // drTabPageClassDeviceRegistryKeyExtendedDetails
            // 
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.Controls.Add(this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails);
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.ImageIndex = 1;
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.Location = new System.Drawing.Point(4, 23);
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.Name = "drTabPageClassDeviceRegistryKeyExtendedDetails";
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.Size = new System.Drawing.Size(541, 221);
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.TabIndex = 1;
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.TagEx = null;
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.Text = "Device Registry Extended Details";
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.UseVisualStyleBackColor = true;
            // 
            // drRegistryKeyExplorerClassDeviceRegistryKeyDetails
            // 
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails.ControlToSetFocusAfterSelection = null;
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails.Gridlines = true;
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails.Location = new System.Drawing.Point(3, 3);
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails.Name = "drRegistryKeyExplorerClassDeviceRegistryKeyDetails";
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails.RegistryKeyRoot = null;
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails.Size = new System.Drawing.Size(535, 215);
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails.TabIndex = 0;
            this.drRegistryKeyExplorerClassDeviceRegistryKeyDetails.TagEx = null;
            // 
            // drMenuStripClassMainMenu
            // 
            this.drMenuStripClassMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile,
            this.drToolStripMenuItemClassView});
            this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(576, 24);
            this.drMenuStripClassMainMenu.TabIndex = 12;
            this.drMenuStripClassMainMenu.TagEx = null;
            // 
            // drToolStripMenuItemClassFile
            // 
            this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassClose});
            this.drToolStripMenuItemClassFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassFile.TagEx = null;
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassClose
            // 
            this.drToolStripMenuItemClassClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassClose.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassClose.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassClose.Name = "drToolStripMenuItemClassClose";
            this.drToolStripMenuItemClassClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(142, 22);
            this.drToolStripMenuItemClassClose.TagEx = null;
            this.drToolStripMenuItemClassClose.Text = "&Close";
            this.drToolStripMenuItemClassClose.Click += new System.EventHandler(this.drToolStripMenuItemClassClose_Click);
            // 
            // drToolStripMenuItemClassView
            // 
            this.drToolStripMenuItemClassView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent,
            this.toolStripSeparator1,
            this.drToolStripMenuItemClassMultilineTabs});
            this.drToolStripMenuItemClassView.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassView.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassView.Name = "drToolStripMenuItemClassView";
            this.drToolStripMenuItemClassView.Size = new System.Drawing.Size(41, 20);
            this.drToolStripMenuItemClassView.TagEx = null;
            this.drToolStripMenuItemClassView.Text = "&View";
            // 
            // topmostToolStripMenuItem
            // 
            this.topmostToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
            this.topmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.topmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.topmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
            this.topmostToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.topmostToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.topmostToolStripMenuItem.TagEx = null;
            this.topmostToolStripMenuItem.Text = "&Topmost";
            this.topmostToolStripMenuItem.Click += new System.EventHandler(this.topmostToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = global::DeviceRemover.Properties.Resources.DRPinToParent;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
            this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(178, 22);
            this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
            this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
            this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(175, 6);
            this.toolStripSeparator1.TagEx = null;
            // 
            // drToolStripMenuItemClassMultilineTabs
            // 
            this.drToolStripMenuItemClassMultilineTabs.Image = global::DeviceRemover.Properties.Resources.DRTabControl;
            this.drToolStripMenuItemClassMultilineTabs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drToolStripMenuItemClassMultilineTabs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.drToolStripMenuItemClassMultilineTabs.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassMultilineTabs.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassMultilineTabs.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassMultilineTabs.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassMultilineTabs.Name = "drToolStripMenuItemClassMultilineTabs";
            this.drToolStripMenuItemClassMultilineTabs.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.drToolStripMenuItemClassMultilineTabs.Size = new System.Drawing.Size(178, 22);
            this.drToolStripMenuItemClassMultilineTabs.TagEx = null;
            this.drToolStripMenuItemClassMultilineTabs.Text = "&Multiline Tabs";
            this.drToolStripMenuItemClassMultilineTabs.Click += new System.EventHandler(this.drToolStripMenuItemClassMultilineTabs_Click);
            // 
            // DRDeviceHardwareObjectRegistryInformationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassClose;
            this.ClientSize = new System.Drawing.Size(576, 416);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.Controls.Add(this.drTabControlClassRegistryKeyNormalAndExtendedView);
            this.Controls.Add(this.drStatusStripClassSelectedKeyExtraInformation);
            this.Controls.Add(this.drButtonClassPrint);
            this.Controls.Add(this.drComboBoxClassSelectedRegistryKeys);
            this.Controls.Add(this.drLabelClassRegistryKeyPath);
            this.Controls.Add(this.drButtonClassExportKey);
            this.Controls.Add(this.drButtonClassReloadRegistryData);
            this.Controls.Add(this.drButtonClassClose);
            this.Controls.Add(this.drLabelClassDeviceOrDriverInfo);
            this.Controls.Add(this.drButtonClassOpenRegistryKeyData);
            this.Controls.Add(this.drPictureBoxClassDeviceImage);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DRDeviceHardwareObjectRegistryInformationForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "-";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRDeviceHardwareObjectRegistryInformationForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DRDeviceOrDeviceClassRegistryInformationForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassDeviceImage)).EndInit();
            this.drStatusStripClassSelectedKeyExtraInformation.ResumeLayout(false);
            this.drStatusStripClassSelectedKeyExtraInformation.PerformLayout();
            this.drTabControlClassRegistryKeyNormalAndExtendedView.ResumeLayout(false);
            this.drTabPageClassDeviceRegistryKey.ResumeLayout(false);
            this.drTabPageClassDeviceRegistryKeyExtendedDetails.ResumeLayout(false);
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private DeviceRemover.Classes.DRButtonClass drButtonClassClose;
        private DeviceRemover.Classes.DRButtonClass drButtonClassOpenRegistryKeyData;
        /// <summary>
        /// Holds one page per key, built by BuildDeviceOrDriverRegistryDataList. Each page's Tag is
        /// its RegistryKey, and its Name and Text are the key path.
        /// </summary>
        private DeviceRemover.Classes.DRTabControlClass drTabControlClassDeviceOrDriverRegistryData;
        /// <summary>
        /// Shared by both tab controls. Per-key tabs use index 0, the outer tabs use the last image
        /// added during setup, and AddTabPage appends further images.
        /// </summary>
        private System.Windows.Forms.ImageList imageListRegistryImages;
        private DeviceRemover.Classes.DRPictureBoxClass drPictureBoxClassDeviceImage;
        private DeviceRemover.Classes.DRLabelClass drLabelClassDeviceOrDriverInfo;
        private DeviceRemover.Classes.DRLabelClass drLabelClassRegistryKeyPath;
        private DeviceRemover.Classes.DRButtonClass drButtonClassReloadRegistryData;
        private DeviceRemover.Classes.DRButtonClass drButtonClassPrint;
        private DeviceRemover.Classes.DRButtonClass drButtonClassExportKey;
        /// <summary>
        /// Lists the same key paths as the tab pages, in the same order, and is kept on the same
        /// index as the tab control by the two selection handlers.
        /// </summary>
        private DeviceRemover.Classes.DRComboBoxClass drComboBoxClassSelectedRegistryKeys;
        private DeviceRemover.Classes.DRStatusStripClass drStatusStripClassSelectedKeyExtraInformation;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassIsKeyWRPProtected;
        /// <summary>
        /// Shows "Yes", "No" or an error message for the selected key, or "N/A" until a key has
        /// been checked.
        /// </summary>
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassIsKeyWRPProtectedInfo;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassKeylastModified;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassKeyLastModifiedInfo;
        private DeviceRemover.Classes.DRTabControlClass drTabControlClassRegistryKeyNormalAndExtendedView;
        private DeviceRemover.Classes.DRTabPageClass drTabPageClassDeviceRegistryKey;
        private DeviceRemover.Classes.DRTabPageClass drTabPageClassDeviceRegistryKeyExtendedDetails;
        /// <summary>
        /// Its RegistryKeyRoot is replaced each time a key is selected in the combo box or the tab
        /// control.
        /// </summary>
        private DeviceRemover.Classes.DRRegistryKeyExplorerClass drRegistryKeyExplorerClassDeviceRegistryKeyDetails;
        private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassMainMenu;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassClose;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassView;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DeviceRemover.Classes.DRToolStripSeparatorClass toolStripSeparator1;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassMultilineTabs;
        private DeviceRemover.Classes.DRToolStripMenuItemClass topmostToolStripMenuItem;
    }
}
