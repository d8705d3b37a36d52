using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DeviceRemover;
using static DeviceRemover.Globals.DRStaticMethods;
using DeviceRemover.Forms;

namespace DeviceRemover.Classes
{
    internal sealed partial class DRReadOnlyPropertyGridClass : DRUserControlClass
    {

        /* delegates and events */
        #region Delegates and Events
        /// <summary>
        /// delegate for the SelectedObjectChanged Event
        /// -> occurs when a new Propery Anything Type object is selected for viewing in the PropertyGrid
        /// </summary>
        public delegate void SelectedObjectChangedDelegate(object previouslySelectedObject, object newSelectedObject);
        /// <summary>
        /// Occurs when a new object is selected for viewing in the PropertyGrid
        /// </summary>
        public event SelectedObjectChangedDelegate SelectedObjectChanged;

        /// <summary>
        /// delegate for the DevicePropertySelectionChanged Event
        /// -> occurs when a new Device Property is selected for viewing in the PropertyGrid
        /// </summary>
        public delegate void DevicePropertySelectionChangedDelegate(object sender, ListViewItemSelectionChangedEventArgs e);
        /// <summary>
        /// Occurs when a new Device Property is selected for viewing in the PropertyGrid
        /// </summary>
        public event DevicePropertySelectionChangedDelegate DevicePropertySelectionChanged;
        #endregion

        /// <summary>
        /// Specifiy whether to restore the last selected Property on a Object Change if possible
        /// </summary>
        [Category("Read-Only Property Grid Settings"),        
        Description("Specifiy whether to restore the last selected Property on a Object Change if possible"),
        Bindable(false), DesignOnly(false),
        Browsable(true), ReadOnly(false),
        DefaultValue("")]
        public bool RestoreLastSelectedProperty { get { return restoreLastSelectedProperty; } set { restoreLastSelectedProperty = value; } }
        private bool restoreLastSelectedProperty;

        /// <summary>
        /// The DRMainForm, owning this Property Grid
        /// </summary>
        [Category("Read-Only Property Grid Settings"), 
        Description("The DRMainForm, owning this Property Grid"),
        Bindable(false), DesignOnly(false),
        Browsable(true), ReadOnly(true),
        DefaultValue("")]
        public DRMainForm TargetDRMainForm { get { return drMainForm; } set { drMainForm = value; } }
        private DRMainForm drMainForm;

        /// <summary>    
        /// Public Interface to the DRListView Object of the Property Grid
        /// </summary>
        [Category("Read-Only Property Grid Settings"),
        Description("Public Interface to the DRListView Object of the Property Grid"),
        Bindable(false), DesignOnly(false),
        Browsable(true), ReadOnly(false),
        DefaultValue("")]
        public DRListViewExClass PropertyListViewObject { get { return drListViewExClassObjectProperties; } set { drListViewExClassObjectProperties = value; } }

        /// <summary>    
        /// Public Interface to the DRRichtTextBox Object of the Property Grid
        /// </summary>
        [Category("Read-Only Property Grid Settings"),
        Description("Public Interface to the DRRichtTextBox Object of the Property Grid"),
        Bindable(false), DesignOnly(false),
        Browsable(true), ReadOnly(false),
        DefaultValue("")]
        public DRRichTextBoxExClass PropertyRichTextBoxObject { get { return drRichTextBoxExClassPropertyDescription; } set { drRichTextBoxExClassPropertyDescription = value; } }

        /// <summary>    
        /// Public Interface to the DRToolStrip Object of the Property Grid
        /// </summary>
        [Category("Read-Only Property Grid Settings"),
        Description("Public Interface to the DRToolStrip Object of the Property Grid"),
        Bindable(false), DesignOnly(false),
        Browsable(true), ReadOnly(false),
        DefaultValue("")]
        public DRToolStripClass PropertyToolStripObject { get { return drToolStripClassReadOnlyPropertyOptions; } set { drToolStripClassReadOnlyPropertyOptions = value; } }


