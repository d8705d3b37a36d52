using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Resources;
using System.Security.AccessControl;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using DeviceRemover.Properties;

namespace DeviceRemover.Forms
{

    /// <summary>
    /// This form is show at startup and provides user information when the application is initializing.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedMethodReturnValue.Local")]
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    internal sealed partial class DRSplashForm : DRBaseForm
    {

        #region Data

        /// <summary>
        /// Request termination for the application.
        /// </summary>
        public event RequestApplicationTerminationDelegate RequestApplicationTermination;

        /// <summary>
        /// Device Remover process.
        /// </summary>
        private Process DRProcess;

        /// <summary>
        /// Device remover main form.
        /// </summary>
        private readonly DRMainForm drMainForm;

        /// <summary>
        /// Let the form know that it can be closed.
        /// </summary>
        private bool formCanBeClosed;

        /// <summary>
        /// NotifyIcon for this form.
        /// </summary>
        public NotifyIcon notifyIconDRInitializationTrayIcon;

        #endregion

        #region Constructor

        /// <summary>
        /// This method is used to initialize the splash form.
        /// </summary>
        /// <param name="drmainForm">The main form of the application.</param>
        public DRSplashForm(DRMainForm drmainForm)
        {

            // Registers this instance globally before InitializeComponent runs, so code reaching
            // it through the shared forms list may see a form whose controls are not yet created.
            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.SplashForm = this;

            drMainForm = drmainForm;

            InitializeComponent();
            // Must run after InitializeComponent, because it writes to the designer-created
            // controls and the tray icon.
            InitializeStartupData();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the extra progress image.
        /// </summary>
        /// <value>
        /// The extra progress image.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public Image ExtraProgressImage
        {
            get { return drPictureBoxClassExtraMessageImage.Image; }
            set { drPictureBoxClassExtraMessageImage.Image = value; }
        }

        /// <summary>
        /// Gets and or sets the progress message.
        /// </summary>
        /// <value>
        /// The progress message.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public string ProgressMessage
        {
            get { return textBoxLoadingInformation.Text; }
            set { textBoxLoadingInformation.Text = value; }
        }

        /// <summary>
        /// Gets and or sets the extra progress message.
        /// </summary>
        /// <value>
        /// The extra progress message.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public string ExtraProgressMessage
        {
            get { return labelLoadingApplication.Text; }
            set { labelLoadingApplication.Text = value; }
        }

        /// <summary>
        /// Gets the progress index.
        /// </summary>
        /// <value>
        /// The progress index.
        /// </value>
        public int ProgressIndex
        {
            get
            {
                // Any failure reading the bar reports 0, not an error, so callers cannot tell "no
                // progress" apart from "could not read".
                try
                {
                    return (int)drProgressBarExLoadingProgress.Value;
                }
                catch (Exception)
                {
                    // eat it
                }


                // default to 0
                return 0;
            }
        }

        #endregion

        #region Enums

        /// <summary>
        /// Delegate for the progress reporting.
        /// </summary>
        public delegate void ReportProgressDelegate(string progressMessage, int stepTo100Percent);

        /// <summary>
        /// This delegate is called by the child form or the tray icon to request termination from the user.
        /// </summary>
        public delegate void RequestApplicationTerminationDelegate(int exitCode);

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize the data for the startup form.
        /// </summary>
        private void InitializeStartupData()
        {
            // Add the disposed event handler.
            Disposed += DRSplashForm_Disposed;

            // Splash form progress image
            drPictureBoxClassExtraMessageImage.Image = Resources.DRWorking;

            notifyIconDRInitializationTrayIcon.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " is initializing ...";

            notifyIconDRInitializationTrayIcon.BalloonTipText = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " is initializing and will be available in a few moments!";

            notifyIconDRInitializationTrayIcon.BalloonTipTitle = notifyIconDRInitializationTrayIcon.Text;

            notifyIconDRInitializationTrayIcon.ShowBalloonTip(3000);

            // window title
            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;

            // application version
            labelVersionInfo.Text = DRStaticData.DeviceRemoverInformation.AssemblyVersionString;

            // .net runtime version
            labelRuntimeVersion.Text = @".NET Runtime: " + DRStaticData.RuntimeEnvironmentInformation.NETRuntimeVersion;

            // get the process information

            try
            {
                // first the current process
                DRProcess = Process.GetCurrentProcess();
                drLabelClassProcessIdInfo.Text = @"Process Id: " + DRProcess.Id.ToString();

                // current thread principal name
                using (var windowsIdentity = System.Security.Principal.WindowsIdentity.GetCurrent())
                {
                    drLabelClassUserName.Text = @"User: " + DRStaticMethods.SecurityOperations.GetUserNameOnlyForCurrentThread(windowsIdentity);
                    drLabelClassAuthenticationType.Text = @"Authentication Type: " + windowsIdentity.AuthenticationType;
                }
            }
            catch (Exception)
            {
                // eat it
            }

            // Appended after the runtime label is first set, so the label ends up as ".NET
            // Runtime: <version> (32-Bit)" or "(64-Bit)".
            if (DRStaticData.ProcessorInformation.Is32BitProcessor)
            {
                labelRuntimeVersion.Text = labelRuntimeVersion.Text + @" (32-Bit)";
            }
            else
            {
                labelRuntimeVersion.Text = labelRuntimeVersion.Text + @" (64-Bit)";
            }

            // text box not selectable
            textBoxLoadingInformation.SetControlStyle(ControlStyles.Selectable, false);

            // update label running on
            drLabelClassRunningOnInfo.Text = Environment.OSVersion.VersionString;
            drLabelClassRunningOnProductInfo.Text = DRStaticData.WindowsEnvironment.ProductAndVersionString;

            // If Windows Vista or more add operating system information
            try
            {
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    drLabelClassRunningOnProductInfo.Text = drLabelClassRunningOnProductInfo.Text + @" [" + DRStaticData.WindowsEnvironment.WindowsVistaSevenOrEightProductInfoString + @"]";
                }
            }
            catch (Exception)
            {
                // eat it
            }

            // If we are not showing booting Service Pack 0 add service pack information
            if (DRStaticData.WindowsEnvironment.OperatingSystemVersionEx.wServicePackMajor != 0)
            {
                drLabelClassRunningOnProductInfo.Text = drLabelClassRunningOnProductInfo.Text + @" Service Pack: " + DRStaticData.WindowsEnvironment.OperatingSystemVersionEx.wServicePackMajor;
            }

            // A second balloon with the same title and text as the one shown at the start of this
            // method.
            notifyIconDRInitializationTrayIcon.ShowBalloonTip(3000);

            if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains(@"/DOUPDATECLEANUPS"))
            {
                // Prefixes the title and text the balloon already has, so this block must stay
                // after the defaults are set above. The Replace only changes occurrences of
                // "Device Remover" within the existing text.
                notifyIconDRInitializationTrayIcon.BalloonTipTitle = @"Device Remover Updated - " + notifyIconDRInitializationTrayIcon.BalloonTipTitle;
                notifyIconDRInitializationTrayIcon.BalloonTipText = @"Device Remover has been updated successfully! " + notifyIconDRInitializationTrayIcon.BalloonTipText.Replace(@"Device Remover", @"The application");
                notifyIconDRInitializationTrayIcon.ShowBalloonTip(3000);
            }

            if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
            {
                // The 25x25 thumbnail matches the picture box size set in the designer.
                uacShielddrPictureBoxClass.Image = Resources.DRShield.GetThumbnailImage(25, 25, null, IntPtr.Zero);
            }

            // If StartingInTray then no Context menu
            if (DRStaticData.DeviceRemoverEnvironment.StartApplicationInTrayMode)
            {
                notifyIconDRInitializationTrayIcon.ContextMenuStrip = null;
                notifyIconDRInitializationTrayIcon.DoubleClick -= notifyIconDRInitializationTrayIcon_DoubleClick;
            }

        }

