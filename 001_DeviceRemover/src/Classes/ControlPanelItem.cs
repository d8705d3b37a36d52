using System;
using System.Drawing;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// One Control Panel item as the shell lists it: its display name, its description (shown as
    /// the menu tooltip), its icon and its shell parsing name (which opens it).
    /// </summary>
    internal class ControlPanelItem
    {
        public ControlPanelItem(string itemText, string itemDescription, Icon itemIcon, string itemParsingName)
        {
            ItemText = itemText;
            ItemDescription = itemDescription;
            ItemIcon = itemIcon;
            ItemParsingName = itemParsingName;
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

        /// <summary>
        /// The shell parsing name of the item (e.g. "::{26EE0668-A00A-44D7-9371-BEB064C98683}\0\::{...}"),
        /// which "explorer.exe shell:&lt;name&gt;" opens.
        /// </summary>
        public string ItemParsingName { get; private set; }
    }
}
