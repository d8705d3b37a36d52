/*
 * Shows a modal, always-on-top confirmation dialog before a privileged operation runs. It lists
 * the operation type, any extra detail lines and every readable property of the current Windows
 * identity. The constructor fills the text box and combo box once. ShowPrivilegedOperationDialog
 * then installs a low-level keyboard hook, logs the request, plays a sound, shows the dialog
 * modally and logs whether it was granted or rejected. Continue yields DialogResult.Yes and Skip
 * yields Cancel. The hook handle is shared state: it is released after the modal call returns and
 * again on FormClosed, and the second release does nothing because the handle is zeroed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using DeviceRemover.Properties;

namespace DeviceRemover.Forms
{
    internal sealed class DRPrivilegedOperationWarningForm : DRBaseForm
    {
        private System.ComponentModel.IContainer components;
        private DeviceRemover.Classes.DRPictureBoxClass uacShielddrPictureBoxClass;
        private DeviceRemover.Classes.DRButtonClass SkipdrButtonClass;
        private DeviceRemover.Classes.DRButtonClass ContinuedrButtonClass;
        private DeviceRemover.Classes.DRLabelClass drLabelClassPrivilegedOperationRequested;
        private DeviceRemover.Classes.DRLabelClass drLabelClassPORInfo;
        private DeviceRemover.Classes.DRLabelClass drLabelClassRequestDetail;
        private DeviceRemover.Classes.DRTextBoxClass PrivilegedOperationsInformationdrTextBoxClass;
        private DeviceRemover.Classes.DRLabelClass drLabelClassUserContext;
        private DeviceRemover.Classes.DRComboBoxClass drComboBoxClassSecurityInformation;
        private DeviceRemover.Classes.DRButtonClass drButtonClassDetails;
        private DeviceRemover.Classes.DRLabelClass drLabelClassDetails;

        /// <summary>
        /// Extra lines passed to the constructor, appended after the owner's lines; may be null.
        /// </summary>
        private string[] additionalInformationString;
        /// <summary>
        /// Lines copied from the owner form when it is a DRPrivilegedOperationSurfaceForm; stays
        /// null otherwise.
        /// </summary>
        private System.Collections.Generic.List<string> additionalInformationsList;
        /// <summary>
        /// Holds the size the form takes on the next Details toggle; each click swaps it with Size,
        /// so it alternates between the collapsed and expanded sizes.
        /// </summary>
        private System.Drawing.Size DetailsSize;
        /// <summary>
        /// Expanded size, compared against Size after a toggle to tell which state the form is in.
        /// </summary>
        private System.Drawing.Size DetailsSizeFixed;
        /// <summary>
        /// Handle of the installed keyboard hook, or IntPtr.Zero when none is installed; every
        /// unhook path checks it and resets it.
        /// </summary>
        private System.IntPtr HookHandle;
        /// <summary>
        /// Keeps a managed reference to the hook callback while the native hook may call it, so the
        /// garbage collector does not reclaim the delegate.
        /// </summary>
        private DRWin32API.LowLevelKeyboardProcDelegate LowLevelKeyboardHookProc;

        private Form ownerForm;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The detail controls sit below y 123, outside the initial 460 by 123 client area, so they
        /// show only after the form is enlarged. Skip is both AcceptButton and CancelButton, so
        /// Enter and Escape both pick Skip.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRPrivilegedOperationWarningForm));
            this.uacShielddrPictureBoxClass = new DeviceRemover.Classes.DRPictureBoxClass();
            this.SkipdrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.ContinuedrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.drLabelClassPrivilegedOperationRequested = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassPORInfo = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassRequestDetail = new DeviceRemover.Classes.DRLabelClass();
            this.PrivilegedOperationsInformationdrTextBoxClass = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassUserContext = new DeviceRemover.Classes.DRLabelClass();
            this.drComboBoxClassSecurityInformation = new DeviceRemover.Classes.DRComboBoxClass();
            this.drButtonClassDetails = new DeviceRemover.Classes.DRButtonClass();
            this.drLabelClassDetails = new DeviceRemover.Classes.DRLabelClass();
            ((System.ComponentModel.ISupportInitialize)(this.uacShielddrPictureBoxClass)).BeginInit();
            this.SuspendLayout();
            // 
            // uacShielddrPictureBoxClass
            // 
            this.uacShielddrPictureBoxClass.Image = global::DeviceRemover.Properties.Resources.DRShield;
            this.uacShielddrPictureBoxClass.Location = new System.Drawing.Point(12, 12);
            this.uacShielddrPictureBoxClass.Size = new System.Drawing.Size(32, 32);
            this.uacShielddrPictureBoxClass.SizeMode = PictureBoxSizeMode.AutoSize;
            this.uacShielddrPictureBoxClass.Name = "uacShielddrPictureBoxClass";
            this.uacShielddrPictureBoxClass.TabIndex = 0;
            this.uacShielddrPictureBoxClass.TabStop = false;
            this.uacShielddrPictureBoxClass.TagEx = null;
            // 
            // SkipdrButtonClass
            // 
            this.SkipdrButtonClass.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.SkipdrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.SkipdrButtonClass.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.SkipdrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.SkipdrButtonClass.Cursor = Cursors.Hand;
            this.SkipdrButtonClass.DialogResult = DialogResult.Cancel;
            this.SkipdrButtonClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.SkipdrButtonClass.ImageAlign = ContentAlignment.MiddleLeft;
            this.SkipdrButtonClass.Location = new System.Drawing.Point(288, 88);
            this.SkipdrButtonClass.Name = "SkipdrButtonClass";
            this.SkipdrButtonClass.Size = new System.Drawing.Size(160, 23);
            this.SkipdrButtonClass.TabIndex = 1;
            this.SkipdrButtonClass.TagEx = null;
            this.SkipdrButtonClass.Text = "&Skip Operation";
            this.SkipdrButtonClass.UseVisualStyleBackColor = true;
            this.SkipdrButtonClass.Click += new System.EventHandler(this.SkipdrButtonClass_Click);
            // 
            // ContinuedrButtonClass
            // 
            this.ContinuedrButtonClass.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ContinuedrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.ContinuedrButtonClass.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.ContinuedrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.ContinuedrButtonClass.Cursor = Cursors.Hand;
            this.ContinuedrButtonClass.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
            this.ContinuedrButtonClass.ImageAlign = ContentAlignment.MiddleLeft;
            this.ContinuedrButtonClass.Location = new System.Drawing.Point(122, 88);
            this.ContinuedrButtonClass.Name = "ContinuedrButtonClass";
            this.ContinuedrButtonClass.Size = new System.Drawing.Size(160, 23);
            this.ContinuedrButtonClass.TabIndex = 2;
            this.ContinuedrButtonClass.TagEx = null;
            this.ContinuedrButtonClass.Text = "&Continue Operation";
            this.ContinuedrButtonClass.UseVisualStyleBackColor = true;
            this.ContinuedrButtonClass.Click += new System.EventHandler(this.ContinuedrButtonClass_Click);
            // 
            // drLabelClassPrivilegedOperationRequested
            // 
            this.drLabelClassPrivilegedOperationRequested.AutoSize = true;
            this.drLabelClassPrivilegedOperationRequested.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassPrivilegedOperationRequested.Location = new System.Drawing.Point(50, 12);
            this.drLabelClassPrivilegedOperationRequested.Name = "drLabelClassPrivilegedOperationRequested";
            this.drLabelClassPrivilegedOperationRequested.Size = new System.Drawing.Size(247, 16);
            this.drLabelClassPrivilegedOperationRequested.TabIndex = 3;
            this.drLabelClassPrivilegedOperationRequested.TagEx = null;
            this.drLabelClassPrivilegedOperationRequested.Text = "Privileged Operation Requested ...";
            // 
            // drLabelClassPORInfo
            // 
            this.drLabelClassPORInfo.Location = new System.Drawing.Point(50, 37);
            this.drLabelClassPORInfo.Name = "drLabelClassPORInfo";
            this.drLabelClassPORInfo.Size = new System.Drawing.Size(395, 49);
            this.drLabelClassPORInfo.TabIndex = 4;
            this.drLabelClassPORInfo.TagEx = null;
            this.drLabelClassPORInfo.Text = resources.GetString("drLabelClassPORInfo.Text");
            // 
            // drLabelClassRequestDetail
            // 
            this.drLabelClassRequestDetail.Anchor = AnchorStyles.Top;
            this.drLabelClassRequestDetail.AutoSize = true;
            this.drLabelClassRequestDetail.Location = new System.Drawing.Point(50, 132);
            this.drLabelClassRequestDetail.Name = "drLabelClassRequestDetail";
            this.drLabelClassRequestDetail.Size = new System.Drawing.Size(160, 13);
            this.drLabelClassRequestDetail.TabIndex = 5;
            this.drLabelClassRequestDetail.TagEx = null;
            this.drLabelClassRequestDetail.Text = "Privileged Operation Information:";
            // 
            // PrivilegedOperationsInformationdrTextBoxClass
            // 
            this.PrivilegedOperationsInformationdrTextBoxClass.Anchor = AnchorStyles.Top;
            this.PrivilegedOperationsInformationdrTextBoxClass.BorderStyle = BorderStyle.None;
            this.PrivilegedOperationsInformationdrTextBoxClass.EmptyTextMessage = null;
            this.PrivilegedOperationsInformationdrTextBoxClass.ForeColor = Color.Red;
            this.PrivilegedOperationsInformationdrTextBoxClass.Location = new System.Drawing.Point(212, 132);
            this.PrivilegedOperationsInformationdrTextBoxClass.Multiline = true;
            this.PrivilegedOperationsInformationdrTextBoxClass.Name = "PrivilegedOperationsInformationdrTextBoxClass";
            this.PrivilegedOperationsInformationdrTextBoxClass.ReadOnly = true;
            this.PrivilegedOperationsInformationdrTextBoxClass.ScrollBars = ScrollBars.Both;
            this.PrivilegedOperationsInformationdrTextBoxClass.Size = new System.Drawing.Size(233, 63);
            this.PrivilegedOperationsInformationdrTextBoxClass.TabIndex = 6;
            this.PrivilegedOperationsInformationdrTextBoxClass.TagEx = null;
            // 
            // drLabelClassUserContext
            // 
            this.drLabelClassUserContext.Anchor = AnchorStyles.Top;
            this.drLabelClassUserContext.AutoSize = true;
            this.drLabelClassUserContext.Location = new System.Drawing.Point(50, 182);
            this.drLabelClassUserContext.Name = "drLabelClassUserContext";
            this.drLabelClassUserContext.Size = new System.Drawing.Size(128, 13);
            this.drLabelClassUserContext.TabIndex = 7;
            this.drLabelClassUserContext.TagEx = null;
            this.drLabelClassUserContext.Text = "User Security Information:";
            // 
            // drComboBoxClassSecurityInformation
            // 
            this.drComboBoxClassSecurityInformation.Anchor = AnchorStyles.Top;
            this.drComboBoxClassSecurityInformation.BackColor = Color.FromArgb(224, 224, 224);
            this.drComboBoxClassSecurityInformation.Cursor = Cursors.Hand;
            this.drComboBoxClassSecurityInformation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.drComboBoxClassSecurityInformation.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drComboBoxClassSecurityInformation.ForeColor = Color.Green;
            this.drComboBoxClassSecurityInformation.FormattingEnabled = true;
            this.drComboBoxClassSecurityInformation.Location = new System.Drawing.Point(53, 200);
            this.drComboBoxClassSecurityInformation.Name = "drComboBoxClassSecurityInformation";
            this.drComboBoxClassSecurityInformation.Size = new System.Drawing.Size(392, 22);
            this.drComboBoxClassSecurityInformation.TabIndex = 8;
            this.drComboBoxClassSecurityInformation.TagEx = null;
            // 
            // drButtonClassDetails
            // 
            this.drButtonClassDetails.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassDetails.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassDetails.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassDetails.Cursor = Cursors.Hand;
            this.drButtonClassDetails.Font = new Font("Marlett", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(2)));
            this.drButtonClassDetails.Location = new System.Drawing.Point(12, 85);
            this.drButtonClassDetails.Name = "drButtonClassDetails";
            this.drButtonClassDetails.Size = new System.Drawing.Size(31, 23);
            this.drButtonClassDetails.TabIndex = 9;
            this.drButtonClassDetails.TagEx = null;
            this.drButtonClassDetails.Text = "u";
            this.drButtonClassDetails.UseVisualStyleBackColor = true;
            this.drButtonClassDetails.Click += new System.EventHandler(this.drButtonClassDetails_Click);
            // 
            // drLabelClassDetails
            // 
            this.drLabelClassDetails.AutoSize = true;
            this.drLabelClassDetails.Cursor = Cursors.Hand;
            this.drLabelClassDetails.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassDetails.Location = new System.Drawing.Point(49, 90);
            this.drLabelClassDetails.Name = "drLabelClassDetails";
            this.drLabelClassDetails.Size = new System.Drawing.Size(46, 13);
            this.drLabelClassDetails.TabIndex = 10;
            this.drLabelClassDetails.TagEx = null;
            this.drLabelClassDetails.Text = "Details";
            this.drLabelClassDetails.Click += new System.EventHandler(this.drLabelClassDetails_Click);
            // 
            // DRPrivilegedOperationWarningForm
            // 
            this.AcceptButton = this.SkipdrButtonClass;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.SkipdrButtonClass;
            this.ClientSize = new System.Drawing.Size(460, 123);
            this.Controls.Add(this.drLabelClassDetails);
            this.Controls.Add(this.drButtonClassDetails);
            this.Controls.Add(this.drComboBoxClassSecurityInformation);
            this.Controls.Add(this.drLabelClassUserContext);
            this.Controls.Add(this.PrivilegedOperationsInformationdrTextBoxClass);
            this.Controls.Add(this.drLabelClassRequestDetail);
            this.Controls.Add(this.drLabelClassPORInfo);
            this.Controls.Add(this.drLabelClassPrivilegedOperationRequested);
            this.Controls.Add(this.ContinuedrButtonClass);
            this.Controls.Add(this.SkipdrButtonClass);
            this.Controls.Add(this.uacShielddrPictureBoxClass);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRPrivilegedOperationWarningForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DRPrivilegedOperationWarningForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.DRPrivilegedOperationWarningForm_FormClosed);
            this.KeyDown += new KeyEventHandler(this.DRPrivilegedOperationWarningForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.uacShielddrPictureBoxClass)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Filled by InitializeStartupData from the owner form; setting it later does not refresh
        /// the text box, which is filled only once.
        /// </summary>
        public List<string> AdditionalInformationsList
        {
            get { return additionalInformationsList; }
            set { additionalInformationsList = value; }
        }

        public DRPrivilegedOperationWarningForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ownerForm and additionalInformationString must be set before InitializeStartupData runs,
        /// because that method reads both.
        /// </summary>
        public DRPrivilegedOperationWarningForm(Form ownerform,
            DRDataStructures.PrivilegedCommandType PrivilegedCommandInfo, string[] AdditionalInformationString)
        {
            ownerForm = ownerform;
            additionalInformationString = AdditionalInformationString;
            InitializeComponent();
            InitializeStartupData(PrivilegedCommandInfo);
            DetailsSize = new System.Drawing.Size(466, 292);
            DetailsSizeFixed = new System.Drawing.Size(466, 292);
        }

        /// <summary>
        /// Builds the information text as the enum name followed by one line per owner string and
        /// per extra string, then lists the identity properties; every failure is swallowed.
        /// </summary>
        private void InitializeStartupData(DRDataStructures.PrivilegedCommandType privilegedCommandType)
        {
            try
            {
                Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Privileged Operation ...";
                Icon =
                    DRStaticMethods.GraphicsOperations.GetIconFromBitmap(uacShielddrPictureBoxClass.Image as Bitmap);

                PrivilegedOperationsInformationdrTextBoxClass.Text = privilegedCommandType.ToString();

                try
                {
                    // The as-cast yields null for any other owner type, so the property read
                    // throws and the empty catch leaves the list unchanged.
                    AdditionalInformationsList = (ownerForm as DRPrivilegedOperationSurfaceForm).AdditionalInformationsList;
                }
                catch
                {
                }

                if ((AdditionalInformationsList != null) && (AdditionalInformationsList.Count != 0))
                {
                    foreach (string s in AdditionalInformationsList)
                    {
                        PrivilegedOperationsInformationdrTextBoxClass.Text +=
                            "\r\n" + s;
                        // DoEvents lets pending window messages run between appends.
                        Application.DoEvents();
                    }
                }

                if (additionalInformationString != null)
                {
                    foreach (string s in additionalInformationString)
                    {
                        PrivilegedOperationsInformationdrTextBoxClass.Text +=
                            "\r\n" + s;
                        Application.DoEvents();
                    }
                }

                try
                {
                    WindowsIdentity wi = WindowsIdentity.GetCurrent();
                    drComboBoxClassSecurityInformation.Items.Clear();

                    // Each public property of the identity is read by reflection and turned into a
                    // "Name: value" line, with the not-available text when the value is null.
                    PropertyInfo[] pInfos = wi.GetType().GetProperties();

                    foreach (PropertyInfo p in pInfos)
                    {
                        string strInformation = string.Empty;
                        object obj = null;

                        strInformation = p.Name + ": ";
                        obj = p.GetValue(wi, null);

                        if (obj != null)
                        {
                            strInformation += obj.ToString();
                        }
                        else
                        {
                            strInformation += DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                        }

                        // The Groups entry is left out of the list by a case-insensitive name
                        // check, although its value is still read above.
                        if(p.Name.ToUpperInvariant() != "GROUPS")
                        {
                            drComboBoxClassSecurityInformation.Items.Add(strInformation);
                        }

                        Application.DoEvents();
                    }
                    // Throws if no item was added, which falls into the catch below.
                    drComboBoxClassSecurityInformation.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    // Any failure replaces the partial list with one red error line.
                    drComboBoxClassSecurityInformation.Items.Clear();
                    drComboBoxClassSecurityInformation.ForeColor = Color.Red;
                    drComboBoxClassSecurityInformation.Items.Add(("Error: " + ex.Message));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does nothing when ShowDialog is false.
        /// </summary>
        public void ShowPrivilegedOperationDialog(bool ShowDialog)
        {
            if (ShowDialog)
            {
                try
                {
                    // The hook is installed before the modal loop so the blocked keys are filtered
                    // while the dialog is up. If logging or the sound fails, the catch removes the
                    // hook, and the dialog is still shown.
                    HookSystemKeyboardAndUI();
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning(("Privileged Operation Requested.\r\nType of Operation: " +
                                                        PrivilegedOperationsInformationdrTextBoxClass.Text + "\r\n"));
                    SoundPlayer PrivilegedOperationSnapshotPlayer =
                        new SoundPlayer(Resources.DRPrivilegedOperationSound);
                    PrivilegedOperationSnapshotPlayer.Play();
                }
                catch
                {
                    if (HookHandle != IntPtr.Zero)
                    {
                        UnhookSystemKeyboardAndUI();
                    }
                }
                // Blocks until the dialog closes; DialogResult is then Yes from Continue, or
                // Cancel from Skip or from closing the window some other way.
                this.ShowDialog(ownerForm);

                string strMessage = "Privileged Operation Request";
                if (DialogResult == DialogResult.Cancel)
                {
                    // The reason text is the system message for Win32 error code 1223.
                    strMessage += " rejected. Reason: " + new Win32Exception(1223).Message;
                    DRStaticMethods.DebuggingOperations.OutputDebugStringNotification(strMessage);
                }
                else
                {
                    // A result other than Yes or Cancel is not logged.
                    if (DialogResult == DialogResult.Yes)
                    {
                        strMessage += " granted. Reason: " + new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS).Message;
                        DRStaticMethods.DebuggingOperations.OutputDebugStringDebug(strMessage);
                    }
                }

                // Unhooks here as well as in FormClosed; the zeroed handle turns the later call
                // into a no-op.
                if (HookHandle != IntPtr.Zero)
                {
                    UnhookSystemKeyboardAndUI();
                }
            }
        }

        private void SkipdrButtonClass_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ContinuedrButtonClass_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void DRPrivilegedOperationWarningForm_Load(object sender, EventArgs e)
        {
            try
            {
                DRWin32API.FLASHWINFO fi = new DRWin32API.FLASHWINFO();
                // cbSize must hold the marshalled size of the structure for FlashWindowEx to
                // accept it.
                fi.cbSize = (UInt32)Marshal.SizeOf(fi);
                // With FLASHW_TIMERNOFG and a count of 0, the window keeps flashing until it comes
                // to the foreground; a timeout of 0 uses the cursor blink rate.
                fi.dwFlags = DRWin32API.FlashWindowFlags.FLASHW_TIMERNOFG;
                fi.hwnd = Handle;
                fi.uCount = 0;
                fi.dwTimeout = 0;
                DRWin32API.User32API.FlashWindowEx(ref fi);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringDebug(ex.ToString());
            }
        }

        private void drButtonClassDetails_Click(object sender, EventArgs e)
        {
            // Example: Size starts at the collapsed size and DetailsSize at 466 by 292. The first
            // click sets Size to 466 by 292, which equals DetailsSizeFixed, so the "Hide Details"
            // branch runs. The next click swaps the collapsed size back.
            System.Drawing.Size tmp = Size;
            Size = DetailsSize;
            DetailsSize = tmp;
            if (Size == DetailsSizeFixed)
            {
                // Marlett draws letters as symbols, so "t" and "u" switch the button glyph between
                // the two states.
                drButtonClassDetails.Text = "t";
                drLabelClassDetails.Text = "Hide Details";
            }
            else
            {
                drButtonClassDetails.Text = "u";
                drLabelClassDetails.Text = "Details";
            }
        }

        private void drLabelClassDetails_Click(object sender, EventArgs e)
        {
            // Makes the label act exactly like the Details button.
            drButtonClassDetails.PerformClick();
        }

        /// <summary>
        /// Handles low level windows keyboard events using keyboard hooks
        /// </summary>
        private IntPtr LowLevelKeyboardHookCallback(int nCode, int wParam, IntPtr lParam)
        {
            // A negative nCode means the message must be passed on without processing.
            if (nCode >= 0)
            {
                if ((wParam == DRWin32API.WM_KEYDOWN) || (wParam == DRWin32API.WM_SYSKEYDOWN))
                {
                    DRWin32API.KBDLLHOOKSTRUCT hookStruct =
                        DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.KBDLLHOOKSTRUCT>.PtrToStructure(
                            lParam);
                    Keys key = (Keys) hookStruct.vkCode;

                    // On key-down, the Windows keys, the menu key, Tab and Escape are swallowed by
                    // returning a nonzero value, so they reach no window, this one included.
                    // Key-up messages and all other keys go on to the next hook.
                    if ((key == Keys.LWin) || (key == Keys.RWin) || (key == Keys.Apps) || (key == Keys.Tab) ||
                        (key == Keys.Escape))
                    {
                        return new System.IntPtr(1);
                    }
                }
            }
            return DRWin32API.User32API.CallNextHookEx(HookHandle, nCode, wParam, lParam);
        }

        private void UnhookSystemKeyboardAndUI()
        {
            // Safe to call repeatedly: the handle is checked and then zeroed.
            if (HookHandle != IntPtr.Zero)
            {
                DRWin32API.User32API.UnhookWindowsHookEx(HookHandle);
                HookHandle = IntPtr.Zero;
            }
        }

        private void HookSystemKeyboardAndUI()
        {
            try
            {
                LowLevelKeyboardHookProc = LowLevelKeyboardHookCallback;
                // Thread id 0 makes this a global low-level hook tied to the process instance
                // handle. If the call throws, HookHandle keeps its previous value.
                HookHandle = DRWin32API.User32API.SetWindowsHookEx(DRWin32API.HookType.WH_KEYBOARD_LL,
                                                             LowLevelKeyboardHookProc,
                                                             DRStaticData.DeviceRemoverProcess.InstanceHandle, 0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Covers closes that do not pass through the unhook in ShowPrivilegedOperationDialog.
        /// </summary>
        private void DRPrivilegedOperationWarningForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (HookHandle != IntPtr.Zero)
            {
                UnhookSystemKeyboardAndUI();
            }
        }

        private void DRPrivilegedOperationWarningForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks Alt+F4 as handled and suppresses it when the key press reaches this handler.
            if (e.KeyData == (Keys.F4 | Keys.Alt))
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }
    }
}
