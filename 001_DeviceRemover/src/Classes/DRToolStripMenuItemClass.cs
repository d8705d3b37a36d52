/*
 * Menu item that can demand a confirmation before its Click is raised, and that subscribes to the
 * program-wide internal event like the other controls. When MenuItemExecutesPrivilegedOperation is
 * set, OnClick passes the command type and a set of description strings to the privilege prompt.
 * If no strings were given, it builds a description from the item's Text, and a Cancel answer
 * stops the click. Being a ToolStripItem rather than a Control, it has no double-buffering style
 * to set, and Clone makes a shallow copy that can drop the copied event handler list.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DeviceRemover.Classes
{
    internal sealed class DRToolStripMenuItemClass : ToolStripMenuItem
    {
        #region Members
        /// <summary>
        /// Set to true in the constructor; nothing in this class reads it.
        /// </summary>
        private bool menuItemAvailableforUser;
        private bool menuItemExecutesPrivilegedOperation;
        /// <summary>
        /// Passed to the privilege prompt in OnClick together with the strings below.
        /// </summary>
        private Globals.DRDataStructures.PrivilegedCommandType menuItemPrivilegedCommandType;
        /// <summary>
        /// When this is null, OnClick builds a single description from Text instead.
        /// </summary>
        private string[] menuItemPrivilegedCommandTypeStrings;
        #endregion
        
        #region Properties
        public bool MenuItemAvailableForUser
        {
            get { return this.menuItemAvailableforUser; }
            set { this.menuItemAvailableforUser = value; }
        }
 
        #region Extra Properties
        private object tagEx;

        [Category("Extra Properties"), Browsable(true), ReadOnly(false), Bindable(false), DesignOnly(false), DefaultValue(""),
         Description("Property to hold extended Object Information.")]
        public object TagEx
        {
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }

        [Category("Extra Properties"), Browsable(true), ReadOnly(false), Bindable(false), DesignOnly(false), DefaultValue(""),
         Description("Property for holding the menu items executing Privileged Operations.")]
        public Globals.DRDataStructures.PrivilegedCommandType MenuItemPrivilegedCommandType
        {
            get { return this.menuItemPrivilegedCommandType; }
            set { this.menuItemPrivilegedCommandType = value; }
        }

        [Category("Extra Properties"), Browsable(true), ReadOnly(false), Bindable(false), DesignOnly(false), DefaultValue(""),
         Description("Additional properties for holding the menu items executing Privileged Operations.")]
        public string[] MenuItemPrivilegedCommandTypeStrings
        {
            get { return this.menuItemPrivilegedCommandTypeStrings; }
            set { this.menuItemPrivilegedCommandTypeStrings = value; }
        }

        [Category("Extra Properties"), Browsable(true), ReadOnly(false), Bindable(false), DesignOnly(false), DefaultValue(""),
         Description("Property for marking the menu item executing a Privileged Operation.")]
        public bool MenuItemExecutesPrivilegedOperation
        {
            get { return this.menuItemExecutesPrivilegedOperation; }
            set { this.menuItemExecutesPrivilegedOperation = value; }
        }
        #endregion

        #endregion

        #region Constructor
        public DRToolStripMenuItemClass() : base()
        {
            this.menuItemAvailableforUser = true;
            Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Hands the event, with this item as the target, to the shared handler and returns its
        /// result.
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            return Globals.DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Removes the handler before the base disposal runs.
        /// </summary>
        public new void Dispose()
        {
            Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose();
        }

        /// <summary>
        /// A plain Dispose() also reaches here through base.Dispose(), so the handler is removed
        /// twice; the second removal finds nothing and has no effect.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs OnClick directly with the caller's arguments, so the privilege prompt applies just
        /// as it does for a user click.
        /// </summary>
        public void PerformOnClick(EventArgs e)
        {
           OnClick(e);
        }


        protected override void OnClick(EventArgs e)
        {
           // Items that are not marked privileged go straight to the base click.
           if (this.menuItemExecutesPrivilegedOperation)
           {
              string[] commandStrings = this.menuItemPrivilegedCommandTypeStrings;
              if (commandStrings == null)
              {
                 try
                 {
                    // Strips the ellipsis and the & mnemonic marker, so Text "&Remove Device..."
                    // gives "Requested Operation: Remove Device". A null Text makes Replace throw,
                    // and the catch then passes null strings to the prompt.
                    commandStrings = new string[] { "Requested Operation: " + this.Text.Replace("...", string.Empty).Replace("&", string.Empty).Trim() };
                 }
                 catch
                 {
                    commandStrings = null;
                 }
              }
              // Only Cancel stops the click; any other result lets base.OnClick raise Click.
              if (Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(this.menuItemPrivilegedCommandType, commandStrings) == DialogResult.Cancel)
                 return;
           }
           base.OnClick(e);
        }

        /// <summary>
        /// MemberwiseClone is shallow, so reference fields such as the command string array are
        /// shared with the original. When requested, the copy gets an empty handler list of its
        /// own in place of the shared one.
        /// </summary>
        public DRToolStripMenuItemClass Clone(bool RemoveEventHandlers)
        {
             DRToolStripMenuItemClass clonedInstance;
             // MemberwiseClone runs no constructor, so the copy never subscribes to the internal
             // event.
             clonedInstance = base.MemberwiseClone() as DRToolStripMenuItemClass;
             if (RemoveEventHandlers)
                 typeof(Component).GetField("events", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(clonedInstance, null);
             return clonedInstance;
        }
        #endregion
    }
}
