/*
 * Shows one object in a property grid, under a header with its bitmap, name and description, plus
 * a read-only box with the selected property's value as a string that can be copied to the
 * clipboard. Callers construct the form, set SelectedObject, then call ShowPropertyDialogModal or
 * ShowPropertyDialog. Both run InitializeDialogData first, which fills in defaults and throws when
 * no object is set. Grid events are passed on to ValueChanged and GridItemChanged subscribers
 * before the value box is refreshed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticMethods;
using DeviceRemover.Classes;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRObjectPropertyEditorForm : DRBaseForm
    {
        public delegate void GridItemChangedDelegate(object sender, SelectedGridItemChangedEventArgs e);
        public delegate void ValueChangedDelegate(object sender, object sourceObject, PropertyValueChangedEventArgs e);

        public event ValueChangedDelegate ValueChanged;
        public event GridItemChangedDelegate GridItemChanged;

        public DRObjectPropertyEditorForm()
        {
            InitializeComponent();
            InitializeStartupData();
        }

        /// <summary>
        /// The header values are only stored here. They reach the controls when a Show method runs
        /// InitializeDialogData.
        /// </summary>
        public DRObjectPropertyEditorForm(Form objectOwnerForm, string objectName, string objectDescription, Bitmap objectBitmap)
        {
            this.ObjectOwnerForm = objectOwnerForm;
            this.ObjectName = objectName;
            this.ObjectDescription = objectDescription;
            this.ObjectBitmap = objectBitmap;

            InitializeComponent();
            InitializeStartupData();
        }

        /// <summary>
        /// This hides rather than overrides Dispose, so it runs only when called through a
        /// reference of this type. It disposes ObjectBitmap, which may be the bitmap the caller
        /// passed in.
        /// </summary>
        public new void Dispose()
        {
            if (ObjectBitmap != null)
            {
                this.ObjectBitmap.Dispose();
            }

            base.Dispose();
        }

        #region --== Public properties ==--
        public Form ObjectOwnerForm { get; set; }
        public string ObjectName { get; set; }
        public string ObjectDescription { get; set; }
        public Bitmap ObjectBitmap { get; set; }

        public DRPropertyGridClass PropertyGrid
        {
            get { return drPropertyGridClassObjectProperties; }
        }

        public object SelectedObject
        {
            get { return drPropertyGridClassObjectProperties.SelectedObject; }
            // This must be assigned before either Show method is called, or InitializeDialogData
            // throws.
            set { drPropertyGridClassObjectProperties.SelectedObject = value; }
        }
        #endregion

        #region --== Event initialization methods ==--
        private void InitializeStartupData()
        {
        }

        /// <summary>
        /// Fallbacks are chained: an empty name becomes the object's type name, an empty
        /// description becomes that name, and a missing bitmap becomes the system application icon.
        /// For example, an unnamed List&lt;int&gt; gets a title ending in "Properties for List`1"
        /// and the description "List`1".
        /// </summary>
        private void InitializeDialogData()
        {
            if (SelectedObject == null)
            {
                throw new Exception("No Object set to Modify.");
            }

            if (string.IsNullOrEmpty(this.ObjectName))
            {
                ObjectName = SelectedObject.GetType().Name;
            }

            if (string.IsNullOrEmpty(this.ObjectDescription))
            {
                ObjectDescription = this.ObjectName;
            }

            if (this.ObjectBitmap == null)
            {
                this.ObjectBitmap = System.Drawing.SystemIcons.Application.ToBitmap();
            }

            this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Properties for " + ObjectName;
            this.Icon = Icon.FromHandle(ObjectBitmap.GetHicon());
            this.drPictureBoxClassObjectBitmap.Image = this.ObjectBitmap;
            this.drLabelClassObjectName.Text = ObjectName;
            this.drLabelClassObjectDescription.Text = ObjectDescription;

            // This replaces the TopMost value of true set in the designer with the owner's value,
            // so the editor stacks like its owner.
            if (this.ObjectOwnerForm != null)
            {
                this.TopMost = ObjectOwnerForm.TopMost;
            }
        }
        #endregion

        #region --== DR Object Property Editor Form Methods ==-
        public DialogResult ShowPropertyDialogModal(IWin32Window owner)
        {
            InitializeDialogData();

            return (ShowDialog(owner));
        }

        public void ShowPropertyDialog(IWin32Window owner)
        {
            InitializeDialogData();

            Show(owner);
        }
        #endregion

        #region --== DR Object Property Editor Form Event Methods ==--
        /// <summary>
        /// Subscribers are told before the value box is refreshed, and they receive the edited
        /// object along with the grid that raised the event.
        /// </summary>
        private void drPropertyGridClassObjectProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(s, this.SelectedObject, e);
            }

            drTextBoxClassSelectedPropertyValue.Text = RuntimeOperations.GetStringRepresentationOfObject(e.ChangedItem.Value);
        }

        private void drButtonClassCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This copies whatever the box shows, including an "ERROR:" message left by the selection
        /// handler.
        /// </summary>
        private void drButtonClassCopyValue_Click(object sender, EventArgs e)
        {
            ControlOperations.SetClipboardText(drTextBoxClassSelectedPropertyValue.Text,
                                               System.Windows.Forms.TextDataFormat.Text);
        }
        #endregion

        /// <summary>
        /// Any exception, whether from a subscriber or from reading and converting the new
        /// selection's value, is shown in the value box as "ERROR: " plus its message instead of
        /// being passed on.
        /// </summary>
        private void drPropertyGridClassObjectProperties_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            try
            {
                if (GridItemChanged != null )
                {
                    GridItemChanged(sender, e);
                }

                drTextBoxClassSelectedPropertyValue.Text = RuntimeOperations.GetStringRepresentationOfObject ( e.NewSelection.Value );
            }
            catch ( Exception ex )
            {
                drTextBoxClassSelectedPropertyValue.Text = "ERROR: " + ex.Message;
            }
        }
    }

}
