/*
 * Sets up the controls for two views on the main form. One is the loaded-driver menu and its
 * module property panel. The other is the "System Processes and Handles" tab, with a process list,
 * a tab pair for the selected process's modules and handles, and three context menus. Nested split
 * containers give the layout: a vertical split puts the process lists on the left and a property
 * group on the right, and a horizontal split stacks the running-process list above the
 * modules/handles tabs. Each list gets its own context menu, and each menu's Opening event and
 * each item's Click event are wired to handler methods of the form. The method only assigns
 * properties and events on fields of the form, so those fields must already hold constructed
 * instances when it runs; otherwise the first member access throws a NullReferenceException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

namespace DeviceRemover
{
    internal partial class DRMainForm : DeviceRemover.Classes.DRBaseForm
    {
        private void InitializeLoadedDriversAndProcesses()
        {
            // The item's image is flipped horizontally when the menu is laid out right to left.
            // The other items in this method leave that property at its default and keep their
            // images unmirrored.
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.RightToLeftAutoMirrorImage = true;
            // 336 by 22 is the design-time size shared by the loaded-driver menu items here, while
            // separators get 333 by 6. These are saved layout values, and the drop-down's own
            // automatic layout can resize items when the menu is shown.
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            // This item gets a caption, size and mirroring flag here, but no Click handler is
            // attached in this method.
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.Text = "Open Online Search with Driver Property";
            //
            // drToolStripSeparatorClass20
            //
            this.drToolStripSeparatorClass20.Name = "drToolStripSeparatorClass20";
            // Separators are 6 pixels tall and 3 pixels narrower than the items beside them (333
            // versus 336). This is the usual design-time pairing for separators in this menu.
            this.drToolStripSeparatorClass20.Size = new System.Drawing.Size(333, 6);
            this.drToolStripSeparatorClass20.TagEx = null;
            //
            // loadKernelDriverdrToolStripMenuItemClass
            //
            this.loadKernelDriverdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
            // The image is taken from the project's resources at construction time. Replacing the
            // DRRunCommand resource changes this item's icon without any code edit.
            this.loadKernelDriverdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.loadKernelDriverdrToolStripMenuItemClass.Name = "loadKernelDriverdrToolStripMenuItemClass";
            this.loadKernelDriverdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.loadKernelDriverdrToolStripMenuItemClass.TagEx = null;
            this.loadKernelDriverdrToolStripMenuItemClass.Text = "Load Kernel Driver ...";
            // The kernel-driver load item starts hidden. It stays out of the menu until some code
            // sets Visible to true. Its Click handler is still attached on the next line, so
            // showing the item is enough to make it work.
            this.loadKernelDriverdrToolStripMenuItemClass.Visible = false;
            // Clicking the item calls the form's loadKernelDriverdrToolStripMenuItemClass_Click.
            // While the item is hidden, a user cannot click it.
            this.loadKernelDriverdrToolStripMenuItemClass.Click += new System.EventHandler(this.loadKernelDriverdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass55
            //
            this.drToolStripSeparatorClass55.Name = "drToolStripSeparatorClass55";
            this.drToolStripSeparatorClass55.Size = new System.Drawing.Size(333, 6);
            this.drToolStripSeparatorClass55.TagEx = null;
            // This separator is also hidden at startup, together with the kernel-driver item
            // above. Showing only one of the two would leave either a stray separator or an item
            // without its divider.
            this.drToolStripSeparatorClass55.Visible = false;
            //
            // unloadInMemLoadDrvdrToolStripMenuItemClass
            //
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.Name = "unloadInMemLoadDrvdrToolStripMenuItemClass";
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.Text = "Unload Driver";
            // Unloading an in-memory driver is handled by
            // unloadInMemLoadDrvdrToolStripMenuItemClass_Click. This item is visible from the
            // start, unlike the load item above.
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.unloadInMemLoadDrvdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass32
            //
            this.drToolStripSeparatorClass32.Name = "drToolStripSeparatorClass32";
            this.drToolStripSeparatorClass32.Size = new System.Drawing.Size(333, 6);
            this.drToolStripSeparatorClass32.TagEx = null;
            //
            // backupModuleFileInMemLoadDrvdrToolStripMenuItemClass
            //
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            // The backup items in all three menus share the DRBackupData image, so a change to
            // that resource changes every backup icon at once.
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Name = "backupModuleFileInMemLoadDrvdrToolStripMenuItemClass";
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Text = "Backup Module File for Module";
            // The backup action for the selected driver module goes to
            // backupModuleFileInMemLoadDrvdrToolStripMenuItemClass_Click.
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass41
            //
            this.drToolStripSeparatorClass41.Name = "drToolStripSeparatorClass41";
            this.drToolStripSeparatorClass41.Size = new System.Drawing.Size(333, 6);
            this.drToolStripSeparatorClass41.TagEx = null;
            //
            // openModuleLocationDriverdrToolStripMenuItemClass
            //
            this.openModuleLocationDriverdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            this.openModuleLocationDriverdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openModuleLocationDriverdrToolStripMenuItemClass.Name = "openModuleLocationDriverdrToolStripMenuItemClass";
            this.openModuleLocationDriverdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.openModuleLocationDriverdrToolStripMenuItemClass.TagEx = null;
            // The caption ends in "Nothing selected" as its initial text. It shows that text until
            // something assigns Text again. Many items below follow the same "for: Nothing
            // selected" pattern.
            this.openModuleLocationDriverdrToolStripMenuItemClass.Text = "Open Driver Binary Location for: Nothing selected";
            // Opening the folder of the driver binary is done by
            // openModuleLocationDriverdrToolStripMenuItemClass_Click.
            this.openModuleLocationDriverdrToolStripMenuItemClass.Click += new System.EventHandler(this.openModuleLocationDriverdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass21
            //
            this.drToolStripSeparatorClass21.Name = "drToolStripSeparatorClass21";
            this.drToolStripSeparatorClass21.Size = new System.Drawing.Size(333, 6);
            this.drToolStripSeparatorClass21.TagEx = null;
            //
            // modulePropertiesInMemLoadDrvdrToolStripMenuItemClass
            //
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRObjectDetails;
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Name = "modulePropertiesInMemLoadDrvdrToolStripMenuItemClass";
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Text = "Module Properties";
            // Module properties are shown by
            // modulePropertiesInMemLoadDrvdrToolStripMenuItemClass_Click.
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass_Click);
            //
            // filePropertiesInMemLoadDrvdrToolStripMenuItemClass
            //
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRObjectDetails;
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Name = "filePropertiesInMemLoadDrvdrToolStripMenuItemClass";
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(336, 22);
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            // This item's caption is "File Properties", but its Click goes to
            // propertiesInMemLoadDrvdrToolStripMenuItemClass_Click. The handler name does not
            // follow the item name, so searching for the field name will not find the handler.
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Text = "File Properties";
            // Changing which file-properties logic runs means editing
            // propertiesInMemLoadDrvdrToolStripMenuItemClass_Click, not a handler named after this
            // item.
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.propertiesInMemLoadDrvdrToolStripMenuItemClass_Click);
            //
            // imageListDRInMemoryLoadedDrivers
            //
            this.imageListDRInMemoryLoadedDrivers.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            // Images are stored at 16 by 16. An image of any other size that is added to the list
            // is scaled to this size.
            this.imageListDRInMemoryLoadedDrivers.ImageSize = new System.Drawing.Size(16, 16);
            // Transparent as the TransparentColor means no colour key is applied. Only the images'
            // own alpha or transparency is used.
            this.imageListDRInMemoryLoadedDrivers.TransparentColor = System.Drawing.Color.Transparent;
            //
            // drGroupBoxClassDriverModuleProperties
            //
            this.drGroupBoxClassDriverModuleProperties.Controls.Add(this.drSplitContainerClassModuleDetailsAndVersionInfo);
            // With Dock set to Fill, the layout engine sizes this group box to its parent's client
            // area. The Location and Size below are only the saved starting values.
            this.drGroupBoxClassDriverModuleProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassDriverModuleProperties.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassDriverModuleProperties.Name = "drGroupBoxClassDriverModuleProperties";
            // The 428 by 210 size is the design-time size. It is overwritten by docking as soon as
            // layout runs.
            this.drGroupBoxClassDriverModuleProperties.Size = new System.Drawing.Size(428, 210);
            this.drGroupBoxClassDriverModuleProperties.TabIndex = 0;
            // TabStop false keeps the group box out of keyboard tab navigation. Focus moves
            // straight to the property grids inside it.
            this.drGroupBoxClassDriverModuleProperties.TabStop = false;
            this.drGroupBoxClassDriverModuleProperties.TagEx = null;
            // The caption text shows along the top border of the group box. That is why the docked
            // child container below starts lower, at y 16.
            this.drGroupBoxClassDriverModuleProperties.Text = "Driver Module Properties:";
            //
            // drSplitContainerClassModuleDetailsAndVersionInfo
            //
            this.drSplitContainerClassModuleDetailsAndVersionInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // The HSplit cursor matches the horizontal orientation set a few lines down. In that
            // orientation the splitter is a horizontal bar dragged up and down.
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            // Location (3, 16) places the container inside the group box's display area, below the
            // caption and inside the frame. Fill docking then stretches it to that area.
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Location = new System.Drawing.Point(3, 16);
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Name = "drSplitContainerClassModuleDetailsAndVersionInfo";
            // Horizontal orientation stacks Panel1 above Panel2. The file-details grid goes on top
            // and the version-details grid below.
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // drSplitContainerClassModuleDetailsAndVersionInfo.Panel1
            //
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Panel1.Controls.Add(this.drGroupBoxClassModuleFileDetails);
            //
            // drSplitContainerClassModuleDetailsAndVersionInfo.Panel2
            //
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Panel2.Controls.Add(this.drGroupBoxClassModuleVersionDetails);
            // The saved 191-pixel height minus 2 border pixels, the 90-pixel splitter distance and
            // a 4-pixel splitter gives the 95-pixel height saved for the lower group box. The
            // upper panel starts 90 pixels tall.
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Size = new System.Drawing.Size(422, 191);
            // SplitterDistance is measured in pixels from the top because the orientation is
            // horizontal. Raising it gives the upper file-details grid more room and the lower
            // version grid less.
            this.drSplitContainerClassModuleDetailsAndVersionInfo.SplitterDistance = 90;
            this.drSplitContainerClassModuleDetailsAndVersionInfo.TabIndex = 0;
            this.drSplitContainerClassModuleDetailsAndVersionInfo.TagEx = null;
            //
            // drGroupBoxClassModuleFileDetails
            //
            this.drGroupBoxClassModuleFileDetails.Controls.Add(this.drPropertyGridClassModuleFileProperty);
            // The hand cursor is shown over the group box frame. The property grid inside sets its
            // own cursor as well.
            this.drGroupBoxClassModuleFileDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassModuleFileDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassModuleFileDetails.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassModuleFileDetails.Name = "drGroupBoxClassModuleFileDetails";
            // 420 wide is the container's 422 pixels minus the two pixels of its FixedSingle
            // border. Docking keeps the two in step at run time.
            this.drGroupBoxClassModuleFileDetails.Size = new System.Drawing.Size(420, 88);
            this.drGroupBoxClassModuleFileDetails.TabIndex = 0;
            this.drGroupBoxClassModuleFileDetails.TabStop = false;
            this.drGroupBoxClassModuleFileDetails.TagEx = null;
            this.drGroupBoxClassModuleFileDetails.Text = "Loaded Driver Module File Info:";
            //
            // drPropertyGridClassModuleFileProperty
            //
            this.drPropertyGridClassModuleFileProperty.Cursor = System.Windows.Forms.Cursors.Hand;
            // The property grid fills the group box below its caption. It starts empty until a
            // selected object is assigned to it.
            this.drPropertyGridClassModuleFileProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassModuleFileProperty.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassModuleFileProperty.Name = "drPropertyGridClassModuleFileProperty";
            // This is the design-time size inside the file-details group box. Fill docking
            // overrides it once layout runs.
            this.drPropertyGridClassModuleFileProperty.Size = new System.Drawing.Size(414, 69);
            this.drPropertyGridClassModuleFileProperty.TabIndex = 0;
            this.drPropertyGridClassModuleFileProperty.TagEx = null;
            //
            // drGroupBoxClassModuleVersionDetails
            //
            this.drGroupBoxClassModuleVersionDetails.Controls.Add(this.drPropertyGridClassModuleVersionProperty);
            this.drGroupBoxClassModuleVersionDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassModuleVersionDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassModuleVersionDetails.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassModuleVersionDetails.Name = "drGroupBoxClassModuleVersionDetails";
            // The 95-pixel height matches the lower panel height worked out from the split
            // container's saved values above.
            this.drGroupBoxClassModuleVersionDetails.Size = new System.Drawing.Size(420, 95);
            this.drGroupBoxClassModuleVersionDetails.TabIndex = 0;
            this.drGroupBoxClassModuleVersionDetails.TabStop = false;
            this.drGroupBoxClassModuleVersionDetails.TagEx = null;
            this.drGroupBoxClassModuleVersionDetails.Text = "Loaded Driver Module File Version Info:";
            //
            // drPropertyGridClassModuleVersionProperty
            //
            this.drPropertyGridClassModuleVersionProperty.Cursor = System.Windows.Forms.Cursors.Hand;
            // The version grid fills its group box the same way the file grid does. The two grids
            // sit one above the other inside the split container.
            this.drPropertyGridClassModuleVersionProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassModuleVersionProperty.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassModuleVersionProperty.Name = "drPropertyGridClassModuleVersionProperty";
            this.drPropertyGridClassModuleVersionProperty.Size = new System.Drawing.Size(414, 76);
            this.drPropertyGridClassModuleVersionProperty.TabIndex = 0;
            // Every custom control and menu item in this method clears TagEx explicitly. Column
            // headers and the image list have no such property and do not set it.
            this.drPropertyGridClassModuleVersionProperty.TagEx = null;
            //
            // tabPageSystemProcessesAndHandles
            //
            this.tabPageSystemProcessesAndHandles.Controls.Add(this.drSplitContainerClassProcessesHandlesAndProperties);
            // ImageIndex 4 picks the fifth image, counting from zero, from the ImageList of the
            // tab control that owns this page. If that list has fewer than five images, the tab
            // shows no icon.
            this.tabPageSystemProcessesAndHandles.ImageIndex = 4;
            this.tabPageSystemProcessesAndHandles.Location = new System.Drawing.Point(4, 23);
            this.tabPageSystemProcessesAndHandles.Name = "tabPageSystemProcessesAndHandles";
            // A padding of 3 on every side is why the docked split container below sits at (3, 3)
            // and is 6 pixels smaller than the page in each direction (873 by 229 inside 879 by
            // 235).
            this.tabPageSystemProcessesAndHandles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSystemProcessesAndHandles.Size = new System.Drawing.Size(879, 235);
            // The tab's TabIndex is 4, which matches the ImageIndex above. The two values are
            // still set separately, so reordering tabs does not move the icon.
            this.tabPageSystemProcessesAndHandles.TabIndex = 4;
            this.tabPageSystemProcessesAndHandles.TagEx = null;
            this.tabPageSystemProcessesAndHandles.Text = "System Processes and Handles";
            // UseVisualStyleBackColor draws the page background with the current visual style
            // rather than a flat colour.
            this.tabPageSystemProcessesAndHandles.UseVisualStyleBackColor = true;
            //
            // drSplitContainerClassProcessesHandlesAndProperties
            //
            this.drSplitContainerClassProcessesHandlesAndProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // This container keeps the default vertical orientation, so its panels sit side by
            // side. The VSplit cursor matches a splitter dragged left and right.
            this.drSplitContainerClassProcessesHandlesAndProperties.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.drSplitContainerClassProcessesHandlesAndProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            // Located at (3, 3) because of the tab page's 3-pixel padding. Fill docking sizes it
            // to the rest of the page.
            this.drSplitContainerClassProcessesHandlesAndProperties.Location = new System.Drawing.Point(3, 3);
            this.drSplitContainerClassProcessesHandlesAndProperties.Name = "drSplitContainerClassProcessesHandlesAndProperties";
            //
            // drSplitContainerClassProcessesHandlesAndProperties.Panel1
            //
            this.drSplitContainerClassProcessesHandlesAndProperties.Panel1.Controls.Add(this.drSplitContainerClassProcessLibrariesAndHandles);
            //
            // drSplitContainerClassProcessesHandlesAndProperties.Panel2
            //
            this.drSplitContainerClassProcessesHandlesAndProperties.Panel2.Controls.Add(this.drGroupBoxClassSelectedProcessProperty);
            this.drSplitContainerClassProcessesHandlesAndProperties.Size = new System.Drawing.Size(873, 229);
            // In a vertical split, SplitterDistance is the width of the left panel. 581 pixels
            // here equals the saved width of the inner container. The right panel gets about 873
            // minus 2 border pixels, minus 581, minus a 4-pixel splitter, which is 286 pixels.
            this.drSplitContainerClassProcessesHandlesAndProperties.SplitterDistance = 581;
            this.drSplitContainerClassProcessesHandlesAndProperties.TabIndex = 0;
            this.drSplitContainerClassProcessesHandlesAndProperties.TagEx = null;
            //
            // drSplitContainerClassProcessLibrariesAndHandles
            //
            this.drSplitContainerClassProcessLibrariesAndHandles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // This container is horizontal, so its splitter moves up and down, which the HSplit
            // cursor reflects.
            this.drSplitContainerClassProcessLibrariesAndHandles.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.drSplitContainerClassProcessLibrariesAndHandles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassProcessLibrariesAndHandles.Location = new System.Drawing.Point(0, 0);
            this.drSplitContainerClassProcessLibrariesAndHandles.Name = "drSplitContainerClassProcessLibrariesAndHandles";
            // Horizontal orientation puts the running-process list in the upper panel and the
            // modules/handles group in the lower one.
            this.drSplitContainerClassProcessLibrariesAndHandles.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // drSplitContainerClassProcessLibrariesAndHandles.Panel1
            //
            this.drSplitContainerClassProcessLibrariesAndHandles.Panel1.Controls.Add(this.drGroupBoxClassRunningProcesses);
            //
            // drSplitContainerClassProcessLibrariesAndHandles.Panel2
            //
            this.drSplitContainerClassProcessLibrariesAndHandles.Panel2.Controls.Add(this.drGroupBoxClassProcessLibrariesAndHandles);
            this.drSplitContainerClassProcessLibrariesAndHandles.Size = new System.Drawing.Size(581, 229);
            // 119 pixels go to the upper panel. The lower group box's saved height of 104 equals
            // 229 minus 2 border pixels, minus 119, minus a 4-pixel splitter.
            this.drSplitContainerClassProcessLibrariesAndHandles.SplitterDistance = 119;
            this.drSplitContainerClassProcessLibrariesAndHandles.TabIndex = 0;
            this.drSplitContainerClassProcessLibrariesAndHandles.TagEx = null;
            //
            // drGroupBoxClassRunningProcesses
            //
            this.drGroupBoxClassRunningProcesses.Controls.Add(this.drListViewExClassSystemRunningProcesses);
            // The hand cursor shows over the group box frame around the process list.
            this.drGroupBoxClassRunningProcesses.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassRunningProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassRunningProcesses.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassRunningProcesses.Name = "drGroupBoxClassRunningProcesses";
            this.drGroupBoxClassRunningProcesses.Size = new System.Drawing.Size(579, 117);
            this.drGroupBoxClassRunningProcesses.TabIndex = 0;
            this.drGroupBoxClassRunningProcesses.TabStop = false;
            this.drGroupBoxClassRunningProcesses.TagEx = null;
            // The caption sits on the top border, so the list view inside starts at y 16.
            this.drGroupBoxClassRunningProcesses.Text = "Running Processes on System:";
            //
            // drListViewExClassSystemRunningProcesses
            //
            this.drListViewExClassSystemRunningProcesses.AllowColumnReorder = true;
            // Adding the headers in this order fixes sub-item positions. Index 0 is the process
            // name, 1 the id, 2 the parent, 3 the path, 4 the user context, and 5 the
            // file-protection column.
            this.drListViewExClassSystemRunningProcesses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderProcessName,
            this.columnHeaderProcessID,
            this.columnHeaderParentProcessId,
            this.columnHeaderProcessPath,
            this.columnHeaderProcessUserContext,
            this.columnHeaderIsFileProtected});
            // Right-clicking the process list shows the processes context menu. Its Opening
            // handler runs before the menu appears.
            this.drListViewExClassSystemRunningProcesses.ContextMenuStrip = this.drContextMenuStripClassProcessesMenu;
            this.drListViewExClassSystemRunningProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassSystemRunningProcesses.DontEraseBackground = false;
            // DropDownMenuShowAllowed and MouseFromMenuClicked are properties of the custom list
            // view class. Both are set to false for all three list views in this method.
            this.drListViewExClassSystemRunningProcesses.DropDownMenuShowAllowed = false;
            // FullRowSelect lets a click on any column select the whole row, not only the
            // first-column text.
            this.drListViewExClassSystemRunningProcesses.FullRowSelect = true;
            // HideSelection false keeps the selected row highlighted when focus moves away, for
            // example while its context menu is open.
            this.drListViewExClassSystemRunningProcesses.HideSelection = false;
            this.drListViewExClassSystemRunningProcesses.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassSystemRunningProcesses.MouseFromMenuClicked = false;
            // With MultiSelect false, at most one process is selected. Handlers can treat
            // SelectedItems as empty or holding exactly one item.
            this.drListViewExClassSystemRunningProcesses.MultiSelect = false;
            this.drListViewExClassSystemRunningProcesses.Name = "drListViewExClassSystemRunningProcesses";
            // NoItemsMessage is left null on all three lists in this method.
            this.drListViewExClassSystemRunningProcesses.NoItemsMessage = null;
            // The 98-pixel list height is its group box's 117 minus the 16-pixel caption offset
            // and a 3-pixel bottom margin. Docking keeps that relationship at run time.
            this.drListViewExClassSystemRunningProcesses.Size = new System.Drawing.Size(573, 98);
            this.drListViewExClassSystemRunningProcesses.TabIndex = 0;
            this.drListViewExClassSystemRunningProcesses.TagEx = null;
            // UseCompatibleStateImageBehavior false uses the list view's current state-image
            // handling instead of the older compatibility mode.
            this.drListViewExClassSystemRunningProcesses.UseCompatibleStateImageBehavior = false;
            // Details view is the only ListView view that shows the column headers added above.
            // Other views would hide the columns and show only the item text.
            this.drListViewExClassSystemRunningProcesses.View = System.Windows.Forms.View.Details;
            // Hover over an item raises ItemMouseHover. Together with the MouseLeave handler
            // below, the form handles hover itself for this list, which, unlike the module and
            // handle lists, leaves ShowItemToolTips off.
            this.drListViewExClassSystemRunningProcesses.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.drListViewExClassSystemRunningProcesses_ItemMouseHover);
            // SelectedIndexChanged fires on deselection as well as selection. Moving from one row
            // to another raises it twice, and the first time no item is selected, so the handler
            // must allow an empty selection.
            this.drListViewExClassSystemRunningProcesses.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassSystemRunningProcesses_SelectedIndexChanged);
            // A double-click on the process list goes to
            // drListViewExClassSystemRunningProcesses_DoubleClick. If the user double-clicks empty
            // space, no item may be selected.
            this.drListViewExClassSystemRunningProcesses.DoubleClick += new System.EventHandler(this.drListViewExClassSystemRunningProcesses_DoubleClick);
            // KeyDown goes to the form's handler. The Delete key is also set below as the kill
            // item's shortcut, so changes to key handling should consider both places.
            this.drListViewExClassSystemRunningProcesses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drListViewExClassSystemRunningProcesses_KeyDown);
            // MouseLeave pairs with ItemMouseHover above. It runs when the pointer leaves the list
            // area.
            this.drListViewExClassSystemRunningProcesses.MouseLeave += new System.EventHandler(this.drListViewExClassSystemRunningProcesses_MouseLeave);
            //
            // columnHeaderProcessName
            //
            this.columnHeaderProcessName.Text = "Process Name";
            // Process columns add up to 794 pixels (150+100+135+150+171+88), which is wider than
            // the 573-pixel list. The list scrolls horizontally at its design size.
            this.columnHeaderProcessName.Width = 150;
            //
            // columnHeaderProcessID
            //
            this.columnHeaderProcessID.Text = "Process Id";
            this.columnHeaderProcessID.Width = 100;
            //
            // columnHeaderParentProcessId
            //
            this.columnHeaderParentProcessId.Text = "Parent Process Id and Name";
            // The header says this column holds both the parent id and its name, so it is wider
            // than the plain id column.
            this.columnHeaderParentProcessId.Width = 135;
            //
            // columnHeaderProcessPath
            //
            this.columnHeaderProcessPath.Text = "Process Executable Path";
            this.columnHeaderProcessPath.Width = 150;
            //
            // columnHeaderProcessUserContext
            //
            this.columnHeaderProcessUserContext.Text = "Process User Context";
            // The widest process column, at 171 pixels, is the user-context column.
            this.columnHeaderProcessUserContext.Width = 171;
            //
            // columnHeaderIsFileProtected
            //
            this.columnHeaderIsFileProtected.Text = "Is File Protected";
            // 88 pixels for the file-protection column closes the 794-pixel total.
            this.columnHeaderIsFileProtected.Width = 88;
            //
            // drContextMenuStripClassProcessesMenu
            //
            this.drContextMenuStripClassProcessesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printProcessInformationdrToolStripMenuItemClass,
            this.saveProcessesdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass27,
            this.killProcessdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass44,
            this.markFileForDeletionProcessdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass50,
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass48,
            this.copyProcessPropertydrToolStripMenuItemClass,
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass,
            this.drToolStripSeparatorClass24,
            this.processWindowdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass28,
            this.backupSelectedProcessBinarydrToolStripMenuItemClass,
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass31,
            this.launchDependsdrToolStripMenuItemClass,
            this.debugdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass40,
            this.openProcessLocationProcessdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass25,
            this.processPropertiesdrToolStripMenuItemClass,
            this.processModulePropertiesdrToolStripMenuItemClass});
            // The array order in AddRange is the top-to-bottom order of the 24 entries in the
            // processes menu, separators included. Moving an entry in the array moves it in the
            // menu.
            this.drContextMenuStripClassProcessesMenu.Name = "drContextMenuStripClassProcessesMenu";
            // 431 by 388 is the saved menu size. The menu recomputes its size from its items when
            // it is shown.
            this.drContextMenuStripClassProcessesMenu.Size = new System.Drawing.Size(431, 388);
            this.drContextMenuStripClassProcessesMenu.TagEx = null;
            // Opening is a CancelEventHandler. If drContextMenuStripClassProcessesMenu_Opening
            // sets e.Cancel to true, the menu does not appear for that right-click.
            this.drContextMenuStripClassProcessesMenu.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassProcessesMenu_Opening);
            //
            // printProcessInformationdrToolStripMenuItemClass
            //
            this.printProcessInformationdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRPrint;
            this.printProcessInformationdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.printProcessInformationdrToolStripMenuItemClass.Name = "printProcessInformationdrToolStripMenuItemClass";
            this.printProcessInformationdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.printProcessInformationdrToolStripMenuItemClass.TagEx = null;
            // The print item starts with the placeholder "Nothing selected" in its caption, like
            // the other per-process items in this menu.
            this.printProcessInformationdrToolStripMenuItemClass.Text = "Print Process Information for: Nothing selected";
            // Printing information for the selected process goes to
            // printProcessInformationdrToolStripMenuItemClass_Click.
            this.printProcessInformationdrToolStripMenuItemClass.Click += new System.EventHandler(this.printProcessInformationdrToolStripMenuItemClass_Click);
            //
            // saveProcessesdrToolStripMenuItemClass
            //
            this.saveProcessesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.saveProcessesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.saveProcessesdrToolStripMenuItemClass.Name = "saveProcessesdrToolStripMenuItemClass";
            this.saveProcessesdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.saveProcessesdrToolStripMenuItemClass.TagEx = null;
            this.saveProcessesdrToolStripMenuItemClass.Text = "Save Information for Process: Nothing selected";
            // Saving process information goes to saveProcessesdrToolStripMenuItemClass_Click.
            this.saveProcessesdrToolStripMenuItemClass.Click += new System.EventHandler(this.saveProcessesdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass27
            //
            this.drToolStripSeparatorClass27.Name = "drToolStripSeparatorClass27";
            this.drToolStripSeparatorClass27.Size = new System.Drawing.Size(427, 6);
            this.drToolStripSeparatorClass27.TagEx = null;
            //
            // killProcessdrToolStripMenuItemClass
            //
            this.killProcessdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.killProcessdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.killProcessdrToolStripMenuItemClass.Name = "killProcessdrToolStripMenuItemClass";
            // Delete is registered as this item's shortcut key. The cast to Keys is a no-op
            // because Keys.Delete is already of that type.
            this.killProcessdrToolStripMenuItemClass.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Delete));
            this.killProcessdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.killProcessdrToolStripMenuItemClass.TagEx = null;
            this.killProcessdrToolStripMenuItemClass.Text = "Kill Process: Nothing selected";
            // Killing the selected process goes to killProcessdrToolStripMenuItemClass_Click. This
            // handler can run from the shortcut as well as from a click, so it cannot assume the
            // menu was opened first.
            this.killProcessdrToolStripMenuItemClass.Click += new System.EventHandler(this.killProcessdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass44
            //
            this.drToolStripSeparatorClass44.Name = "drToolStripSeparatorClass44";
            this.drToolStripSeparatorClass44.Size = new System.Drawing.Size(427, 6);
            this.drToolStripSeparatorClass44.TagEx = null;
            //
            // markFileForDeletionProcessdrToolStripMenuItemClass
            //
            this.markFileForDeletionProcessdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.markFileForDeletionProcessdrToolStripMenuItemClass.Name = "markFileForDeletionProcessdrToolStripMenuItemClass";
            this.markFileForDeletionProcessdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.markFileForDeletionProcessdrToolStripMenuItemClass.TagEx = null;
            this.markFileForDeletionProcessdrToolStripMenuItemClass.Text = "Mark File for Deletion on System Boot for Process: Nothing selected";
            // Marking the process file for deletion at boot goes to
            // markFileForDeletionProcessdrToolStripMenuItemClass_Click.
            this.markFileForDeletionProcessdrToolStripMenuItemClass.Click += new System.EventHandler(this.markFileForDeletionProcessdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass50
            //
            this.drToolStripSeparatorClass50.Name = "drToolStripSeparatorClass50";
            this.drToolStripSeparatorClass50.Size = new System.Drawing.Size(427, 6);
            this.drToolStripSeparatorClass50.TagEx = null;
            //
            // reloadSelectedProcessInformationdrToolStripMenuItemClass
            //
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Name = "reloadSelectedProcessInformationdrToolStripMenuItemClass";
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.TagEx = null;
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Text = "Reload Information for: Nothing selected";
            // Reloading the selected process's information goes to
            // reloadSelectedProcessInformationdrToolStripMenuItemClass_Click.
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Click += new System.EventHandler(this.reloadSelectedProcessInformationdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass48
            //
            this.drToolStripSeparatorClass48.Name = "drToolStripSeparatorClass48";
            this.drToolStripSeparatorClass48.Size = new System.Drawing.Size(427, 6);
            this.drToolStripSeparatorClass48.TagEx = null;
            //
            // copyProcessPropertydrToolStripMenuItemClass
            //
            this.copyProcessPropertydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copyProcessPropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copyProcessPropertydrToolStripMenuItemClass.Name = "copyProcessPropertydrToolStripMenuItemClass";
            this.copyProcessPropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.copyProcessPropertydrToolStripMenuItemClass.TagEx = null;
            // The copy-property item gets a caption and image here but no Click handler in this
            // method. The same is true of the online-search item that follows.
            this.copyProcessPropertydrToolStripMenuItemClass.Text = "Copy Process Property for: Nothing selected";
            //
            // openOnlineSearchForProcessPropertydrToolStripMenuItemClass
            //
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Name = "openOnlineSearchForProcessPropertydrToolStripMenuItemClass";
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.TagEx = null;
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Text = "Open Online Search with Process Property for: Nothing selected";
            //
            // drToolStripSeparatorClass24
            //
            this.drToolStripSeparatorClass24.Name = "drToolStripSeparatorClass24";
            this.drToolStripSeparatorClass24.Size = new System.Drawing.Size(427, 6);
            this.drToolStripSeparatorClass24.TagEx = null;
            //
            // processWindowdrToolStripMenuItemClass
            //
            this.processWindowdrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostWindowdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass39,
            this.bringToFronWindowdrToolStripMenuItemClass,
            this.restoreWindowdrToolStripMenuItemClass,
            this.minimizeWindowdrToolStripMenuItemClass,
            this.maximizeWindowdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass29,
            this.closeWindowdrToolStripMenuItemClass});
            this.processWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.processWindowdrToolStripMenuItemClass.Name = "processWindowdrToolStripMenuItemClass";
            this.processWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.processWindowdrToolStripMenuItemClass.TagEx = null;
            // This parent item gets no Click handler. Its job here is to open the submenu of
            // window actions.
            this.processWindowdrToolStripMenuItemClass.Text = "Process Window";
            //
            // topmostWindowdrToolStripMenuItemClass
            //
            this.topmostWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.topmostWindowdrToolStripMenuItemClass.Name = "topmostWindowdrToolStripMenuItemClass";
            this.topmostWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(169, 22);
            // Tag holds the string "HWND_TOPMOST". Apart from Text, Tag is the only value that
            // differs among the six items sharing WindowOperationsdrToolStripMenuItemClass_Click,
            // so it is the value to key on in that handler.
            this.topmostWindowdrToolStripMenuItemClass.Tag = "HWND_TOPMOST";
            this.topmostWindowdrToolStripMenuItemClass.TagEx = null;
            this.topmostWindowdrToolStripMenuItemClass.Text = "Topmost Window";
            // This is the first of six items wired to the same
            // WindowOperationsdrToolStripMenuItemClass_Click. The handler tells them apart through
            // the sender item, not through separate methods.
            this.topmostWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass39
            //
            this.drToolStripSeparatorClass39.Name = "drToolStripSeparatorClass39";
            this.drToolStripSeparatorClass39.Size = new System.Drawing.Size(166, 6);
            this.drToolStripSeparatorClass39.TagEx = null;
            //
            // bringToFronWindowdrToolStripMenuItemClass
            //
            this.bringToFronWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.bringToFronWindowdrToolStripMenuItemClass.Name = "bringToFronWindowdrToolStripMenuItemClass";
            this.bringToFronWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(169, 22);
            // The "FRONT" tag marks the bring-to-front action for the shared window handler.
            this.bringToFronWindowdrToolStripMenuItemClass.Tag = "FRONT";
            this.bringToFronWindowdrToolStripMenuItemClass.TagEx = null;
            this.bringToFronWindowdrToolStripMenuItemClass.Text = "Bring to Front";
            this.bringToFronWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            //
            // restoreWindowdrToolStripMenuItemClass
            //
            this.restoreWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.restoreWindowdrToolStripMenuItemClass.Name = "restoreWindowdrToolStripMenuItemClass";
            this.restoreWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(169, 22);
            // The "RESTORE" tag marks the restore action. Adding a new window action here needs a
            // new unique Tag string and the same shared Click wiring.
            this.restoreWindowdrToolStripMenuItemClass.Tag = "RESTORE";
            this.restoreWindowdrToolStripMenuItemClass.TagEx = null;
            this.restoreWindowdrToolStripMenuItemClass.Text = "Restore";
            this.restoreWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            //
            // minimizeWindowdrToolStripMenuItemClass
            //
            this.minimizeWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.minimizeWindowdrToolStripMenuItemClass.Name = "minimizeWindowdrToolStripMenuItemClass";
            this.minimizeWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(169, 22);
            // The "MINIMIZE" tag goes with the shared handler like the other window actions.
            this.minimizeWindowdrToolStripMenuItemClass.Tag = "MINIMIZE";
            this.minimizeWindowdrToolStripMenuItemClass.TagEx = null;
            this.minimizeWindowdrToolStripMenuItemClass.Text = "Minimize";
            this.minimizeWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            //
            // maximizeWindowdrToolStripMenuItemClass
            //
            this.maximizeWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.maximizeWindowdrToolStripMenuItemClass.Name = "maximizeWindowdrToolStripMenuItemClass";
            this.maximizeWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(169, 22);
            // The "MAXIMIZE" tag goes with the shared handler like the other window actions.
            this.maximizeWindowdrToolStripMenuItemClass.Tag = "MAXIMIZE";
            this.maximizeWindowdrToolStripMenuItemClass.TagEx = null;
            this.maximizeWindowdrToolStripMenuItemClass.Text = "Maximize";
            this.maximizeWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass29
            //
            this.drToolStripSeparatorClass29.Name = "drToolStripSeparatorClass29";
            this.drToolStripSeparatorClass29.Size = new System.Drawing.Size(166, 6);
            this.drToolStripSeparatorClass29.TagEx = null;
            //
            // closeWindowdrToolStripMenuItemClass
            //
            this.closeWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.closeWindowdrToolStripMenuItemClass.Name = "closeWindowdrToolStripMenuItemClass";
            this.closeWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(169, 22);
            // The "CLOSE" tag is set on the last entry of the submenu, placed below a separator
            // away from the non-destructive window actions.
            this.closeWindowdrToolStripMenuItemClass.Tag = "CLOSE";
            this.closeWindowdrToolStripMenuItemClass.TagEx = null;
            this.closeWindowdrToolStripMenuItemClass.Text = "Close";
            // This is the sixth and last item wired to
            // WindowOperationsdrToolStripMenuItemClass_Click.
            this.closeWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass28
            //
            this.drToolStripSeparatorClass28.Name = "drToolStripSeparatorClass28";
            this.drToolStripSeparatorClass28.Size = new System.Drawing.Size(427, 6);
            this.drToolStripSeparatorClass28.TagEx = null;
            //
            // backupSelectedProcessBinarydrToolStripMenuItemClass
            //
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Name = "backupSelectedProcessBinarydrToolStripMenuItemClass";
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.TagEx = null;
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Text = "Backup Binary File for Process: Nothing selected";
            // Backing up the selected process's executable goes to
            // backupSelectedProcessBinarydrToolStripMenuItemClass_Click.
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Click += new System.EventHandler(this.backupSelectedProcessBinarydrToolStripMenuItemClass_Click);
            //
            // backupAllSelectedProcessModulesdrToolStripMenuItemClass
            //
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Name = "backupAllSelectedProcessModulesdrToolStripMenuItemClass";
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.TagEx = null;
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Text = "Backup all Process Modules for Process: Nothing selected";
            // Backing up all modules of the selected process goes to a separate handler from the
            // single-binary backup above.
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Click += new System.EventHandler(this.backupAllSelectedProcessModulesdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass31
            //
            this.drToolStripSeparatorClass31.Name = "drToolStripSeparatorClass31";
            this.drToolStripSeparatorClass31.Size = new System.Drawing.Size(427, 6);
            this.drToolStripSeparatorClass31.TagEx = null;
            //
            // launchDependsdrToolStripMenuItemClass
            //
            this.launchDependsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.launchDependsdrToolStripMenuItemClass.Name = "launchDependsdrToolStripMenuItemClass";
            this.launchDependsdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.launchDependsdrToolStripMenuItemClass.TagEx = null;
            this.launchDependsdrToolStripMenuItemClass.Text = "Launch Depends on: Nothing selected";
            // The process menu's "Launch Depends" item has its own handler,
            // launchDependsdrToolStripMenuItemClass_Click. The modules menu wires a different one
            // for its own Depends item.
            this.launchDependsdrToolStripMenuItemClass.Click += new System.EventHandler(this.launchDependsdrToolStripMenuItemClass_Click);
            //
            // debugdrToolStripMenuItemClass
            //
            this.debugdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.debugdrToolStripMenuItemClass.Name = "debugdrToolStripMenuItemClass";
            this.debugdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.debugdrToolStripMenuItemClass.TagEx = null;
            this.debugdrToolStripMenuItemClass.Text = "Debug: Nothing selected";
            // Debugging the selected process goes to debugdrToolStripMenuItemClass_Click.
            this.debugdrToolStripMenuItemClass.Click += new System.EventHandler(this.debugdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass40
            //
            this.drToolStripSeparatorClass40.Name = "drToolStripSeparatorClass40";
            this.drToolStripSeparatorClass40.Size = new System.Drawing.Size(427, 6);
            this.drToolStripSeparatorClass40.TagEx = null;
            //
            // openProcessLocationProcessdrToolStripMenuItemClass
            //
            this.openProcessLocationProcessdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            this.openProcessLocationProcessdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openProcessLocationProcessdrToolStripMenuItemClass.Name = "openProcessLocationProcessdrToolStripMenuItemClass";
            this.openProcessLocationProcessdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.openProcessLocationProcessdrToolStripMenuItemClass.TagEx = null;
            this.openProcessLocationProcessdrToolStripMenuItemClass.Text = "Open Process Binary Location for: Nothing selected";
            // Opening the folder of the process binary goes to
            // openProcessLocationProcessdrToolStripMenuItemClass_Click.
            this.openProcessLocationProcessdrToolStripMenuItemClass.Click += new System.EventHandler(this.openProcessLocationProcessdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass25
            //
            this.drToolStripSeparatorClass25.Name = "drToolStripSeparatorClass25";
            this.drToolStripSeparatorClass25.Size = new System.Drawing.Size(427, 6);
            this.drToolStripSeparatorClass25.TagEx = null;
            //
            // processPropertiesdrToolStripMenuItemClass
            //
            this.processPropertiesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            this.processPropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.processPropertiesdrToolStripMenuItemClass.Name = "processPropertiesdrToolStripMenuItemClass";
            this.processPropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.processPropertiesdrToolStripMenuItemClass.TagEx = null;
            // The last two entries of the processes menu both use the DRProperty image. One shows
            // process properties and the other process-module properties.
            this.processPropertiesdrToolStripMenuItemClass.Text = "Process Properties for: Nothing selected";
            this.processPropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.processPropertiesdrToolStripMenuItemClass_Click);
            //
            // processModulePropertiesdrToolStripMenuItemClass
            //
            this.processModulePropertiesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            this.processModulePropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.processModulePropertiesdrToolStripMenuItemClass.Name = "processModulePropertiesdrToolStripMenuItemClass";
            this.processModulePropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(430, 22);
            this.processModulePropertiesdrToolStripMenuItemClass.TagEx = null;
            this.processModulePropertiesdrToolStripMenuItemClass.Text = "Process Module Properties for: Nothing selected";
            // Process-module properties go to
            // processModulePropertiesdrToolStripMenuItemClass_Click, the last handler attached to
            // the processes menu.
            this.processModulePropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.processModulePropertiesdrToolStripMenuItemClass_Click);
            //
            // drGroupBoxClassProcessLibrariesAndHandles
            //
            this.drGroupBoxClassProcessLibrariesAndHandles.Controls.Add(this.drTabControlClassLoadedModulesAndHandles);
            this.drGroupBoxClassProcessLibrariesAndHandles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassProcessLibrariesAndHandles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassProcessLibrariesAndHandles.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassProcessLibrariesAndHandles.Name = "drGroupBoxClassProcessLibrariesAndHandles";
            // 579 by 104 matches the lower panel of the inner split worked out above. Fill docking
            // keeps it that size or resizes it with the panel.
            this.drGroupBoxClassProcessLibrariesAndHandles.Size = new System.Drawing.Size(579, 104);
            this.drGroupBoxClassProcessLibrariesAndHandles.TabIndex = 0;
            this.drGroupBoxClassProcessLibrariesAndHandles.TabStop = false;
            this.drGroupBoxClassProcessLibrariesAndHandles.TagEx = null;
            this.drGroupBoxClassProcessLibrariesAndHandles.Text = "Selected Process Modules and Handles:";
            //
            // drTabControlClassLoadedModulesAndHandles
            //
            this.drTabControlClassLoadedModulesAndHandles.Controls.Add(this.tabPageLoadedModules);
            this.drTabControlClassLoadedModulesAndHandles.Controls.Add(this.tabPageOpenHandles);
            this.drTabControlClassLoadedModulesAndHandles.Dock = System.Windows.Forms.DockStyle.Fill;
            // HotTrack highlights a tab header while the pointer is over it.
            this.drTabControlClassLoadedModulesAndHandles.HotTrack = true;
            this.drTabControlClassLoadedModulesAndHandles.Location = new System.Drawing.Point(3, 16);
            this.drTabControlClassLoadedModulesAndHandles.Name = "drTabControlClassLoadedModulesAndHandles";
            // SelectedIndex 0 opens on the Loaded Modules page. A page must already be in Controls
            // for this index to take effect, which is why both Add calls come first.
            this.drTabControlClassLoadedModulesAndHandles.SelectedIndex = 0;
            this.drTabControlClassLoadedModulesAndHandles.Size = new System.Drawing.Size(573, 85);
            this.drTabControlClassLoadedModulesAndHandles.TabIndex = 0;
            this.drTabControlClassLoadedModulesAndHandles.TagEx = null;
            //
            // tabPageLoadedModules
            //
            this.tabPageLoadedModules.Controls.Add(this.drListViewExClassProcessLoadedModulesList);
            this.tabPageLoadedModules.Location = new System.Drawing.Point(4, 23);
            this.tabPageLoadedModules.Name = "tabPageLoadedModules";
            // The 3-pixel padding is why the module list inside is docked from (3, 3) and is 6
            // pixels smaller than the 565 by 58 page.
            this.tabPageLoadedModules.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLoadedModules.Size = new System.Drawing.Size(565, 58);
            this.tabPageLoadedModules.TabIndex = 0;
            this.tabPageLoadedModules.TagEx = null;
            this.tabPageLoadedModules.Text = "Loaded Modules";
            this.tabPageLoadedModules.UseVisualStyleBackColor = true;
            //
            // drListViewExClassProcessLoadedModulesList
            //
            this.drListViewExClassProcessLoadedModulesList.AllowColumnReorder = true;
            // Module sub-item indexes follow this order: 0 name, 1 file name, 2 base address, 3
            // entry point, 4 memory size, 5 version, 6 company, 7 protection. The eight widths add
            // up to 676 pixels against a 559-pixel list.
            this.drListViewExClassProcessLoadedModulesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderModuleName,
            this.columnHeaderFileName,
            this.columnHeaderBaseAddress,
            this.columnHeaderEntryPointAddress,
            this.columnHeaderModuleMemorySize,
            this.columnHeaderFileVersionInfo,
            this.columnHeaderFileCompanyName,
            this.columnHeaderFileProtected});
            // Right-clicking a module opens the modules context menu, whose Opening handler can
            // cancel it.
            this.drListViewExClassProcessLoadedModulesList.ContextMenuStrip = this.drContextMenuStripClassProcessModules;
            this.drListViewExClassProcessLoadedModulesList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassProcessLoadedModulesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassProcessLoadedModulesList.DontEraseBackground = false;
            this.drListViewExClassProcessLoadedModulesList.DropDownMenuShowAllowed = false;
            this.drListViewExClassProcessLoadedModulesList.FullRowSelect = true;
            this.drListViewExClassProcessLoadedModulesList.HideSelection = false;
            this.drListViewExClassProcessLoadedModulesList.Location = new System.Drawing.Point(3, 3);
            this.drListViewExClassProcessLoadedModulesList.MouseFromMenuClicked = false;
            // Single selection again, so handlers working on the selected module deal with zero or
            // one item.
            this.drListViewExClassProcessLoadedModulesList.MultiSelect = false;
            this.drListViewExClassProcessLoadedModulesList.Name = "drListViewExClassProcessLoadedModulesList";
            this.drListViewExClassProcessLoadedModulesList.NoItemsMessage = null;
            // ShowItemToolTips lets the list show item tooltip text on its own. This list does not
            // wire the hover events that the process list uses.
            this.drListViewExClassProcessLoadedModulesList.ShowItemToolTips = true;
            this.drListViewExClassProcessLoadedModulesList.Size = new System.Drawing.Size(559, 52);
            // TabIndex 1 inside the page, while the handles list on the other page uses 0. Each
            // page has only one control, so tab order within a page is not affected.
            this.drListViewExClassProcessLoadedModulesList.TabIndex = 1;
            this.drListViewExClassProcessLoadedModulesList.TagEx = null;
            this.drListViewExClassProcessLoadedModulesList.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassProcessLoadedModulesList.View = System.Windows.Forms.View.Details;
            // Double-clicking a module goes to
            // drListViewExClassProcessLoadedModulesList_DoubleClick. This is the only event this
            // list wires here besides its context menu.
            this.drListViewExClassProcessLoadedModulesList.DoubleClick += new System.EventHandler(this.drListViewExClassProcessLoadedModulesList_DoubleClick);
            //
            // columnHeaderModuleName
            //
            this.columnHeaderModuleName.Text = "Module Name";
            this.columnHeaderModuleName.Width = 100;
            //
            // columnHeaderFileName
            //
            this.columnHeaderFileName.Text = "File Name";
            // Seven of the eight module columns are about 82 pixels wide. Only the name column
            // (100), version (81) and protection (85) differ.
            this.columnHeaderFileName.Width = 82;
            //
            // columnHeaderBaseAddress
            //
            this.columnHeaderBaseAddress.Text = "Base Address";
            this.columnHeaderBaseAddress.Width = 82;
            //
            // columnHeaderEntryPointAddress
            //
            this.columnHeaderEntryPointAddress.Text = "Entry Point Address";
            this.columnHeaderEntryPointAddress.Width = 82;
            //
            // columnHeaderModuleMemorySize
            //
            this.columnHeaderModuleMemorySize.Text = "Module Memory Size";
            this.columnHeaderModuleMemorySize.Width = 82;
            //
            // columnHeaderFileVersionInfo
            //
            this.columnHeaderFileVersionInfo.Text = "File Version Info";
            this.columnHeaderFileVersionInfo.Width = 81;
            //
            // columnHeaderFileCompanyName
            //
            this.columnHeaderFileCompanyName.Text = "Company Name";
            this.columnHeaderFileCompanyName.Width = 82;
            //
            // columnHeaderFileProtected
            //
            this.columnHeaderFileProtected.Text = "Is File proteced";
            this.columnHeaderFileProtected.Width = 85;
            //
            // drContextMenuStripClassProcessModules
            //
            this.drContextMenuStripClassProcessModules.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reloadModulesListdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass53,
            this.drToolStripMenuItemClassSaveModulesList,
            this.drToolStripSeparatorClass45,
            this.launchDependsModuledrToolStripMenuItemClass,
            this.drToolStripSeparatorClass26,
            this.tryUnloadProcessModuledrToolStripMenuItemClass,
            this.markFileForDeletionModuledrToolStripMenuItemClass,
            this.drToolStripSeparatorClass30,
            this.copyModulePropertydrToolStripMenuItemClass,
            this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass,
            this.drToolStripSeparatorClass49,
            this.backupModuleBinaryFiledrToolStripMenuItemClass,
            this.openModuleLocationProcessModuledrToolStripMenuItemClass,
            this.drToolStripSeparatorClass47,
            this.loadedModulePropertiesdrToolStripMenuItemClass,
            this.moduleModulePropertiesdrToolStripMenuItemClass});
            this.drContextMenuStripClassProcessModules.Name = "drContextMenuStripClassProcessModules";
            this.drContextMenuStripClassProcessModules.Size = new System.Drawing.Size(432, 282);
            this.drContextMenuStripClassProcessModules.TagEx = null;
            // drContextMenuStripClassProcessModules_Opening runs before the modules menu shows and
            // can set e.Cancel to stop it.
            this.drContextMenuStripClassProcessModules.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassProcessModules_Opening);
            //
            // reloadModulesListdrToolStripMenuItemClass
            //
            this.reloadModulesListdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.reloadModulesListdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.reloadModulesListdrToolStripMenuItemClass.Name = "reloadModulesListdrToolStripMenuItemClass";
            this.reloadModulesListdrToolStripMenuItemClass.Size = new System.Drawing.Size(431, 22);
            this.reloadModulesListdrToolStripMenuItemClass.TagEx = null;
            this.reloadModulesListdrToolStripMenuItemClass.Text = "Reload Modules List";
            // Reloading the modules list goes to reloadModulesListdrToolStripMenuItemClass_Click.
            this.reloadModulesListdrToolStripMenuItemClass.Click += new System.EventHandler(this.reloadModulesListdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass53
            //
            this.drToolStripSeparatorClass53.Name = "drToolStripSeparatorClass53";
            this.drToolStripSeparatorClass53.Size = new System.Drawing.Size(428, 6);
            this.drToolStripSeparatorClass53.TagEx = null;
            //
            // drToolStripMenuItemClassSaveModulesList
            //
            this.drToolStripMenuItemClassSaveModulesList.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.drToolStripMenuItemClassSaveModulesList.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSaveModulesList.Name = "drToolStripMenuItemClassSaveModulesList";
            this.drToolStripMenuItemClassSaveModulesList.Size = new System.Drawing.Size(431, 22);
            this.drToolStripMenuItemClassSaveModulesList.TagEx = null;
            this.drToolStripMenuItemClassSaveModulesList.Text = "Save Modules List for: Nothing selected";
            // Saving the modules list goes to drToolStripMenuItemClassSaveModulesList_Click. That
            // field name puts the class prefix first, unlike most items in this method.
            this.drToolStripMenuItemClassSaveModulesList.Click += new System.EventHandler(this.drToolStripMenuItemClassSaveModulesList_Click);
            //
            // drToolStripSeparatorClass45
            //
            this.drToolStripSeparatorClass45.Name = "drToolStripSeparatorClass45";
            this.drToolStripSeparatorClass45.Size = new System.Drawing.Size(428, 6);
            this.drToolStripSeparatorClass45.TagEx = null;
            //
            // launchDependsModuledrToolStripMenuItemClass
            //
            this.launchDependsModuledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.launchDependsModuledrToolStripMenuItemClass.Name = "launchDependsModuledrToolStripMenuItemClass";
            this.launchDependsModuledrToolStripMenuItemClass.Size = new System.Drawing.Size(431, 22);
            this.launchDependsModuledrToolStripMenuItemClass.TagEx = null;
            this.launchDependsModuledrToolStripMenuItemClass.Text = "Launch Depends on: Nothing selected";
            // Starts the Depends action for a module through
            // launchDependsModuledrToolStripMenuItemClass_Click, separate from the process menu's
            // handler.
            this.launchDependsModuledrToolStripMenuItemClass.Click += new System.EventHandler(this.launchDependsModuledrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass26
            //
            this.drToolStripSeparatorClass26.Name = "drToolStripSeparatorClass26";
            this.drToolStripSeparatorClass26.Size = new System.Drawing.Size(428, 6);
            this.drToolStripSeparatorClass26.TagEx = null;
            //
            // tryUnloadProcessModuledrToolStripMenuItemClass
            //
            this.tryUnloadProcessModuledrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.tryUnloadProcessModuledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tryUnloadProcessModuledrToolStripMenuItemClass.Name = "tryUnloadProcessModuledrToolStripMenuItemClass";
            this.tryUnloadProcessModuledrToolStripMenuItemClass.Size = new System.Drawing.Size(431, 22);
            this.tryUnloadProcessModuledrToolStripMenuItemClass.TagEx = null;
            this.tryUnloadProcessModuledrToolStripMenuItemClass.Text = "Try unload Module: Nothing selected";
            // The module-unload item starts hidden, although its Click handler is attached on the
            // next line. Making it visible is enough to expose the action.
            this.tryUnloadProcessModuledrToolStripMenuItemClass.Visible = false;
            this.tryUnloadProcessModuledrToolStripMenuItemClass.Click += new System.EventHandler(this.tryUnloadProcessModuledrToolStripMenuItemClass_Click);
            //
            // markFileForDeletionModuledrToolStripMenuItemClass
            //
            this.markFileForDeletionModuledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.markFileForDeletionModuledrToolStripMenuItemClass.Name = "markFileForDeletionModuledrToolStripMenuItemClass";
            this.markFileForDeletionModuledrToolStripMenuItemClass.Size = new System.Drawing.Size(431, 22);
            this.markFileForDeletionModuledrToolStripMenuItemClass.TagEx = null;
            this.markFileForDeletionModuledrToolStripMenuItemClass.Text = "Mark File for Deletion on System Boot for Module: Nothing selected";
            // Marking a module file for deletion at boot goes to
            // markFileForDeletionModuledrToolStripMenuItemClass_Click.
            this.markFileForDeletionModuledrToolStripMenuItemClass.Click += new System.EventHandler(this.markFileForDeletionModuledrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass30
            //
            this.drToolStripSeparatorClass30.Name = "drToolStripSeparatorClass30";
            this.drToolStripSeparatorClass30.Size = new System.Drawing.Size(428, 6);
            this.drToolStripSeparatorClass30.TagEx = null;
            // This separator also starts hidden, so no divider shows between the mark-for-deletion
            // item and the copy item until something sets it visible.
            this.drToolStripSeparatorClass30.Visible = false;
            //
            // copyModulePropertydrToolStripMenuItemClass
            //
            this.copyModulePropertydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copyModulePropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copyModulePropertydrToolStripMenuItemClass.Name = "copyModulePropertydrToolStripMenuItemClass";
            this.copyModulePropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(431, 22);
            this.copyModulePropertydrToolStripMenuItemClass.TagEx = null;
            // The module copy-property item, like its process and handle counterparts, gets no
            // Click handler in this method.
            this.copyModulePropertydrToolStripMenuItemClass.Text = "Copy Module Property for: Nothing selected";
            //
            // openOnlineSearchWithModulePropertydrToolStripMenuItemClass
            //
            this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
            this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Name = "openOnlineSearchWithModulePropertydrToolStripMenuItemClass";
            this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(431, 22);
            this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.TagEx = null;
            this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Text = "Open Online Search with Module Property for: Nothing selected";
            //
            // drToolStripSeparatorClass49
            //
            this.drToolStripSeparatorClass49.Name = "drToolStripSeparatorClass49";
            this.drToolStripSeparatorClass49.Size = new System.Drawing.Size(428, 6);
            this.drToolStripSeparatorClass49.TagEx = null;
            //
            // backupModuleBinaryFiledrToolStripMenuItemClass
            //
            this.backupModuleBinaryFiledrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            this.backupModuleBinaryFiledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.backupModuleBinaryFiledrToolStripMenuItemClass.Name = "backupModuleBinaryFiledrToolStripMenuItemClass";
            this.backupModuleBinaryFiledrToolStripMenuItemClass.Size = new System.Drawing.Size(431, 22);
            this.backupModuleBinaryFiledrToolStripMenuItemClass.TagEx = null;
            this.backupModuleBinaryFiledrToolStripMenuItemClass.Text = "Backup Binary Module File: Nothing selected";
            // Backing up the selected module's binary goes to
            // backupModuleBinaryFiledrToolStripMenuItemClass_Click.
            this.backupModuleBinaryFiledrToolStripMenuItemClass.Click += new System.EventHandler(this.backupModuleBinaryFiledrToolStripMenuItemClass_Click);
            //
            // openModuleLocationProcessModuledrToolStripMenuItemClass
            //
            this.openModuleLocationProcessModuledrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            this.openModuleLocationProcessModuledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openModuleLocationProcessModuledrToolStripMenuItemClass.Name = "openModuleLocationProcessModuledrToolStripMenuItemClass";
            this.openModuleLocationProcessModuledrToolStripMenuItemClass.Size = new System.Drawing.Size(431, 22);
            this.openModuleLocationProcessModuledrToolStripMenuItemClass.TagEx = null;
            this.openModuleLocationProcessModuledrToolStripMenuItemClass.Text = "Open Module Location for: Nothing selected";
            // Opening the module's folder goes to
            // openModuleLocationProcessModuledrToolStripMenuItemClass_Click.
            this.openModuleLocationProcessModuledrToolStripMenuItemClass.Click += new System.EventHandler(this.openModuleLocationProcessModuledrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass47
            //
            this.drToolStripSeparatorClass47.Name = "drToolStripSeparatorClass47";
            this.drToolStripSeparatorClass47.Size = new System.Drawing.Size(428, 6);
            this.drToolStripSeparatorClass47.TagEx = null;
            //
            // loadedModulePropertiesdrToolStripMenuItemClass
            //
            this.loadedModulePropertiesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            this.loadedModulePropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.loadedModulePropertiesdrToolStripMenuItemClass.Name = "loadedModulePropertiesdrToolStripMenuItemClass";
            this.loadedModulePropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(431, 22);
            this.loadedModulePropertiesdrToolStripMenuItemClass.TagEx = null;
            this.loadedModulePropertiesdrToolStripMenuItemClass.Text = "Loaded Module Properties for: Nothing selected";
            // Loaded-module properties go to loadedModulePropertiesdrToolStripMenuItemClass_Click.
            this.loadedModulePropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.loadedModulePropertiesdrToolStripMenuItemClass_Click);
            //
            // moduleModulePropertiesdrToolStripMenuItemClass
            //
            this.moduleModulePropertiesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            this.moduleModulePropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.moduleModulePropertiesdrToolStripMenuItemClass.Name = "moduleModulePropertiesdrToolStripMenuItemClass";
            this.moduleModulePropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(431, 22);
            this.moduleModulePropertiesdrToolStripMenuItemClass.TagEx = null;
            this.moduleModulePropertiesdrToolStripMenuItemClass.Text = "Module File Properties for: Nothing selected";
            // Module file properties go to moduleModulePropertiesdrToolStripMenuItemClass_Click,
            // the last handler attached to the modules menu.
            this.moduleModulePropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.moduleModulePropertiesdrToolStripMenuItemClass_Click);
            //
            // tabPageOpenHandles
            //
            this.tabPageOpenHandles.Controls.Add(this.drListViewExClassProcessOpenHandlesList);
            this.tabPageOpenHandles.Location = new System.Drawing.Point(4, 23);
            this.tabPageOpenHandles.Name = "tabPageOpenHandles";
            this.tabPageOpenHandles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOpenHandles.Size = new System.Drawing.Size(565, 58);
            // TabIndex 1 matches this page's position as the second control added to the tab
            // control.
            this.tabPageOpenHandles.TabIndex = 1;
            this.tabPageOpenHandles.TagEx = null;
            this.tabPageOpenHandles.Text = "Open Handles";
            this.tabPageOpenHandles.UseVisualStyleBackColor = true;
            //
            // drListViewExClassProcessOpenHandlesList
            //
            this.drListViewExClassProcessOpenHandlesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderObjectHandleType,
            this.columnHeaderObjectHandleName,
            this.columnHeaderObjectHandleHandle,
            this.columnHeaderObjectHandleAccessMask,
            this.columnHeaderObjectHandleAddress});
            // Right-clicking a handle shows the handles context menu.
            this.drListViewExClassProcessOpenHandlesList.ContextMenuStrip = this.drContextMenuStripClassProcessHandles;
            this.drListViewExClassProcessOpenHandlesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassProcessOpenHandlesList.DontEraseBackground = false;
            this.drListViewExClassProcessOpenHandlesList.DropDownMenuShowAllowed = false;
            this.drListViewExClassProcessOpenHandlesList.FullRowSelect = true;
            this.drListViewExClassProcessOpenHandlesList.HideSelection = false;
            this.drListViewExClassProcessOpenHandlesList.Location = new System.Drawing.Point(3, 3);
            this.drListViewExClassProcessOpenHandlesList.MouseFromMenuClicked = false;
            // Single selection, as in the other two lists.
            this.drListViewExClassProcessOpenHandlesList.MultiSelect = false;
            this.drListViewExClassProcessOpenHandlesList.Name = "drListViewExClassProcessOpenHandlesList";
            this.drListViewExClassProcessOpenHandlesList.NoItemsMessage = null;
            // Handle rows can show their own tooltips, as module rows do.
            this.drListViewExClassProcessOpenHandlesList.ShowItemToolTips = true;
            this.drListViewExClassProcessOpenHandlesList.Size = new System.Drawing.Size(559, 52);
            this.drListViewExClassProcessOpenHandlesList.TabIndex = 0;
            this.drListViewExClassProcessOpenHandlesList.TagEx = null;
            this.drListViewExClassProcessOpenHandlesList.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassProcessOpenHandlesList.View = System.Windows.Forms.View.Details;
            // Double-clicking a handle goes to
            // drListViewExClassProcessOpenHandlesList_DoubleClick.
            this.drListViewExClassProcessOpenHandlesList.DoubleClick += new System.EventHandler(this.drListViewExClassProcessOpenHandlesList_DoubleClick);
            //
            // columnHeaderObjectHandleType
            //
            this.columnHeaderObjectHandleType.Text = "Handle Type";
            this.columnHeaderObjectHandleType.Width = 150;
            //
            // columnHeaderObjectHandleName
            //
            this.columnHeaderObjectHandleName.Text = "Handle Name";
            // The handle-name column is the widest, at 245 pixels. The five handle columns total
            // 761 pixels against a 559-pixel list.
            this.columnHeaderObjectHandleName.Width = 245;
            //
            // columnHeaderObjectHandleHandle
            //
            this.columnHeaderObjectHandleHandle.Text = "Handle Value";
            this.columnHeaderObjectHandleHandle.Width = 160;
            //
            // columnHeaderObjectHandleAccessMask
            //
            this.columnHeaderObjectHandleAccessMask.Text = "Handle Access Mask";
            this.columnHeaderObjectHandleAccessMask.Width = 82;
            //
            // columnHeaderObjectHandleAddress
            //
            this.columnHeaderObjectHandleAddress.Text = "Handle Object Address";
            this.columnHeaderObjectHandleAddress.Width = 124;
            //
            // drContextMenuStripClassProcessHandles
            //
            this.drContextMenuStripClassProcessHandles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reloadHandlesListdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass46,
            this.drToolStripMenuItemClassSaveHandlesList,
            this.drToolStripSeparatorClass54,
            this.copyHandlePropertydrToolStripMenuItemClass,
            this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass,
            this.toolStripSeparator8,
            this.closeProcessHandledrToolStripMenuItemClass,
            this.drToolStripSeparatorClass43,
            this.selectedHandlePropertiesdrToolStripMenuItemClass});
            // The Name string given to the component is not the same text as its field name. Any
            // lookup by Name has to use the string written here.
            this.drContextMenuStripClassProcessHandles.Name = "drContextMenuStripClassCloseProcessHandle";
            this.drContextMenuStripClassProcessHandles.Size = new System.Drawing.Size(295, 160);
            this.drContextMenuStripClassProcessHandles.TagEx = null;
            // drContextMenuStripClassProcessHandles_Opening runs before the handles menu shows and
            // can cancel it through e.Cancel.
            this.drContextMenuStripClassProcessHandles.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassProcessHandles_Opening);
            //
            // reloadHandlesListdrToolStripMenuItemClass
            //
            this.reloadHandlesListdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.reloadHandlesListdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.reloadHandlesListdrToolStripMenuItemClass.Name = "reloadHandlesListdrToolStripMenuItemClass";
            this.reloadHandlesListdrToolStripMenuItemClass.Size = new System.Drawing.Size(294, 22);
            this.reloadHandlesListdrToolStripMenuItemClass.TagEx = null;
            this.reloadHandlesListdrToolStripMenuItemClass.Text = "Reload Handles List";
            // Reloading the handle list goes to reloadHandlesListdrToolStripMenuItemClass_Click.
            this.reloadHandlesListdrToolStripMenuItemClass.Click += new System.EventHandler(this.reloadHandlesListdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass46
            //
            this.drToolStripSeparatorClass46.Name = "drToolStripSeparatorClass46";
            this.drToolStripSeparatorClass46.Size = new System.Drawing.Size(291, 6);
            this.drToolStripSeparatorClass46.TagEx = null;
            //
            // drToolStripMenuItemClassSaveHandlesList
            //
            this.drToolStripMenuItemClassSaveHandlesList.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.drToolStripMenuItemClassSaveHandlesList.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSaveHandlesList.Name = "drToolStripMenuItemClassSaveHandlesList";
            this.drToolStripMenuItemClassSaveHandlesList.Size = new System.Drawing.Size(294, 22);
            this.drToolStripMenuItemClassSaveHandlesList.TagEx = null;
            // This caption has no "Nothing selected" placeholder, unlike the save items for
            // processes and modules.
            this.drToolStripMenuItemClassSaveHandlesList.Text = "Save Handles List";
            // Saving the handle list goes to drToolStripMenuItemClassSaveHandlesList_Click.
            this.drToolStripMenuItemClassSaveHandlesList.Click += new System.EventHandler(this.drToolStripMenuItemClassSaveHandlesList_Click);
            //
            // drToolStripSeparatorClass54
            //
            this.drToolStripSeparatorClass54.Name = "drToolStripSeparatorClass54";
            this.drToolStripSeparatorClass54.Size = new System.Drawing.Size(291, 6);
            this.drToolStripSeparatorClass54.TagEx = null;
            //
            // copyHandlePropertydrToolStripMenuItemClass
            //
            this.copyHandlePropertydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copyHandlePropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copyHandlePropertydrToolStripMenuItemClass.Name = "copyHandlePropertydrToolStripMenuItemClass";
            this.copyHandlePropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(294, 22);
            this.copyHandlePropertydrToolStripMenuItemClass.TagEx = null;
            // The handle copy-property item gets a caption and image but no Click handler in this
            // method.
            this.copyHandlePropertydrToolStripMenuItemClass.Text = "Copy Handle Property";
            //
            // openOnlineSearchWithHandlePropertydrToolStripMenuItemClass
            //
            this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
            this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.Name = "openOnlineSearchWithHandlePropertydrToolStripMenuItemClass";
            this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(294, 22);
            this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.TagEx = null;
            this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.Text = "Open Online Search with Handle Property";
            //
            // toolStripSeparator8
            //
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(291, 6);
            this.toolStripSeparator8.TagEx = null;
            //
            // closeProcessHandledrToolStripMenuItemClass
            //
            this.closeProcessHandledrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            // The close-handle item uses the same DRExit image as the other destructive actions in
            // the three menus.
            this.closeProcessHandledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.closeProcessHandledrToolStripMenuItemClass.Name = "closeProcessHandledrToolStripMenuItemClass";
            // 294 by 22 is the design-time width shared by the items of the handles menu, which is
            // narrower than the other two menus because its captions are shorter.
            this.closeProcessHandledrToolStripMenuItemClass.Size = new System.Drawing.Size(294, 22);
        }
    }
}
