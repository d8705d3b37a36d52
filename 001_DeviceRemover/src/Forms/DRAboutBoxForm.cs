/*
 * Shows an about dialog whose pages are filled once, during construction, from static application
 * data, the running Windows version, a license text decompressed from a resource, the executable's
 * signing certificate, the current user's groups and enabled token privileges, and reflected
 * properties of the executable, its assembly and its process. The loaded-modules list is built
 * separately. A thread started in the constructor marshals that work onto the main window's
 * thread, and the Refresh List button reruns it. Icons collected for that list belong to its image
 * list and are disposed when the form closes. InitializeComponent must run before
 * InitializeStartupData, because the startup code writes into the controls it creates.
 */
#region Using directives
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Security;
using System.Text;
using System.Management;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Principal;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;

using DeviceRemover.Globals;
using DeviceRemover.Classes;
#endregion

namespace DeviceRemover.Forms
{
    #region Internal class DRAboutBoxForm    
    /// <summary>
    /// Sealed dialog form derived from DRBaseForm. The one-argument constructor gives it a main
    /// window, used as owner of error dialogs, as the target of the message log and as the thread
    /// that builds the module list.
    /// </summary>
    internal sealed class DRAboutBoxForm : DRBaseForm
    {                
        #region Member Variables

        /// <summary>
        /// Container for the designer-created components that are not controls. Both image lists
        /// are constructed with it, so disposing it releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DRTabControlClass tabControlAboutInformation;
        private DRTabPageClass tabPageAbout;
        private DRLabelClass labelLicenseInfo;
        private DRLabelClass labelLicense;
        private DRLabelClass labelDescriptionInfo;
        private DRLabelClass labelDescription;
        private DRLinkLabelClass linkLabelContactInfo;
        private DRLabelClass labelCopyRightInfo;
        private DRLabelClass labelProductInfo;
        private DRLabelClass labelVersionInfo;
        private DRLabelClass labelNameInfo;
        private DRLabelClass labelContact;
        private DRLabelClass labelCopyRight;
        private DRLabelClass labelProduct;
        private DRLabelClass labelVersion;
        private DRLabelClass labelName;
        private DRLabelClass labelDRProductNameAndVersion;
        private DRPictureBoxClass pictureBoxDRMainImage;
        private DRTabPageClass tabPageTokenPrivileges;
        private DRButtonClass buttonClose;
        private DRListViewExClass drListViewExClassEnabledTokenPrivileges;
        private System.Windows.Forms.ColumnHeader columnHeaderEnabledTokens;
        private System.Windows.Forms.ImageList imageListAboutImages;
        private DRLabelClass labelUserContext;
        private DRTextBoxClass textBoxUserContext;
        private DRTabPageClass tabPageLicenseAndCredits;
        private DRRichTextBoxExClass drRichTextBoxExClassLicenseAndCredits;
        private DRLabelClass drLabelClassRunningOnProduct;
        private DRLabelClass drLabelClassRunningOnPlatform;
        private DRLabelClass drLabelClassRunningOn;
        private DRPictureBoxClass uacShielddrPictureBoxClass;
        private DRTabPageClass tabPageUserGroups;
        private DRListViewExClass drListViewExClassUserGroups;
        private System.Windows.Forms.ColumnHeader columnHeaderGroupName;
        private System.Windows.Forms.ColumnHeader columnHeaderGroupSid;
        private DRButtonClass drButtonClassCopyUserGroups;
        private DRButtonClass drButtonClassCopyUserToken;
        private DRTabPageClass tabPageCertificateAndIntegrity;
        private DRGroupBoxClass drGroupBoxClassApplicationCertificate;
        private DRTextBoxClass drTextBoxClassCertificateData;
        private DRButtonClass drButtonClassDisplayCertificate;
        private System.Windows.Forms.ColumnHeader columnHeaderEnabledTokenDescription;
        private DRButtonClass drButtonClassCopyCertificateInfo;
        private DRButtonClass drButtonClassCopyLicenseAndCredits;
        private DRTabControlClass drTabControlClassApplicationInformation;
        private DRTabPageClass tabPageAboutDeviceRemover;
        private DRTabPageClass tabPageDeviceRemoverBinaries;
        private DRGroupBoxClass drGroupBoxClassDeviceRemoverLoadedModules;
        private DRButtonClass drButtonClassRefreshLoadedModulesList;
        private DRButtonClass drButtonClassCopyLoadedModulesList;
        private DRListViewExClass drListViewExClassDeviceRemoverLoadedModules;
        private System.Windows.Forms.ColumnHeader columnHeaderModuleName;
        private System.Windows.Forms.ColumnHeader columnHeaderModuleVersion;
        private System.Windows.Forms.ColumnHeader columnHeaderModulePath;
        private DRTabControlClass drTabControlClassDRBinaryInformation;
        private DRTabPageClass tabPageLoadedModules;
        private DRTabPageClass tabPageDRExeInformation;
        private DRListViewExClass drListViewExClassDeviceRemoverExecutableInfo;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderValue;
        private DRLabelClass drLabelClassSelectedValueType;
        private DRLabelClass drLabelClassSelectedValue;
        private DRTextBoxClass drTextBoxClassSelectedValueInfo;
        private DRTextBoxClass drTextBoxClassSelectedValueTypeInfo;
        private System.Windows.Forms.ImageList imageListDeviceRemoverLoadedModules;
        private DRButtonClass drButtonClassRefreshTokenPrivileges;
        private DRButtonClass drButtonClassDonateButton;

        #endregion

        #region Cleanup methods

        /// <summary>
        /// Free top-level control resources
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose (disposing true), not
            // from a finalizer, and only if the container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs on both paths so the base form and its child controls are always released.
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Main application window. Only the one-argument constructor sets it; with the
        /// parameterless constructor it stays null. The module list builder checks it for null
        /// before marshalling to its thread.
        /// </summary>
        private DRMainForm drMainForm;
        
