using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Classes
{
	/// <summary>
	/// A toolbar text box that carries an extra object and a bitmap and answers the application's
	/// internal events until Dispose is called.
	/// </summary>
	internal sealed class DRToolStripTextBoxClass : ToolStripTextBox
	{
		object tagEx = null;
		Bitmap image = null;

		public DRToolStripTextBoxClass()
			: base()
		{
			/* Hook up to the Internal Event Handler */
			DeviceRemoverOperations.DeviceRemoverInternalEvent += DeviceRemoverOperations_DeviceRemoverInternalEvent;
		}

		private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		/// <summary>
		/// This hides Component.Dispose; the event is also unhooked in Dispose(bool), so every
		/// disposal path releases this instance from the static event.
		/// </summary>
		public new void Dispose()
		{
			/* UnHook to the Internal Event Handler */
			DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;

			base.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				/* UnHook to the Internal Event Handler */
				DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Property to hold extended Object Information.
		/// </summary>
		[Bindable(false)]
		[Browsable(true)]
		[DesignOnly(false)]
		[DefaultValue("")]
		[ReadOnly(false)]
		[Category("Extra Properties")]
		[Description("Property to hold extended Object Information.")]
		public new object TagEx
		{
			get { return this.tagEx; }
			set { this.tagEx = value; }
		}

		/// <summary>
		/// Property to hold a Bitmap object.
		/// </summary>
		[Bindable(false)]
		[Browsable(true)]
		[DesignOnly(false)]
		[DefaultValue("")]
		[ReadOnly(false)]
		[Description("Property to hold a Bitmap object.")]
		public new Bitmap Image
		{
			get { return this.image; }
			set { this.image = value; }
		}
	}
}
