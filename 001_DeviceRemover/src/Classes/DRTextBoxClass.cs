using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace DeviceRemover.Classes
{
    /// <summary>
    /// Contains methods and properties to handle Device Remover TextBox Control. 
    /// This class inherits TextBox Class.
    /// </summary>
    internal sealed class DRTextBoxClass : TextBox
    {
        /// <summary>
        /// emptyTextBoxBackgroundMessage holds a message for a text box control that is empty.
        /// </summary>
        private string emptyTextBoxBackgroundMessage;

        /// <summary>
        /// Object container to hold any temporary Type here
        /// </summary>
        private object tagEx;

        /// <summary>
        /// WndProc hook delegate declaration.
        /// </summary>
        public delegate void WndProcHookDelegate(ref Message m);

        private WndProcHookDelegate wndProcHook = null;

        /// <summary>
        /// WndProc hook event
        /// </summary>
        public event WndProcHookDelegate WndProcHook
        {
            // Synchronized locks on this instance, so adding and removing hook handlers from
            // different threads cannot lose a combination of the delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { wndProcHook += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { wndProcHook -= value; }
        }

        /// <summary>
        /// Standard Constructor of DeviceRemover.Classes.DRTextBoxClass Class
        /// </summary>
        public DRTextBoxClass()
        {
            // The setting is read once, at construction, so changing it later affects only
            // controls created afterwards.
            if (Globals.DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            // The handler is attached to a static event, which keeps this control reachable until
            // Dispose removes it again.
            DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);

        }

        #region Control Public Events Handling

        #region MouseEvents


        private void DRTextBoxClass_MouseDown(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region DragEvents

        private void DRTextBoxClass_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void DRTextBoxClass_DragEnter(object sender, DragEventArgs e)
        {
            // A read-only box leaves the effect untouched, so it keeps its default of None and the
            // drop is refused.
            if (!(this.ReadOnly))
            {
                // Copy is offered for plain, Unicode, OEM or RTF text; any other data is refused
                // with None.
                if (e.Data.GetDataPresent(DataFormats.Text) || e.Data.GetDataPresent(DataFormats.UnicodeText) || e.Data.GetDataPresent(DataFormats.OemText) || e.Data.GetDataPresent(DataFormats.Rtf))
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        #endregion

        #endregion


        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {

            // This control is passed along as the target so the shared handler knows which control
            // raised the event.
            return DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Property to hold Empty Text Box Message.
        /// </summary>
        [Category("TextBox-Class Extended Features"), Description("The text that will be shown in a empty TextBox control."), Browsable(true), Bindable(false), ReadOnly(false), DesignOnly(false), DefaultValue("")]
        public string EmptyTextMessage
        {
            get
            {
                return (emptyTextBoxBackgroundMessage);
            }
            set
            {
                emptyTextBoxBackgroundMessage = value;
            }
        }

        #region Public Control XTRA Properties

        /// <summary>
        /// Property to hold extended Object Information.
        /// </summary>
        [Category("Extra Properties"), Description("Property to hold extended Object Information."), Browsable(true), Bindable(false), ReadOnly(false), DesignOnly(false), DefaultValue("")]
        public object TagEx
        {
            get
            { return (tagEx); }
            set
            { tagEx = value; }
        }

        #endregion

        #region Control Public Methods
        /// <summary>
        /// Method to set a Control Style.
        /// </summary>
        public void SetControlStyle(ControlStyles ControlStyle, bool Apply)
        {
            this.SetStyle(ControlStyle, Apply);
        }

        /// <summary>
        /// Method to Hook Control WndProc Method.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Hook subscribers see the message before the base TextBox processes it and receive it
            // by reference, so a subscriber can change the message the base handler then acts on.
            if (wndProcHook != null)
                wndProcHook(ref m);
            base.WndProc(ref m);
        }

        #endregion

        /// <summary>
        /// This hides Control.Dispose rather than overriding it; the override of Dispose(bool)
        /// below also removes the subscription when disposed through a base reference.
        /// </summary>
        public new void Dispose()
        {

            // Removing a freshly created delegate works because delegate equality compares target
            // and method, so it matches the one added in the constructor.
            DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);

            base.Dispose();

        }

        /// <summary>
        /// Removes the static event subscription on every dispose path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Declarations to restore Designer Compatibility
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
    }
}
