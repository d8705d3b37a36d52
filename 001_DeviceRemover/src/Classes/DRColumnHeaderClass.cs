/*
 * Column header that subscribes to the program-wide static internal event when constructed and
 * passes every event it receives to the shared handler, naming itself as the target. The
 * subscription is removed by Dispose(true) and again by the finalizer. TagEx holds one extra
 * object for callers.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using static DeviceRemover.Globals.DRStaticMethods;

#endregion


namespace DeviceRemover.Classes
{
	#region DeviceRemover ColumnHeader Class Definition

	internal class DRColumnHeaderClass : ColumnHeader
	{
		public DRColumnHeaderClass()
		{
			// The static event stores this delegate, and the delegate is bound to this instance.
			DeviceRemoverOperations.DeviceRemoverInternalEvent += new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			// Whatever the shared handler returns is passed back to the code that raised the
			// event.
			return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		~DRColumnHeaderClass()
		{
			// Removing a new delegate instance works because delegates with the same target and
			// method compare equal.
			DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
			base.Dispose(disposing);
		}

		#region Customization Properties

		/// <summary>
		/// Backing field for TagEx. This class never reads it.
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
