/*
 * Shows a window that lists the application's own loaded forms in a tree and fills in their nested
 * child controls only when a node is expanded. The selected object is shown in a property grid
 * together with its garbage-collector generation. The tree is rebuilt each time the window becomes
 * visible or Refresh is clicked, from a snapshot of the shared loaded-forms collection. A blank
 * placeholder child marks nodes that can be expanded, and the expand handler replaces it with the
 * real children. The selected form or control can be flashed or copied to the clipboard as a
 * screenshot, and a control can be disposed from the tree's context menu. A user close only hides
 * the window, so the same instance is reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;

using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Inspector window for the running program's user interface; it holds the owning main form and
    /// never owns the forms it lists.
    /// </summary>
    internal sealed class DRUserInterfaceInformationForm : DRBaseForm
    {
        private System.ComponentModel.IContainer components;
        private DRButtonClass drButtonClassExit;
        private DRButtonClass drButtonClassRefreshList;
        private DRSplitContainerClass drSplitContainerClassObjectAndProperties;
        private DRGroupBoxClass drGroupBoxClassAvailableFormsAndControls;
        private DRGroupBoxClass drGroupBoxClassSelectedObjectProperties;
        private DRPropertyGridClass drPropertyGridClassSelectedObjectProperties;
        private DRButtonClass drButtonClassFlashSelected;
        private DRCheckBoxClass drCheckBoxClassDontShowDeadForms;
        private DRButtonClass drButtonClassMakeControlScreenshot;
        private DRTreeViewExClass drTreeViewExClassFormsAndControls;
        private ImageList imageListDRFormsAndControls;
        private DRContextMenuStripClass drContextMenuStripClassObjectsModifier;
        private DRToolStripMenuItemClass drToolStripMenuItemDisposeObject;
        private DRLabelClass drLabelClassSelectedObjectGenerationInfo;
        private DRLabelClass drLabelClassSelectedObjectGeneration;

        /// <summary>
        /// Owner passed to the constructor; used to sync its menu check mark and TopMost setting,
        /// to write the message log and as owner of the error dialogs.
        /// </summary>
        private DRMainForm drMainForm;

        /// <summary>
        /// The context menu and image list are created with the components container, so disposing
        /// it here releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The image list starts empty here and gets its three
        /// images in InitializeStartupData. Exit is both AcceptButton and CancelButton, so Enter
        /// and Esc behave like clicking Hide.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRUserInterfaceInformationForm));
            this.drButtonClassExit = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassRefreshList = new DeviceRemover.Classes.DRButtonClass();
            this.drSplitContainerClassObjectAndProperties = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassAvailableFormsAndControls = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drTreeViewExClassFormsAndControls = new DeviceRemover.Classes.DRTreeViewExClass();
            this.drContextMenuStripClassObjectsModifier = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
            this.drToolStripMenuItemDisposeObject = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.imageListDRFormsAndControls = new System.Windows.Forms.ImageList(this.components);
            this.drGroupBoxClassSelectedObjectProperties = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drLabelClassSelectedObjectGenerationInfo = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassSelectedObjectGeneration = new DeviceRemover.Classes.DRLabelClass();
            this.drPropertyGridClassSelectedObjectProperties = new DeviceRemover.Classes.DRPropertyGridClass();
            this.drButtonClassFlashSelected = new DeviceRemover.Classes.DRButtonClass();
            this.drCheckBoxClassDontShowDeadForms = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drButtonClassMakeControlScreenshot = new DeviceRemover.Classes.DRButtonClass();
            this.drSplitContainerClassObjectAndProperties.Panel1.SuspendLayout();
            this.drSplitContainerClassObjectAndProperties.Panel2.SuspendLayout();
            this.drSplitContainerClassObjectAndProperties.SuspendLayout();
            this.drGroupBoxClassAvailableFormsAndControls.SuspendLayout();
            this.drContextMenuStripClassObjectsModifier.SuspendLayout();
            this.drGroupBoxClassSelectedObjectProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // drButtonClassExit
            // 
            this.drButtonClassExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassExit.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassExit.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassExit.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassExit.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassExit.Location = new System.Drawing.Point(664, 450);
            this.drButtonClassExit.Name = "drButtonClassExit";
            this.drButtonClassExit.Size = new System.Drawing.Size(75, 25);
            this.drButtonClassExit.TabIndex = 0;
            this.drButtonClassExit.TagEx = null;
            this.drButtonClassExit.Text = "&Hide";
            this.drButtonClassExit.UseVisualStyleBackColor = true;
            this.drButtonClassExit.Click += new System.EventHandler(this.drButtonClassExit_Click);
            // 
            // drButtonClassRefreshList
            // 
            this.drButtonClassRefreshList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassRefreshList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassRefreshList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassRefreshList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassRefreshList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassRefreshList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drButtonClassRefreshList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassRefreshList.Location = new System.Drawing.Point(544, 450);
            this.drButtonClassRefreshList.Name = "drButtonClassRefreshList";
            this.drButtonClassRefreshList.Size = new System.Drawing.Size(114, 25);
            this.drButtonClassRefreshList.TabIndex = 1;
            this.drButtonClassRefreshList.TagEx = null;
            this.drButtonClassRefreshList.Text = "&Refresh List";
            this.drButtonClassRefreshList.UseVisualStyleBackColor = true;
            this.drButtonClassRefreshList.Click += new System.EventHandler(this.drButtonClassRefreshList_Click);
            // 
            // drSplitContainerClassObjectAndProperties
            // 
            this.drSplitContainerClassObjectAndProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drSplitContainerClassObjectAndProperties.Location = new System.Drawing.Point(12, 12);
            this.drSplitContainerClassObjectAndProperties.Name = "drSplitContainerClassObjectAndProperties";
            // 
            // drSplitContainerClassObjectAndProperties.Panel1
            // 
            this.drSplitContainerClassObjectAndProperties.Panel1.Controls.Add(this.drGroupBoxClassAvailableFormsAndControls);
            // 
            // drSplitContainerClassObjectAndProperties.Panel2
            // 
            this.drSplitContainerClassObjectAndProperties.Panel2.Controls.Add(this.drGroupBoxClassSelectedObjectProperties);
            this.drSplitContainerClassObjectAndProperties.Size = new System.Drawing.Size(727, 432);
            this.drSplitContainerClassObjectAndProperties.SplitterDistance = 379;
            this.drSplitContainerClassObjectAndProperties.TabIndex = 2;
            this.drSplitContainerClassObjectAndProperties.TagEx = null;
            // 
            // drGroupBoxClassAvailableFormsAndControls
            // 
            this.drGroupBoxClassAvailableFormsAndControls.Controls.Add(this.drTreeViewExClassFormsAndControls);
            this.drGroupBoxClassAvailableFormsAndControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassAvailableFormsAndControls.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassAvailableFormsAndControls.Name = "drGroupBoxClassAvailableFormsAndControls";
            this.drGroupBoxClassAvailableFormsAndControls.Size = new System.Drawing.Size(379, 432);
            this.drGroupBoxClassAvailableFormsAndControls.TabIndex = 0;
            this.drGroupBoxClassAvailableFormsAndControls.TabStop = false;
            this.drGroupBoxClassAvailableFormsAndControls.TagEx = null;
            this.drGroupBoxClassAvailableFormsAndControls.Text = "Available Forms and Controls";
            // 
            // drTreeViewExClassFormsAndControls
            // 
            this.drTreeViewExClassFormsAndControls.ContextMenuStrip = this.drContextMenuStripClassObjectsModifier;
            this.drTreeViewExClassFormsAndControls.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTreeViewExClassFormsAndControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTreeViewExClassFormsAndControls.FullRowSelect = true;
            this.drTreeViewExClassFormsAndControls.HideSelection = false;
            this.drTreeViewExClassFormsAndControls.HotTracking = true;
            this.drTreeViewExClassFormsAndControls.ImageIndex = 0;
            this.drTreeViewExClassFormsAndControls.ImageList = this.imageListDRFormsAndControls;
            this.drTreeViewExClassFormsAndControls.Location = new System.Drawing.Point(3, 16);
            this.drTreeViewExClassFormsAndControls.Name = "drTreeViewExClassFormsAndControls";
            this.drTreeViewExClassFormsAndControls.SelectedImageIndex = 0;
            this.drTreeViewExClassFormsAndControls.ShowNodeToolTips = true;
            this.drTreeViewExClassFormsAndControls.Size = new System.Drawing.Size(373, 413);
            this.drTreeViewExClassFormsAndControls.TabIndex = 0;
            this.drTreeViewExClassFormsAndControls.TagEx = null;
            this.drTreeViewExClassFormsAndControls.TreeViewDescription = null;
            this.drTreeViewExClassFormsAndControls.MouseClick += new System.Windows.Forms.MouseEventHandler(this.drTreeViewExClassFormsAndControls_MouseClick);
            this.drTreeViewExClassFormsAndControls.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.drTreeViewExClassFormsAndControls_BeforeExpand);
            this.drTreeViewExClassFormsAndControls.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.drTreeViewExClassFormsAndControls_AfterSelect);
            // 
            // drContextMenuStripClassObjectsModifier
            // 
            this.drContextMenuStripClassObjectsModifier.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemDisposeObject});
            this.drContextMenuStripClassObjectsModifier.Name = "drContextMenuStripClassObjectsModifier";
            this.drContextMenuStripClassObjectsModifier.Size = new System.Drawing.Size(112, 26);
            this.drContextMenuStripClassObjectsModifier.TagEx = null;
            this.drContextMenuStripClassObjectsModifier.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassObjectsModifier_Opening);
            // 
            // drToolStripMenuItemDisposeObject
            // 
            this.drToolStripMenuItemDisposeObject.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemDisposeObject.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemDisposeObject.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemDisposeObject.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemDisposeObject.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemDisposeObject.Name = "drToolStripMenuItemDisposeObject";
            this.drToolStripMenuItemDisposeObject.Size = new System.Drawing.Size(111, 22);
            this.drToolStripMenuItemDisposeObject.TagEx = null;
            this.drToolStripMenuItemDisposeObject.Text = "Dispose";
            this.drToolStripMenuItemDisposeObject.Click += new System.EventHandler(this.drToolStripMenuItemDisposeObject_Click);
            // 
            // imageListDRFormsAndControls
            // 
            this.imageListDRFormsAndControls.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListDRFormsAndControls.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDRFormsAndControls.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // drGroupBoxClassSelectedObjectProperties
            // 
            this.drGroupBoxClassSelectedObjectProperties.AutoSize = true;
            this.drGroupBoxClassSelectedObjectProperties.Controls.Add(this.drLabelClassSelectedObjectGenerationInfo);
            this.drGroupBoxClassSelectedObjectProperties.Controls.Add(this.drLabelClassSelectedObjectGeneration);
            this.drGroupBoxClassSelectedObjectProperties.Controls.Add(this.drPropertyGridClassSelectedObjectProperties);
            this.drGroupBoxClassSelectedObjectProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSelectedObjectProperties.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSelectedObjectProperties.Name = "drGroupBoxClassSelectedObjectProperties";
            this.drGroupBoxClassSelectedObjectProperties.Size = new System.Drawing.Size(344, 432);
            this.drGroupBoxClassSelectedObjectProperties.TabIndex = 0;
            this.drGroupBoxClassSelectedObjectProperties.TabStop = false;
            this.drGroupBoxClassSelectedObjectProperties.TagEx = null;
            this.drGroupBoxClassSelectedObjectProperties.Text = "Selected Object: None";
            // 
            // drLabelClassSelectedObjectGenerationInfo
            // 
            this.drLabelClassSelectedObjectGenerationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drLabelClassSelectedObjectGenerationInfo.AutoSize = true;
            this.drLabelClassSelectedObjectGenerationInfo.Location = new System.Drawing.Point(157, 404);
            this.drLabelClassSelectedObjectGenerationInfo.Name = "drLabelClassSelectedObjectGenerationInfo";
            this.drLabelClassSelectedObjectGenerationInfo.Size = new System.Drawing.Size(11, 14);
            this.drLabelClassSelectedObjectGenerationInfo.TabIndex = 2;
            this.drLabelClassSelectedObjectGenerationInfo.TagEx = null;
            this.drLabelClassSelectedObjectGenerationInfo.Text = "-";
            // 
            // drLabelClassSelectedObjectGeneration
            // 
            this.drLabelClassSelectedObjectGeneration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drLabelClassSelectedObjectGeneration.AutoSize = true;
            this.drLabelClassSelectedObjectGeneration.Location = new System.Drawing.Point(6, 404);
            this.drLabelClassSelectedObjectGeneration.Name = "drLabelClassSelectedObjectGeneration";
            this.drLabelClassSelectedObjectGeneration.Size = new System.Drawing.Size(145, 14);
            this.drLabelClassSelectedObjectGeneration.TabIndex = 1;
            this.drLabelClassSelectedObjectGeneration.TagEx = null;
            this.drLabelClassSelectedObjectGeneration.Text = "Selected Object Generation: ";
            // 
            // drPropertyGridClassSelectedObjectProperties
            // 
            this.drPropertyGridClassSelectedObjectProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drPropertyGridClassSelectedObjectProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassSelectedObjectProperties.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassSelectedObjectProperties.Name = "drPropertyGridClassSelectedObjectProperties";
            this.drPropertyGridClassSelectedObjectProperties.Size = new System.Drawing.Size(338, 374);
            this.drPropertyGridClassSelectedObjectProperties.TabIndex = 0;
            this.drPropertyGridClassSelectedObjectProperties.TagEx = null;
            this.drPropertyGridClassSelectedObjectProperties.SelectedObjectsChanged += new System.EventHandler(this.drPropertyGridClassSelectedObjectProperties_SelectedObjectsChanged);
            // 
            // drButtonClassFlashSelected
            // 
            this.drButtonClassFlashSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassFlashSelected.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassFlashSelected.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassFlashSelected.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassFlashSelected.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassFlashSelected.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.drButtonClassFlashSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassFlashSelected.Location = new System.Drawing.Point(399, 450);
            this.drButtonClassFlashSelected.Name = "drButtonClassFlashSelected";
            this.drButtonClassFlashSelected.Size = new System.Drawing.Size(139, 25);
            this.drButtonClassFlashSelected.TabIndex = 3;
            this.drButtonClassFlashSelected.TagEx = null;
            this.drButtonClassFlashSelected.Text = "&Flash Selected";
            this.drButtonClassFlashSelected.UseVisualStyleBackColor = true;
            this.drButtonClassFlashSelected.Click += new System.EventHandler(this.drButtonClassFlashSelected_Click);
            // 
            // drCheckBoxClassDontShowDeadForms
            // 
            this.drCheckBoxClassDontShowDeadForms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drCheckBoxClassDontShowDeadForms.AutoSize = true;
            this.drCheckBoxClassDontShowDeadForms.Checked = true;
            this.drCheckBoxClassDontShowDeadForms.CheckState = System.Windows.Forms.CheckState.Checked;
            this.drCheckBoxClassDontShowDeadForms.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassDontShowDeadForms.Location = new System.Drawing.Point(15, 457);
            this.drCheckBoxClassDontShowDeadForms.Name = "drCheckBoxClassDontShowDeadForms";
            this.drCheckBoxClassDontShowDeadForms.Size = new System.Drawing.Size(139, 18);
            this.drCheckBoxClassDontShowDeadForms.TabIndex = 4;
            this.drCheckBoxClassDontShowDeadForms.TagEx = null;
            this.drCheckBoxClassDontShowDeadForms.Text = "&Dont show dead Forms";
            this.drCheckBoxClassDontShowDeadForms.UseVisualStyleBackColor = true;
            // 
            // drButtonClassMakeControlScreenshot
            // 
            this.drButtonClassMakeControlScreenshot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassMakeControlScreenshot.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassMakeControlScreenshot.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassMakeControlScreenshot.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassMakeControlScreenshot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassMakeControlScreenshot.Location = new System.Drawing.Point(160, 452);
            this.drButtonClassMakeControlScreenshot.Name = "drButtonClassMakeControlScreenshot";
            this.drButtonClassMakeControlScreenshot.Size = new System.Drawing.Size(175, 23);
            this.drButtonClassMakeControlScreenshot.TabIndex = 5;
            this.drButtonClassMakeControlScreenshot.TagEx = null;
            this.drButtonClassMakeControlScreenshot.Text = "Make Control Screenshot";
            this.drButtonClassMakeControlScreenshot.UseVisualStyleBackColor = true;
            this.drButtonClassMakeControlScreenshot.Click += new System.EventHandler(this.drButtonClassMakeControlScreenshot_Click);
            // 
            // DRUserInterfaceInformationForm
            // 
            this.AcceptButton = this.drButtonClassExit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassExit;
            this.ClientSize = new System.Drawing.Size(751, 488);
            this.Controls.Add(this.drButtonClassMakeControlScreenshot);
            this.Controls.Add(this.drCheckBoxClassDontShowDeadForms);
            this.Controls.Add(this.drButtonClassFlashSelected);
            this.Controls.Add(this.drSplitContainerClassObjectAndProperties);
            this.Controls.Add(this.drButtonClassRefreshList);
            this.Controls.Add(this.drButtonClassExit);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DRUserInterfaceInformationForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.DRUserInterfaceInformationForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRUserInterfaceInformationForm_FormClosing);
            this.drSplitContainerClassObjectAndProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassObjectAndProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassObjectAndProperties.Panel2.PerformLayout();
            this.drSplitContainerClassObjectAndProperties.ResumeLayout(false);
            this.drGroupBoxClassAvailableFormsAndControls.ResumeLayout(false);
            this.drContextMenuStripClassObjectsModifier.ResumeLayout(false);
            this.drGroupBoxClassSelectedObjectProperties.ResumeLayout(false);
            this.drGroupBoxClassSelectedObjectProperties.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The main form is stored first because handlers wired in InitializeComponent use it.
        /// InitializeStartupData must run after InitializeComponent, because it fills the image
        /// list that InitializeComponent creates.
        /// </summary>
        public DRUserInterfaceInformationForm(DRMainForm drmainForm)
        {
            this.drMainForm = drmainForm;

            this.InitializeComponent();
            this.InitializeStartupData();
        }

        private void InitializeStartupData()
        {
            // The window caption is set here at run time; the designer leaves it empty.
            this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - User Interface Details/Modification ...";

            // The order of the three images fixes the image indexes used by the tree: 0 is the
            // root, 1 is a form and 2 is a control. Node creation in BuildFormsAndControlsList and
            // BeforeExpand passes these numbers, so reordering the images changes every icon.
            this.imageListDRFormsAndControls.Images.Add(global::DeviceRemover.Properties.Resources.DRMainIcon);
            this.imageListDRFormsAndControls.Images.Add(global::DeviceRemover.Properties.Resources.DRForm);
            this.imageListDRFormsAndControls.Images.Add(global::DeviceRemover.Properties.Resources.DRControl);
        }

        private void drButtonClassExit_Click(object sender, System.EventArgs e)
        {
            // Close goes through FormClosing, which turns a user close into a hide.
            this.Close();
        }

        private void DRUserInterfaceInformationForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only an owner close, a Windows shutdown, Application.Exit or Task Manager can really
            // close the window. Any other reason, such as the user clicking the caption X or the
            // Hide button, is cancelled and the window is hidden, so the instance survives for the
            // next show.
            if ((e.CloseReason != CloseReason.FormOwnerClosing) &&
                (e.CloseReason != CloseReason.WindowsShutDown) &&
                (e.CloseReason != CloseReason.ApplicationExitCall) &&
                (e.CloseReason != CloseReason.TaskManagerClosing))
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void DRUserInterfaceInformationForm_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the main form's menu item check mark in step with this window, whether it is
            // being shown or hidden.
            drMainForm.drToolStripMenuItemClassUserInterfaceDetails.Checked = this.Visible;

            this.TopMost = drMainForm.TopMost;

            // The tree is rebuilt only when the window is shown. Any exception is swallowed so
            // that showing the window cannot fail.
            if (this.Visible)
            {
                try
                {
                    this.BuildFormsAndControlsList();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole tree: one root node for the executing assembly and one child per
        /// loaded form. A form that has controls gets a placeholder child instead of its real
        /// controls. Monitor locks are reentrant, so the lock serializes callers on other threads
        /// but does not block a nested call on the same thread.
        /// </summary>
        public void BuildFormsAndControlsList()
        {
            lock (this)
            {
                DRDRWorkingForm drworkingForm = null;

                try
                {
                    // Redrawing stays suspended until EndUpdate in the finally block. Clearing the
                    // grid selection also resets the generation label to "-" through
                    // SelectedObjectsChanged.
                    this.drTreeViewExClassFormsAndControls.BeginUpdate();
                    this.drTreeViewExClassFormsAndControls.Nodes.Clear();
                    this.drPropertyGridClassSelectedObjectProperties.SelectedObject = null;

                    // A progress window owned by this form shows which form is being added. The
                    // finally block closes it even when the build fails.
                    drworkingForm = new DRDRWorkingForm(drMainForm);
                    drworkingForm.Show(this);

                    TreeNode _drNodeDeviceRemoverRoot = this.drTreeViewExClassFormsAndControls.Nodes.Add(DRStaticData.DeviceRemoverInformation.AssemblyTitle, DRStaticData.DeviceRemoverInformation.AssemblyTitle, 0, 0);
                    // The root's Tag is the Assembly. AfterSelect and the context-menu Opening
                    // handler test for this type to treat the root as nothing selected.
                    _drNodeDeviceRemoverRoot.Tag = Assembly.GetExecutingAssembly();

                    TreeNode _drNodeTemp = null;
                    // The pairs are copied into a new list, so the loop walks a fixed snapshot.
                    // Key supplies the node text and Tag, while Value is the form whose IsDisposed
                    // state is checked.
                    foreach (var _drFormInstance in new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Form, Form>>(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.LoadedApplicationForms))
                    {
                        _drNodeTemp = null;

                        // When the check box is ticked (the default), only pairs whose Value is
                        // not disposed get a node. An exception for one form is swallowed, and
                        // continue skips the unfiltered path below.
                        if (this.drCheckBoxClassDontShowDeadForms.Checked)
                        {
                            try
                            {
                                if (!_drFormInstance.Value.IsDisposed)
                                {
                                    drworkingForm.ProgressBarMessage = "Form Name: " + _drFormInstance.Key.Name;

                                    _drNodeTemp = _drNodeDeviceRemoverRoot.Nodes.Add(_drFormInstance.Key.GetType().Name + "::" + _drFormInstance.Key.Name, _drFormInstance.Key.GetType().Name + "::" + _drFormInstance.Key.Name, 1, 1);
                                    _drNodeTemp.Tag = _drFormInstance.Key;

                                    _drNodeTemp.ForeColor = Color.DarkGreen;
                                    if (_drFormInstance.Key.Controls.Count > 0)
                                    {
                                        // The empty placeholder child makes the tree draw an
                                        // expand button. BeforeExpand clears it and adds the real
                                        // child controls only when the user opens the node.
                                        _drNodeTemp.Nodes.Add("").Tag = null;
                                    }

                                    // DoEvents keeps the progress window repainting and the UI
                                    // responsive while the list is built.
                                    Application.DoEvents();
                                }
                            }
                            catch
                            {
                            }

                            Application.DoEvents();
                            continue;
                        }

                        // In the unfiltered path every form gets a node, and disposed ones are
                        // marked. For example, a disposed form of type DRMainForm named
                        // "drMainForm" shows the text "[Disposed]::DRMainForm::drMainForm", while
                        // its node key keeps the unprefixed name.
                        drworkingForm.ProgressBarMessage = "Form Name: " + _drFormInstance.Key.Name;

                        _drNodeTemp = _drNodeDeviceRemoverRoot.Nodes.Add(_drFormInstance.Key.GetType().Name + "::" + _drFormInstance.Key.Name, _drFormInstance.Key.GetType().Name + "::" + _drFormInstance.Key.Name, 1, 1);
                        _drNodeTemp.Tag = _drFormInstance.Key;

                        if (_drFormInstance.Value.IsDisposed)
                        {
                            _drNodeTemp.ForeColor = Color.Gray;
                            _drNodeTemp.Text = "[Disposed]::" + _drNodeTemp.Text;
                        }
                        else
                        {
                            _drNodeTemp.ForeColor = Color.DarkGreen;
                        }

                        if (_drFormInstance.Key.Controls.Count > 0)
                        {
                            _drNodeTemp.Nodes.Add("").Tag = null;
                        }

                        Application.DoEvents();
                    }
                }
                catch (Exception _drException)
                {
                    // Failures outside the per-form catch are shown in the standard error dialog,
                    // and the finally block still restores the tree.
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(_drException, this.drMainForm);
                }
                finally
                {
                    if (drworkingForm != null)
                    {
                        drworkingForm.Close(true);
                    }

                    // Selecting the root raises AfterSelect, which ignores the Assembly tag, so
                    // the grid stays empty. Expanding the root does not go through the rebuild in
                    // BeforeExpand, because that only acts on level 1 and deeper, and the root's
                    // children are already real nodes.
                    if (this.drTreeViewExClassFormsAndControls.Nodes.Count > 0)
                    {
                        this.drTreeViewExClassFormsAndControls.SelectedNode = this.drTreeViewExClassFormsAndControls.Nodes[0];
                        this.drTreeViewExClassFormsAndControls.Nodes[0].Expand();
                    }

                    this.drTreeViewExClassFormsAndControls.EndUpdate();
                }
            }
        }

        private void drButtonClassRefreshList_Click(object sender, System.EventArgs e)
        {
            this.BuildFormsAndControlsList();
        }

        /// <summary>
        /// Forms are flashed through the Win32 FlashWindowEx call. Any other selected object is
        /// outlined in red by FlashSelectedControlThread on a separate thread.
        /// </summary>
        private void drButtonClassFlashSelected_Click(object sender, System.EventArgs e)
        {
            try
            {
                object _drSelectedObject = this.drPropertyGridClassSelectedObjectProperties.SelectedObject;
                if (_drSelectedObject != null)
                {
                    if ((_drSelectedObject is DRBaseForm) || (_drSelectedObject is Form))
                    {
                        Form _drselectedForm = _drSelectedObject as Form;
                        _drselectedForm.BringToFront();

                        DRWin32API.FLASHWINFO fInfo = new DRWin32API.FLASHWINFO();
                        // FlashWindowEx requires cbSize to hold the structure's size. FLASHW_ALL
                        // flashes both the caption and the taskbar button, here five times.
                        fInfo.cbSize = (uint)Marshal.SizeOf(fInfo);
                        fInfo.dwFlags = DRWin32API.FlashWindowFlags.FLASHW_ALL;
                        fInfo.hwnd = _drselectedForm.Handle;
                        fInfo.uCount = 5;

                        // FlashWindowEx returns whether the caption was active before the call,
                        // not whether the flash failed.
                        DRWin32API.User32API.FlashWindowEx(ref fInfo);
                    }
                    else
                    {
                        try
                        {
                            // A background thread keeps the 250 ms wait off the UI thread and does
                            // not keep the process alive. A failure to start the thread is
                            // swallowed.
                            Thread flashThread = new Thread(new ParameterizedThreadStart(FlashSelectedControlThread));
                            flashThread.Name = "threadObjectFlasherThread";
                            flashThread.IsBackground = true;
                            flashThread.Start(_drSelectedObject as Control);
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    DRMessageBoxClass.Show("Please select a Form/Control first!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception _drException)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + _drException.ToString() + "\r\n");
                drMainForm.WriteMessageLog("Error: " + _drException.ToString());

                DRMessageBoxClass.Show("Could not flash the Control. Reason: " + _drException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Draws a 2-pixel red outline with CreateGraphics, inset by one pixel, waits 250 ms and
        /// then calls Invalidate so the next repaint erases it. For a 100 by 30 control the
        /// rectangle is at (1,1) with a size of 99 by 29. Exceptions are swallowed, and the
        /// Graphics is always disposed.
        /// </summary>
        void FlashSelectedControlThread(object parameters)
        {
            Control _drSelectedControl = parameters as Control;
            Graphics _drSelectedControlGraphics = null;
            try
            {
                _drSelectedControlGraphics = _drSelectedControl.CreateGraphics();
                Rectangle rectControlPosition = new Rectangle(1, 1, _drSelectedControl.Width - 1, _drSelectedControl.Height - 1);

                _drSelectedControlGraphics.DrawRectangle(new Pen(Color.Red, 2), rectControlPosition);
                Thread.Sleep(250);

                _drSelectedControl.Invalidate();
            }
            catch
            {
            }
            finally
            {
                if (_drSelectedControlGraphics != null)
                {
                    _drSelectedControlGraphics.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies an image of the selected form or control to the clipboard. It focuses the control
        /// first, then takes the screenshot through GraphicsOperations.ScreenshotFromControl.
        /// </summary>
        private void drButtonClassMakeControlScreenshot_Click(object sender, EventArgs e)
        {
            try
            {
                Exception _drException = null;

                object _drSelectedObject = this.drPropertyGridClassSelectedObjectProperties.SelectedObject;
                if (_drSelectedObject != null)
                {
                    Control _drSelectedControl = _drSelectedObject as Control;
                    _drSelectedControl.Focus();

                    Bitmap _drControlScreenshot = null;
                    Int64 _drManagedMemoryAllocated = 0;

                    DRStaticMethods.GraphicsOperations.ScreenshotFromControl(_drSelectedControl, out _drControlScreenshot, out _drManagedMemoryAllocated, out _drException);
                    // ScreenshotFromControl reports failure by returning a null bitmap and an
                    // exception through the out parameter. That exception is rethrown so the outer
                    // catch logs it and shows the reason.
                    if (_drControlScreenshot == null)
                    {
                        throw _drException;
                    }

                    Clipboard.SetImage(_drControlScreenshot);
                    DRMessageBoxClass.Show("A Screenshot has been made successfully for the Control named\n\n\"" + _drSelectedControl.Name + "\"\n\nand placed in the Clipboard!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    DRMessageBoxClass.Show("Please select a Form/Control first!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception _drException)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + _drException.ToString() + "\r\n");
                drMainForm.WriteMessageLog("Error: " + _drException.ToString());

                DRMessageBoxClass.Show("Could not make a Screenshot of the Control/Form. Reason: " + _drException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Fills a node's children when it opens. Only nodes at level 1 and deeper are rebuilt, so
        /// the root keeps the form nodes made by BuildFormsAndControlsList.
        /// </summary>
        private void drTreeViewExClassFormsAndControls_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                this.drTreeViewExClassFormsAndControls.BeginUpdate();
                if (e.Node.Level >= 1)
                {
                    // Clearing first removes the placeholder and any earlier children, so every
                    // expand lists the control's current children.
                    e.Node.Nodes.Clear();

                    Control _drcontrol = e.Node.Tag as Control;

                    string _cControlName = string.Empty;
                    TreeNode _drNodeTemp = null;

                    foreach (Control _drChildControl in _drcontrol.Controls)
                    {
                        _cControlName = string.Empty;
                        // Controls with an empty name are shown as "Type::NoName", so every node
                        // still gets visible text.
                        if (string.IsNullOrEmpty(_drChildControl.Name))
                        {
                            _cControlName = _drChildControl.GetType().Name + "::" + "NoName";
                        }
                        else
                        {
                            _cControlName = _drChildControl.GetType().Name + "::" + _drChildControl.Name;
                        }

                        _drNodeTemp = e.Node.Nodes.Add(_cControlName, _cControlName, 2, 2);
                        _drNodeTemp.Tag = _drChildControl;

                        if (_drChildControl.Controls.Count > 0)
                        {
                            // A placeholder again marks a control that has children. This time its
                            // Tag is the child control, but Nodes.Clear on the next expand removes
                            // it before it is used.
                            _drNodeTemp.Nodes.Add("").Tag = _drChildControl;
                        }
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception _drException)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(_drException, this.drMainForm);
            }
            finally
            {
                this.drTreeViewExClassFormsAndControls.EndUpdate();
            }
        }

        private void drTreeViewExClassFormsAndControls_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The Assembly-tagged root is not shown in the grid. Any other tag is handed to the
            // grid, which raises SelectedObjectsChanged and updates the generation label.
            if (e.Node.Tag.GetType() != typeof(Assembly))
            {
                try
                {
                    this.drPropertyGridClassSelectedObjectProperties.SelectedObject = e.Node.Tag;
                }
                catch (Exception _drException)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(_drException, this.drMainForm);
                }
            }
        }

        private void drTreeViewExClassFormsAndControls_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click does not select a tree node by default. Selecting it here makes the
            // context menu and its Opening handler act on the node under the mouse.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                try
                {
                    TreeNode node = this.drTreeViewExClassFormsAndControls.GetNodeAt(e.Location);
                    if (node != null)
                    {
                        this.drTreeViewExClassFormsAndControls.SelectedNode = node;
                    }
                }
                catch (Exception _drException)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(_drException, this.drMainForm);
                }
            }
        }

        private void drContextMenuStripClassObjectsModifier_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Sets a first enabled state from whether the selected node has a Tag. The
                // branches below then override it.
                this.drContextMenuStripClassObjectsModifier.Enabled = DRStaticMethods.RuntimeOperations.IsObjectNotNull(this.drTreeViewExClassFormsAndControls.SelectedNode.Tag);

                if (this.drTreeViewExClassFormsAndControls.SelectedNode != null)
                {
                    object _drSelectedObject = this.drTreeViewExClassFormsAndControls.SelectedNode.Tag;
                    if (_drSelectedObject.GetType() != typeof(Assembly))
                    {
                        this.drContextMenuStripClassObjectsModifier.Enabled = true;

                        this.drToolStripMenuItemDisposeObject.Text = "Dispose: " + this.drTreeViewExClassFormsAndControls.SelectedNode.Text;
                        // The menu item's Tag carries the selected object to the Dispose click
                        // handler, and the item text names the node being disposed.
                        this.drToolStripMenuItemDisposeObject.Tag = _drSelectedObject as Control;
                    }
                    else
                    {
                        // For the root node the menu shows "Nothing Selected", clears the carried
                        // object and stays disabled.
                        this.drToolStripMenuItemDisposeObject.Text = "Dispose: Nothing Selected";
                        this.drToolStripMenuItemDisposeObject.Tag = null;

                        this.drContextMenuStripClassObjectsModifier.Enabled = false;
                    }
                }
            }
            catch (Exception _drException)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(_drException, this.drMainForm);
            }
        }

        /// <summary>
        /// Takes the control from the menu item's Tag and builds a property summary of it. It
        /// disposes the control only if the user answers Yes in the confirmation box.
        /// </summary>
        private void drToolStripMenuItemDisposeObject_Click(object sender, EventArgs e)
        {
            try
            {
                Control _drSelectedControl = this.drToolStripMenuItemDisposeObject.Tag as Control;

                string _drObjectProperties = DRStaticMethods.RuntimeOperations.GetObjectProperties(_drSelectedControl, true, null);

                DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx();
                drMessageBoxForm.Height = 400;
                // Button2 makes No the default, so pressing Enter does not dispose the control.
                // The box is made 400 pixels high to fit the property summary.
                drMessageBoxForm.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
                if (drMessageBoxForm.ShowMessageBox("Do you really want to dispose the selected Control:\n\n" + _drObjectProperties,
                                                    this.Text,
                                                    MessageBoxButtons.YesNo,
                                                    SystemIcons.Question.ToBitmap(),
                                                    DRWin32API.BeepType.Question, this) == DialogResult.Yes)
                {
                    try
                    {
                        // A failed Dispose gets its own warning message. The confirmation box is
                        // still closed afterwards.
                        _drSelectedControl.Dispose();
                    }
                    catch (Exception _drException)

                    {
                        DRMessageBoxClass.Show("Could not dispose selected Control. Reason: " + _drException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                drMessageBoxForm.Close();
            }
            catch (Exception _drException)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(_drException, this.drMainForm);
            }
        }

        /// <summary>
        /// Shows the garbage-collector generation of the object now in the grid, or "-" when
        /// nothing is selected. If the lookup throws, the exception message is shown in the label.
        /// </summary>
        private void drPropertyGridClassSelectedObjectProperties_SelectedObjectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.drPropertyGridClassSelectedObjectProperties.SelectedObject == null)
                {
                    this.drLabelClassSelectedObjectGenerationInfo.Text = "-";
                }
                else
                {
                    // GC.GetGeneration returns a number from 0 to GC.MaxGeneration, and it is
                    // shown as text.
                    this.drLabelClassSelectedObjectGenerationInfo.Text = GC.GetGeneration(this.drPropertyGridClassSelectedObjectProperties.SelectedObject).ToString();
                }
            }
            catch (Exception _drException)
            {
                this.drLabelClassSelectedObjectGenerationInfo.Text = _drException.Message;
            }
        }
    }
}
