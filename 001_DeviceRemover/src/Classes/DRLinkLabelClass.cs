namespace DeviceRemover.Classes
{
    using System.Media;
    using System.Windows.Forms;
    using System.ComponentModel;

    using static DeviceRemover.Globals.DRStaticData;
    using static DeviceRemover.Globals.DRStaticMethods;

    /// <summary>
    /// Main LinkLabel Class Constructor.
    /// </summary>
    internal sealed class DRLinkLabelClass :
        LinkLabel
    {
        //Object Variables
        private object tagEx = null;
        /// <summary>
        /// The Text setter reads this field, so it must be assigned before any Text assignment made
        /// through this class.
        /// </summary>
        private DRToolTipClass drToolTipButton = null;

        /// <summary>
        /// Create a new LinkLabel and generate all the needed object instances. 
        /// </summary>
        public DRLinkLabelClass()
        {
            // The configuration flag is read once per instance, so changing it later affects only
            // labels created afterwards.
            if (DeviceRemoverConfiguration.DoubleBufferControls)
            {
                //Add the current control style and double buffering style to the 
                //existing control styles.	
                // For further reference you can visit this link: 
                // http://msdn.microsoft.com/en-us/library/system.windows.forms.controlstyles.aspx
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            // Initialize local variables.
            InitializeInternalData();

            //Attach the DeviceRemoverInternalEvent event handler to the global DeviceRemoverInternalEvent event handler.
            DeviceRemoverOperations.DeviceRemoverInternalEvent += 
                new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }

        /// <summary>
        /// InitializeInternalData
        /// </summary>
        private void InitializeInternalData()
        {
            // One tooltip per label, created in the constructor ahead of any Text assignment that
            // goes through the override below.
            drToolTipButton = new DRToolTipClass();
        }

        /// <summary>
        /// DeviceRemoverOperations_DeviceRemoverInternalEvent
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent
            (object deviceRemoverEvent, object wParam, object lParam)
        {
            //Return the DeviceRemoverInternal object handler.
            return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }
        
        /// <summary>
        /// LinkLabel text Property.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }

            // The tooltip is refreshed on every assignment. A null value throws at Replace after
            // base.Text has already been set. Ampersands are stripped so mnemonic markers do not
            // show, for example "&Help" gives a tooltip ending in "Help".
            set
            {
                // Update base class Text property.
                base.Text = value;

                // Update ToolTip text property.
                drToolTipButton.SetToolTip(this, "Click on the link to open the address to:\n" + value.Replace("&", string.Empty)); ;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public new void Dispose()
        {
            //Detach the DeviceRemoverInternalEvent event handler from the global DeviceRemoverInternalEvent event handler.
            DeviceRemoverOperations.DeviceRemoverInternalEvent 
                -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            
            //Call the dispose method of the base class.
            base.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used, also when disposed through a base reference.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //Detach the DeviceRemoverInternalEvent event handler from the global DeviceRemoverInternalEvent event handler.
                DeviceRemoverOperations.DeviceRemoverInternalEvent 
                    -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);

                //Release the tooltip.
                drToolTipButton.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Exetended Information Property.
        /// </summary>
        [Category("Extra Properties"),
        Description("Property to hold extended Object Information."),
        Browsable(true),
        ReadOnly(false),
        Bindable(false),
        DefaultValue(""),
        DesignOnly(false)]
        public new object TagEx
        {
            // Plain storage for caller data. The field starts as null, and the value is never read
            // by this class.
            get {return tagEx;}
            set {tagEx = value;}
        }
    }
}