        /// <summary>
        /// Initialize all visual components
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRAboutBoxForm));
            this.tabControlAboutInformation = new DRTabControlClass();
            this.tabPageAbout = new DRTabPageClass();
            this.drButtonClassDonateButton = new DRButtonClass();
            this.uacShielddrPictureBoxClass = new DRPictureBoxClass();
            this.drLabelClassRunningOnProduct = new DRLabelClass();
            this.drLabelClassRunningOnPlatform = new DRLabelClass();
            this.drLabelClassRunningOn = new DRLabelClass();
            this.labelLicenseInfo = new DRLabelClass();
            this.labelLicense = new DRLabelClass();
            this.labelDescriptionInfo = new DRLabelClass();
            this.labelDescription = new DRLabelClass();
            this.linkLabelContactInfo = new DRLinkLabelClass();
            this.labelCopyRightInfo = new DRLabelClass();
            this.labelProductInfo = new DRLabelClass();
            this.labelVersionInfo = new DRLabelClass();
            this.labelNameInfo = new DRLabelClass();
            this.labelContact = new DRLabelClass();
            this.labelCopyRight = new DRLabelClass();
            this.labelProduct = new DRLabelClass();
            this.labelVersion = new DRLabelClass();
            this.labelName = new DRLabelClass();
            this.labelDRProductNameAndVersion = new DRLabelClass();
            this.pictureBoxDRMainImage = new DRPictureBoxClass();
            this.tabPageLicenseAndCredits = new DRTabPageClass();
            this.drButtonClassCopyLicenseAndCredits = new DRButtonClass();
            this.drRichTextBoxExClassLicenseAndCredits = new DRRichTextBoxExClass();
            this.tabPageUserGroups = new DRTabPageClass();
            this.drButtonClassCopyUserGroups = new DRButtonClass();
            this.drListViewExClassUserGroups = new DRListViewExClass();
            this.columnHeaderGroupName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderGroupSid = new System.Windows.Forms.ColumnHeader();
            this.imageListAboutImages = new System.Windows.Forms.ImageList(this.components);
            this.tabPageTokenPrivileges = new DRTabPageClass();
            this.drButtonClassRefreshTokenPrivileges = new DRButtonClass();
            this.drButtonClassCopyUserToken = new DRButtonClass();
            this.drListViewExClassEnabledTokenPrivileges = new DRListViewExClass();
            this.columnHeaderEnabledTokens = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEnabledTokenDescription = new System.Windows.Forms.ColumnHeader();
            this.tabPageCertificateAndIntegrity = new DRTabPageClass();
            this.drGroupBoxClassApplicationCertificate = new DRGroupBoxClass();
            this.drButtonClassCopyCertificateInfo = new DRButtonClass();
            this.drButtonClassDisplayCertificate = new DRButtonClass();
            this.drTextBoxClassCertificateData = new DRTextBoxClass();
            this.buttonClose = new DRButtonClass();
            this.labelUserContext = new DRLabelClass();
            this.textBoxUserContext = new DRTextBoxClass();
            this.drTabControlClassApplicationInformation = new DRTabControlClass();
            this.tabPageAboutDeviceRemover = new DRTabPageClass();
            this.tabPageDeviceRemoverBinaries = new DRTabPageClass();
            this.drTabControlClassDRBinaryInformation = new DRTabControlClass();
            this.tabPageDRExeInformation = new DRTabPageClass();
            this.drTextBoxClassSelectedValueInfo = new DRTextBoxClass();
            this.drTextBoxClassSelectedValueTypeInfo = new DRTextBoxClass();
            this.drLabelClassSelectedValue = new DRLabelClass();
            this.drLabelClassSelectedValueType = new DRLabelClass();
            this.drListViewExClassDeviceRemoverExecutableInfo = new DRListViewExClass();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.tabPageLoadedModules = new DRTabPageClass();
            this.drGroupBoxClassDeviceRemoverLoadedModules = new DRGroupBoxClass();
            this.drListViewExClassDeviceRemoverLoadedModules = new DRListViewExClass();
            this.columnHeaderModuleName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModuleVersion = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModulePath = new System.Windows.Forms.ColumnHeader();
            this.imageListDeviceRemoverLoadedModules = new System.Windows.Forms.ImageList(this.components);
            this.drButtonClassRefreshLoadedModulesList = new DRButtonClass();
            this.drButtonClassCopyLoadedModulesList = new DRButtonClass();
            this.tabControlAboutInformation.SuspendLayout();
            this.tabPageAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uacShielddrPictureBoxClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDRMainImage)).BeginInit();
            this.tabPageLicenseAndCredits.SuspendLayout();
            this.tabPageUserGroups.SuspendLayout();
            this.tabPageTokenPrivileges.SuspendLayout();
            this.tabPageCertificateAndIntegrity.SuspendLayout();
            this.drGroupBoxClassApplicationCertificate.SuspendLayout();
            this.drTabControlClassApplicationInformation.SuspendLayout();
            this.tabPageAboutDeviceRemover.SuspendLayout();
            this.tabPageDeviceRemoverBinaries.SuspendLayout();
            this.drTabControlClassDRBinaryInformation.SuspendLayout();
            this.tabPageDRExeInformation.SuspendLayout();
            this.tabPageLoadedModules.SuspendLayout();
            this.drGroupBoxClassDeviceRemoverLoadedModules.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAboutInformation
            // 
            this.tabControlAboutInformation.Controls.Add(this.tabPageAbout);
            this.tabControlAboutInformation.Controls.Add(this.tabPageLicenseAndCredits);
            this.tabControlAboutInformation.Controls.Add(this.tabPageUserGroups);
            this.tabControlAboutInformation.Controls.Add(this.tabPageTokenPrivileges);
            this.tabControlAboutInformation.Controls.Add(this.tabPageCertificateAndIntegrity);
            this.tabControlAboutInformation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabControlAboutInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAboutInformation.HotTrack = true;
            this.tabControlAboutInformation.ImageList = this.imageListAboutImages;
            this.tabControlAboutInformation.Location = new System.Drawing.Point(3, 3);
            this.tabControlAboutInformation.Name = "tabControlAboutInformation";
            this.tabControlAboutInformation.SelectedIndex = 0;
            this.tabControlAboutInformation.ShowToolTips = true;
            this.tabControlAboutInformation.Size = new System.Drawing.Size(432, 333);
            this.tabControlAboutInformation.TabIndex = 0;
            this.tabControlAboutInformation.TagEx = null;
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.Controls.Add(this.drButtonClassDonateButton);
            this.tabPageAbout.Controls.Add(this.uacShielddrPictureBoxClass);
            this.tabPageAbout.Controls.Add(this.drLabelClassRunningOnProduct);
            this.tabPageAbout.Controls.Add(this.drLabelClassRunningOnPlatform);
            this.tabPageAbout.Controls.Add(this.drLabelClassRunningOn);
            this.tabPageAbout.Controls.Add(this.labelLicenseInfo);
            this.tabPageAbout.Controls.Add(this.labelLicense);
            this.tabPageAbout.Controls.Add(this.labelDescriptionInfo);
            this.tabPageAbout.Controls.Add(this.labelDescription);
            this.tabPageAbout.Controls.Add(this.linkLabelContactInfo);
            this.tabPageAbout.Controls.Add(this.labelCopyRightInfo);
            this.tabPageAbout.Controls.Add(this.labelProductInfo);
            this.tabPageAbout.Controls.Add(this.labelVersionInfo);
            this.tabPageAbout.Controls.Add(this.labelNameInfo);
            this.tabPageAbout.Controls.Add(this.labelContact);
            this.tabPageAbout.Controls.Add(this.labelCopyRight);
            this.tabPageAbout.Controls.Add(this.labelProduct);
            this.tabPageAbout.Controls.Add(this.labelVersion);
            this.tabPageAbout.Controls.Add(this.labelName);
            this.tabPageAbout.Controls.Add(this.labelDRProductNameAndVersion);
            this.tabPageAbout.Controls.Add(this.pictureBoxDRMainImage);
            this.tabPageAbout.ImageIndex = 1;
            this.tabPageAbout.Location = new System.Drawing.Point(4, 23);
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAbout.Size = new System.Drawing.Size(424, 306);
            this.tabPageAbout.TabIndex = 0;
            this.tabPageAbout.TagEx = null;
            this.tabPageAbout.Text = "About";
            this.tabPageAbout.UseVisualStyleBackColor = true;
            // 
            // drButtonClassDonateButton
            // 
            this.drButtonClassDonateButton.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassDonateButton.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassDonateButton.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassDonateButton.Image = global::DeviceRemover.Properties.Resources.DRDonate;
            this.drButtonClassDonateButton.Location = new System.Drawing.Point(319, 273);
            this.drButtonClassDonateButton.Name = "drButtonClassDonateButton";
            this.drButtonClassDonateButton.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassDonateButton.TabIndex = 38;
            this.drButtonClassDonateButton.TagEx = null;
            this.drButtonClassDonateButton.UseVisualStyleBackColor = true;
            this.drButtonClassDonateButton.Click += new System.EventHandler(this.drButtonClassDonateButton_Click);
            // 
            // uacShielddrPictureBoxClass
            // 
            this.uacShielddrPictureBoxClass.Location = new System.Drawing.Point(366, 6);
            this.uacShielddrPictureBoxClass.Name = "uacShielddrPictureBoxClass";
            this.uacShielddrPictureBoxClass.Size = new System.Drawing.Size(50, 50);
            this.uacShielddrPictureBoxClass.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.uacShielddrPictureBoxClass.TabIndex = 37;
            this.uacShielddrPictureBoxClass.TabStop = false;
            this.uacShielddrPictureBoxClass.TagEx = null;
            // 
            // drLabelClassRunningOnProduct
            // 
            this.drLabelClassRunningOnProduct.AutoSize = true;
            this.drLabelClassRunningOnProduct.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassRunningOnProduct.ForeColor = System.Drawing.Color.Green;
            this.drLabelClassRunningOnProduct.Location = new System.Drawing.Point(80, 125);
            this.drLabelClassRunningOnProduct.Name = "drLabelClassRunningOnProduct";
            this.drLabelClassRunningOnProduct.Size = new System.Drawing.Size(11, 14);
            this.drLabelClassRunningOnProduct.TabIndex = 36;
            this.drLabelClassRunningOnProduct.TagEx = null;
            this.drLabelClassRunningOnProduct.Text = "-";
            // 
            // drLabelClassRunningOnPlatform
            // 
            this.drLabelClassRunningOnPlatform.AutoSize = true;
            this.drLabelClassRunningOnPlatform.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassRunningOnPlatform.ForeColor = System.Drawing.Color.Green;
            this.drLabelClassRunningOnPlatform.Location = new System.Drawing.Point(80, 102);
            this.drLabelClassRunningOnPlatform.Name = "drLabelClassRunningOnPlatform";
            this.drLabelClassRunningOnPlatform.Size = new System.Drawing.Size(11, 14);
            this.drLabelClassRunningOnPlatform.TabIndex = 35;
            this.drLabelClassRunningOnPlatform.TagEx = null;
            this.drLabelClassRunningOnPlatform.Text = "-";
            // 
            // drLabelClassRunningOn
            // 
            this.drLabelClassRunningOn.AutoSize = true;
            this.drLabelClassRunningOn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassRunningOn.Location = new System.Drawing.Point(5, 102);
            this.drLabelClassRunningOn.Name = "drLabelClassRunningOn";
            this.drLabelClassRunningOn.Size = new System.Drawing.Size(73, 15);
            this.drLabelClassRunningOn.TabIndex = 34;
            this.drLabelClassRunningOn.TagEx = null;
            this.drLabelClassRunningOn.Text = "Running on:";
            // 
            // labelLicenseInfo
            // 
            this.labelLicenseInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseInfo.ForeColor = System.Drawing.Color.Green;
            this.labelLicenseInfo.Location = new System.Drawing.Point(63, 253);
            this.labelLicenseInfo.Name = "labelLicenseInfo";
            this.labelLicenseInfo.Size = new System.Drawing.Size(353, 47);
            this.labelLicenseInfo.TabIndex = 33;
            this.labelLicenseInfo.TagEx = null;
            this.labelLicenseInfo.Text = "PURE FREEWARE (commercial and non-commercial usage)! If you like the application," +
    " feel free to donate:";
            // 
            // labelLicense
            // 
            this.labelLicense.AutoSize = true;
            this.labelLicense.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicense.Location = new System.Drawing.Point(3, 253);
            this.labelLicense.Name = "labelLicense";
            this.labelLicense.Size = new System.Drawing.Size(55, 15);
            this.labelLicense.TabIndex = 32;
            this.labelLicense.TagEx = null;
            this.labelLicense.Text = "License:";
            // 
            // labelDescriptionInfo
            // 
            this.labelDescriptionInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescriptionInfo.Location = new System.Drawing.Point(87, 209);
            this.labelDescriptionInfo.Name = "labelDescriptionInfo";
            this.labelDescriptionInfo.Size = new System.Drawing.Size(329, 41);
            this.labelDescriptionInfo.TabIndex = 31;
            this.labelDescriptionInfo.TagEx = null;
            this.labelDescriptionInfo.Text = "-";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescription.Location = new System.Drawing.Point(6, 209);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(75, 15);
            this.labelDescription.TabIndex = 30;
            this.labelDescription.TagEx = null;
            this.labelDescription.Text = "Description:";
            // 
            // linkLabelContactInfo
            // 
            this.linkLabelContactInfo.AutoSize = true;
            this.linkLabelContactInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelContactInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelContactInfo.Location = new System.Drawing.Point(69, 178);
            this.linkLabelContactInfo.Name = "linkLabelContactInfo";
            this.linkLabelContactInfo.Size = new System.Drawing.Size(223, 14);
            this.linkLabelContactInfo.TabIndex = 1;
            this.linkLabelContactInfo.TabStop = true;
            this.linkLabelContactInfo.Tag = "John Sample <john.sample@mail.example>";
            this.linkLabelContactInfo.TagEx = null;
            this.linkLabelContactInfo.Text = "John Sample <john.sample@mail.example>";
            this.linkLabelContactInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelContactInfo_LinkClicked);
            // 
            // labelCopyRightInfo
            // 
            this.labelCopyRightInfo.AutoSize = true;
            this.labelCopyRightInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyRightInfo.ForeColor = System.Drawing.Color.Green;
            this.labelCopyRightInfo.Location = new System.Drawing.Point(80, 149);
            this.labelCopyRightInfo.Name = "labelCopyRightInfo";
            this.labelCopyRightInfo.Size = new System.Drawing.Size(11, 14);
            this.labelCopyRightInfo.TabIndex = 28;
            this.labelCopyRightInfo.TagEx = null;
            this.labelCopyRightInfo.Text = "-";
            // 
            // labelProductInfo
            // 
            this.labelProductInfo.AutoSize = true;
            this.labelProductInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProductInfo.ForeColor = System.Drawing.Color.Green;
            this.labelProductInfo.Location = new System.Drawing.Point(181, 76);
            this.labelProductInfo.Name = "labelProductInfo";
            this.labelProductInfo.Size = new System.Drawing.Size(11, 14);
            this.labelProductInfo.TabIndex = 27;
            this.labelProductInfo.TagEx = null;
            this.labelProductInfo.Text = "-";
            // 
            // labelVersionInfo
            // 
            this.labelVersionInfo.AutoSize = true;
            this.labelVersionInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersionInfo.ForeColor = System.Drawing.Color.Green;
            this.labelVersionInfo.Location = new System.Drawing.Point(181, 49);
            this.labelVersionInfo.Name = "labelVersionInfo";
            this.labelVersionInfo.Size = new System.Drawing.Size(11, 14);
            this.labelVersionInfo.TabIndex = 26;
            this.labelVersionInfo.TagEx = null;
            this.labelVersionInfo.Text = "-";
            // 
            // labelNameInfo
            // 
            this.labelNameInfo.AutoSize = true;
            this.labelNameInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNameInfo.ForeColor = System.Drawing.Color.Green;
            this.labelNameInfo.Location = new System.Drawing.Point(181, 20);
            this.labelNameInfo.Name = "labelNameInfo";
            this.labelNameInfo.Size = new System.Drawing.Size(11, 14);
            this.labelNameInfo.TabIndex = 25;
            this.labelNameInfo.TagEx = null;
            this.labelNameInfo.Text = "-";
            // 
            // labelContact
            // 
            this.labelContact.AutoSize = true;
            this.labelContact.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelContact.Location = new System.Drawing.Point(5, 178);
            this.labelContact.Name = "labelContact";
            this.labelContact.Size = new System.Drawing.Size(54, 15);
            this.labelContact.TabIndex = 24;
            this.labelContact.TagEx = null;
            this.labelContact.Text = "Contact:";
            // 
            // labelCopyRight
            // 
            this.labelCopyRight.AutoSize = true;
            this.labelCopyRight.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyRight.Location = new System.Drawing.Point(5, 149);
            this.labelCopyRight.Name = "labelCopyRight";
            this.labelCopyRight.Size = new System.Drawing.Size(64, 15);
            this.labelCopyRight.TabIndex = 23;
            this.labelCopyRight.TagEx = null;
            this.labelCopyRight.Text = "Copyright:";
            // 
            // labelProduct
            // 
            this.labelProduct.AutoSize = true;
            this.labelProduct.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProduct.Location = new System.Drawing.Point(106, 76);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(55, 15);
            this.labelProduct.TabIndex = 22;
            this.labelProduct.TagEx = null;
            this.labelProduct.Text = "Product:";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(106, 48);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(53, 15);
            this.labelVersion.TabIndex = 21;
            this.labelVersion.TagEx = null;
            this.labelVersion.Text = "Version:";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelName.Location = new System.Drawing.Point(106, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(43, 15);
            this.labelName.TabIndex = 20;
            this.labelName.TagEx = null;
            this.labelName.Text = "Name:";
            // 
            // labelDRProductNameAndVersion
            // 
            this.labelDRProductNameAndVersion.AutoSize = true;
            this.labelDRProductNameAndVersion.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDRProductNameAndVersion.Location = new System.Drawing.Point(117, -23);
            this.labelDRProductNameAndVersion.Name = "labelDRProductNameAndVersion";
            this.labelDRProductNameAndVersion.Size = new System.Drawing.Size(13, 18);
            this.labelDRProductNameAndVersion.TabIndex = 19;
            this.labelDRProductNameAndVersion.TagEx = null;
            this.labelDRProductNameAndVersion.Text = "-";
            // 
            // pictureBoxDRMainImage
            // 
            this.pictureBoxDRMainImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDRMainImage.Image = global::DeviceRemover.Properties.Resources.DRMainBitmap;
            this.pictureBoxDRMainImage.Location = new System.Drawing.Point(6, 6);
            this.pictureBoxDRMainImage.Name = "pictureBoxDRMainImage";
            this.pictureBoxDRMainImage.Size = new System.Drawing.Size(85, 85);
            this.pictureBoxDRMainImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDRMainImage.TabIndex = 18;
            this.pictureBoxDRMainImage.TabStop = false;
            this.pictureBoxDRMainImage.TagEx = null;
            // 
            // tabPageLicenseAndCredits
            // 
            this.tabPageLicenseAndCredits.Controls.Add(this.drButtonClassCopyLicenseAndCredits);
            this.tabPageLicenseAndCredits.Controls.Add(this.drRichTextBoxExClassLicenseAndCredits);
            this.tabPageLicenseAndCredits.ImageIndex = 0;
            this.tabPageLicenseAndCredits.Location = new System.Drawing.Point(4, 23);
            this.tabPageLicenseAndCredits.Name = "tabPageLicenseAndCredits";
            this.tabPageLicenseAndCredits.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLicenseAndCredits.Size = new System.Drawing.Size(424, 306);
            this.tabPageLicenseAndCredits.TabIndex = 2;
            this.tabPageLicenseAndCredits.TagEx = null;
            this.tabPageLicenseAndCredits.Text = "License and Credits";
            this.tabPageLicenseAndCredits.UseVisualStyleBackColor = true;
            // 
            // drButtonClassCopyLicenseAndCredits
            // 
            this.drButtonClassCopyLicenseAndCredits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassCopyLicenseAndCredits.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCopyLicenseAndCredits.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCopyLicenseAndCredits.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCopyLicenseAndCredits.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.drButtonClassCopyLicenseAndCredits.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCopyLicenseAndCredits.Location = new System.Drawing.Point(4, 272);
            this.drButtonClassCopyLicenseAndCredits.Name = "drButtonClassCopyLicenseAndCredits";
            this.drButtonClassCopyLicenseAndCredits.Size = new System.Drawing.Size(89, 23);
            this.drButtonClassCopyLicenseAndCredits.TabIndex = 4;
            this.drButtonClassCopyLicenseAndCredits.TagEx = null;
            this.drButtonClassCopyLicenseAndCredits.Text = "Copy";
            this.drButtonClassCopyLicenseAndCredits.UseVisualStyleBackColor = true;
            this.drButtonClassCopyLicenseAndCredits.Click += new System.EventHandler(this.drButtonClassCopyLicenseAndCredits_Click);
            // 
            // drRichTextBoxExClassLicenseAndCredits
            // 
            this.drRichTextBoxExClassLicenseAndCredits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drRichTextBoxExClassLicenseAndCredits.BackColor = System.Drawing.Color.White;
            this.drRichTextBoxExClassLicenseAndCredits.HideClearTextMenuItem = true;
            this.drRichTextBoxExClassLicenseAndCredits.LoadedFileName = null;
            this.drRichTextBoxExClassLicenseAndCredits.Location = new System.Drawing.Point(3, 3);
            this.drRichTextBoxExClassLicenseAndCredits.Name = "drRichTextBoxExClassLicenseAndCredits";
            this.drRichTextBoxExClassLicenseAndCredits.ReadOnly = true;
            this.drRichTextBoxExClassLicenseAndCredits.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.drRichTextBoxExClassLicenseAndCredits.Size = new System.Drawing.Size(418, 263);
            this.drRichTextBoxExClassLicenseAndCredits.TabIndex = 0;
            this.drRichTextBoxExClassLicenseAndCredits.TagEx = null;
            this.drRichTextBoxExClassLicenseAndCredits.Text = "";
            // 
            // tabPageUserGroups
            // 
            this.tabPageUserGroups.Controls.Add(this.drButtonClassCopyUserGroups);
            this.tabPageUserGroups.Controls.Add(this.drListViewExClassUserGroups);
            this.tabPageUserGroups.ImageIndex = 3;
            this.tabPageUserGroups.Location = new System.Drawing.Point(4, 23);
            this.tabPageUserGroups.Name = "tabPageUserGroups";
            this.tabPageUserGroups.Size = new System.Drawing.Size(424, 306);
            this.tabPageUserGroups.TabIndex = 3;
            this.tabPageUserGroups.TagEx = null;
            this.tabPageUserGroups.Text = "User Group Memberships";
            this.tabPageUserGroups.UseVisualStyleBackColor = true;
            // 
            // drButtonClassCopyUserGroups
            // 
            this.drButtonClassCopyUserGroups.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCopyUserGroups.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCopyUserGroups.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCopyUserGroups.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.drButtonClassCopyUserGroups.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCopyUserGroups.Location = new System.Drawing.Point(4, 271);
            this.drButtonClassCopyUserGroups.Name = "drButtonClassCopyUserGroups";
            this.drButtonClassCopyUserGroups.Size = new System.Drawing.Size(89, 23);
            this.drButtonClassCopyUserGroups.TabIndex = 1;
            this.drButtonClassCopyUserGroups.TagEx = null;
            this.drButtonClassCopyUserGroups.Text = "Copy";
            this.drButtonClassCopyUserGroups.UseVisualStyleBackColor = true;
            this.drButtonClassCopyUserGroups.Click += new System.EventHandler(this.drButtonClassCopyUserGroups_Click);
            // 
            // drListViewExClassUserGroups
            // 
            this.drListViewExClassUserGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drListViewExClassUserGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderGroupName,
            this.columnHeaderGroupSid});
            this.drListViewExClassUserGroups.DontEraseBackground = false;
            this.drListViewExClassUserGroups.DropDownMenuShowAllowed = false;
            this.drListViewExClassUserGroups.FullRowSelect = true;
            this.drListViewExClassUserGroups.HideSelection = false;
            this.drListViewExClassUserGroups.LargeImageList = this.imageListAboutImages;
            this.drListViewExClassUserGroups.ListViewDescription = null;
            this.drListViewExClassUserGroups.Location = new System.Drawing.Point(0, 0);
            this.drListViewExClassUserGroups.MouseFromMenuClicked = false;
            this.drListViewExClassUserGroups.MultiSelect = false;
            this.drListViewExClassUserGroups.Name = "drListViewExClassUserGroups";
            this.drListViewExClassUserGroups.Size = new System.Drawing.Size(424, 263);
            this.drListViewExClassUserGroups.SmallImageList = this.imageListAboutImages;
            this.drListViewExClassUserGroups.TabIndex = 0;
            this.drListViewExClassUserGroups.TagEx = null;
            this.drListViewExClassUserGroups.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassUserGroups.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderGroupName
            // 
            this.columnHeaderGroupName.Text = "Group Name";
            this.columnHeaderGroupName.Width = 200;
            // 
            // columnHeaderGroupSid
            // 
            this.columnHeaderGroupSid.Text = "Group SID";
            this.columnHeaderGroupSid.Width = 220;
            // 
            // imageListAboutImages
            // 
            this.imageListAboutImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAboutImages.ImageStream")));
            this.imageListAboutImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAboutImages.Images.SetKeyName(0, "DRInfo.ico");
            this.imageListAboutImages.Images.SetKeyName(1, "DRHelp.ico");
            this.imageListAboutImages.Images.SetKeyName(2, "DRSecurity.ico");
            this.imageListAboutImages.Images.SetKeyName(3, "DRUsers.ico");
            this.imageListAboutImages.Images.SetKeyName(4, "DRCertificate.bmp");
            this.imageListAboutImages.Images.SetKeyName(5, "DRMainIcon.ico");
            this.imageListAboutImages.Images.SetKeyName(6, "DRProcessesAndHandles.ico");
            // 
            // tabPageTokenPrivileges
            // 
            this.tabPageTokenPrivileges.Controls.Add(this.drButtonClassRefreshTokenPrivileges);
            this.tabPageTokenPrivileges.Controls.Add(this.drButtonClassCopyUserToken);
            this.tabPageTokenPrivileges.Controls.Add(this.drListViewExClassEnabledTokenPrivileges);
            this.tabPageTokenPrivileges.ImageIndex = 2;
            this.tabPageTokenPrivileges.Location = new System.Drawing.Point(4, 23);
            this.tabPageTokenPrivileges.Name = "tabPageTokenPrivileges";
            this.tabPageTokenPrivileges.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTokenPrivileges.Size = new System.Drawing.Size(424, 306);
            this.tabPageTokenPrivileges.TabIndex = 1;
            this.tabPageTokenPrivileges.TagEx = null;
            this.tabPageTokenPrivileges.Text = "Enabled Token Privileges";
            this.tabPageTokenPrivileges.UseVisualStyleBackColor = true;
            // 
            // drButtonClassRefreshTokenPrivileges
            // 
            this.drButtonClassRefreshTokenPrivileges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassRefreshTokenPrivileges.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassRefreshTokenPrivileges.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassRefreshTokenPrivileges.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassRefreshTokenPrivileges.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassRefreshTokenPrivileges.Image = global::DeviceRemover.Properties.Resources.DRRefreshList;
            this.drButtonClassRefreshTokenPrivileges.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassRefreshTokenPrivileges.Location = new System.Drawing.Point(286, 271);
            this.drButtonClassRefreshTokenPrivileges.Name = "drButtonClassRefreshTokenPrivileges";
            this.drButtonClassRefreshTokenPrivileges.Size = new System.Drawing.Size(132, 23);
            this.drButtonClassRefreshTokenPrivileges.TabIndex = 3;
            this.drButtonClassRefreshTokenPrivileges.TagEx = null;
            this.drButtonClassRefreshTokenPrivileges.Text = "&Refresh";
            this.drButtonClassRefreshTokenPrivileges.UseVisualStyleBackColor = true;
            this.drButtonClassRefreshTokenPrivileges.Click += new System.EventHandler(this.drButtonClassRefreshTokenPrivileges_Click);
            // 
            // drButtonClassCopyUserToken
            // 
            this.drButtonClassCopyUserToken.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCopyUserToken.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCopyUserToken.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCopyUserToken.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.drButtonClassCopyUserToken.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCopyUserToken.Location = new System.Drawing.Point(4, 271);
            this.drButtonClassCopyUserToken.Name = "drButtonClassCopyUserToken";
            this.drButtonClassCopyUserToken.Size = new System.Drawing.Size(89, 23);
            this.drButtonClassCopyUserToken.TabIndex = 2;
            this.drButtonClassCopyUserToken.TagEx = null;
            this.drButtonClassCopyUserToken.Text = "Copy";
            this.drButtonClassCopyUserToken.UseVisualStyleBackColor = true;
            this.drButtonClassCopyUserToken.Click += new System.EventHandler(this.drButtonClassCopyUserToken_Click);
            // 
            // drListViewExClassEnabledTokenPrivileges
            // 
            this.drListViewExClassEnabledTokenPrivileges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderEnabledTokens,
            this.columnHeaderEnabledTokenDescription});
            this.drListViewExClassEnabledTokenPrivileges.Dock = System.Windows.Forms.DockStyle.Top;
            this.drListViewExClassEnabledTokenPrivileges.DontEraseBackground = false;
            this.drListViewExClassEnabledTokenPrivileges.DropDownMenuShowAllowed = false;
            this.drListViewExClassEnabledTokenPrivileges.FullRowSelect = true;
            this.drListViewExClassEnabledTokenPrivileges.HideSelection = false;
            this.drListViewExClassEnabledTokenPrivileges.ListViewDescription = null;
            this.drListViewExClassEnabledTokenPrivileges.Location = new System.Drawing.Point(3, 3);
            this.drListViewExClassEnabledTokenPrivileges.MouseFromMenuClicked = false;
            this.drListViewExClassEnabledTokenPrivileges.MultiSelect = false;
            this.drListViewExClassEnabledTokenPrivileges.Name = "drListViewExClassEnabledTokenPrivileges";
            this.drListViewExClassEnabledTokenPrivileges.ShowItemToolTips = true;
            this.drListViewExClassEnabledTokenPrivileges.Size = new System.Drawing.Size(418, 262);
            this.drListViewExClassEnabledTokenPrivileges.SmallImageList = this.imageListAboutImages;
            this.drListViewExClassEnabledTokenPrivileges.TabIndex = 0;
            this.drListViewExClassEnabledTokenPrivileges.TagEx = null;
            this.drListViewExClassEnabledTokenPrivileges.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassEnabledTokenPrivileges.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderEnabledTokens
            // 
            this.columnHeaderEnabledTokens.Text = "Enabled Token Privilege";
            this.columnHeaderEnabledTokens.Width = 200;
            // 
            // columnHeaderEnabledTokenDescription
            // 
            this.columnHeaderEnabledTokenDescription.Text = "Description";
            this.columnHeaderEnabledTokenDescription.Width = 214;
            // 
            // tabPageCertificateAndIntegrity
            // 
            this.tabPageCertificateAndIntegrity.Controls.Add(this.drGroupBoxClassApplicationCertificate);
            this.tabPageCertificateAndIntegrity.ImageIndex = 4;
            this.tabPageCertificateAndIntegrity.Location = new System.Drawing.Point(4, 23);
            this.tabPageCertificateAndIntegrity.Name = "tabPageCertificateAndIntegrity";
            this.tabPageCertificateAndIntegrity.Size = new System.Drawing.Size(424, 306);
            this.tabPageCertificateAndIntegrity.TabIndex = 4;
            this.tabPageCertificateAndIntegrity.TagEx = null;
            this.tabPageCertificateAndIntegrity.Text = "Certificate and Integrity";
            this.tabPageCertificateAndIntegrity.UseVisualStyleBackColor = true;
            // 
            // drGroupBoxClassApplicationCertificate
            // 
            this.drGroupBoxClassApplicationCertificate.Controls.Add(this.drButtonClassCopyCertificateInfo);
            this.drGroupBoxClassApplicationCertificate.Controls.Add(this.drButtonClassDisplayCertificate);
            this.drGroupBoxClassApplicationCertificate.Controls.Add(this.drTextBoxClassCertificateData);
            this.drGroupBoxClassApplicationCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassApplicationCertificate.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassApplicationCertificate.Name = "drGroupBoxClassApplicationCertificate";
            this.drGroupBoxClassApplicationCertificate.Size = new System.Drawing.Size(424, 306);
            this.drGroupBoxClassApplicationCertificate.TabIndex = 0;
            this.drGroupBoxClassApplicationCertificate.TabStop = false;
            this.drGroupBoxClassApplicationCertificate.TagEx = null;
            this.drGroupBoxClassApplicationCertificate.Text = "Application Certificate:";
            // 
            // drButtonClassCopyCertificateInfo
            // 
            this.drButtonClassCopyCertificateInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassCopyCertificateInfo.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCopyCertificateInfo.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCopyCertificateInfo.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCopyCertificateInfo.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.drButtonClassCopyCertificateInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCopyCertificateInfo.Location = new System.Drawing.Point(329, 277);
            this.drButtonClassCopyCertificateInfo.Name = "drButtonClassCopyCertificateInfo";
            this.drButtonClassCopyCertificateInfo.Size = new System.Drawing.Size(89, 23);
            this.drButtonClassCopyCertificateInfo.TabIndex = 3;
            this.drButtonClassCopyCertificateInfo.TagEx = null;
            this.drButtonClassCopyCertificateInfo.Text = "Copy";
            this.drButtonClassCopyCertificateInfo.UseVisualStyleBackColor = true;
            this.drButtonClassCopyCertificateInfo.Click += new System.EventHandler(this.drButtonClassCopyCertificateInfo_Click);
            // 
            // drButtonClassDisplayCertificate
            // 
            this.drButtonClassDisplayCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassDisplayCertificate.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassDisplayCertificate.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassDisplayCertificate.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassDisplayCertificate.Image = global::DeviceRemover.Properties.Resources.DRCertificate;
            this.drButtonClassDisplayCertificate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassDisplayCertificate.Location = new System.Drawing.Point(3, 277);
            this.drButtonClassDisplayCertificate.Name = "drButtonClassDisplayCertificate";
            this.drButtonClassDisplayCertificate.Size = new System.Drawing.Size(173, 23);
            this.drButtonClassDisplayCertificate.TabIndex = 1;
            this.drButtonClassDisplayCertificate.TagEx = null;
            this.drButtonClassDisplayCertificate.Text = "Display Certificate";
            this.drButtonClassDisplayCertificate.UseVisualStyleBackColor = true;
            this.drButtonClassDisplayCertificate.Click += new System.EventHandler(this.drButtonClassDisplayCertificate_Click);
            // 
            // drTextBoxClassCertificateData
            // 
            this.drTextBoxClassCertificateData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassCertificateData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.drTextBoxClassCertificateData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drTextBoxClassCertificateData.EmptyTextMessage = null;
            this.drTextBoxClassCertificateData.Location = new System.Drawing.Point(3, 16);
            this.drTextBoxClassCertificateData.Multiline = true;
            this.drTextBoxClassCertificateData.Name = "drTextBoxClassCertificateData";
            this.drTextBoxClassCertificateData.ReadOnly = true;
            this.drTextBoxClassCertificateData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.drTextBoxClassCertificateData.Size = new System.Drawing.Size(418, 255);
            this.drTextBoxClassCertificateData.TabIndex = 0;
            this.drTextBoxClassCertificateData.TagEx = null;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.ButtonExecutesPrivilegedOperation = false;
            this.buttonClose.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonClose.ButtonrivilegedCommandTypeStrings = null;
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(378, 384);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(82, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.TagEx = null;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelUserContext
            // 
            this.labelUserContext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelUserContext.AutoSize = true;
            this.labelUserContext.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUserContext.Location = new System.Drawing.Point(13, 388);
            this.labelUserContext.Name = "labelUserContext";
            this.labelUserContext.Size = new System.Drawing.Size(82, 14);
            this.labelUserContext.TabIndex = 18;
            this.labelUserContext.TagEx = null;
            this.labelUserContext.Text = "User Context:";
            // 
            // textBoxUserContext
            // 
            this.textBoxUserContext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUserContext.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxUserContext.EmptyTextMessage = null;
            this.textBoxUserContext.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUserContext.ForeColor = System.Drawing.Color.Green;
            this.textBoxUserContext.Location = new System.Drawing.Point(99, 389);
            this.textBoxUserContext.Name = "textBoxUserContext";
            this.textBoxUserContext.ReadOnly = true;
            this.textBoxUserContext.Size = new System.Drawing.Size(264, 13);
            this.textBoxUserContext.TabIndex = 19;
            this.textBoxUserContext.TagEx = null;
            // 
            // drTabControlClassApplicationInformation
            // 
            this.drTabControlClassApplicationInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTabControlClassApplicationInformation.Controls.Add(this.tabPageAboutDeviceRemover);
            this.drTabControlClassApplicationInformation.Controls.Add(this.tabPageDeviceRemoverBinaries);
            this.drTabControlClassApplicationInformation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassApplicationInformation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drTabControlClassApplicationInformation.HotTrack = true;
            this.drTabControlClassApplicationInformation.ImageList = this.imageListAboutImages;
            this.drTabControlClassApplicationInformation.Location = new System.Drawing.Point(16, 12);
            this.drTabControlClassApplicationInformation.Name = "drTabControlClassApplicationInformation";
            this.drTabControlClassApplicationInformation.SelectedIndex = 0;
            this.drTabControlClassApplicationInformation.ShowToolTips = true;
            this.drTabControlClassApplicationInformation.Size = new System.Drawing.Size(446, 366);
            this.drTabControlClassApplicationInformation.TabIndex = 20;
            this.drTabControlClassApplicationInformation.TagEx = null;
            // 
            // tabPageAboutDeviceRemover
            // 
            this.tabPageAboutDeviceRemover.Controls.Add(this.tabControlAboutInformation);
            this.tabPageAboutDeviceRemover.ImageKey = "DRMainIcon.ico";
            this.tabPageAboutDeviceRemover.Location = new System.Drawing.Point(4, 23);
            this.tabPageAboutDeviceRemover.Name = "tabPageAboutDeviceRemover";
            this.tabPageAboutDeviceRemover.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAboutDeviceRemover.Size = new System.Drawing.Size(438, 339);
            this.tabPageAboutDeviceRemover.TabIndex = 0;
            this.tabPageAboutDeviceRemover.TagEx = null;
            this.tabPageAboutDeviceRemover.Text = "About Device Remover";
            this.tabPageAboutDeviceRemover.UseVisualStyleBackColor = true;
            // 
            // tabPageDeviceRemoverBinaries
            // 
            this.tabPageDeviceRemoverBinaries.Controls.Add(this.drTabControlClassDRBinaryInformation);
            this.tabPageDeviceRemoverBinaries.ImageKey = "DRProcessesAndHandles.ico";
            this.tabPageDeviceRemoverBinaries.Location = new System.Drawing.Point(4, 23);
            this.tabPageDeviceRemoverBinaries.Name = "tabPageDeviceRemoverBinaries";
            this.tabPageDeviceRemoverBinaries.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDeviceRemoverBinaries.Size = new System.Drawing.Size(438, 339);
            this.tabPageDeviceRemoverBinaries.TabIndex = 1;
            this.tabPageDeviceRemoverBinaries.TagEx = null;
            this.tabPageDeviceRemoverBinaries.Text = "Device Remover Binaries";
            this.tabPageDeviceRemoverBinaries.UseVisualStyleBackColor = true;
            // 
            // drTabControlClassDRBinaryInformation
            // 
            this.drTabControlClassDRBinaryInformation.Controls.Add(this.tabPageDRExeInformation);
            this.drTabControlClassDRBinaryInformation.Controls.Add(this.tabPageLoadedModules);
            this.drTabControlClassDRBinaryInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassDRBinaryInformation.HotTrack = true;
            this.drTabControlClassDRBinaryInformation.Location = new System.Drawing.Point(3, 3);
            this.drTabControlClassDRBinaryInformation.Name = "drTabControlClassDRBinaryInformation";
            this.drTabControlClassDRBinaryInformation.SelectedIndex = 0;
            this.drTabControlClassDRBinaryInformation.ShowToolTips = true;
            this.drTabControlClassDRBinaryInformation.Size = new System.Drawing.Size(432, 333);
            this.drTabControlClassDRBinaryInformation.TabIndex = 1;
            this.drTabControlClassDRBinaryInformation.TagEx = null;
            // 
            // tabPageDRExeInformation
            // 
            this.tabPageDRExeInformation.Controls.Add(this.drTextBoxClassSelectedValueInfo);
            this.tabPageDRExeInformation.Controls.Add(this.drTextBoxClassSelectedValueTypeInfo);
            this.tabPageDRExeInformation.Controls.Add(this.drLabelClassSelectedValue);
            this.tabPageDRExeInformation.Controls.Add(this.drLabelClassSelectedValueType);
            this.tabPageDRExeInformation.Controls.Add(this.drListViewExClassDeviceRemoverExecutableInfo);
            this.tabPageDRExeInformation.Location = new System.Drawing.Point(4, 23);
            this.tabPageDRExeInformation.Name = "tabPageDRExeInformation";
            this.tabPageDRExeInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDRExeInformation.Size = new System.Drawing.Size(424, 306);
            this.tabPageDRExeInformation.TabIndex = 1;
            this.tabPageDRExeInformation.TagEx = null;
            this.tabPageDRExeInformation.Text = "Device Remover Executable";
            this.tabPageDRExeInformation.UseVisualStyleBackColor = true;
            // 
            // drTextBoxClassSelectedValueInfo
            // 
            this.drTextBoxClassSelectedValueInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.drTextBoxClassSelectedValueInfo.EmptyTextMessage = null;
            this.drTextBoxClassSelectedValueInfo.Location = new System.Drawing.Point(99, 279);
            this.drTextBoxClassSelectedValueInfo.Name = "drTextBoxClassSelectedValueInfo";
            this.drTextBoxClassSelectedValueInfo.ReadOnly = true;
            this.drTextBoxClassSelectedValueInfo.Size = new System.Drawing.Size(317, 13);
            this.drTextBoxClassSelectedValueInfo.TabIndex = 5;
            this.drTextBoxClassSelectedValueInfo.TagEx = null;
            // 
            // drTextBoxClassSelectedValueTypeInfo
            // 
            this.drTextBoxClassSelectedValueTypeInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.drTextBoxClassSelectedValueTypeInfo.EmptyTextMessage = null;
            this.drTextBoxClassSelectedValueTypeInfo.Location = new System.Drawing.Point(129, 257);
            this.drTextBoxClassSelectedValueTypeInfo.Name = "drTextBoxClassSelectedValueTypeInfo";
            this.drTextBoxClassSelectedValueTypeInfo.ReadOnly = true;
            this.drTextBoxClassSelectedValueTypeInfo.Size = new System.Drawing.Size(287, 13);
            this.drTextBoxClassSelectedValueTypeInfo.TabIndex = 4;
            this.drTextBoxClassSelectedValueTypeInfo.TagEx = null;
            // 
            // drLabelClassSelectedValue
            // 
            this.drLabelClassSelectedValue.AutoSize = true;
            this.drLabelClassSelectedValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassSelectedValue.Location = new System.Drawing.Point(3, 279);
            this.drLabelClassSelectedValue.Name = "drLabelClassSelectedValue";
            this.drLabelClassSelectedValue.Size = new System.Drawing.Size(91, 14);
            this.drLabelClassSelectedValue.TabIndex = 3;
            this.drLabelClassSelectedValue.TagEx = null;
            this.drLabelClassSelectedValue.Text = "Selected Value:";
            // 
            // drLabelClassSelectedValueType
            // 
            this.drLabelClassSelectedValueType.AutoSize = true;
            this.drLabelClassSelectedValueType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassSelectedValueType.Location = new System.Drawing.Point(3, 256);
            this.drLabelClassSelectedValueType.Name = "drLabelClassSelectedValueType";
            this.drLabelClassSelectedValueType.Size = new System.Drawing.Size(120, 14);
            this.drLabelClassSelectedValueType.TabIndex = 2;
            this.drLabelClassSelectedValueType.TagEx = null;
            this.drLabelClassSelectedValueType.Text = "Selected Value Type:";
            // 
            // drListViewExClassDeviceRemoverExecutableInfo
            // 
            this.drListViewExClassDeviceRemoverExecutableInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drListViewExClassDeviceRemoverExecutableInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderValue});
            this.drListViewExClassDeviceRemoverExecutableInfo.DontEraseBackground = false;
            this.drListViewExClassDeviceRemoverExecutableInfo.DropDownMenuShowAllowed = false;
            this.drListViewExClassDeviceRemoverExecutableInfo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.drListViewExClassDeviceRemoverExecutableInfo.FullRowSelect = true;
            this.drListViewExClassDeviceRemoverExecutableInfo.HideSelection = false;
            this.drListViewExClassDeviceRemoverExecutableInfo.ListViewDescription = null;
            this.drListViewExClassDeviceRemoverExecutableInfo.Location = new System.Drawing.Point(3, 3);
            this.drListViewExClassDeviceRemoverExecutableInfo.MouseFromMenuClicked = false;
            this.drListViewExClassDeviceRemoverExecutableInfo.MultiSelect = false;
            this.drListViewExClassDeviceRemoverExecutableInfo.Name = "drListViewExClassDeviceRemoverExecutableInfo";
            this.drListViewExClassDeviceRemoverExecutableInfo.ShowItemToolTips = true;
            this.drListViewExClassDeviceRemoverExecutableInfo.Size = new System.Drawing.Size(418, 243);
            this.drListViewExClassDeviceRemoverExecutableInfo.TabIndex = 0;
            this.drListViewExClassDeviceRemoverExecutableInfo.TagEx = null;
            this.drListViewExClassDeviceRemoverExecutableInfo.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassDeviceRemoverExecutableInfo.View = System.Windows.Forms.View.Details;
            this.drListViewExClassDeviceRemoverExecutableInfo.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassDeviceRemoverExecutableInfo_SelectedIndexChanged);
            this.drListViewExClassDeviceRemoverExecutableInfo.DoubleClick += new System.EventHandler(this.drListViewExClassDeviceRemoverExecutableInfo_DoubleClick);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 128;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            this.columnHeaderValue.Width = 286;
            // 
            // tabPageLoadedModules
            // 
            this.tabPageLoadedModules.Controls.Add(this.drGroupBoxClassDeviceRemoverLoadedModules);
            this.tabPageLoadedModules.Controls.Add(this.drButtonClassRefreshLoadedModulesList);
            this.tabPageLoadedModules.Controls.Add(this.drButtonClassCopyLoadedModulesList);
            this.tabPageLoadedModules.Location = new System.Drawing.Point(4, 23);
            this.tabPageLoadedModules.Name = "tabPageLoadedModules";
            this.tabPageLoadedModules.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLoadedModules.Size = new System.Drawing.Size(424, 306);
            this.tabPageLoadedModules.TabIndex = 0;
            this.tabPageLoadedModules.TagEx = null;
            this.tabPageLoadedModules.Text = "Loaded Modules";
            this.tabPageLoadedModules.UseVisualStyleBackColor = true;
            // 
            // drGroupBoxClassDeviceRemoverLoadedModules
            // 
            this.drGroupBoxClassDeviceRemoverLoadedModules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drGroupBoxClassDeviceRemoverLoadedModules.Controls.Add(this.drListViewExClassDeviceRemoverLoadedModules);
            this.drGroupBoxClassDeviceRemoverLoadedModules.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassDeviceRemoverLoadedModules.Name = "drGroupBoxClassDeviceRemoverLoadedModules";
            this.drGroupBoxClassDeviceRemoverLoadedModules.Size = new System.Drawing.Size(424, 278);
            this.drGroupBoxClassDeviceRemoverLoadedModules.TabIndex = 0;
            this.drGroupBoxClassDeviceRemoverLoadedModules.TabStop = false;
            this.drGroupBoxClassDeviceRemoverLoadedModules.TagEx = null;
            this.drGroupBoxClassDeviceRemoverLoadedModules.Text = "Device Remover loaded Modules:";
            // 
            // drListViewExClassDeviceRemoverLoadedModules
            // 
            this.drListViewExClassDeviceRemoverLoadedModules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderModuleName,
            this.columnHeaderModuleVersion,
            this.columnHeaderModulePath});
            this.drListViewExClassDeviceRemoverLoadedModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassDeviceRemoverLoadedModules.DontEraseBackground = false;
            this.drListViewExClassDeviceRemoverLoadedModules.DropDownMenuShowAllowed = false;
            this.drListViewExClassDeviceRemoverLoadedModules.FullRowSelect = true;
            this.drListViewExClassDeviceRemoverLoadedModules.HideSelection = false;
            this.drListViewExClassDeviceRemoverLoadedModules.ListViewDescription = null;
            this.drListViewExClassDeviceRemoverLoadedModules.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassDeviceRemoverLoadedModules.MouseFromMenuClicked = false;
            this.drListViewExClassDeviceRemoverLoadedModules.MultiSelect = false;
            this.drListViewExClassDeviceRemoverLoadedModules.Name = "drListViewExClassDeviceRemoverLoadedModules";
            this.drListViewExClassDeviceRemoverLoadedModules.ShowItemToolTips = true;
            this.drListViewExClassDeviceRemoverLoadedModules.Size = new System.Drawing.Size(418, 259);
            this.drListViewExClassDeviceRemoverLoadedModules.SmallImageList = this.imageListDeviceRemoverLoadedModules;
            this.drListViewExClassDeviceRemoverLoadedModules.TabIndex = 0;
            this.drListViewExClassDeviceRemoverLoadedModules.TagEx = null;
            this.drListViewExClassDeviceRemoverLoadedModules.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassDeviceRemoverLoadedModules.View = System.Windows.Forms.View.Details;
            this.drListViewExClassDeviceRemoverLoadedModules.DoubleClick += new System.EventHandler(this.drListViewExClassDeviceRemoverLoadedModules_DoubleClick);
            // 
            // columnHeaderModuleName
            // 
            this.columnHeaderModuleName.Text = "Module Name";
            this.columnHeaderModuleName.Width = 128;
            // 
            // columnHeaderModuleVersion
            // 
            this.columnHeaderModuleVersion.Text = "Module Version";
            this.columnHeaderModuleVersion.Width = 137;
            // 
            // columnHeaderModulePath
            // 
            this.columnHeaderModulePath.Text = "Module Path";
            this.columnHeaderModulePath.Width = 149;
            // 
            // imageListDeviceRemoverLoadedModules
            // 
            this.imageListDeviceRemoverLoadedModules.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListDeviceRemoverLoadedModules.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDeviceRemoverLoadedModules.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // drButtonClassRefreshLoadedModulesList
            // 
            this.drButtonClassRefreshLoadedModulesList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassRefreshLoadedModulesList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassRefreshLoadedModulesList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassRefreshLoadedModulesList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassRefreshLoadedModulesList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drButtonClassRefreshLoadedModulesList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassRefreshLoadedModulesList.Location = new System.Drawing.Point(308, 286);
            this.drButtonClassRefreshLoadedModulesList.Name = "drButtonClassRefreshLoadedModulesList";
            this.drButtonClassRefreshLoadedModulesList.Size = new System.Drawing.Size(110, 23);
            this.drButtonClassRefreshLoadedModulesList.TabIndex = 0;
            this.drButtonClassRefreshLoadedModulesList.TagEx = null;
            this.drButtonClassRefreshLoadedModulesList.Text = "&Refresh List";
            this.drButtonClassRefreshLoadedModulesList.UseVisualStyleBackColor = true;
            this.drButtonClassRefreshLoadedModulesList.Click += new System.EventHandler(this.drButtonClassRefreshLoadedModulesList_Click);
            // 
            // drButtonClassCopyLoadedModulesList
            // 
            this.drButtonClassCopyLoadedModulesList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassCopyLoadedModulesList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCopyLoadedModulesList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCopyLoadedModulesList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCopyLoadedModulesList.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.drButtonClassCopyLoadedModulesList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCopyLoadedModulesList.Location = new System.Drawing.Point(6, 286);
            this.drButtonClassCopyLoadedModulesList.Name = "drButtonClassCopyLoadedModulesList";
            this.drButtonClassCopyLoadedModulesList.Size = new System.Drawing.Size(89, 23);
            this.drButtonClassCopyLoadedModulesList.TabIndex = 0;
            this.drButtonClassCopyLoadedModulesList.TagEx = null;
            this.drButtonClassCopyLoadedModulesList.Text = "&Copy";
            this.drButtonClassCopyLoadedModulesList.UseVisualStyleBackColor = true;
            this.drButtonClassCopyLoadedModulesList.Click += new System.EventHandler(this.drButtonClassCopyLoadedModulesList_Click);
            // 
            // DRAboutBoxForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(474, 419);
            this.Controls.Add(this.drTabControlClassApplicationInformation);
            this.Controls.Add(this.textBoxUserContext);
            this.Controls.Add(this.labelUserContext);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRAboutBoxForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "-";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRAboutBoxForm_FormClosing);
            this.tabControlAboutInformation.ResumeLayout(false);
            this.tabPageAbout.ResumeLayout(false);
            this.tabPageAbout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uacShielddrPictureBoxClass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDRMainImage)).EndInit();
            this.tabPageLicenseAndCredits.ResumeLayout(false);
            this.tabPageUserGroups.ResumeLayout(false);
            this.tabPageTokenPrivileges.ResumeLayout(false);
            this.tabPageCertificateAndIntegrity.ResumeLayout(false);
            this.drGroupBoxClassApplicationCertificate.ResumeLayout(false);
            this.drGroupBoxClassApplicationCertificate.PerformLayout();
            this.drTabControlClassApplicationInformation.ResumeLayout(false);
            this.tabPageAboutDeviceRemover.ResumeLayout(false);
            this.tabPageDeviceRemoverBinaries.ResumeLayout(false);
            this.drTabControlClassDRBinaryInformation.ResumeLayout(false);
            this.tabPageDRExeInformation.ResumeLayout(false);
            this.tabPageDRExeInformation.PerformLayout();
            this.tabPageLoadedModules.ResumeLayout(false);
            this.drGroupBoxClassDeviceRemoverLoadedModules.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialize a new instance of DRAboutBoxForm...
        /// </summary>
        public DRAboutBoxForm(DRMainForm drmainForm)
        {
            // Stored before startup data is loaded, because that step reports errors to this
            // window and starts the thread that invokes onto it.
            this.drMainForm = drmainForm;
            #region Main Initialization
            InitializeComponent();
            // Fills every page. It is skipped by the parameterless constructor, which leaves all
            // the placeholder "-" texts in place.
            InitializeStartupData();
            #endregion           
        }

        #endregion

        #region Class Properties

        /// <summary>
        /// Returns / sets the selected tab of the tabControlAboutInformation...
        /// </summary>
        public int SelectedTabIndex
        {
            // Indexes refer to the inner about tab control, not to the outer
            // application-information tab control. When the certificate page is removed, the last
            // index no longer exists.
            get
            {
                return this.tabControlAboutInformation.SelectedIndex;
            }
            set
            {
                this.tabControlAboutInformation.SelectedIndex = value;
            }
        }

        #endregion

        /// <summary>
        /// Loads all static page content in a fixed order. The certificate, privileges/groups,
        /// module thread and executable sections each have their own try block, so a failure in one
        /// does not stop the ones after it.
        /// </summary>
        private void InitializeStartupData()
        {
            this.Text = "About " + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " ...";
            this.labelDRProductNameAndVersion.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;
            // The name label and the product label are both taken from AssemblyProduct.
            this.labelNameInfo.Text = DRStaticData.DeviceRemoverInformation.AssemblyProduct;
            this.labelVersionInfo.Text = DRStaticData.DeviceRemoverInformation.AssemblyVersionString;
            this.labelProductInfo.Text = DRStaticData.DeviceRemoverInformation.AssemblyProduct;
            this.labelCopyRightInfo.Text = DRStaticData.DeviceRemoverInformation.AssemblyCopyright;
            this.labelDescriptionInfo.Text = DRStaticData.DeviceRemoverInformation.AssemblyDescription;
            this.drLabelClassRunningOnPlatform.Text = Environment.OSVersion.VersionString;
            // Combines two values, for example product string "P" and platform length "L" produce
            // "P (L)".
            this.drLabelClassRunningOnProduct.Text = DRStaticMethods.WindowsInformation.GetProductAndVersionString() + " (" + DRStaticMethods.WindowsInformation.GetPlatformLengthString() + ")";
            // The resource is gzip data decoded with the system default code page. Every '#'
            // character is stripped from the result before it is shown.
            this.drRichTextBoxExClassLicenseAndCredits.Text = DRStaticMethods.DeviceRemoverOperations.GetDecompressedResourceString(Properties.Resources.DeviceRemoverLicense_txt_gz, System.Text.Encoding.Default).Replace("#", string.Empty);
            
            #region Certificate Organization

            try
            {
                // CreateFromSignedFile reads the Authenticode signer certificate of the executable
                // and throws CryptographicException when the file carries no signature. An
                // unsigned build therefore ends up in the catch below.
                X509Certificate deviceRemoverCertificate = X509Certificate.CreateFromSignedFile(DRStaticData.DeviceRemoverProcess.ExecutableFullPath);
                if (deviceRemoverCertificate != null)
                {
                    StringBuilder builder = new StringBuilder();
                    {
                        builder.AppendLine("Certificate Hash: " + deviceRemoverCertificate.GetCertHashString());
                        builder.AppendLine("Certificate Date: " + deviceRemoverCertificate.GetEffectiveDateString());
                        builder.AppendLine("Certificate Expires: " + deviceRemoverCertificate.GetExpirationDateString());
                        builder.AppendLine("Certificate Format: " + deviceRemoverCertificate.GetFormat());
                        builder.AppendLine("Certificate Hash Code: " + deviceRemoverCertificate.GetHashCode().ToString());
                        builder.AppendLine("Certificate Key Algorithm: " + deviceRemoverCertificate.GetKeyAlgorithm());
                        builder.AppendLine("Certificate Key Algorithm Parameters: " + deviceRemoverCertificate.GetKeyAlgorithmParametersString());
                        builder.AppendLine("Certificate Issued to: " + deviceRemoverCertificate.Subject);
                        builder.AppendLine("Certificate Public Key: " + deviceRemoverCertificate.GetPublicKeyString());
                        builder.AppendLine("Certificate Serial Number: " + deviceRemoverCertificate.GetSerialNumberString());
                        builder.AppendLine("Certificate Issuer: " + deviceRemoverCertificate.Issuer);
                        // These two hash strings come from static application data and are not
                        // computed here from the certificate.
                        builder.AppendLine("Application Executable MD5 Signature: " + DRStaticData.DeviceRemoverInformation.AssemblyMD5HashString);
                        builder.AppendLine("Application Executable SHA1 Signature: " + DRStaticData.DeviceRemoverInformation.AssemblySHA1HashString);
                        builder.AppendLine("Certificate Raw Data String: " + deviceRemoverCertificate.GetRawCertDataString());
                        // The full multi-line report is written to the read-only text box that the
                        // Copy button later puts on the clipboard.
                        this.drTextBoxClassCertificateData.Text = builder.ToString();
                    }
                }
                else
                {
                    // Without a certificate the page is taken out of the inner tab control instead
                    // of being shown empty.
                    this.tabControlAboutInformation.TabPages.Remove(this.tabPageCertificateAndIntegrity);
                }
            }
            catch (Exception ex)
            {
                // The exception text is written to the text box, but the page holding it is
                // removed on the next line, so it is not visible in the dialog.
                this.drTextBoxClassCertificateData.Text = ex.ToString();
                this.tabControlAboutInformation.TabPages.Remove(this.tabPageCertificateAndIntegrity);
            }
     
            #endregion

            #region Special shield icon

            // On systems before Vista the shield picture box keeps no image.
            if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper == true)
            {
                // Scaled to 50x50, the same size as the picture box, which also stretches its
                // image.
                this.uacShielddrPictureBoxClass.Image = Properties.Resources.DRShield.GetThumbnailImage(50, 50, null, IntPtr.Zero);
            }

            #endregion

            #region Privileges / Groups / ListView Data
            // Privileges, the user-context text and the groups share one try block. An exception
            // from the privileges refresh skips the user name and the groups as well.
            try
            {
                RefreshTokenPrivilegesList();
                this.textBoxUserContext.Text = DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentity.Name;
                // A group whose SID cannot be translated to an account name is shown as its SID.
                foreach (IdentityReference group in DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentity.Groups)
                {
                    // The display text is the translated account name, the second column holds the
                    // raw SID string, and image index 3 is DRUsers.ico in the about image list.
                    ListViewItem groupItem = this.drListViewExClassUserGroups.Items.Add(DRStaticMethods.SecurityOperations.TranslateSidToAccountName(group.Value), 3);
                    groupItem.SubItems.Add(group.Value);
                    // Lets pending window messages run between rows while the list is filled
                    // inside the constructor.
                    Application.DoEvents();
                }
            }
            catch (NotImplementedException)
            {
                // Mono's WindowsIdentity has no Groups: the groups list stays empty.
            }
            catch(Exception ex)
            {
                // Errors other than NotImplementedException are reported with the main window as
                // owner, and construction of the dialog continues.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
            #endregion
            
            #region Device Remover loaded Modules Refresher

            try
            {
                // The module list is filled from a separate thread (through the main window's thread)
                // so the constructor does not wait for it. If the thread cannot be started, the
                // failure is ignored and the list stays empty until Refresh List is pressed.
                Thread deviceRemoverLoadedModulesThread = new Thread(new ThreadStart(BuildDeviceRemoverLoadedModulesListThreadProc));
                // The thread keeps the default IsBackground of false, so it can hold the process
                // open until it finishes.
                deviceRemoverLoadedModulesThread.Name = "threadModulesListRefresherThread";
                deviceRemoverLoadedModulesThread.Start();
            }
            catch
            {

            }

            #endregion

            #region Device Remover executable Initialization

            // Each AddRange appends the name/value rows produced from one object. An exception
            // stops the remaining sections silently, but the rows already added stay in the list.
            try
            {
                Assembly exeAssembly = Assembly.GetExecutingAssembly();
                /* Fileversion stuff. */
                this.drListViewExClassDeviceRemoverExecutableInfo.Items.AddRange(DRStaticMethods.ListViewOperations.Create2ColumnPropertyNameValueLVIRangeFromObject(FileVersionInfo.GetVersionInfo(DRStaticData.DeviceRemoverProcess.ExecutableFullPath), true, string.Empty));
                /* FileInfo stuff. */
                this.drListViewExClassDeviceRemoverExecutableInfo.Items.AddRange(DRStaticMethods.ListViewOperations.Create2ColumnPropertyNameValueLVIRangeFromObject(new FileInfo(DRStaticData.DeviceRemoverProcess.ExecutableFullPath), true, string.Empty));
                /* Assembly stuff. */
                this.drListViewExClassDeviceRemoverExecutableInfo.Items.AddRange(DRStaticMethods.ListViewOperations.Create2ColumnPropertyNameValueLVIRangeFromObject(exeAssembly, true, string.Empty));
                // The entry point method, the evidence, the assembly name with its culture and
                // version compatibility, and the manifest module each add their own block of rows.
                this.drListViewExClassDeviceRemoverExecutableInfo.Items.AddRange(DRStaticMethods.ListViewOperations.Create2ColumnPropertyNameValueLVIRangeFromObject(exeAssembly.EntryPoint, true, string.Empty));
                this.drListViewExClassDeviceRemoverExecutableInfo.Items.AddRange(DRStaticMethods.ListViewOperations.Create2ColumnPropertyNameValueLVIRangeFromObject(exeAssembly.Evidence, true, string.Empty));
                this.drListViewExClassDeviceRemoverExecutableInfo.Items.AddRange(DRStaticMethods.ListViewOperations.Create2ColumnPropertyNameValueLVIRangeFromObject(exeAssembly.GetName(), true, string.Empty));
                this.drListViewExClassDeviceRemoverExecutableInfo.Items.AddRange(DRStaticMethods.ListViewOperations.Create2ColumnPropertyNameValueLVIRangeFromObject(exeAssembly.GetName().CultureInfo, true, string.Empty));
                this.drListViewExClassDeviceRemoverExecutableInfo.Items.AddRange(DRStaticMethods.ListViewOperations.Create2ColumnPropertyNameValueLVIRangeFromObject(exeAssembly.GetName().VersionCompatibility, true, string.Empty));
                this.drListViewExClassDeviceRemoverExecutableInfo.Items.AddRange(DRStaticMethods.ListViewOperations.Create2ColumnPropertyNameValueLVIRangeFromObject(exeAssembly.ManifestModule, true, string.Empty));
                /* Process stuff. */
                this.drListViewExClassDeviceRemoverExecutableInfo.Items.AddRange(DRStaticMethods.ListViewOperations.Create2ColumnPropertyNameValueLVIRangeFromObject(Process.GetCurrentProcess(), true, string.Empty));
            }
            catch
            {

            }

            #endregion
        }

        /// <summary>
        /// Adds one row with the name as item text and the value as its second column, the same
        /// two-column layout as the rows added in bulk.
        /// </summary>
        private void AddDRBinaryInfoToLVList(string InfoName, string InfoValue)
        {
            this.drListViewExClassDeviceRemoverExecutableInfo.Items.Add(InfoName).SubItems.Add(InfoValue);
        }

        /// <summary>
        /// Initialize a new instance of DRAboutBoxForm...
        /// </summary>
        public DRAboutBoxForm()
        {
            #region Main Initialization
            // Builds only the controls. The main window stays null and no page data is loaded.
            InitializeComponent();            
            #endregion            
        }

        #region Disposal

        /// <summary>
        /// Releases the bitmaps that the module list builder added to its image list. It is called
        /// from the FormClosing handler.
        /// </summary>
        private void DisposeInternal()
        {
            DRStaticMethods.GraphicsOperations.DisposeImageListImages(this.imageListDeviceRemoverLoadedModules);
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Reads the mail address from the link label's Tag, not its Text. It logs to the main
        /// window before and after starting the mail client through a "mailto:" address.
        /// </summary>
        private void linkLabelContactInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string email = this.linkLabelContactInfo.Tag as string;
                this.drMainForm.WriteMessageLog("Opening Email Client for \"" + email + "\"...");
                // Process.Start can return null for a shell launch, and a using statement on null
                // is allowed. When a Process is returned, the using only releases that object and
                // does not stop the mail client.
                using (Process.Start("mailto:" + email))
                {
                    this.drMainForm.WriteMessageLog("Opening Email Client for \"" + email + "\" ... success.");
                }                
            }
            catch (Exception ex)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel and it is also the form's Accept and Cancel
            // button, so Enter and Escape close the dialog as well.
            Close();
        }

        private void drButtonClassCopyUserToken_Click(object sender, EventArgs e)
        {
            // Copies the column headers together with every row of the privileges list.
            DRStaticMethods.ListViewOperations.CopyListViewHeadersAndContentToClipboard(this.drListViewExClassEnabledTokenPrivileges);
        }

        private void drButtonClassCopyUserGroups_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ListViewOperations.CopyListViewHeadersAndContentToClipboard(this.drListViewExClassUserGroups);
        }

        /// <summary>
        /// The helper reports failure through its return value and the exception it stores in
        /// resultException. Rethrowing that exception sends every failure to the one error dialog
        /// below.
        /// </summary>
        private void drButtonClassDisplayCertificate_Click(object sender, EventArgs e)
        {
            try
            {
                Exception resultException = null;
                // The dialog's own window handle is passed as the owner of the certificate window.
                if (!DRStaticMethods.FileSystemOperations.ShowBinaryImageCertificateDialogFromFile(DRStaticData.DeviceRemoverProcess.ExecutableFullPath, this.Handle, ref resultException))
                {
                    throw resultException;
                }
            }
            catch(Exception ex)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void drButtonClassCopyCertificateInfo_Click(object sender, EventArgs e)
        {
            // Copies exactly what the certificate text box shows.
            DRStaticMethods.ControlOperations.SetClipboardText(this.drTextBoxClassCertificateData.Text, TextDataFormat.Text);
        }

        private void drButtonClassCopyLicenseAndCredits_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ControlOperations.SetClipboardText(this.drRichTextBoxExClassLicenseAndCredits.Text, TextDataFormat.Text);
        }

        private void drButtonClassCopyLoadedModulesList_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ListViewOperations.CopyListViewHeadersAndContentToClipboard(this.drListViewExClassDeviceRemoverLoadedModules);
        }

        /// <summary>
        /// Called on the user interface thread, where the main window reports no InvokeRequired, so
        /// the list is rebuilt directly.
        /// </summary>
        private void drButtonClassRefreshLoadedModulesList_Click(object sender, EventArgs e)
        {
            BuildDeviceRemoverLoadedModulesListThreadProc();
        }

        /// <summary>
        /// Rebuilds the module list from the current process's loaded modules. Only modules whose
        /// file exists on disk get a row with an icon, the file version and the path.
        /// </summary>
        private void BuildDeviceRemoverLoadedModulesListThreadProc()
        {
            // From the thread started in the constructor the list is filled on the main window's thread, which made
            // this window (it has no handle of its own yet): text layout under Mono's libgdiplus is not thread safe.
            if ((this.drMainForm != null) && this.drMainForm.InvokeRequired)
            {
                // Invoke is synchronous. The worker thread waits here until the main window's
                // thread has built the list, and the return stops the worker from building it a
                // second time.
                this.drMainForm.Invoke(new MethodInvoker(BuildDeviceRemoverLoadedModulesListThreadProc));
                return;
            }

            try
            {
                #region Load modules list...
                // Repainting is suspended until the EndUpdate in the outer finally. That finally
                // also re-enables the button that is disabled two lines below, even if the build
                // throws.
                this.drListViewExClassDeviceRemoverLoadedModules.BeginUpdate();
                this.drListViewExClassDeviceRemoverLoadedModules.Items.Clear();
                // Clears the image list as well, so its keys again match only the rows added in
                // this pass.
                this.imageListDeviceRemoverLoadedModules.Images.Clear();
                this.drButtonClassRefreshLoadedModulesList.Enabled = false;
                // The Process object is disposed after the pass. Its module collection is released
                // separately in the inner finally.
                using (Process currentProcess = Process.GetCurrentProcess())
                {
                    ProcessModuleCollection processModules = currentProcess.Modules;
                    {
                        try
                        {
                            foreach (ProcessModule loadedModule in processModules)
                            {
                                /* First check if file exists at all on file system. Certain dlls might have no direct disk backup and can only
                                 * be accessed in memory (e.g. mdmerge.dll)
                                 */
                                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(loadedModule.FileName) == true)
                                {
                                    // The cleaned path becomes the key of this module's image in
                                    // the image list.
                                    string moduleFileName = DRStaticMethods.FileSystemOperations.FixFilePathFromIlegalStrings(loadedModule.FileName);
                                    // SystemIcons.Application is passed as the fallback value.
                                    // When the result is still null, the Windows logo bitmap is
                                    // stored in its place.
                                    Icon executablesIconFromFile = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(moduleFileName, SystemIcons.Application);
                                    /* Normally there won't be any icon for this purpose. */
                                    if (executablesIconFromFile == null)
                                    {
                                        this.imageListDeviceRemoverLoadedModules.Images.Add(moduleFileName, SystemIcons.WinLogo.ToBitmap());
                                    }
                                    else
                                    {
                                        // The icon is converted to a bitmap and then disposed. The
                                        // bitmap stays owned by the image list until
                                        // DisposeInternal releases it.
                                        Bitmap iconAsBitmap = executablesIconFromFile.ToBitmap();
                                        executablesIconFromFile.Dispose();
                                        this.imageListDeviceRemoverLoadedModules.Images.Add(moduleFileName, iconAsBitmap);
                                    }

                                    // Adds the row with the module name as its text and the
                                    // module's file name as the image key to look up.
                                    ListViewItem moduleItem = this.drListViewExClassDeviceRemoverLoadedModules.Items.Add(loadedModule.ModuleName, loadedModule.FileName);
                                    // The double-click handler builds its message box from this
                                    // FileVersionInfo.
                                    moduleItem.Tag = loadedModule.FileVersionInfo;
                                    moduleItem.SubItems.Add(loadedModule.FileVersionInfo.FileVersion);
                                    moduleItem.SubItems.Add(loadedModule.FileName);
                                }
                                // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                                // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                                if (Application.MessageLoop) Application.DoEvents();
                            }
                        }
                        catch
                        {

                        }
                        finally
                        {
                            // Releases the module objects even when enumeration throws. The empty
                            // catch above keeps any rows already added and hides the error.
                            DRStaticMethods.ProcessOperations.DisposeProcessModulesCollection(processModules);
                        }
                    }
                }
                #endregion
            }
            finally
            {
                this.drButtonClassRefreshLoadedModulesList.Enabled = true;
                this.drListViewExClassDeviceRemoverLoadedModules.EndUpdate();
            }
        }

        private void drListViewExClassDeviceRemoverLoadedModules_DoubleClick(object sender, EventArgs e)
        {
            // Shows a message box built from the Tag of the double-clicked row, which is the
            // module's FileVersionInfo.
            DRStaticMethods.ListViewOperations.ListViewItemDblClickMessageBoxFromTag(this.drListViewExClassDeviceRemoverLoadedModules, this);
        }

        private void drListViewExClassDeviceRemoverExecutableInfo_DoubleClick(object sender, EventArgs e)
        {
            // Shows a message box built from the double-clicked row itself rather than from a Tag.
            DRStaticMethods.ListViewOperations.ListViewItemDblClickMessageBox(this.drListViewExClassDeviceRemoverExecutableInfo, this);
        }

        /// <summary>
        /// Mirrors the selected row into the two text boxes below the list: the second column goes
        /// to the value box and the item text goes to the type box.
        /// </summary>
        private void drListViewExClassDeviceRemoverExecutableInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // When the selection becomes empty, both boxes keep the text of the last selected
                // row.
                if (drListViewExClassDeviceRemoverExecutableInfo.SelectedItems.Count != 0)
                {
                    ListViewItem selectedItem = drListViewExClassDeviceRemoverExecutableInfo.SelectedItems[0];
                    // A row without a second column makes SubItems[1] throw
                    // ArgumentOutOfRangeException, which the catch below handles by clearing both
                    // boxes.
                    drTextBoxClassSelectedValueInfo.Text = selectedItem.SubItems[1].Text;
                    drTextBoxClassSelectedValueTypeInfo.Text = selectedItem.Text;
                }

            }
            catch
            {
                drTextBoxClassSelectedValueInfo.Text = string.Empty;
                drTextBoxClassSelectedValueTypeInfo.Text = string.Empty;
            }
        }

        private void DRAboutBoxForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether by button, Escape, Enter or the donate link, so the
            // module icons are released each time.
            this.DisposeInternal();
        }
        #endregion

        private void drButtonClassRefreshTokenPrivileges_Click(object sender, EventArgs e)
        {
            RefreshTokenPrivilegesList();
        }

        /// <summary>
        /// Clears the privileges list and fills it again with one row per enabled privilege of the
        /// application's process token. It has no catch, so exceptions reach the caller: the
        /// constructor path catches them, while the Refresh button does not.
        /// </summary>
        private void RefreshTokenPrivilegesList()
        {
            try
            {
                this.drListViewExClassEnabledTokenPrivileges.BeginUpdate();
                this.drListViewExClassEnabledTokenPrivileges.Items.Clear();
                foreach (KeyValuePair<string, string> privilege in DRStaticMethods.SecurityOperations.GetEnabledTokenPrivileges(DRStaticData.DeviceRemoverProcess.ProcessHandle))
                {
                    // The privilege name is the row text, image index 2 is DRSecurity.ico, and the
                    // second column holds the description returned as the pair's value.
                    ListViewItem groupItem = this.drListViewExClassEnabledTokenPrivileges.Items.Add(privilege.Key, 2);
                    groupItem.SubItems.Add(privilege.Value);
                    Application.DoEvents();
                }
            }
            finally
            {
                // Pairs with the BeginUpdate above, so painting resumes even when enumeration
                // throws.
                this.drListViewExClassEnabledTokenPrivileges.EndUpdate();
            }
        }

        private void drButtonClassDonateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws on failure, so the Close below runs only after the link was opened.
                // Otherwise the error dialog is shown and the form stays open.
                DRStaticMethods.ShellProcessOperations.OpenInternetLink_NonElevatedIfPossible_ThrowsException(Properties.Resources.DRDonateLink);
                Close();
            }
            catch(Exception ex)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }
    }

    #endregion
}
