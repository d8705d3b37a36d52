/*
 * Shows the results of one device search in a tab of the search form: a list of found devices
 * beside a read-only property grid, with a context menu and custom tooltips. Every list item is
 * expected to carry a DeviceInstanceObject in its Tag, which the selection, drawing, tooltip and
 * menu handlers read back. The list borrows the main form's columns and class image list, so the
 * ImageKey of each item resolves against the same icons the main device views use. Check and
 * uncheck commands look up each found device by instance id in the main form's tree or list view,
 * whichever tab is showing, and change the check state there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using System.Security.Principal;
using System.ServiceProcess;
using System.Management;
using System.ComponentModel;
using Microsoft.Win32;

namespace DeviceRemover.Classes
{
    internal sealed partial class DRDeviceSearchTabPageClass : DRTabPageClass
    {
        #region Constructors
        /// <summary>
        /// Both forms are kept because handlers later reach into them: the main form for its image
        /// list, device views and tab control, the search form for its tooltip checkbox and for
        /// adding tabs.
        /// </summary>
        public DRDeviceSearchTabPageClass(DeviceRemover.Forms.DRMainForm drmainForm, DeviceRemover.Forms.DRSearchForDeviceForm drsearchForm)
        {
            // Double buffering with all painting in WM_PAINT is switched on before the child
            // controls exist, which reduces flicker from the owner-drawn list and tooltip.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            this.drMainForm = drmainForm;
            this.drSearchForm = drsearchForm;
            this.drReadOnlyPropertyGridClassDeviceProperty.TargetDRMainForm = this.drMainForm;
            // Sharing the main form's image list means an item's ImageKey names the same device
            // class icon here as in the main views, which the draw handlers depend on.
            this.drListViewExClassFoundDevices.SmallImageList = this.drMainForm.imageListDRDeviceClassImages;

            // Copy all columns from the main form to our search window
            foreach (ColumnHeader columnHeader in drMainForm.drListViewDRAvailableDevicesList.Columns)
            {
                // Columns are copied by header text and name only, so widths and order start at
                // their defaults; copying the name keeps column lookups by name matching the main
                // list.
                this.drListViewExClassFoundDevices.Columns.Add(columnHeader.Text).Name = columnHeader.Name;
                // Pumps pending window messages between columns so the interface keeps responding
                // while the columns are added.
                System.Windows.Forms.Application.DoEvents();
            }
            // We need more space for the device description
            this.drListViewExClassFoundDevices.Columns[0].Width = 200;
        }
        #endregion

        #region Class Properties
        /// <summary>
        /// Holds the search text for this tab; nothing in this class reads it, it is only stored
        /// and returned.
        /// </summary>
        public string SearchString
        {
            get { return this.searchString; }
            set { this.searchString = value; }
        }

        public object DevicePropertiesObject
        {
            get { return this.devicePropertiesObject; }
            set
            {
                // The value is also pushed into the property grid, so assigning this property
                // changes what the right-hand pane shows.
                this.devicePropertiesObject = value;
                this.drReadOnlyPropertyGridClassDeviceProperty.SelectedObject = this.devicePropertiesObject;
            }
        }

        public DRListViewExClass FoundDevicesListView
        {
            get { return this.drListViewExClassFoundDevices; }
            set
            {
                // Both fields end up referencing the assigned list, so every handler here that
                // reads drListViewExClassFoundDevices then works on the new one.
                this.foundDevicesListView = value;
                this.drListViewExClassFoundDevices = this.foundDevicesListView;
            }
        }
        #endregion

        #region Private Methods
        private void drListViewExClassFoundDevices_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Deselecting a row raises this event too; returning keeps the grid showing the last
            // selected device rather than clearing it.
            if (e.IsSelected != true)
            {
                // We don't care about non-selection events ...
                return;
            }

            try
            {
                // MultiSelect is off, so after a selection event the single selected item is the
                // one just chosen.
                DeviceInstanceObject diTemp = this.drListViewExClassFoundDevices.SelectedItems[0].Tag as DeviceInstanceObject;
                this.drReadOnlyPropertyGridClassDeviceProperty.SelectedObject = diTemp;
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void drListViewExClassFoundDevices_DoubleClick(object sender, EventArgs e)
        {
            // Precondition: at least one row must be selected, otherwise indexing SelectedItems
            // throws; the Enter key handler checks this and the context menu disables the
            // synchronize item when nothing is selected.
            DRStaticMethods.ListViewOperations.FindAndSelectDeviceInTargetViewFromDeviceInstanceObject(this.drListViewExClassFoundDevices.SelectedItems[0].Tag as DeviceInstanceObject);
        }

        private void drToolTipClassDRDevice_Draw(object sender, DrawToolTipEventArgs e)
        {
            Graphics g = e.Graphics;
            Image deviceIcon = null;

            try
            {
                // Get the Item based on the mouse location
                Point mousePos = this.drListViewExClassFoundDevices.PointToClient(Cursor.Position);
                // The item is found from the current cursor position rather than from the event,
                // because the draw event carries no list item.
                ListViewItem itemTemp = this.drListViewExClassFoundDevices.GetItemAt(mousePos.X, mousePos.Y);

                // Sanity protection
                if (itemTemp != null)
                {
                    // Adjust the rectangle per our needs so that we can draw the Image and the toop tip text next to each other
                    deviceIcon = drMainForm.imageListDRDeviceClassImages.Images[itemTemp.ImageKey];
                    // The info-coloured background is filled first, then a one-pixel black border
                    // inside the bounds, then icon and text on top.
                    g.FillRectangle(global::System.Drawing.SystemBrushes.Info, e.Bounds.X, e.Bounds.Y, e.Bounds.Width + deviceIcon.Width, e.Bounds.Height + deviceIcon.Height);
                    g.DrawRectangle(global::System.Drawing.Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                    // Layout must match the size computed in the Popup handler: with a 16 pixel
                    // icon the icon sits at (10,10), the item text in bold at (36,12), and the
                    // tooltip body at y = 16 + 15 = 31.
                    g.DrawImage(deviceIcon, new Point(10, 10));
                    g.DrawString(itemTemp.Text, DRStaticData.GraphicsObjects.FontGenericBoldFont, global::System.Drawing.Brushes.Black, new PointF(10 + deviceIcon.Width + 10, 10 + 2));
                    g.DrawString(this.drToolTipClassDRDevice.GetToolTip(e.AssociatedControl), e.AssociatedControl.Font, global::System.Drawing.Brushes.Black, new PointF(10, deviceIcon.Height + 15));
                }
            }
            finally
            {
                // The Graphics belongs to the tooltip's painting; the icon is the image list's copy.
                if (deviceIcon != null)
                {
                    deviceIcon.Dispose();
                }
            }
        }

        /// <summary>
        /// Reserves room for the icon beside the text. Example: text measuring 150 by 15 with a 16
        /// by 16 image list gives a tooltip of 150 + 10 + 16 + 20 = 196 by 15 + 20 + 16 + 10 = 61
        /// pixels.
        /// </summary>
        private void drToolTipClassDRDevice_Popup(object sender, PopupEventArgs e)
        {
           // Size of the text
            Size sizeText = System.Windows.Forms.TextRenderer.MeasureText(this.drToolTipClassDRDevice.GetToolTip(e.AssociatedControl), e.AssociatedControl.Font);

            // Set size to display both icon and text
            e.ToolTipSize = new Size(
                sizeText.Width + 10 + drMainForm.imageListDRDeviceClassImages.ImageSize.Width + 20,
                sizeText.Height + 20 + drMainForm.imageListDRDeviceClassImages.ImageSize.Height + 10);
        }

        private void drListViewExClassFoundDevices_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // The cursor is converted to list coordinates so the tooltip appears 10 pixels right
            // of and below the pointer.
            Point mousePos = e.Item.ListView.PointToClient(Cursor.Position);

            // The search form's checkbox turns hover tooltips off for all result tabs.
            if (!this.drSearchForm.drCheckBoxClassNoToolTips.Checked)
            {
                this.drToolTipClassDRDevice.Show(e.Item.ToolTipText, e.Item.ListView, mousePos.X + 10, mousePos.Y + 10);
            }
        }

        private void drListViewExClassFoundDevices_MouseLeave(object sender, EventArgs e)
        {
            // Hiding only when the tooltip is active keeps the call off when nothing was shown.
            if (this.drToolTipClassDRDevice.Active)
            {
                this.drToolTipClassDRDevice.Hide(this.drListViewExClassFoundDevices);
            }
        }

        /// <summary>
        /// Only rows are owner-drawn; headers keep the system look.
        /// </summary>
        private void drListViewExClassFoundDevices_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Let OS take care of the drawing
            e.DrawDefault = true;
        }

        private void drListViewExClassFoundDevices_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // A sub-item draw event arrives once per column, so each row's status is evaluated
            // again for every column.
            DeviceInstanceObject diTemp = e.Item.Tag as DeviceInstanceObject;
            SolidBrush brushText = new SolidBrush(e.Item.ListView.ForeColor);
            StringFormat sf = new StringFormat();
            Graphics g = e.Graphics;
            Font fontUsed = e.Item.ListView.Font;
            Image imgDeviceClassImage = drMainForm.imageListDRDeviceClassImages.Images[e.Item.ImageKey];
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.NoWrap;

            // Status classification: any problem flag, a non-success node status or a non-zero
            // problem number marks the row; missing or unverified devices turn gray with an
            // exclamation overlay, disabled ones dark gray with the same overlay, and every other
            // problem red and bold with an error overlay.
            try
            {
                // Check whether the device is problematic and highlight it whether it's problematic, disabled and so forth
                if (diTemp.DeviceProblemStatus == DRWin32API.DeviceInstanceStatusFlags.DN_HAS_PROBLEM ||
                    diTemp.DeviceNodeStatus != DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS ||
                    diTemp.DeviceProblemNumber != 0)
                {
                    // Status depends on actual problem number
                    if (diTemp.DeviceProblemNumber == DRWin32API.DeviceInstanceProblems.CM_PROB_DEVICE_NOT_THERE ||
                        diTemp.DeviceProblemNumber == DRWin32API.DeviceInstanceProblems.CM_PROB_NOT_VERIFIED ||
                        diTemp.DeviceNodeStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_DEVICE_NOT_THERE ||
                        diTemp.DeviceNodeStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_NO_SUCH_DEVNODE)
                    {
                        // Device has a hardware related problem
                        brushText = new SolidBrush(Color.Gray);
                        imgDeviceClassImage = DRStaticMethods.GraphicsOperations.CreateOverlayIcon(imgDeviceClassImage as Bitmap, SystemIcons.Exclamation.ToBitmap(), 10, 10).ToBitmap();
                    }
                    else if (diTemp.DeviceProblemNumber == DRWin32API.DeviceInstanceProblems.CM_PROB_DISABLED)
                    {
                        // Device has a disabled problem
                        brushText = new SolidBrush(Color.DarkGray);
                        imgDeviceClassImage = DRStaticMethods.GraphicsOperations.CreateOverlayIcon(imgDeviceClassImage as Bitmap, SystemIcons.Exclamation.ToBitmap(), 10, 10).ToBitmap();
                    }
                    else
                    {
                        // Device has another kind of problem - maybe a driver related problem
                        brushText = new SolidBrush(Color.Red);
                        fontUsed = DRStaticData.GraphicsObjects.FontGenericBoldFont;
                        imgDeviceClassImage = DRStaticMethods.GraphicsOperations.CreateOverlayIcon(imgDeviceClassImage as Bitmap, SystemIcons.Error.ToBitmap(), 10, 10).ToBitmap();
                    }
                }

                // SubItem and SelectedItem highlighting
                if (e.Item.Selected == true || e.Item.Focused == true)
                {
                    // Column item has previously been clicked - we need to change it's background appearance
                    g.FillRectangle(global::System.Drawing.SystemBrushes.Highlight, e.Bounds);
                    // A selected or focused row gets the highlight fill with a light border, and
                    // its text turns white whatever problem colour was chosen above.
                    g.DrawRectangle(global::System.Drawing.Pens.Gainsboro, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1));
                    brushText = new SolidBrush(Color.White);
                }
                else
                {
                    // Non-selected rows use the default background, so problem rows differ from
                    // normal ones only by text colour, font and icon.
                    e.DrawBackground();
                }

                // Handle device icon drawing
                if (e.Item.Checked == true)
                {
                    // Draw with offset
                    if (e.ColumnIndex == 0)
                    {
                        // Checked rows shift the icon right by one icon width. Example: a 16 pixel
                        // icon at bounds X = 0 is drawn at x = 19 when checked and at x = 3
                        // otherwise.
                        g.DrawImageUnscaled(imgDeviceClassImage, e.Bounds.Location.X + 3 + imgDeviceClassImage.Width, e.Bounds.Location.Y);
                    }
                }
                else
                {
                    // Draw the device icon according to its device class type
                    if (e.ColumnIndex == 0)
                    {
                        // Icons are drawn only in the first column; other columns show text alone.
                        g.DrawImageUnscaled(imgDeviceClassImage, e.Bounds.Location.X + 3, e.Bounds.Location.Y);
                    }
                }

                // Draw the text 
                if (e.ColumnIndex == 0)
                {
                    // Draw text with some horizontal distance from the drawn icon
                    RectangleF rec = new RectangleF(e.Bounds.X + imgDeviceClassImage.Width + 4, e.Bounds.Y, e.Bounds.Width - imgDeviceClassImage.Width - 4, e.Bounds.Height);
                    // The first column's text starts icon width plus 4 pixels in, for example x =
                    // 20 with a 16 pixel icon, and is trimmed with an ellipsis on one line.
                    g.DrawString(e.SubItem.Text, fontUsed, brushText, rec, sf);
                }
                else
                {
                    // Standard text drawing
                    g.DrawString(e.SubItem.Text, fontUsed, brushText, e.Bounds, sf);
                }

                // Draw focus rectangle entire width            
                e.DrawFocusRectangle(e.Bounds);
            }
            finally
            {
                // The Graphics belongs to the list view's painting and is not disposed here.
                if (brushText != null)
                {
                    // The brush and string format are created in this handler, so they are
                    // disposed here each time it runs.
                    brushText.Dispose();
                }

                if (sf != null)
                {
                    sf.Dispose();
                }
            }
        }

        /// <summary>
        /// Enter acts as a double click, synchronizing the main device view to the selected row.
        /// </summary>
        private void drListViewExClassFoundDevices_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Open the Properties page if user presses the Enter key
            if (e.KeyChar == (char)13)
            {
                // Enter only acts when a row is selected.
                if (this.drListViewExClassFoundDevices.SelectedItems.Count != 0)
                {
                    this.drListViewExClassFoundDevices_DoubleClick(null, null);
                }
            }
            // Every key is marked handled, not only Enter, so no keystroke reaches the list view's
            // own key handling.
            e.Handled = true;
        }

        private void foundItemsMenudrContextMenuStripClass_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Convert.ToBoolean of a count is true for any non-zero value, so despite its name
            // this flag is true when at least one row is selected and enables the commands below.
            bool noItemsAvailable = Convert.ToBoolean(this.drListViewExClassFoundDevices.SelectedItems.Count);
            // New Search Tab is the only command left out here, so it stays usable with nothing
            // selected.
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.Enabled = noItemsAvailable;
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.Enabled = noItemsAvailable;
            this.uncheckSelecteddevicedrToolStripMenuItemClass.Enabled = noItemsAvailable;
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.Enabled = noItemsAvailable;
            this.drToolStripMenuItemClassDeviceDetails.Enabled = noItemsAvailable;
            this.drToolStripMenuItemClassDeviceProperties.Enabled = noItemsAvailable;
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.Enabled = noItemsAvailable;

            // Set image for DRDevice, indicating that the device currently resides within our own database
            if (this.drListViewExClassFoundDevices.SelectedItems.Count != 0)
            {
                DeviceInstanceObject diTemp = this.drListViewExClassFoundDevices.SelectedItems[0].Tag as DeviceInstanceObject;
                // Details and properties items show the selected device's class icon; with no
                // selection the images are cleared so a previous device's icon is not left behind.
                this.drToolStripMenuItemClassDeviceDetails.Image = diTemp.DeviceClassIcon;
                this.drToolStripMenuItemClassDeviceProperties.Image = this.drToolStripMenuItemClassDeviceDetails.Image;
            }
            else
            {
                this.drToolStripMenuItemClassDeviceDetails.Image = null;
                this.drToolStripMenuItemClassDeviceProperties.Image = this.drToolStripMenuItemClassDeviceDetails.Image;
            }
        }

        private void newSearchTabdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // The new tab is created by the owning search form, not by this tab.
            this.drSearchForm.AddSearchTab();
        }

        private void checkAllItemInTargetViewdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            this.CheckAllFoundItems(true);
        }

        private void checkSelectedItemInTargetViewdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            this.CheckSelectedItem(true);
        }

        private void uncheckAllFoundDevicesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            this.CheckAllFoundItems(false);
        }

        private void uncheckSelecteddevicedrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            this.CheckSelectedItem(false);
        }

        /// <summary>
        /// Acts on the main form's currently visible view: the tree tab, the list tab, or otherwise
        /// the tree followed by switching to the tree tab.
        /// </summary>
        private void CheckSelectedItem(bool CheckItem)
        {
            try
            {
                // With no row selected this indexing throws and the catch below ends the method
                // without a message.
                DeviceInstanceObject doTemp = drListViewExClassFoundDevices.SelectedItems[0].Tag as DeviceInstanceObject;
                TreeNode tnTemp = null;
                ListViewItem lviTemp = null;

                if (this.drMainForm.drTabControlDRDevicesListAndTree.SelectedTab == this.drMainForm.tabPageDevicesTree)
                {
                    // Lookup starts from the tree's first root node and matches on device instance
                    // id.
                    tnTemp = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(this.drMainForm.drTreeViewDRAvailableDevicesTree.Nodes[0], doTemp.DeviceInstanceId);
                    if (tnTemp != null)
                    {
                        tnTemp.Checked = CheckItem;
                        tnTemp.EnsureVisible();
                        // Select and focus the node
                        tnTemp.TreeView.SelectedNode = tnTemp;
                        // Expand the node within our DRTreeView                            
                        tnTemp.Parent.Expand();
                    }
                }
                else if (this.drMainForm.drTabControlDRDevicesListAndTree.SelectedTab == this.drMainForm.tabPageDevicesList)
                {
                    lviTemp = DRStaticMethods.ListViewOperations.FindListViewItemByDeviceInstanceId(this.drMainForm.drListViewDRAvailableDevicesList, doTemp.DeviceInstanceId);
                    if (lviTemp != null)
                    {
                        lviTemp.Checked = CheckItem;
                        lviTemp.EnsureVisible();
                        // Selection follows the check state, so unchecking also deselects the row
                        // in the main list.
                        lviTemp.Selected = CheckItem;
                    }
                }
                else
                {
                    tnTemp = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(this.drMainForm.drTreeViewDRAvailableDevicesTree.Nodes[0], doTemp.DeviceInstanceId);
                    if (tnTemp != null)
                    {
                        tnTemp.Checked = CheckItem;
                        tnTemp.EnsureVisible();
                        // Expand the node within our DRTreeView                            
                        tnTemp.Parent.Expand();                            
                        // Switching to the tree tab happens only when the device was found.
                        this.drMainForm.drTabControlDRDevicesListAndTree.SelectedTab = this.drMainForm.tabPageDevicesTree;
                    }
                }
            }
            catch
            {
                // Better to suppress errors here, otherwise this method irritates users a lot
            }
        }

        /// <summary>
        /// Runs over every found row, not just the selection, and applies the same per-view rules
        /// as CheckSelectedItem; a device missing from the target view is skipped.
        /// </summary>
        private void CheckAllFoundItems(bool CheckAllItems)
        {
            DeviceInstanceObject doTemp = null;
            TreeNode tnTemp = null;
            ListViewItem lviTemp = null;
            try
            {
                if (this.drMainForm.drTabControlDRDevicesListAndTree.SelectedTab == this.drMainForm.tabPageDevicesTree)
                {
                    foreach (ListViewItem lviEnumTemp in drListViewExClassFoundDevices.Items)
                    {
                        doTemp = lviEnumTemp.Tag as DeviceInstanceObject;
                        // The whole tree is searched again for every found row, so the cost grows
                        // with both the result count and the tree size.
                        tnTemp = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(this.drMainForm.drTreeViewDRAvailableDevicesTree.Nodes[0], doTemp.DeviceInstanceId);
                        if (tnTemp != null)
                        {
                            // Item must be unchecked => expand target node
                            if (tnTemp.Checked == true || CheckAllItems != false)
                            {
                                tnTemp.Checked = CheckAllItems;
                                tnTemp.EnsureVisible();
                                tnTemp.Parent.Expand();
                            }
                        }
                        // Pumps messages after each row so large result sets do not freeze the
                        // interface during the loop.
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                else if (this.drMainForm.drTabControlDRDevicesListAndTree.SelectedTab == this.drMainForm.tabPageDevicesList)
                {
                    foreach (ListViewItem lviEnumTemp in drListViewExClassFoundDevices.Items)
                    {
                        doTemp = lviEnumTemp.Tag as DeviceInstanceObject;
                        lviTemp = DRStaticMethods.ListViewOperations.FindListViewItemByDeviceInstanceId(this.drMainForm.drListViewDRAvailableDevicesList, doTemp.DeviceInstanceId);
                        if (lviTemp != null)
                        {
                            // Unlike CheckSelectedItem, the list branch changes only the check
                            // state and leaves row selection alone.
                            lviTemp.Checked = CheckAllItems;
                            lviTemp.EnsureVisible();
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                else
                {
                    foreach (ListViewItem lviEnumTemp in drListViewExClassFoundDevices.Items)
                    {
                        doTemp = lviEnumTemp.Tag as DeviceInstanceObject;
                        tnTemp = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(this.drMainForm.drTreeViewDRAvailableDevicesTree.Nodes[0], doTemp.DeviceInstanceId);
                        if (tnTemp != null)
                        {
                            tnTemp.Checked = CheckAllItems;
                            tnTemp.EnsureVisible();
                            // Expand the node within our DRTreeView                            
                            tnTemp.Parent.Expand();
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // The tree tab is shown after the loop, even when none of the devices were
                    // found.
                    this.drMainForm.drTabControlDRDevicesListAndTree.SelectedTab = this.drMainForm.tabPageDevicesTree;
                }
            }
            catch
            {
                // Better to suppress errors here, otherwise this method irritates users a lot
            }
        }
        #endregion
    }
}
