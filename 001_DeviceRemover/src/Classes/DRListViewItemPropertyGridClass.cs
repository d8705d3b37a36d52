/*
 * Shows a list view above a read-only rich text box in a horizontal split, and renders the
 * selected row as RTF in the box. Selecting a row first forwards the raw selection event, then
 * writes the first column header, the row text and its second subitem into the box. The
 * SelectedListViewItem setter raises SelectedListViewItemChanged and hands the item to the list
 * view through ListViewItemToPlot. When RestoreLastSelectedProperty is on, it then reselects the
 * row matching the one selected before. If no row ends up selected it selects the first, and a
 * null value clears the box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticMethods;
using System.Drawing;
using static DeviceRemover.Globals.DRStaticData;

namespace DeviceRemover.Classes
{
    internal sealed class DRListViewItemPropertyGridClass : DeviceRemover.Classes.DRUserControlClass
    {
        #region Private variables

        private System.ComponentModel.IContainer components;
        private DRSplitContainerClass drSplitContainerClassListViewItemAndProperty;
        private DRRichTextBoxExClass drRichTextBoxExClassItemProperty;       
        private DRListViewExClass drListViewExClassSelectedListViewItem;
        private bool restoreLastSelectedProperty;
        /// <summary>
        /// Kept between setter calls and overwritten only when restoring is on and a row is
        /// selected. Only its Text is used to find a match later.
        /// </summary>
        private ListViewItem lviLastSelectedItem;

        #endregion

        #region Constructor

        public DRListViewItemPropertyGridClass()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the list view these handlers
            // attach to.
            InitializeStartupData();
        }

        #endregion

        #region Startup initialization

        private void InitializeStartupData()
        {
            drListViewExClassSelectedListViewItem.DoubleClick += new EventHandler(drListViewExClassSelectedListViewItem_DoubleClick);
            drListViewExClassSelectedListViewItem.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(drListViewExClassSelectedListViewItem_ItemSelectionChanged);
            
        }
        #endregion

        #region Public events and delegates

        public delegate void SelectedListViewItemChangedDelegate(ListViewItem newSelectedListViewItem);
        public event SelectedListViewItemChangedDelegate SelectedListViewItemChanged;

        public delegate void ListViewItemSelectionChangedDelegate(object sender, ListViewItemSelectionChangedEventArgs e);
        public event ListViewItemSelectionChangedDelegate ListViewItemSelectionChanged;
        
        #endregion
        #region Private events

        private void drListViewExClassSelectedListViewItem_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Forwarded for both selection and deselection, before the text box is updated.
            if (null != ListViewItemSelectionChanged)
            {
                ListViewItemSelectionChanged(sender, e);
            }

            // Moving the selection raises a deselect for the old row and a select for the new one,
            // so the box ends up showing the new row.
            if (e.IsSelected)
            {
                string rtf = string.Empty;

                try
                {
                    // Colour entry 1 is green and is applied to the value through \cf1. Only the
                    // value is escaped, and backslashes are replaced first so the backslashes
                    // added before braces are not doubled. For example, a{b} becomes a\{b\}.
                    rtf = "{\\rtf1 " +
                    "{\\colortbl ;\\red0\\green128\\blue0;\\red0\\green0\\blue255;}" +
                        "{\\b " + e.Item.ListView.Columns[0].Text + "} \\par " +
                        "\\b0 {" + e.Item.Text + "}\\par " +
                        "{\\b Value: }" +
                        "\\cf1\\b0 " + e.Item.SubItems[1].Text.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}") + " \\b0 \\par}";
                                        
                    drRichTextBoxExClassItemProperty.Rtf = rtf;
                }
                catch (Exception ex)
                {
                    // Reached when, for example, the row has no second subitem or the list has no
                    // columns. The box then shows the row text with placeholder lines.
                    DebuggingOperations.OutputDebugStringDebug(ex.ToString());

                    rtf =  "{\\rtf1 " +
                        "{\\colortbl ;\\red0\\green128\\blue0;\\red0\\green0\\blue255;}" +
                        "{\\b " + e.Item.Text + "} \\par " +
                        "\\b0 {No Info available}\\par " +
                        "{\\b Value: }" +
                        "\\cf1\\b0 No Info available \\b0 \\par}";

                    drRichTextBoxExClassItemProperty.Rtf = rtf;
                }
            }
            else
            { 
                //no selection
                drRichTextBoxExClassItemProperty.ClearEx();
            }
        }

        private void drListViewExClassSelectedListViewItem_DoubleClick(object sender, EventArgs e)
        {
            ListViewOperations.ListViewItemDblClickMessageBox(drListViewExClassSelectedListViewItem, this); 
        }


        #endregion



        #region Public Properties

        public bool RestoreLastSelectedProperty {
            get
            {
                return restoreLastSelectedProperty;
            }
            set
            {
                restoreLastSelectedProperty = value;
            }
        }

        public ListViewItem SelectedListViewItem
        {
            get
            {
                try
                {
                    // Zero or several selected rows give null, and so does any exception.
                    if (drListViewExClassSelectedListViewItem.SelectedItems.Count == 1)
                    {
                        return drListViewExClassSelectedListViewItem.SelectedItems[0];
                    }
                    return null;
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                // Subscribers receive the new item before the list view is changed.
                if (null != SelectedListViewItemChanged)
                {
                    SelectedListViewItemChanged(value);
                }


                // Captured before ListViewItemToPlot is assigned, so the row selected beforehand
                // is still known afterwards.
                if (RestoreLastSelectedProperty && drListViewExClassSelectedListViewItem.SelectedItems.Count > 0)
                {
                    lviLastSelectedItem = drListViewExClassSelectedListViewItem.SelectedItems[0];
                }

                drListViewExClassSelectedListViewItem.ListViewItemToPlot = value;
                
                if (RestoreLastSelectedProperty && lviLastSelectedItem != null && drListViewExClassSelectedListViewItem.Items.Count > 0)
                {
                    // The search includes subitems, starts at index 0 and matches by
                    // case-insensitive prefix. A saved text of "Disk" can therefore select a row
                    // such as "Disk drive".
                    ListViewItem lviToSelect = drListViewExClassSelectedListViewItem.FindItemWithText(lviLastSelectedItem.Text, true, 0);
                    if (null != lviToSelect)
                    {
                        drListViewExClassSelectedListViewItem.BeginUpdate(); //somehow this fixes the ListView repaint problem
                        lviToSelect.Selected = true;
                        lviToSelect.EnsureVisible();
                        drListViewExClassSelectedListViewItem.EndUpdate(); //somehow this fixes the ListView repaint problem
                    }
                }
                
                // Selecting the first row raises ItemSelectionChanged, which fills the text box
                // for it.
                if (drListViewExClassSelectedListViewItem.Items.Count != 0 && drListViewExClassSelectedListViewItem.SelectedItems.Count == 0)
                {
                    drListViewExClassSelectedListViewItem.Items[0].Selected = true;
                }
                                
                // A non-null value fills the box only through the selection handler, so it is
                // cleared explicitly here.
                if (null == value)
                {
                    drRichTextBoxExClassItemProperty.ClearEx();
                }                
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.drSplitContainerClassListViewItemAndProperty = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drListViewExClassSelectedListViewItem = new DeviceRemover.Classes.DRListViewExClass();
            this.drRichTextBoxExClassItemProperty = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drSplitContainerClassListViewItemAndProperty.Panel1.SuspendLayout();
            this.drSplitContainerClassListViewItemAndProperty.Panel2.SuspendLayout();
            this.drSplitContainerClassListViewItemAndProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // drSplitContainerClassListViewItemAndProperty
            // 
            this.drSplitContainerClassListViewItemAndProperty.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.drSplitContainerClassListViewItemAndProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassListViewItemAndProperty.Location = new System.Drawing.Point(0, 0);
            this.drSplitContainerClassListViewItemAndProperty.Name = "drSplitContainerClassListViewItemAndProperty";
            this.drSplitContainerClassListViewItemAndProperty.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // drSplitContainerClassListViewItemAndProperty.Panel1
            // 
            this.drSplitContainerClassListViewItemAndProperty.Panel1.Controls.Add(this.drListViewExClassSelectedListViewItem);
            // 
            // drSplitContainerClassListViewItemAndProperty.Panel2
            // 
            this.drSplitContainerClassListViewItemAndProperty.Panel2.Controls.Add(this.drRichTextBoxExClassItemProperty);
            this.drSplitContainerClassListViewItemAndProperty.Size = new System.Drawing.Size(281, 236);
            this.drSplitContainerClassListViewItemAndProperty.SplitterDistance = 175;
            this.drSplitContainerClassListViewItemAndProperty.TabIndex = 0;
            this.drSplitContainerClassListViewItemAndProperty.TagEx = null;
            // 
            // drListViewExClassSelectedListViewItem
            // 
            this.drListViewExClassSelectedListViewItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassSelectedListViewItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassSelectedListViewItem.DontEraseBackground = false;
            this.drListViewExClassSelectedListViewItem.DropDownMenuShowAllowed = false;
            this.drListViewExClassSelectedListViewItem.FullRowSelect = true;
            this.drListViewExClassSelectedListViewItem.HideSelection = false;
            this.drListViewExClassSelectedListViewItem.Location = new System.Drawing.Point(0, 0);
            this.drListViewExClassSelectedListViewItem.MouseFromMenuClicked = false;
            this.drListViewExClassSelectedListViewItem.MultiSelect = false;
            this.drListViewExClassSelectedListViewItem.Name = "drListViewExClassSelectedListViewItem";
            this.drListViewExClassSelectedListViewItem.ShowItemToolTips = true;
            this.drListViewExClassSelectedListViewItem.Size = new System.Drawing.Size(281, 175);
            this.drListViewExClassSelectedListViewItem.TabIndex = 0;
            this.drListViewExClassSelectedListViewItem.TagEx = null;
            this.drListViewExClassSelectedListViewItem.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassSelectedListViewItem.View = System.Windows.Forms.View.Details;
            // 
            // drRichTextBoxExClassItemProperty
            // 
            this.drRichTextBoxExClassItemProperty.AutoWordSelection = true;
            this.drRichTextBoxExClassItemProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassItemProperty.HideClearTextMenuItem = false;
            this.drRichTextBoxExClassItemProperty.HideSelection = false;
            this.drRichTextBoxExClassItemProperty.LoadedFileName = null;
            this.drRichTextBoxExClassItemProperty.Location = new System.Drawing.Point(0, 0);
            this.drRichTextBoxExClassItemProperty.Name = "drRichTextBoxExClassItemProperty";
            this.drRichTextBoxExClassItemProperty.ReadOnly = true;
            this.drRichTextBoxExClassItemProperty.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.drRichTextBoxExClassItemProperty.ShowSelectionMargin = true;
            this.drRichTextBoxExClassItemProperty.Size = new System.Drawing.Size(281, 57);
            this.drRichTextBoxExClassItemProperty.TabIndex = 0;
            this.drRichTextBoxExClassItemProperty.TagEx = null;
            this.drRichTextBoxExClassItemProperty.Text = "";
            // 
            // DRListViewItemPropertyGridClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drSplitContainerClassListViewItemAndProperty);
            this.Name = "DRListViewItemPropertyGridClass";
            this.Size = new System.Drawing.Size(281, 236);
            this.drSplitContainerClassListViewItemAndProperty.Panel1.ResumeLayout(false);
            this.drSplitContainerClassListViewItemAndProperty.Panel2.ResumeLayout(false);
            this.drSplitContainerClassListViewItemAndProperty.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
