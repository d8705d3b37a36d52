/*
 * Three WinForms controls, a tab page, a tab control and a panel, that repeat one pattern. At
 * construction, each enables double buffering when the configuration asks for it and subscribes to
 * the static DeviceRemoverInternalEvent. Its handler passes every event, with the control itself
 * as the first argument, to the shared HandleDeviceRemoverInternalEvent and returns that call's
 * result. Each control unsubscribes when disposed, and each exposes a designer-visible TagEx
 * property. The event is static, so its delegate keeps every subscribed control reachable until
 * the handler is removed; disposal is what releases it.
 */
#region IDE generated Imports Region
using System;
#endregion

#region IDE generated Imports Region
using System.Drawing;
using System.Windows.Forms;
#endregion

#region "Classes.DRTabPageClass"

namespace DeviceRemover.Classes
{
	/// <summary>
	/// Unlike the other two controls here, this class is not sealed, so subclasses inherit the
	/// subscription set up in the constructor.
	/// </summary>
	internal class DRTabPageClass : TabPage
    {
        #region "Class Variables and Objects Region"
        private object tagEx;
        #endregion

        #region "Class events"

        /// <summary>
        /// The control passes itself as the sender, so the shared handler can tell which control
        /// the event is for.
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			return DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}
        #endregion
	
					
		public DRTabPageClass()
		{
			// The configuration flag is read once, at construction; changing it later does not
			// affect controls that already exist.
			if ((DeviceRemover.Globals.DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls))
			{
				//Set DoubleBuffered Styles 
				this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}
			// From this point the static event holds a delegate to this instance, so the instance
			// is not collected until Dispose removes it.
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += this.DeviceRemoverOperations_DeviceRemoverInternalEvent;
		}

		/// <summary>
		/// This hides Control.Dispose rather than overriding it; the Dispose(bool) override below
		/// removes the handler too, so a call through a Control or IDisposable reference unsubscribes.
		/// </summary>
		public new void Dispose()
		{
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= this.DeviceRemoverOperations_DeviceRemoverInternalEvent;
			base.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			// The handler is removed only on the disposing path, not when the runtime calls
			// Dispose(false).
			if (disposing)
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= this.DeviceRemoverOperations_DeviceRemoverInternalEvent;
			base.Dispose(disposing);
		}

		#region "Class Control Properties"
		
		#region "Extra and extended Properties"

		/// <summary>
		/// Holds an extra object per control, separate from Control.Tag. It is stored as given and
		/// nothing in this class reads it.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.ReadOnly(false)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Extra Properties")]
		[System.ComponentModel.Description("Property to hold extended Object Information.")]
		[System.ComponentModel.DesignOnly(false)]
		public object TagEx {
			get { return this.tagEx; }
			set { this.tagEx = value; }
		}
		#endregion

		#endregion


	}

}

#endregion

#region "Classes.DRTabControlClass"

namespace DeviceRemover.Classes
{
	/// <summary>
	/// Same subscription, double-buffering and TagEx pattern as DRTabPageClass, applied to a
	/// TabControl.
	/// </summary>
	internal sealed class DRTabControlClass: TabControl
    {
        #region "Class Variables and Objects Region"
        private object tagEx;
        #endregion

        #region "Class events"

        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			// Forwards the event with this tab control as the target and returns the shared
			// handler's result.
			return DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}
        #endregion
	
					
		public DRTabControlClass()
		{
			// Double buffering depends on the configuration at construction time.
			if ((DeviceRemover.Globals.DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls))
			{
				//Set DoubleBuffered Styles 
				this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}
			// Subscribes this instance to the static event; disposal removes the subscription.
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += this.DeviceRemoverOperations_DeviceRemoverInternalEvent;
		}

		/// <summary>
		/// This hides the base method; the Dispose(bool) override below unsubscribes too, so
		/// disposal through any reference unsubscribes.
		/// </summary>
		public new void Dispose()
		{
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= this.DeviceRemoverOperations_DeviceRemoverInternalEvent;
			base.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribes only when disposing is true.
			if (disposing)
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= this.DeviceRemoverOperations_DeviceRemoverInternalEvent;
			base.Dispose(disposing);
		}

		#region "Class Control Properties"
		
		#region "Extra and extended Properties"

		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.ReadOnly(false)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Extra Properties")]
		[System.ComponentModel.Description("Property to hold extended Object Information.")]
		[System.ComponentModel.DesignOnly(false)]
		public object TagEx {
			get { return this.tagEx; }
			set { this.tagEx = value; }
		}
		#endregion

		#endregion


	}

}

#endregion

#region "Classes.DRPanelClass"

namespace DeviceRemover.Classes
{
	/// <summary>
	/// Panel version of the same pattern.
	/// </summary>
	internal sealed class DRPanelClass : Panel
    {
        #region "Class Variables and Objects Region"
        private object tagEx;
        #endregion
        
        # region "Class events"

        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            // The shared handler receives this panel as its target.
            return DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        #endregion
			
		public DRPanelClass()
		{
			// As with the other two controls, the configuration is read only here.
			if ((DeviceRemover.Globals.DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls))
			{
				//Set DoubleBuffered Styles 
				this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}
			// The static event holds this panel until one of the Dispose paths removes the
			// handler.
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += this.DeviceRemoverOperations_DeviceRemoverInternalEvent;
		}

		/// <summary>
		/// Like the other controls, this Dispose hides the base method; the Dispose(bool) override
		/// below unsubscribes too, so disposal through any type unsubscribes.
		/// </summary>
		public new void Dispose()
		{
			DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= this.DeviceRemoverOperations_DeviceRemoverInternalEvent;
			base.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= this.DeviceRemoverOperations_DeviceRemoverInternalEvent;
			base.Dispose(disposing);
		}

		#region "Class Control Properties"
		
		#region "Extra and extended Properties"

		/// <summary>
		/// Extra object slot for the panel, kept apart from Tag.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.ReadOnly(false)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Extra Properties")]
		[System.ComponentModel.Description("Property to hold extended Object Information.")]
		[System.ComponentModel.DesignOnly(false)]
		public object TagEx {
			get { return this.tagEx; }
			set { this.tagEx = value; }
		}
		#endregion

		#endregion


	}

}

#endregion