        /// <summary>
        /// Handles the Disposed event of the this form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void DRSplashForm_Disposed(object sender, EventArgs e)
        {
            try
            {
                // The DRProcess reference stays assigned after disposal, and the handler also
                // unhooks itself. Any exception, including a null DRProcess when GetCurrentProcess
                // failed, is swallowed.
                DRProcess.Dispose();

                Disposed -= DRSplashForm_Disposed;
            }
            catch (Exception)
            {
                // eat it
            }
        }

        /// <summary>
        /// This method fades in the form's opacity.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void FadeInSplashScreen()
        {
            // The fade runs on the thread that owns the form, so the Load handler does not return
            // before the fade finishes and no other thread touches the form.
            FadeInSplashThreadProc();
        }

        /// <summary>
        /// This does the splash form opacity fading, on the thread that owns the form.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void FadeInSplashThreadProc()
        {
            // Pacing only: nothing ever sets this event, so each WaitOne returns after its 50 ms
            // timeout. Ten steps of 0.1 take the form from the designer's Opacity of 0 to 1 in
            // roughly half a second.
            var stepWaiter = new System.Threading.AutoResetEvent(false);

            while (true)
            {
                // This runs on the thread that owns the form.
                stepWaiter.WaitOne(50, false);
                Opacity = Opacity + 0.1;
                Update();
                // Forcing the form visible on every step means a Hide Splash click made during the
                // fade is undone by the next step.
                Visible = true;
                // Exact equality with 1.0 is the only exit from this loop. It depends on the
                // Opacity setter clamping or rounding the accumulated value so that it lands on
                // 1.0 exactly; if it never does, the loop never ends.
                if (Opacity.Equals(1.0))
                {
                    break;
                }

                Update();
            }
        }

