using System;
using System.Drawing;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// One Control Panel item as the shell lists it: its display name, its description (shown as
    /// the menu tooltip) and its icon.
    /// </summary>
    internal class ControlPanelItem
    {
        public ControlPanelItem(string itemText, string itemDescription, Icon itemIcon)
        {
            ItemText = itemText;
            ItemDescription = itemDescription;
            ItemIcon = itemIcon;
        }

        /// <summary>
        /// The display name of the item.
        /// </summary>
        public string ItemText { get; private set; }

        /// <summary>
        /// The description of the item.
        /// </summary>
        public string ItemDescription { get; private set; }

        /// <summary>
        /// The icon of the item.
        /// </summary>
        public Icon ItemIcon { get; private set; }
    }
}
