using System;
using System.Collections.Generic;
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
        private DRListViewExClass drListViewExClassFoundDevices;
        private DRReadOnlyPropertyGridClass drReadOnlyPropertyGridClassDeviceProperty;
        private DRSplitContainerClass drSplitContainerClassDevicesAndProperties;
        private DeviceRemover.Forms.DRMainForm drMainForm;
        private DeviceRemover.Forms.DRSearchForDeviceForm drSearchForm;
        private string searchString;
        private object devicePropertiesObject;
        private DRToolTipClass drToolTipClassDRDevice;
        private DRContextMenuStripClass foundItemsMenudrContextMenuStripClass;
        private System.ComponentModel.IContainer components;
        private DRToolStripMenuItemClass checkSelectedItemInTargetViewdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass checkAllItemInTargetViewdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass newSearchTabdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass2;
        private DRToolStripSeparatorClass drToolStripSeparatorClass3;
        private DRToolStripMenuItemClass uncheckSelecteddevicedrToolStripMenuItemClass;
        private DRToolStripMenuItemClass uncheckAllFoundDevicesdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DRToolStripMenuItemClass drToolStripMenuItemClassDeviceDetails;
        private DRToolStripMenuItemClass drToolStripMenuItemClassDeviceProperties;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSynchronizeWithDeviceView;
        private DRToolStripSeparatorClass drToolStripSeparatorClass4;
        private DRListViewExClass foundDevicesListView;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            drSplitContainerClassDevicesAndProperties = new DRSplitContainerClass();
            drListViewExClassFoundDevices = new DRListViewExClass();
            foundItemsMenudrContextMenuStripClass = new DRContextMenuStripClass(components);
            newSearchTabdrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            drToolStripSeparatorClass2 = new DRToolStripSeparatorClass();
            checkSelectedItemInTargetViewdrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            checkAllItemInTargetViewdrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            drToolStripSeparatorClass3 = new DRToolStripSeparatorClass();
            uncheckSelecteddevicedrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            uncheckAllFoundDevicesdrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            drToolStripSeparatorClass1 = new DRToolStripSeparatorClass();
            drToolStripMenuItemClassSynchronizeWithDeviceView = new DRToolStripMenuItemClass();
            drToolStripSeparatorClass4 = new DRToolStripSeparatorClass();
            drToolStripMenuItemClassDeviceDetails = new DRToolStripMenuItemClass();
            drToolStripMenuItemClassDeviceProperties = new DRToolStripMenuItemClass();
            drReadOnlyPropertyGridClassDeviceProperty = new DRReadOnlyPropertyGridClass();
            drToolTipClassDRDevice = new DRToolTipClass();

            this.drSplitContainerClassDevicesAndProperties.Panel1.SuspendLayout();
            this.drSplitContainerClassDevicesAndProperties.Panel2.SuspendLayout();
            this.drSplitContainerClassDevicesAndProperties.SuspendLayout();
            this.foundItemsMenudrContextMenuStripClass.SuspendLayout();
            this.SuspendLayout();
            // 
            // drSplitContainerClassDevicesAndProperties
            // 
            this.drSplitContainerClassDevicesAndProperties.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.drSplitContainerClassDevicesAndProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassDevicesAndProperties.Location = new System.Drawing.Point(0, 0);
            this.drSplitContainerClassDevicesAndProperties.Name = "drSplitContainerClassDevicesAndProperties";
            // 
            // drSplitContainerClassDevicesAndProperties.Panel1
            // 
            this.drSplitContainerClassDevicesAndProperties.Panel1.Controls.Add(this.drListViewExClassFoundDevices);
            this.drSplitContainerClassDevicesAndProperties.Panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // drSplitContainerClassDevicesAndProperties.Panel2
            // 
            this.drSplitContainerClassDevicesAndProperties.Panel2.Controls.Add(this.drReadOnlyPropertyGridClassDeviceProperty);
            this.drSplitContainerClassDevicesAndProperties.Panel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.drSplitContainerClassDevicesAndProperties.Size = new System.Drawing.Size(200, 100);
            this.drSplitContainerClassDevicesAndProperties.SplitterDistance = 125;
            this.drSplitContainerClassDevicesAndProperties.TabIndex = 0;
            this.drSplitContainerClassDevicesAndProperties.TagEx = null;
            // 
            // drListViewExClassFoundDevices
            // 
            this.drListViewExClassFoundDevices.AllowColumnReorder = true;
            this.drListViewExClassFoundDevices.ContextMenuStrip = this.foundItemsMenudrContextMenuStripClass;
            this.drListViewExClassFoundDevices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassFoundDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassFoundDevices.DontEraseBackground = false;
            this.drListViewExClassFoundDevices.DropDownMenuShowAllowed = false;
            this.drListViewExClassFoundDevices.FullRowSelect = true;
            this.drListViewExClassFoundDevices.HideSelection = false;
            this.drListViewExClassFoundDevices.ListViewDescription = null;
            this.drListViewExClassFoundDevices.Location = new System.Drawing.Point(0, 0);
            this.drListViewExClassFoundDevices.MouseFromMenuClicked = false;
            this.drListViewExClassFoundDevices.MultiSelect = false;
            this.drListViewExClassFoundDevices.Name = "drListViewExClassFoundDevices";
            this.drListViewExClassFoundDevices.OwnerDraw = true;
            this.drListViewExClassFoundDevices.Size = new System.Drawing.Size(125, 100);
            this.drListViewExClassFoundDevices.TabIndex = 0;
            this.drListViewExClassFoundDevices.TagEx = null;
            this.drListViewExClassFoundDevices.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassFoundDevices.View = System.Windows.Forms.View.Details;
            this.drListViewExClassFoundDevices.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.drListViewExClassFoundDevices_DrawColumnHeader);
            this.drListViewExClassFoundDevices.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.drListViewExClassFoundDevices_ItemMouseHover);
            this.drListViewExClassFoundDevices.DoubleClick += new System.EventHandler(this.drListViewExClassFoundDevices_DoubleClick);
            this.drListViewExClassFoundDevices.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.drListViewExClassFoundDevices_ItemSelectionChanged);
            this.drListViewExClassFoundDevices.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drListViewExClassFoundDevices_KeyPress);
            this.drListViewExClassFoundDevices.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.drListViewExClassFoundDevices_DrawSubItem);
            this.drListViewExClassFoundDevices.MouseLeave += new System.EventHandler(this.drListViewExClassFoundDevices_MouseLeave);
            // 
            // foundItemsMenudrContextMenuStripClass
            // 
            this.foundItemsMenudrContextMenuStripClass.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSearchTabdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass2,
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass,
            this.checkAllItemInTargetViewdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass3,
            this.uncheckSelecteddevicedrToolStripMenuItemClass,
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassSynchronizeWithDeviceView,
            this.drToolStripSeparatorClass4,
            this.drToolStripMenuItemClassDeviceDetails,
            this.drToolStripMenuItemClassDeviceProperties});
            this.foundItemsMenudrContextMenuStripClass.Name = "foundItemsMenudrContextMenuStripClass";
            this.foundItemsMenudrContextMenuStripClass.Size = new System.Drawing.Size(239, 204);
            this.foundItemsMenudrContextMenuStripClass.TagEx = null;
            this.foundItemsMenudrContextMenuStripClass.Opening += new System.ComponentModel.CancelEventHandler(this.foundItemsMenudrContextMenuStripClass_Opening);
            // 
            // newSearchTabdrToolStripMenuItemClass
            // 
            this.newSearchTabdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.newSearchTabdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.newSearchTabdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.newSearchTabdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.newSearchTabdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.newSearchTabdrToolStripMenuItemClass.Name = "newSearchTabdrToolStripMenuItemClass";
            this.newSearchTabdrToolStripMenuItemClass.Size = new System.Drawing.Size(238, 22);
            this.newSearchTabdrToolStripMenuItemClass.TagEx = null;
            this.newSearchTabdrToolStripMenuItemClass.Text = "New Search Tab";
            this.newSearchTabdrToolStripMenuItemClass.Click += new System.EventHandler(this.newSearchTabdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass2
            // 
            this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
            this.drToolStripSeparatorClass2.Size = new System.Drawing.Size(235, 6);
            this.drToolStripSeparatorClass2.TagEx = null;
            // 
            // checkSelectedItemInTargetViewdrToolStripMenuItemClass
            // 
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCheckAll;
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.Name = "checkSelectedItemInTargetViewdrToolStripMenuItemClass";
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.Size = new System.Drawing.Size(238, 22);
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.TagEx = null;
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.Text = "Check selected Device";
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.Click += new System.EventHandler(this.checkSelectedItemInTargetViewdrToolStripMenuItemClass_Click);
            // 
            // checkAllItemInTargetViewdrToolStripMenuItemClass
            // 
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCheckAll;
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.Name = "checkAllItemInTargetViewdrToolStripMenuItemClass";
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.Size = new System.Drawing.Size(238, 22);
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.TagEx = null;
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.Text = "Check all found Devices";
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.Click += new System.EventHandler(this.checkAllItemInTargetViewdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass3
            // 
            this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
            this.drToolStripSeparatorClass3.Size = new System.Drawing.Size(235, 6);
            this.drToolStripSeparatorClass3.TagEx = null;
            // 
            // uncheckSelecteddevicedrToolStripMenuItemClass
            // 
            this.uncheckSelecteddevicedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRUnCheckAll;
            this.uncheckSelecteddevicedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.uncheckSelecteddevicedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.uncheckSelecteddevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.uncheckSelecteddevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.uncheckSelecteddevicedrToolStripMenuItemClass.Name = "uncheckSelecteddevicedrToolStripMenuItemClass";
            this.uncheckSelecteddevicedrToolStripMenuItemClass.Size = new System.Drawing.Size(238, 22);
            this.uncheckSelecteddevicedrToolStripMenuItemClass.TagEx = null;
            this.uncheckSelecteddevicedrToolStripMenuItemClass.Text = "Uncheck selected Device";
            this.uncheckSelecteddevicedrToolStripMenuItemClass.Click += new System.EventHandler(this.uncheckSelecteddevicedrToolStripMenuItemClass_Click);
            // 
            // uncheckAllFoundDevicesdrToolStripMenuItemClass
            // 
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRUnCheckAll;
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.Name = "uncheckAllFoundDevicesdrToolStripMenuItemClass";
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.Size = new System.Drawing.Size(238, 22);
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.TagEx = null;
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.Text = "Uncheck all found Devices";
            this.uncheckAllFoundDevicesdrToolStripMenuItemClass.Click += new System.EventHandler(this.uncheckAllFoundDevicesdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(235, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassSynchronizeWithDeviceView
            // 
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.Image = global::DeviceRemover.Properties.Resources.DRSynchronize;
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.Name = "drToolStripMenuItemClassSynchronizeWithDeviceView";
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.Size = new System.Drawing.Size(238, 22);
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.TagEx = null;
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.Text = "Synchronize with Device View";
            this.drToolStripMenuItemClassSynchronizeWithDeviceView.Click += new System.EventHandler(this.drToolStripMenuItemClassSynchronizeWithDeviceView_Click);
            // 
            // drToolStripSeparatorClass4
            // 
            this.drToolStripSeparatorClass4.Name = "drToolStripSeparatorClass4";
            this.drToolStripSeparatorClass4.Size = new System.Drawing.Size(235, 6);
            this.drToolStripSeparatorClass4.TagEx = null;
            // 
            // drToolStripMenuItemClassDeviceDetails
            // 
            this.drToolStripMenuItemClassDeviceDetails.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassDeviceDetails.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassDeviceDetails.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassDeviceDetails.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassDeviceDetails.Name = "drToolStripMenuItemClassDeviceDetails";
            this.drToolStripMenuItemClassDeviceDetails.Size = new System.Drawing.Size(238, 22);
            this.drToolStripMenuItemClassDeviceDetails.TagEx = null;
            this.drToolStripMenuItemClassDeviceDetails.Text = "Selected Device Details ...";
            this.drToolStripMenuItemClassDeviceDetails.Click += new System.EventHandler(this.drToolStripMenuItemClassDeviceDetails_Click);
            // 
            // drToolStripMenuItemClassDeviceProperties
            // 
            this.drToolStripMenuItemClassDeviceProperties.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drToolStripMenuItemClassDeviceProperties.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassDeviceProperties.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassDeviceProperties.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassDeviceProperties.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassDeviceProperties.Name = "drToolStripMenuItemClassDeviceProperties";
            this.drToolStripMenuItemClassDeviceProperties.Size = new System.Drawing.Size(238, 22);
            this.drToolStripMenuItemClassDeviceProperties.TagEx = null;
            this.drToolStripMenuItemClassDeviceProperties.Text = "Selected Device Properties ...";
            this.drToolStripMenuItemClassDeviceProperties.Click += new System.EventHandler(this.drToolStripMenuItemClassDeviceProperties_Click);
            // 
            // drReadOnlyPropertyGridClassDeviceProperty
            // 
            this.drReadOnlyPropertyGridClassDeviceProperty.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drReadOnlyPropertyGridClassDeviceProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drReadOnlyPropertyGridClassDeviceProperty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drReadOnlyPropertyGridClassDeviceProperty.Location = new System.Drawing.Point(0, 0);
            this.drReadOnlyPropertyGridClassDeviceProperty.Name = "drReadOnlyPropertyGridClassDeviceProperty";
            this.drReadOnlyPropertyGridClassDeviceProperty.RestoreLastSelectedProperty = true;
            this.drReadOnlyPropertyGridClassDeviceProperty.SelectedObject = null;
            this.drReadOnlyPropertyGridClassDeviceProperty.Size = new System.Drawing.Size(71, 100);
            this.drReadOnlyPropertyGridClassDeviceProperty.TabIndex = 0;
            this.drReadOnlyPropertyGridClassDeviceProperty.TagEx = null;
            // 
            // drToolTipClassDRDevice
            // 
            this.drToolTipClassDRDevice.OwnerDraw = true;
            this.drToolTipClassDRDevice.ShowAlways = true;
            this.drToolTipClassDRDevice.TagEx = null;
            this.drToolTipClassDRDevice.Popup += new System.Windows.Forms.PopupEventHandler(this.drToolTipClassDRDevice_Popup);
            this.drToolTipClassDRDevice.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.drToolTipClassDRDevice_Draw);

            this.Controls.Add(this.drSplitContainerClassDevicesAndProperties);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.drSplitContainerClassDevicesAndProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndProperties.ResumeLayout(false);
            this.foundItemsMenudrContextMenuStripClass.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void drToolStripMenuItemClassSynchronizeWithDeviceView_Click(object sender, EventArgs e)
        {
            drListViewExClassFoundDevices_DoubleClick(null, null);
        }

        private void drToolStripMenuItemClassDeviceProperties_Click(object sender, EventArgs e)
        {
            try
            {
                if (drListViewExClassFoundDevices.SelectedItems.Count == 0)
                {
                    return;
                }

                DeviceInstanceObject doTemp = drListViewExClassFoundDevices.SelectedItems[0].Tag as DeviceInstanceObject;
                DRStaticMethods.DeviceOperations.ShowWindowsDevicePropertiesDialog(DRStaticData.WindowsEnvironment.MachineName, doTemp);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void drToolStripMenuItemClassDeviceDetails_Click(object sender, EventArgs e)
        {
            try
            {
                if (drListViewExClassFoundDevices.SelectedItems.Count == 0)
                {
                    return;
                }

                DeviceInstanceObject doTemp = drListViewExClassFoundDevices.SelectedItems[0].Tag as DeviceInstanceObject;
                DRStaticMethods.DeviceOperations.ShowDRDevicePropertiesDialog(doTemp);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }
    }
}
