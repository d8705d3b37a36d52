/*
 * Holds the registry key, subtree flag and change filter given to the constructor, plus a TagEx
 * slot. StartWatching, StopWatching and Dispose have no statements, so calling them changes no
 * state. The four delegate types declare parameterless callback shapes, and nothing shown here
 * raises them.
 */
#region Using directives

using System;

using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Principal;
using System.Runtime.ConstrainedExecution;

using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;

using Microsoft.Win32;

using Microsoft.VisualBasic.Devices;

#endregion


namespace DeviceRemover.Classes
{
	#region Registry Key Watcher Class Definition
	
	internal class DRRegistryKeyWatcherClass : IDisposable
	{
		/// <summary>
		/// Reference handed in by the caller; this class neither opens nor closes the key.
		/// </summary>
		Microsoft.Win32.RegistryKey registryKey;
		bool watchSubTree;
		RegistryChangeNotificationFilter notificationFilter;

		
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
		
		
		#region Disposable
		
		public void Dispose()
		{
		}

		#endregion

		/// <summary>
		/// Only stores the arguments; no registry access happens here.
		/// </summary>
		public DRRegistryKeyWatcherClass(RegistryKey RegistryKeyToWatch, bool WatchSubTree, RegistryChangeNotificationFilter NotificationFilter)
		{
			this.registryKey = RegistryKeyToWatch;
			this.notificationFilter = NotificationFilter;
			this.watchSubTree = WatchSubTree;
			this.notificationFilter = NotificationFilter;
		}

		public void StartWatching()
		{
		}

		public void StopWatching()
		{
		}

		/// <summary>
		/// All four signatures take no arguments, so a callback learns which change occurred only
		/// from which delegate type it was attached to.
		/// </summary>
		public delegate void KeyAttributeChangedDelegate();
		public delegate void KeyLastSetChangedDelegate();
		public delegate void KeyNameChangedDelegate();
		public delegate void KeySecurityChangedDelegate();
	}

	#endregion
}
