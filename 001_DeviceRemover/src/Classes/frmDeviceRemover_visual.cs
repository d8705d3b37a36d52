/*
 * Three control wrappers share one pattern: a menu item, a data grid view and a numeric up-down.
 * Each subscribes an instance-bound delegate to the program-wide internal event in its constructor
 * and forwards every event to the shared handler, naming itself as the target. Each unsubscribes
 * in Dispose(true) and again in its finalizer. The grid and the up-down also turn on
 * double-buffered painting when the configuration asks for it. Each carries an extra object in
 * TagEx.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticMethods;

#endregion


namespace DeviceRemover.Classes
{
	#region DeviceRemover MenuItem Class Definition

	/// <summary>
	/// MenuItem is a component rather than a Control, so there is no SetStyle to call and no
	/// double-buffering step here.
	/// </summary>
	internal class DRMenuItemClass : MenuItem
	{
		public DRMenuItemClass()
		{
			// The static event now refers to this menu item through the delegate's target.
			DeviceRemoverOperations.DeviceRemoverInternalEvent += new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			// The shared handler receives the menu item as its first argument, and its return
			// value is passed back to the code that raised the event.
			return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Delegates with the same target and method compare equal, so this new instance
				// removes the one added in the constructor.
				DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
			}

			base.Dispose(disposing);
		}

		~DRMenuItemClass()
		{
			// Runs only if Dispose(true) did not already remove the delegate; removing an absent
			// delegate changes nothing.
			DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		#region Customization Properties

		/// <summary>
		/// Backing field for TagEx; the menu item never reads it.
		/// </summary>
		object tagEx;

		[Category("Extra Properties")]
		[Description("Property to hold extended Object Information.")]
		[DefaultValue("")]
		[Bindable(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		[DesignOnly(false)]
		public object TagEx
		{
			get
			{
				return tagEx;
			}

			set
			{
				tagEx = value;
			}
		}

		#endregion
	}

	#endregion


	#region DeviceRemover DataGridView Class Definition

	/// <summary>
	/// Data grid view wrapper with the same event forwarding as the menu item, plus optional double
	/// buffering.
	/// </summary>
	internal class DRDataGridView : DataGridView
	{
		public DRDataGridView()
		{
			// The configuration is read once per grid, at construction.
			if(DeviceRemoverConfiguration.DoubleBufferControls)
			{
				// These styles draw the grid off-screen and skip separate background erasing,
				// which reduces flicker while it repaints.
				SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			}

			DeviceRemoverOperations.DeviceRemoverInternalEvent += new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			// The grid itself is passed as the target, so the shared handler can tell which
			// control received the event.
			return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Unsubscribes only on explicit disposal; finalization is handled by the
				// destructor below.
				DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
			}

			base.Dispose(disposing);
		}

		~DRDataGridView()
		{
			DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		#region Customization Properties

		/// <summary>
		/// Backing field for TagEx; the grid never reads it.
		/// </summary>
		object tagEx;

		[Category("Extra Properties")]
		[Description("Property to hold extended Object Information.")]
		[DefaultValue("")]
		[Bindable(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		[DesignOnly(false)]
		public object TagEx
		{
			get
			{
				return tagEx;
			}

			set
			{
				tagEx = value;
			}
		}

		#endregion
	}

	#endregion


	#region DeviceRemover Numeric UpDown Class Definition

	/// <summary>
	/// Numeric up-down wrapper with the same subscription lifecycle and optional double buffering
	/// as the grid.
	/// </summary>
	internal class DRNumericUpDownClass : NumericUpDown
	{
		public DRNumericUpDownClass()
		{
			// Like the other wrappers, it honours the flag only at construction.
			if(DeviceRemoverConfiguration.DoubleBufferControls)
			{
				SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			}

			DeviceRemoverOperations.DeviceRemoverInternalEvent += new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			// Forwards unchanged, adding only this control as the target.
			return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Equal-delegate removal undoes the subscription made in the constructor.
				DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
			}

			base.Dispose(disposing);
		}

		~DRNumericUpDownClass()
		{
			DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		#region Customization Properties

		/// <summary>
		/// Backing field for TagEx; the up-down never reads it.
		/// </summary>
		object tagEx;

		[Category("Extra Properties")]
		[Description("Property to hold extended Object Information.")]
		[DefaultValue("")]
		[Bindable(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		[DesignOnly(false)]
		public object TagEx
		{
			get
			{
				return tagEx;
			}

			set
			{
				tagEx = value;
			}
		}

		#endregion
	}

	#endregion
}
