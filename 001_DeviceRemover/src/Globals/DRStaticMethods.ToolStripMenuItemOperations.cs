using System;
using System.Windows.Forms;

namespace DeviceRemover.Globals
{
	internal sealed partial class DRStaticMethods
	{
		public sealed partial class ToolStripMenuItemOperations
		{
			// A ToolStripItem is no Control and has no Invoke of its own. Every helper here goes
			// through the ToolStrip (or form) that owns the item: off the UI thread it re-enters
			// itself there through a synchronous Invoke, on the UI thread it works directly.

			/// <summary>
			/// Returns the Text of the menu item, read on the thread that owns the menu strip.
			/// </summary>
			public static string GetMenuItemTextThreadSafe(ToolStrip ownerToolStrip, ToolStripItem menuItem)
			{
				if (ownerToolStrip.InvokeRequired)
				{
					GetMenuItemTextThreadSafeDelegate methodGetMenuItemTextThreadSafe = new GetMenuItemTextThreadSafeDelegate(GetMenuItemTextThreadSafe);
					return (string)ownerToolStrip.Invoke(methodGetMenuItemTextThreadSafe, new object[] { ownerToolStrip, menuItem });
				}
				else
					return menuItem.Text;
			}
			public delegate string GetMenuItemTextThreadSafeDelegate(ToolStrip ownerToolStrip, ToolStripItem menuItem);

			/// <summary>
			/// Sets the Text of the menu item on the thread that owns the menu strip.
			/// </summary>
			public static void SetMenuItemTextThreadSafe(ToolStrip ownerToolStrip, ToolStripItem menuItem, string menuItemText)
			{
				// The extra tools loader starts while the main window loads, before its menu strip has
				// a handle: Mono's InvokeRequired is then false and its Invoke runs on the worker, which
				// laid out the text (not thread safe under Mono's libgdiplus). ControlOperations asks
				// the nearest parent with a handle.
				if (ControlOperations.IsInvokeRequired(ownerToolStrip))
				{
					SetMenuItemTextThreadSafeDelegate methodSetMenuItemTextThreadSafe = new SetMenuItemTextThreadSafeDelegate(SetMenuItemTextThreadSafe);
					ControlOperations.InvokeOnOwnerThread(ownerToolStrip, methodSetMenuItemTextThreadSafe, new object[] { ownerToolStrip, menuItem, menuItemText });
				}
				else
					menuItem.Text = menuItemText;
			}
			public delegate void SetMenuItemTextThreadSafeDelegate(ToolStrip ownerToolStrip, ToolStripItem menuItem, string menuItemText);

			/// <summary>
			/// Enables or disables the menu item on the thread that owns the menu strip. A disabled
			/// item with a drop-down cannot be opened, so its children cannot be clicked either.
			/// </summary>
			public static void EnableMenuItemThreadSafe(ToolStrip ownerToolStrip, ToolStripItem menuItem, bool enableMenuItem)
			{
				if (ownerToolStrip.InvokeRequired)
				{
					EnableMenuItemThreadSafeDelegate methodEnableMenuItemThreadSafe = new EnableMenuItemThreadSafeDelegate(EnableMenuItemThreadSafe);
					ownerToolStrip.Invoke(methodEnableMenuItemThreadSafe, new object[] { ownerToolStrip, menuItem, enableMenuItem });
				}
				else
					menuItem.Enabled = enableMenuItem;
			}
			public delegate void EnableMenuItemThreadSafeDelegate(ToolStrip ownerToolStrip, ToolStripItem menuItem, bool enableMenuItem);

			/// <summary>
			/// Shows or hides the item (menu item or separator) on the thread that owns the menu
			/// strip. It sets Visible, so the item keeps its place in the drop-down list and is
			/// still counted by GetMenuItemDropDownItemsCountThreadSafe.
			/// </summary>
			public static void SetMenuItemVisibleStateThreadSafe(ToolStrip ownerToolStrip, ToolStripItem menuItem, bool visibleState)
			{
				if (ownerToolStrip.InvokeRequired)
				{
					SetMenuItemVisibleStateThreadSafeDelegate methodSetMenuItemVisibleStateThreadSafe = new SetMenuItemVisibleStateThreadSafeDelegate(SetMenuItemVisibleStateThreadSafe);
					ownerToolStrip.Invoke(methodSetMenuItemVisibleStateThreadSafe, new object[] { ownerToolStrip, menuItem, visibleState });
				}
				else
					menuItem.Visible = visibleState;
			}
			public delegate void SetMenuItemVisibleStateThreadSafeDelegate(ToolStrip ownerToolStrip, ToolStripItem menuItem, bool visibleState);

