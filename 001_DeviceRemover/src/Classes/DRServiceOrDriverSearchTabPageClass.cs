/*
 * Shows one set of service or driver search results as a tab page: a list of found items, and
 * beside it two property grids showing the selected item's details and its ServiceController
 * state. The constructor ties the page to the main form and to the search form that owns it,
 * copies the column layout of the main drivers-and-services list and shares that form's status
 * image list. The context-menu commands look up each found item by its text in the main form's
 * list and set its check mark there, after first switching the main form to its
 * drivers-and-services tab. Hovering over an item shows an owner-drawn tooltip with the item's
 * status icon, name and tooltip text, unless the search form's no-tooltips box is checked.
 */
namespace DeviceRemover.Classes
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.IO.Ports;
    using System.Management;
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.ServiceProcess;
    using System.Web;
    using System.Windows.Forms;

    using DeviceRemover.Classes;
    using DeviceRemover.Forms;
    using static DeviceRemover.Globals.DRStaticData;
    using DeviceRemover.Globals;
    using static DeviceRemover.Globals.DRStaticMethods;
    using DRDataStructs = DeviceRemover.Globals.DRDataStructures;
    using DeviceRemover.Properties;
    using DeviceRemover;
    using Microsoft.VisualBasic.Devices;
    using Microsoft.VisualBasic;

    internal sealed partial class DRServiceOrDriverSearchTabPageClass: DRTabPageClass
    {
        #region Private Instance Fields

        /// <summary>
        /// Only stored and returned through SearchString; nothing in this class reads it.
        /// </summary>
        private string searchString;

        /// <summary>
        /// Main form whose drivers-and-services list, tab control and status image list this page
        /// reads and changes.
        /// </summary>
        private DeviceRemover.Forms.DRMainForm drMainForm;

        /// <summary>
        /// Owning search form, used to open further search tabs and to read its no-tooltips check
        /// box.
        /// </summary>
        private DeviceRemover.Forms.DRSearchForServiceOrDriverForm drSearchForm;

        /// <summary>
        /// Backing value for ServiceOrDriverPropertiesObject; setting the property also puts it
        /// into the state grid.
        /// </summary>
        private object servicePropertiesObject;

        /// <summary>
        /// Written only by the FoundServicesOrDriversListView setter; the getter returns the
        /// designer list instead.
        /// </summary>
        private DRListViewExClass foundServicesOrDriversListView;

        #endregion // Private Instance Fields

        #region Public Instance Public Methods
        #region Constructor Methods
        public DRServiceOrDriverSearchTabPageClass(DeviceRemover.Forms.DRMainForm drmainForm,
                                                   DeviceRemover.Forms.DRSearchForServiceOrDriverForm drsearchForm)
        : base ()
        {
            // Must run first, because every designer field used below, such as the found list, is
            // created inside InitializeComponent.
            this.InitializeComponent();

            drMainForm = drmainForm;

            drSearchForm = drsearchForm;

            // Sharing the main form's image list means each found item's ImageIndex points into
            // the same status icons as the main list, which the tooltip and context menu rely on.
            drListViewExClassFoundServicesOrDriversList.SmallImageList = drMainForm.imageListServiceStatusImages;

            // Columns are copied by text and name from the main drivers and services list, so both
            // lists keep the same column layout. Column 0 holds the name that the check commands
            // match on.
            foreach (ColumnHeader item in drMainForm.drListViewExClassDriversAndServices.Columns)
            {
                drListViewExClassFoundServicesOrDriversList.Columns.Add(
                   item.Text).Name = item.Name;

                // Lets the UI keep handling messages while the columns are copied.
                Application.DoEvents();
            }

            // Requires the main list to have at least one column; with none, Columns[0] throws
            // when the page is built.
            drListViewExClassFoundServicesOrDriversList.Columns[0].Width = 200;
        }
        #endregion // Constructor Methods
        #endregion // Public Instance Methods

        #region Public Instance Properties

        #region Public_NonIntrinsic Properties
        #region Information Properties
        public string SearchString
        {
            get { return searchString; }

            set { searchString = value; }
        }
        #endregion // Information Properties
        #region Functional Properties
        /// <summary>
        /// Assigning a value also hands it to the state property grid, so the grid always shows the
        /// last object set here.
        /// </summary>
        public object ServiceOrDriverPropertiesObject
        {
            get { return servicePropertiesObject; }

            set
            {
                servicePropertiesObject = value;

                drPropertyGridClassServiceOrDriverProperties.SelectedObject = servicePropertiesObject;
            }
        }
        /// <summary>
        /// The getter always returns the designer-created list; the setter stores the value both in
        /// the backing field and in that designer field.
        /// </summary>
        public DRListViewExClass FoundServicesOrDriversListView
        {
            get { return drListViewExClassFoundServicesOrDriversList; }

            set
            {
                foundServicesOrDriversListView = value;

                drListViewExClassFoundServicesOrDriversList = foundServicesOrDriversListView;
            }
        }
        #endregion // Functional Properties
        #endregion // Public_NonIntrinsic Properties

        #endregion // Public Instance Properties

        #region Private Instance Control Methods

        private void drListViewExClassFoundServicesOrDriversList_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter with at least one item behaves like a double-click and selects the match in
            // the main form; on an empty list nothing happens.
            if ((e.KeyChar == '\r') && (drListViewExClassFoundServicesOrDriversList.Items.Count != 0))
            {
                drListViewExClassFoundServicesOrDriversList_DoubleClick(null, null);
            }

            // Marked handled for every key, so no typed character reaches the list's own keyboard
            // handling.
            e.Handled = true;
        }

        private void newSearchTabdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            drSearchForm.AddSearchTab();
        }

        private void uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // The main form is switched to its drivers-and-services tab before checking, so
                // the changed check marks are in view.
                if (drMainForm.drTabControlDRDevicesListAndTree.SelectedTab != drMainForm.tabPageDriversAndServices)
                {
                    drMainForm.drTabControlDRDevicesListAndTree.SelectedTab = drMainForm.tabPageDriversAndServices;
                }

                // Redraw of the main list is suspended during the loop; the finally block ends the
                // update even when checking fails.
                drMainForm.drListViewExClassDriversAndServices.BeginUpdate();

                CheckAllFoundServicesAndDrivers(false);
            }

            catch (System.Exception ex)
            {
               // Any failure while checking is shown in the standard error dialog instead of
               // escaping from the click event.
               DeviceRemoverOperations.ShowStandardErrorDialog(ex,

                                                                drMainForm);
            }

            finally
            {
                drMainForm.drListViewExClassDriversAndServices.EndUpdate();
            }
        }

        private void uncheckSelectedServiceOrDriverdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                if (drMainForm.drTabControlDRDevicesListAndTree.SelectedTab != drMainForm.tabPageDriversAndServices)
                {
                    drMainForm.drTabControlDRDevicesListAndTree.SelectedTab = drMainForm.tabPageDriversAndServices;
                }

                drMainForm.drListViewExClassDriversAndServices.BeginUpdate();

                // Passing false clears the check mark on the matching main-list item.
                CheckSelectedServiceOrDriver(false);
            }

            catch (System.Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex,

                drMainForm);
            }

            finally
            {
                drMainForm.drListViewExClassDriversAndServices.EndUpdate();
            }
        }

        private void checkAllItemInTargetViewdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                if (drMainForm.drTabControlDRDevicesListAndTree.SelectedTab != drMainForm.tabPageDriversAndServices)
                {
                    drMainForm.drTabControlDRDevicesListAndTree.SelectedTab = drMainForm.tabPageDriversAndServices;
                }

                drMainForm.drListViewExClassDriversAndServices.BeginUpdate();

                // Passing true sets the check mark on every main-list item matched by a found
                // item.
                CheckAllFoundServicesAndDrivers(true);
            }

            catch (System.Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex,

                                                                drMainForm);
            }

            finally
            {
                drMainForm.drListViewExClassDriversAndServices.EndUpdate();
            }
        }

        /// <summary>
        /// Works only with the first selected found item; with nothing selected, SelectedItems[0]
        /// throws, and the calling handler turns that into an error dialog.
        /// </summary>
        private void CheckSelectedServiceOrDriver(bool Check)
        {
            ListViewItem foundServiceOrDriversListViewItem;

            ListViewItem targetListViewItem;

            foundServiceOrDriversListViewItem = drListViewExClassFoundServicesOrDriversList.SelectedItems[0];

            // The match in the main list is found by the whole item text, starting at index 0 and
            // taking the first hit.
            targetListViewItem =

                ListViewOperations.FindListViewItemByText(drMainForm.drListViewExClassDriversAndServices, foundServiceOrDriversListViewItem.Text);

            // A found item with no matching entry in the main list is skipped without notice.
            if (targetListViewItem != null)
            {
                targetListViewItem.Checked = Check;

                // Scrolls the main list so the changed item can be seen; the check-all loop does
                // not do this.
                targetListViewItem.EnsureVisible();
            }
        }

        /// <summary>
        /// Each found item is matched separately, so the work grows with the number of found items
        /// times the length of the main list searched for each match.
        /// </summary>
        private void CheckAllFoundServicesAndDrivers(bool Check)
        {
            ListViewItem targetListViewItem;

            foreach (ListViewItem foundServiceOrDriversListViewItem in drListViewExClassFoundServicesOrDriversList.Items)
            {
                targetListViewItem =

                    ListViewOperations.FindListViewItemByText(drMainForm.drListViewExClassDriversAndServices, foundServiceOrDriversListViewItem.Text);

                if (targetListViewItem != null)
                {
                    targetListViewItem.Checked = Check;
                }

                // Keeps the UI responding while a long result list is processed.
                Application.DoEvents();
            }
        }

        private void checkSelectedItemInTargetViewdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                if (drMainForm.drTabControlDRDevicesListAndTree.SelectedTab != drMainForm.tabPageDriversAndServices)
                {
                    drMainForm.drTabControlDRDevicesListAndTree.SelectedTab = drMainForm.tabPageDriversAndServices;
                }

                drMainForm.drListViewExClassDriversAndServices.BeginUpdate();

                CheckSelectedServiceOrDriver(true);
            }

            catch (System.Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex,

                                                                drMainForm);
            }

            finally
            {
                drMainForm.drListViewExClassDriversAndServices.EndUpdate();
            }
        }

        private void drToolStripMenuItemClassServiceOrDriverProperties_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected item's Tag is passed as a ServiceController; a Tag of any other
                // type arrives as null.
                ServiceOperations.ShowServiceDeviceProperties(

                    drListViewExClassFoundServicesOrDriversList.SelectedItems[0].Tag as ServiceController);
            }

            catch (System.Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex,

                drMainForm);
            }
        }

        private void drListViewExClassServicesOrDriversList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // Deselection events are ignored, so the grids change only when an item becomes
                // selected and otherwise keep the last one shown.
                if (e.IsSelected == false)
                {
                    return;
                }

                // With MultiSelect off, SelectedItems[0] is the item that was just selected.
                ServiceController device =
                    drListViewExClassFoundServicesOrDriversList.SelectedItems[0].Tag as ServiceController;

                drPropertyGridClassServiceOrDriverProperties.SelectedObject = device;

                // The details grid is filled from the list item itself, including its column
                // values, not from the ServiceController.
                drReadOnlyPropertyGridClassServiceOrDriverDetails.PropertyListViewObject.ListViewItemToPlot =
                    drListViewExClassFoundServicesOrDriversList.SelectedItems[0];
            }

            catch (System.Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex,

                                                                        drMainForm);
            }
        }

        private void drListViewExClassFoundServicesOrDriversList_DoubleClick(object sender, EventArgs e)
        {
            ListViewOperations.FindAndSelectServiceOrDriverInTargetViewFromListView(

                                                   drListViewExClassFoundServicesOrDriversList);
        }

        private void drListViewExClassFoundServicesOrDriversList_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // The tooltip is placed 25 pixels to the right of and below the cursor, in the list's
            // client coordinates.
            Point clientPoint = e.Item.ListView.PointToClient(Cursor.Position);

            // Checking the search form's no-tooltips box turns off hover tooltips on every result
            // page of that form.
            if (drSearchForm.drCheckBoxClassNoToolTips.Checked == false)
            {
                drToolTipClassDRServiceOrDriver.Show(e.Item.ToolTipText,

                                    e.Item.ListView, clientPoint.X + 25,

                                                               clientPoint.Y + 25);
            }
        }

        private void drListViewExClassFoundServicesOrDriversList_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tooltip only while it is active, so leaving the list with tooltips off
            // does nothing.
            if (drToolTipClassDRServiceOrDriver.Active)
            {
                drToolTipClassDRServiceOrDriver.Hide(drListViewExClassFoundServicesOrDriversList);
            }
        }

        private void drToolTipClassDRServiceOrDriver_Popup(object sender, PopupEventArgs e)
        {
            Size stringSize;

            stringSize = TextRenderer.MeasureText(drToolTipClassDRServiceOrDriver.GetToolTip(e.AssociatedControl),

                                                      e.AssociatedControl.Font);

            // The size adds room for the icon and margins to the measured text. For example, text
            // of 150 by 15 pixels with 16 by 16 icons gives 150+10+16+20 = 196 wide and
            // 15+20+16+10 = 61 high.
            e.ToolTipSize = new Size(stringSize.Width + 10 +

                        drMainForm.imageListServiceStatusImages.ImageSize.Width + 20, stringSize.Height + 20 +

                      drMainForm.imageListServiceStatusImages.ImageSize.Height + 10);
        }

        private void drToolTipClassDRServiceOrDriver_Draw(object sender, DrawToolTipEventArgs e)
        {
            Graphics deviceGraphics = e.Graphics;

            Image toolTipItemIcon = null;

            // The item is found again from the cursor position because the draw event does not
            // carry the hovered list item.
            Point cursorInListControlPoint = drListViewExClassFoundServicesOrDriversList.PointToClient(Cursor.Position);

            ListViewItem mouseHoverItem = drListViewExClassFoundServicesOrDriversList.GetItemAt(

                                                cursorInListControlPoint.X, cursorInListControlPoint.Y);

            // When the cursor is not over an item nothing is drawn, and since OwnerDraw is set the
            // tooltip stays blank.
            if (mouseHoverItem != null)
            {
                toolTipItemIcon = drMainForm.imageListServiceStatusImages.Images[mouseHoverItem.ImageIndex];

                deviceGraphics.FillRectangle(SystemBrushes.Info, e.Bounds.X, e.Bounds.Y, e.Bounds.Width +

                              toolTipItemIcon.Width, e.Bounds.Height + toolTipItemIcon.Height);

                deviceGraphics.DrawRectangle(Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1,

                                                                         e.Bounds.Height - 1);

                // Layout with 16 pixel icons: icon at (10,10), bold name at x = 10+16+10 = 36 and
                // y = 12, tooltip text at x = 10 and y = 16+15 = 31.
                deviceGraphics.DrawImage(toolTipItemIcon, new Point(10, 10));

                deviceGraphics.DrawString(mouseHoverItem.Text, DRStaticData.GraphicsObjects.FontGenericBoldFont,

                                    Brushes.Black, new PointF(10 + toolTipItemIcon.Width + 10, 12));

                deviceGraphics.DrawString(drToolTipClassDRServiceOrDriver.GetToolTip(e.AssociatedControl),

                       e.AssociatedControl.Font, Brushes.Black,new PointF(10,

                       toolTipItemIcon.Height + 15));
            }
        }

        private void foundItemsMenudrContextMenuStripClass_Opening(object sender, CancelEventArgs e)
        {
            // A selection count of zero gives false and any other count gives true; with
            // MultiSelect off the count is only 0 or 1.
            bool deviceEnumeratorStatSelectionStatus =

                      System.Convert.ToBoolean(drListViewExClassFoundServicesOrDriversList.SelectedItems.Count);

            // All five commands, including check all and uncheck all, are enabled only while a
            // found item is selected.
            checkAllItemInTargetViewdrToolStripMenuItemClass.Enabled = deviceEnumeratorStatSelectionStatus;

            checkSelectedItemInTargetViewdrToolStripMenuItemClass.Enabled = deviceEnumeratorStatSelectionStatus;

            uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.Enabled = deviceEnumeratorStatSelectionStatus;

            uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.Enabled = deviceEnumeratorStatSelectionStatus;

            drToolStripMenuItemClassServiceOrDriverProperties.Enabled =

                      deviceEnumeratorStatSelectionStatus;


            // The properties entry shows the selected item's status icon, or no image when nothing
            // is selected.
            if (drListViewExClassFoundServicesOrDriversList.SelectedItems.Count != 0)
            {
                drToolStripMenuItemClassServiceOrDriverProperties.Image =

                    drMainForm.imageListServiceStatusImages.Images[drListViewExClassFoundServicesOrDriversList.SelectedItems[0].ImageIndex];
            }

            else
            {
                drToolStripMenuItemClassServiceOrDriverProperties.Image = null;
            }
        }

        #endregion // Private Instance Control Methods
    }
}
