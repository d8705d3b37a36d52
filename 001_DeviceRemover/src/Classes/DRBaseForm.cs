using DeviceRemover.Forms;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRWin32API;
using DeviceRemover.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using static DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations;
using DRStaticData = DeviceRemover.Globals.DRStaticData;
using DRStaticMethods = DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// BaseForm object for all application custom forms.
    /// </summary>
    internal class DRBaseForm : Form
    {
        #region DRBaseForm_Private_Fields
        private DRToolStripMenuItemClass EnableWindowBluring;
        private DRToolStripMenuItemClass AlphaBlendWindow;
        private DRToolStripMenuItemClass WindowStyle;
        private IContainer components = null;
        #endregion End_of_DRBaseForm_Private_Fields

        #region Public Events
        /// <summary>
        /// Event to handle Windows WndProc.
        /// </summary>
        /// <param name="m"></param>
        public delegate void WndProcHookDelegate(ref Message m);
        /// <summary>
        /// Subscribers see each message before the switch below and before base.WndProc; the
        /// message is passed by ref, so any change they make is what the rest of WndProc handles.
        /// </summary>
        public event WndProcHookDelegate WndProcHook;

        /// <summary>
        /// Event to handle ProcessCmdKey.
        /// </summary>
        /// <param name="m"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        public delegate bool ProcessCmdKeyPressedDelegate(ref Message msg, Keys keyData);
        /// <summary>
        /// With several subscribers only the last one's return value is used, as with any multicast
        /// delegate; true marks the key as handled and skips base.ProcessCmdKey.
        /// </summary>
        public event ProcessCmdKeyPressedDelegate ProcessCmdKeyPressed;
        #endregion End_of_Public_Events

        #region Public_Properties
        /// <summary>
        ///  Extra container object.
        /// </summary> 
        [Category("Extra Properties"), Description("Property to hold extended Object Information.")]
        [Browsable(true),Bindable(false), DesignOnly(false), ReadOnly(false), DefaultValue("")]
        public object TagEx { get; set; }
        #endregion End_of_Public_Properties

        #region Internal_Properties
        /// <summary>
        /// Form Centering Flag.
        /// </summary> 
        [Category("Extra Properties"), Description("Enables or disables form centering in missing form parent.")] 
        [Browsable(true), Bindable(false), DesignOnly(false), ReadOnly(false), DefaultValue("")]
        public bool DisableFormCenteringOnMissingParent { get; set; }

        /// <summary>
        /// Hold previous form WindowState.
        /// </summary>
        internal FormWindowState WindowStatePrevious { get; set; }
        #endregion End_of_Internal_Properties

        #region DRBaseForm Constructors
        public DRBaseForm()
        {
            InitializeComponent();
            // Attaches the HandleCreated and Load handlers; they must be attached before the
            // window handle exists, or the system menu is never extended and the Load extras never
            // run.
            InitializeStartupData();

            // Save form Globals.
            try
            {
                // The form is both key and value; the check keeps Add from throwing for a form
                // already registered.
                if (!DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms.ContainsKey(this))
                {
                    // This registration and the static event subscription below keep the form
                    // reachable until Dispose() undoes both.
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms.Add(this, this);
                }
            }
            catch { }

            // Add our event handler for DS related operations.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += DeviceRemoverOperations_DeviceRemoverInternalEvent;
        }

        /// <summary>
        /// Handle application inter-process events ...
        /// </summary> 
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Dispose all form resources ...
        /// </summary> 
        public new void Dispose()
        {
            // Remove our event handler for DS related operations.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;

            // Remove form Globals.
            try
            {
                // This method hides Form.Dispose instead of overriding it; Dispose(bool) repeats
                // the unsubscribe and removal, so a call through Form or IDisposable cleans up too.
                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms.Remove(this);
                DRStaticMethods.DebuggingOperations.CleanupGlobalFormsCollection();
            }
            catch { }

            base.Dispose();
        }
        #endregion End_of_DRBaseForm_Constructors

        #region DRBaseForm_Private_Methods
        /// <summary>
        /// Initialize Common startup settings for project forms ...
        /// </summary>
        private void InitializeStartupData()
        {
            // Ignore all Control cross-thread calls !
            Control.CheckForIllegalCrossThreadCalls = false;

            // Required to get key events ...
            KeyPreview = true;

            // Optionally activate double buffering on DC..
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                // Activate the the DoubleBufferedControl.
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer,true);
            }

            // Add event handlers to alter the form System Menu ...
            HandleCreated += DRBaseForm_HandleCreated;

            // Add Form_load event handler .. used form centering on missing parent and UI extras installation.
            Load += DRBaseForm_Load;
        }

        /// <summary>
        /// Add Extra UI Components to the form ...
        /// </summary>
        private void InitializeUserInterfaceExtras()
        {
            MenuStrip tMenuStrip = null;
            // Called from Load, so controls added by derived constructors already exist. Only
            // direct children are searched and the first menu strip found is used; splash and main
            // forms get no Window Style menu.
            if (!(this is DRSplashForm) && !(this is DRMainForm))
            {
                foreach (Control varControl in Controls)
                {
                    if (varControl is DRMenuStripClass || varControl is MenuStrip)
                    {
                        // DRMenuStripClass must derive from MenuStrip for this cast to succeed.
                        tMenuStrip = (MenuStrip)varControl;
                        break;
                    }
                    // Pumps pending messages once for each control checked before a menu strip is
                    // found. Not under Mono: there Load runs while the window is still being made,
                    // when InvokeRequired is false on every thread, so a click taken here would let
                    // its worker threads use the window directly.
                    if (Environment.OSVersion.Platform != PlatformID.Unix)
                        Application.DoEvents();
                }
            }
            // Without a menu strip no items are created, and EnableWindowBluring stays null.
            if (tMenuStrip != null)
            {
                // ADD Window Settings MENU ITEM
                WindowStyle = new DRToolStripMenuItemClass();
                WindowStyle.Text = "Window &Style";

                // Adding Sub-Menu Item ...
                AlphaBlendWindow = new DRToolStripMenuItemClass();
                AlphaBlendWindow.Text = "&Enable Alpha Blending";
                AlphaBlendWindow.Click += AlphaBlendWindow_Click;
                WindowStyle.DropDownItems.Add(AlphaBlendWindow);

                // If supported then Add BlurBehind Window option ...
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper && DRStaticData.WindowsEnvironment.IsWindowsAeroActivated == TriStateResult.True)
                {
                    // Adding Sub-Menu Item ...
                    EnableWindowBluring = new DRToolStripMenuItemClass();
                    EnableWindowBluring.Text = "&Enable Window Bluring";
                    EnableWindowBluring.Click += EnableWindowBluring_Click;

                    // Make sure that Windows theming is enabled (This does not apply on W2K) ...
                    if (!DRStaticData.WindowsEnvironment.IsWindowsW2K)
                    {
                        // The item is created only on Vista or later with Aero on, and hidden
                        // while theming is off; WndProc updates this on WM_THEMECHANGED.
                        EnableWindowBluring.Visible = DRStaticMethods.WindowsInformation.IsWindowsThemingEnabled() == TriStateResult.True;
                    }

                    // Add the menu item to the pane.
                    WindowStyle.DropDownItems.Add(EnableWindowBluring);
                }

                // Insert Windows WindowStyle menu ...
                tMenuStrip.Items.Add(WindowStyle);
            }

            
        }
        #endregion End_of_DRBaseForm_Private_Methods

        #region DRBaseForm_Events
        /// <summary>
        /// Intercept form creation event to update SystemMenu.
        /// </summary>
        private void DRBaseForm_HandleCreated(object sender, EventArgs e)
        {
            // Runs on every handle creation, so if WinForms recreates the handle the items are
            // appended to the new window's menu again.
            ModifySystemMenu();
        }

        /// <summary>
        /// Event to Enable/Disable Blur Behind Window option.
        /// </summary> 
        private void EnableWindowBluring_Click(object sender, EventArgs e)
        {
            var varToolStripItemSender = (DRToolStripMenuItemClass)sender;
            // The item's Checked state is the only record of whether blur is on; each click flips
            // it and applies the new state.
            if (varToolStripItemSender.Checked)
            {
                varToolStripItemSender.Checked = false;
                ControlOperations.EnableWindowBlurBehind(Handle, false, true);
            }
            else
            {
                varToolStripItemSender.Checked = true;
                ControlOperations.EnableWindowBlurBehind(Handle, true, true);
            }
        }

        /// <summary>
        /// Event to Enable/Disable Alpha Blending on Window.
        /// </summary> 
        private void AlphaBlendWindow_Click(object sender, EventArgs e)
        {
            var varToolStripItemSender = (DRToolStripMenuItemClass)sender;
            if (varToolStripItemSender.Checked)
            {
                varToolStripItemSender.Checked = false;
                // AllowTransparency is set in both branches; unchecking returns to Opacity 1,
                // fully opaque, and checking sets 0.5, half transparent.
                AllowTransparency = true;
                Opacity = 1d;
            }
            else
            {
                varToolStripItemSender.Checked = true;
                AllowTransparency = true;
                Opacity = 0.5d;
            }
        }

        /// <summary>
        /// Add new menu command item to the system menu.
        /// </summary> 
        private void ModifySystemMenu()
        {
            // The splash form keeps the default system menu.
            if (!(this is DRSplashForm))
            {
                var varHandle = User32API.GetSystemMenu(Handle, false);
                // The IDs 11134 and 11124 appended below are the values WndProc compares WParam
                // against, so both places must change together.
                if (varHandle != IntPtr.Zero)
                {
                    // 1. Adding separator ...
                    User32API.AppendMenu(varHandle, SysMenuCommands.MF_SEPARATOR, 0, string.Empty);

                    // 2. Adding the Shell Menu ...
                    User32API.AppendMenu(varHandle, SysMenuCommands.MF_STRING, 11134, "Run Windows Command Shell ...");

                    // 3. Adding separator ...
                    if (this is DRCommandShellForm == false)
                    {
                       // The command shell form leaves out the item that would show itself.
                       User32API.AppendMenu(varHandle, SysMenuCommands.MF_SEPARATOR, 0, string.Empty);
                       User32API.AppendMenu(varHandle, SysMenuCommands.MF_STRING, 11124, "Show Device Remover Shell ...");
                    }
 
                    // 4. Resize the form to show the new item ...
                    User32API.DrawMenuBar(Handle);
                }
            }
        }

        /// <summary>
        /// Automatically Load the form into the presentation center.
        /// </summary>
        private void DRBaseForm_Load(object sender, EventArgs e)
        {
            {
                // Center the form on the screen, if no parent form exist ...
                if (!DisableFormCenteringOnMissingParent)
                {
                    // Parent is the containing control, not the Owner, so a top-level form,
                    // including a dialog shown with an owner, counts as having no parent and is
                    // centered on screen.
                    if (Parent == null)
                    {
                        // These two forms keep the position they set themselves.
                        if (!(this is DRSplashForm) && !(this is DRDRWorkingForm))
                        {
                            ControlOperations.CenterFormLocationOnScreen(this);
                        }
                    }
                }

                // Add Extra User Interface capabilities and/or Custom ToolStrip Menus
                InitializeUserInterfaceExtras();
            }
        }
        #endregion End_of_DRBaseForm_Events

        #region DRBaseForm_WndProc
        /// <summary>
        /// Intercept Window messages for application ...
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Pass the Window message on to the parent FORM ...
            if (WndProcHook != null)
                WndProcHook(ref m);

            //Determine if we specified a system menu command object so we can do something specific ...
            switch (m.Msg)
            {
                case (int)WindowsMessages.WM_SYSCOMMAND:
                    var varMenuItemParamValue = m.WParam;
                    // Compared exactly against the ID given to AppendMenu.
                    if (varMenuItemParamValue.ToInt32() == 11134)
                    {
                        try
                        {
                            ConsoleWriteLine("Executing Windows Shell \"cmd.exe\" ...");
                            // Disposing the returned Process only releases its handle and the
                            // shell keeps running; a null return is allowed by using and does not
                            // throw.
                            using (Process.Start("cmd.exe", GetCMDConsoleStartCommandLine(ConsoleColor.White, ConsoleColor.Black, DRStaticData.UserEnvironmentInformation.UserName))) { }
                            ConsoleWriteLine("Executing Windows Shell \"cmd.exe\" ... success.");
                        }
                        catch (Exception message)
                        {
                            DebuggingOperations.OutputDebugStringWarning("Executing \"cmd.exe\" failed. Reason: " + message.Message);
                        }
                    }

                    // The shell form is one shared instance and is only shown while hidden, so
                    // choosing the item while it is visible does nothing.
                    if (m.WParam.ToInt32() == 11124 && !DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Visible)
                    {
                        if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.WindowState == FormWindowState.Minimized)
                        {
                            // Restored first because Show alone leaves a minimized window
                            // minimized.
                            User32API.ShowWindow(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Handle, ShowWindowConstants.Restore);
                        }
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Show();
                    }
                    break;

                case 794: // WM_THEMECHANGED
                    // Windows theme has changed so we update the menu item enabled state accordingly ...
                    if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper && WindowsInformation.IsVistaSevenEightAeroActive() == TriStateResult.True)
                    {
                        // Null when the blur item was never created: no menu strip, a splash or
                        // main form, or Aero off when the form loaded.
                        if (EnableWindowBluring != null)
                        {
                            EnableWindowBluring.Visible = WindowsInformation.IsWindowsThemingEnabled() == TriStateResult.True;
                        }
                    }
                    break;
            }

            // Pass the Window message on to the base FORM ...
            base.WndProc(ref m);
        }
        #endregion End_of_DRBaseForm_WndProc

        #region DRBaseForm_Key_Handling
        /// <summary>
        /// Handle key down events, and provide special device remover keys ...
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Catch the CTRL + SHIFT + F12 key command to capture current form screen shots into a clipboard ...
            if (e.Control && e.Shift && e.KeyCode == Keys.F12)
            {
                // Declared outside the try so finally can dispose it whichever path is taken.
                Bitmap tempBitmap = null;
                try
                {
                    Exception tempException;
                    long tempFormshotSize;
                    if (GraphicsOperations.ScreenshotFromControl(this, out tempBitmap, out tempFormshotSize, out tempException))
                    {
                        // FromHbitmap builds a separate Image; that image goes to the clipboard,
                        // and tempBitmap is disposed in finally.
                        using (var image = Image.FromHbitmap(tempBitmap.GetHbitmap()))
                        {
                            DebuggingOperations.OutputDebugStringDebug("Formshot made from \"" + Name + "\". Memory Size in Bytes: " + tempFormshotSize);
                            Clipboard.SetImage(image);
                        }
                    }
                    else
                    {
                        // Sends the failure to the catch below; a null exception here becomes a
                        // NullReferenceException, which is logged as well.
                        throw tempException;
                    }
                }
                catch (Exception message)
                {
                    DebuggingOperations.OutputDebugStringWarning("Formshot failed. Reason: " + message);
                    // Failed to get Screenshot ...
                }
                finally
                { 
                    // Make sure to dispose bitmap data.
                    if (tempBitmap != null)
                    {
                        try
                        {
                            tempBitmap.Dispose();
                        }
                        catch { }
                    }
                }
            }

            // Catch the CTRL + SHIFT + F11 key command to open a Windows command shell ...
            if (e.Control && e.Shift && e.KeyCode == Keys.F11)
            {
                try
                {
                    using (Process.Start("cmd.exe", GetCMDConsoleStartCommandLine(ConsoleColor.White, ConsoleColor.Black, DRStaticData.UserEnvironmentInformation.UserName))) { }
                }
                catch (Exception message)
                {
                    DebuggingOperations.OutputDebugStringWarning("Executing \"cmd.exe\" failed. Reason: " + message.Message);
                }
            }

            // Catch the CTRL + SHIFT + F10 key command to open a Task Manager for OS ...
            if (e.Control && e.Shift && e.KeyCode == Keys.F10)
            {
                try
                {
                    using (Process.Start("taskmgr.exe")) { }
                }
                catch (Exception message)
                {
                    DebuggingOperations.OutputDebugStringWarning("Executing \"taskmgr.exe\" failed. Reason: " + message.Message);
                }
            }

            // Catch the CTRL + SHIFT + F5 key command to execute DeviceRemoverCleanup utility  ...
            if (e.Control && e.Shift && e.KeyCode == Keys.F5)
            {
                try
                {
                    DeviceRemoverOperations.RunDeviceRemoverCleanupUtility_ThrowsException();
                }
                catch (Exception message)
                {
                    DebuggingOperations.OutputDebugStringWarning("Executing DeviceRemoverCleanup failed. Reason: " + message.Message);
                }
            }

            // Catch the CTRL + SHIFT + F6 key command to pass DebugBreak to Kernel32 ...
            if (e.Control && e.Shift && e.KeyCode == Keys.F6)
            {
                try
                {
                    DebuggingOperations.OutputDebugStringWarning("Calling kernel32.dll::DebugBreak()");
                    Kernel32API.DebugBreak();
                }
                catch (Exception message)
                {
                    DebuggingOperations.OutputDebugStringWarning("Calling kernel32.dll::DebugBreak() failed. Reason: " + message.Message);
                }
            }

            // Catch the CTRL + ALT + F1 key command to open a Custom DeviceRemover extended PropertyGrid ...
            if (e.KeyCode == Keys.F1 && e.Control && e.Alt)
            {
                try
                {
                    // ActiveControl is null when no control has focus; the exception that follows
                    // ends in the empty catch and no editor opens.
                    var varActiveControl = ActiveControl;
                    // The caption joins the module file name, the full type name and the control
                    // name, so a control "applyButton" of type A.B in module "X.exe" gives
                    // "X.exe.A.B::applyButton".
                    var propertyGridForm = new DRObjectPropertyEditorForm(this, varActiveControl.Name, varActiveControl.GetType().Module.Name + "." + varActiveControl.GetType().FullName + "::" + varActiveControl.Name, Resources.DRWindow) { SelectedObject = varActiveControl };
                    propertyGridForm.ShowPropertyDialog(this);
                }
                catch { }
            }

            // Event for extra keyboard shortcuts implementations ...
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Process CmdKey Events when keyboard is pressed ...
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Check for custom key handing implementations ...
            bool tempSuppressKey = false;
            // Null when nothing has subscribed; the key then goes straight to the base.
            if (ProcessCmdKeyPressed != null)
            {
                tempSuppressKey = ProcessCmdKeyPressed(ref msg, keyData);
            }

            // Does someone request terminating regular key operation ?
            if (tempSuppressKey)
            {
                return true;
            }
            else
            {
                // Pass control ...
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        #endregion End_of_DRBaseForm_Key_Handling

        #region DRBaseForm_Help
        /// <summary>
        /// Help request intercept and showing custom DR help button.
        /// </summary>
        private void DRBaseForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The splash and main forms do not show application help from here.
            if (!(this is DRSplashForm) && !(this is DRMainForm))
            {
                ShowApplicationHelp(this);
            }
        }
        #endregion End_of_DRBaseForm_Help

        #region DRBaseForm_Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms.Remove(this);
                    DRStaticMethods.DebuggingOperations.CleanupGlobalFormsCollection();
                }
                catch { }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer initialization of the form.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 264);
            Name = "DRBaseForm";
            Text = "DRBaseForm";
            HelpRequested += DRBaseForm_HelpRequested;
            ResumeLayout(false);
        }
        #endregion End_of_DRBaseForm_Designer
    }
}
