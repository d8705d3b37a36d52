namespace DeviceRemover.Classes
{
    using System;
    using System.Collections.Generic;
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

    partial class DRServiceOrDriverSearchTabPageClass
    {
        #region Private Instance Designer Fields

        private System.ComponentModel.IContainer components;
        private DRToolTipClass drToolTipClassDRServiceOrDriver;
        private DRPropertyGridClass drPropertyGridClassServiceOrDriverProperties;
        private DRListViewExClass drListViewExClassFoundServicesOrDriversList;
        private DRSplitContainerClass drSplitContainerClassServicesOrDriverProperties;
        private DRContextMenuStripClass foundItemsMenudrContextMenuStripClass;
        private DRToolStripMenuItemClass newSearchTabdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass2;
        private DRToolStripMenuItemClass checkSelectedItemInTargetViewdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass checkAllItemInTargetViewdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass3;
        private DRToolStripMenuItemClass uncheckSelectedServiceOrDriverdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DRTabControlClass drTabControlClassServiceOrDriverDetails;
        private DRTabPageClass drTabPageClassDeviceOrDriverDetails;
        private DRTabPageClass drTabPageClassDeviceOrDriverState;
        private DRReadOnlyPropertyGridClass drReadOnlyPropertyGridClassServiceOrDriverDetails;
        private DRToolStripMenuItemClass drToolStripMenuItemClassServiceOrDriverProperties;

        #endregion // Private Instance Designer Fields

        #region Private Instance Designer Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.drSplitContainerClassServicesOrDriverProperties = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drListViewExClassFoundServicesOrDriversList = new DeviceRemover.Classes.DRListViewExClass();
            this.foundItemsMenudrContextMenuStripClass = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
            this.newSearchTabdrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.checkAllItemInTargetViewdrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass3 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassServiceOrDriverProperties = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drTabControlClassServiceOrDriverDetails = new DeviceRemover.Classes.DRTabControlClass();
            this.drTabPageClassDeviceOrDriverDetails = new DeviceRemover.Classes.DRTabPageClass();
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails = new DeviceRemover.Classes.DRReadOnlyPropertyGridClass();
            this.drTabPageClassDeviceOrDriverState = new DeviceRemover.Classes.DRTabPageClass();
            this.drPropertyGridClassServiceOrDriverProperties = new DeviceRemover.Classes.DRPropertyGridClass();
            this.drToolTipClassDRServiceOrDriver = new DeviceRemover.Classes.DRToolTipClass();
            this.drSplitContainerClassServicesOrDriverProperties.Panel1.SuspendLayout();
            this.drSplitContainerClassServicesOrDriverProperties.Panel2.SuspendLayout();
            this.drSplitContainerClassServicesOrDriverProperties.SuspendLayout();
            this.foundItemsMenudrContextMenuStripClass.SuspendLayout();
            this.drTabControlClassServiceOrDriverDetails.SuspendLayout();
            this.drTabPageClassDeviceOrDriverDetails.SuspendLayout();
            this.drTabPageClassDeviceOrDriverState.SuspendLayout();
            this.SuspendLayout();
            // 
            // drSplitContainerClassServicesOrDriverProperties
            // 
            this.drSplitContainerClassServicesOrDriverProperties.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.drSplitContainerClassServicesOrDriverProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassServicesOrDriverProperties.Location = new System.Drawing.Point(0, 0);
            this.drSplitContainerClassServicesOrDriverProperties.Name = "drSplitContainerClassServicesOrDriverProperties";
            // 
            // drSplitContainerClassServicesOrDriverProperties.Panel1
            // 
            this.drSplitContainerClassServicesOrDriverProperties.Panel1.Controls.Add(this.drListViewExClassFoundServicesOrDriversList);
            // 
            // drSplitContainerClassServicesOrDriverProperties.Panel2
            // 
            this.drSplitContainerClassServicesOrDriverProperties.Panel2.Controls.Add(this.drTabControlClassServiceOrDriverDetails);
            this.drSplitContainerClassServicesOrDriverProperties.Size = new System.Drawing.Size(200, 100);
            this.drSplitContainerClassServicesOrDriverProperties.SplitterDistance = 121;
            this.drSplitContainerClassServicesOrDriverProperties.TabIndex = 0;
            this.drSplitContainerClassServicesOrDriverProperties.TagEx = null;
            // 
            // drListViewExClassFoundServicesOrDriversList
            // 
            this.drListViewExClassFoundServicesOrDriversList.AllowColumnReorder = true;
            this.drListViewExClassFoundServicesOrDriversList.ContextMenuStrip = this.foundItemsMenudrContextMenuStripClass;
            this.drListViewExClassFoundServicesOrDriversList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassFoundServicesOrDriversList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassFoundServicesOrDriversList.DontEraseBackground = false;
            this.drListViewExClassFoundServicesOrDriversList.DropDownMenuShowAllowed = false;
            this.drListViewExClassFoundServicesOrDriversList.FullRowSelect = true;
            this.drListViewExClassFoundServicesOrDriversList.HideSelection = false;
            this.drListViewExClassFoundServicesOrDriversList.ListViewDescription = null;
            this.drListViewExClassFoundServicesOrDriversList.Location = new System.Drawing.Point(0, 0);
            this.drListViewExClassFoundServicesOrDriversList.MouseFromMenuClicked = false;
            this.drListViewExClassFoundServicesOrDriversList.MultiSelect = false;
            this.drListViewExClassFoundServicesOrDriversList.Name = "drListViewExClassFoundServicesOrDriversList";
            this.drListViewExClassFoundServicesOrDriversList.Size = new System.Drawing.Size(121, 100);
            this.drListViewExClassFoundServicesOrDriversList.TabIndex = 0;
            this.drListViewExClassFoundServicesOrDriversList.TagEx = null;
            this.drListViewExClassFoundServicesOrDriversList.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassFoundServicesOrDriversList.View = System.Windows.Forms.View.Details;
            this.drListViewExClassFoundServicesOrDriversList.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.drListViewExClassFoundServicesOrDriversList_ItemMouseHover);
            this.drListViewExClassFoundServicesOrDriversList.DoubleClick += new System.EventHandler(this.drListViewExClassFoundServicesOrDriversList_DoubleClick);
            this.drListViewExClassFoundServicesOrDriversList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.drListViewExClassServicesOrDriversList_ItemSelectionChanged);
            this.drListViewExClassFoundServicesOrDriversList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drListViewExClassFoundServicesOrDriversList_KeyPress);
            this.drListViewExClassFoundServicesOrDriversList.MouseLeave += new System.EventHandler(this.drListViewExClassFoundServicesOrDriversList_MouseLeave);
            // 
            // foundItemsMenudrContextMenuStripClass
            // 
            this.foundItemsMenudrContextMenuStripClass.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSearchTabdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass2,
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass,
            this.checkAllItemInTargetViewdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass3,
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass,
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassServiceOrDriverProperties});
            this.foundItemsMenudrContextMenuStripClass.Name = "foundItemsMenudrContextMenuStripClass";
            this.foundItemsMenudrContextMenuStripClass.Size = new System.Drawing.Size(283, 154);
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
            this.newSearchTabdrToolStripMenuItemClass.Size = new System.Drawing.Size(282, 22);
            this.newSearchTabdrToolStripMenuItemClass.TagEx = null;
            this.newSearchTabdrToolStripMenuItemClass.Text = "New Search Tab";
            this.newSearchTabdrToolStripMenuItemClass.Click += new System.EventHandler(this.newSearchTabdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass2
            // 
            this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
            this.drToolStripSeparatorClass2.Size = new System.Drawing.Size(279, 6);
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
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.Size = new System.Drawing.Size(282, 22);
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.TagEx = null;
            this.checkSelectedItemInTargetViewdrToolStripMenuItemClass.Text = "Check selected Service/Driver";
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
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.Size = new System.Drawing.Size(282, 22);
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.TagEx = null;
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.Text = "Check all found Services/Drivers";
            this.checkAllItemInTargetViewdrToolStripMenuItemClass.Click += new System.EventHandler(this.checkAllItemInTargetViewdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass3
            // 
            this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
            this.drToolStripSeparatorClass3.Size = new System.Drawing.Size(279, 6);
            this.drToolStripSeparatorClass3.TagEx = null;
            // 
            // uncheckSelectedServiceOrDriverdrToolStripMenuItemClass
            // 
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRUnCheckAll;
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.Name = "uncheckSelectedServiceOrDriverdrToolStripMenuItemClass";
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.Size = new System.Drawing.Size(282, 22);
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.TagEx = null;
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.Text = "Uncheck selected Service/Driver";
            this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass.Click += new System.EventHandler(this.uncheckSelectedServiceOrDriverdrToolStripMenuItemClass_Click);
            // 
            // uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass
            // 
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRUnCheckAll;
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.Name = "uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass";
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.Size = new System.Drawing.Size(282, 22);
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.TagEx = null;
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.Text = "Uncheck all found Services/Drivers";
            this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass.Click += new System.EventHandler(this.uncheckAllFoundServiceOrDriversdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(279, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassServiceOrDriverProperties
            // 
            this.drToolStripMenuItemClassServiceOrDriverProperties.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drToolStripMenuItemClassServiceOrDriverProperties.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassServiceOrDriverProperties.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassServiceOrDriverProperties.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassServiceOrDriverProperties.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassServiceOrDriverProperties.Name = "drToolStripMenuItemClassServiceOrDriverProperties";
            this.drToolStripMenuItemClassServiceOrDriverProperties.Size = new System.Drawing.Size(282, 22);
            this.drToolStripMenuItemClassServiceOrDriverProperties.TagEx = null;
            this.drToolStripMenuItemClassServiceOrDriverProperties.Text = "Selected Service/Driver Properties ...";
            this.drToolStripMenuItemClassServiceOrDriverProperties.Click += new System.EventHandler(this.drToolStripMenuItemClassServiceOrDriverProperties_Click);
            // 
            // drTabControlClassServiceOrDriverDetails
            // 
            this.drTabControlClassServiceOrDriverDetails.Controls.Add(this.drTabPageClassDeviceOrDriverDetails);
            this.drTabControlClassServiceOrDriverDetails.Controls.Add(this.drTabPageClassDeviceOrDriverState);
            this.drTabControlClassServiceOrDriverDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassServiceOrDriverDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassServiceOrDriverDetails.Location = new System.Drawing.Point(0, 0);
            this.drTabControlClassServiceOrDriverDetails.Name = "drTabControlClassServiceOrDriverDetails";
            this.drTabControlClassServiceOrDriverDetails.SelectedIndex = 0;
            this.drTabControlClassServiceOrDriverDetails.ShowToolTips = true;
            this.drTabControlClassServiceOrDriverDetails.Size = new System.Drawing.Size(75, 100);
            this.drTabControlClassServiceOrDriverDetails.TabIndex = 0;
            this.drTabControlClassServiceOrDriverDetails.TagEx = null;
            // 
            // drTabPageClassDeviceOrDriverDetails
            // 
            this.drTabPageClassDeviceOrDriverDetails.Controls.Add(this.drReadOnlyPropertyGridClassServiceOrDriverDetails);
            this.drTabPageClassDeviceOrDriverDetails.Location = new System.Drawing.Point(4, 22);
            this.drTabPageClassDeviceOrDriverDetails.Name = "drTabPageClassDeviceOrDriverDetails";
            this.drTabPageClassDeviceOrDriverDetails.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageClassDeviceOrDriverDetails.Size = new System.Drawing.Size(67, 74);
            this.drTabPageClassDeviceOrDriverDetails.TabIndex = 0;
            this.drTabPageClassDeviceOrDriverDetails.TagEx = null;
            this.drTabPageClassDeviceOrDriverDetails.Text = "Service/Driver Details:";
            this.drTabPageClassDeviceOrDriverDetails.UseVisualStyleBackColor = true;
            // 
            // drReadOnlyPropertyGridClassServiceOrDriverDetails
            // 
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails.Location = new System.Drawing.Point(3, 3);
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails.Name = "drReadOnlyPropertyGridClassServiceOrDriverDetails";
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails.RestoreLastSelectedProperty = true;
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails.SelectedObject = null;
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails.Size = new System.Drawing.Size(61, 68);
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails.TabIndex = 0;
            this.drReadOnlyPropertyGridClassServiceOrDriverDetails.TagEx = null;
            // 
            // drTabPageClassDeviceOrDriverState
            // 
            this.drTabPageClassDeviceOrDriverState.Controls.Add(this.drPropertyGridClassServiceOrDriverProperties);
            this.drTabPageClassDeviceOrDriverState.Location = new System.Drawing.Point(4, 22);
            this.drTabPageClassDeviceOrDriverState.Name = "drTabPageClassDeviceOrDriverState";
            this.drTabPageClassDeviceOrDriverState.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageClassDeviceOrDriverState.Size = new System.Drawing.Size(67, 74);
            this.drTabPageClassDeviceOrDriverState.TabIndex = 1;
            this.drTabPageClassDeviceOrDriverState.TagEx = null;
            this.drTabPageClassDeviceOrDriverState.Text = "Service/Driver State:";
            this.drTabPageClassDeviceOrDriverState.UseVisualStyleBackColor = true;
            // 
            // drPropertyGridClassServiceOrDriverProperties
            // 
            this.drPropertyGridClassServiceOrDriverProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassServiceOrDriverProperties.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassServiceOrDriverProperties.Name = "drPropertyGridClassServiceOrDriverProperties";
            this.drPropertyGridClassServiceOrDriverProperties.Size = new System.Drawing.Size(61, 68);
            this.drPropertyGridClassServiceOrDriverProperties.TabIndex = 0;
            this.drPropertyGridClassServiceOrDriverProperties.TagEx = null;
            // 
            // drToolTipClassDRServiceOrDriver
            // 
            this.drToolTipClassDRServiceOrDriver.OwnerDraw = true;
            this.drToolTipClassDRServiceOrDriver.TagEx = null;
            this.drToolTipClassDRServiceOrDriver.Popup += new System.Windows.Forms.PopupEventHandler(this.drToolTipClassDRServiceOrDriver_Popup);
            this.drToolTipClassDRServiceOrDriver.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.drToolTipClassDRServiceOrDriver_Draw);
            // 
            // DRServiceOrDriverSearchTabPageClass
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.drSplitContainerClassServicesOrDriverProperties);
            this.drSplitContainerClassServicesOrDriverProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassServicesOrDriverProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassServicesOrDriverProperties.ResumeLayout(false);
            this.foundItemsMenudrContextMenuStripClass.ResumeLayout(false);
            this.drTabControlClassServiceOrDriverDetails.ResumeLayout(false);
            this.drTabPageClassDeviceOrDriverDetails.ResumeLayout(false);
            this.drTabPageClassDeviceOrDriverState.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion // Private Instance Designer Methods
    }
}