			/// <summary>
			/// Returns the number of items in the drop-down of parentMenuItem, separators and
			/// hidden items included, counted on the thread that owns the menu strip.
			/// </summary>
			public static int GetMenuItemDropDownItemsCountThreadSafe(ToolStrip ownerToolStrip, ToolStripMenuItem parentMenuItem)
			{
				if (ownerToolStrip.InvokeRequired)
				{
					GetMenuItemDropDownItemsCountThreadSafeDelegate methodGetMenuItemDropDownItemsCountThreadSafe = new GetMenuItemDropDownItemsCountThreadSafeDelegate(GetMenuItemDropDownItemsCountThreadSafe);
					return (int)ownerToolStrip.Invoke(methodGetMenuItemDropDownItemsCountThreadSafe, new object[] { ownerToolStrip, parentMenuItem });
				}
				else
					return parentMenuItem.DropDownItems.Count;
			}
			public delegate int GetMenuItemDropDownItemsCountThreadSafeDelegate(ToolStrip ownerToolStrip, ToolStripMenuItem parentMenuItem);

			/// <summary>
			/// Returns the drop-down item of parentMenuItem at itemIndex, read on the thread that
			/// owns the menu strip. An index outside 0 to Count-1 throws.
			/// </summary>
			public static ToolStripItem GetMenuItemDropDownMenuItemByIndexThreadSafe(ToolStrip ownerToolStrip, ToolStripMenuItem parentMenuItem, int itemIndex)
			{
				if (ownerToolStrip.InvokeRequired)
				{
					GetMenuItemDropDownMenuItemByIndexThreadSafeDelegate methodGetMenuItemDropDownMenuItemByIndexThreadSafe = new GetMenuItemDropDownMenuItemByIndexThreadSafeDelegate(GetMenuItemDropDownMenuItemByIndexThreadSafe);
					return (ToolStripItem)ownerToolStrip.Invoke(methodGetMenuItemDropDownMenuItemByIndexThreadSafe, new object[] { ownerToolStrip, parentMenuItem, itemIndex });
				}
				else
					return parentMenuItem.DropDownItems[itemIndex];
			}
			public delegate ToolStripItem GetMenuItemDropDownMenuItemByIndexThreadSafeDelegate(ToolStrip ownerToolStrip, ToolStripMenuItem parentMenuItem, int itemIndex);

			/// <summary>
			/// Removes the drop-down item of parentMenuItem at itemIndex on the thread that owns the
			/// menu strip. The item itself is not disposed: that is left to the caller. An index
			/// outside 0 to Count-1 throws.
			/// </summary>
			public static void RemoveMenuItemDropDownMenuAtThreadSafe(ToolStrip ownerToolStrip, ToolStripMenuItem parentMenuItem, int itemIndex)
			{
				if (ownerToolStrip.InvokeRequired)
				{
					RemoveMenuItemDropDownMenuAtThreadSafeDelegate methodRemoveMenuItemDropDownMenuAtThreadSafe = new RemoveMenuItemDropDownMenuAtThreadSafeDelegate(RemoveMenuItemDropDownMenuAtThreadSafe);
					ownerToolStrip.Invoke(methodRemoveMenuItemDropDownMenuAtThreadSafe, new object[] { ownerToolStrip, parentMenuItem, itemIndex });
				}
				else
					parentMenuItem.DropDownItems.RemoveAt(itemIndex);
			}
			public delegate void RemoveMenuItemDropDownMenuAtThreadSafeDelegate(ToolStrip ownerToolStrip, ToolStripMenuItem parentMenuItem, int itemIndex);

			/// <summary>
			/// Appends menuItem to the end of the drop-down of parentMenuItem, on the thread that
			/// owns ownerControl (the form that holds the menu).
			/// </summary>
			public static void AddMenuItemToParentMenuThreadSafe(Control ownerControl, ToolStripMenuItem parentMenuItem, ToolStripItem menuItem)
			{
				if (ownerControl.InvokeRequired)
				{
					AddMenuItemToParentMenuThreadSafeDelegate methodAddMenuItemToParentMenuThreadSafe = new AddMenuItemToParentMenuThreadSafeDelegate(AddMenuItemToParentMenuThreadSafe);
					ownerControl.Invoke(methodAddMenuItemToParentMenuThreadSafe, new object[] { ownerControl, parentMenuItem, menuItem });
				}
				else
					parentMenuItem.DropDownItems.Add(menuItem);
			}
			public delegate void AddMenuItemToParentMenuThreadSafeDelegate(Control ownerControl, ToolStripMenuItem parentMenuItem, ToolStripItem menuItem);
		}
	}
}
