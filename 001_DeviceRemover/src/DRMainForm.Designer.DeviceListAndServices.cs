/*
 * Builds three parts of the main form's device and service UI: the column layout and event wiring
 * of the device list, the Drivers and Services tab with its checkable service list, context menu
 * and three-page details pane, and the Memory Loaded Drivers tab with its module list and menu.
 * Control flows out of here only through the event subscriptions, which route clicks, key presses,
 * hover, selection and drawing to handler methods elsewhere in the form. Twelve top-level service
 * menu items share ServiceCommand_Click, while the checked-items submenu shares
 * MultipleServicesOperation_Click and names each operation in its Tag string. Every control is
 * dereferenced here, so all of them must already be constructed before this runs.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
using SystemAndDevicesExtendedCustomRegistry;
using DeviceRemover.Classes;
using DeviceRemover.Methods;
using DeviceRemover.Methods.ServiceControl;
using DeviceRemover.Properties;
using DeviceRemover.ClassesWIN32API;
using DeviceRemover.SetupAPIImportedMethods;
using DeviceRemover.DrWMIHelper;

namespace DeviceRemover
{
    /// <summary>
    /// Device Remover Main Form Class
    /// </summary>
    internal partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Only assigns properties, fills child collections and attaches handlers; it creates no
        /// controls. Each field it touches must already hold an instance, or the first access
        /// throws NullReferenceException. Handlers are attached with +=, so running this a second
        /// time would attach each one again, and every event would then run its handler twice.
        /// </summary>
        private void InitializeDeviceListAndServices() {
            // False selects the newer ListView state-image handling rather than the older
            // compatible behaviour; check boxes and state images follow that newer model.
            this.drListViewDRAvailableDevicesList.UseCompatibleStateImageBehavior = false;
            // Column headers and subitems are shown only in Details view, so the header texts and
            // widths set below take effect only while the list stays in this view.
            this.drListViewDRAvailableDevicesList.View = System.Windows.Forms.View.Details;
            // ListView raises DrawColumnHeader and DrawSubItem only while its OwnerDraw property
            // is true; a handler must then paint the part itself or set DrawDefault, otherwise the
            // header or cell stays blank.
            this.drListViewDRAvailableDevicesList.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.listViewDRAvailableDevices_DrawColumnHeader);
            // ItemChecked fires after an item's check state has changed, both for user clicks and
            // for changes made from code, so checking or unchecking items in a loop runs the
            // handler once for each item.
            this.drListViewDRAvailableDevicesList.ItemChecked += new ItemCheckedEventHandler(this.listViewDRAvailableDevices_ItemChecked);
            // ItemMouseHover fires when the pointer rests over an item; it is paired with the
            // MouseLeave subscription further down, which fires when the pointer leaves the whole
            // list.
            this.drListViewDRAvailableDevicesList.ItemMouseHover += new ListViewItemMouseHoverEventHandler(this.listViewDRAvailableDevices_ItemMouseHover);
            // ItemSelectionChanged fires once for each item whose selection changes. Moving the
            // selection from item A to item B therefore raises it twice: first with IsSelected
            // false for A, then with IsSelected true for B.
            this.drListViewDRAvailableDevicesList.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.listViewDRAvailableDevices_ItemSelectionChanged);
            // KeyDown arrives before the list applies its own key handling, so the handler can set
            // e.Handled to keep the list's default action for that key from running.
            this.drListViewDRAvailableDevicesList.KeyDown += new KeyEventHandler(this.listViewDRAvailableDevices_KeyDown);
            // DrawSubItem supplies the column through e.ColumnIndex and the row through
            // e.ItemIndex, so one handler paints every cell of every column.
            this.drListViewDRAvailableDevicesList.DrawSubItem += new DrawListViewSubItemEventHandler(this.listViewDRAvailableDevices_DrawSubItem);
            this.drListViewDRAvailableDevicesList.MouseLeave += new EventHandler(this.listViewDRAvailableDevices_MouseLeave);
            // Header texts and pixel widths for the device columns. Widths are starting values;
            // the user can drag a column to change its width at run time.
            this.columnHeaderDeviceName.Text = "Device Name";
            this.columnHeaderDeviceName.Width = 179;
            this.columnHeaderDeviceFriendlyName.Text = "Device Friendly Name";
            this.columnHeaderDeviceFriendlyName.Width = 152;
            this.columnHeaderDeviceClass.Text = "Device Class";
            this.columnHeaderDeviceClass.Width = 157;
            // The ampersand is part of the header string that the list shows.
            this.columnHeaderDeviceClassPnPEnumeratorName.Text = "Device Class Plug&Play Enumerator Name";
            this.columnHeaderDeviceClassPnPEnumeratorName.Width = 82;
            this.columnHeaderDeviceClassGUID.Text = "Device Class GUID";
            this.columnHeaderDeviceClassGUID.Width = 82;
            this.columnHeaderDeviceEnumeratorName.Text = "Device Enumerator Type";
            this.columnHeaderDeviceEnumeratorName.Width = 137;
            this.columnHeaderDevicePDOName.Text = "Device PDO Name";
            this.columnHeaderDevicePDOName.Width = 114;
            // The instance id column is wider than the 82-pixel default that most of the columns
            // below use.
            this.columnHeaderDeviceInstanceId.Text = "Device Instance Id";
            this.columnHeaderDeviceInstanceId.Width = 134;
            this.columnHeaderDeviceHardwareID.Text = "Device Hardware ID";
            this.columnHeaderDeviceHardwareID.Width = 82;
            this.columnHeaderDeviceHardwareIDs.Text = "Device Hardware IDs";
            this.columnHeaderDeviceHardwareIDs.Width = 82;
            this.columnHeaderDeviceCompatibleIDs.Text = "Device Compatible IDs";
            this.columnHeaderDeviceCompatibleIDs.Width = 82;
            this.columnHeaderDeviceUpperFilters.Text = "Device Upper Filters";
            this.columnHeaderDeviceUpperFilters.Width = 82;
            this.columnHeaderDeviceLowerFilters.Text = "Device Lower Filters";
            this.columnHeaderDeviceLowerFilters.Width = 82;
            this.columnHeaderDeviceConfigurationFlags.Text = "Device Configuration Flags";
            this.columnHeaderDeviceConfigurationFlags.Width = 82;
            this.columnHeaderDeviceCapabilities.Text = "Device Capabilities";
            this.columnHeaderDeviceCapabilities.Width = 82;
            this.columnHeaderDeviceCharacteristics.Text = "Device Characteristics";
            this.columnHeaderDeviceCharacteristics.Width = 82;
            this.columnHeaderDeviceRegistryKey.Text = "Device Registry Key";
            this.columnHeaderDeviceRegistryKey.Width = 82;
            this.columnHeaderDeviceAddress.Text = "Device Address";
            this.columnHeaderDeviceAddress.Width = 82;
            this.columnHeaderDeviceHardwareLocation.Text = "Device Hardware Location";
            this.columnHeaderDeviceHardwareLocation.Width = 82;
            // Only the header text is set for the manufacturer column.
            this.columnHeaderDeviceManufacturer.Text = "Device Manufacturer";
            this.columnHeaderDeviceINFFile.Text = "Device INF File";
            this.columnHeaderDeviceINFFile.Width = 82;
            this.columnHeaderDeviceINFFileClassName.Text = "Device INF FIle Class Name";
            this.columnHeaderDeviceINFFileClassName.Width = 82;
            this.columnHeaderDeviceINFFileClassGuid.Text = "Device INF FIle Class Guid";
            this.columnHeaderDeviceINFFileClassGuid.Width = 82;
            this.columnHeaderDeviceHardwareProfile.Text = "Device Current Hardware Profile";
            this.columnHeaderDeviceHardwareProfile.Width = 82;
            this.columnHeaderDeviceNodeStatus.Text = "Device Node Status";
            this.columnHeaderDeviceNodeStatus.Width = 82;
            this.columnHeaderDeviceProblemStatus.Text = "Device Problem Status";
            this.columnHeaderDeviceProblemStatus.Width = 82;
            this.columnHeaderDeviceProblemNumber.Text = "Device Problem Number";
            this.columnHeaderDeviceProblemNumber.Width = 82;
            this.columnHeaderDeviceStatus.Text = "Device Status";
            this.columnHeaderDeviceStatus.Width = 79;
            this.columnHeaderDeviceInstallState.Text = "Device Install State";
            this.columnHeaderDeviceInstallState.Width = 82;
            this.columnHeaderDeviceRemovalPolicy.Text = "Device Removal Policy";
            this.columnHeaderDeviceRemovalPolicy.Width = 82;
            this.columnHeaderDeviceRemovalPolicyHWDefault.Text = "Device Removal Policy HW Default";
            this.columnHeaderDeviceRemovalPolicyHWDefault.Width = 82;
            this.columnHeaderDeviceRemovalPolicyOverride.Text = "Device Removal Policy Override";
            // At 165 pixels, the removal policy override column is the widest of the removal
            // policy columns, against 82 for the other two.
            this.columnHeaderDeviceRemovalPolicyOverride.Width = 165;
            this.columnHeaderDeviceBusTypeGuid.Text = "Device Bus Type Guid";
            this.columnHeaderDeviceBusTypeGuid.Width = 119;
            // Puts the property grid inside the device properties group box, so the group box is
            // the grid's parent and lays it out.
            this.drGroupBoxClassSystemDevicesListProperties.Controls.Add(this.drPropertyGridClassSystemDevicesListPropertiesList);
            this.drGroupBoxClassSystemDevicesListProperties.Cursor = System.Windows.Forms.Cursors.Default;
            // With Dock set to Fill, layout decides the group box's position and size, so the
            // Location and Size that follow hold only until the parent first lays out its
            // children.
            this.drGroupBoxClassSystemDevicesListProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSystemDevicesListProperties.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSystemDevicesListProperties.Name = "drGroupBoxClassSystemDevicesListProperties";
            // The numbers agree with the grid inside: it sits at (3,16) with size 317×208, which
            // leaves 3 pixels on the left and right (3+317+3 = 323) and 3 pixels below (16+208+3 =
            // 227); the extra 16 at the top makes room for the group box caption.
            this.drGroupBoxClassSystemDevicesListProperties.Size = new System.Drawing.Size(323, 227);
            this.drGroupBoxClassSystemDevicesListProperties.TabIndex = 0;
            // TabStop false keeps keyboard focus from stopping on the group box itself; focus goes
            // on to the grid inside.
            this.drGroupBoxClassSystemDevicesListProperties.TabStop = false;
            this.drGroupBoxClassSystemDevicesListProperties.TagEx = null;
            this.drGroupBoxClassSystemDevicesListProperties.Text = "Selected Devices Properties:";
            // The hand cursor shows whenever the pointer is over the grid, including its property
            // rows.
            this.drPropertyGridClassSystemDevicesListPropertiesList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassSystemDevicesListPropertiesList.Dock = System.Windows.Forms.DockStyle.Fill;
            // Arial at 8.25 points, regular style, measured in points; the last argument is the
            // GDI character set, where 0 means the ANSI character set.
            this.drPropertyGridClassSystemDevicesListPropertiesList.Font = new Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.drPropertyGridClassSystemDevicesListPropertiesList.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassSystemDevicesListPropertiesList.Name = "drPropertyGridClassSystemDevicesListPropertiesList";
            this.drPropertyGridClassSystemDevicesListPropertiesList.RestoreLastSelectedProperty = true;
            // The grid starts empty and shows nothing until code assigns SelectedObject.
            this.drPropertyGridClassSystemDevicesListPropertiesList.SelectedObject = null;
            this.drPropertyGridClassSystemDevicesListPropertiesList.Size = new System.Drawing.Size(317, 208);
            this.drPropertyGridClassSystemDevicesListPropertiesList.TabIndex = 0;
            this.drPropertyGridClassSystemDevicesListPropertiesList.TagEx = null;
            // The Drivers and Services page holds a single split container, with the service list
            // on one side and its properties on the other.
            this.tabPageDriversAndServices.Controls.Add(this.drSplitContainerClassServicesAndDriversListAndProperties);
            // ImageIndex points into the ImageList of the tab control that hosts this page, so
            // index 2 picks that list's third image.
            this.tabPageDriversAndServices.ImageIndex = 2;
            this.tabPageDriversAndServices.Location = new System.Drawing.Point(4, 23);
            this.tabPageDriversAndServices.Name = "tabPageDriversAndServices";
            this.tabPageDriversAndServices.Padding = new System.Windows.Forms.Padding(3);
            // Padding of 3 around the 879×235 page leaves 873×229 for the split container placed
            // at (3,3): 879−3−3 = 873 and 235−3−3 = 229.
            this.tabPageDriversAndServices.Size = new System.Drawing.Size(879, 235);
            this.tabPageDriversAndServices.TabIndex = 2;
            this.tabPageDriversAndServices.TagEx = null;
            this.tabPageDriversAndServices.Text = "Drivers and Services";
            this.tabPageDriversAndServices.UseVisualStyleBackColor = true;
            // The FixedSingle border takes one pixel on each side, so each panel is slightly
            // narrower than the splitter distance set below.
            this.drSplitContainerClassServicesAndDriversListAndProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // The VSplit cursor is inherited by child controls that set no cursor of their own;
            // the list's group box sets Hand, which replaces it over that area.
            this.drSplitContainerClassServicesAndDriversListAndProperties.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.drSplitContainerClassServicesAndDriversListAndProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassServicesAndDriversListAndProperties.Location = new System.Drawing.Point(3, 3);
            this.drSplitContainerClassServicesAndDriversListAndProperties.Name = "drSplitContainerClassServicesAndDriversListAndProperties";
            // 
            // drSplitContainerClassServicesAndDriversListAndProperties.Panel1
            // 
            this.drSplitContainerClassServicesAndDriversListAndProperties.Panel1.Controls.Add(this.drGroupBoxClassSystemDriversAndServices);
            // 
            // drSplitContainerClassServicesAndDriversListAndProperties.Panel2
            // 
            this.drSplitContainerClassServicesAndDriversListAndProperties.Panel2.Controls.Add(this.drGroupBoxClassServerAndDriverProperties);
            // Widths add up: the 544 splitter distance, the splitter's default width of 4, the
            // 323-pixel right group box and 2 pixels of border give 873. The left group box is 542
            // rather than 544 because of the same border.
            this.drSplitContainerClassServicesAndDriversListAndProperties.Size = new System.Drawing.Size(873, 229);
            // SplitterDistance is the width of Panel1 in pixels, so the service list starts with
            // about five eighths of the page and the properties pane with the rest.
            this.drSplitContainerClassServicesAndDriversListAndProperties.SplitterDistance = 544;
            this.drSplitContainerClassServicesAndDriversListAndProperties.TabIndex = 1;
            this.drSplitContainerClassServicesAndDriversListAndProperties.TagEx = null;
            // The services list is the group box's only child and fills it through Dock.Fill.
            this.drGroupBoxClassSystemDriversAndServices.Controls.Add(this.drListViewExClassDriversAndServices);
            this.drGroupBoxClassSystemDriversAndServices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassSystemDriversAndServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSystemDriversAndServices.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSystemDriversAndServices.Name = "drGroupBoxClassSystemDriversAndServices";
            // 542×227 matches the list inside, which sits at (3,16) with size 536×208: 3+536+3 =
            // 542 and 16+208+3 = 227.
            this.drGroupBoxClassSystemDriversAndServices.Size = new System.Drawing.Size(542, 227);
            this.drGroupBoxClassSystemDriversAndServices.TabIndex = 0;
            this.drGroupBoxClassSystemDriversAndServices.TabStop = false;
            this.drGroupBoxClassSystemDriversAndServices.TagEx = null;
            this.drGroupBoxClassSystemDriversAndServices.Text = "System Drivers and Services:";
            // With AllowColumnReorder the user can drag headers into another order. Only
            // DisplayIndex changes; a column keeps its index in Columns, so subitems are still
            // addressed by that index.
            this.drListViewExClassDriversAndServices.AllowColumnReorder = true;
            // Check boxes mark services for the checked-items submenu. Because MultiSelect is
            // false further down, only one row can be selected at a time, so check marks are the
            // only way to gather several services for one command.
            this.drListViewExClassDriversAndServices.CheckBoxes = true;
            // The order in this array fixes each column's index and so the subitem index of each
            // value. Counting from 0: Service Name is 0, Service Status 6, Binary Path 10 and
            // Service Process ID 15, which makes sixteen columns, so each row needs its item text
            // plus 15 subitems to fill every column.
            this.drListViewExClassDriversAndServices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderServiceName,
            this.columnHeaderServiceDisplayName,
            this.columnHeaderServiceDescription,
            this.columnHeaderServiceType,
            this.columnHeaderServiceOpStatus,
            this.columnHeaderServiceAPIType,
            this.columnHeaderServiceStatus,
            this.columnHeaderServiceErrorControl,
            this.columnHeaderServiceAccountName,
            this.columnHeaderServiceDepends,
            this.columnHeaderServiceBinaryPath,
            this.columnHeaderServiceBinaryPathFixed,
            this.columnHeaderServiceBinaryWRPProtection,
            this.columnHeaderServiceOSHandle,
            this.columnHeaderServiceProcess,
            this.columnHeaderServiceProcessID});
            // Right-clicking the list opens this strip. Its items are added further down, which
            // has the same effect because the list holds a reference to the same strip object.
            this.drListViewExClassDriversAndServices.ContextMenuStrip = this.drContextMenuStripClassDriversAndServices;
            this.drListViewExClassDriversAndServices.Cursor = System.Windows.Forms.Cursors.Hand;
            // Dock.Fill makes the list fill the group box's client area, so the Location and Size
            // below are only starting values.
            this.drListViewExClassDriversAndServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassDriversAndServices.DontEraseBackground = false;
            this.drListViewExClassDriversAndServices.DropDownMenuShowAllowed = false;
            // With FullRowSelect a click anywhere on a row selects it, not just on the first
            // column's text.
            this.drListViewExClassDriversAndServices.FullRowSelect = true;
            // HideSelection false keeps the selected row highlighted while focus is elsewhere, for
            // example in the context menu or the properties pane.
            this.drListViewExClassDriversAndServices.HideSelection = false;
            this.drListViewExClassDriversAndServices.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassDriversAndServices.MouseFromMenuClicked = false;
            // Single selection keeps SelectedItems at no more than one item, so code that reads
            // the selected service finds either no item or exactly one.
            this.drListViewExClassDriversAndServices.MultiSelect = false;
            this.drListViewExClassDriversAndServices.Name = "drListViewExClassDriversAndServices";
            this.drListViewExClassDriversAndServices.NoItemsMessage = null;
            this.drListViewExClassDriversAndServices.Size = new System.Drawing.Size(536, 208);
            // Row images come from imageListServiceStatusImages; the tab control of the properties
            // pane uses the same list further down, so an index means the same image in both
            // places.
            this.drListViewExClassDriversAndServices.SmallImageList = this.imageListServiceStatusImages;
            this.drListViewExClassDriversAndServices.TabIndex = 0;
            this.drListViewExClassDriversAndServices.TagEx = null;
            this.drListViewExClassDriversAndServices.UseCompatibleStateImageBehavior = false;
            // Details view again, so that the sixteen columns and their subitems are shown.
            this.drListViewExClassDriversAndServices.View = System.Windows.Forms.View.Details;
            // These handlers are specific to the services list; the device list subscribes its own
            // set above.
            this.drListViewExClassDriversAndServices.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.drListViewExClassDriversAndServices_DrawColumnHeader);
            this.drListViewExClassDriversAndServices.ItemMouseHover += new ListViewItemMouseHoverEventHandler(this.drListViewExClassDriversAndServices_ItemMouseHover);
            // DoubleClick carries no item, so its handler has to find the target row another way,
            // for example from the current selection.
            this.drListViewExClassDriversAndServices.DoubleClick += new EventHandler(this.drListViewExClassDriversAndServices_DoubleClick);
            // As in the device list, changing the selection raises ItemSelectionChanged once for
            // the item that loses it and once for the item that gains it.
            this.drListViewExClassDriversAndServices.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.drListViewExClassDriversAndServices_ItemSelectionChanged);
            this.drListViewExClassDriversAndServices.KeyDown += new KeyEventHandler(this.drListViewExClassDriversAndServices_KeyDown);
            this.drListViewExClassDriversAndServices.DrawSubItem += new DrawListViewSubItemEventHandler(this.drListViewExClassDriversAndServices_DrawSubItem);
            this.drListViewExClassDriversAndServices.MouseLeave += new EventHandler(this.drListViewExClassDriversAndServices_MouseLeave);
            // Header texts and widths for the sixteen service columns, matching the order given in
            // the AddRange call above.
            this.columnHeaderServiceName.Text = "Service Name";
            this.columnHeaderServiceName.Width = 147;
            this.columnHeaderServiceDisplayName.Text = "Service Display Name";
            this.columnHeaderServiceDisplayName.Width = 132;
            this.columnHeaderServiceDescription.Text = "Service Description";
            this.columnHeaderServiceDescription.Width = 106;
            this.columnHeaderServiceType.Text = "Service Type";
            this.columnHeaderServiceType.Width = 115;
            this.columnHeaderServiceOpStatus.Text = "Service Operational Status";
            this.columnHeaderServiceOpStatus.Width = 82;
            // The header text shown for this column is Service Type Number.
            this.columnHeaderServiceAPIType.Text = "Service Type Number";
            this.columnHeaderServiceAPIType.Width = 82;
            this.columnHeaderServiceStatus.Text = "Service Status";
            this.columnHeaderServiceStatus.Width = 86;
            this.columnHeaderServiceErrorControl.Text = "Service Error Control";
            this.columnHeaderServiceErrorControl.Width = 82;
            this.columnHeaderServiceAccountName.Text = "Account Name";
            this.columnHeaderServiceAccountName.Width = 82;
            this.columnHeaderServiceDepends.Text = "Service Dependencies";
            this.columnHeaderServiceDepends.Width = 82;
            this.columnHeaderServiceBinaryPath.Text = "Binary Path";
            // The binary path column starts at 67 pixels, the narrowest width in this list.
            this.columnHeaderServiceBinaryPath.Width = 67;
            this.columnHeaderServiceBinaryPathFixed.Text = "Fixed Binary Path";
            this.columnHeaderServiceBinaryPathFixed.Width = 82;
            this.columnHeaderServiceBinaryWRPProtection.Text = "Is Binary WRP protected";
            this.columnHeaderServiceBinaryWRPProtection.Width = 82;
            this.columnHeaderServiceOSHandle.Text = "Service Handle";
            this.columnHeaderServiceOSHandle.Width = 85;
            this.columnHeaderServiceProcess.Text = "Service Process";
            this.columnHeaderServiceProcess.Width = 82;
            this.columnHeaderServiceProcessID.Text = "Service Process ID";
            this.columnHeaderServiceProcessID.Width = 104;
            // The order in this array is the order shown in the menu from top to bottom. It holds
            // 33 entries, 24 of them commands and 9 of them separator lines that split the menu
            // into groups.
            this.drContextMenuStripClassDriversAndServices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.pauseToolStripMenuItem,
            this.continueToolStripMenuItem,
            this.restartToolStripMenuItem,
            this.drToolStripSeparatorClass1,
            this.checkedDriversAndServicesdrToolStripMenuItemClass,
            this.toolStripMenuItem25,
            this.enableToolStripMenuItem,
            this.disableToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.drToolStripSeparatorClass8,
            this.createServiceOrDriverdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass35,
            this.drToolStripMenuItemClassGoToServiceProcess,
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass,
            this.toolStripMenuItem23,
            this.openRegistryKeyForToolStripMenuItem,
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass,
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass,
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation,
            this.drToolStripMenuItemClassSaveServiceInformation,
            this.drToolStripSeparatorClass4,
            this.backupBinaryFileForServicedrToolStripMenuItemClass,
            this.drToolStripSeparatorClass42,
            this.openServiceOrDriverLocationdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass33,
            this.copyServiceOrDriverPropertyToolStripMenuItem,
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem,
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem,
            this.toolStripMenuItem24,
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass,
            this.propertiesToolStripMenuItem});
            this.drContextMenuStripClassDriversAndServices.Name = "drContextMenuStripClassDevicesAndServices";
            // 24 items 22 pixels high and 9 separators 6 pixels high give 582 of the 608 pixels;
            // the strip sizes itself from its items when it opens.
            this.drContextMenuStripClassDriversAndServices.Size = new System.Drawing.Size(343, 608);
            this.drContextMenuStripClassDriversAndServices.TagEx = null;
            // Opening runs each time the menu is about to appear, before it is drawn, so the
            // handler can enable, hide or retitle items for the current row. Setting e.Cancel to
            // true stops the menu from opening.
            this.drContextMenuStripClassDriversAndServices.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassDriversAndServices_Opening);
            // Start, Stop, Pause, Continue, Restart, Enable, Disable, Delete, the three registry
            // items and Properties all go to ServiceCommand_Click. None of them sets a Tag here,
            // so that handler has to tell them apart through the sender itself.
            this.startToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRServiceStart;
            this.startToolStripMenuItem.MenuItemAvailableForUser = true;
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.startToolStripMenuItem.TagEx = null;
            this.startToolStripMenuItem.Text = "Start";
            // The tooltip text gives the action in progress form, unlike the short menu text.
            this.startToolStripMenuItem.ToolTipText = "Starting Service";
            this.startToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            this.stopToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRServiceStop;
            this.stopToolStripMenuItem.MenuItemAvailableForUser = true;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.stopToolStripMenuItem.TagEx = null;
            this.stopToolStripMenuItem.Text = "Stop";
            this.stopToolStripMenuItem.ToolTipText = "Stopping Service";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            this.pauseToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRServicePause;
            this.pauseToolStripMenuItem.MenuItemAvailableForUser = true;
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            this.pauseToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.pauseToolStripMenuItem.TagEx = null;
            this.pauseToolStripMenuItem.Text = "Pause";
            this.pauseToolStripMenuItem.ToolTipText = "Pausing Service";
            this.pauseToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            // Continue uses the same image as Start.
            this.continueToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRServiceStart;
            this.continueToolStripMenuItem.MenuItemAvailableForUser = true;
            this.continueToolStripMenuItem.Name = "continueToolStripMenuItem";
            this.continueToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.continueToolStripMenuItem.TagEx = null;
            this.continueToolStripMenuItem.Text = "Continue";
            this.continueToolStripMenuItem.ToolTipText = "Continue Service";
            this.continueToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            // Restart shares its image with the Checked Services and/or Drivers submenu entry.
            this.restartToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRServices;
            this.restartToolStripMenuItem.MenuItemAvailableForUser = true;
            this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
            this.restartToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.restartToolStripMenuItem.TagEx = null;
            this.restartToolStripMenuItem.Text = "Restart";
            this.restartToolStripMenuItem.ToolTipText = "Restarting Service";
            this.restartToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            // Separators are 339 pixels wide and command items 342, the widths set for this
            // 343-pixel strip.
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(339, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // The submenu repeats the service commands for every checked row and adds Interrogate,
            // which the top-level menu lacks, plus an Uncheck all command; separators split it
            // into the same kinds of groups.
            this.checkedDriversAndServicesdrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sdStartdrToolStripMenuItemClass,
            this.sdStopdrToolStripMenuItemClass,
            this.sdPausedrToolStripMenuItemClass,
            this.sdContinuedrToolStripMenuItemClass,
            this.sdRestartdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass18,
            this.sdInterrogatedrToolStripMenuItemClass,
            this.drToolStripSeparatorClass15,
            this.sdEnabledrToolStripMenuItemClass,
            this.sdDisabledrToolStripMenuItemClass,
            this.drToolStripSeparatorClass16,
            this.sdDeletedrToolStripMenuItemClass,
            this.drToolStripSeparatorClass17,
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass});
            this.checkedDriversAndServicesdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRServices;
            this.checkedDriversAndServicesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.checkedDriversAndServicesdrToolStripMenuItemClass.Name = "checkedDriversAndServicesdrToolStripMenuItemClass";
            this.checkedDriversAndServicesdrToolStripMenuItemClass.Size = new System.Drawing.Size(342, 22);
            this.checkedDriversAndServicesdrToolStripMenuItemClass.TagEx = null;
            this.checkedDriversAndServicesdrToolStripMenuItemClass.Text = "Checked Services and/or Drivers";
            // Each batch item names its operation in Tag as an upper-case word: START, STOP,
            // PAUSE, CONTINUE, RESTART, INTERROGATE, ENABLE, DISABLE, DELETE.
            // MultipleServicesOperation_Click is shared by all of them, so changing one of these
            // strings changes which operation the item requests, while changing Text only changes
            // what the user sees.
            this.sdStartdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRServiceStart;
            this.sdStartdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdStartdrToolStripMenuItemClass.Name = "sdStartdrToolStripMenuItemClass";
            // Submenu items are 184 pixels wide, which fits their short texts, against 342 for the
            // main strip.
            this.sdStartdrToolStripMenuItemClass.Size = new System.Drawing.Size(184, 22);
            this.sdStartdrToolStripMenuItemClass.Tag = "START";
            this.sdStartdrToolStripMenuItemClass.TagEx = null;
            this.sdStartdrToolStripMenuItemClass.Text = "Start";
            this.sdStartdrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            this.sdStopdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRServiceStop;
            this.sdStopdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdStopdrToolStripMenuItemClass.Name = "sdStopdrToolStripMenuItemClass";
            this.sdStopdrToolStripMenuItemClass.Size = new System.Drawing.Size(184, 22);
            this.sdStopdrToolStripMenuItemClass.Tag = "STOP";
            this.sdStopdrToolStripMenuItemClass.TagEx = null;
            this.sdStopdrToolStripMenuItemClass.Text = "Stop";
            this.sdStopdrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            this.sdPausedrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRServicePause;
            this.sdPausedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdPausedrToolStripMenuItemClass.Name = "sdPausedrToolStripMenuItemClass";
            this.sdPausedrToolStripMenuItemClass.Size = new System.Drawing.Size(184, 22);
            this.sdPausedrToolStripMenuItemClass.Tag = "PAUSE";
            this.sdPausedrToolStripMenuItemClass.TagEx = null;
            this.sdPausedrToolStripMenuItemClass.Text = "Pause";
            this.sdPausedrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            // Continue again reuses the Start image, here in the batch submenu.
            this.sdContinuedrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRServiceStart;
            this.sdContinuedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdContinuedrToolStripMenuItemClass.Name = "sdContinuedrToolStripMenuItemClass";
            this.sdContinuedrToolStripMenuItemClass.Size = new System.Drawing.Size(184, 22);
            this.sdContinuedrToolStripMenuItemClass.Tag = "CONTINUE";
            this.sdContinuedrToolStripMenuItemClass.TagEx = null;
            this.sdContinuedrToolStripMenuItemClass.Text = "Continue";
            this.sdContinuedrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            this.sdRestartdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRServices;
            this.sdRestartdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdRestartdrToolStripMenuItemClass.Name = "sdRestartdrToolStripMenuItemClass";
            this.sdRestartdrToolStripMenuItemClass.Size = new System.Drawing.Size(184, 22);
            this.sdRestartdrToolStripMenuItemClass.Tag = "RESTART";
            this.sdRestartdrToolStripMenuItemClass.TagEx = null;
            this.sdRestartdrToolStripMenuItemClass.Text = "Restart";
            this.sdRestartdrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            this.drToolStripSeparatorClass18.Name = "drToolStripSeparatorClass18";
            this.drToolStripSeparatorClass18.Size = new System.Drawing.Size(181, 6);
            this.drToolStripSeparatorClass18.TagEx = null;
            // Interrogate uses the same image as the Properties item of the main menu.
            this.sdInterrogatedrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRServiceUnknown;
            this.sdInterrogatedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdInterrogatedrToolStripMenuItemClass.Name = "sdInterrogatedrToolStripMenuItemClass";
            this.sdInterrogatedrToolStripMenuItemClass.Size = new System.Drawing.Size(184, 22);
            this.sdInterrogatedrToolStripMenuItemClass.Tag = "INTERROGATE";
            this.sdInterrogatedrToolStripMenuItemClass.TagEx = null;
            this.sdInterrogatedrToolStripMenuItemClass.Text = "Interrogate";
            this.sdInterrogatedrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            this.drToolStripSeparatorClass15.Name = "drToolStripSeparatorClass15";
            this.drToolStripSeparatorClass15.Size = new System.Drawing.Size(181, 6);
            this.drToolStripSeparatorClass15.TagEx = null;
            // Enable and Disable use the DRStart and DRStop images, not the service start and stop
            // images used above.
            this.sdEnabledrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRStart;
            this.sdEnabledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdEnabledrToolStripMenuItemClass.Name = "sdEnabledrToolStripMenuItemClass";
            this.sdEnabledrToolStripMenuItemClass.Size = new System.Drawing.Size(184, 22);
            this.sdEnabledrToolStripMenuItemClass.Tag = "ENABLE";
            this.sdEnabledrToolStripMenuItemClass.TagEx = null;
            this.sdEnabledrToolStripMenuItemClass.Text = "Enable";
            this.sdEnabledrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            this.sdDisabledrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRStop;
            this.sdDisabledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdDisabledrToolStripMenuItemClass.Name = "sdDisabledrToolStripMenuItemClass";
            this.sdDisabledrToolStripMenuItemClass.Size = new System.Drawing.Size(184, 22);
            this.sdDisabledrToolStripMenuItemClass.Tag = "DISABLE";
            this.sdDisabledrToolStripMenuItemClass.TagEx = null;
            this.sdDisabledrToolStripMenuItemClass.Text = "Disable";
            this.sdDisabledrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            this.drToolStripSeparatorClass16.Name = "drToolStripSeparatorClass16";
            this.drToolStripSeparatorClass16.Size = new System.Drawing.Size(181, 6);
            this.drToolStripSeparatorClass16.TagEx = null;
            // DRExit marks destructive actions: both Delete items and Terminate Process use it.
            this.sdDeletedrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRExit;
            this.sdDeletedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdDeletedrToolStripMenuItemClass.Name = "sdDeletedrToolStripMenuItemClass";
            this.sdDeletedrToolStripMenuItemClass.Size = new System.Drawing.Size(184, 22);
            this.sdDeletedrToolStripMenuItemClass.Tag = "DELETE";
            this.sdDeletedrToolStripMenuItemClass.TagEx = null;
            this.sdDeletedrToolStripMenuItemClass.Text = "Delete";
            this.sdDeletedrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            this.drToolStripSeparatorClass17.Name = "drToolStripSeparatorClass17";
            this.drToolStripSeparatorClass17.Size = new System.Drawing.Size(181, 6);
            this.drToolStripSeparatorClass17.TagEx = null;
            // Uncheck all has its own handler and no Tag, so it is handled outside
            // MultipleServicesOperation_Click.
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRUnCheckAll;
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.Name = "sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass";
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.Size = new System.Drawing.Size(184, 22);
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.TagEx = null;
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.Text = "Uncheck all Checked";
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.Click += new System.EventHandler(this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass_Click);
            // toolStripMenuItem25 is given the same 339×6 size as the separators, and the array
            // above places it between the submenu and Enable.
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            this.toolStripMenuItem25.Size = new System.Drawing.Size(339, 6);
            this.toolStripMenuItem25.TagEx = null;
            // The top-level Enable, Disable and Delete items act on a single service through
            // ServiceCommand_Click, unlike their batch copies in the submenu.
            this.enableToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRStart;
            this.enableToolStripMenuItem.MenuItemAvailableForUser = true;
            this.enableToolStripMenuItem.Name = "enableToolStripMenuItem";
            this.enableToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.enableToolStripMenuItem.TagEx = null;
            this.enableToolStripMenuItem.Text = "Enable";
            this.enableToolStripMenuItem.ToolTipText = "Enabling Service";
            this.enableToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            this.disableToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRStop;
            this.disableToolStripMenuItem.MenuItemAvailableForUser = true;
            this.disableToolStripMenuItem.Name = "disableToolStripMenuItem";
            this.disableToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.disableToolStripMenuItem.TagEx = null;
            this.disableToolStripMenuItem.Text = "Disable";
            this.disableToolStripMenuItem.ToolTipText = "Disabling Service";
            this.disableToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            this.deleteToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRExit;
            this.deleteToolStripMenuItem.MenuItemAvailableForUser = true;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.deleteToolStripMenuItem.TagEx = null;
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.ToolTipText = "Deleting Service";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            this.drToolStripSeparatorClass8.Name = "drToolStripSeparatorClass8";
            this.drToolStripSeparatorClass8.Size = new System.Drawing.Size(339, 6);
            this.drToolStripSeparatorClass8.TagEx = null;
            // Creating a service or driver entry has its own handler rather than going through
            // ServiceCommand_Click.
            this.createServiceOrDriverdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRCreateServiceDriver;
            this.createServiceOrDriverdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.createServiceOrDriverdrToolStripMenuItemClass.Name = "createServiceOrDriverdrToolStripMenuItemClass";
            this.createServiceOrDriverdrToolStripMenuItemClass.Size = new System.Drawing.Size(342, 22);
            this.createServiceOrDriverdrToolStripMenuItemClass.TagEx = null;
            this.createServiceOrDriverdrToolStripMenuItemClass.Text = "Create Service/Driver Entry ...";
            this.createServiceOrDriverdrToolStripMenuItemClass.Click += new System.EventHandler(this.createServiceOrDriverdrToolStripMenuItemClass_Click);
            this.drToolStripSeparatorClass35.Name = "drToolStripSeparatorClass35";
            this.drToolStripSeparatorClass35.Size = new System.Drawing.Size(339, 6);
            this.drToolStripSeparatorClass35.TagEx = null;
            // Go to Process and Terminate Process each have their own handler and sit together
            // after a separator.
            this.drToolStripMenuItemClassGoToServiceProcess.Image = DeviceRemover.Properties.Resources.DRProcessesAndHandles;
            this.drToolStripMenuItemClassGoToServiceProcess.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassGoToServiceProcess.Name = "drToolStripMenuItemClassGoToServiceProcess";
            this.drToolStripMenuItemClassGoToServiceProcess.Size = new System.Drawing.Size(342, 22);
            this.drToolStripMenuItemClassGoToServiceProcess.TagEx = null;
            this.drToolStripMenuItemClassGoToServiceProcess.Text = "Go to Process";
            this.drToolStripMenuItemClassGoToServiceProcess.Click += new System.EventHandler(this.drToolStripMenuItemClassGoToServiceProcess_Click);
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRExit;
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Name = "terminateServiceOrDriverProcessdrToolStripMenuItemClass";
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Size = new System.Drawing.Size(342, 22);
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.TagEx = null;
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Text = "Terminate Process";
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Click += new System.EventHandler(this.terminateServiceOrDriverProcessdrToolStripMenuItemClass_Click);
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.Size = new System.Drawing.Size(339, 6);
            this.toolStripMenuItem23.TagEx = null;
            // Open Registry Key, Export Registry Data and Show Registry Details have no image and
            // share ServiceCommand_Click with the state commands above. As set here, each text
            // ends in the word "for" with nothing after it.
            this.openRegistryKeyForToolStripMenuItem.MenuItemAvailableForUser = true;
            this.openRegistryKeyForToolStripMenuItem.Name = "openRegistryKeyForToolStripMenuItem";
            this.openRegistryKeyForToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.openRegistryKeyForToolStripMenuItem.TagEx = null;
            this.openRegistryKeyForToolStripMenuItem.Text = "Open Registry Key for";
            this.openRegistryKeyForToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Name = "exportSerOrDrvRegistryDatadrToolStripMenuItemClass";
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Size = new System.Drawing.Size(342, 22);
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.TagEx = null;
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Text = "Export Registry Data for";
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Click += new System.EventHandler(this.ServiceCommand_Click);
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Name = "showRegistryDetailsSerOrDrvdrToolStripMenuItemClass";
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(342, 22);
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.TagEx = null;
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Text = "Show Registry Details for";
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.ServiceCommand_Click);
            // Print and Save Service Information have their own handlers.
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Image = DeviceRemover.Properties.Resources.DRPrint;
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Name = "drToolStripMenuItemClassPrintDriverOrServiceInformation";
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Size = new System.Drawing.Size(342, 22);
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.TagEx = null;
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Text = "Print";
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Click += new System.EventHandler(this.drToolStripMenuItemClassPrintDriverOrServiceInformation_Click);
            this.drToolStripMenuItemClassSaveServiceInformation.Image = DeviceRemover.Properties.Resources.DRSave;
            this.drToolStripMenuItemClassSaveServiceInformation.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSaveServiceInformation.Name = "drToolStripMenuItemClassSaveServiceInformation";
            this.drToolStripMenuItemClassSaveServiceInformation.Size = new System.Drawing.Size(342, 22);
            this.drToolStripMenuItemClassSaveServiceInformation.TagEx = null;
            this.drToolStripMenuItemClassSaveServiceInformation.Text = "Save Service Information for";
            this.drToolStripMenuItemClassSaveServiceInformation.Click += new System.EventHandler(this.drToolStripMenuItemClassSaveServiceInformation_Click);
            this.drToolStripSeparatorClass4.Name = "drToolStripSeparatorClass4";
            this.drToolStripSeparatorClass4.Size = new System.Drawing.Size(339, 6);
            this.drToolStripSeparatorClass4.TagEx = null;
            // Backing up the service binary has its own handler and a separator on each side.
            this.backupBinaryFileForServicedrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRBackupData;
            this.backupBinaryFileForServicedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.backupBinaryFileForServicedrToolStripMenuItemClass.Name = "backupBinaryFileForServicedrToolStripMenuItemClass";
            this.backupBinaryFileForServicedrToolStripMenuItemClass.Size = new System.Drawing.Size(342, 22);
            this.backupBinaryFileForServicedrToolStripMenuItemClass.TagEx = null;
            this.backupBinaryFileForServicedrToolStripMenuItemClass.Text = "Backup Binary File for Service";
            this.backupBinaryFileForServicedrToolStripMenuItemClass.Click += new System.EventHandler(this.backupBinaryFileForServicedrToolStripMenuItemClass_Click);
            this.drToolStripSeparatorClass42.Name = "drToolStripSeparatorClass42";
            this.drToolStripSeparatorClass42.Size = new System.Drawing.Size(339, 6);
            this.drToolStripSeparatorClass42.TagEx = null;
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DROpenFolder;
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.Name = "openServiceOrDriverLocationdrToolStripMenuItemClass";
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.Size = new System.Drawing.Size(342, 22);
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.TagEx = null;
            // The text names a placeholder for the case where no service is selected.
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.Text = "Open Service Binary Location for: Nothing selected";
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.Click += new System.EventHandler(this.openServiceOrDriverLocationdrToolStripMenuItemClass_Click);
            this.drToolStripSeparatorClass33.Name = "drToolStripSeparatorClass33";
            this.drToolStripSeparatorClass33.Size = new System.Drawing.Size(339, 6);
            this.drToolStripSeparatorClass33.TagEx = null;
            // Copy, Open Search and Open Online Search share images with the matching items of the
            // loaded-drivers menu set up at the end of this method.
            this.copyServiceOrDriverPropertyToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRCopy;
            this.copyServiceOrDriverPropertyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.copyServiceOrDriverPropertyToolStripMenuItem.Name = "copyServiceOrDriverPropertyToolStripMenuItem";
            this.copyServiceOrDriverPropertyToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.copyServiceOrDriverPropertyToolStripMenuItem.TagEx = null;
            this.copyServiceOrDriverPropertyToolStripMenuItem.Text = "Copy";
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRSearch;
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.Name = "openSearchWithServiceOrDriverPropertyToolStripMenuItem";
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.TagEx = null;
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.Text = "Open Search with Service/Driver Property";
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRSearchOnline;
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.Name = "openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem";
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.TagEx = null;
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.Text = "Open Online Search with Service/Driver Property";

            // Another separator with a menu-item name, given the same 339×6 size as the others,
            // placed before the MMC item.
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new System.Drawing.Size(339, 6);
            this.toolStripMenuItem24.TagEx = null;
            // Opening the Services management MMC snap-in has its own handler and no image.
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.Name = "openServicesManagementMMCSnapIndrToolStripMenuItemClass";
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.Size = new System.Drawing.Size(342, 22);
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.TagEx = null;
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.Text = "Open Services Management MMC SnapIn";
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.Click += new System.EventHandler(this.openServicesManagementMMCSnapIndrToolStripMenuItemClass_Click);
            // Properties is the last entry in the strip and goes to ServiceCommand_Click like the
            // state commands.
            this.propertiesToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRServiceUnknown;
            this.propertiesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.propertiesToolStripMenuItem.TagEx = null;
            this.propertiesToolStripMenuItem.Text = "Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            // The right-hand group box holds only the tab control of the selected service's
            // details.
            this.drGroupBoxClassServerAndDriverProperties.Controls.Add(this.drTabControlClassSelectedServiceDriverProperties);
            this.drGroupBoxClassServerAndDriverProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassServerAndDriverProperties.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassServerAndDriverProperties.Name = "drGroupBoxClassServerAndDriverProperties";
            // Its 323-pixel width is the right-hand share of the 873-pixel split container worked
            // out above.
            this.drGroupBoxClassServerAndDriverProperties.Size = new System.Drawing.Size(323, 227);
            this.drGroupBoxClassServerAndDriverProperties.TabIndex = 0;
            this.drGroupBoxClassServerAndDriverProperties.TabStop = false;
            this.drGroupBoxClassServerAndDriverProperties.TagEx = null;
            this.drGroupBoxClassServerAndDriverProperties.Text = "Selected Service/Driver Properties:";
            // Pages are added in the order of their tabs: Properties, Description, Version
            // Information.
            this.drTabControlClassSelectedServiceDriverProperties.Controls.Add(this.tabPageServiceDriverProperties);
            this.drTabControlClassSelectedServiceDriverProperties.Controls.Add(this.tabPageServiceDriverDescription);
            this.drTabControlClassSelectedServiceDriverProperties.Controls.Add(this.tabPageServiceDriverVersionInformation);
            this.drTabControlClassSelectedServiceDriverProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassSelectedServiceDriverProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            // The tab control shares imageListServiceStatusImages with the services list, so a
            // page's ImageIndex selects from the same images as the list rows.
            this.drTabControlClassSelectedServiceDriverProperties.ImageList = this.imageListServiceStatusImages;
            this.drTabControlClassSelectedServiceDriverProperties.Location = new System.Drawing.Point(3, 16);
            this.drTabControlClassSelectedServiceDriverProperties.Name = "drTabControlClassSelectedServiceDriverProperties";
            // Index 0 shows the Service/Driver Properties page first.
            this.drTabControlClassSelectedServiceDriverProperties.SelectedIndex = 0;
            // The pages sit at (4,23) with size 309×181 inside this 317×208 control: 4+309+4 = 317
            // and 23+181+4 = 208; the 23 at the top leaves room for the tabs.
            this.drTabControlClassSelectedServiceDriverProperties.Size = new System.Drawing.Size(317, 208);
            this.drTabControlClassSelectedServiceDriverProperties.TabIndex = 1;
            this.drTabControlClassSelectedServiceDriverProperties.TagEx = null;
            this.tabPageServiceDriverProperties.Controls.Add(this.drPropertyGridClassSelectedServiceOrDriverProperty);
            this.tabPageServiceDriverProperties.Location = new System.Drawing.Point(4, 23);
            this.tabPageServiceDriverProperties.Name = "tabPageServiceDriverProperties";
            this.tabPageServiceDriverProperties.Padding = new System.Windows.Forms.Padding(3);
            // Padding of 3 leaves 303×175 for the property grid placed at (3,3): 309−6 = 303 and
            // 181−6 = 175.
            this.tabPageServiceDriverProperties.Size = new System.Drawing.Size(309, 181);
            this.tabPageServiceDriverProperties.TabIndex = 0;
            this.tabPageServiceDriverProperties.TagEx = null;
            this.tabPageServiceDriverProperties.Text = "Service/Driver Properties";
            this.tabPageServiceDriverProperties.UseVisualStyleBackColor = true;
            this.drPropertyGridClassSelectedServiceOrDriverProperty.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassSelectedServiceOrDriverProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassSelectedServiceOrDriverProperty.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassSelectedServiceOrDriverProperty.Name = "drPropertyGridClassSelectedServiceOrDriverProperty";
            this.drPropertyGridClassSelectedServiceOrDriverProperty.Size = new System.Drawing.Size(303, 175);
            this.drPropertyGridClassSelectedServiceOrDriverProperty.TabIndex = 0;
            this.drPropertyGridClassSelectedServiceOrDriverProperty.TagEx = null;
            // The description page holds a single rich text box that fills it.
            this.tabPageServiceDriverDescription.Controls.Add(this.drRichTextBoxExClassServiceDriverDescription);
            this.tabPageServiceDriverDescription.Location = new System.Drawing.Point(4, 23);
            this.tabPageServiceDriverDescription.Name = "tabPageServiceDriverDescription";
            this.tabPageServiceDriverDescription.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageServiceDriverDescription.Size = new System.Drawing.Size(309, 181);
            this.tabPageServiceDriverDescription.TabIndex = 1;
            this.tabPageServiceDriverDescription.TagEx = null;
            this.tabPageServiceDriverDescription.Text = "Service/Driver Description";
            this.tabPageServiceDriverDescription.UseVisualStyleBackColor = true;
            this.drRichTextBoxExClassServiceDriverDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassServiceDriverDescription.HideClearTextMenuItem = true;
            this.drRichTextBoxExClassServiceDriverDescription.HideSelection = false;
            this.drRichTextBoxExClassServiceDriverDescription.Location = new System.Drawing.Point(3, 3);
            this.drRichTextBoxExClassServiceDriverDescription.Name = "drRichTextBoxExClassServiceDriverDescription";
            // ReadOnly stops the user from typing, while code can still set Text; it starts as an
            // empty string.
            this.drRichTextBoxExClassServiceDriverDescription.ReadOnly = true;
            this.drRichTextBoxExClassServiceDriverDescription.Size = new System.Drawing.Size(303, 175);
            this.drRichTextBoxExClassServiceDriverDescription.TabIndex = 0;
            this.drRichTextBoxExClassServiceDriverDescription.TagEx = null;
            this.drRichTextBoxExClassServiceDriverDescription.Text = "";
            this.tabPageServiceDriverVersionInformation.Controls.Add(this.drPropertyGridClassServiceDriverFileVersionInformation);
            // Of the three pages only this one sets an ImageIndex; the other two keep the default
            // of no image.
            this.tabPageServiceDriverVersionInformation.ImageIndex = 0;
            this.tabPageServiceDriverVersionInformation.Location = new System.Drawing.Point(4, 23);
            this.tabPageServiceDriverVersionInformation.Name = "tabPageServiceDriverVersionInformation";
            this.tabPageServiceDriverVersionInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageServiceDriverVersionInformation.Size = new System.Drawing.Size(309, 181);
            this.tabPageServiceDriverVersionInformation.TabIndex = 2;
            this.tabPageServiceDriverVersionInformation.TagEx = null;
            this.tabPageServiceDriverVersionInformation.Text = "Service/Driver Version Information";
            this.tabPageServiceDriverVersionInformation.UseVisualStyleBackColor = true;
            this.drPropertyGridClassServiceDriverFileVersionInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassServiceDriverFileVersionInformation.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassServiceDriverFileVersionInformation.Name = "drPropertyGridClassServiceDriverFileVersionInformation";
            this.drPropertyGridClassServiceDriverFileVersionInformation.Size = new System.Drawing.Size(303, 175);
            this.drPropertyGridClassServiceDriverFileVersionInformation.TabIndex = 0;
            this.drPropertyGridClassServiceDriverFileVersionInformation.TagEx = null;
            // The Memory Loaded Drivers page uses image 3 of the outer tab control's ImageList.
            this.tabPageMemoryLoadedDrivers.Controls.Add(this.drGroupBoxClassLoadedDriversOnSystem);
            this.tabPageMemoryLoadedDrivers.ImageIndex = 3;
            this.tabPageMemoryLoadedDrivers.Location = new System.Drawing.Point(4, 23);
            this.tabPageMemoryLoadedDrivers.Name = "tabPageMemoryLoadedDrivers";
            this.tabPageMemoryLoadedDrivers.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMemoryLoadedDrivers.Size = new System.Drawing.Size(879, 235);
            this.tabPageMemoryLoadedDrivers.TabIndex = 3;
            this.tabPageMemoryLoadedDrivers.TagEx = null;
            this.tabPageMemoryLoadedDrivers.Text = "Memory Loaded Drivers";
            this.tabPageMemoryLoadedDrivers.UseVisualStyleBackColor = true;
            this.drGroupBoxClassLoadedDriversOnSystem.Controls.Add(this.drSplitContainerClassModulesAndProperty);
            this.drGroupBoxClassLoadedDriversOnSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassLoadedDriversOnSystem.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassLoadedDriversOnSystem.Name = "drGroupBoxClassLoadedDriversOnSystem";
            // The group box fills the page's padded area: 879−6 = 873 by 235−6 = 229.
            this.drGroupBoxClassLoadedDriversOnSystem.Size = new System.Drawing.Size(873, 229);
            this.drGroupBoxClassLoadedDriversOnSystem.TabIndex = 3;
            this.drGroupBoxClassLoadedDriversOnSystem.TabStop = false;
            this.drGroupBoxClassLoadedDriversOnSystem.TagEx = null;
            this.drGroupBoxClassLoadedDriversOnSystem.Text = "Loaded Drivers on System:";
            // This split container sets no BorderStyle, so Panel1 is exactly as wide as the
            // splitter distance, 435, which is the width of the loaded-modules group box below.
            // The bordered container above differs by 2 pixels (542 against 544).
            this.drSplitContainerClassModulesAndProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassModulesAndProperty.Location = new System.Drawing.Point(3, 16);
            this.drSplitContainerClassModulesAndProperty.Name = "drSplitContainerClassModulesAndProperty";
            // 
            // drSplitContainerClassModulesAndProperty.Panel1
            // 
            this.drSplitContainerClassModulesAndProperty.Panel1.Controls.Add(this.drGroupBoxClassLoadedDrivers);
            // 
            // drSplitContainerClassModulesAndProperty.Panel2
            // 
            this.drSplitContainerClassModulesAndProperty.Panel2.Controls.Add(this.drGroupBoxClassDriverModuleProperties);
            // The container sits at (3,16) inside the 873×229 group box: 3+867+3 = 873 and
            // 16+210+3 = 229.
            this.drSplitContainerClassModulesAndProperty.Size = new System.Drawing.Size(867, 210);
            this.drSplitContainerClassModulesAndProperty.SplitterDistance = 435;
            this.drSplitContainerClassModulesAndProperty.TabIndex = 0;
            this.drSplitContainerClassModulesAndProperty.TagEx = null;
            // The loaded-modules list fills the left group box; the right panel holds the module
            // properties group box.
            this.drGroupBoxClassLoadedDrivers.Controls.Add(this.drListViewExClassInMemoryLoadedDrivers);
            this.drGroupBoxClassLoadedDrivers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassLoadedDrivers.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassLoadedDrivers.Name = "drGroupBoxClassLoadedDrivers";
            this.drGroupBoxClassLoadedDrivers.Size = new System.Drawing.Size(435, 210);
            this.drGroupBoxClassLoadedDrivers.TabIndex = 0;
            this.drGroupBoxClassLoadedDrivers.TabStop = false;
            this.drGroupBoxClassLoadedDrivers.TagEx = null;
            this.drGroupBoxClassLoadedDrivers.Text = "Loaded Modules:";
            // Unlike the services list, this list turns on no check boxes and sets no columns
            // here.
            this.drListViewExClassInMemoryLoadedDrivers.AllowColumnReorder = true;
            this.drListViewExClassInMemoryLoadedDrivers.ContextMenuStrip = this.drContextMenuStripClassInMemoryLoadedDrivers;
            this.drListViewExClassInMemoryLoadedDrivers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassInMemoryLoadedDrivers.DontEraseBackground = false;
            this.drListViewExClassInMemoryLoadedDrivers.DropDownMenuShowAllowed = false;
            // Red 0, green 0, blue 192 with full opacity gives a dark blue text colour for every
            // row.
            this.drListViewExClassInMemoryLoadedDrivers.ForeColor = Color.FromArgb(0, 0, 192);
            this.drListViewExClassInMemoryLoadedDrivers.FullRowSelect = true;
            this.drListViewExClassInMemoryLoadedDrivers.HideSelection = false;
            this.drListViewExClassInMemoryLoadedDrivers.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassInMemoryLoadedDrivers.MouseFromMenuClicked = false;
            this.drListViewExClassInMemoryLoadedDrivers.MultiSelect = false;
            this.drListViewExClassInMemoryLoadedDrivers.Name = "drListViewExClassInMemoryLoadedDrivers";
            this.drListViewExClassInMemoryLoadedDrivers.NoItemsMessage = null;
            // 3+429+3 = 435 wide and 16+191+3 = 210 high, which fills the 435×210 group box.
            this.drListViewExClassInMemoryLoadedDrivers.Size = new System.Drawing.Size(429, 191);
            this.drListViewExClassInMemoryLoadedDrivers.SmallImageList = this.imageListDRInMemoryLoadedDrivers;
            this.drListViewExClassInMemoryLoadedDrivers.TabIndex = 0;
            this.drListViewExClassInMemoryLoadedDrivers.TagEx = null;
            this.drListViewExClassInMemoryLoadedDrivers.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassInMemoryLoadedDrivers.View = System.Windows.Forms.View.Details;
            // This list uses SelectedIndexChanged rather than ItemSelectionChanged. When the
            // selection moves from one row to another the event can fire twice, and during the
            // first call SelectedItems is empty, so the handler must accept an empty selection.
            this.drListViewExClassInMemoryLoadedDrivers.ItemMouseHover += new ListViewItemMouseHoverEventHandler(this.drListViewExClassInMemoryLoadedDrivers_ItemMouseHover);
            this.drListViewExClassInMemoryLoadedDrivers.SelectedIndexChanged += new EventHandler(this.drListViewExClassInMemoryLoadedDrivers_SelectedIndexChanged);
            this.drListViewExClassInMemoryLoadedDrivers.DoubleClick += new EventHandler(this.drListViewExClassInMemoryLoadedDrivers_DoubleClick);
            this.drListViewExClassInMemoryLoadedDrivers.MouseLeave += new EventHandler(this.drListViewExClassInMemoryLoadedDrivers_MouseLeave);
            // Menu order from top to bottom: print and save, a hidden search item, copy and
            // search, load, unload, backup, open location, then the two property items, with seven
            // separators between the groups.
            this.drContextMenuStripClassInMemoryLoadedDrivers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printInMemLoadDrvdrToolStripMenuItemClass,
            this.saveInMemLoadDrvdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass23,
            this.findDriverInMemLoadDrvdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass22,
            this.copyInMemLoadDrvdrToolStripMenuItemClass,
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass,
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass20,
            this.loadKernelDriverdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass55,
            this.unloadInMemLoadDrvdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass32,
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass41,
            this.openModuleLocationDriverdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass21,
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass,
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass});
            this.drContextMenuStripClassInMemoryLoadedDrivers.Name = "drContextMenuStripClassInMemoryLoadedDrivers";
            this.drContextMenuStripClassInMemoryLoadedDrivers.Size = new System.Drawing.Size(337, 310);
            this.drContextMenuStripClassInMemoryLoadedDrivers.TagEx = null;
            // As with the services menu, Opening runs before each display and can set e.Cancel to
            // keep the menu closed.
            this.drContextMenuStripClassInMemoryLoadedDrivers.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassInMemoryLoadedDrivers_Opening);
            // Print and Save Driver Information each have their own handler.
            this.printInMemLoadDrvdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRPrint;
            this.printInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.printInMemLoadDrvdrToolStripMenuItemClass.Name = "printInMemLoadDrvdrToolStripMenuItemClass";
            this.printInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.printInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.printInMemLoadDrvdrToolStripMenuItemClass.Text = "Print";
            this.printInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.printInMemLoadDrvdrToolStripMenuItemClass_Click);
            this.saveInMemLoadDrvdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRSave;
            this.saveInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.saveInMemLoadDrvdrToolStripMenuItemClass.Name = "saveInMemLoadDrvdrToolStripMenuItemClass";
            this.saveInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.saveInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.saveInMemLoadDrvdrToolStripMenuItemClass.Text = "Save Driver Information for";
            this.saveInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.saveInMemLoadDrvdrToolStripMenuItemClass_Click);
            this.drToolStripSeparatorClass23.Name = "drToolStripSeparatorClass23";
            this.drToolStripSeparatorClass23.Size = new System.Drawing.Size(333, 6);
            this.drToolStripSeparatorClass23.TagEx = null;
            this.findDriverInMemLoadDrvdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRSearch4File;
            this.findDriverInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.findDriverInMemLoadDrvdrToolStripMenuItemClass.Name = "findDriverInMemLoadDrvdrToolStripMenuItemClass";
            this.findDriverInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.findDriverInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.findDriverInMemLoadDrvdrToolStripMenuItemClass.Text = "Search in Memory Loaded Drivers ...";
            // The search item is hidden together with the separator below it. Hiding both keeps
            // separator 23 from appearing directly above a visible separator 22 with nothing
            // between them.
            this.findDriverInMemLoadDrvdrToolStripMenuItemClass.Visible = false;
            this.drToolStripSeparatorClass22.Name = "drToolStripSeparatorClass22";
            this.drToolStripSeparatorClass22.Size = new System.Drawing.Size(333, 6);
            this.drToolStripSeparatorClass22.TagEx = null;
            this.drToolStripSeparatorClass22.Visible = false;
            // Copy, Open Search and Open Online Search use the same images as the matching
            // service-menu items.
            this.copyInMemLoadDrvdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRCopy;
            this.copyInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copyInMemLoadDrvdrToolStripMenuItemClass.Name = "copyInMemLoadDrvdrToolStripMenuItemClass";
            this.copyInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.copyInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.copyInMemLoadDrvdrToolStripMenuItemClass.Text = "Copy";
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRSearch;
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.Name = "openSearchInMemLoadDrvdrToolStripMenuItemClass";
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.Text = "Open Search with Driver Property";
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.Image = DeviceRemover.Properties.Resources.DRSearchOnline;
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            // The online search item's Name matches its field name.
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.Name = "openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass";
        }
    }
}
