#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using static DeviceRemover.Globals.DRStaticMethods;
#endregion


namespace DeviceRemover.Classes
{
	#region DeviceRemover TreeNode Class Definition

	/// <summary>
	/// Tree node that forwards internal program events to the shared handler. The static event
	/// holds a reference to every node that is subscribed.
	/// </summary>
	internal class DRTreeNodeClass : TreeNode
	{
		public DRTreeNodeClass()
		{
			DeviceRemoverOperations.DeviceRemoverInternalEvent += new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		/// <summary>
		/// Unsubscribes with an equal delegate, so removal finds the handler that the constructor
		/// added.
		/// </summary>
		~DRTreeNodeClass()
		{
			DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}
		
		#region Customization Properties
		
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
