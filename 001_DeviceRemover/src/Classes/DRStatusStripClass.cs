namespace DeviceRemover.Classes
{
    using System.Windows.Forms;
    using System.ComponentModel;

    using static DeviceRemover.Globals.DRStaticData;
    using static DeviceRemover.Globals.DRStaticMethods;

    /// <summary>
    /// Main StatusStrip Class Constructor.
    /// </summary>
    internal sealed class DRStatusStripClass :
        StatusStrip
    {
        //Object Variables
        private object tagEx = null;

        /// <summary>
        /// Create a new StatusStrip and generate all the needed object instances. 
        /// </summary>
        public DRStatusStripClass()
        {
            // The configuration flag is read once per instance, so changing it later affects only
            // strips created afterwards.
            if (DeviceRemoverConfiguration.DoubleBufferControls)
            {
                //Add the current control style and double buffering style to the 
                //existing control styles.	
                // For further reference you can visit this link: 
                // http://msdn.microsoft.com/en-us/library/system.windows.forms.controlstyles.aspx
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            
            //Attach the DeviceRemoverInternalEvent event handler to the global DeviceRemoverInternalEvent event handler.
            DeviceRemoverOperations.DeviceRemoverInternalEvent += 
                new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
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
        /// Method that handles the Mouse Down event
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected override void OnMouseDown(MouseEventArgs mea)
        {
            // See if the click belongs to any item inside the status strip.
            try
            {
                // The item is looked up from the current cursor position, not from mea.Location.
                // GetItemAt returns null when the pointer is over no item, and reading Text from
                // null then throws into the empty catch below.
                ToolStripItem cTSI = GetItemAt(PointToClient(System.Windows.Forms.Cursor.Position));

                // Only left and right double-clicks act. A single click (Clicks == 1) or any other
                // button does nothing here.
                if (mea.Button == MouseButtons.Left)
                {
                    // Double click
                    if (mea.Clicks > 1)
                    {
                        // Retrieve the status strip text.
                        DRMessageBoxClass.Show(cTSI.Text, FindForm().Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Middle and extra buttons fall through with no action.
                    if (mea.Button == MouseButtons.Right)
                    {
                        // Retrieve the status strip text and copy it to the clipboard.
                        if (mea.Clicks > 1)
                        {
                            // The text is copied as plain text, so a right double-click over an
                            // empty-text item copies an empty string.
                            ControlOperations.SetClipboardText(cTSI.Text, TextDataFormat.Text);
                        }
                    }
                }
            }
            catch { }
            
            // This runs even after an exception is swallowed above, so MouseDown handlers on the
            // strip always see the click.
            base.OnMouseDown(mea);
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
        /// Clean up any resources being used when disposed through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //Detach the DeviceRemoverInternalEvent event handler from the global DeviceRemoverInternalEvent event handler.
                DeviceRemoverOperations.DeviceRemoverInternalEvent
                    -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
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
            get {return tagEx;}
            set { tagEx = value; return; }
        }
    }
}
