/*
 * Lays out the tool strip buttons, the display-mode drop-down, the command row, the status strip
 * and the upper devices pane, then wires each control's events to handlers of DRMainForm. Besides
 * loading images from the project's resources, it only assigns properties and nests controls:
 * child controls go into containers, menu items into the device context menu and its operations
 * submenu, and column headers into the device list. The devices tree and the devices list share
 * one context menu and one image list of class icons. As a result, the same menu handlers run for
 * either view, and an icon index means the same picture in both. Every control field must already
 * hold an instance before this runs. The method is meant to run once, because each event
 * subscription made here adds to the ones already present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;

using System.Drawing;
using System.Windows.Forms.VisualStyles;
using System.IO.Pipes;

using System.Security.Principal;
using System.Security.Permissions;
using System.ComponentModel;

using Microsoft.Win32;
using System.ServiceProcess;
using System.Security.Cryptography;

using DeviceRemover.Classes;

using CommonHelpers.AdvancedDataGridView;
using System.Runtime;
using CommonHelpers;
using System.Resources;
using System.Xml.XPath;
using System.Web;
using DeviceRemover.Classes.Native;
using DeviceRemover.Classes.Native.NtDll;


namespace DeviceRemover
{
    internal partial class DRMainForm : DRBaseForm
    {
		/// <summary>
		/// Configures controls that already exist, so the fields must be constructed first; any
		/// still null makes the first property assignment on it throw a NullReferenceException.
		/// Each += below adds a subscription rather than replacing one. A second call would
		/// therefore run every handler twice per event, so this must stay a one-time setup step.
		/// TagEx, MenuItemAvailableForUser and EmptyTextMessage are not members of the standard
		/// WinForms classes, so these fields are of the project's own control types.
		/// </summary>
		private void InitializeToolStripAndDeviceTree()
        {
            //
			// toolStripButtonSearchForDevice
			//
			this.toolStripButtonSearchForDevice.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearch));
			// Pixels in the bitmap that exactly match magenta are drawn transparent, so the
			// image's magenta background does not show on the strip. The same setting recurs on
			// most image-bearing items below for the same reason.
			this.toolStripButtonSearchForDevice.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.toolStripButtonSearchForDevice.Name = "toolStripButtonSearchForDevice";
			// A button is 22 px high and the separators below are 25 px high, which matches the
			// strip's item row. The widths 118, 156, 132 and 108 fit each button's text plus its
			// 16-px-class icon.
			this.toolStripButtonSearchForDevice.Size = new global::System.Drawing.Size(118, 22);
			this.toolStripButtonSearchForDevice.TagEx = null;
            this.toolStripButtonSearchForDevice.Text = "Search for Device";
			// Subscribed with += like every handler here, so renaming the handler method means
			// changing this line as well.
			this.toolStripButtonSearchForDevice.Click += new global::System.EventHandler(this.toolStripButtonSearchForDevice_Click);
			this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
			this.drToolStripSeparatorClass3.Size = new global::System.Drawing.Size(6, 25);
            this.drToolStripSeparatorClass3.TagEx = null;
			// Both search buttons use the same DRSearch image, so only their text tells them
			// apart. The context menu's "Open Search with Device Property" entry reuses that image
			// too.
			this.drToolStripButtonClassSearchServiceOrDevice.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearch));
			this.drToolStripButtonClassSearchServiceOrDevice.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.drToolStripButtonClassSearchServiceOrDevice.Name = "drToolStripButtonClassSearchServiceOrDevice";
			this.drToolStripButtonClassSearchServiceOrDevice.Size = new global::System.Drawing.Size(156, 22);
			this.drToolStripButtonClassSearchServiceOrDevice.TagEx = null;
			this.drToolStripButtonClassSearchServiceOrDevice.Text = "Search for Service/Driver";
			this.drToolStripButtonClassSearchServiceOrDevice.Click += new global::System.EventHandler(this.drToolStripButtonClassSearchServiceOrDevice_Click);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new global::System.Drawing.Size(6, 25);
            this.toolStripSeparator4.TagEx = null;
			// This toolbar reload uses its own handler, toolStripButtonReloadDevicesList_Click.
			// The context menu's reload entry uses
			// reloadDevicesListToolStripMenuItemContext_Click, so a change to reload behaviour has
			// to reach both paths.
			this.toolStripButtonReloadDevicesList.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRefreshSmall));
			this.toolStripButtonReloadDevicesList.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.toolStripButtonReloadDevicesList.Name = "toolStripButtonReloadDevicesList";
			this.toolStripButtonReloadDevicesList.Size = new global::System.Drawing.Size(132, 22);
			this.toolStripButtonReloadDevicesList.TagEx = null;
			this.toolStripButtonReloadDevicesList.Text = "Reload Devices Tree";
			this.toolStripButtonReloadDevicesList.Click += new global::System.EventHandler(this.toolStripButtonReloadDevicesList_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new global::System.Drawing.Size(6, 25);
            this.toolStripSeparator3.TagEx = null;
			// The four entries are the display modes. Only "Show only physically present Devices"
			// starts checked. CheckOnClick is left at its default of false, so clicking an entry
			// moves no check mark by itself, and the click handlers must update Checked on all
			// four to keep one mode marked.
			this.toolStripDropDownButtonDisplayMode.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
			this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem,
			this.showAllOnSystemDetectedDevicesToolStripMenuItem,
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem,
			this.showOnlyHiddendetachedDevicesToolStripMenuItem});
			this.toolStripDropDownButtonDisplayMode.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRDeviceTree));
			this.toolStripDropDownButtonDisplayMode.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.toolStripDropDownButtonDisplayMode.Name = "toolStripDropDownButtonDisplayMode";
			this.toolStripDropDownButtonDisplayMode.Size = new global::System.Drawing.Size(108, 22);
			this.toolStripDropDownButtonDisplayMode.TagEx = null;
			this.toolStripDropDownButtonDisplayMode.Text = "Display Mode";
			// Each display-mode entry gets a 379 px width, sized for the longest text, "Show all
			// on System detected Devices + Classes (TreeView)". The other three take the same
			// width so the drop-down stays a single column.
			this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.MenuItemAvailableForUser = true;
			this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Name = "showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem";
			this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Size = new global::System.Drawing.Size(379, 22);
			this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.TagEx = null;
			this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Text = "Show all on System detected Devices + Classes (TreeView)";
			this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Click += new global::System.EventHandler(this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem_Click);
			this.showAllOnSystemDetectedDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
			this.showAllOnSystemDetectedDevicesToolStripMenuItem.Name = "showAllOnSystemDetectedDevicesToolStripMenuItem";
			this.showAllOnSystemDetectedDevicesToolStripMenuItem.Size = new global::System.Drawing.Size(379, 22);
			this.showAllOnSystemDetectedDevicesToolStripMenuItem.TagEx = null;
			this.showAllOnSystemDetectedDevicesToolStripMenuItem.Text = "Show all on System detected Devices";
			this.showAllOnSystemDetectedDevicesToolStripMenuItem.Click += new global::System.EventHandler(this.showAllOnSystemDetectedDevicesToolStripMenuItem_Click);
			// Checked and CheckState are set together so both report the same starting state. This
			// is the only display-mode entry that starts checked.
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = true;
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.CheckState = global::System.Windows.Forms.CheckState.Checked;
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Name = "showOnlyPhysicallyPresentDevicesToolStripMenuItem";
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Size = new global::System.Drawing.Size(379, 22);
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.TagEx = null;
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Text = "Show only physically present Devices";
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Click += new global::System.EventHandler(this.showOnlyPhysicallyPresentDevicesToolStripMenuItem_Click);
			this.showOnlyHiddendetachedDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
			this.showOnlyHiddendetachedDevicesToolStripMenuItem.Name = "showOnlyHiddendetachedDevicesToolStripMenuItem";
			this.showOnlyHiddendetachedDevicesToolStripMenuItem.Size = new global::System.Drawing.Size(379, 22);
			this.showOnlyHiddendetachedDevicesToolStripMenuItem.TagEx = null;
			this.showOnlyHiddendetachedDevicesToolStripMenuItem.Text = "Show only hidden/detached Devices";
			// This handler name ends in "_Click_1", unlike its siblings. Any rename of that method
			// has to keep this subscription in step.
			this.showOnlyHiddendetachedDevicesToolStripMenuItem.Click += new global::System.EventHandler(this.showOnlyHiddendetachedDevicesToolStripMenuItem_Click_1);
			// Anchored to the bottom and right edges, the Run button keeps its distance to those
			// edges when the form is resized. It sits at x 739 and is 75 px wide, so its right
			// edge is at 814, leaving 20 px before the Exit button at 834.
			this.buttonExecuteCommand.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExecuteCommand.Cursor = global::System.Windows.Forms.Cursors.Hand;
			// The final byte argument is the GDI character set; 0 selects the ANSI set. The same
			// value appears on every font built in this method.
			this.buttonExecuteCommand.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonExecuteCommand.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRunCommand));
			this.buttonExecuteCommand.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonExecuteCommand.Location = new global::System.Drawing.Point(739, 564);
			this.buttonExecuteCommand.Name = "buttonExecuteCommand";
			this.buttonExecuteCommand.Size = new global::System.Drawing.Size(75, 25);
			this.buttonExecuteCommand.TabIndex = 17;
            this.buttonExecuteCommand.TagEx = null;
            // The ampersand makes "R" the mnemonic, so Alt+R clicks the Run button. The ampersand
            // itself is not shown; the R is underlined.
            this.buttonExecuteCommand.Text = "&Run";
			this.buttonExecuteCommand.UseVisualStyleBackColor = true;
			this.buttonExecuteCommand.Click += new global::System.EventHandler(this.buttonExecuteCommand_Click);
			// Anchored left, right and bottom, the text box widens with the form. It starts at x
			// 107 and is 626 px wide, ending at 733. That is 6 px left of the Run button at 739,
			// and because both follow the right edge, the 6 px gap stays as the form grows.
			this.textBoxCommand.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
			// SuggestAppend both lists matches and completes the typed text inline. With
			// CustomSource, the candidates come only from the box's AutoCompleteCustomSource
			// strings, so while that collection is empty nothing is suggested.
			this.textBoxCommand.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.textBoxCommand.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBoxCommand.EmptyTextMessage = "Enter your Command here...";
			this.textBoxCommand.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxCommand.ForeColor = global::System.Drawing.Color.Navy;
			// With HideSelection off, selected command text stays highlighted after focus moves,
			// for example to the Run button.
			this.textBoxCommand.HideSelection = false;
			this.textBoxCommand.Location = new global::System.Drawing.Point(107, 565);
			this.textBoxCommand.Name = "textBoxCommand";
			this.textBoxCommand.Size = new global::System.Drawing.Size(626, 20);
			this.textBoxCommand.TabIndex = 16;
            this.textBoxCommand.TagEx = null;
			// TextChanged fires after every change to Text, including changes made by code, not
			// only typing. Handlers that set Text themselves will re-enter it.
			this.textBoxCommand.TextChanged += new global::System.EventHandler(this.textBoxCommand_TextChanged);
			// KeyDown fires before the key changes the text, so the handler sees keys such as
			// Enter with the box contents still as typed.
			this.textBoxCommand.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.textBoxCommand_KeyDown);
			// Anchored bottom-left with AutoSize on, the label's 99x13 size is recomputed from its
			// text and font. It spans x 2 to about 101, just before the text box at 107.
			this.labelEnterCommand.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
			this.labelEnterCommand.AutoSize = true;
			this.labelEnterCommand.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelEnterCommand.Location = new global::System.Drawing.Point(2, 568);
			this.labelEnterCommand.Name = "labelEnterCommand";
			this.labelEnterCommand.Size = new global::System.Drawing.Size(99, 13);
			// Among these sibling controls the tab order follows TabIndex: Exit is 14, this label
			// 15, the command box 16 and Run 17. Tabbing therefore goes from Exit to the command
			// box and then to Run.
			this.labelEnterCommand.TabIndex = 15;
            this.labelEnterCommand.TagEx = null;
            this.labelEnterCommand.Text = "Enter Command:";
			// Exit sits at x 834 and is 75 px wide, so it ends at 909, 2 px inside the 911 px
			// width used by the status strip and split container.
			this.buttonExit.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExit.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.buttonExit.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonExit.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRExit));
			this.buttonExit.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonExit.Location = new global::System.Drawing.Point(834, 564);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new global::System.Drawing.Size(75, 25);
			this.buttonExit.TabIndex = 14;
            this.buttonExit.TagEx = null;
            this.buttonExit.Text = "&Exit";
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Click += new global::System.EventHandler(this.buttonExit_Click);
			// The status strip holds three labels in order: a bold caption, a green info value and
			// a date/time label that springs to fill the remaining width.
			this.statusStripDRDeviceInstanceIDStatusStrip.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusStripDRDeviceInstanceIDStatusStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabelDeviceInstance,
			this.toolStripStatusLabelDeviceInstanceInfo,
			this.toolStripStatusLabelDateAndTime});
			this.statusStripDRDeviceInstanceIDStatusStrip.Location = new global::System.Drawing.Point(0, 621);
			this.statusStripDRDeviceInstanceIDStatusStrip.Name = "statusStripDRDeviceInstanceIDStatusStrip";
			// Professional render mode draws the strip with the standard professional color table
			// rather than the system renderer.
			this.statusStripDRDeviceInstanceIDStatusStrip.RenderMode = global::System.Windows.Forms.ToolStripRenderMode.Professional;
			// StatusStrip defaults to hiding item tooltips, so this must be on for the AutoToolTip
			// labels below to show anything. AutoToolTip uses the label's Text as its tooltip when
			// ToolTipText is empty.
			this.statusStripDRDeviceInstanceIDStatusStrip.ShowItemToolTips = true;
			this.statusStripDRDeviceInstanceIDStatusStrip.Size = new global::System.Drawing.Size(911, 22);
			this.statusStripDRDeviceInstanceIDStatusStrip.TabIndex = 3;
            this.statusStripDRDeviceInstanceIDStatusStrip.TagEx = null;
			this.toolStripStatusLabelDeviceInstance.AutoToolTip = true;
			this.toolStripStatusLabelDeviceInstance.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripStatusLabelDeviceInstance.Name = "toolStripStatusLabelDeviceInstance";
			this.toolStripStatusLabelDeviceInstance.Size = new global::System.Drawing.Size(109, 17);
            this.toolStripStatusLabelDeviceInstance.TagEx = null;
            this.toolStripStatusLabelDeviceInstance.Text = "Device Instance Id:";
			// AutoToolTip lets a value cut off by the narrow strip still be read in full by
			// hovering.
			this.toolStripStatusLabelDeviceInstanceInfo.AutoToolTip = true;
			this.toolStripStatusLabelDeviceInstanceInfo.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripStatusLabelDeviceInstanceInfo.ForeColor = global::System.Drawing.Color.Green;
			this.toolStripStatusLabelDeviceInstanceInfo.Name = "toolStripStatusLabelDeviceInstanceInfo";
			// The 11x17 size fits the starting "-". ToolStrip items auto-size by default, so the
			// label widens as longer text is written into it.
			this.toolStripStatusLabelDeviceInstanceInfo.Size = new global::System.Drawing.Size(11, 17);
			this.toolStripStatusLabelDeviceInstanceInfo.TagEx = null;
			this.toolStripStatusLabelDeviceInstanceInfo.Text = "-";
			this.toolStripStatusLabelDateAndTime.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripStatusLabelDateAndTime.Name = "toolStripStatusLabelDateAndTime";
			this.toolStripStatusLabelDateAndTime.Size = new global::System.Drawing.Size(776, 17);
			// Spring gives this label all the width the other items leave free. The other two
			// labels take 109 + 11 = 120 px, leaving about 776 px here. When the info label
			// widens, this one shrinks by the same amount.
			this.toolStripStatusLabelDateAndTime.Spring = true;
			this.toolStripStatusLabelDateAndTime.TagEx = null;
            this.toolStripStatusLabelDateAndTime.Text = "-";
			// Right alignment keeps the text against the strip's right end, however much width
			// Spring hands this label.
			this.toolStripStatusLabelDateAndTime.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
			// Anchored on all four sides, the split container grows with the form. It starts at y
			// 52 and is 505 px tall, so its bottom is at 557, 7 px above the command row at 564.
			// That gap holds as the form is resized because the command row is bottom-anchored.
			this.splitContainerDRDevicesAndOutput.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainerDRDevicesAndOutput.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainerDRDevicesAndOutput.Location = new global::System.Drawing.Point(0, 52);
			this.splitContainerDRDevicesAndOutput.Name = "splitContainerDRDevicesAndOutput";
			// Horizontal orientation puts Panel1 above Panel2. SplitterDistance is therefore the
			// height of the upper panel, which holds the devices group box, while the lower tab
			// control goes in Panel2.
			this.splitContainerDRDevicesAndOutput.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerDRDevicesAndOutput.Panel1.Controls.Add(this.groupBoxDRDevicesList);
			this.splitContainerDRDevicesAndOutput.Panel2.Controls.Add(this.drTabControlClassLowerPane);
			this.splitContainerDRDevicesAndOutput.Size = new global::System.Drawing.Size(911, 505);
			// The upper panel starts 324 px tall. The user can drag the splitter, so code must not
			// assume this height stays fixed.
			this.splitContainerDRDevicesAndOutput.SplitterDistance = 324;
			this.splitContainerDRDevicesAndOutput.TabIndex = 1;
            this.splitContainerDRDevicesAndOutput.TagEx = null;
			// Controls.Add order sets z-order, with the first added in front. The tab control (y
			// 20 + 262 = 282) sits above the button row at y 289, so none of these siblings
			// overlap.
			this.groupBoxDRDevicesList.Controls.Add(this.drButtonClassCreateServiceEntry);
			this.groupBoxDRDevicesList.Controls.Add(this.buttonTriggerHWDetection);
			// The tab control is anchored on all sides while the buttons below it are anchored to
			// the bottom. Growing the pane stretches the tabs and keeps the button row a fixed 7
			// px below the tab control's bottom edge.
			this.groupBoxDRDevicesList.Controls.Add(this.tabControlDRDevicesListAndTree);
			this.groupBoxDRDevicesList.Controls.Add(this.buttonReloadDevicesList);
			this.groupBoxDRDevicesList.Controls.Add(this.buttonRemoveAllChecked);
			this.groupBoxDRDevicesList.Controls.Add(this.buttonRemoveSelected);
			// Docked to fill Panel1, the group box has its location and size reset at layout, so
			// the Location and Size lines that follow only record the designer's values.
			this.groupBoxDRDevicesList.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDRDevicesList.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxDRDevicesList.Location = new global::System.Drawing.Point(0, 0);
			this.groupBoxDRDevicesList.Name = "groupBoxDRDevicesList";
			this.groupBoxDRDevicesList.Size = new global::System.Drawing.Size(907, 320);
			this.groupBoxDRDevicesList.TabIndex = 7;
			// TabStop off keeps the group box itself out of the Tab sequence; its child controls
			// are still reachable.
			this.groupBoxDRDevicesList.TabStop = false;
            this.groupBoxDRDevicesList.TagEx = null;
			// Anchored bottom-right at x 423 to 570, this button keeps its distance from the
			// pane's right edge when it widens.
			this.drButtonClassCreateServiceEntry.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
			this.drButtonClassCreateServiceEntry.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.drButtonClassCreateServiceEntry.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.drButtonClassCreateServiceEntry.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRCreateServiceDriver));
			this.drButtonClassCreateServiceEntry.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.drButtonClassCreateServiceEntry.Location = new global::System.Drawing.Point(423, 289);
			this.drButtonClassCreateServiceEntry.Name = "drButtonClassCreateServiceEntry";
			this.drButtonClassCreateServiceEntry.Size = new global::System.Drawing.Size(147, 25);
			this.drButtonClassCreateServiceEntry.TabIndex = 20;
            this.drButtonClassCreateServiceEntry.TagEx = null;
            // The ampersand makes Alt+C the mnemonic, but only while the button is visible.
            this.drButtonClassCreateServiceEntry.Text = "&Create Service ...";
			this.drButtonClassCreateServiceEntry.UseVisualStyleBackColor = true;
			// The button starts hidden and only appears once other code sets Visible to true.
			// While hidden it cannot be clicked, so its Click handler does not run.
			this.drButtonClassCreateServiceEntry.Visible = false;
			this.drButtonClassCreateServiceEntry.Click += new global::System.EventHandler(this.drButtonClassCreateServiceEntry_Click);
			// Anchored bottom-left from x 174 to 335, this button stays put horizontally when the
			// pane widens. The context menu's "Trigger Hardware Detection" entry runs a different
			// handler, so the two paths are kept in step by hand.
			this.buttonTriggerHWDetection.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
			this.buttonTriggerHWDetection.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.buttonTriggerHWDetection.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRMainIcon));
			this.buttonTriggerHWDetection.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonTriggerHWDetection.Location = new global::System.Drawing.Point(174, 289);
			this.buttonTriggerHWDetection.Name = "buttonTriggerHWDetection";
			this.buttonTriggerHWDetection.Size = new global::System.Drawing.Size(161, 25);
			this.buttonTriggerHWDetection.TabIndex = 19;
            this.buttonTriggerHWDetection.TagEx = null;
            this.buttonTriggerHWDetection.Text = "Trigger HW Detection";
			this.buttonTriggerHWDetection.UseVisualStyleBackColor = true;
			this.buttonTriggerHWDetection.Click += new global::System.EventHandler(this.buttonTriggerHWDetection_Click);
			this.tabControlDRDevicesListAndTree.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
			// Pages appear on the strip in the order they are added: devices tree, devices list,
			// drivers and services, memory-loaded drivers, then processes and handles. The pages'
			// own TabIndex values (tree 1, list 0) do not change that order.
			this.tabControlDRDevicesListAndTree.Controls.Add(this.tabPageDevicesTree);
			this.tabControlDRDevicesListAndTree.Controls.Add(this.tabPageDevicesList);
			this.tabControlDRDevicesListAndTree.Controls.Add(this.tabPageDriversAndServices);
			this.tabControlDRDevicesListAndTree.Controls.Add(this.tabPageMemoryLoadedDrivers);
			this.tabControlDRDevicesListAndTree.Controls.Add(this.tabPageSystemProcessesAndHandles);
			this.tabControlDRDevicesListAndTree.Cursor = global::System.Windows.Forms.Cursors.Hand;
			// HotTrack highlights a tab header while the mouse is over it.
			this.tabControlDRDevicesListAndTree.HotTrack = true;
			// Each page picks its header icon from imageListDRDevicesTreeImages by ImageIndex: the
			// tree page uses 1 and the list page uses 0.
			this.tabControlDRDevicesListAndTree.ImageList = this.imageListDRDevicesTreeImages;
			this.tabControlDRDevicesListAndTree.Location = new global::System.Drawing.Point(10, 20);
			this.tabControlDRDevicesListAndTree.Name = "tabControlDRDevicesListAndTree";
			// SelectedIndex 0 opens the first page added, the devices tree, when the form is
			// shown.
			this.tabControlDRDevicesListAndTree.SelectedIndex = 0;
			this.tabControlDRDevicesListAndTree.Size = new global::System.Drawing.Size(887, 262);
			this.tabControlDRDevicesListAndTree.TabIndex = 18;
            this.tabControlDRDevicesListAndTree.TagEx = null;
			// Selecting fires before the switch. At that point SelectedTab is still the old page
			// and the event args carry the new one, and setting Cancel to true keeps the current
			// page.
			this.tabControlDRDevicesListAndTree.Selecting += new global::System.Windows.Forms.TabControlCancelEventHandler(this.tabControlDRDevicesListAndTree_Selecting);
			this.tabPageDevicesTree.Controls.Add(this.drSplitContainerClassDeviceTreeAndDeviceProperties);
			this.tabPageDevicesTree.ImageIndex = 1;
			this.tabPageDevicesTree.Location = new global::System.Drawing.Point(4, 23);
			this.tabPageDevicesTree.Name = "tabPageDevicesTree";
			// A padding of 3 px on each side is why the split container sits at (3,3) and measures
			// 873x229, which is the page's 879x235 minus 6 in each direction.
			this.tabPageDevicesTree.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPageDevicesTree.Size = new global::System.Drawing.Size(879, 235);
			this.tabPageDevicesTree.TabIndex = 1;
            this.tabPageDevicesTree.TagEx = null;
			this.tabPageDevicesTree.Text = "Devices Tree";
			this.tabPageDevicesTree.UseVisualStyleBackColor = true;
			this.drSplitContainerClassDeviceTreeAndDeviceProperties.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			// The VSplit cursor shows over the splitter and any part of the container whose child
			// sets no cursor of its own. The tree's group box uses Hand and the property pane's
			// group box uses Default.
			this.drSplitContainerClassDeviceTreeAndDeviceProperties.Cursor = global::System.Windows.Forms.Cursors.VSplit;
			this.drSplitContainerClassDeviceTreeAndDeviceProperties.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.drSplitContainerClassDeviceTreeAndDeviceProperties.Location = new global::System.Drawing.Point(3, 3);
			this.drSplitContainerClassDeviceTreeAndDeviceProperties.Name = "drSplitContainerClassDeviceTreeAndDeviceProperties";
			this.drSplitContainerClassDeviceTreeAndDeviceProperties.Panel1.Controls.Add(this.drGroupBoxClassSystemDevicesTree);
			this.drSplitContainerClassDeviceTreeAndDeviceProperties.Panel2.Controls.Add(this.drGroupBoxClassSystemDeviceTreesProperty);
			this.drSplitContainerClassDeviceTreeAndDeviceProperties.Size = new global::System.Drawing.Size(873, 229);
			// With the default vertical orientation, SplitterDistance is the width of the left
			// panel, which holds the tree. The remainder, 873 minus 2 px of single border, minus
			// 544, minus the default 4-px splitter, is 323 px, the width given to the property
			// group box on the right.
			this.drSplitContainerClassDeviceTreeAndDeviceProperties.SplitterDistance = 544;
			this.drSplitContainerClassDeviceTreeAndDeviceProperties.TabIndex = 1;
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.TagEx = null;
			this.drGroupBoxClassSystemDevicesTree.Controls.Add(this.drTreeViewDRAvailableDevicesTree);
			this.drGroupBoxClassSystemDevicesTree.Cursor = global::System.Windows.Forms.Cursors.Hand;
			// Fill docking makes the group box follow the left panel whenever the splitter moves,
			// and the tree inside fills the group box in turn.
			this.drGroupBoxClassSystemDevicesTree.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.drGroupBoxClassSystemDevicesTree.Location = new global::System.Drawing.Point(0, 0);
			this.drGroupBoxClassSystemDevicesTree.Name = "drGroupBoxClassSystemDevicesTree";
			this.drGroupBoxClassSystemDevicesTree.Size = new global::System.Drawing.Size(542, 227);
			this.drGroupBoxClassSystemDevicesTree.TabIndex = 1;
			this.drGroupBoxClassSystemDevicesTree.TabStop = false;
            this.drGroupBoxClassSystemDevicesTree.TagEx = null;
            this.drGroupBoxClassSystemDevicesTree.Text = "System Devices Tree:";
			// Check boxes give every node a checked state separate from the selection. The context
			// menu acts on both sets: "Remove selected Device" uses the selected node and "Remove
			// all checked" uses the checked nodes.
			this.drTreeViewDRAvailableDevicesTree.CheckBoxes = true;
			// The same context menu instance is attached to the devices list, so its handlers may
			// run for either view.
			this.drTreeViewDRAvailableDevicesTree.ContextMenuStrip = this.contextMenuStripDRDevicesMenu;
			this.drTreeViewDRAvailableDevicesTree.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.drTreeViewDRAvailableDevicesTree.Dock = global::System.Windows.Forms.DockStyle.Fill;
			// With OwnerDrawText, the control draws icons, lines and check boxes itself and raises
			// DrawNode only for the label. The DrawNode handler must paint the text or set
			// DrawDefault to true; otherwise node labels are left blank.
			this.drTreeViewDRAvailableDevicesTree.DrawMode = global::System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.drTreeViewDRAvailableDevicesTree.ForeColor = global::System.Drawing.Color.Green;
			// FullRowSelect lets the selection highlight span the row, so a click anywhere on a
			// node's row can select it.
			this.drTreeViewDRAvailableDevicesTree.FullRowSelect = true;
			// HideSelection off keeps the selected node highlighted while focus is in the property
			// grid or the context menu, so the menu's target stays visible.
			this.drTreeViewDRAvailableDevicesTree.HideSelection = false;
			this.drTreeViewDRAvailableDevicesTree.HotTracking = true;
			// Nodes without their own ImageIndex show image 0 of imageListDRDeviceClassImages.
			// Because SelectedImageIndex is also 0, a node's default icon does not change when it
			// is selected.
			this.drTreeViewDRAvailableDevicesTree.ImageIndex = 0;
			// The same class-icon list is the devices list's SmallImageList, so an icon index
			// means the same picture in both views.
			this.drTreeViewDRAvailableDevicesTree.ImageList = this.imageListDRDeviceClassImages;
			this.drTreeViewDRAvailableDevicesTree.Location = new global::System.Drawing.Point(3, 16);
			this.drTreeViewDRAvailableDevicesTree.Name = "drTreeViewDRAvailableDevicesTree";
			this.drTreeViewDRAvailableDevicesTree.SelectedImageIndex = 0;
			this.drTreeViewDRAvailableDevicesTree.Size = new global::System.Drawing.Size(536, 208);
			// State images are drawn from imageListDRTreeViewStateImages by each node's
			// StateImageIndex, beside the node's main icon.
			this.drTreeViewDRAvailableDevicesTree.StateImageList = this.imageListDRTreeViewStateImages;
			this.drTreeViewDRAvailableDevicesTree.TabIndex = 0;
            this.drTreeViewDRAvailableDevicesTree.TagEx = null;
			// AfterCheck runs once a node's check state has changed. Setting Checked on other
			// nodes inside this handler raises AfterCheck again for each of them. Code that
			// spreads checks to children or parents needs a guard, for example acting only when
			// e.Action is not TreeViewAction.Unknown, which marks changes made by code.
			this.drTreeViewDRAvailableDevicesTree.AfterCheck += new global::System.Windows.Forms.TreeViewEventHandler(this.treeViewDRDeviceTree_AfterCheck);
			// MouseClick carries the click coordinates, which can be passed to GetNodeAt to find
			// the node under the pointer. The Click event subscribed below fires for the same
			// click but carries none.
			this.drTreeViewDRAvailableDevicesTree.MouseClick += new global::System.Windows.Forms.MouseEventHandler(this.treeViewDRDeviceTree_MouseClick);
			// This handler is the one that paints node text, because of the OwnerDrawText mode set
			// above.
			this.drTreeViewDRAvailableDevicesTree.DrawNode += new global::System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewDRDeviceTree_DrawNode);
			// NodeMouseHover reports the node under a resting pointer. MouseLeave, subscribed
			// below, is the matching event for when the pointer leaves the tree.
			this.drTreeViewDRAvailableDevicesTree.NodeMouseHover += new global::System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.treeViewDRDeviceTree_NodeMouseHover);
			// AfterSelect fires after the selection has moved, including when code sets
			// SelectedNode, so the handler also runs for programmatic jumps.
			this.drTreeViewDRAvailableDevicesTree.AfterSelect += new global::System.Windows.Forms.TreeViewEventHandler(this.treeViewDRDeviceTree_AfterSelect);
			this.drTreeViewDRAvailableDevicesTree.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.treeViewDRDeviceTree_KeyPress);
			// BeforeCheck runs before the check state changes, and setting Cancel to true keeps
			// the old state, so AfterCheck does not fire for that change.
			this.drTreeViewDRAvailableDevicesTree.BeforeCheck += new global::System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewDRDeviceTree_BeforeCheck);
			// The Delete and Ctrl+Shift+Delete shortcuts of the shared context menu are processed
			// as command keys before KeyDown. Keys consumed there never reach this handler.
			this.drTreeViewDRAvailableDevicesTree.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.treeViewDRDeviceTree_KeyDown);
			this.drTreeViewDRAvailableDevicesTree.MouseLeave += new global::System.EventHandler(this.treeViewDRDeviceTree_MouseLeave);
			this.drTreeViewDRAvailableDevicesTree.Click += new global::System.EventHandler(this.treeViewDRDeviceTree_Click);
			// The menu holds 23 entries: a device-name header, an operations submenu, check and
			// expand commands, jump and search commands, reload and detection, copy and print, and
			// four detail dialogs. Eighteen 22-px entries and five 6-px separators total 426 px,
			// close to the 430 px height given, which is recomputed when the menu auto-sizes.
			this.contextMenuStripDRDevicesMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
			this.selectedDeviceNamedrToolStripMenuItemClass,
			this.drToolStripSeparatorClassLowerDeviceDescription,
			this.deviceOperationsAndCommandsdrToolStripMenuItemClass,
			this.toolStripMenuItem5,
			this.checkAllToolStripMenuItem,
			this.unCheckAllToolStripMenuItem,
			this.expandAllNodesToolStripMenuItem,
			this.collapseAllNodesToolStripMenuItem,
			this.jumpToDeviceInTreeViewToolStripMenuItem,
			this.jumpToDeviceInListViewToolStripMenuItem,
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty,
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty,
			this.toolStripMenuItem11,
			this.reloadDevicesListToolStripMenuItemContext,
			this.triggerHardwareDetectionToolStripMenuItem1,
			this.toolStripMenuItem9,
			this.copyToolStripMenuItem,
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation,
			this.drToolStripSeparatorClass11,
			this.deviceDetailsToolStripMenuItem,
			this.deviceRegistryDataDetailsdrToolStripMenuItemClass,
			this.deviceAdvancedPropertiesdrToolStripMenuItemClass,
			this.devicePropertiesToolStripMenuItem});
			this.contextMenuStripDRDevicesMenu.Name = "contextMenuStripDRDevicesMenu";
			this.contextMenuStripDRDevicesMenu.Size = new global::System.Drawing.Size(284, 430);
            this.contextMenuStripDRDevicesMenu.TagEx = null;
			// Opening can set Cancel to true to suppress the menu. Because the tree and the list
			// share this menu, the handler can tell which one opened it from the menu's
			// SourceControl.
			this.contextMenuStripDRDevicesMenu.Opening += new global::System.ComponentModel.CancelEventHandler(this.contextMenuStripDRDevicesMenu_Opening);
			// The header entry is bold and starts with the text "-". Its own Click handler is
			// subscribed below.
			this.selectedDeviceNamedrToolStripMenuItemClass.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.selectedDeviceNamedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.selectedDeviceNamedrToolStripMenuItemClass.Name = "selectedDeviceNamedrToolStripMenuItemClass";
			this.selectedDeviceNamedrToolStripMenuItemClass.Size = new global::System.Drawing.Size(283, 22);
			this.selectedDeviceNamedrToolStripMenuItemClass.TagEx = null;
			this.selectedDeviceNamedrToolStripMenuItemClass.Text = "-";
			this.selectedDeviceNamedrToolStripMenuItemClass.Click += new global::System.EventHandler(this.selectedDeviceNamedrToolStripMenuItemClass_Click);
			this.drToolStripSeparatorClassLowerDeviceDescription.Name = "drToolStripSeparatorClassLowerDeviceDescription";
			this.drToolStripSeparatorClassLowerDeviceDescription.Size = new global::System.Drawing.Size(280, 6);
            this.drToolStripSeparatorClassLowerDeviceDescription.TagEx = null;
			// The operations submenu has 21 entries: 15 commands and 6 separators. They are
			// grouped as removal, eject, restart, start/stop, enable/disable, driver and
			// information tasks, and registry tasks.
			this.deviceOperationsAndCommandsdrToolStripMenuItemClass.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemRemoveDevice,
			this.removeAllCheckedToolStripMenuItemContext,
			this.toolStripMenuItem18,
			this.tryEjectDeviceToolStripMenuItem,
			this.toolStripMenuItem20,
			this.restartSelectedDevicedrToolStripMenuItemClass,
			this.drToolStripSeparatorClass56,
			this.startSelectedDevicedrToolStripMenuItemClass,
			this.stopSelectedDevicedrToolStripMenuItemClass,
			this.drToolStripSeparatorClass2,
			this.enableDeviceToolStripMenuItem,
			this.disableDeviceToolStripMenuItem,
			this.toolStripSeparator7,
			this.updateDeviceDriverToolStripMenuItem,
			this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass,
			this.deviceProblemWizardtoolStripMenuItem,
			this.backupSelectedDevicesDriverstoolStripMenuItem,
			this.savedetailedDeviceInformationtoolStripMenuItem,
			this.toolStripMenuItem15,
			this.exportDeviceRegistryDatadrToolStripMenuItemClass,
            this.openDeviceRegistryKeyToolStripMenuItem});
			this.deviceOperationsAndCommandsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.deviceOperationsAndCommandsdrToolStripMenuItemClass.Name = "deviceOperationsAndCommandsdrToolStripMenuItemClass";
			this.deviceOperationsAndCommandsdrToolStripMenuItemClass.Size = new global::System.Drawing.Size(283, 22);
			this.deviceOperationsAndCommandsdrToolStripMenuItemClass.TagEx = null;
            this.deviceOperationsAndCommandsdrToolStripMenuItemClass.Text = "Device Operations and Commands";
			this.toolStripMenuItemRemoveDevice.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRemoveSelectedSmall));
			this.toolStripMenuItemRemoveDevice.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripMenuItemRemoveDevice.MenuItemAvailableForUser = true;
			this.toolStripMenuItemRemoveDevice.Name = "toolStripMenuItemRemoveDevice";
			// Delete fires this entry when the tree or list that owns the context menu has focus,
			// even with the menu closed. The same key on the "Remove selected Device" path comes
			// through this handler, not through the tree's KeyDown.
			this.toolStripMenuItemRemoveDevice.ShortcutKeys = global::System.Windows.Forms.Keys.Delete;
			this.toolStripMenuItemRemoveDevice.Size = new global::System.Drawing.Size(267, 22);
			this.toolStripMenuItemRemoveDevice.TagEx = null;
			this.toolStripMenuItemRemoveDevice.Text = "Remove selected Device";
			this.toolStripMenuItemRemoveDevice.Click += new global::System.EventHandler(this.removeSelectedToolStripMenuItem_Click);
			this.removeAllCheckedToolStripMenuItemContext.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRemoveAllSelectedSmall));
			this.removeAllCheckedToolStripMenuItemContext.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.removeAllCheckedToolStripMenuItemContext.MenuItemAvailableForUser = true;
			this.removeAllCheckedToolStripMenuItemContext.Name = "removeAllCheckedToolStripMenuItemContext";
			// The OR of RButton (2), MButton (4), Back (8) and Space (32) equals 46, the value of
			// Keys.Delete. With Shift and Control added, the shortcut is Ctrl+Shift+Delete.
			this.removeAllCheckedToolStripMenuItemContext.ShortcutKeys = ((global::System.Windows.Forms.Keys)((((((global::System.Windows.Forms.Keys.RButton | global::System.Windows.Forms.Keys.MButton) 
            | global::System.Windows.Forms.Keys.Back) 
            | global::System.Windows.Forms.Keys.Space) 
            | global::System.Windows.Forms.Keys.Shift) 
            | global::System.Windows.Forms.Keys.Control)));
			this.removeAllCheckedToolStripMenuItemContext.Size = new global::System.Drawing.Size(267, 22);
			this.removeAllCheckedToolStripMenuItemContext.TagEx = null;
			this.removeAllCheckedToolStripMenuItemContext.Text = "Remove all checked";
			this.removeAllCheckedToolStripMenuItemContext.Click += new global::System.EventHandler(this.removeAllCheckedToolStripMenuItem_Click);
			this.toolStripMenuItem18.Name = "toolStripMenuItem18";
			this.toolStripMenuItem18.Size = new global::System.Drawing.Size(264, 6);
            this.toolStripMenuItem18.TagEx = null;
			// Eject has a separator on each side, keeping it apart from the removal pair above and
			// the restart group below.
			this.tryEjectDeviceToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DREjectDevice));
			this.tryEjectDeviceToolStripMenuItem.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.tryEjectDeviceToolStripMenuItem.MenuItemAvailableForUser = true;
			this.tryEjectDeviceToolStripMenuItem.Name = "tryEjectDeviceToolStripMenuItem";
			this.tryEjectDeviceToolStripMenuItem.Size = new global::System.Drawing.Size(267, 22);
			this.tryEjectDeviceToolStripMenuItem.TagEx = null;
			this.tryEjectDeviceToolStripMenuItem.Text = "Try Eject selected Device";
			this.tryEjectDeviceToolStripMenuItem.Click += new global::System.EventHandler(this.tryEjectDeviceToolStripMenuItem_Click);
			this.toolStripMenuItem20.Name = "toolStripMenuItem20";
			this.toolStripMenuItem20.Size = new global::System.Drawing.Size(264, 6);
            this.toolStripMenuItem20.TagEx = null;
			// Restart, start and stop each use their own handler, so they share no code path
			// through these subscriptions.
			this.restartSelectedDevicedrToolStripMenuItemClass.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRestartDevice));
			this.restartSelectedDevicedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.restartSelectedDevicedrToolStripMenuItemClass.Name = "restartSelectedDevicedrToolStripMenuItemClass";
			this.restartSelectedDevicedrToolStripMenuItemClass.Size = new global::System.Drawing.Size(267, 22);
			this.restartSelectedDevicedrToolStripMenuItemClass.TagEx = null;
			this.restartSelectedDevicedrToolStripMenuItemClass.Text = "Restart selected Device";
			this.restartSelectedDevicedrToolStripMenuItemClass.Click += new global::System.EventHandler(this.restartSelectedDevicedrToolStripMenuItemClass_Click);
			this.drToolStripSeparatorClass56.Name = "drToolStripSeparatorClass56";
			this.drToolStripSeparatorClass56.Size = new global::System.Drawing.Size(264, 6);
            this.drToolStripSeparatorClass56.TagEx = null;
			this.startSelectedDevicedrToolStripMenuItemClass.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRStart));
			this.startSelectedDevicedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.startSelectedDevicedrToolStripMenuItemClass.Name = "startSelectedDevicedrToolStripMenuItemClass";
			this.startSelectedDevicedrToolStripMenuItemClass.Size = new global::System.Drawing.Size(267, 22);
			this.startSelectedDevicedrToolStripMenuItemClass.TagEx = null;
			this.startSelectedDevicedrToolStripMenuItemClass.Text = "Start selected Device";
			this.startSelectedDevicedrToolStripMenuItemClass.Click += new global::System.EventHandler(this.startSelectedDevicedrToolStripMenuItemClass_Click);
			this.stopSelectedDevicedrToolStripMenuItemClass.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRStop));
			this.stopSelectedDevicedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.stopSelectedDevicedrToolStripMenuItemClass.Name = "stopSelectedDevicedrToolStripMenuItemClass";
			this.stopSelectedDevicedrToolStripMenuItemClass.Size = new global::System.Drawing.Size(267, 22);
			this.stopSelectedDevicedrToolStripMenuItemClass.TagEx = null;
			this.stopSelectedDevicedrToolStripMenuItemClass.Text = "Stop selected Device";
			this.stopSelectedDevicedrToolStripMenuItemClass.Click += new global::System.EventHandler(this.stopSelectedDevicedrToolStripMenuItemClass_Click);
			this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
			this.drToolStripSeparatorClass2.Size = new global::System.Drawing.Size(264, 6);
            this.drToolStripSeparatorClass2.TagEx = null;
			// Enable and disable are paired images from the resources, each with magenta made
			// transparent like the toolbar buttons.
			this.enableDeviceToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRServices));
			this.enableDeviceToolStripMenuItem.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.enableDeviceToolStripMenuItem.MenuItemAvailableForUser = true;
			this.enableDeviceToolStripMenuItem.Name = "enableDeviceToolStripMenuItem";
			this.enableDeviceToolStripMenuItem.Size = new global::System.Drawing.Size(267, 22);
			this.enableDeviceToolStripMenuItem.TagEx = null;
			this.enableDeviceToolStripMenuItem.Text = "Enable selected Device";
			this.enableDeviceToolStripMenuItem.Click += new global::System.EventHandler(this.enableDeviceToolStripMenuItem_Click);
			this.disableDeviceToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRServiceDisabled));
			this.disableDeviceToolStripMenuItem.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.disableDeviceToolStripMenuItem.MenuItemAvailableForUser = true;
			this.disableDeviceToolStripMenuItem.Name = "disableDeviceToolStripMenuItem";
			this.disableDeviceToolStripMenuItem.Size = new global::System.Drawing.Size(267, 22);
			this.disableDeviceToolStripMenuItem.TagEx = null;
			this.disableDeviceToolStripMenuItem.Text = "Disable selected Device";
			this.disableDeviceToolStripMenuItem.Click += new global::System.EventHandler(this.disableDeviceToolStripMenuItem_Click);
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new global::System.Drawing.Size(264, 6);
            this.toolStripSeparator7.TagEx = null;
			// The plain update entry and the INF-file entry are separate handlers; the second
			// carries its own INF icon.
			this.updateDeviceDriverToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRUpdateDevice));
			this.updateDeviceDriverToolStripMenuItem.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.updateDeviceDriverToolStripMenuItem.MenuItemAvailableForUser = true;
			this.updateDeviceDriverToolStripMenuItem.Name = "updateDeviceDriverToolStripMenuItem";
			this.updateDeviceDriverToolStripMenuItem.Size = new global::System.Drawing.Size(267, 22);
			this.updateDeviceDriverToolStripMenuItem.TagEx = null;
			this.updateDeviceDriverToolStripMenuItem.Text = "Update Device Driver ...";
			this.updateDeviceDriverToolStripMenuItem.Click += new global::System.EventHandler(this.updateDeviceDriverToolStripMenuItem_Click);
			this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRIniFile));
			this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.Name = "updateDeviceDriverFromINFFiledrToolStripMenuItemClass";
			this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.Size = new global::System.Drawing.Size(267, 22);
			this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.TagEx = null;
			this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.Text = "Update Device Driver from INF File ...";
			this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.Click += new global::System.EventHandler(this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass_Click);
			// The problem wizard, driver backup and detailed-info save follow the update entries
			// in one group without separators.
			this.deviceProblemWizardtoolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRHelp));
			this.deviceProblemWizardtoolStripMenuItem.MenuItemAvailableForUser = true;
			this.deviceProblemWizardtoolStripMenuItem.Name = "deviceProblemWizardtoolStripMenuItem";
			this.deviceProblemWizardtoolStripMenuItem.Size = new global::System.Drawing.Size(267, 22);
			this.deviceProblemWizardtoolStripMenuItem.TagEx = null;
			this.deviceProblemWizardtoolStripMenuItem.Text = "Device Problem Wizard ...";
			this.deviceProblemWizardtoolStripMenuItem.Click += new global::System.EventHandler(this.deviceProblemWizardtoolStripMenuItem_Click);
			this.backupSelectedDevicesDriverstoolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRBackupData));
			this.backupSelectedDevicesDriverstoolStripMenuItem.MenuItemAvailableForUser = true;
			this.backupSelectedDevicesDriverstoolStripMenuItem.Name = "backupSelectedDevicesDriverstoolStripMenuItem";
			this.backupSelectedDevicesDriverstoolStripMenuItem.Size = new global::System.Drawing.Size(267, 22);
			this.backupSelectedDevicesDriverstoolStripMenuItem.TagEx = null;
			this.backupSelectedDevicesDriverstoolStripMenuItem.Text = "Backup selected Devices Drivers ...";
			this.backupSelectedDevicesDriverstoolStripMenuItem.Click += new global::System.EventHandler(this.backupSelectedDevicesDriverstoolStripMenuItem_Click);
			this.savedetailedDeviceInformationtoolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSave));
			this.savedetailedDeviceInformationtoolStripMenuItem.MenuItemAvailableForUser = true;
			this.savedetailedDeviceInformationtoolStripMenuItem.Name = "savedetailedDeviceInformationtoolStripMenuItem";
			this.savedetailedDeviceInformationtoolStripMenuItem.Size = new global::System.Drawing.Size(267, 22);
			this.savedetailedDeviceInformationtoolStripMenuItem.TagEx = null;
			this.savedetailedDeviceInformationtoolStripMenuItem.Text = "Save detailed Device Information ...";
			this.savedetailedDeviceInformationtoolStripMenuItem.Click += new global::System.EventHandler(this.savedetailedDeviceInformationtoolStripMenuItem_Click);
			this.toolStripMenuItem15.Name = "toolStripMenuItem15";
			this.toolStripMenuItem15.Size = new global::System.Drawing.Size(264, 6);
            this.toolStripMenuItem15.TagEx = null;
			// The two registry entries close the submenu after a separator and carry no image,
			// unlike the other commands.
			this.exportDeviceRegistryDatadrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.exportDeviceRegistryDatadrToolStripMenuItemClass.Name = "exportDeviceRegistryDatadrToolStripMenuItemClass";
			this.exportDeviceRegistryDatadrToolStripMenuItemClass.Size = new global::System.Drawing.Size(267, 22);
			this.exportDeviceRegistryDatadrToolStripMenuItemClass.TagEx = null;
			this.exportDeviceRegistryDatadrToolStripMenuItemClass.Text = "Export Device Registry Data ...";
			this.exportDeviceRegistryDatadrToolStripMenuItemClass.Click += new global::System.EventHandler(this.exportDeviceRegistryDatadrToolStripMenuItemClass_Click);
			this.openDeviceRegistryKeyToolStripMenuItem.MenuItemAvailableForUser = true;
			this.openDeviceRegistryKeyToolStripMenuItem.Name = "openDeviceRegistryKeyToolStripMenuItem";
			this.openDeviceRegistryKeyToolStripMenuItem.Size = new global::System.Drawing.Size(267, 22);
			this.openDeviceRegistryKeyToolStripMenuItem.TagEx = null;
			this.openDeviceRegistryKeyToolStripMenuItem.Text = "Open Device Registry Key ...";
			this.openDeviceRegistryKeyToolStripMenuItem.Click += new global::System.EventHandler(this.openDeviceRegistryKeyToolStripMenuItem_Click);
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new global::System.Drawing.Size(280, 6);
            this.toolStripMenuItem5.TagEx = null;
			// Check All and UnCheck All change the same check boxes that "Remove all checked"
			// reads, so they set what a bulk removal will cover.
			this.checkAllToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRCheckAll));
			this.checkAllToolStripMenuItem.MenuItemAvailableForUser = true;
			this.checkAllToolStripMenuItem.Name = "checkAllToolStripMenuItem";
			this.checkAllToolStripMenuItem.Size = new global::System.Drawing.Size(283, 22);
			this.checkAllToolStripMenuItem.TagEx = null;
			this.checkAllToolStripMenuItem.Text = "Check All";
			this.checkAllToolStripMenuItem.Click += new global::System.EventHandler(this.checkAllToolStripMenuItem_Click);
			this.unCheckAllToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRUnCheckAll));
			this.unCheckAllToolStripMenuItem.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.unCheckAllToolStripMenuItem.MenuItemAvailableForUser = true;
			this.unCheckAllToolStripMenuItem.Name = "unCheckAllToolStripMenuItem";
			this.unCheckAllToolStripMenuItem.Size = new global::System.Drawing.Size(283, 22);
			this.unCheckAllToolStripMenuItem.TagEx = null;
			this.unCheckAllToolStripMenuItem.Text = "UnCheck All";
			this.unCheckAllToolStripMenuItem.Click += new global::System.EventHandler(this.unCheckAllToolStripMenuItem_Click);
			// Expand and collapse sit in the shared menu, so their handlers are reachable even
			// when the menu is opened from the devices list.
			this.expandAllNodesToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRExpand));
			this.expandAllNodesToolStripMenuItem.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.expandAllNodesToolStripMenuItem.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.expandAllNodesToolStripMenuItem.MenuItemAvailableForUser = true;
			this.expandAllNodesToolStripMenuItem.Name = "expandAllNodesToolStripMenuItem";
			this.expandAllNodesToolStripMenuItem.Size = new global::System.Drawing.Size(283, 22);
			this.expandAllNodesToolStripMenuItem.TagEx = null;
			this.expandAllNodesToolStripMenuItem.Text = "Expand All Nodes";
			this.expandAllNodesToolStripMenuItem.Click += new global::System.EventHandler(this.expandAllNodesToolStripMenuItem_Click);
			this.collapseAllNodesToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRCollapse));
			this.collapseAllNodesToolStripMenuItem.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.collapseAllNodesToolStripMenuItem.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.collapseAllNodesToolStripMenuItem.MenuItemAvailableForUser = true;
			this.collapseAllNodesToolStripMenuItem.Name = "collapseAllNodesToolStripMenuItem";
			this.collapseAllNodesToolStripMenuItem.Size = new global::System.Drawing.Size(283, 22);
			this.collapseAllNodesToolStripMenuItem.TagEx = null;
			this.collapseAllNodesToolStripMenuItem.Text = "Collapse All Nodes";
			this.collapseAllNodesToolStripMenuItem.Click += new global::System.EventHandler(this.collapseAllNodesToolStripMenuItem_Click);
			// Both jump entries are present whichever view opened the menu; each handler finds the
			// matching device in the other view.
			this.jumpToDeviceInTreeViewToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRTreeView));
			this.jumpToDeviceInTreeViewToolStripMenuItem.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.jumpToDeviceInTreeViewToolStripMenuItem.MenuItemAvailableForUser = true;
			this.jumpToDeviceInTreeViewToolStripMenuItem.Name = "jumpToDeviceInTreeViewToolStripMenuItem";
			this.jumpToDeviceInTreeViewToolStripMenuItem.Size = new global::System.Drawing.Size(283, 22);
			this.jumpToDeviceInTreeViewToolStripMenuItem.TagEx = null;
			this.jumpToDeviceInTreeViewToolStripMenuItem.Text = "Jump to Device in Tree View";
			this.jumpToDeviceInTreeViewToolStripMenuItem.Click += new global::System.EventHandler(this.jumpToDeviceInTreeViewToolStripMenuItem_Click);
			this.jumpToDeviceInListViewToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRListView));
			this.jumpToDeviceInListViewToolStripMenuItem.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.jumpToDeviceInListViewToolStripMenuItem.MenuItemAvailableForUser = true;
			this.jumpToDeviceInListViewToolStripMenuItem.Name = "jumpToDeviceInListViewToolStripMenuItem";
			this.jumpToDeviceInListViewToolStripMenuItem.Size = new global::System.Drawing.Size(283, 22);
			this.jumpToDeviceInListViewToolStripMenuItem.TagEx = null;
			this.jumpToDeviceInListViewToolStripMenuItem.Text = "Jump to Device in List View";
			this.jumpToDeviceInListViewToolStripMenuItem.Click += new global::System.EventHandler(this.jumpToDeviceInListViewToolStripMenuItem_Click);
			// Both search entries use search images and sit with the jump commands. Their text
			// names a device property as the search input.
			this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearch));
			this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.MenuItemAvailableForUser = true;
			this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.Name = "drToolStripMenuItemClassOpenSearchWithDeviceProperty";
			this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.Size = new global::System.Drawing.Size(283, 22);
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.TagEx = null;
			this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.Text = "Open Search with Device Property";
			this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearchOnline));
			this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.MenuItemAvailableForUser = true;
			this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Name = "drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty";
			this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Size = new global::System.Drawing.Size(283, 22);
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.TagEx = null;
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Text = "Open Search Online for Device Property";
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new global::System.Drawing.Size(280, 6);
            this.toolStripMenuItem11.TagEx = null;
			this.reloadDevicesListToolStripMenuItemContext.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRefreshSmall));
			this.reloadDevicesListToolStripMenuItemContext.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.reloadDevicesListToolStripMenuItemContext.MenuItemAvailableForUser = true;
			this.reloadDevicesListToolStripMenuItemContext.Name = "reloadDevicesListToolStripMenuItemContext";
			// F5 triggers this entry whenever the view that owns the menu has focus. Its handler
			// is separate from the toolbar reload button's.
			this.reloadDevicesListToolStripMenuItemContext.ShortcutKeys = global::System.Windows.Forms.Keys.F5;
			this.reloadDevicesListToolStripMenuItemContext.Size = new global::System.Drawing.Size(283, 22);
			this.reloadDevicesListToolStripMenuItemContext.TagEx = null;
			this.reloadDevicesListToolStripMenuItemContext.Text = "Reload Devices Tree";
			this.reloadDevicesListToolStripMenuItemContext.Click += new global::System.EventHandler(this.reloadDevicesListToolStripMenuItemContext_Click);
			// The same DRMainIcon image marks the group-box button with the same purpose, while
			// each uses its own handler.
			this.triggerHardwareDetectionToolStripMenuItem1.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRMainIcon));
			this.triggerHardwareDetectionToolStripMenuItem1.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.triggerHardwareDetectionToolStripMenuItem1.MenuItemAvailableForUser = true;
			this.triggerHardwareDetectionToolStripMenuItem1.Name = "triggerHardwareDetectionToolStripMenuItem1";
			this.triggerHardwareDetectionToolStripMenuItem1.Size = new global::System.Drawing.Size(283, 22);
			this.triggerHardwareDetectionToolStripMenuItem1.TagEx = null;
			this.triggerHardwareDetectionToolStripMenuItem1.Text = "Trigger Hardware Detection";
			this.triggerHardwareDetectionToolStripMenuItem1.Click += new global::System.EventHandler(this.triggerHardwareDetectionToolStripMenuItem1_Click);
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new global::System.Drawing.Size(280, 6);
            this.toolStripMenuItem9.TagEx = null;
			this.copyToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRCopy));
			this.copyToolStripMenuItem.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.copyToolStripMenuItem.MenuItemAvailableForUser = true;
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new global::System.Drawing.Size(283, 22);
			this.copyToolStripMenuItem.TagEx = null;
			this.copyToolStripMenuItem.Text = "Copy";
            // The print entry follows Copy in the same group, before the separator that opens the
            // detail dialogs.
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRPrint));
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.Name = "drToolStripMenuItemClassPrintSelectedDeviceInformation";
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.Size = new global::System.Drawing.Size(283, 22);
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.TagEx = null;
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.Text = "Print Device Information ...";
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.Click += new global::System.EventHandler(this.drToolStripMenuItemClassPrintSelectedDeviceInformation_Click);
			this.drToolStripSeparatorClass11.Name = "drToolStripSeparatorClass11";
			this.drToolStripSeparatorClass11.Size = new global::System.Drawing.Size(280, 6);
            this.drToolStripSeparatorClass11.TagEx = null;
			// Four dialog entries close the menu. The last, "Device Properties ...", is shown in
			// bold like the header entry at the top.
			this.deviceDetailsToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRObjectDetails));
			this.deviceDetailsToolStripMenuItem.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.deviceDetailsToolStripMenuItem.MenuItemAvailableForUser = true;
			this.deviceDetailsToolStripMenuItem.Name = "deviceDetailsToolStripMenuItem";
			this.deviceDetailsToolStripMenuItem.Size = new global::System.Drawing.Size(283, 22);
			this.deviceDetailsToolStripMenuItem.TagEx = null;
			this.deviceDetailsToolStripMenuItem.Text = "Device Details ...";
			this.deviceDetailsToolStripMenuItem.Click += new global::System.EventHandler(this.deviceDetailsToolStripMenuItem_Click);
			this.deviceRegistryDataDetailsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.deviceRegistryDataDetailsdrToolStripMenuItemClass.Name = "deviceRegistryDataDetailsdrToolStripMenuItemClass";
			this.deviceRegistryDataDetailsdrToolStripMenuItemClass.Size = new global::System.Drawing.Size(283, 22);
			this.deviceRegistryDataDetailsdrToolStripMenuItemClass.TagEx = null;
			this.deviceRegistryDataDetailsdrToolStripMenuItemClass.Text = "Device Registry Data Details ...";
			this.deviceRegistryDataDetailsdrToolStripMenuItemClass.Click += new global::System.EventHandler(this.deviceRegistryDataDetailsdrToolStripMenuItemClass_Click);
			this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Font = new global::System.Drawing.Font("Tahoma", 8.25F);
			this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRProperty));
			this.deviceAdvancedPropertiesdrToolStripMenuItemClass.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.deviceAdvancedPropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Name = "deviceAdvancedPropertiesdrToolStripMenuItemClass";
			this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Size = new global::System.Drawing.Size(283, 22);
			this.deviceAdvancedPropertiesdrToolStripMenuItemClass.TagEx = null;
			this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Text = "Device Advanced Properties ...";
			this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Click += new global::System.EventHandler(this.deviceAdvancedPropertiesdrToolStripMenuItemClass_Click);
			this.devicePropertiesToolStripMenuItem.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.devicePropertiesToolStripMenuItem.Image = ((global::System.Drawing.Image)(DeviceRemover.Properties.Resources.DRProperty));
			this.devicePropertiesToolStripMenuItem.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.devicePropertiesToolStripMenuItem.MenuItemAvailableForUser = true;
			this.devicePropertiesToolStripMenuItem.Name = "devicePropertiesToolStripMenuItem";
			this.devicePropertiesToolStripMenuItem.Size = new global::System.Drawing.Size(283, 22);
			this.devicePropertiesToolStripMenuItem.TagEx = null;
            this.devicePropertiesToolStripMenuItem.Text = "Device Properties ...";
			this.devicePropertiesToolStripMenuItem.Click += new global::System.EventHandler(this.devicePropertiesToolStripMenuItem_Click);
			// The property group box fills the right panel and holds one property grid that fills
			// it in turn.
			this.drGroupBoxClassSystemDeviceTreesProperty.Controls.Add(this.drPropertyGridClassSystemDevicesPropertyTree);
			this.drGroupBoxClassSystemDeviceTreesProperty.Cursor = global::System.Windows.Forms.Cursors.Default;
			this.drGroupBoxClassSystemDeviceTreesProperty.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.drGroupBoxClassSystemDeviceTreesProperty.Location = new global::System.Drawing.Point(0, 0);
			this.drGroupBoxClassSystemDeviceTreesProperty.Name = "drGroupBoxClassSystemDeviceTreesProperty";
			this.drGroupBoxClassSystemDeviceTreesProperty.Size = new global::System.Drawing.Size(323, 227);
			this.drGroupBoxClassSystemDeviceTreesProperty.TabIndex = 1;
			this.drGroupBoxClassSystemDeviceTreesProperty.TabStop = false;
            this.drGroupBoxClassSystemDeviceTreesProperty.TagEx = null;
			this.drGroupBoxClassSystemDeviceTreesProperty.Text = "Selected Devices Properties:";
			this.drPropertyGridClassSystemDevicesPropertyTree.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.drPropertyGridClassSystemDevicesPropertyTree.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.drPropertyGridClassSystemDevicesPropertyTree.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.drPropertyGridClassSystemDevicesPropertyTree.Location = new global::System.Drawing.Point(3, 16);
			this.drPropertyGridClassSystemDevicesPropertyTree.Name = "drPropertyGridClassSystemDevicesPropertyTree";
			this.drPropertyGridClassSystemDevicesPropertyTree.RestoreLastSelectedProperty = true;
			// SelectedObject starts as null, so the grid shows no properties until code assigns an
			// object.
			this.drPropertyGridClassSystemDevicesPropertyTree.SelectedObject = null;
			this.drPropertyGridClassSystemDevicesPropertyTree.Size = new global::System.Drawing.Size(317, 208);
			this.drPropertyGridClassSystemDevicesPropertyTree.TabIndex = 0;
            this.drPropertyGridClassSystemDevicesPropertyTree.TagEx = null;
            // The list page mirrors the tree page: a split container with the list on the left and
            // a property pane on the right.
            this.tabPageDevicesList.Controls.Add(this.drSplitContainerClassDevicesListAndProperties);
			this.tabPageDevicesList.ImageIndex = 0;
			this.tabPageDevicesList.Location = new global::System.Drawing.Point(4, 23);
			this.tabPageDevicesList.Name = "tabPageDevicesList";
			this.tabPageDevicesList.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPageDevicesList.Size = new global::System.Drawing.Size(879, 235);
			this.tabPageDevicesList.TabIndex = 0;
            this.tabPageDevicesList.TagEx = null;
			this.tabPageDevicesList.Text = "Devices List";
			this.tabPageDevicesList.UseVisualStyleBackColor = true;
			this.drSplitContainerClassDevicesListAndProperties.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.drSplitContainerClassDevicesListAndProperties.Cursor = global::System.Windows.Forms.Cursors.VSplit;
			this.drSplitContainerClassDevicesListAndProperties.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.drSplitContainerClassDevicesListAndProperties.Location = new global::System.Drawing.Point(3, 3);
			this.drSplitContainerClassDevicesListAndProperties.Name = "drSplitContainerClassDevicesListAndProperties";
			this.drSplitContainerClassDevicesListAndProperties.Panel1.Controls.Add(this.drGroupBoxClassSystemDevicesList);
			this.drSplitContainerClassDevicesListAndProperties.Panel2.Controls.Add(this.drGroupBoxClassSystemDevicesListProperties);
			this.drSplitContainerClassDevicesListAndProperties.Size = new global::System.Drawing.Size(873, 229);
			// The same SplitterDistance of 544 as on the tree page puts the property pane's left
			// edge at the same place on both tabs when switching.
			this.drSplitContainerClassDevicesListAndProperties.SplitterDistance = 544;
			this.drSplitContainerClassDevicesListAndProperties.TabIndex = 2;
            this.drSplitContainerClassDevicesListAndProperties.TagEx = null;
			this.drGroupBoxClassSystemDevicesList.Controls.Add(this.drListViewDRAvailableDevicesList);
			this.drGroupBoxClassSystemDevicesList.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.drGroupBoxClassSystemDevicesList.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.drGroupBoxClassSystemDevicesList.Location = new global::System.Drawing.Point(0, 0);
			this.drGroupBoxClassSystemDevicesList.Name = "drGroupBoxClassSystemDevicesList";
			this.drGroupBoxClassSystemDevicesList.Size = new global::System.Drawing.Size(542, 227);
			this.drGroupBoxClassSystemDevicesList.TabIndex = 1;
			this.drGroupBoxClassSystemDevicesList.TabStop = false;
            this.drGroupBoxClassSystemDevicesList.TagEx = null;
            this.drGroupBoxClassSystemDevicesList.Text = "System Devices List:";
			// Dragging a header only changes that column's DisplayIndex. Subitem positions still
			// follow the order of the Columns collection, so code that fills or reads SubItems
			// must index by that order, not by what is on screen.
			this.drListViewDRAvailableDevicesList.AllowColumnReorder = true;
			this.drListViewDRAvailableDevicesList.CheckBoxes = true;
			// The 33 columns take text from each item in this order: the item's own text fills
			// Device Name and SubItems 1 to 32 fill the rest. An item with fewer subitems leaves
			// the trailing columns blank.
			this.drListViewDRAvailableDevicesList.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderDeviceName,
			this.columnHeaderDeviceFriendlyName,
			this.columnHeaderDeviceClass,
			this.columnHeaderDeviceClassPnPEnumeratorName,
			this.columnHeaderDeviceClassGUID,
			this.columnHeaderDeviceEnumeratorName,
			this.columnHeaderDevicePDOName,
			this.columnHeaderDeviceInstanceId,
			this.columnHeaderDeviceHardwareID,
			this.columnHeaderDeviceHardwareIDs,
			this.columnHeaderDeviceCompatibleIDs,
			this.columnHeaderDeviceUpperFilters,
			this.columnHeaderDeviceLowerFilters,
			this.columnHeaderDeviceConfigurationFlags,
			this.columnHeaderDeviceCapabilities,
			this.columnHeaderDeviceCharacteristics,
			this.columnHeaderDeviceRegistryKey,
			this.columnHeaderDeviceAddress,
			this.columnHeaderDeviceHardwareLocation,
			this.columnHeaderDeviceManufacturer,
			this.columnHeaderDeviceINFFile,
			this.columnHeaderDeviceINFFileClassName,
			this.columnHeaderDeviceINFFileClassGuid,
			this.columnHeaderDeviceHardwareProfile,
			this.columnHeaderDeviceNodeStatus,
			this.columnHeaderDeviceProblemStatus,
			this.columnHeaderDeviceProblemNumber,
			this.columnHeaderDeviceStatus,
			this.columnHeaderDeviceInstallState,
			this.columnHeaderDeviceRemovalPolicy,
			this.columnHeaderDeviceRemovalPolicyHWDefault,
			this.columnHeaderDeviceRemovalPolicyOverride,
			this.columnHeaderDeviceBusTypeGuid});
			// This is the same context menu as the tree's, so its handlers must look at whichever
			// view is the source.
			this.drListViewDRAvailableDevicesList.ContextMenuStrip = this.contextMenuStripDRDevicesMenu;
			this.drListViewDRAvailableDevicesList.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.drListViewDRAvailableDevicesList.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.drListViewDRAvailableDevicesList.DontEraseBackground = false;
			this.drListViewDRAvailableDevicesList.DropDownMenuShowAllowed = false;
			this.drListViewDRAvailableDevicesList.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// Green text matches the tree's ForeColor and the status strip's value label.
			this.drListViewDRAvailableDevicesList.ForeColor = global::System.Drawing.Color.Green;
			this.drListViewDRAvailableDevicesList.FullRowSelect = true;
			this.drListViewDRAvailableDevicesList.HideSelection = false;
			this.drListViewDRAvailableDevicesList.Location = new global::System.Drawing.Point(3, 16);
			this.drListViewDRAvailableDevicesList.MouseFromMenuClicked = false;
			// With MultiSelect off at most one item is selected at a time, while check boxes still
			// let any number of items be checked at once.
			this.drListViewDRAvailableDevicesList.MultiSelect = false;
			this.drListViewDRAvailableDevicesList.Name = "drListViewDRAvailableDevicesList";
			this.drListViewDRAvailableDevicesList.NoItemsMessage = null;
			// With OwnerDraw on, the list is painted through its DrawColumnHeader, DrawItem and
			// DrawSubItem events. Each handler must paint or set DrawDefault to true, or the
			// headers and rows stay blank.
			this.drListViewDRAvailableDevicesList.OwnerDraw = true;
			this.drListViewDRAvailableDevicesList.Size = new global::System.Drawing.Size(536, 208);
			// SmallImageList is the list used in Details, SmallIcon and List views. Sharing it
			// with the tree lets one class-icon index serve both controls.
			this.drListViewDRAvailableDevicesList.SmallImageList = this.imageListDRDeviceClassImages;
			this.drListViewDRAvailableDevicesList.TabIndex = 1;
            this.drListViewDRAvailableDevicesList.TagEx = null;
        }
    }
}