        /// <summary>
        /// This method hides the tray icon and tray ballon.
        /// </summary>
        public void HideTrayIconAndBaloon()
        {
            // hide the tray icon
            try
            {
                notifyIconDRInitializationTrayIcon.Visible = false;
            }
            catch (Exception)
            {
                // eat it
            }
        }

        /// <summary>
        /// This method reports uppdates the progress in the splash form.
        /// </summary>
        /// <param name="progressMessage">Progress message.</param>
        /// <param name="stepTo100Percent">The step to 100 percent.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void ReportProgress(string progressMessage, int stepTo100Percent)
        {
            try
            {
                // Any of the three controls reporting InvokeRequired sends the call back through
                // Invoke. The method then runs again on the owning thread with the same arguments
                // and takes the else branch.
                if (InvokeRequired || textBoxLoadingInformation.InvokeRequired || drProgressBarExLoadingProgress.InvokeRequired)
                {
                    var refreshHandler = new ReportProgressDelegate(ReportProgress);
                    // Invoke is synchronous: the calling thread waits until the UI thread has
                    // finished the update. An exception thrown there surfaces here and is caught
                    // below.
                    Invoke(refreshHandler, progressMessage, stepTo100Percent);
                }
                else
                {
                    // update the window title
                    Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + @" - " + progressMessage;

                    // update the text box
                    textBoxLoadingInformation.Text = @"  " + progressMessage;

                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(progressMessage);

                    // update the progress bar
                    drProgressBarExLoadingProgress.Value = stepTo100Percent;

                    // Hide the text box caret
                    DRWin32API.User32API.HideCaret(textBoxLoadingInformation.Handle);

                    // allow the progress bar to be updated
                    Application.DoEvents();
                }

            }
            catch (Exception e)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + e + "\r\n");
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Gets or sets a value indicating whether [form can be closed].
        /// </summary>
        /// <value><c>true</c> if [form can be closed]; otherwise, <c>false</c>.</value>
        public bool FormCanBeClosed
        {
            get { return formCanBeClosed; }
            set { formCanBeClosed = value; }
        }