        private object selectedObject = null;
        /// <summary>
        /// Public Interface to the selected Object of the Property Grid
        /// </summary>
        [Category("Read-Only Property Grid Settings"),
        Description("Public Interface to the selected Object of the Property Grid"),
        Bindable(false), DesignOnly(false),
        Browsable(true), ReadOnly(false),
        DefaultValue("")]
        public object SelectedObject
        {
            get { return selectedObject; }
            set 
            {
                // The local holds the incoming value, not the old one. Handlers get the old field
                // value first and the new value second, and they run before the field is assigned,
                // so reading SelectedObject inside a handler still returns the previous object.
                object previouslySelectedObject = value;

                //raise SelectedObjectChanged Event
                if (SelectedObjectChanged != null)
                    SelectedObjectChanged(selectedObject, previouslySelectedObject);
                
                selectedObject = previouslySelectedObject;

                // The buttons are updated before the re-entrancy check, so even a nested set
                // leaves them matching the current object.
                toolStripButtonCopyProperties.Enabled =
                    RuntimeOperations.IsObjectNotNull(selectedObject);
                toolStripButtonCopySelectedText.Enabled = toolStripButtonCopyProperties.Enabled;

                //building node? break
                if (BuildingNode)
                    return;
                else
                    BuildingNode = true;

                // The selected item must be captured before BuildPropertyGrid clears the list and
                // selects item 0 on its own.
                if (RestoreLastSelectedProperty
                    && drListViewExClassObjectProperties.SelectedItems.Count > 0)
                    lviLastSelectedItem = drListViewExClassObjectProperties.SelectedItems[0];
                
                //build entire Property Grid
                BuildPropertyGrid(selectedObject);

                //restore last PropertyGrid ListView Selecetd Item?
                if (RestoreLastSelectedProperty
                    && lviLastSelectedItem != null
                    && drListViewExClassObjectProperties.Items.Count > 0 )
                {
                    // The search is a prefix match that also looks in the value subitems, starting
                    // at index 0, so the first item whose name or value starts with the old name
                    // is picked.
                    ListViewItem targetLVI = 
                        drListViewExClassObjectProperties.FindItemWithText(
                            lviLastSelectedItem.Text, true, 0);
                    if (targetLVI != null)
                    {
                        drListViewExClassObjectProperties.BeginUpdate();
                        // Selecting raises ItemSelectionChanged, which redraws the description.
                        // Because MultiSelect is off, item 0, which was selected by the build,
                        // loses its selection.
                        targetLVI.Selected = true;
                        targetLVI.EnsureVisible();
                        drListViewExClassObjectProperties.EndUpdate();
                    }
                }

                //unlock node
                BuildingNode = false;
            }
        }//set

        public DRReadOnlyPropertyGridClass()
        {
            InitializeComponent();

            //set device class image placeholder
            try
            {
                // This is a blank 24x24 bitmap that stands in whenever there is no object or the
                // build fails, so the icon label keeps its size.
                DeviceClassImagePlaceholder = new Bitmap(24, 24);
                DeviceClassImagePlaceholder.MakeTransparent(Color.Magenta);
                toolStripLabelSelectedObjectIcon.Image = DeviceClassImagePlaceholder;

                // The description box is read-only, so its clear-text menu entry is hidden.
                drRichTextBoxExClassPropertyDescription.HideClearTextMenuItem = true;
            }
            catch { }
        }//ctor

        #region Methods
        /// <summary>
        /// create the absolutely necessary device placeholder image
        /// </summary>
        private Bitmap DeviceClassImagePlaceholder;
        
