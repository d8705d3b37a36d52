/*
 * Defines a context menu strip that can carry an extra object in TagEx, can double-buffer its
 * painting, and offers helpers that append separators or text-and-image items to its Items
 * collection. The parameterless constructor subscribes the instance to the static
 * DeviceRemoverInternalEvent, and each raise of that event is passed to
 * HandleDeviceRemoverInternalEvent with this menu as the target. Both disposal paths remove that
 * subscription, so the static event stops referencing the menu once it is disposed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Classes
{
	internal sealed class DRContextMenuStripClass : ContextMenuStrip
	{
		object tagEx = null;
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
		public new object TagEx { 
			get { return this.tagEx; } 
			set { this.tagEx = value; } 
		}
		public DRContextMenuStripClass()
			: base()
		{
			/* Set up double buffering */
			if (DeviceRemoverConfiguration.DoubleBufferControls)
				this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			/* Hook up to the Internal Event Handler */
			DeviceRemoverOperations.DeviceRemoverInternalEvent += DeviceRemoverOperations_DeviceRemoverInternalEvent;
		}
		public DRContextMenuStripClass(IContainer container)
			: base(container)
		{
			/* Set up double buffering */
			if (DeviceRemoverConfiguration.DoubleBufferControls)
				this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			// The menu passes itself as the first argument so the shared handler receives the
			// control the event arrived on.
			return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		/// <summary>
		/// Hides Component.Dispose; the static event is also unhooked by Dispose(bool), whatever
		/// reference Dispose is called through.
		/// </summary>
		public new void Dispose()
		{
			/* UnHook to the Internal Event Handler */
			DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;

			base.Dispose();
		}
		protected override void Dispose(bool disposing)
		{
			/* UnHook to the Internal Event Handler */
			if (disposing)
				DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;

			// Only a managed disposal (disposing true) unsubscribes. When Dispose() has already
			// removed the handler, removing it again here changes nothing.
			base.Dispose(disposing);
		}
		public ToolStripSeparator AddToolStripSeparatorMenuItem()
		{
			// Any exception while building or adding the separator yields null instead of
			// propagating.
			try
			{
				DRToolStripSeparatorClass deviceRemoverToolStripMenuItemSeparator;

				deviceRemoverToolStripMenuItemSeparator = new DRToolStripSeparatorClass();
				// A fresh GUID gives every separator its own Name, so no two separators share a
				// key in Items.
				deviceRemoverToolStripMenuItemSeparator.Name = Guid.NewGuid().ToString();

				AddToolStripMenuItem(deviceRemoverToolStripMenuItemSeparator);

				return deviceRemoverToolStripMenuItemSeparator;
			}
			catch { return null; }
		}
		public ToolStripItem AddToolStripMenuItem(ToolStripItem menuItem)
		{
			try
			{
				// Every exception from Items.Add is swallowed, so callers can detect failure only
				// by a null return.
				this.Items.Add(menuItem);

				return menuItem;
			}
			catch { return null; }
		}
		public ToolStripItem AddToolStripMenuItem(String menuItemName, String menuItemText,
			System.Drawing.Image menuItemImage)
		{
			try
			{
				DRToolStripMenuItemClass newMenuItem = new DRToolStripMenuItemClass();

				newMenuItem.Name = menuItemName;
				newMenuItem.Text = menuItemText;
				// A null image leaves the item showing text only.
				newMenuItem.Image = menuItemImage;

				this.Items.Add(newMenuItem);

				return newMenuItem;
			}
			catch { return null; }
		}
	}
}
