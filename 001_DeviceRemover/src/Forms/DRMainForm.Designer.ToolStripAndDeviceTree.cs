/*
 * Configures a large share of the main device window in one pass: the hidden Debug menu, the image
 * lists behind the device tree, the tab headers and the service views, two stacked status strips,
 * the print and export dialogs, a half-second timer, the main tool strip, the command row along
 * the bottom, and the nested split and tab layout that holds the device tree and its context menu.
 * None of the controls are created here, so every field it touches must already hold an instance
 * when it runs. Behaviour comes only from the handlers it subscribes to Click, Tick, Selecting,
 * Opening, DrawNode, check, select and key events. Positions and sizes are fixed pixel figures
 * that only line up when outer containers, borders, paddings and inner controls are changed
 * together.
 */
using System;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using System.Diagnostics;
using System.Collections.Generic;
using Microsoft.Win32;


namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Call this exactly once per form instance, after the control fields have been
        /// constructed. Each event below is wired with +=, so a second call would attach every
        /// handler again and make it fire twice per event. A call made before construction stops at
        /// the first property access with a NullReferenceException.
        /// </summary>
        private void InitializeToolStripAndDeviceTree() {
            // The resource manager is bound to the DRMainForm type, so GetObject looks keys up in
            // that form's own resource set. It is used below for the four image-list streams and
            // the preview dialog icon. Each key string must match a stored entry exactly; a key
            // with no entry gives null, and the image list or icon then receives nothing.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRMainForm));
            // The About item gets only its privilege strings, name, size, tag, text and handler
            // here. Most custom items in this method set MenuItemPrivilegedCommandTypeStrings and
            // TagEx to null in the same way, so a new item added by hand should follow the same
            // pattern to match its neighbours.
            this.aboutToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.aboutToolStripMenuItem.TagEx = null;
            // The ampersand makes A the access key for this entry while its menu is open. The
            // ampersand itself is not drawn, so a text that needs a visible ampersand has to write
            // two of them.
            this.aboutToolStripMenuItem.Text = "&About Device Remover...";
            // The handler runs when the item is clicked or chosen with its access key. It is not
            // raised while the item is disabled, so disabling the item blocks it without removing
            // the subscription.
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            //
            // debugToolStripMenuItem
            //
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.crashApplicationToolStripMenuItem,
            this.crashDriverIncludingOSToolStripMenuItem,
            this.toolStripMenuItem22,
            this.drToolStripMenuItemClassUserInterfaceDetails,
            this.drToolStripSeparatorClass14,
            this.showApplicationPerformanceDataToolStripMenuItem});
            // The array above fixes the drop-down order: the two crash entries, a separator, the
            // user interface entry, a second separator, then the performance entry. Moving an
            // element in the array moves it in the menu, and each separator only divides groups
            // correctly while its neighbours stay in this order.
            this.debugToolStripMenuItem.MenuItemAvailableForUser = true;
            this.debugToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.debugToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.debugToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.debugToolStripMenuItem.TagEx = null;
            this.debugToolStripMenuItem.Text = "&Debug";
            // With Visible false, the whole Debug menu and all six entries beneath it are hidden
            // when the form opens. The entries keep their Click subscriptions, but they cannot be
            // reached with the mouse until some code sets this menu's Visible to true.
            this.debugToolStripMenuItem.Visible = false;
            // 
            // crashApplicationToolStripMenuItem
            // 
            this.crashApplicationToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRShield;
            // Each Debug entry sets MenuItemAvailableForUser to true and
            // MenuItemExecutesPrivilegedOperation to false, with the generic command type. Most
            // custom menu items in this method use the same three settings. The reset entry
            // further down is the one item here whose availability is set to false.
            this.crashApplicationToolStripMenuItem.MenuItemAvailableForUser = true;
            this.crashApplicationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.crashApplicationToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.crashApplicationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.crashApplicationToolStripMenuItem.Name = "crashApplicationToolStripMenuItem";
            // Inside a drop-down, the menu's layout recalculates item widths. The 250 given here
            // and the 247 of the separators are therefore starting values, and the drop-down
            // widens to fit its longest text.
            this.crashApplicationToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.crashApplicationToolStripMenuItem.TagEx = null;
            this.crashApplicationToolStripMenuItem.Text = "Crash Application ...";
            this.crashApplicationToolStripMenuItem.Click += new System.EventHandler(this.crashApplicationToolStripMenuItem_Click);
            // 
            // crashDriverIncludingOSToolStripMenuItem
            // 
            this.crashDriverIncludingOSToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRShield;
            this.crashDriverIncludingOSToolStripMenuItem.MenuItemAvailableForUser = true;
            this.crashDriverIncludingOSToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.crashDriverIncludingOSToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.crashDriverIncludingOSToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.crashDriverIncludingOSToolStripMenuItem.Name = "crashDriverIncludingOSToolStripMenuItem";
            this.crashDriverIncludingOSToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.crashDriverIncludingOSToolStripMenuItem.TagEx = null;
            this.crashDriverIncludingOSToolStripMenuItem.Text = "Crash Windows (BSOD) ...";
            this.crashDriverIncludingOSToolStripMenuItem.Click += new System.EventHandler(this.crashDriverIncludingOSToolStripMenuItem_Click);
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            // A separator has no text and no handler. Its 6-pixel height is what draws the thin
            // divider, which sets the two crash entries apart from the user interface entry below
            // it.
            this.toolStripMenuItem22.Size = new System.Drawing.Size(247, 6);
            this.toolStripMenuItem22.TagEx = null;
            // 
            // drToolStripMenuItemClassUserInterfaceDetails
            // 
            this.drToolStripMenuItemClassUserInterfaceDetails.Image = global::DeviceRemover.Properties.Resources.DRShield;
            this.drToolStripMenuItemClassUserInterfaceDetails.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassUserInterfaceDetails.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassUserInterfaceDetails.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassUserInterfaceDetails.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassUserInterfaceDetails.Name = "drToolStripMenuItemClassUserInterfaceDetails";
            this.drToolStripMenuItemClassUserInterfaceDetails.Size = new System.Drawing.Size(250, 22);
            this.drToolStripMenuItemClassUserInterfaceDetails.TagEx = null;
            this.drToolStripMenuItemClassUserInterfaceDetails.Text = "User Interface Details/Modification ...";
            this.drToolStripMenuItemClassUserInterfaceDetails.Click += new System.EventHandler(this.drToolStripMenuItemClassUserInterfaceDetails_Click);
            // 
            // drToolStripSeparatorClass14
            // 
            this.drToolStripSeparatorClass14.Name = "drToolStripSeparatorClass14";
            this.drToolStripSeparatorClass14.Size = new System.Drawing.Size(247, 6);
            this.drToolStripSeparatorClass14.TagEx = null;
            // 
            // showApplicationPerformanceDataToolStripMenuItem
            // 
            this.showApplicationPerformanceDataToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRPerformanceData;
            // Of the Debug entries with text, this is the only one whose image is
            // DRPerformanceData instead of DRShield.
            this.showApplicationPerformanceDataToolStripMenuItem.MenuItemAvailableForUser = true;
            this.showApplicationPerformanceDataToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.showApplicationPerformanceDataToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.showApplicationPerformanceDataToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.showApplicationPerformanceDataToolStripMenuItem.Name = "showApplicationPerformanceDataToolStripMenuItem";
            this.showApplicationPerformanceDataToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.showApplicationPerformanceDataToolStripMenuItem.TagEx = null;
            this.showApplicationPerformanceDataToolStripMenuItem.Text = "Show Application Performance Data";
            this.showApplicationPerformanceDataToolStripMenuItem.Click += new System.EventHandler(this.showApplicationPerformanceDataToolStripMenuItem_Click);
            // 
            // imageListDRDeviceClassImages
            // 
            this.imageListDRDeviceClassImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDRDeviceClassImages.ImageStream")));
            // Pixels of exactly this magenta in the stored bitmaps are drawn transparent. Any
            // image added to this list must use the same key colour for its background, or the
            // background shows as a solid magenta fill.
            this.imageListDRDeviceClassImages.TransparentColor = System.Drawing.Color.Magenta;
            // SetKeyName only names an image already present at that index in the stream loaded
            // above. It adds nothing, and it throws if the stream holds fewer images than the
            // index requires. Index 0, DRComputer.ico, is the device tree's default icon through
            // the ImageIndex and SelectedImageIndex of 0 set further down.
            this.imageListDRDeviceClassImages.Images.SetKeyName(0, "DRComputer.ico");
            // No property set in this method refers to index 1, DRWarning.ico. A tree node only
            // shows it when that node's own ImageIndex or ImageKey points to it.
            this.imageListDRDeviceClassImages.Images.SetKeyName(1, "DRWarning.ico");
            // 
            // imageListDRDevicesTreeImages
            // 
            this.imageListDRDevicesTreeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDRDevicesTreeImages.ImageStream")));
            this.imageListDRDevicesTreeImages.TransparentColor = System.Drawing.Color.Magenta;
            // This list is the device tab control's ImageList, so each tab page's ImageIndex
            // points into it; the Devices Tree page uses 1, which is DRDeviceTree.ico. Inserting
            // an image ahead of an existing one shifts every later index, and the tabs show the
            // wrong icons unless their ImageIndex values are moved as well.
            this.imageListDRDevicesTreeImages.Images.SetKeyName(0, "DRRefreshList.ico");
            this.imageListDRDevicesTreeImages.Images.SetKeyName(1, "DRDeviceTree.ico");
            this.imageListDRDevicesTreeImages.Images.SetKeyName(2, "DRServicesAndDrivers.ico");
            this.imageListDRDevicesTreeImages.Images.SetKeyName(3, "DRDriversAndServices.ico");
            this.imageListDRDevicesTreeImages.Images.SetKeyName(4, "DRProcessesAndHandles.ico");
            // 
            // statusStripDRMainStatusStrip
            // 
            this.statusStripDRMainStatusStrip.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The six labels pair a bold caption with a value label for device name, class and
            // status, shown left to right in array order. The name and class value labels are
            // green and use "-" as both text and tooltip until they are filled.
            this.statusStripDRMainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                { this.toolStripStatusLabelDeviceName, this.toolStripStatusLabelDeviceNameInfo, this.toolStripStatusLabelDeviceClass, this.toolStripStatusLabelDeviceClassInfo, this.toolStripStatusLabelDeviceStatus, this.toolStripStatusLabelDeviceStatusInfo });
            // At y=599 with a height of 22, this strip ends at y=621. That is exactly where the
            // instance-id strip below begins, so the two strips stack with no gap and the lower
            // one ends at y=643.
            this.statusStripDRMainStatusStrip.Location = new System.Drawing.Point(0, 599);
            this.statusStripDRMainStatusStrip.Name = "statusStripDRMainStatusStrip";
            this.statusStripDRMainStatusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // StatusStrip shows no item tooltips unless this is true. Without it, the AutoToolTip
            // and ToolTipText values on the labels below would never appear.
            this.statusStripDRMainStatusStrip.ShowItemToolTips = true;
            this.statusStripDRMainStatusStrip.Size = new System.Drawing.Size(911, 22);
            // With the resize grip turned off, nothing is drawn in the strip's right corner, and
            // the labels keep the full 911-pixel width.
            this.statusStripDRMainStatusStrip.SizingGrip = false;
            this.statusStripDRMainStatusStrip.TabIndex = 4;
            this.statusStripDRMainStatusStrip.TagEx = null;
            this.toolStripStatusLabelDeviceName.AutoToolTip = true;
            // Each caption label sets its own bold Font rather than inheriting the strip's regular
            // Arial at 8.25 points. That is why captions appear bold while the strip's own font
            // stays regular.
            this.toolStripStatusLabelDeviceName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelDeviceName.Name = "toolStripStatusLabelDeviceName";
            this.toolStripStatusLabelDeviceName.Size = new System.Drawing.Size(80, 17);
            this.toolStripStatusLabelDeviceName.TagEx = null;
            this.toolStripStatusLabelDeviceName.Text = "Device Name:";
            // ToolTipText repeats the caption. With AutoToolTip true, an empty ToolTipText would
            // fall back to the label's Text, so here both routes give the same words.
            this.toolStripStatusLabelDeviceName.ToolTipText = "Device Name:";
            // 
            // toolStripStatusLabelDeviceNameInfo
            // 
            this.toolStripStatusLabelDeviceNameInfo.AutoToolTip = true;
            this.toolStripStatusLabelDeviceNameInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Green marks this as a value label. The caption beside it keeps the default text
            // colour, so the two read as a label and value pair.
            this.toolStripStatusLabelDeviceNameInfo.ForeColor = System.Drawing.Color.Green;
            // ImageAlign only matters once an Image is assigned to this label. None is set in this
            // method, so this setting has no visible effect when the form opens.
            this.toolStripStatusLabelDeviceNameInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelDeviceNameInfo.Name = "toolStripStatusLabelDeviceNameInfo";
            // The 11-pixel width only fits the "-" placeholder. Status labels size themselves to
            // their text while AutoSize is on, which is the default, so a longer device name
            // widens the label at run time.
            this.toolStripStatusLabelDeviceNameInfo.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabelDeviceNameInfo.TagEx = null;
            this.toolStripStatusLabelDeviceNameInfo.Text = "-";
            this.toolStripStatusLabelDeviceNameInfo.ToolTipText = "-";
            // 
            // toolStripStatusLabelDeviceClass
            // 
            this.toolStripStatusLabelDeviceClass.AutoToolTip = true;
            this.toolStripStatusLabelDeviceClass.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelDeviceClass.Name = "toolStripStatusLabelDeviceClass";
            this.toolStripStatusLabelDeviceClass.Size = new System.Drawing.Size(80, 17);
            this.toolStripStatusLabelDeviceClass.TagEx = null;
            this.toolStripStatusLabelDeviceClass.Text = "Device Class:";
            this.toolStripStatusLabelDeviceClass.ToolTipText = "Device Class:";
            // 
            // toolStripStatusLabelDeviceClassInfo
            // 
            this.toolStripStatusLabelDeviceClassInfo.AutoToolTip = true;
            this.toolStripStatusLabelDeviceClassInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelDeviceClassInfo.ForeColor = System.Drawing.Color.Green;
            this.toolStripStatusLabelDeviceClassInfo.Name = "toolStripStatusLabelDeviceClassInfo";
            this.toolStripStatusLabelDeviceClassInfo.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabelDeviceClassInfo.TagEx = null;
            this.toolStripStatusLabelDeviceClassInfo.Text = "-";
            this.toolStripStatusLabelDeviceClassInfo.ToolTipText = "-";
            // 
            // toolStripStatusLabelDeviceStatus
            // 
            this.toolStripStatusLabelDeviceStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The status caption does not set AutoToolTip, but its ToolTipText is filled in. The
            // tooltip still appears, because ToolTipText is used directly whenever it is not
            // empty.
            this.toolStripStatusLabelDeviceStatus.Name = "toolStripStatusLabelDeviceStatus";
            this.toolStripStatusLabelDeviceStatus.Size = new System.Drawing.Size(84, 17);
            this.toolStripStatusLabelDeviceStatus.TagEx = null;
            this.toolStripStatusLabelDeviceStatus.Text = "Device Status:";
            this.toolStripStatusLabelDeviceStatus.ToolTipText = "Device Status:";
            // 
            // toolStripStatusLabelDeviceStatusInfo
            // 
            this.toolStripStatusLabelDeviceStatusInfo.Name = "toolStripStatusLabelDeviceStatusInfo";
            // Unlike the name and class value labels, this one sets no Font, ForeColor or
            // AutoToolTip. It therefore shows in the strip's regular Arial and default colour; any
            // colouring of the device status has to come from code that sets these at run time.
            this.toolStripStatusLabelDeviceStatusInfo.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabelDeviceStatusInfo.TagEx = null;
            this.toolStripStatusLabelDeviceStatusInfo.Text = "-";
            this.toolStripStatusLabelDeviceStatusInfo.ToolTipText = "-";
            // 
            // saveFileDialogDRExportDL
            // 
            this.saveFileDialogDRExportDL.FilterIndex = 0;
            // ShowHelp adds a Help button to the save dialog. Pressing it raises the dialog's
            // HelpRequest event rather than closing the dialog.
            this.saveFileDialogDRExportDL.ShowHelp = true;
            // With this set, a file name that has more than one dot is matched against the filter
            // by its full multi-part extension, not only by the text after the last dot.
            this.saveFileDialogDRExportDL.SupportMultiDottedExtensions = true;
            // 
            // timerGeneric500Timer
            // 
            this.timerGeneric500Timer.Enabled = true;
            // Interval is in milliseconds, so the Tick handler runs about twice a second. Enabled
            // is already true, so ticking begins with the form and needs no separate Start call.
            this.timerGeneric500Timer.Interval = 500;
            this.timerGeneric500Timer.Tick += new System.EventHandler(this.timerGeneric500Timer_Tick);
            // 
            // imageListDRTreeViewStateImages
            // 
            this.imageListDRTreeViewStateImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDRTreeViewStateImages.ImageStream")));
            this.imageListDRTreeViewStateImages.TransparentColor = System.Drawing.Color.Magenta;
            // When a tree has CheckBoxes on and a StateImageList assigned, it draws the first
            // image for an unchecked node and the second for a checked one. Indexes 0 and 1 must
            // stay in this unchecked-then-checked order, or every checkbox shows the opposite
            // state.
            this.imageListDRTreeViewStateImages.Images.SetKeyName(0, "DRCheckBoxUnChecked.bmp");
            this.imageListDRTreeViewStateImages.Images.SetKeyName(1, "DRCheckBoxChecked.bmp");
            // 
            // imageListServiceStatusImages
            // 
            this.imageListServiceStatusImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListServiceStatusImages.ImageStream")));
            this.imageListServiceStatusImages.TransparentColor = System.Drawing.Color.Magenta;
            // Seven keys, 0 to 6, name the images in the stream loaded above: a generic services
            // icon, running, stopped, paused, unknown, then a service icon and a driver icon. Any
            // code that picks a service icon by index or by key depends on this exact order and
            // these exact names.
            this.imageListServiceStatusImages.Images.SetKeyName(0, "services.ico");
            this.imageListServiceStatusImages.Images.SetKeyName(1, "servicerunning.ico");
            this.imageListServiceStatusImages.Images.SetKeyName(2, "servicestopped.ico");
            this.imageListServiceStatusImages.Images.SetKeyName(3, "servicepaused.ico");
            this.imageListServiceStatusImages.Images.SetKeyName(4, "serviceunknown.ico");
            this.imageListServiceStatusImages.Images.SetKeyName(5, "serviceicon.ico");
            this.imageListServiceStatusImages.Images.SetKeyName(6, "drivericon.ico");
            // 
            // printDialogDeviceRemover
            //
            this.printDialogDeviceRemover.AllowCurrentPage = true;
            // AllowCurrentPage, AllowSelection and AllowSomePages turn on the Current Page,
            // Selection and Pages options. The user's choice comes back in
            // PrinterSettings.PrintRange, and the printing code has to read it for these options
            // to change what is printed.
            this.printDialogDeviceRemover.AllowSelection = true;
            this.printDialogDeviceRemover.AllowSomePages = true;
            this.printDialogDeviceRemover.ShowHelp = true;
            // UseEXDialog true selects the newer style of the Windows print dialog instead of the
            // older one. ShowHelp, set just above, adds its Help button.
            this.printDialogDeviceRemover.UseEXDialog = true;
            //
            // printDocumentDeviceRemover
            //
            this.printDocumentDeviceRemover.PrintPage +=
                new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentDeviceRemover_PrintPage);
            //
            // printPreviewDialogDeviceRemover
            //
            this.printPreviewDialogDeviceRemover.AutoScrollMargin = new System.Drawing.Size(0, 0);
            // A print preview renders pages by raising the same PrintPage event on the document it
            // is given. Preview and printing therefore share the one drawing handler wired just
            // above, and that handler must set HasMorePages to true to produce more than one page.
            this.printPreviewDialogDeviceRemover.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            // 400 by 300 is only the starting client size. The user can enlarge the preview window
            // after it opens.
            this.printPreviewDialogDeviceRemover.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialogDeviceRemover.Enabled = true;
            // The icon is still loaded from the resource set even though ShowIcon is false below.
            // The resource entry must exist for the cast to receive an icon, and the icon stays
            // available if ShowIcon is later turned on.
            this.printPreviewDialogDeviceRemover.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialogDeviceRemover.Icon")));
            this.printPreviewDialogDeviceRemover.Name = "printPreviewDialogDeviceRemover";
            this.printPreviewDialogDeviceRemover.ShowIcon = false;
            // Visible false keeps the preview window hidden after construction. It appears only
            // when ShowDialog or Show is called on it.
            this.printPreviewDialogDeviceRemover.Visible = false;
            //
            // drToolStripClassDRMainToolStrip
            //
            this.drToolStripClassDRMainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            // Buttons appear left to right in array order, each followed by a separator except the
            // last, which is the Display Mode drop-down. Adding a button means adding its
            // separator next to it to keep that spacing.
            this.drToolStripClassDRMainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDeviceEvents,
            this.toolStripSeparator6,
            this.toolStripButtonPrintDevices,
            this.toolStripSeparator5,
            this.toolStripButtonSearchForDevice,
            this.drToolStripSeparatorClass3,
            this.drToolStripButtonClassSearchServiceOrDevice,
            this.toolStripSeparator4,
            this.toolStripButtonReloadDevicesList,
            this.toolStripSeparator3,
            this.toolStripDropDownButtonDisplayMode});
            // At y=24 with a height of 25, the tool strip ends at y=49. The split container below
            // starts at y=52, leaving a 3-pixel gap between them.
            this.drToolStripClassDRMainToolStrip.Location = new System.Drawing.Point(0, 24);
            this.drToolStripClassDRMainToolStrip.Name = "drToolStripClassDRMainToolStrip";
            // Professional rendering matches the two status strips, so the tool strip and the
            // status strips draw with the same colour scheme.
            this.drToolStripClassDRMainToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drToolStripClassDRMainToolStrip.Size = new System.Drawing.Size(911, 25);
            this.drToolStripClassDRMainToolStrip.Stretch = true;
            this.drToolStripClassDRMainToolStrip.TabIndex = 18;
            this.drToolStripClassDRMainToolStrip.TagEx = null;
            // 
            // toolStripButtonDeviceEvents
            //
            this.toolStripButtonDeviceEvents.Image = global::DeviceRemover.Properties.Resources.DRDeviceEventsLog;
            // Magenta pixels in the button image are drawn transparent, the same key colour used
            // by the image lists above. Resource images for the toolbar must use it for their
            // background.
            this.toolStripButtonDeviceEvents.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeviceEvents.Name = "toolStripButtonDeviceEvents";
            this.toolStripButtonDeviceEvents.Size = new System.Drawing.Size(95, 22);
            this.toolStripButtonDeviceEvents.TagEx = null;
            this.toolStripButtonDeviceEvents.Text = "Device Events";
            this.toolStripButtonDeviceEvents.Click += new System.EventHandler(this.toolStripButtonDeviceEvents_Click);
            // 
            // toolStripSeparator6
            //
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator6.TagEx = null;
            // 
            // toolStripButtonPrintDevices
            //
            this.toolStripButtonPrintDevices.Image = global::DeviceRemover.Properties.Resources.DRPrint;
            this.toolStripButtonPrintDevices.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrintDevices.Name = "toolStripButtonPrintDevices";
            this.toolStripButtonPrintDevices.Size = new System.Drawing.Size(109, 22);
            this.toolStripButtonPrintDevices.TagEx = null;
            this.toolStripButtonPrintDevices.Text = "Print Device Tree";
            this.toolStripButtonPrintDevices.Click += new System.EventHandler(this.toolStripButtonPrintDevices_Click);
            // 
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator5.TagEx = null;
            // 
            // toolStripButtonSearchForDevice
            //
            this.toolStripButtonSearchForDevice.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.toolStripButtonSearchForDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSearchForDevice.Name = "toolStripButtonSearchForDevice";
            this.toolStripButtonSearchForDevice.Size = new System.Drawing.Size(112, 22);
            this.toolStripButtonSearchForDevice.TagEx = null;
            this.toolStripButtonSearchForDevice.Text = "Search for Device";
            this.toolStripButtonSearchForDevice.Click += new System.EventHandler(this.toolStripButtonSearchForDevice_Click);
            // 
            // drToolStripSeparatorClass3
            // 
            this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
            this.drToolStripSeparatorClass3.Size = new System.Drawing.Size(6, 25);
            this.drToolStripSeparatorClass3.TagEx = null;
            // 
            // drToolStripButtonClassSearchServiceOrDevice
            //
            this.drToolStripButtonClassSearchServiceOrDevice.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            // Both search buttons use the same DRSearch image, so only their text tells the device
            // search apart from the service and driver search.
            this.drToolStripButtonClassSearchServiceOrDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.drToolStripButtonClassSearchServiceOrDevice.Name = "drToolStripButtonClassSearchServiceOrDevice";
            this.drToolStripButtonClassSearchServiceOrDevice.Size = new System.Drawing.Size(148, 22);
            this.drToolStripButtonClassSearchServiceOrDevice.TagEx = null;
            this.drToolStripButtonClassSearchServiceOrDevice.Text = "Search for Service/Driver";
            this.drToolStripButtonClassSearchServiceOrDevice.Click += new System.EventHandler(this.drToolStripButtonClassSearchServiceOrDevice_Click);
            // 
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator4.TagEx = null;
            // 
            // toolStripButtonReloadDevicesList
            //
            this.toolStripButtonReloadDevicesList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.toolStripButtonReloadDevicesList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReloadDevicesList.Name = "toolStripButtonReloadDevicesList";
            this.toolStripButtonReloadDevicesList.Size = new System.Drawing.Size(125, 22);
            this.toolStripButtonReloadDevicesList.TagEx = null;
            this.toolStripButtonReloadDevicesList.Text = "Reload Devices Tree";
            this.toolStripButtonReloadDevicesList.Click += new System.EventHandler(this.toolStripButtonReloadDevicesList_Click);
            // 
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator3.TagEx = null;
            // 
            // toolStripDropDownButtonDisplayMode
            //
            this.toolStripDropDownButtonDisplayMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem,
            this.showAllOnSystemDetectedDevicesToolStripMenuItem,
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem,
            this.showOnlyHiddenDetachedDevicesToolStripMenuItem});
            // None of the four display-mode entries sets CheckOnClick. Clicking one therefore does
            // not move the checkmark by itself; each Click handler has to set or clear Checked to
            // keep a single entry marked.
            this.toolStripDropDownButtonDisplayMode.Image = global::DeviceRemover.Properties.Resources.DRDeviceTree;
            this.toolStripDropDownButtonDisplayMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonDisplayMode.Name = "toolStripDropDownButtonDisplayMode";
            this.toolStripDropDownButtonDisplayMode.Size = new System.Drawing.Size(99, 22);
            this.toolStripDropDownButtonDisplayMode.TagEx = null;
            // The drop-down button opens its menu when clicked and has no Click handler of its
            // own. Each display mode acts only through the handler of the entry chosen.
            this.toolStripDropDownButtonDisplayMode.Text = "Display Mode";
            // 
            // showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem
            // 
            this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.MenuItemAvailableForUser = true;
            this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Name = "showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem";
            this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Size = new System.Drawing.Size(357, 22);
            this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.TagEx = null;
            this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Text = "Show all on System detected Devices + Classes (TreeView)";
            this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Click += new System.EventHandler(this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem_Click);
            // 
            // showAllOnSystemDetectedDevicesToolStripMenuItem
            // 
            this.showAllOnSystemDetectedDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.showAllOnSystemDetectedDevicesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.showAllOnSystemDetectedDevicesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.showAllOnSystemDetectedDevicesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.showAllOnSystemDetectedDevicesToolStripMenuItem.Name = "showAllOnSystemDetectedDevicesToolStripMenuItem";
            this.showAllOnSystemDetectedDevicesToolStripMenuItem.Size = new System.Drawing.Size(357, 22);
            this.showAllOnSystemDetectedDevicesToolStripMenuItem.TagEx = null;
            this.showAllOnSystemDetectedDevicesToolStripMenuItem.Text = "Show all on System detected Devices";
            this.showAllOnSystemDetectedDevicesToolStripMenuItem.Click += new System.EventHandler(this.showAllOnSystemDetectedDevicesToolStripMenuItem_Click);
            // 
            // showOnlyPhysicallyPresentDevicesToolStripMenuItem
            // 
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = true;
            // Checked true already implies CheckState.Checked, so the two settings agree. "Show
            // only physically present Devices" is the only entry that starts marked, which makes
            // it the initial display mode.
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Name = "showOnlyPhysicallyPresentDevicesToolStripMenuItem";
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Size = new System.Drawing.Size(357, 22);
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.TagEx = null;
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Text = "Show only physically present Devices";
            this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Click += new System.EventHandler(this.showOnlyPhysicallyPresentDevicesToolStripMenuItem_Click);
            // 
            // showOnlyHiddenDetachedDevicesToolStripMenuItem
            // 
            this.showOnlyHiddenDetachedDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.showOnlyHiddenDetachedDevicesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.showOnlyHiddenDetachedDevicesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.showOnlyHiddenDetachedDevicesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.showOnlyHiddenDetachedDevicesToolStripMenuItem.Name = "showOnlyHiddenDetachedDevicesToolStripMenuItem";
            this.showOnlyHiddenDetachedDevicesToolStripMenuItem.Size = new System.Drawing.Size(357, 22);
            this.showOnlyHiddenDetachedDevicesToolStripMenuItem.TagEx = null;
            this.showOnlyHiddenDetachedDevicesToolStripMenuItem.Text = "Show only hidden/detached Devices";
            this.showOnlyHiddenDetachedDevicesToolStripMenuItem.Click += new System.EventHandler(this.showOnlyHiddenDetachedDevicesToolStripMenuItem_Click_1);
            // 
            // buttonExecuteCommand
            // 
            this.buttonExecuteCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // Anchored to the bottom and right edges, the Run button keeps its distance from the
            // lower right corner when the form is resized. It stays beside Exit while the command
            // box between the label and the buttons stretches.
            this.buttonExecuteCommand.ButtonExecutesPrivilegedOperation = false;
            this.buttonExecuteCommand.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonExecuteCommand.ButtonrivilegedCommandTypeStrings = null;
            this.buttonExecuteCommand.Cursor = System.Windows.Forms.Cursors.Hand;
            // Run uses bold Microsoft Sans Serif, like the label and the command box. Exit uses
            // regular Arial, so the Run button stands out from Exit.
            this.buttonExecuteCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExecuteCommand.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
            this.buttonExecuteCommand.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // At x=739 and 75 wide, Run spans 739 to 814. Exit starts at 834, leaving 20 pixels
            // between the two buttons, and both sit at y=564 in the strip of form below the split
            // container.
            this.buttonExecuteCommand.Location = new System.Drawing.Point(739, 564);
            this.buttonExecuteCommand.Name = "buttonExecuteCommand";
            this.buttonExecuteCommand.Size = new System.Drawing.Size(75, 25);
            this.buttonExecuteCommand.TabIndex = 17;
            this.buttonExecuteCommand.TagEx = null;
            // The ampersand makes Alt+R press this button from anywhere on the form, as long as no
            // other control claims the same access key.
            this.buttonExecuteCommand.Text = "&Run";
            this.buttonExecuteCommand.UseVisualStyleBackColor = true;
            this.buttonExecuteCommand.Click += new System.EventHandler(this.buttonExecuteCommand_Click);
            // 
            // textBoxCommand
            // 
            this.textBoxCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // Suggest mode with a custom source draws suggestions only from the box's
            // AutoCompleteCustomSource collection. While that collection is empty, typing shows no
            // suggestions.
            this.textBoxCommand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxCommand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBoxCommand.EmptyTextMessage = "Enter your Command here...";
            this.textBoxCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCommand.ForeColor = System.Drawing.Color.Navy;
            // With HideSelection false, selected text stays highlighted after focus moves to the
            // Run button or elsewhere.
            this.textBoxCommand.HideSelection = false;
            // At x=107 and 626 wide, the box spans 107 to 733, ending 6 pixels before Run at 739.
            // Its left, right and bottom anchors keep both gaps when the form width changes.
            this.textBoxCommand.Location = new System.Drawing.Point(107, 565);
            this.textBoxCommand.Name = "textBoxCommand";
            this.textBoxCommand.Size = new System.Drawing.Size(626, 20);
            // TabIndex 0 puts the command box first in its container's tab order, so it takes
            // focus before the buttons when tabbing starts.
            this.textBoxCommand.TabIndex = 0;
            this.textBoxCommand.TagEx = null;
            // KeyDown fires for every key, including Enter, before any KeyPress. This is where a
            // key can be handled and marked as handled before the text box acts on it.
            this.textBoxCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCommand_KeyDown);
            // 
            // labelEnterCommand
            //
            this.labelEnterCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // AutoSize lets the label fit its text, so the 99 by 13 size below is only what the
            // text measured when the layout was saved.
            this.labelEnterCommand.AutoSize = true;
            this.labelEnterCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At x=2 and 99 wide, the label ends at 101, 6 pixels before the command box at 107.
            // Anchored bottom-left, it stays level with the box when the form is resized.
            this.labelEnterCommand.Location = new System.Drawing.Point(2, 568);
            this.labelEnterCommand.Name = "labelEnterCommand";
            this.labelEnterCommand.Size = new System.Drawing.Size(99, 13);
            this.labelEnterCommand.TabIndex = 15;
            this.labelEnterCommand.TagEx = null;
            this.labelEnterCommand.Text = "Enter Command:";
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.ButtonExecutesPrivilegedOperation = false;
            this.buttonExit.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonExit.ButtonrivilegedCommandTypeStrings = null;
            this.buttonExit.Cursor = System.Windows.Forms.Cursors.Hand;
            // Exit uses regular Arial at 8.25 points, unlike the bold Run button beside it.
            this.buttonExit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExit.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // At x=834 and 75 wide, Exit ends at 909, 2 pixels inside the 911-wide client area.
            // The bottom-right anchor keeps that margin on resize.
            this.buttonExit.Location = new System.Drawing.Point(834, 564);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 25);
            this.buttonExit.TabIndex = 14;
            this.buttonExit.TagEx = null;
            // The ampersand makes Alt+E the access key for Exit. It must stay unique among the
            // form's access keys for the shortcut to go to this button.
            this.buttonExit.Text = "&Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // statusStripDRDeviceInstanceIDStatusStrip
            // 
            this.statusStripDRDeviceInstanceIDStatusStrip.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The lower strip holds three items: a bold caption, a green value label that starts
            // as "-", and a date-and-time label that fills the remaining width.
            this.statusStripDRDeviceInstanceIDStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                { this.toolStripStatusLabelDeviceInstance, this.toolStripStatusLabelDeviceInstanceInfo, this.toolStripStatusLabelDateAndTime });
            // At y=621, this strip sits directly under the device strip at 599 + 22. Its own
            // 22-pixel height ends at y=643.
            this.statusStripDRDeviceInstanceIDStatusStrip.Location = new System.Drawing.Point(0, 621);
            this.statusStripDRDeviceInstanceIDStatusStrip.Name = "statusStripDRDeviceInstanceIDStatusStrip";
            this.statusStripDRDeviceInstanceIDStatusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStripDRDeviceInstanceIDStatusStrip.ShowItemToolTips = true;
            this.statusStripDRDeviceInstanceIDStatusStrip.Size = new System.Drawing.Size(911, 22);
            // Tab order 3 here and 4 on the strip above only order these strips among the form's
            // direct children. Neither strip takes focus during normal use.
            this.statusStripDRDeviceInstanceIDStatusStrip.TabIndex = 3;
            this.statusStripDRDeviceInstanceIDStatusStrip.TagEx = null;
            // 
            // toolStripStatusLabelDeviceInstance
            // 
            this.toolStripStatusLabelDeviceInstance.AutoToolTip = true;
            this.toolStripStatusLabelDeviceInstance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelDeviceInstance.Name = "toolStripStatusLabelDeviceInstance";
            // The 109-pixel width fits the caption text. It sets the starting point from which the
            // value label and the springing date label are laid out to the right.
            this.toolStripStatusLabelDeviceInstance.Size = new System.Drawing.Size(109, 17);
            this.toolStripStatusLabelDeviceInstance.TagEx = null;
            this.toolStripStatusLabelDeviceInstance.Text = "Device Instance Id:";
            this.toolStripStatusLabelDeviceInstance.ToolTipText = "Device Instance Id:";
            // 
            // toolStripStatusLabelDeviceInstanceInfo
            // 
            this.toolStripStatusLabelDeviceInstanceInfo.AutoToolTip = true;
            this.toolStripStatusLabelDeviceInstanceInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelDeviceInstanceInfo.ForeColor = System.Drawing.Color.Green;
            this.toolStripStatusLabelDeviceInstanceInfo.Name = "toolStripStatusLabelDeviceInstanceInfo";
            this.toolStripStatusLabelDeviceInstanceInfo.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabelDeviceInstanceInfo.TagEx = null;
            this.toolStripStatusLabelDeviceInstanceInfo.Text = "-";
            this.toolStripStatusLabelDeviceInstanceInfo.ToolTipText = "-";
            // 
            // toolStripStatusLabelDateAndTime
            // 
            this.toolStripStatusLabelDateAndTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelDateAndTime.Name = "toolStripStatusLabelDateAndTime";
            this.toolStripStatusLabelDateAndTime.Size = new System.Drawing.Size(776, 17);
            // Spring makes this label take whatever width the other two items leave free in the
            // strip. The 776 here is just the share it had when the layout was saved, and it
            // changes with the form width.
            this.toolStripStatusLabelDateAndTime.Spring = true;
            this.toolStripStatusLabelDateAndTime.TagEx = null;
            this.toolStripStatusLabelDateAndTime.Text = "-";
            // Right alignment within the springing label pushes its text against the strip's right
            // edge, away from the instance-id text on the left.
            this.toolStripStatusLabelDateAndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripStatusLabelDateAndTime.ToolTipText = "-";
            // 
            // splitContainerDRDevicesAndOutput
            // 
            this.splitContainerDRDevicesAndOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // The 3D border takes 2 pixels on each side, which is why the group box docked inside
            // Panel1 is 907 wide in a 911-wide container.
            this.splitContainerDRDevicesAndOutput.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // From y=52 with a height of 505, the split container ends at y=557. This leaves the
            // band from 557 to 599 for the command row at y=564–589, and its four-edge anchor
            // grows it with the form while that row stays below.
            this.splitContainerDRDevicesAndOutput.Location = new System.Drawing.Point(0, 52);
            this.splitContainerDRDevicesAndOutput.Name = "splitContainerDRDevicesAndOutput";
            // Horizontal orientation stacks Panel1 above Panel2 with a horizontal splitter,
            // putting the devices group on top and the lower tab control underneath.
            this.splitContainerDRDevicesAndOutput.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerDRDevicesAndOutput.Panel1.Controls.Add(this.groupBoxDRDevicesList);
            this.splitContainerDRDevicesAndOutput.Panel2.Controls.Add(this.drTabControlClassLowerPane);
            this.splitContainerDRDevicesAndOutput.Size = new System.Drawing.Size(911, 505);
            // SplitterDistance 324 is the height of the top panel. Taking 4 pixels of 3D border
            // from it gives the group box its saved height of 320.
            this.splitContainerDRDevicesAndOutput.SplitterDistance = 324;
            this.splitContainerDRDevicesAndOutput.TabIndex = 1;
            this.splitContainerDRDevicesAndOutput.TagEx = null;
            // 
            // groupBoxDRDevicesList
            // 
            this.groupBoxDRDevicesList.Controls.Add(this.drButtonClassCreateServiceEntry);
            // Controls added earlier sit higher in the z-order, so the create-service and trigger
            // buttons lie above the tab control wherever they overlap. Overlap only arises if
            // sizes change, since the tab control ends at y=282 and the buttons start at 289.
            this.groupBoxDRDevicesList.Controls.Add(this.buttonTriggerHWDetection);
            this.groupBoxDRDevicesList.Controls.Add(this.drTabControlDRDevicesListAndTree);
            this.groupBoxDRDevicesList.Controls.Add(this.buttonReloadDevicesList);
            this.groupBoxDRDevicesList.Controls.Add(this.buttonRemoveAllChecked);
            this.groupBoxDRDevicesList.Controls.Add(this.buttonRemoveSelected);
            // Dock Fill makes the group box take all of Panel1. Its 907 by 320 size follows the
            // panel and is overwritten whenever the splitter moves.
            this.groupBoxDRDevicesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDRDevicesList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDRDevicesList.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDRDevicesList.Name = "groupBoxDRDevicesList";
            this.groupBoxDRDevicesList.Size = new System.Drawing.Size(907, 320);
            this.groupBoxDRDevicesList.TabIndex = 7;
            this.groupBoxDRDevicesList.TabStop = false;
            this.groupBoxDRDevicesList.TagEx = null;
            // 
            // drButtonClassCreateServiceEntry
            // 
            this.drButtonClassCreateServiceEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // The create-service button is anchored bottom-right and gets the same privilege
            // defaults as the other custom buttons. Because it starts hidden, it takes no room and
            // cannot be clicked until code makes it visible.
            this.drButtonClassCreateServiceEntry.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCreateServiceEntry.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCreateServiceEntry.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCreateServiceEntry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCreateServiceEntry.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassCreateServiceEntry.Image = global::DeviceRemover.Properties.Resources.DRCreateServiceDriver;
            this.drButtonClassCreateServiceEntry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // At y=289 and 25 high, the bottom row of buttons ends at 314, 6 pixels above the
            // group box's 320 bottom. It sits 7 pixels below the tab control, which ends at 20 +
            // 262 = 282.
            this.drButtonClassCreateServiceEntry.Location = new System.Drawing.Point(423, 289);
            this.drButtonClassCreateServiceEntry.Name = "drButtonClassCreateServiceEntry";
            this.drButtonClassCreateServiceEntry.Size = new System.Drawing.Size(147, 25);
            this.drButtonClassCreateServiceEntry.TabIndex = 20;
            this.drButtonClassCreateServiceEntry.TagEx = null;
            this.drButtonClassCreateServiceEntry.Text = "&Create Service ...";
            this.drButtonClassCreateServiceEntry.UseVisualStyleBackColor = true;
            // Visible false hides this button when the form opens. Its Click subscription stays
            // attached, so showing the button is enough to make it work.
            this.drButtonClassCreateServiceEntry.Visible = false;
            this.drButtonClassCreateServiceEntry.Click += new System.EventHandler(this.drButtonClassCreateServiceEntry_Click);
            // 
            // buttonTriggerHWDetection
            // 
            this.buttonTriggerHWDetection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // The trigger button is anchored bottom-left, so it stays at x=174 while the
            // create-service button, anchored right, moves with the right edge as the form widens.
            this.buttonTriggerHWDetection.ButtonExecutesPrivilegedOperation = false;
            this.buttonTriggerHWDetection.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonTriggerHWDetection.ButtonrivilegedCommandTypeStrings = null;
            this.buttonTriggerHWDetection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTriggerHWDetection.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            this.buttonTriggerHWDetection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // The trigger button spans x=174 to 335 and the create-service button 423 to 570, so
            // at the saved size the two do not overlap.
            this.buttonTriggerHWDetection.Location = new System.Drawing.Point(174, 289);
            this.buttonTriggerHWDetection.Name = "buttonTriggerHWDetection";
            this.buttonTriggerHWDetection.Size = new System.Drawing.Size(161, 25);
            this.buttonTriggerHWDetection.TabIndex = 19;
            this.buttonTriggerHWDetection.TagEx = null;
            this.buttonTriggerHWDetection.Text = "Trigger HW Detection";
            this.buttonTriggerHWDetection.UseVisualStyleBackColor = true;
            this.buttonTriggerHWDetection.Click += new System.EventHandler(this.buttonTriggerHWDetection_Click);
            // 
            // drTabControlDRDevicesListAndTree
            // 
            this.drTabControlDRDevicesListAndTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // The order of these Add calls is the order of the tabs, from Devices Tree through
            // System Running Processes. A TabPage's own TabIndex does not change where its tab
            // appears.
            this.drTabControlDRDevicesListAndTree.Controls.Add(this.tabPageDevicesTree);
            this.drTabControlDRDevicesListAndTree.Controls.Add(this.tabPageDevicesList);
            this.drTabControlDRDevicesListAndTree.Controls.Add(this.tabPageDriversAndServices);
            this.drTabControlDRDevicesListAndTree.Controls.Add(this.tabPageMemoryLoadedDrivers);
            this.drTabControlDRDevicesListAndTree.Controls.Add(this.tabPageSystemRunningProcesses);
            // The hand cursor set here applies over the tab headers. Child controls inside the
            // pages set their own cursor where they need another one.
            this.drTabControlDRDevicesListAndTree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlDRDevicesListAndTree.HotTrack = true;
            // Tab pages take their ImageIndex from this list, so the header icons depend on the
            // key order set on imageListDRDevicesTreeImages above.
            this.drTabControlDRDevicesListAndTree.ImageList = this.imageListDRDevicesTreeImages;
            this.drTabControlDRDevicesListAndTree.Location = new System.Drawing.Point(10, 20);
            this.drTabControlDRDevicesListAndTree.Name = "drTabControlDRDevicesListAndTree";
            // Index 0 is the first page added, Devices Tree, so that page is shown when the form
            // opens.
            this.drTabControlDRDevicesListAndTree.SelectedIndex = 0;
            this.drTabControlDRDevicesListAndTree.ShowToolTips = true;
            this.drTabControlDRDevicesListAndTree.Size = new System.Drawing.Size(887, 262);
            this.drTabControlDRDevicesListAndTree.TabIndex = 18;
            this.drTabControlDRDevicesListAndTree.TagEx = null;
            // Selecting fires before the switch to a new tab, and the handler can set e.Cancel to
            // keep the current page. A switch made in code by setting SelectedIndex also raises
            // it.
            this.drTabControlDRDevicesListAndTree.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.drTabControlDRDevicesListAndTree_Selecting);
            // 
            // tabPageDevicesTree
            // 
            this.tabPageDevicesTree.Controls.Add(this.drSplitContainerClassDeviceTreeAndDeviceProperties);
            // ImageIndex 1 selects DRDeviceTree.ico from the tab control's image list.
            this.tabPageDevicesTree.ImageIndex = 1;
            // The page sits at (4, 23) inside the 887 by 262 tab control: 4 pixels of border on
            // each side and a 23-pixel header row give 4 + 879 + 4 = 887 and 23 + 235 + 4 = 262.
            this.tabPageDevicesTree.Location = new System.Drawing.Point(4, 23);
            this.tabPageDevicesTree.Name = "tabPageDevicesTree";
            this.tabPageDevicesTree.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDevicesTree.Size = new System.Drawing.Size(879, 235);
            // This TabIndex only orders the page among the tab control's children for keyboard
            // focus. The page is still the first tab because it was added first.
            this.tabPageDevicesTree.TabIndex = 1;
            this.tabPageDevicesTree.TagEx = null;
            this.tabPageDevicesTree.Text = "Devices Tree";
            this.tabPageDevicesTree.UseVisualStyleBackColor = true;
            // 
            // drSplitContainerClassDeviceTreeAndDeviceProperties
            // 
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // No Orientation is set, so the default vertical split puts the tree on the left and
            // the properties group on the right. The VSplit cursor matches a splitter that is
            // dragged left and right.
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Location = new System.Drawing.Point(3, 3);
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Name = "drSplitContainerClassDeviceTreeAndDeviceProperties";
            // 
            // drSplitContainerClassDeviceTreeAndDeviceProperties.Panel1
            // 
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Panel1.Controls.Add(this.drGroupBoxClassSystemDevicesTree);
            // 
            // drSplitContainerClassDeviceTreeAndDeviceProperties.Panel2
            // 
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Panel2.Controls.Add(this.drGroupBoxClassSystemDeviceTreesProperty);
            // With the page's 3-pixel padding, the docked container fills 879 - 6 = 873 by 235 - 6
            // = 229.
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Size = new System.Drawing.Size(873, 229);
            // SplitterDistance 544 is the left panel's width. With a 1-pixel single border on each
            // side, the tree group box inside it measures 542 by 227.
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.SplitterDistance = 544;
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.TabIndex = 1;
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.TagEx = null;
            // 
            // drGroupBoxClassSystemDevicesTree
            // 
            this.drGroupBoxClassSystemDevicesTree.Controls.Add(this.drTreeViewDRAvailableDevicesTree);
            this.drGroupBoxClassSystemDevicesTree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassSystemDevicesTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSystemDevicesTree.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSystemDevicesTree.Name = "drGroupBoxClassSystemDevicesTree";
            // 542 by 227 equals the 544-wide left panel and 229-high container, each less the 2
            // pixels of single border. Dock Fill keeps the group box matched to the panel as the
            // splitter moves.
            this.drGroupBoxClassSystemDevicesTree.Size = new System.Drawing.Size(542, 227);
            this.drGroupBoxClassSystemDevicesTree.TabIndex = 1;
            this.drGroupBoxClassSystemDevicesTree.TabStop = false;
            this.drGroupBoxClassSystemDevicesTree.TagEx = null;
            this.drGroupBoxClassSystemDevicesTree.Text = "System Devices Tree:";
            // 
            // drTreeViewDRAvailableDevicesTree
            // 
            this.drTreeViewDRAvailableDevicesTree.CheckBoxes = true;
            // Assigning the context menu here makes it open on a right click anywhere in the tree,
            // including over empty space where no node is under the mouse. The Opening handler
            // below has to allow for that case.
            this.drTreeViewDRAvailableDevicesTree.ContextMenuStrip = this.contextMenuStripDRDevicesMenu;
            this.drTreeViewDRAvailableDevicesTree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTreeViewDRAvailableDevicesTree.Dock = System.Windows.Forms.DockStyle.Fill;
            // OwnerDrawText draws lines, icons and checkboxes normally but hands each node's text
            // to the DrawNode handler. That handler must draw the text itself or set e.DrawDefault
            // to true, or node labels appear blank.
            this.drTreeViewDRAvailableDevicesTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            // Green is the tree's default text colour and the ForeColor that DrawNode receives. A
            // custom DrawNode handler decides whether to use it.
            this.drTreeViewDRAvailableDevicesTree.ForeColor = System.Drawing.Color.Green;
            this.drTreeViewDRAvailableDevicesTree.FullRowSelect = true;
            // With HideSelection false, the selected node stays highlighted after focus moves to
            // the context menu, the status strips or the command box, so the highlight keeps
            // matching the device the rest of the form shows.
            this.drTreeViewDRAvailableDevicesTree.HideSelection = false;
            // HotTracking underlines the node label under the mouse. Together with the hand
            // cursor, this makes labels look clickable.
            this.drTreeViewDRAvailableDevicesTree.HotTracking = true;
            // Nodes without their own image fall back to index 0 of imageListDRDeviceClassImages,
            // which is DRComputer.ico. SelectedImageIndex is also 0, so the icon does not change
            // when a node is selected.
            this.drTreeViewDRAvailableDevicesTree.ImageIndex = 0;
            this.drTreeViewDRAvailableDevicesTree.ImageList = this.imageListDRDeviceClassImages;
            // At (3, 16) and 536 by 208, the tree fills the group box inside its 3-pixel side
            // borders and 16-pixel caption: 3 + 536 + 3 = 542 and 16 + 208 + 3 = 227.
            this.drTreeViewDRAvailableDevicesTree.Location = new System.Drawing.Point(3, 16);
            this.drTreeViewDRAvailableDevicesTree.Name = "drTreeViewDRAvailableDevicesTree";
            this.drTreeViewDRAvailableDevicesTree.OverrideDoubleClick = true;
            this.drTreeViewDRAvailableDevicesTree.SelectedImageIndex = 0;
            // ShowNodeToolTips shows each node's own ToolTipText on hover. Nodes whose ToolTipText
            // is empty show no tooltip.
            this.drTreeViewDRAvailableDevicesTree.ShowNodeToolTips = true;
            this.drTreeViewDRAvailableDevicesTree.Size = new System.Drawing.Size(536, 208);
            // The two state images are the unchecked and checked boxes loaded above. Because
            // CheckBoxes is on, the tree draws them in place of the system checkboxes.
            this.drTreeViewDRAvailableDevicesTree.StateImageList = this.imageListDRTreeViewStateImages;
            this.drTreeViewDRAvailableDevicesTree.TabIndex = 0;
            this.drTreeViewDRAvailableDevicesTree.TagEx = null;
            this.drTreeViewDRAvailableDevicesTree.TreeViewDescription = null;
            // AfterCheck runs after a node's Checked value has changed. Setting Checked on other
            // nodes from inside it raises AfterCheck again for each of them, so any cascade
            // written there has to guard against re-entry.
            this.drTreeViewDRAvailableDevicesTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.drTreeViewDRDeviceTree_AfterCheck);
            this.drTreeViewDRAvailableDevicesTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.drTreeViewDRDeviceTree_DrawNode);
            this.drTreeViewDRAvailableDevicesTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.drTreeViewDRDeviceTree_AfterSelect);
            // BeforeCheck runs before the change and can set e.Cancel to keep the node's current
            // state, which is the point where a node can be kept from being checked.
            this.drTreeViewDRAvailableDevicesTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.drTreeViewDRDeviceTree_BeforeCheck);
            // KeyPress carries only character keys and follows KeyDown for the same keystroke.
            // Keys such as Delete or the arrow keys reach only the KeyDown handler wired below.
            this.drTreeViewDRAvailableDevicesTree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drTreeViewDRDeviceTree_KeyPress);
            // BeforeSelect can set e.Cancel to keep the current selection. AfterSelect, wired
            // above, then does not fire for that attempt.
            this.drTreeViewDRAvailableDevicesTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.drTreeViewDRAvailableDevicesTree_BeforeSelect);
            this.drTreeViewDRAvailableDevicesTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drTreeViewDRDeviceTree_KeyDown);
            // 
            // contextMenuStripDRDevicesMenu
            // 
            this.contextMenuStripDRDevicesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                {
                    this.selectedDeviceNamedrToolStripMenuItemClass, this.drToolStripSeparatorClassLowerDeviceDescription, this.deviceOperationsAndCommandsdrToolStripMenuItemClass,
                    this.toolStripMenuItem5, this.checkAllToolStripMenuItem, this.unCheckAllToolStripMenuItem, this.expandAllNodesToolStripMenuItem, this.collapseAllNodesToolStripMenuItem,
                    this.jumpToDeviceInTreeViewToolStripMenuItem, this.jumpToDeviceInListViewToolStripMenuItem, this.drToolStripMenuItemClassOpenSearchWithDeviceProperty,
                    this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty, this.toolStripMenuItem11, this.reloadDevicesListToolStripMenuItemContext, this.triggerHardwareDetectionToolStripMenuItemDropDown,
                    this.drToolStripSeparatorClass63, this.drToolStripMenuItemClassSearchForHardware, this.toolStripMenuItem9, this.copyToolStripMenuItem,
                    this.drToolStripMenuItemClassPrintSelectedDeviceInformation, this.drToolStripSeparatorClass11, this.deviceDetailsToolStripMenuItem, this.deviceRegistryDataDetailsdrToolStripMenuItemClass,
                    this.deviceAdvancedPropertiesdrToolStripMenuItemClass, this.devicePropertiesToolStripMenuItem});
            // Entries appear top to bottom in array order, starting with the selected-device
            // header, then a divider, then the operations submenu. The item fields named
            // toolStripMenuItem5, 9 and 11 and the drToolStripSeparatorClass fields sit where
            // dividers break the list into groups.
            this.contextMenuStripDRDevicesMenu.Name = "contextMenuStripDRDevicesMenu";
            // The 267 by 458 size is what the menu measured when saved. A context menu sizes
            // itself to its visible items when it opens, so hiding entries makes it shorter.
            this.contextMenuStripDRDevicesMenu.Size = new System.Drawing.Size(267, 458);
            this.contextMenuStripDRDevicesMenu.TagEx = null;
            // Opening fires each time just before the menu shows. The handler can update item text
            // and state for the current node, or set e.Cancel to stop the menu from appearing.
            this.contextMenuStripDRDevicesMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDRDevicesMenu_Opening);
            // 
            // selectedDeviceNamedrToolStripMenuItemClass
            // 
            this.selectedDeviceNamedrToolStripMenuItemClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The first entry uses bold Tahoma, so it reads as a header above the commands. It
            // still has its own Click handler and can be chosen like any other entry.
            this.selectedDeviceNamedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.selectedDeviceNamedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.selectedDeviceNamedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.selectedDeviceNamedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.selectedDeviceNamedrToolStripMenuItemClass.Name = "selectedDeviceNamedrToolStripMenuItemClass";
            this.selectedDeviceNamedrToolStripMenuItemClass.Size = new System.Drawing.Size(266, 22);
            this.selectedDeviceNamedrToolStripMenuItemClass.TagEx = null;
            // The "-" text is a placeholder that stays on the header entry until code writes the
            // selected device's name into it.
            this.selectedDeviceNamedrToolStripMenuItemClass.Text = "-";
            this.selectedDeviceNamedrToolStripMenuItemClass.Click += new System.EventHandler(this.selectedDeviceNamedrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClassLowerDeviceDescription
            // 
            this.drToolStripSeparatorClassLowerDeviceDescription.Name = "drToolStripSeparatorClassLowerDeviceDescription";
            // This divider separates the header entry from the command entries and submenus below
            // it.
            this.drToolStripSeparatorClassLowerDeviceDescription.Size = new System.Drawing.Size(263, 6);
            this.drToolStripSeparatorClassLowerDeviceDescription.TagEx = null;
            // 
            // deviceOperationsAndCommandsdrToolStripMenuItemClass
            // 
            this.deviceOperationsAndCommandsdrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
                {
                    this.toolStripMenuItemRemoveDevice, this.removeAllCheckedToolStripMenuItemContext, this.toolStripMenuItem18, this.tryEjectDeviceToolStripMenuItem, this.toolStripMenuItem20,
                    this.resetSelectedDevicedrToolStripMenuItemClass, this.restartSelectedDevicedrToolStripMenuItemClass, this.drToolStripSeparatorClass61,
                    this.uninstallDeviceDriverPackagedrToolStripMenuItemClass, this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass, this.drToolStripSeparatorClass56,
                    this.startSelectedDevicedrToolStripMenuItemClass, this.stopSelectedDevicedrToolStripMenuItemClass, this.drToolStripSeparatorClass2, this.enableDeviceToolStripMenuItem,
                    this.disableDeviceToolStripMenuItem, this.toolStripSeparator7, this.updateDeviceDriverToolStripMenuItem, this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass,
                    this.deviceProblemWizardtoolStripMenuItem, this.backupSelectedDevicesDriverstoolStripMenuItem, this.savedetailedDeviceInformationtoolStripMenuItem, this.toolStripMenuItem15,
                    this.exportDeviceRegistryDatadrToolStripMenuItemClass, this.openDeviceRegistryKeyToolStripMenuItem});
            // The submenu's array order groups removal, eject, reset and restart, driver package
            // uninstall, start and stop, enable and disable, driver update and export, and
            // registry commands. The toolStripMenuItem18, 20 and 15 fields and the
            // drToolStripSeparatorClass fields between them are the dividers.
            this.deviceOperationsAndCommandsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.deviceOperationsAndCommandsdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.deviceOperationsAndCommandsdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.deviceOperationsAndCommandsdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.deviceOperationsAndCommandsdrToolStripMenuItemClass.Name = "deviceOperationsAndCommandsdrToolStripMenuItemClass";
            this.deviceOperationsAndCommandsdrToolStripMenuItemClass.Size = new System.Drawing.Size(266, 22);
            this.deviceOperationsAndCommandsdrToolStripMenuItemClass.TagEx = null;
            this.deviceOperationsAndCommandsdrToolStripMenuItemClass.Text = "Device Operations and Commands";
            // 
            // toolStripMenuItemRemoveDevice
            //
            this.toolStripMenuItemRemoveDevice.Image = global::DeviceRemover.Properties.Resources.DRRemoveSelectedSmall;
            // The image is aligned to the left of the entry, and the shortcut set below is shown
            // on its right.
            this.toolStripMenuItemRemoveDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripMenuItemRemoveDevice.MenuItemAvailableForUser = true;
            this.toolStripMenuItemRemoveDevice.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemRemoveDevice.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemRemoveDevice.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemRemoveDevice.Name = "toolStripMenuItemRemoveDevice";
            // Delete is the shortcut for removing the selected device, and it appears beside the
            // entry's text in the menu. Remove all checked, below, uses Ctrl+Shift+Delete, so the
            // two never share a key.
            this.toolStripMenuItemRemoveDevice.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.toolStripMenuItemRemoveDevice.Size = new System.Drawing.Size(297, 22);
            this.toolStripMenuItemRemoveDevice.TagEx = null;
            this.toolStripMenuItemRemoveDevice.Text = "Remove selected Device";
            this.toolStripMenuItemRemoveDevice.Click += new System.EventHandler(this.removeSelectedToolStripMenuItem_Click);
            // 
            // removeAllCheckedToolStripMenuItemContext
            //
            this.removeAllCheckedToolStripMenuItemContext.Image = global::DeviceRemover.Properties.Resources.DRRemoveAllSelectedSmall;
            this.removeAllCheckedToolStripMenuItemContext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.removeAllCheckedToolStripMenuItemContext.MenuItemAvailableForUser = true;
            this.removeAllCheckedToolStripMenuItemContext.MenuItemExecutesPrivilegedOperation = false;
            this.removeAllCheckedToolStripMenuItemContext.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.removeAllCheckedToolStripMenuItemContext.MenuItemPrivilegedCommandTypeStrings = null;
            this.removeAllCheckedToolStripMenuItemContext.Name = "removeAllCheckedToolStripMenuItemContext";
            // The OR of Keys.RButton (2), MButton (4), Back (8) and Space (32) is 46, which is the
            // value of Keys.Delete. Adding Shift and Control makes the shortcut Ctrl+Shift+Delete;
            // rewriting it as Keys.Delete | Keys.Shift | Keys.Control gives the same value.
            this.removeAllCheckedToolStripMenuItemContext.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Control)));
            // Entries in this submenu are 297 wide and its dividers 294. The submenu still widens
            // to its longest text when laid out.
            this.removeAllCheckedToolStripMenuItemContext.Size = new System.Drawing.Size(297, 22);
            this.removeAllCheckedToolStripMenuItemContext.TagEx = null;
            this.removeAllCheckedToolStripMenuItemContext.Text = "Remove all checked";
            this.removeAllCheckedToolStripMenuItemContext.Click += new System.EventHandler(this.removeAllCheckedToolStripMenuItem_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(294, 6);
            this.toolStripMenuItem18.TagEx = null;
            // 
            // tryEjectDeviceToolStripMenuItem
            // 
            this.tryEjectDeviceToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DREjectDevice;
            // Left alignment of the eject image matches the removal entries above, so the icons
            // line up in one column.
            this.tryEjectDeviceToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tryEjectDeviceToolStripMenuItem.MenuItemAvailableForUser = true;
            this.tryEjectDeviceToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.tryEjectDeviceToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tryEjectDeviceToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.tryEjectDeviceToolStripMenuItem.Name = "tryEjectDeviceToolStripMenuItem";
            this.tryEjectDeviceToolStripMenuItem.Size = new System.Drawing.Size(297, 22);
            this.tryEjectDeviceToolStripMenuItem.TagEx = null;
            this.tryEjectDeviceToolStripMenuItem.Text = "Try Eject selected Device";
            this.tryEjectDeviceToolStripMenuItem.Click += new System.EventHandler(this.tryEjectDeviceToolStripMenuItem_Click);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Size = new System.Drawing.Size(294, 6);
            this.toolStripMenuItem20.TagEx = null;
            // 
            // resetSelectedDevicedrToolStripMenuItemClass
            // 
            this.resetSelectedDevicedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRImport;
            // This is the only menu item in this method with MenuItemAvailableForUser set to
            // false. It is also hidden below, so it starts neither shown nor marked as available.
            this.resetSelectedDevicedrToolStripMenuItemClass.MenuItemAvailableForUser = false;
            this.resetSelectedDevicedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.resetSelectedDevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.resetSelectedDevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.resetSelectedDevicedrToolStripMenuItemClass.Name = "resetSelectedDevicedrToolStripMenuItemClass";
            this.resetSelectedDevicedrToolStripMenuItemClass.Size = new System.Drawing.Size(297, 22);
            this.resetSelectedDevicedrToolStripMenuItemClass.TagEx = null;
            this.resetSelectedDevicedrToolStripMenuItemClass.Text = "Reset selected Device";
            // Visible false removes the reset entry from the submenu's layout. Its Click
            // subscription stays in place if code shows it later.
            this.resetSelectedDevicedrToolStripMenuItemClass.Visible = false;
            this.resetSelectedDevicedrToolStripMenuItemClass.Click += new System.EventHandler(this.resetSelectedDevicedrToolStripMenuItemClass_Click);
            // 
            // restartSelectedDevicedrToolStripMenuItemClass
            // 
            this.restartSelectedDevicedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRRestartDevice;
            // Restart sits directly after the hidden reset entry, so the group between the two
            // dividers shows only Restart at start.
            this.restartSelectedDevicedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.restartSelectedDevicedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.restartSelectedDevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.restartSelectedDevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.restartSelectedDevicedrToolStripMenuItemClass.Name = "restartSelectedDevicedrToolStripMenuItemClass";
            this.restartSelectedDevicedrToolStripMenuItemClass.Size = new System.Drawing.Size(297, 22);
            this.restartSelectedDevicedrToolStripMenuItemClass.TagEx = null;
            this.restartSelectedDevicedrToolStripMenuItemClass.Text = "Restart selected Device";
            this.restartSelectedDevicedrToolStripMenuItemClass.Click += new System.EventHandler(this.restartSelectedDevicedrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass61
            // 
            this.drToolStripSeparatorClass61.Name = "drToolStripSeparatorClass61";
            this.drToolStripSeparatorClass61.Size = new System.Drawing.Size(294, 6);
            this.drToolStripSeparatorClass61.TagEx = null;
            // 
            // uninstallDeviceDriverPackagedrToolStripMenuItemClass
            // 
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRBuilderDialogRremove;
            // Magenta pixels of the DRBuilderDialogRremove image are drawn transparent, and both
            // uninstall entries set this the same way.
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.Name = "uninstallDeviceDriverPackagedrToolStripMenuItemClass";
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.Size = new System.Drawing.Size(297, 22);
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.TagEx = null;
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.Text = "Uninstall Device Driver Package ...";
            this.uninstallDeviceDriverPackagedrToolStripMenuItemClass.Click += new System.EventHandler(this.uninstallDeviceDriverPackagedrToolStripMenuItemClass_Click);
            // 
            // uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass
            // 
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRBuilderDialogRremove;
            // Both uninstall entries share one image and differ only in text and handler: one
            // names the driver package alone, the other the package and its binaries.
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.Name = "uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass";
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.Size = new System.Drawing.Size(297, 22);
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.TagEx = null;
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.Text = "Uninstall Device Driver Package and Binaries...";
            this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass.Click += new System.EventHandler(this.uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass56
            // 
            this.drToolStripSeparatorClass56.Name = "drToolStripSeparatorClass56";
            this.drToolStripSeparatorClass56.Size = new System.Drawing.Size(294, 6);
            this.drToolStripSeparatorClass56.TagEx = null;
            // 
            // startSelectedDevicedrToolStripMenuItemClass
            // 
            this.startSelectedDevicedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRStart;
            // Start and stop form their own group between two dividers, with the DRStart and
            // DRStop images telling them apart.
            this.startSelectedDevicedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.startSelectedDevicedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.startSelectedDevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.startSelectedDevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.startSelectedDevicedrToolStripMenuItemClass.Name = "startSelectedDevicedrToolStripMenuItemClass";
            this.startSelectedDevicedrToolStripMenuItemClass.Size = new System.Drawing.Size(297, 22);
            this.startSelectedDevicedrToolStripMenuItemClass.TagEx = null;
            this.startSelectedDevicedrToolStripMenuItemClass.Text = "Start selected Device";
            this.startSelectedDevicedrToolStripMenuItemClass.Click += new System.EventHandler(this.startSelectedDevicedrToolStripMenuItemClass_Click);
            // 
            // stopSelectedDevicedrToolStripMenuItemClass
            // 
            this.stopSelectedDevicedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRStop;
            // The stop entry takes DRStop as its image and the same availability and privilege
            // defaults as the start entry above it.
            this.stopSelectedDevicedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.stopSelectedDevicedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.stopSelectedDevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
        }
    }
}