        /// <summary>
        /// Handles the FormClosing event of the this form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
        private void DRSplashForm_FormClosing(object sender, [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "0#")] FormClosingEventArgs e)
        {
            // We do not want to allow the user to close this form while the main form is loading ...
            if (FormCanBeClosed == false)
            {
                // Closing is refused, whether the user or code starts it, until FormCanBeClosed is
                // set to true. The tray icon is hidden either way, even when the close is
                // cancelled.
                e.Cancel = true;
            }

            // Make sure the tray icon is hidden on close
            notifyIconDRInitializationTrayIcon.Visible = false;
        }



        /// <summary>
        /// Handles the Enter event of the textBoxLoadingInformation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void textBoxLoadingInformation_Enter(object sender, EventArgs e)
        {
            // shift the focus where it's needed
            labelVersionInfo.Focus();
        }

        /// <summary>
        /// Handles the Load event of the DRSplashForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void DRSplashForm_Load(object sender, EventArgs e)
        {
            ReportProgress(@"Welcome to Device Remover ...", 5);
            FadeInSplashScreen();
        }

        /// <summary>
        /// Handles the KeyDown event of the DRSplashForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eKeyEvent">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        private void DRSplashForm_KeyDown(object sender, KeyEventArgs eKeyEvent)
        {
            // F9
            if (eKeyEvent.KeyCode == Keys.F9)
            {
                // Shows the command shell only when it is hidden, so a repeated F9 does not
                // reposition a window that is already open.
                if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Visible == false)
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Show();
                    DRStaticMethods.ControlOperations.PlaceFormInScreenSection(
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Handle,
                    DRDataStructures.WindowLocation.TopRight);
                }
            }

            // Escape
            if (eKeyEvent.KeyCode == Keys.Escape)
            {
                // The Cancel button starts out invisible. Escape reveals it and makes it both the
                // Accept and the Cancel button, so Enter or a second Escape triggers it. The
                // matching tray menu items are also revealed.
                AcceptButton = buttonCancel;
                CancelButton = buttonCancel;
                buttonCancel.Visible = true;
                toolStripMenuItemDelimiter.Visible = true;
                cancelApplicationStartupToolStripMenuItem.Visible = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The privilege prompt appears only when this switch is on the command line. Choosing
            // Cancel in the prompt aborts the cancellation, and startup continues.
            if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Trim().Contains(@"/ENABLEPRIVDIALOG"))
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                        DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverStartup | DRDataStructures.PrivilegedCommandType.DeviceRemoverShutdown,
                        new[] {@"DeviceRemoverStartupCancelationRequest"}) == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Null check needed: with no subscriber, cancelling does nothing.
            if (RequestApplicationTermination != null)
            {
                // 1223 is the Win32 code ERROR_CANCELLED, passed to the subscriber as the exit
                // code.
                RequestApplicationTermination(1223);  // The operation was canceled by the user
            }
        }

        /// <summary>
        /// Handles the Resize event of the DRSplashForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DRSplashForm_Resize(object sender, EventArgs e)
        {
            switch (WindowState)
            {
                // Maximized and Normal both keep the form off the taskbar. Only Minimized puts a
                // taskbar button there, so the user can restore the borderless window.
                case FormWindowState.Maximized:
                    // On smaller screens we do not want the SplashForm to be visible in the taskbar,
                    // otherwise it will be truncated in the taskbar thus looking bad
                    ShowInTaskbar = false;
                    break;
                case FormWindowState.Minimized:
                    ShowInTaskbar = true;
                    break;
                case FormWindowState.Normal:
                    ShowInTaskbar = false;
                    break;
            }
        }

        /// <summary>
        /// Handles the Click event of the drButtonClassHideForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void drButtonClassHideForm_Click(object sender, EventArgs e)
        {
            Visible = false;
            // Keeps the tray menu caption in step with the form's visibility, so the tray item
            // then offers to show the form again.
            hideShowSplashScreenToolStripMenuItem.Text = @"Show Splash Screen";
        }

        /// <summary>
        /// Handles the Click event of the cancelApplicationStartupToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void cancelApplicationStartupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Null sender and args are fine here because buttonCancel_Click reads neither of them.
            buttonCancel_Click(null, null);
        }

        /// <summary>
        /// Handles the Click event of the hideShowSplashScreenToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void hideShowSplashScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (Visible)
            {
                Visible = false;
                hideShowSplashScreenToolStripMenuItem.Text = @"Show Splash Screen";
            }
            else
            {
                Visible = true;
                hideShowSplashScreenToolStripMenuItem.Text = @"Hide Splash Screen";
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the notifyIconDRInitializationTrayIcon control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void notifyIconDRInitializationTrayIcon_DoubleClick(object sender, EventArgs e)
        {
            if (Visible == false)
            {
                // Goes through the menu item so its caption stays in step with the form's
                // visibility. Double-clicking does nothing while the form is visible.
                hideShowSplashScreenToolStripMenuItem.PerformClick();
            }
        }

        /// <summary>
        /// Handles the Enter event of the drTextBoxClassRunningOn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void drTextBoxClassRunningOn_Enter(object sender, EventArgs e)
        {
            // Moves focus to a label so that this control cannot hold focus or show a caret.
            labelVersionInfo.Focus();
        }

        #endregion


    }
}
