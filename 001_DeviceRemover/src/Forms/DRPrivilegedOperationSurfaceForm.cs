/*
 * Shows a full-screen, borderless, topmost black backdrop behind the privileged-operation warning.
 * The parameterized constructor stores the owner form, the command kind and the extra strings,
 * builds the controls, and then fills a diagnostics label and a certificate row.
 * ShowPrivilegedOperationDialog captures the screen and dims it as the background. It shows itself
 * owned by the main form and runs DRPrivilegedOperationWarningForm with the same stored data. The
 * warning form's DialogResult becomes this form's result before both close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DeviceRemover.Classes;

using DeviceRemover.Globals;

using DeviceRemover.Properties;

namespace DeviceRemover.Forms
{
    internal sealed class DRPrivilegedOperationSurfaceForm : DRBaseForm
    {
        #region Variables
        System.ComponentModel.IContainer components;
        DeviceRemover.Classes.DRPictureBoxClass drPictureBoxClassUpperLeft;
        DeviceRemover.Classes.DRPictureBoxClass drPictureBoxClassLowerRight;
        DeviceRemover.Classes.DRPictureBoxClass drPictureBoxClassUpperRight;
        DeviceRemover.Classes.DRPictureBoxClass drPictureBoxClassLowerLeft;
        DeviceRemover.Classes.DRLabelClass drLabelClassVersionInformation;
        DeviceRemover.Classes.DRPictureBoxClass drPictureBoxClassCertificateImage;
        DeviceRemover.Classes.DRLabelClass drLabelClassAutheticodeSignature;
        #endregion

        #region Varibles - General
        /// <summary>
        /// Only the parameterized constructor assigns these three fields; the parameterless one
        /// leaves them null or default.
        /// </summary>
        DRMainForm drMainForm;
        DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType PrivilegedCommandKind;
        string[] AdditionalInformationString;
        #endregion

        #region Disposal
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// The locations here are design-time values; InitializeStartupData later moves the version
        /// label, certificate image and signature label relative to the form size. The four shield
        /// images stay anchored to their corners.
        /// </summary>
        private void InitializeComponent()
        {
            this.drPictureBoxClassUpperLeft = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drPictureBoxClassLowerRight = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drPictureBoxClassUpperRight = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drPictureBoxClassLowerLeft = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drLabelClassVersionInformation = new DeviceRemover.Classes.DRLabelClass();
            this.drPictureBoxClassCertificateImage = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drLabelClassAutheticodeSignature = new DeviceRemover.Classes.DRLabelClass();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassUpperLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassLowerRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassUpperRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassLowerLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassCertificateImage)).BeginInit();
            this.SuspendLayout();
            // 
            // drPictureBoxClassUpperLeft
            // 
            this.drPictureBoxClassUpperLeft.BackColor = System.Drawing.Color.Transparent;
            this.drPictureBoxClassUpperLeft.Image = global::DeviceRemover.Properties.Resources.DRShield;
            this.drPictureBoxClassUpperLeft.InitialImage = global::DeviceRemover.Properties.Resources.DRShield;
            this.drPictureBoxClassUpperLeft.Location = new System.Drawing.Point(12, 12);
            this.drPictureBoxClassUpperLeft.Name = "drPictureBoxClassUpperLeft";
            this.drPictureBoxClassUpperLeft.Size = new System.Drawing.Size(32, 32);
            this.drPictureBoxClassUpperLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.drPictureBoxClassUpperLeft.TabIndex = 0;
            this.drPictureBoxClassUpperLeft.TabStop = false;
            this.drPictureBoxClassUpperLeft.TagEx = null;
            // 
            // drPictureBoxClassLowerRight
            // 
            this.drPictureBoxClassLowerRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.drPictureBoxClassLowerRight.BackColor = System.Drawing.Color.Transparent;
            this.drPictureBoxClassLowerRight.Image = global::DeviceRemover.Properties.Resources.DRShield;
            this.drPictureBoxClassLowerRight.InitialImage = global::DeviceRemover.Properties.Resources.DRShield;
            this.drPictureBoxClassLowerRight.Location = new System.Drawing.Point(240, 220);
            this.drPictureBoxClassLowerRight.Name = "drPictureBoxClassLowerRight";
            this.drPictureBoxClassLowerRight.Size = new System.Drawing.Size(32, 32);
            this.drPictureBoxClassLowerRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.drPictureBoxClassLowerRight.TabIndex = 1;
            this.drPictureBoxClassLowerRight.TabStop = false;
            this.drPictureBoxClassLowerRight.TagEx = null;
            // 
            // drPictureBoxClassUpperRight
            // 
            this.drPictureBoxClassUpperRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drPictureBoxClassUpperRight.BackColor = System.Drawing.Color.Transparent;
            this.drPictureBoxClassUpperRight.Image = global::DeviceRemover.Properties.Resources.DRShield;
            this.drPictureBoxClassUpperRight.InitialImage = global::DeviceRemover.Properties.Resources.DRShield;
            this.drPictureBoxClassUpperRight.Location = new System.Drawing.Point(240, 12);
            this.drPictureBoxClassUpperRight.Name = "drPictureBoxClassUpperRight";
            this.drPictureBoxClassUpperRight.Size = new System.Drawing.Size(32, 32);
            this.drPictureBoxClassUpperRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.drPictureBoxClassUpperRight.TabIndex = 2;
            this.drPictureBoxClassUpperRight.TabStop = false;
            this.drPictureBoxClassUpperRight.TagEx = null;
            // 
            // drPictureBoxClassLowerLeft
            // 
            this.drPictureBoxClassLowerLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.drPictureBoxClassLowerLeft.BackColor = System.Drawing.Color.Transparent;
            this.drPictureBoxClassLowerLeft.Image = global::DeviceRemover.Properties.Resources.DRShield;
            this.drPictureBoxClassLowerLeft.InitialImage = global::DeviceRemover.Properties.Resources.DRShield;
            this.drPictureBoxClassLowerLeft.Location = new System.Drawing.Point(12, 220);
            this.drPictureBoxClassLowerLeft.Name = "drPictureBoxClassLowerLeft";
            this.drPictureBoxClassLowerLeft.Size = new System.Drawing.Size(32, 32);
            this.drPictureBoxClassLowerLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.drPictureBoxClassLowerLeft.TabIndex = 3;
            this.drPictureBoxClassLowerLeft.TabStop = false;
            this.drPictureBoxClassLowerLeft.TagEx = null;
            // 
            // drLabelClassVersionInformation
            // 
            this.drLabelClassVersionInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.drLabelClassVersionInformation.AutoSize = true;
            this.drLabelClassVersionInformation.BackColor = System.Drawing.Color.Transparent;
            this.drLabelClassVersionInformation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassVersionInformation.ForeColor = System.Drawing.Color.White;
            this.drLabelClassVersionInformation.Location = new System.Drawing.Point(176, 178);
            this.drLabelClassVersionInformation.Name = "drLabelClassVersionInformation";
            this.drLabelClassVersionInformation.Size = new System.Drawing.Size(96, 14);
            this.drLabelClassVersionInformation.TabIndex = 4;
            this.drLabelClassVersionInformation.TagEx = null;
            this.drLabelClassVersionInformation.Text = "Device Remover";
            // 
            // drPictureBoxClassCertificateImage
            // 
            this.drPictureBoxClassCertificateImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.drPictureBoxClassCertificateImage.BackColor = System.Drawing.Color.Transparent;
            this.drPictureBoxClassCertificateImage.Location = new System.Drawing.Point(179, 119);
            this.drPictureBoxClassCertificateImage.Name = "drPictureBoxClassCertificateImage";
            this.drPictureBoxClassCertificateImage.Size = new System.Drawing.Size(48, 48);
            this.drPictureBoxClassCertificateImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.drPictureBoxClassCertificateImage.TabIndex = 5;
            this.drPictureBoxClassCertificateImage.TabStop = false;
            this.drPictureBoxClassCertificateImage.TagEx = null;
            // 
            // drLabelClassAutheticodeSignature
            // 
            this.drLabelClassAutheticodeSignature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.drLabelClassAutheticodeSignature.AutoEllipsis = true;
            this.drLabelClassAutheticodeSignature.BackColor = System.Drawing.Color.Transparent;
            this.drLabelClassAutheticodeSignature.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassAutheticodeSignature.ForeColor = System.Drawing.Color.White;
            this.drLabelClassAutheticodeSignature.Location = new System.Drawing.Point(234, 137);
            this.drLabelClassAutheticodeSignature.Name = "drLabelClassAutheticodeSignature";
            this.drLabelClassAutheticodeSignature.Size = new System.Drawing.Size(210, 13);
            this.drLabelClassAutheticodeSignature.TabIndex = 6;
            this.drLabelClassAutheticodeSignature.TagEx = null;
            this.drLabelClassAutheticodeSignature.Text = "Digitally signed with X509 Certificate";
            // 
            // DRPrivilegedOperationSurfaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.ControlBox = false;
            this.Controls.Add(this.drLabelClassAutheticodeSignature);
            this.Controls.Add(this.drPictureBoxClassCertificateImage);
            this.Controls.Add(this.drLabelClassVersionInformation);
            this.Controls.Add(this.drPictureBoxClassLowerLeft);
            this.Controls.Add(this.drPictureBoxClassUpperRight);
            this.Controls.Add(this.drPictureBoxClassLowerRight);
            this.Controls.Add(this.drPictureBoxClassUpperLeft);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRPrivilegedOperationSurfaceForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassUpperLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassLowerRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassUpperRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassLowerLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassCertificateImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Default - Constructor
        /// <summary>
        /// Builds the controls only: no startup data is loaded and the stored fields stay unset.
        /// </summary>
        public DRPrivilegedOperationSurfaceForm()
        {
            this.InitializeComponent();
        }

        public DRPrivilegedOperationSurfaceForm(
            DRMainForm drmainForm, 
            DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType privilegedCommandInfo, 
            string[] additionalInformation)
        {
            this.drMainForm = drmainForm;
            this.AdditionalInformationString = additionalInformation;
            this.PrivilegedCommandKind = privilegedCommandInfo;
            // InitializeComponent must run before InitializeStartupData, which writes text, images
            // and positions into the controls it creates.
            this.InitializeComponent();
            this.InitializeStartupData(privilegedCommandInfo);
            // The list is created last, so a caller that wants its own list must assign it after
            // construction and before ShowPrivilegedOperationDialog.
            this.AdditionalInformationsList = new System.Collections.Generic.List<System.String>();
        }
        #endregion

        #region Variables - Properties
        /// <summary>
        /// Handed to the warning form as the same List object, so entries either form adds are
        /// visible to both.
        /// </summary>
        public List<String> AdditionalInformationsList { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// The inner try guards building and laying out the diagnostics; if it throws, the layout
        /// is skipped but the title and icon below are still set. The outer try swallows failures
        /// in that last step.
        /// </summary>
        private void InitializeStartupData(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType privilegedCommandType)
        {
            try
            {
                try
                {
                    System.Text.StringBuilder idstring = new System.Text.StringBuilder();
                    idstring.AppendLine(DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion);
                    // Append adds no line break, so the bitness suffix lands on the same line,
                    // e.g. ".NET Runtime: <version> (64-Bit)".
                    idstring.Append(".NET Runtime: " + DeviceRemover.Globals.DRStaticData.RuntimeEnvironmentInformation.NETRuntimeVersion);

                    if (DeviceRemover.Globals.DRStaticData.ProcessorInformation.Is32BitProcessor)
                    {
                        idstring.AppendLine(" (32-Bit)");
                    }
                    else
                    {
                        idstring.AppendLine(" (64-Bit)");
                    }

                    idstring.AppendLine(Environment.OSVersion.VersionString);
                    idstring.AppendLine(DeviceRemover.Globals.DRStaticMethods.WindowsInformation.GetProductAndVersionString());

                    // Adds the product type only on Vista or later; any exception is ignored so
                    // the remaining lines are still built.
                    try
                    {
                        if (DeviceRemover.Globals.DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                        {
                            idstring.AppendLine("Product Type: " + DeviceRemover.Globals.DRStaticMethods.WindowsInformation.GetWindowsVistaSevenOrEightProductInfoString());
                        }
                    }
                    catch
                    { }

                    DeviceRemover.Globals.DRWin32API.WindowsElevationFlags WindowsElevationFlags;

                    try
                    {
                        if (DeviceRemover.Globals.DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                        {
                            // The three flag lines appear only when the native query returns
                            // STATUS_SUCCESS; the leading "\r\n" puts a blank line before them.
                            if (DeviceRemover.Globals.DRWin32API.NativeInterfaceAPI.RtlQueryElevationFlags(out WindowsElevationFlags) == DeviceRemover.Globals.DRWin32API.ApplicationNTStatus.STATUS_SUCCESS)
                            {
                                idstring.AppendLine("\r\nElevation Enabled: " + DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.IsFlagSet(WindowsElevationFlags, DeviceRemover.Globals.DRWin32API.WindowsElevationFlags.ElevationEnabled).ToString());
                                idstring.AppendLine("Virtualization Enabled: " + DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.IsFlagSet(WindowsElevationFlags, DeviceRemover.Globals.DRWin32API.WindowsElevationFlags.VirtEnabled).ToString());
                                idstring.AppendLine("Installer Detection Enabled: " + DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.IsFlagSet(WindowsElevationFlags, DeviceRemover.Globals.DRWin32API.WindowsElevationFlags.InstallerDetectEnabled).ToString());
                            }
                        }
                    }
                    catch
                    { }

                    Boolean ValidCertificate = false;
                    System.Security.Cryptography.X509Certificates.X509Certificate ApplicationCertificate;

                    try
                    {
                        // CreateFromSignedFile throws when no Authenticode certificate can be read
                        // from the executable. The catch then leaves ValidCertificate false and
                        // the label without a serial number.
                        ApplicationCertificate = System.Security.Cryptography.X509Certificates.X509Certificate.CreateFromSignedFile(DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.ExecutableFullPath);
                        
                        this.drLabelClassAutheticodeSignature.Text += " Serial Number: " +  ApplicationCertificate.GetSerialNumberString();
                        ValidCertificate = true;
                    }
                    catch
                    {
                        ValidCertificate = false;
                    }

                    System.Exception Extraction = null;
                    // Loads the icon from certmgr.dll by resource ID; the color argument depends
                    // on whether the system is Vista or later. Any error is returned through
                    // Extraction instead of being thrown.
                    System.Drawing.Image AutheticodeIcon = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.GetBitmapFromModuleByImageResourceID(
                        "certmgr.dll",
                        255,
                        !DeviceRemover.Globals.DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper ? System.Drawing.Color.Magenta : System.Drawing.Color.Black,
                        ref Extraction);

                    if (AutheticodeIcon != null)
                    {
                        this.drPictureBoxClassCertificateImage.Image = AutheticodeIcon;
                    }
                    else
                    {
                        // Visibility is reassigned from ValidCertificate at the end of this block,
                        // so this hiding only persists when no certificate was read.
                        this.drPictureBoxClassCertificateImage.Visible = this.drLabelClassAutheticodeSignature.Visible = false;
                    }

                    // Hidden while its text and position change; it is shown again once placed.
                    this.drLabelClassVersionInformation.Visible = false;

                    // Resize and relocate the label and the other controls.
                    this.drLabelClassVersionInformation.Text = idstring.ToString();

                    // The label auto-sizes, so its Width already reflects the new multiline text.
                    // With a 1920x1080 form, a 300x100 label and a 32x32 shield, OffSetX =
                    // 1920-300-32 = 1588 and OffSetY = 1080-100-64 = 916. This leaves one shield
                    // width to the right and two shield heights below.
                    Int32 OffSetX = this.Size.Width - this.drLabelClassVersionInformation.Width - this.drPictureBoxClassLowerRight.Width;
                    Int32 OffSetY = this.Size.Height - this.drLabelClassVersionInformation.Height - (this.drPictureBoxClassLowerRight.Height * 2);

                    this.drLabelClassVersionInformation.Location = new System.Drawing.Point(OffSetX, OffSetY);
                    this.drLabelClassVersionInformation.Visible = true;

                    // Places the certificate image 15 pixels above the label at the same X: with a
                    // 48-pixel image, Y = 916-48-15 = 853. The signature label sits 5 pixels to
                    // its right, matches its height and stretches to the form's right edge.
                    this.drPictureBoxClassCertificateImage.Location = new System.Drawing.Point(OffSetX, OffSetY - this.drPictureBoxClassCertificateImage.Height - 15);
                    this.drLabelClassAutheticodeSignature.Location = new System.Drawing.Point(this.drPictureBoxClassCertificateImage.Location.X + this.drPictureBoxClassCertificateImage.Width + 5, this.drPictureBoxClassCertificateImage.Location.Y);
                    this.drLabelClassAutheticodeSignature.Height = this.drPictureBoxClassCertificateImage.Size.Height;
                    this.drLabelClassAutheticodeSignature.Width = this.Width - this.drLabelClassAutheticodeSignature.Location.X;
                    this.drLabelClassAutheticodeSignature.Visible = ValidCertificate;
                    this.drPictureBoxClassCertificateImage.Visible = ValidCertificate;
                }
                catch
                { }

                // Runs outside the inner try, so the title and icon are set even when gathering
                // diagnostics fails.
                this.Text = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Privileged Operation ...";
                this.Icon = System.Drawing.Icon.FromHandle(DeviceRemover.Properties.Resources.DRShield.GetHicon());
            }
            catch
            { }
        }

        /// <summary>
        /// With false, nothing is captured or shown; the form just closes and DialogResult keeps
        /// its current value.
        /// </summary>
        public void ShowPrivilegedOperationDialog(Boolean ShowDialog)
        {
            System.Drawing.Bitmap CapturedBitmap = null;

            try
            {
                if (ShowDialog)
                {
                    // The capture happens before Show, so the image does not contain this black
                    // form.
                    CapturedBitmap = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.CaptureCurrentScreen();

                    this.Show(this.drMainForm);

                    if (CapturedBitmap != null)
                    {
                        // The helper adjusts the captured bitmap in place with -150 before it
                        // becomes the background; a failed capture leaves the plain black
                        // background.
                        DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.AdjustBitmapBrightnessMatrix(ref CapturedBitmap, - 150);
                        this.BackgroundImage = CapturedBitmap;
                    }

                    // Create the privileged object operation form and show it accordingly ..
                    DeviceRemover.Forms.DRPrivilegedOperationWarningForm DRPrivilegedOperationWarningFormObject =
                        new DeviceRemover.Forms.DRPrivilegedOperationWarningForm(
                            this,
                            this.PrivilegedCommandKind,
                            this.AdditionalInformationString);

                    DRPrivilegedOperationWarningFormObject.AdditionalInformationsList = this.AdditionalInformationsList;
                    // The warning form receives the same flag; its DialogResult is copied here so
                    // the caller can read the outcome from this form.
                    DRPrivilegedOperationWarningFormObject.ShowPrivilegedOperationDialog(ShowDialog);
                    this.DialogResult = DRPrivilegedOperationWarningFormObject.DialogResult;
                    DRPrivilegedOperationWarningFormObject.Close();
                }

                this.Close();
            }
            finally
            {
                // The finally block disposes the captured bitmap even if an exception escapes, and
                // also on the normal path after the form has closed.
                if (CapturedBitmap != null)
                {
                    CapturedBitmap.Dispose();
                }
            }
        }
        #endregion
    }
}
