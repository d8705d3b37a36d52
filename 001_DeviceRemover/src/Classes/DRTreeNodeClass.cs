/*
 * Tree node that forwards program-wide internal events to the shared handler while keeping itself
 * collectable. The static event holds a small WeakHandler object, and WeakHandler reaches the node
 * only through a WeakReference. When an event arrives after the node has been collected, the
 * handler removes itself from the event. The finalizer also removes the same delegate instance, so
 * whichever runs first ends the subscription. TagEx holds one extra object.
 */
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
	/// holds only a weak reference to each node that is subscribed.
	/// </summary>
	internal class DRTreeNodeClass : TreeNode
	{
		/// <summary>
		/// The exact delegate instance that was added, kept so the finalizer can remove it. A new
		/// delegate bound to a new WeakHandler would not compare equal and would not be removed.
		/// </summary>
		readonly DeviceRemoverOperations.DeviceRemoverInternalEventDelegate internalEventHandler;

		public DRTreeNodeClass()
		{
			// The event keeps the WeakHandler alive, and the WeakHandler holds the node only
			// weakly.
			internalEventHandler = new WeakHandler(this).Handler;
			DeviceRemoverOperations.DeviceRemoverInternalEvent += internalEventHandler;
		}

		private sealed class WeakHandler
		{
			readonly WeakReference target;
			public readonly DeviceRemoverOperations.DeviceRemoverInternalEventDelegate Handler;

			public WeakHandler(DRTreeNodeClass node)
			{
				target = new WeakReference(node);
				Handler = new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(Invoke);
			}

			/// <summary>
			/// Returns null and unsubscribes when the node is gone. Otherwise it forwards to the
			/// node and returns the shared handler's result.
			/// </summary>
			object Invoke(object deviceRemoverEvent, object wParam, object lParam)
			{
				DRTreeNodeClass node = target.Target as DRTreeNodeClass;
				if (node == null)
				{
					// Removes its own delegate, so a collected node stops receiving events no
					// later than the next time the event is raised.
					DeviceRemoverOperations.DeviceRemoverInternalEvent -= Handler;
					return null;
				}
				return node.DeviceRemoverOperations_DeviceRemoverInternalEvent(deviceRemoverEvent, wParam, lParam);
			}
		}

		object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			// The node passes itself as the target, as the other control wrappers do.
			return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		~DRTreeNodeClass()
		{
			// Removing a delegate that was already removed by Invoke leaves the event unchanged.
			DeviceRemoverOperations.DeviceRemoverInternalEvent -= internalEventHandler;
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
