/*
 * Shows a driver INF/INI file as raw text beside a tree of its section names, and lets the user
 * jump to, edit or install a section. Assigning INFINIFilePath starts the whole flow: the file is
 * read into the rich text box, parsed by InfFileClass, and one child node is added under a root
 * node for each section it reports. The node Tag strings "INF_FILE" and "SECTION_VALUE" are the
 * shared state that both the context-menu Opening handler and the AfterSelect handler branch on.
 * The IsLoadingInfIniFile flag is set for the whole build and makes the path setter discard new
 * values, because Application.DoEvents in the section loop lets user input run while the tree is
 * still being filled.
 */
#region Using directives

using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using System.Runtime.CompilerServices;
using static DeviceRemover.Globals.DRWin32API;
using static DeviceRemover.Globals.DRDataStructures;
using DRStaticData = DeviceRemover.Globals.DRStaticData;
using DRStaticMethods = DeviceRemover.Globals.DRStaticMethods;

#endregion

namespace DeviceRemover.Classes
{
    /// <summary>
    /// All public events are raised on the thread that sets INFINIFilePath or selects a node, since
    /// nothing here starts a worker thread.
    /// </summary>
    internal sealed class DRINIINFFileExplorerClass : DRUserControlClass
    {
        private DRSplitContainerClass drSplitContainerClassInfSectionsAndInfFile;
        private DRGroupBoxClass drGroupBoxClassinfSections;
        private DRTreeViewExClass drTreeViewExClassInfSections;
        private DRGroupBoxClass drGroupBoxClassInfFile;
        private DRRichTextBoxExClass drRichTextBoxExClassInfFileContent;
        private DRButtonClass drButtonClassOpenInfFile;
        private DRTextBoxClass drTextBoxClassInfFilePath;
        private DRLabelClass drLabelClassInfFilePath;
        private ImageList imageListINFFileImages;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Last path accepted by the setter; it may point to a file that does not exist, in which
        /// case the Edit button stays disabled.
        /// </summary>
        private string infIniFilePath;
        private DRToolStripMenuItemClass drToolStripMenuItemClassTryInstallSection;
        /// <summary>
        /// True from the first line of the build until its finally block; while true, assignments
        /// to INFINIFilePath are dropped, not queued.
        /// </summary>
        private bool IsLoadingInfIniFile;
        /// <summary>
        /// The started event fires after the loading flag is set, and the finished event fires from
        /// the finally block, so it also follows an empty path or a failed parse.
        /// </summary>
        [Category("INI / INF file Explorer")]
        [Browsable(true)]
        [Description("Will be fired when the Section Nodes Generation has been started.")]
        public event InfIniFileNodesGenerationStartedDelegate InfIniFileNodesGenerationStarted;
        [Category("INI / INF file Explorer")]
        [Browsable(true)]
        [Description("Will be fired when the Section Nodes Generation has been finished.")]
        public event InfIniFileNodesGenerationFinishedDelegate InfIniFileNodesGenerationFinished;
        [Category("INI / INF file Explorer")]
        [Browsable(true)]
        [Description("Will be fired for the currently loaded Section Name in the Sections Tree.")]
        public event InfIniFileSectionLoadedDelegate InfIniFileSectionLoaded;
        [Category("INI / INF file Explorer")]
        [Browsable(true)]
        [Description("Will be fired when a Section from the Node has been selected.")]
        public event InfIniFileSectionSelectedDelegate InfIniFileSectionSelected;

        public DRINIINFFileExplorerClass()
        {
            IsLoadingInfIniFile = false;

            // Double buffering with all painting in WM_PAINT reduces flicker while the tree and
            // text box are rebuilt.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
            // Must follow InitializeComponent, because it uses the tree and the install menu item
            // created there.
            InitializeStartupData();
        }

        private void InitializeStartupData()
        {
            // The separator, the install item and the Opening handler are attached only when the
            // tree has no ContextMenuStrip of its own; otherwise none of them is wired up.
            if (drTreeViewExClassInfSections.ContextMenuStrip == null)
            {
                drTreeViewExClassInfSections.AddToolStripSeparatorIntoStandardMenu();
                drTreeViewExClassInfSections.AddToolMenuItemToStandardMenu(drToolStripMenuItemClassTryInstallSection);
                drTreeViewExClassInfSections.StandardContextMenuStrip.Opening += StandardContextMenuStrip_Opening;
            }
        }

