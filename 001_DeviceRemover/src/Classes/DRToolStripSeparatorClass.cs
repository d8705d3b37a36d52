namespace DeviceRemover.Classes
{
    using System.Windows.Forms;
    using System.ComponentModel;

    using static DeviceRemover.Globals.DRStaticMethods;

    /// <summary>
    /// Main ToolStripSeparator Class Constructor.
    /// </summary>
    internal sealed class DRToolStripSeparatorClass :
        ToolStripSeparator
    {
        //Object Variables
        private object tagEx = null;

        /// <summary>
        /// Create a new ToolStripSeparator and generate all the needed object instances. 
        /// </summary>
        public DRToolStripSeparatorClass()
        {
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
        /// Clean up any resources being used when disposed through the base disposal path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //Detach the DeviceRemoverInternalEvent event handler from the global DeviceRemoverInternalEvent event handler.
            DeviceRemoverOperations.DeviceRemoverInternalEvent 
                -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);

            //Call the dispose method of the base class.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clone new ToolStripSeparator BY REFERENCE created with the same attributes of the calling one. 
        /// </summary>
        public DRToolStripSeparatorClass Clone(bool RemoveEventHandlers)
        {
            //Create a new object.
            DRToolStripSeparatorClass drC;

            // MemberwiseClone copies every field shallowly and runs no constructor, so the clone
            // shares tagEx and every other referenced object with the original, and subscribes no
            // handler of its own to the internal event channel.
            drC = (DRToolStripSeparatorClass)this.MemberwiseClone();

            // Because the copy is shallow, it holds the original's Events list; disposing that
            // would drop the original's handlers too, so the copy's reference is cleared instead
            // and it makes an empty list of its own.
            if (RemoveEventHandlers)
            {
                typeof(Component).GetField("events", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(drC, null);
            }

            // Callers get a separate separator object whose reference fields still point to the
            // original's objects.
            return drC;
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
            get { return tagEx; }
            set { tagEx = value; return; }
        }
    }
}
