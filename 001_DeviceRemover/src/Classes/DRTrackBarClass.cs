/*
 * Trackbar that can turn on double-buffered painting and that takes part in the program-wide
 * internal event. Double buffering is decided once, from the configuration flag, at construction.
 * Each event it receives goes to the shared handler with the trackbar as the target. Dispose(true)
 * and the finalizer both unsubscribe, and TagEx carries one extra object.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;

#endregion


namespace DeviceRemover.Classes
{
	#region DeviceRemover TrackBar Class Definition

	internal class DRTrackBarClass : TrackBar
	{
		public DRTrackBarClass() : base()
		{
			// The flag is read only here, so changing the configuration later has no effect on
			// trackbars that already exist.
			if(DeviceRemoverConfiguration.DoubleBufferControls)
			{
				// AllPaintingInWmPaint skips separate background erasing, and
				// OptimizedDoubleBuffer draws into an off-screen buffer; together they reduce
				// flicker.
				SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			}

			// Subscribing makes the static event hold a delegate bound to this control.
			DeviceRemoverOperations.DeviceRemoverInternalEvent += new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			// The shared handler gets the trackbar itself, so it can act on this specific control.
			return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		/// <summary>
		/// The subscription is removed on dispose and by this finalizer, using an equal delegate.
		/// </summary>
		~DRTrackBarClass()
		{
			DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
			}

			base.Dispose(disposing);
		}
		
		#region Customization Properties

		/// <summary>
		/// Backing field for TagEx; nothing in this class reads it.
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