        /// <summary>
        /// Refreshes the install item each time the menu opens: the root node disables it, any
        /// other node enables it with that node's text, and no selection disables it. For example,
        /// a selected node "DefaultInstall" gives "Try Install selected Section: DefaultInstall
        /// ...".
        /// </summary>
        private void StandardContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                TreeNode SelectedTreeViewNode = drTreeViewExClassInfSections.SelectedNode;

                if (SelectedTreeViewNode != null)
                {
                    if (((SelectedTreeViewNode.Tag as String) == "INF_FILE") == true)
                    {
                        drToolStripMenuItemClassTryInstallSection.Enabled = false;
                        drToolStripMenuItemClassTryInstallSection.Text = "Try Install selected Section: No Section Selected";
                        return;
                    }

                    drToolStripMenuItemClassTryInstallSection.Enabled = true;
                    drToolStripMenuItemClassTryInstallSection.Text = "Try Install selected Section: " + SelectedTreeViewNode.Text + " ...";
                    return;
                }

                drToolStripMenuItemClassTryInstallSection.Enabled = false;
                drToolStripMenuItemClassTryInstallSection.Text = "Try Install selected Section: Nothing Selected";
            }
            catch (Exception EX)
            {
                // Errors are only written to debug output; the menu still opens with whatever
                // state the item had.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + EX.ToString() + "\n");
            }
        }

        /// <summary>
        /// Counts the children of the first root node; this is 0 both when the tree is empty and
        /// when a file loaded with no sections.
        /// </summary>
        public int InfIniFileSectionsCount
        {
            get
            {
                if (drTreeViewExClassInfSections.Nodes.Count == 0) return 0;

                return drTreeViewExClassInfSections.Nodes[0].Nodes.Count;
            }
        }

        public String INFINIFilePath
        {
            set
            {
                // Assigning the same path again reloads and rebuilds everything, since no
                // comparison with the old value is made.
                if (IsLoadingInfIniFile == false)
                {
                    infIniFilePath = value;
                    drTextBoxClassInfFilePath.Text = infIniFilePath;

                    try
                    {
                        // The button state is set from an existence check before the build; the
                        // build's own catch may disable it again on failure.
                        drButtonClassOpenInfFile.Enabled = DRStaticMethods.FileSystemOperations.FileSystemObjectExists(infIniFilePath);
                   
                        BuildINFINIFileNodesAndSectionsView();
                    }
                    catch (Exception EX)
                    {
                        drButtonClassOpenInfFile.Enabled = false;
                        drRichTextBoxExClassInfFileContent.Clear();
                        drTreeViewExClassInfSections.Nodes.Clear();
                        drRichTextBoxExClassInfFileContent.Text = "Error while Loading/Parsing INF-File. Reason: " + EX.Message;
                    }
                }
            }
            get { return infIniFilePath; }
        }

        public bool InfIniFileIsLoading { get { return IsLoadingInfIniFile; } }
        public DRRichTextBoxExClass RichTextBoxINFINIFileContent { get { return drRichTextBoxExClassInfFileContent; } }
        

        /// <summary>
        /// Any exception escaping the inner method, for instance from a handler of the finished
        /// event, is swallowed here; the Edit button is then re-enabled and the loading flag
        /// cleared.
        /// </summary>
        private void BuildINFINIFileNodesAndSectionsView()
        {
            try
            {
                BuildINFINIFileNodesAndSectionsViewThreadProc();
            }
            catch
            {
                drButtonClassOpenInfFile.Enabled = true;
                IsLoadingInfIniFile = false;
            }
        }
        
        /// <summary>
        /// Runs synchronously on the calling thread, so the UI stays responsive only through the
        /// DoEvents call in the section loop.
        /// </summary>
        private void BuildINFINIFileNodesAndSectionsViewThreadProc()
        {
            // Set before the try so the finally block always clears it, even on an early return.
            IsLoadingInfIniFile = true;
            try
            {
                if (InfIniFileNodesGenerationStarted != null) InfIniFileNodesGenerationStarted();

                // BeginUpdate is paired with EndUpdate in the finally block, so redrawing resumes
                // on every exit path.
                drTreeViewExClassInfSections.BeginUpdate();

                drTreeViewExClassInfSections.Nodes.Clear();
                
                // With no path, the tree stays empty and a message replaces the text; the finished
                // event still fires from the finally block.
                if (String.IsNullOrEmpty(infIniFilePath) == true)
                {
                    drButtonClassOpenInfFile.Enabled = false;
                    drRichTextBoxExClassInfFileContent.Text = "Could not operate on Device Driver INF-File. Reason:\n\nNo INF-File Information available on Device.";
                    return;
                }

                // The true argument turns on byte-order-mark detection, so UTF-16 and UTF-8 files
                // with a BOM are decoded correctly. The raw text is shown before parsing, but if
                // parsing then fails the catch replaces it with the error message.
                using (StreamReader sReader = new StreamReader(infIniFilePath, true))
                {
                    drTextBoxClassInfFilePath.Text = infIniFilePath;
                    drRichTextBoxExClassInfFileContent.Text = sReader.ReadToEnd();
                    sReader.Close();
                }

                InfFileClass InfFile = new InfFileClass();
                {
                    UInt32 ErrorLine;

                    // A false result from OpenInfFile is turned into an exception by throwing its
                    // LastErrorInformation, which sends control to the catch below.
                    if (InfFile.OpenInfFile(infIniFilePath, out ErrorLine) == false) throw InfFile.LastErrorInformation;

                    String[] SectionsNames = InfFile.GetInfFileSections();
                    // A null section array is treated the same way as a failed open.
                    if (SectionsNames == null) throw InfFile.LastErrorInformation;

                    // The root node's key and text are the bare file name; image 0 is
                    // DRIniFile.ico, while sections use image 1.
                    String RootNodeName = Path.GetFileName(InfFile.InfFilePath);
                    FileInfo INFFileInformation = new FileInfo(InfFile.InfFilePath);

                    TreeNode RootNode = drTreeViewExClassInfSections.Nodes.Add(RootNodeName, RootNodeName, 0, 0);
                    // These Tag strings are what the Opening and AfterSelect handlers compare
                    // against.
                    RootNode.Tag = "INF_FILE";
                    RootNode.ToolTipText = DRStaticMethods.RuntimeOperations.GetObjectProperties(INFFileInformation);

                    foreach (String Section in SectionsNames)
                    {
                        // Key, text and tooltip are all the section name; a repeated section name
                        // yields a second node with the same key.
                        TreeNode SectionNode = RootNode.Nodes.Add(Section, Section, 1, 1);
                        SectionNode.Tag = "SECTION_VALUE";
                        SectionNode.ToolTipText = Section;
                        
                        // The path text box doubles as a progress display during the loop and is
                        // restored to the path afterwards.
                        drTextBoxClassInfFilePath.Text = "Building INF/INI Nodes: " + Section;

                        if (InfIniFileSectionLoaded != null) InfIniFileSectionLoaded(Section);

                        // Pumps pending messages so the progress text repaints; this is also why
                        // the path setter checks the loading flag.
                        Application.DoEvents();
                    }

                    drTextBoxClassInfFilePath.Text = infIniFilePath;

                    // Nodes[0] is the root added above, since the tree was cleared first.
                    drTreeViewExClassInfSections.Nodes[0].Expand();

                    InfFile.CloseInfFile();
                }
            }
            catch (Exception EX)
            {
                // The tree may keep any nodes added before the failure, while the text box shows
                // only the error message.
                drButtonClassOpenInfFile.Enabled = false;
                drRichTextBoxExClassInfFileContent.Text = "Could not operate on Device Driver INF-File. Reason:\n\n" + EX.Message;
            }
            finally
            {
                drTreeViewExClassInfSections.EndUpdate();

                IsLoadingInfIniFile = false;

                if (InfIniFileNodesGenerationFinished != null) InfIniFileNodesGenerationFinished();
            }
        }

        #region "Component Designer generated code"
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRINIINFFileExplorerClass));
            this.drSplitContainerClassInfSectionsAndInfFile = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassinfSections = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drTreeViewExClassInfSections = new DeviceRemover.Classes.DRTreeViewExClass();
            this.drToolStripMenuItemClassTryInstallSection = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.imageListINFFileImages = new System.Windows.Forms.ImageList(this.components);
            this.drGroupBoxClassInfFile = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drRichTextBoxExClassInfFileContent = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drButtonClassOpenInfFile = new DeviceRemover.Classes.DRButtonClass();
            this.drTextBoxClassInfFilePath = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassInfFilePath = new DeviceRemover.Classes.DRLabelClass();
            this.drSplitContainerClassInfSectionsAndInfFile.Panel1.SuspendLayout();
            this.drSplitContainerClassInfSectionsAndInfFile.Panel2.SuspendLayout();
            this.drSplitContainerClassInfSectionsAndInfFile.SuspendLayout();
            this.drGroupBoxClassinfSections.SuspendLayout();
            this.drGroupBoxClassInfFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // drSplitContainerClassInfSectionsAndInfFile
            // 
            this.drSplitContainerClassInfSectionsAndInfFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drSplitContainerClassInfSectionsAndInfFile.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.drSplitContainerClassInfSectionsAndInfFile.Location = new System.Drawing.Point(0, 31);
            this.drSplitContainerClassInfSectionsAndInfFile.Name = "drSplitContainerClassInfSectionsAndInfFile";
            // 
            // drSplitContainerClassInfSectionsAndInfFile.Panel1
            // 
            this.drSplitContainerClassInfSectionsAndInfFile.Panel1.Controls.Add(this.drGroupBoxClassinfSections);
            // 
            // drSplitContainerClassInfSectionsAndInfFile.Panel2
            // 
            this.drSplitContainerClassInfSectionsAndInfFile.Panel2.Controls.Add(this.drGroupBoxClassInfFile);
            this.drSplitContainerClassInfSectionsAndInfFile.Size = new System.Drawing.Size(446, 351);
            this.drSplitContainerClassInfSectionsAndInfFile.SplitterDistance = 204;
            this.drSplitContainerClassInfSectionsAndInfFile.TabIndex = 8;
            this.drSplitContainerClassInfSectionsAndInfFile.TagEx = null;
            // 
            // drGroupBoxClassinfSections
            // 
            this.drGroupBoxClassinfSections.Controls.Add(this.drTreeViewExClassInfSections);
            this.drGroupBoxClassinfSections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassinfSections.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassinfSections.Name = "drGroupBoxClassinfSections";
            this.drGroupBoxClassinfSections.Size = new System.Drawing.Size(204, 351);
            this.drGroupBoxClassinfSections.TabIndex = 0;
            this.drGroupBoxClassinfSections.TabStop = false;
            this.drGroupBoxClassinfSections.TagEx = null;
            this.drGroupBoxClassinfSections.Text = "INI / INF-Sections:";
            // 
            // drTreeViewExClassInfSections
            // 
            this.drTreeViewExClassInfSections.BackColor = System.Drawing.SystemColors.Info;
            this.drTreeViewExClassInfSections.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTreeViewExClassInfSections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTreeViewExClassInfSections.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drTreeViewExClassInfSections.FullRowSelect = true;
            this.drTreeViewExClassInfSections.HideSelection = false;
            this.drTreeViewExClassInfSections.ImageIndex = 0;
            this.drTreeViewExClassInfSections.ImageList = this.imageListINFFileImages;
            this.drTreeViewExClassInfSections.Location = new System.Drawing.Point(3, 16);
            this.drTreeViewExClassInfSections.Name = "drTreeViewExClassInfSections";
            this.drTreeViewExClassInfSections.SelectedImageIndex = 0;
            this.drTreeViewExClassInfSections.ShowNodeToolTips = true;
            this.drTreeViewExClassInfSections.Size = new System.Drawing.Size(198, 332);
            this.drTreeViewExClassInfSections.TabIndex = 1;
            this.drTreeViewExClassInfSections.TagEx = null;
            this.drTreeViewExClassInfSections.TreeViewDescription = null;
            this.drTreeViewExClassInfSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.drTreeViewExClassInfSections_AfterSelect);
            // 
            // drToolStripMenuItemClassTryInstallSection
            // 
            this.drToolStripMenuItemClassTryInstallSection.Image = global::DeviceRemover.Properties.Resources.DRUpdateDevice;
            this.drToolStripMenuItemClassTryInstallSection.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassTryInstallSection.Name = "drToolStripMenuItemClassTryInstallSection";
            this.drToolStripMenuItemClassTryInstallSection.Size = new System.Drawing.Size(203, 22);
            this.drToolStripMenuItemClassTryInstallSection.TagEx = null;
            this.drToolStripMenuItemClassTryInstallSection.Text = "Try Install selected Section ...";
            this.drToolStripMenuItemClassTryInstallSection.Click += new System.EventHandler(this.drToolStripMenuItemClassTryInstallSection_Click);
            // 
            // imageListINFFileImages
            // 
            this.imageListINFFileImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListINFFileImages.ImageStream")));
            this.imageListINFFileImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListINFFileImages.Images.SetKeyName(0, "DRIniFile.ico");
            this.imageListINFFileImages.Images.SetKeyName(1, "DRTopmost.ico");
            // 
            // drGroupBoxClassInfFile
            // 
            this.drGroupBoxClassInfFile.Controls.Add(this.drRichTextBoxExClassInfFileContent);
            this.drGroupBoxClassInfFile.Cursor = System.Windows.Forms.Cursors.Default;
            this.drGroupBoxClassInfFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassInfFile.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassInfFile.Name = "drGroupBoxClassInfFile";
            this.drGroupBoxClassInfFile.Size = new System.Drawing.Size(238, 351);
            this.drGroupBoxClassInfFile.TabIndex = 0;
            this.drGroupBoxClassInfFile.TabStop = false;
            this.drGroupBoxClassInfFile.TagEx = null;
            this.drGroupBoxClassInfFile.Text = "INI / INF-File:";
            // 
            // drRichTextBoxExClassInfFileContent
            // 
            this.drRichTextBoxExClassInfFileContent.AutoWordSelection = true;
            this.drRichTextBoxExClassInfFileContent.BackColor = System.Drawing.SystemColors.Control;
            this.drRichTextBoxExClassInfFileContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassInfFileContent.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRichTextBoxExClassInfFileContent.ForeColor = System.Drawing.Color.DarkGreen;
            this.drRichTextBoxExClassInfFileContent.HideClearTextMenuItem = true;
            this.drRichTextBoxExClassInfFileContent.HideSelection = false;
            this.drRichTextBoxExClassInfFileContent.LoadedFileName = null;
            this.drRichTextBoxExClassInfFileContent.Location = new System.Drawing.Point(3, 16);
            this.drRichTextBoxExClassInfFileContent.Name = "drRichTextBoxExClassInfFileContent";
            this.drRichTextBoxExClassInfFileContent.ReadOnly = true;
            this.drRichTextBoxExClassInfFileContent.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxExClassInfFileContent.ShowSelectionMargin = true;
            this.drRichTextBoxExClassInfFileContent.Size = new System.Drawing.Size(232, 332);
            this.drRichTextBoxExClassInfFileContent.TabIndex = 1;
            this.drRichTextBoxExClassInfFileContent.TagEx = null;
            this.drRichTextBoxExClassInfFileContent.Text = "";
            this.drRichTextBoxExClassInfFileContent.WordWrap = false;
            // 
            // drButtonClassOpenInfFile
            // 
            this.drButtonClassOpenInfFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassOpenInfFile.Enabled = false;
            this.drButtonClassOpenInfFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.drButtonClassOpenInfFile.Location = new System.Drawing.Point(388, 3);
            this.drButtonClassOpenInfFile.Name = "drButtonClassOpenInfFile";
            this.drButtonClassOpenInfFile.Size = new System.Drawing.Size(58, 23);
            this.drButtonClassOpenInfFile.TabIndex = 7;
            this.drButtonClassOpenInfFile.TagEx = null;
            this.drButtonClassOpenInfFile.Text = "Edit";
            this.drButtonClassOpenInfFile.UseVisualStyleBackColor = true;
            this.drButtonClassOpenInfFile.Click += new System.EventHandler(this.drButtonClassOpenInfFile_Click);
            // 
            // drTextBoxClassInfFilePath
            // 
            this.drTextBoxClassInfFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassInfFilePath.EmptyTextMessage = null;
            this.drTextBoxClassInfFilePath.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drTextBoxClassInfFilePath.ForeColor = System.Drawing.Color.Green;
            this.drTextBoxClassInfFilePath.Location = new System.Drawing.Point(170, 5);
            this.drTextBoxClassInfFilePath.Name = "drTextBoxClassInfFilePath";
            this.drTextBoxClassInfFilePath.ReadOnly = true;
            this.drTextBoxClassInfFilePath.Size = new System.Drawing.Size(212, 20);
            this.drTextBoxClassInfFilePath.TabIndex = 6;
            this.drTextBoxClassInfFilePath.TagEx = null;
            // 
            // drLabelClassInfFilePath
            // 
            this.drLabelClassInfFilePath.AutoSize = true;
            this.drLabelClassInfFilePath.Location = new System.Drawing.Point(3, 8);
            this.drLabelClassInfFilePath.Name = "drLabelClassInfFilePath";
            this.drLabelClassInfFilePath.Size = new System.Drawing.Size(161, 13);
            this.drLabelClassInfFilePath.TabIndex = 5;
            this.drLabelClassInfFilePath.TagEx = null;
            this.drLabelClassInfFilePath.Text = "Device/Driver INI/INF File Path:";
            // 
            // DRINIINFFileExplorerClass
            // 
            this.Controls.Add(this.drSplitContainerClassInfSectionsAndInfFile);
            this.Controls.Add(this.drButtonClassOpenInfFile);
            this.Controls.Add(this.drTextBoxClassInfFilePath);
            this.Controls.Add(this.drLabelClassInfFilePath);
            this.Name = "DRINIINFFileExplorerClass";
            this.Size = new System.Drawing.Size(449, 385);
            this.drSplitContainerClassInfSectionsAndInfFile.Panel1.ResumeLayout(false);
            this.drSplitContainerClassInfSectionsAndInfFile.Panel2.ResumeLayout(false);
            this.drSplitContainerClassInfSectionsAndInfFile.ResumeLayout(false);
            this.drGroupBoxClassinfSections.ResumeLayout(false);
            this.drGroupBoxClassInfFile.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Asks for confirmation first; Cancel stops here. The path comes from the text box rather
        /// than infIniFilePath, and exceptions from the shell call are not caught in this handler.
        /// </summary>
        private void drButtonClassOpenInfFile_Click(object sender, EventArgs e)
        {
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.OperatingSystemFilesModification) == DialogResult.Cancel) return;
            DRStaticMethods.ShellProcessOperations.ExecuteApplicationShellExecuteNoPriv_Elevated_ThrowsException("Edit Driver\\Device INF File", drTextBoxClassInfFilePath.Text, String.Empty);
        }

        /// <summary>
        /// Raises the selected event before searching, so subscribers see the node text even when
        /// the search then fails.
        /// </summary>
        private void drTreeViewExClassInfSections_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                String NodeSectionName = e.Node.Text;
                int FirstFoundIndex = 0;

                if (InfIniFileSectionSelected != null) InfIniFileSectionSelected(NodeSectionName);

                // Root node: index 0 puts the caret at the start. Section node: searches for the
                // bracketed header as a whole word. Any other tag: searches for the tag text
                // itself.
                if (String.Compare((e.Node.Tag as String), "INF_FILE", StringComparison.InvariantCultureIgnoreCase) == 0)
                    FirstFoundIndex = 0;
                else if (String.Compare((e.Node.Tag as String), "SECTION_VALUE", StringComparison.InvariantCultureIgnoreCase) == 0)
                    FirstFoundIndex = drRichTextBoxExClassInfFileContent.Find("[" + NodeSectionName + "]", 0, RichTextBoxFinds.WholeWord);
                else
                    FirstFoundIndex = drRichTextBoxExClassInfFileContent.Find((e.Node.Tag as String), RichTextBoxFinds.None);

                if (FirstFoundIndex != -1)
                {
                    // Index 0 gives an empty selection rather than a highlight, so a section
                    // header at the very start of the file is located but not highlighted.
                    // Otherwise, for "Strings" found at 120, the selection covers 9 characters,
                    // the name plus its two brackets.
                    if (FirstFoundIndex == 0)
                        drRichTextBoxExClassInfFileContent.Select(0, 0);
                    else
                        drRichTextBoxExClassInfFileContent.Select(FirstFoundIndex, (NodeSectionName.Length + 2));

                    drRichTextBoxExClassInfFileContent.ScrollToCaret();
                }
            }
            catch (Exception EX)
            {
                // A failed search shows a message box with the reason and also logs the full
                // exception.
                DRStaticMethods.ControlOperations.DRMessageBox(Handle, "Could not select/point the selected Section in INF-File. Reason: " + EX.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Seeking Error ...",
                               MessageBoxExFlags.Exclamation);
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + EX.ToString() + "\n");
            }
        }

        private void copySelectedINFTextdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Puts only the current selection on the clipboard as plain text.
            DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassInfFileContent.SelectedText, TextDataFormat.Text);
        }

        private void copyAllINFTextdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Puts the whole displayed text on the clipboard, which after a failed load is the
            // error message.
            DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassInfFileContent.Text, TextDataFormat.Text);
        }

        /// <summary>
        /// With no selected node, the first line throws NullReferenceException, which the catch
        /// only logs.
        /// </summary>
        private void drToolStripMenuItemClassTryInstallSection_Click(object sender, EventArgs e)
        {
            try
            {
                String SelNodeName = drTreeViewExClassInfSections.SelectedNode.Text;
                String Caption = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - INF/INI Section Install ...";
                String ResultStr = String.Empty;

                // Two confirmations guard the install: the privilege prompt, then a Yes/No warning
                // whose default button is No.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.RegistryDataModification | PrivilegedCommandType.OperatingSystemFilesModification |
                    PrivilegedCommandType.OperatingSystemEnvironment | PrivilegedCommandType.OperatingSystemDriverOrServiceOperation, new String[] { "Installing Inf/InI Section" }) == DialogResult.Cancel) return;

                if (DRMessageBoxClass.Show("[CRITICAL WARNING!!!]\n\n" +
                    "You are about to install a Section from within a INF/INI file. This could break already installed Software/Hardware Environments " +
                    "and could render Software and/or Hardware useless or even break your complete Operating System and/or affect its stability. " +
                    "Do you really want to proceed?\n\nSelected Section: " + SelNodeName + "\nSelected INF/INI File: " + drTextBoxClassInfFilePath.Text,
                    Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Exception INFException = null;
                    
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("The Installation of the Section \"" + SelNodeName + "\" from the file \"" + drTextBoxClassInfFilePath.Text + "\" has been started ...");

                    // The section name and the path shown in the text box go to SetupAPI together
                    // with a mode that asks the user before a required reboot.
                    SetupAPI.InstallInfSection(SelNodeName, InstallInfSectionMode.AskUserForPermissionIfRebootIsRequired, drTextBoxClassInfFilePath.Text, ref INFException);

                    // The message states that no success or failure is reported; the user must
                    // check the system for the expected changes.
                    ResultStr = "The Installation of the Section \"" + SelNodeName + "\" from the file \"" + drTextBoxClassInfFilePath.Text + "\" has been started, " +
                                "but there will be no success/fail information on the process. Please check the affected Regions (File System, Registry, etc.) " +
                                "of the Operting System for the expected Changes.";

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(ResultStr);

                    DRMessageBoxClass.Show(ResultStr, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception EX)
            {
                // Any failure, including one from the install call, reaches only the debug output,
                // with no message box.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + EX.ToString() + "\n");
            }
        }

        #endregion

#region Public Delegates

        /// <summary>
        /// Both generation delegates take no arguments; the two section delegates receive the
        /// section name, or for selection the node text.
        /// </summary>
        public delegate void InfIniFileNodesGenerationStartedDelegate();
        public delegate void InfIniFileNodesGenerationFinishedDelegate();
        public delegate void InfIniFileSectionLoadedDelegate(String SectionName);
        public delegate void InfIniFileSectionSelectedDelegate(String SectionName);

#endregion

    }
}