        /// <summary>
        /// set up the Property Grid (property list and rtftextbox for description)
        /// </summary>
        /// <param name="TargetObject">the object from within the Property Grid</param>
        private void BuildPropertyGrid(object TargetObject)
        {
            DRListViewExClass PropertyGrid = drListViewExClassObjectProperties;
            
            //suspend layout and begin lv update
            PropertyGrid.SuspendLayout();
            // Every BeginUpdate here is paired with an EndUpdate on both exits, the error return
            // and the normal end.
            PropertyGrid.BeginUpdate();
            // The catch path below disables the list, so every new build turns it back on.
            if (!PropertyGrid.Enabled)
                PropertyGrid.Enabled = true;

            /*
             * compare the current selected object to a local
             * variable so that we can check whether we need to
             * redraw the grid once more at the end, since the selected 
             * object has probably been changed again by another process
             * */
            object tempSelectedObject = TargetObject;


            //clear any existing items
            PropertyGrid.Items.Clear();
            drRichTextBoxExClassPropertyDescription.Clear();
            
            //if we've got a perfectly working Object, we gonna use it
            try
            {
                // This reads the field, not TargetObject; the parameter is only kept so the
                // rebuild check after the build can tell whether the field changed.
                if (selectedObject != null)
                {
                    PropertyInfo[] pis = selectedObject.GetType().GetProperties();

                    if( pis == null )
                        throw new NullReferenceException();

                    // Items go into a list sorted in descending order, so the display order is by
                    // name descending whatever order reflection returns, and Items[0] is the name
                    // that comes last alphabetically.
                    foreach (PropertyInfo pi in pis)
                    {
                        //create new LVI
                        ListViewItem lvi = PropertyGrid.Items.Add(pi.Name);
                        
                        //put in some readable data
                        lvi.Tag = pi;

                        //evaluate value string
                        object PropertyValue = null;
                        // Indexed properties and getters that throw end up here. The value stays
                        // null and is replaced below with the not-available text in gray.
                        try
                        {
                            PropertyValue = pi.GetValue(selectedObject, null);
                            lvi.ForeColor = Color.DarkGreen;
                        }
                        catch
                        {
                            lvi.ForeColor = Color.Gray;
                        }

                        //is string[]?
                        if (PropertyValue is string[])
                        {
                            // String arrays are flattened into one string with ", " as separator,
                            // so they do not show the array type name.
                            PropertyValue =
                                BinaryDataOperations.ReturnStringFromStringArray(PropertyValue as string[], ", ");
                        }
                            
                        //is null?
                        if (PropertyValue == null)
                        {
                            PropertyValue = Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.
                                REQUESTED_INFO_NOT_AVAILABLE_2139;
                            lvi.ForeColor = Color.Gray;
                        }
                        else //try converting to string
                        {
                            // ToString can throw for some values, and that is treated the same as
                            // a missing value.
                            try { PropertyValue = PropertyValue.ToString(); }
                            catch (Exception)
                            {
                                PropertyValue = Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.
                                                    REQUESTED_INFO_NOT_AVAILABLE_2139;
                                lvi.ForeColor = Color.Gray;
                            }
                        }
                          
                        // Subitem 1 always holds the value text, and the selection handler reads
                        // it by that index.
                        lvi.SubItems.Add(PropertyValue.ToString());
                    }
                    
                    //now select item 0
                    if( PropertyGrid.Items.Count > 0 )
                        PropertyGrid.Items[0].Selected = true;
                }
                else //if the selected object is NULL
                {
                    //initialize controls correctly

                    drRichTextBoxExClassPropertyDescription.Clear();
                    // When there is no object, the panel is reset: both copy buttons are disabled
                    // and the icon label shows the placeholder with no text.
                    PropertyGrid.Items.Clear();
                    toolStripButtonCopyProperties.Enabled = false;
                    toolStripButtonCopySelectedText.Enabled = false;
                    toolStripLabelSelectedObjectIcon.Text = "";
                    toolStripLabelSelectedObjectIcon.Image = DeviceClassImagePlaceholder;

                }
            }
            catch (Exception e)
            {
                /*
                 * while rich text box gets filled, set selected Object Info
                 * label and image to nothing and show error
                 * */
                toolStripLabelSelectedObjectIcon.Text = "";
                toolStripLabelSelectedObjectIcon.Image = DeviceClassImagePlaceholder;

                // The list stays disabled until the next successful call starts a build.
                PropertyGrid.Enabled = false;
                string msg = "{\\rtf1 {\\colortbl ;\\red255\\green0\\blue0;\\red255\\green0\\blue0;}" +
                   "{\\b PropertyGridException} \\par \\b0 {Internal Property Grid Exception}\\par " +
                   "{\\b Value: }\\cf1\\b0 " + e.ToString() + " \\b0 \\par}";

                drRichTextBoxExClassPropertyDescription.Rtf = msg;
                // The error path has to end the update itself, because it returns before the
                // normal EndUpdate and also skips the rebuild check.
                PropertyGrid.EndUpdate();
                PropertyGrid.ResumeLayout();
                return;
            }
            //end lv update and resume layout
            PropertyGrid.EndUpdate();
            // If selectedObject was reassigned while this build ran, the nested set only stored it
            // and returned because BuildingNode was set, so the grid is rebuilt here for the
            // newest object.
            PropertyGrid.ResumeLayout();
            
            //do we need to rebuild?
            if (selectedObject != tempSelectedObject)
                BuildPropertyGrid(selectedObject);
        }//BuildPropertyGrid()

        /// <summary>
        /// Basically the ItemSelectionChanged Event handler for the 
        /// DRReadOnlyPropertyGridClass Class. 
        /// Registered during the build process of the grid.
        /// </summary>
        private void drListViewExClassObjectProperties_ItemSelectionChanged(object sender, 
                                 ListViewItemSelectionChangedEventArgs e)
        {
            //raise DevicePropertySelectionChanged event
            if (DevicePropertySelectionChanged != null)
                DevicePropertySelectionChanged(sender, e);
            
            //show description of the given property
            if (e.IsSelected)
            {
                // Tag was set to the PropertyInfo when the item was created during the build.
                PropertyInfo pi = e.Item.Tag as PropertyInfo;
                
                BrowsableAttribute ba = null;
                DescriptionAttribute da = null;

                //try to get custom attributes
                try
                {
                    // GetCustomAttributes returns an empty array when the attribute is absent, so
                    // [0] throws and the catch supplies the default.
                    ba =
                        pi.GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), false)
                        [0] as BrowsableAttribute;
                }
                catch { ba = new BrowsableAttribute(true); }

                try
                {
                    da =
                        pi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)
                        [0] as DescriptionAttribute;
                }
                catch { da = new DescriptionAttribute("No Description available"); }

                string descriptionText = "";

                //stuff attributes into RTF and show it
                try
                {
                    if (da != null)
                    {
                        if (pi != null)
                        {
                            // Backslashes must be escaped before braces, because escaping a brace
                            // adds a backslash that would otherwise be doubled. For example, a{b
                            // becomes a\{b, and C:\x becomes C:\\x.
                            descriptionText = "{\\rtf1 {\\colortbl ;\\red0\\green128\\blue0;\\red0\\green0\\blue255;}" +
                                "{\\b " + pi.Name + "} \\par \\b0 {" + da.Description + "}\\par " +
                                "{\\b Value: }\\cf1\\b0 " + e.Item.SubItems[1].Text.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}") + " \\b0 \\par}";
                        }
                        else
                        {
                            descriptionText = "{\\rtf1 {\\colortbl ;\\red0\\green128\\blue0;\\red0\\green0\\blue255;}" +
                                "{\\b " + pi.Name + "} \\par \\b0 {" + da.Description + "}\\par " +
                                "{\\b Value: }\\cf1\\b0 No Info available \\b0 \\par}";
                        }
                    }
                    else
                    {
                        descriptionText = "{\\rtf1 {\\colortbl ;\\red0\\green128\\blue0;\\red0\\green0\\blue255;}" +
                            "{\\b " + pi.Name + "} \\par \\b0 {" + da.Description + "}\\par " +
                            "{\\b Value: }\\cf1\\b0 No Info available \\b0 \\par}";
                    }

                    // Assigning Rtf parses the string, and text that is not valid RTF throws,
                    // which leads into the fallback below.
                    drRichTextBoxExClassPropertyDescription.Rtf = descriptionText;
                }
                catch (Exception p)
                {
                    // Any failure while building or showing the description falls back to a block
                    // using only the item text; the exception goes only to debug output.
                    DebuggingOperations.OutputDebugStringDebug(p.ToString());
                    descriptionText = "{\\rtf1 {\\colortbl ;\\red0\\green128\\blue0;\\red0\\green0\\blue255;}" +
                        "{\\b " + e.Item.Text + "} \\par \\b0 {No Info available}\\par " +
                        "{\\b Value: }\\cf1\\b0 No Info available \\b0 \\par}";

                    drRichTextBoxExClassPropertyDescription.Rtf = descriptionText;
                }//end try-catch
 
            }//end if
        }//event method
        #endregion

        //event handlers
        #region Event Handlers
        //handles the copying of LV Headers and LVI Contents to clipboard
        private void toolStripButtonCopyProperties_Click(object sender, EventArgs e)
        {
            ListViewOperations.CopyListViewHeadersAndContentToClipboard(drListViewExClassObjectProperties);
        }

        //handles the copying of LV Headers and LVI Selected Item Content to clipboard
        private void toolStripButtonCopySelectedText_Click(object sender, EventArgs e)
        {
            ListViewOperations.CopyListViewHeadersAndSelectedItemToClipboard(drListViewExClassObjectProperties); 
        }

        private void drListViewExClassObjectProperties_DoubleClick(object sender, EventArgs e)
        {
            ListViewOperations.ListViewItemDblClickMessageBox(sender, null);
        }
        #endregion

        /// <summary>
        /// This keeps a reference to an item that a later Items.Clear removes from the list; only
        /// its Text is used afterwards.
        /// </summary>
        private ListViewItem lviLastSelectedItem;
        /// <summary>
        /// This guards against building the grid again while a build is already running from the
        /// SelectedObject setter.
        /// </summary>
        private bool BuildingNode;
    }//end class
}//end namespace
