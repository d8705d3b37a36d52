namespace DeviceRemover.Forms
{
  internal sealed partial class DRWMIWQLQueryInterfaceForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRWMIWQLQueryInterfaceForm));
      this.drStatusStripClassWMIQueryInterface = new DeviceRemover.Classes.DRStatusStripClass();
      this.selectedNamedrToolStripStatusLabelClass = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
      this.selectedNameInfodrToolStripStatusLabelClass = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
      this.selectedCIMTypedrToolStripStatusLabelClass = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
      this.selectedCIMTypeInfodrToolStripStatusLabelClass = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
      this.selectedValuedrToolStripStatusLabelClass = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
      this.selectedValueInfodrToolStripStatusLabelClass = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
      this.currentTimedrToolStripStatusLabelClass = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
      this.drToolStripStatusLabelClassProgress = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
      this.toolStripProgressBarProgress = new DeviceRemover.Classes.DRToolStripProgressBarClass();
      this.drToolStripClassWMIQueryInterface = new DeviceRemover.Classes.DRToolStripClass();
      this.toolStripLabelTargetMachine = new System.Windows.Forms.ToolStripLabel();
      this.toolStripTextBoxTargetMachine = new System.Windows.Forms.ToolStripTextBox();
      this.toolStripButtonBrowseForComputer = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabelUserName = new System.Windows.Forms.ToolStripLabel();
      this.toolStripTextBoxUsername = new System.Windows.Forms.ToolStripTextBox();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabelPassword = new System.Windows.Forms.ToolStripLabel();
      this.toolStripTextBoxPassword = new System.Windows.Forms.ToolStripTextBox();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.drToolStripButtonClassExecuteQuery = new DeviceRemover.Classes.DRToolStripButtonClass();
      this.drMenuStripClassWMIQueryInterface = new DeviceRemover.Classes.DRMenuStripClass();
      this.drToolStripMenuItemClassFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.saveWMIWQLResuldrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.printWQLResultdrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripSeparatorClass4 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
      this.drToolStripMenuItemClassClose = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripMenuItemClassEdit = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripMenuItemClassQueryHistory = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripMenuItemClassImportHistory = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripMenuItemClassExportHistory = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
      this.drToolStripMenuItemClassClearHistory = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripSeparatorClass3 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripSeparatorClass2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripSeparatorClass7 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
      this.drToolStripMenuItemClassEditHistoryDatabaseFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripMenuItemClassView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripMenuItemClassGridlines = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripSeparatorClass6 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
      this.drTopmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripMenuItemClassQuery = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripMenuItemClassExecuteQuery = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drToolStripSeparatorClass5 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
      this.drToolStripMenuItemClassHideUnavailableValues = new DeviceRemover.Classes.DRToolStripMenuItemClass();
      this.drSplitContainerClassQueryAndResultView = new DeviceRemover.Classes.DRSplitContainerClass();
      this.drTabControlClassWMIOperations = new DeviceRemover.Classes.DRTabControlClass();
      this.tabPageWMIQueryAndResult = new DeviceRemover.Classes.DRTabPageClass();
      this.drSplitContainerClassTabsAndInfo = new DeviceRemover.Classes.DRSplitContainerClass();
      this.drTabControlClassWQLWMIQuery = new DeviceRemover.Classes.DRTabControlClass();
      this.tabPageWQLWMIQuery = new DeviceRemover.Classes.DRTabPageClass();
      this.drSplitContainerClassQueryAndNamespace = new DeviceRemover.Classes.DRSplitContainerClass();
      this.drLabelClassQueryHistory = new DeviceRemover.Classes.DRLabelClass();
      this.drTextBoxClassQueryString = new DeviceRemover.Classes.DRTextBoxClass();
      this.drComboBoxClassQueryHistory = new DeviceRemover.Classes.DRComboBoxClass();
      this.drButtonClassExecuteQuery = new DeviceRemover.Classes.DRButtonClass();
      this.drGroupBoxClassSelectedNamespace = new DeviceRemover.Classes.DRGroupBoxClass();
      this.drTextBoxClassNamespace = new DeviceRemover.Classes.DRTextBoxClass();
      this.drLabelClassNameSpace = new DeviceRemover.Classes.DRLabelClass();
      this.drComboBoxClassSelectedNamespace = new DeviceRemover.Classes.DRComboBoxClass();
      this.imageListTabIamges = new System.Windows.Forms.ImageList(this.components);
      this.drTabControlClassQueryResult = new DeviceRemover.Classes.DRTabControlClass();
      this.tabPageQueryResult = new DeviceRemover.Classes.DRTabPageClass();
      this.drListViewExClassQueryResult = new DeviceRemover.Classes.DRListViewExClass();
      this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
      this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
      this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
      this.tabPageWMINamespaceAndInformation = new DeviceRemover.Classes.DRTabPageClass();
      this.drSplitContainerClassClassesAndProperties = new DeviceRemover.Classes.DRSplitContainerClass();
      this.drButtonClassRebuildNamespacesList = new DeviceRemover.Classes.DRButtonClass();
      this.drGroupBoxClassAvailableWMINamespacesOnSystem = new DeviceRemover.Classes.DRGroupBoxClass();
      this.drTextBoxClassSelectedWMINamespace = new DeviceRemover.Classes.DRTextBoxClass();
      this.drLabelClassSelectedWMINamespace = new DeviceRemover.Classes.DRLabelClass();
      this.drComboBoxClassAvailableWMINamespacesOnSystem = new DeviceRemover.Classes.DRComboBoxClass();
      this.drButtonClassCopySelectedClassName = new DeviceRemover.Classes.DRButtonClass();
      this.drButtonClassCopySelectedNamespace = new DeviceRemover.Classes.DRButtonClass();
      this.drGroupBoxClassSelectedWMINamespaceClasses = new DeviceRemover.Classes.DRGroupBoxClass();
      this.drListViewExClassAvailableWMIClasses = new DeviceRemover.Classes.DRListViewClass();
      this.columnHeaderClassName = new System.Windows.Forms.ColumnHeader();
      this.drSplitContainerClass1 = new DeviceRemover.Classes.DRSplitContainerClass();
      this.drGroupBoxClassAvailableClassProperties = new DeviceRemover.Classes.DRGroupBoxClass();
      this.listViewAvailableClassProperties = new DeviceRemover.Classes.DRListViewClass();
      this.columnHeaderClassProperty = new System.Windows.Forms.ColumnHeader();
      this.drButtonClassGetSelectedClassProperties = new DeviceRemover.Classes.DRButtonClass();
      this.drButtonClassCopySelectedProperties = new DeviceRemover.Classes.DRButtonClass();
      this.drGroupBoxClassSearchForClass = new DeviceRemover.Classes.DRGroupBoxClass();
      this.drButtonClassSyncSelectedWithClassesView = new DeviceRemover.Classes.DRButtonClass();
      this.listViewFoundClasses = new DeviceRemover.Classes.DRListViewClass();
      this.columnHeaderClassNameFound = new System.Windows.Forms.ColumnHeader();
      this.drButtonClassCopyFound = new DeviceRemover.Classes.DRButtonClass();
      this.drButtonClassFindClass = new DeviceRemover.Classes.DRButtonClass();
      this.drLabelClassString = new DeviceRemover.Classes.DRLabelClass();
      this.drTextBoxClassSearchString = new DeviceRemover.Classes.DRTextBoxClass();
      this.drTabControlClassQueryInformation = new DeviceRemover.Classes.DRTabControlClass();
      this.tabPageQueryInformation = new DeviceRemover.Classes.DRTabPageClass();
      this.drListViewExClassQueryInformation = new DeviceRemover.Classes.DRListViewExClass();
      this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
      this.columnHeaderMessage = new System.Windows.Forms.ColumnHeader();
      this.timer500Timer = new System.Windows.Forms.Timer(this.components);
      this.drStatusStripClassWMIQueryInterface.SuspendLayout();
      this.drToolStripClassWMIQueryInterface.SuspendLayout();
      this.drMenuStripClassWMIQueryInterface.SuspendLayout();
      this.drSplitContainerClassQueryAndResultView.Panel1.SuspendLayout();
      this.drSplitContainerClassQueryAndResultView.Panel2.SuspendLayout();
      this.drSplitContainerClassQueryAndResultView.SuspendLayout();
      this.drTabControlClassWMIOperations.SuspendLayout();
      this.tabPageWMIQueryAndResult.SuspendLayout();
      this.drSplitContainerClassTabsAndInfo.Panel1.SuspendLayout();
      this.drSplitContainerClassTabsAndInfo.Panel2.SuspendLayout();
      this.drSplitContainerClassTabsAndInfo.SuspendLayout();
      this.drTabControlClassWQLWMIQuery.SuspendLayout();
      this.tabPageWQLWMIQuery.SuspendLayout();
      this.drSplitContainerClassQueryAndNamespace.Panel1.SuspendLayout();
      this.drSplitContainerClassQueryAndNamespace.Panel2.SuspendLayout();
      this.drSplitContainerClassQueryAndNamespace.SuspendLayout();
      this.drGroupBoxClassSelectedNamespace.SuspendLayout();
      this.drTabControlClassQueryResult.SuspendLayout();
      this.tabPageQueryResult.SuspendLayout();
      this.tabPageWMINamespaceAndInformation.SuspendLayout();
      this.drSplitContainerClassClassesAndProperties.Panel1.SuspendLayout();
      this.drSplitContainerClassClassesAndProperties.Panel2.SuspendLayout();
      this.drSplitContainerClassClassesAndProperties.SuspendLayout();
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.SuspendLayout();
      this.drGroupBoxClassSelectedWMINamespaceClasses.SuspendLayout();
      this.drSplitContainerClass1.Panel1.SuspendLayout();
      this.drSplitContainerClass1.Panel2.SuspendLayout();
      this.drSplitContainerClass1.SuspendLayout();
      this.drGroupBoxClassAvailableClassProperties.SuspendLayout();
      this.drGroupBoxClassSearchForClass.SuspendLayout();
      this.drTabControlClassQueryInformation.SuspendLayout();
      this.tabPageQueryInformation.SuspendLayout();
      this.SuspendLayout();
      // 
      // drStatusStripClassWMIQueryInterface
      // 
      this.drStatusStripClassWMIQueryInterface.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectedNamedrToolStripStatusLabelClass,
            this.selectedNameInfodrToolStripStatusLabelClass,
            this.selectedCIMTypedrToolStripStatusLabelClass,
            this.selectedCIMTypeInfodrToolStripStatusLabelClass,
            this.selectedValuedrToolStripStatusLabelClass,
            this.selectedValueInfodrToolStripStatusLabelClass,
            this.currentTimedrToolStripStatusLabelClass,
            this.drToolStripStatusLabelClassProgress,
            this.toolStripProgressBarProgress});
      this.drStatusStripClassWMIQueryInterface.Location = new System.Drawing.Point(0, 540);
      this.drStatusStripClassWMIQueryInterface.Name = "drStatusStripClassWMIQueryInterface";
      this.drStatusStripClassWMIQueryInterface.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
      this.drStatusStripClassWMIQueryInterface.Size = new System.Drawing.Size(902, 22);
      this.drStatusStripClassWMIQueryInterface.TabIndex = 0;
      this.drStatusStripClassWMIQueryInterface.TagEx = null;
      // 
      // selectedNamedrToolStripStatusLabelClass
      // 
      this.selectedNamedrToolStripStatusLabelClass.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.selectedNamedrToolStripStatusLabelClass.Name = "selectedNamedrToolStripStatusLabelClass";
      this.selectedNamedrToolStripStatusLabelClass.Size = new System.Drawing.Size(96, 17);
      this.selectedNamedrToolStripStatusLabelClass.TagEx = null;
      this.selectedNamedrToolStripStatusLabelClass.Text = "Selected Name:";
      this.selectedNamedrToolStripStatusLabelClass.ToolTipText = "Selected Name:";
      // 
      // selectedNameInfodrToolStripStatusLabelClass
      // 
      this.selectedNameInfodrToolStripStatusLabelClass.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.selectedNameInfodrToolStripStatusLabelClass.ForeColor = System.Drawing.Color.Green;
      this.selectedNameInfodrToolStripStatusLabelClass.Name = "selectedNameInfodrToolStripStatusLabelClass";
      this.selectedNameInfodrToolStripStatusLabelClass.Size = new System.Drawing.Size(11, 17);
      this.selectedNameInfodrToolStripStatusLabelClass.TagEx = null;
      this.selectedNameInfodrToolStripStatusLabelClass.Text = "-";
      this.selectedNameInfodrToolStripStatusLabelClass.ToolTipText = "-";
      // 
      // selectedCIMTypedrToolStripStatusLabelClass
      // 
      this.selectedCIMTypedrToolStripStatusLabelClass.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.selectedCIMTypedrToolStripStatusLabelClass.Name = "selectedCIMTypedrToolStripStatusLabelClass";
      this.selectedCIMTypedrToolStripStatusLabelClass.Size = new System.Drawing.Size(113, 17);
      this.selectedCIMTypedrToolStripStatusLabelClass.TagEx = null;
      this.selectedCIMTypedrToolStripStatusLabelClass.Text = "Selected CIM Type:";
      this.selectedCIMTypedrToolStripStatusLabelClass.ToolTipText = "Selected CIM Type:";
      // 
      // selectedCIMTypeInfodrToolStripStatusLabelClass
      // 
      this.selectedCIMTypeInfodrToolStripStatusLabelClass.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.selectedCIMTypeInfodrToolStripStatusLabelClass.ForeColor = System.Drawing.Color.Green;
      this.selectedCIMTypeInfodrToolStripStatusLabelClass.Name = "selectedCIMTypeInfodrToolStripStatusLabelClass";
      this.selectedCIMTypeInfodrToolStripStatusLabelClass.Size = new System.Drawing.Size(11, 17);
      this.selectedCIMTypeInfodrToolStripStatusLabelClass.TagEx = null;
      this.selectedCIMTypeInfodrToolStripStatusLabelClass.Text = "-";
      this.selectedCIMTypeInfodrToolStripStatusLabelClass.ToolTipText = "-";
      // 
      // selectedValuedrToolStripStatusLabelClass
      // 
      this.selectedValuedrToolStripStatusLabelClass.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.selectedValuedrToolStripStatusLabelClass.ForeColor = System.Drawing.SystemColors.ControlText;
      this.selectedValuedrToolStripStatusLabelClass.Name = "selectedValuedrToolStripStatusLabelClass";
      this.selectedValuedrToolStripStatusLabelClass.Size = new System.Drawing.Size(94, 17);
      this.selectedValuedrToolStripStatusLabelClass.TagEx = null;
      this.selectedValuedrToolStripStatusLabelClass.Text = "Selected Value:";
      this.selectedValuedrToolStripStatusLabelClass.ToolTipText = "Selected Value:";
      // 
      // selectedValueInfodrToolStripStatusLabelClass
      // 
      this.selectedValueInfodrToolStripStatusLabelClass.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.selectedValueInfodrToolStripStatusLabelClass.ForeColor = System.Drawing.Color.Green;
      this.selectedValueInfodrToolStripStatusLabelClass.Name = "selectedValueInfodrToolStripStatusLabelClass";
      this.selectedValueInfodrToolStripStatusLabelClass.Size = new System.Drawing.Size(11, 17);
      this.selectedValueInfodrToolStripStatusLabelClass.TagEx = null;
      this.selectedValueInfodrToolStripStatusLabelClass.Text = "-";
      this.selectedValueInfodrToolStripStatusLabelClass.ToolTipText = "-";
      // 
      // currentTimedrToolStripStatusLabelClass
      // 
      this.currentTimedrToolStripStatusLabelClass.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.currentTimedrToolStripStatusLabelClass.ForeColor = System.Drawing.Color.Navy;
      this.currentTimedrToolStripStatusLabelClass.Name = "currentTimedrToolStripStatusLabelClass";
      this.currentTimedrToolStripStatusLabelClass.Size = new System.Drawing.Size(551, 17);
      this.currentTimedrToolStripStatusLabelClass.Spring = true;
      this.currentTimedrToolStripStatusLabelClass.TagEx = null;
      this.currentTimedrToolStripStatusLabelClass.Text = "00:00:00";
      this.currentTimedrToolStripStatusLabelClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.currentTimedrToolStripStatusLabelClass.ToolTipText = "00:00:00";
      // 
      // drToolStripStatusLabelClassProgress
      // 
      this.drToolStripStatusLabelClassProgress.Name = "drToolStripStatusLabelClassProgress";
      this.drToolStripStatusLabelClassProgress.Size = new System.Drawing.Size(53, 17);
      this.drToolStripStatusLabelClassProgress.TagEx = null;
      this.drToolStripStatusLabelClassProgress.Text = "Progress:";
      this.drToolStripStatusLabelClassProgress.ToolTipText = "Progress:";
      this.drToolStripStatusLabelClassProgress.Visible = false;
      // 
      // toolStripProgressBarProgress
      // 
      this.toolStripProgressBarProgress.AutoToolTip = true;
      this.toolStripProgressBarProgress.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
      this.toolStripProgressBarProgress.Maximum = 10;
      this.toolStripProgressBarProgress.Name = "toolStripProgressBarProgress";
      this.toolStripProgressBarProgress.Size = new System.Drawing.Size(100, 16);
      this.toolStripProgressBarProgress.Step = 1;
      this.toolStripProgressBarProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      this.toolStripProgressBarProgress.TagEx = null;
      this.toolStripProgressBarProgress.Visible = false;
      // 
      // drToolStripClassWMIQueryInterface
      // 
      this.drToolStripClassWMIQueryInterface.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelTargetMachine,
            this.toolStripTextBoxTargetMachine,
            this.toolStripButtonBrowseForComputer,
            this.toolStripSeparator2,
            this.toolStripLabelUserName,
            this.toolStripTextBoxUsername,
            this.toolStripSeparator1,
            this.toolStripLabelPassword,
            this.toolStripTextBoxPassword,
            this.toolStripSeparator3,
            this.drToolStripButtonClassExecuteQuery});
      this.drToolStripClassWMIQueryInterface.Location = new System.Drawing.Point(0, 24);
      this.drToolStripClassWMIQueryInterface.Name = "drToolStripClassWMIQueryInterface";
      this.drToolStripClassWMIQueryInterface.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
      this.drToolStripClassWMIQueryInterface.Size = new System.Drawing.Size(902, 25);
      this.drToolStripClassWMIQueryInterface.TabIndex = 1;
      this.drToolStripClassWMIQueryInterface.TagEx = null;
      this.drToolStripClassWMIQueryInterface.Text = "drToolStripClassWMIQueryInterface";
      // 
      // toolStripLabelTargetMachine
      // 
      this.toolStripLabelTargetMachine.ForeColor = System.Drawing.SystemColors.WindowText;
      this.toolStripLabelTargetMachine.Name = "toolStripLabelTargetMachine";
      this.toolStripLabelTargetMachine.Size = new System.Drawing.Size(85, 22);
      this.toolStripLabelTargetMachine.Text = "Target Machine:";
      // 
      // toolStripTextBoxTargetMachine
      // 
      this.toolStripTextBoxTargetMachine.AutoToolTip = true;
      this.toolStripTextBoxTargetMachine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.toolStripTextBoxTargetMachine.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripTextBoxTargetMachine.ForeColor = System.Drawing.Color.DarkGreen;
      this.toolStripTextBoxTargetMachine.HideSelection = false;
      this.toolStripTextBoxTargetMachine.Name = "toolStripTextBoxTargetMachine";
      this.toolStripTextBoxTargetMachine.Size = new System.Drawing.Size(175, 25);
      this.toolStripTextBoxTargetMachine.Leave += new System.EventHandler(this.toolStripTextBoxTargetMachine_Leave);
      // 
      // toolStripButtonBrowseForComputer
      // 
      this.toolStripButtonBrowseForComputer.BackColor = System.Drawing.Color.Silver;
      this.toolStripButtonBrowseForComputer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripButtonBrowseForComputer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripButtonBrowseForComputer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBrowseForComputer.Image")));
      this.toolStripButtonBrowseForComputer.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonBrowseForComputer.Name = "toolStripButtonBrowseForComputer";
      this.toolStripButtonBrowseForComputer.Size = new System.Drawing.Size(32, 22);
      this.toolStripButtonBrowseForComputer.Text = "  ...  ";
      this.toolStripButtonBrowseForComputer.Click += new System.EventHandler(this.toolStripButtonBrowseForComputer_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripLabelUserName
      // 
      this.toolStripLabelUserName.ForeColor = System.Drawing.SystemColors.WindowText;
      this.toolStripLabelUserName.Name = "toolStripLabelUserName";
      this.toolStripLabelUserName.Size = new System.Drawing.Size(59, 22);
      this.toolStripLabelUserName.Text = "Username:";
      // 
      // toolStripTextBoxUsername
      // 
      this.toolStripTextBoxUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.toolStripTextBoxUsername.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripTextBoxUsername.HideSelection = false;
      this.toolStripTextBoxUsername.Name = "toolStripTextBoxUsername";
      this.toolStripTextBoxUsername.Size = new System.Drawing.Size(125, 25);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripLabelPassword
      // 
      this.toolStripLabelPassword.ForeColor = System.Drawing.SystemColors.WindowText;
      this.toolStripLabelPassword.Name = "toolStripLabelPassword";
      this.toolStripLabelPassword.Size = new System.Drawing.Size(57, 22);
      this.toolStripLabelPassword.Text = "Password:";
      // 
      // toolStripTextBoxPassword
      // 
      this.toolStripTextBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.toolStripTextBoxPassword.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripTextBoxPassword.Name = "toolStripTextBoxPassword";
      this.toolStripTextBoxPassword.Size = new System.Drawing.Size(125, 25);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      // 
      // drToolStripButtonClassExecuteQuery
      // 
      this.drToolStripButtonClassExecuteQuery.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.drToolStripButtonClassExecuteQuery.ForeColor = System.Drawing.SystemColors.WindowText;
      this.drToolStripButtonClassExecuteQuery.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
      this.drToolStripButtonClassExecuteQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.drToolStripButtonClassExecuteQuery.Name = "drToolStripButtonClassExecuteQuery";
      this.drToolStripButtonClassExecuteQuery.Size = new System.Drawing.Size(109, 22);
      this.drToolStripButtonClassExecuteQuery.TagEx = null;
      this.drToolStripButtonClassExecuteQuery.Text = "Execute Query";
      this.drToolStripButtonClassExecuteQuery.Click += new System.EventHandler(this.drToolStripButtonClassExecuteQuery_Click);
      // 
      // drMenuStripClassWMIQueryInterface
      // 
      this.drMenuStripClassWMIQueryInterface.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile,
            this.drToolStripMenuItemClassEdit,
            this.drToolStripMenuItemClassView,
            this.drToolStripMenuItemClassQuery});
      this.drMenuStripClassWMIQueryInterface.Location = new System.Drawing.Point(0, 0);
      this.drMenuStripClassWMIQueryInterface.Name = "drMenuStripClassWMIQueryInterface";
      this.drMenuStripClassWMIQueryInterface.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
      this.drMenuStripClassWMIQueryInterface.Size = new System.Drawing.Size(902, 24);
      this.drMenuStripClassWMIQueryInterface.TabIndex = 2;
      this.drMenuStripClassWMIQueryInterface.TagEx = null;
      // 
      // drToolStripMenuItemClassFile
      // 
      this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveWMIWQLResuldrToolStripMenuItemClass,
            this.printWQLResultdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass4,
            this.drToolStripMenuItemClassClose});
      this.drToolStripMenuItemClassFile.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassFile.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
      this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
      this.drToolStripMenuItemClassFile.TagEx = null;
      this.drToolStripMenuItemClassFile.Text = "&File";
      this.drToolStripMenuItemClassFile.DropDownOpening += new System.EventHandler(this.drToolStripMenuItemClassFile_DropDownOpening);
      // 
      // saveWMIWQLResuldrToolStripMenuItemClass
      // 
      this.saveWMIWQLResuldrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSave;
      this.saveWMIWQLResuldrToolStripMenuItemClass.MenuItemAvailableForUser = true;
      this.saveWMIWQLResuldrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
      this.saveWMIWQLResuldrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.saveWMIWQLResuldrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
      this.saveWMIWQLResuldrToolStripMenuItemClass.Name = "saveWMIWQLResuldrToolStripMenuItemClass";
      this.saveWMIWQLResuldrToolStripMenuItemClass.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
      this.saveWMIWQLResuldrToolStripMenuItemClass.Size = new System.Drawing.Size(236, 22);
      this.saveWMIWQLResuldrToolStripMenuItemClass.TagEx = null;
      this.saveWMIWQLResuldrToolStripMenuItemClass.Text = "Save WMI/WQL Result ...";
      this.saveWMIWQLResuldrToolStripMenuItemClass.Click += new System.EventHandler(this.saveWMIWQLResuldrToolStripMenuItemClass_Click);
      // 
      // printWQLResultdrToolStripMenuItemClass
      // 
      this.printWQLResultdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRPrint;
      this.printWQLResultdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
      this.printWQLResultdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
      this.printWQLResultdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.printWQLResultdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
      this.printWQLResultdrToolStripMenuItemClass.Name = "printWQLResultdrToolStripMenuItemClass";
      this.printWQLResultdrToolStripMenuItemClass.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
      this.printWQLResultdrToolStripMenuItemClass.Size = new System.Drawing.Size(236, 22);
      this.printWQLResultdrToolStripMenuItemClass.TagEx = null;
      this.printWQLResultdrToolStripMenuItemClass.Text = "Print WMI/WQL Result ...";
      this.printWQLResultdrToolStripMenuItemClass.Click += new System.EventHandler(this.printWQLResultdrToolStripMenuItemClass_Click);
      // 
      // drToolStripSeparatorClass4
      // 
      this.drToolStripSeparatorClass4.Name = "drToolStripSeparatorClass4";
      this.drToolStripSeparatorClass4.Size = new System.Drawing.Size(233, 6);
      this.drToolStripSeparatorClass4.TagEx = null;
      // 
      // drToolStripMenuItemClassClose
      // 
      this.drToolStripMenuItemClassClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
      this.drToolStripMenuItemClassClose.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassClose.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassClose.Name = "drToolStripMenuItemClassClose";
      this.drToolStripMenuItemClassClose.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
      this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(236, 22);
      this.drToolStripMenuItemClassClose.TagEx = null;
      this.drToolStripMenuItemClassClose.Text = "&Hide";
      this.drToolStripMenuItemClassClose.Click += new System.EventHandler(this.drToolStripMenuItemClassClose_Click);
      // 
      // drToolStripMenuItemClassEdit
      // 
      this.drToolStripMenuItemClassEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassQueryHistory});
      this.drToolStripMenuItemClassEdit.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassEdit.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassEdit.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassEdit.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassEdit.Name = "drToolStripMenuItemClassEdit";
      this.drToolStripMenuItemClassEdit.Size = new System.Drawing.Size(37, 20);
      this.drToolStripMenuItemClassEdit.TagEx = null;
      this.drToolStripMenuItemClassEdit.Text = "&Edit";
      // 
      // drToolStripMenuItemClassQueryHistory
      // 
      this.drToolStripMenuItemClassQueryHistory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassImportHistory,
            this.drToolStripMenuItemClassExportHistory,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassClearHistory,
            this.drToolStripSeparatorClass3,
            this.drToolStripMenuItemClassBackupQueriesDatabaseFile,
            this.drToolStripSeparatorClass2,
            this.drToolStripMenuItemClassReloadHistoryDatabaseFile,
            this.drToolStripSeparatorClass7,
            this.drToolStripMenuItemClassEditHistoryDatabaseFile});
      this.drToolStripMenuItemClassQueryHistory.Image = global::DeviceRemover.Properties.Resources.DRScript;
      this.drToolStripMenuItemClassQueryHistory.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassQueryHistory.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassQueryHistory.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassQueryHistory.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassQueryHistory.Name = "drToolStripMenuItemClassQueryHistory";
      this.drToolStripMenuItemClassQueryHistory.Size = new System.Drawing.Size(152, 22);
      this.drToolStripMenuItemClassQueryHistory.TagEx = null;
      this.drToolStripMenuItemClassQueryHistory.Text = "&Query History";
      // 
      // drToolStripMenuItemClassImportHistory
      // 
      this.drToolStripMenuItemClassImportHistory.Image = global::DeviceRemover.Properties.Resources.DRImport;
      this.drToolStripMenuItemClassImportHistory.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassImportHistory.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassImportHistory.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassImportHistory.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassImportHistory.Name = "drToolStripMenuItemClassImportHistory";
      this.drToolStripMenuItemClassImportHistory.Size = new System.Drawing.Size(229, 22);
      this.drToolStripMenuItemClassImportHistory.TagEx = null;
      this.drToolStripMenuItemClassImportHistory.Text = "&Import Queries History ...";
      this.drToolStripMenuItemClassImportHistory.Click += new System.EventHandler(this.drToolStripMenuItemClassImportHistory_Click);
      // 
      // drToolStripMenuItemClassExportHistory
      // 
      this.drToolStripMenuItemClassExportHistory.Image = global::DeviceRemover.Properties.Resources.DRExport;
      this.drToolStripMenuItemClassExportHistory.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassExportHistory.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassExportHistory.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassExportHistory.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassExportHistory.Name = "drToolStripMenuItemClassExportHistory";
      this.drToolStripMenuItemClassExportHistory.Size = new System.Drawing.Size(229, 22);
      this.drToolStripMenuItemClassExportHistory.TagEx = null;
      this.drToolStripMenuItemClassExportHistory.Text = "E&xport Queries History ...";
      this.drToolStripMenuItemClassExportHistory.Click += new System.EventHandler(this.drToolStripMenuItemClassExportHistory_Click);
      // 
      // drToolStripSeparatorClass1
      // 
      this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
      this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(226, 6);
      this.drToolStripSeparatorClass1.TagEx = null;
      // 
      // drToolStripMenuItemClassClearHistory
      // 
      this.drToolStripMenuItemClassClearHistory.Image = global::DeviceRemover.Properties.Resources.DRExit;
      this.drToolStripMenuItemClassClearHistory.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassClearHistory.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassClearHistory.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassClearHistory.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassClearHistory.Name = "drToolStripMenuItemClassClearHistory";
      this.drToolStripMenuItemClassClearHistory.Size = new System.Drawing.Size(229, 22);
      this.drToolStripMenuItemClassClearHistory.TagEx = null;
      this.drToolStripMenuItemClassClearHistory.Text = "&Clear Queries History ...";
      this.drToolStripMenuItemClassClearHistory.Click += new System.EventHandler(this.drToolStripMenuItemClassDeleteHistory_Click);
      // 
      // drToolStripSeparatorClass3
      // 
      this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
      this.drToolStripSeparatorClass3.Size = new System.Drawing.Size(226, 6);
      this.drToolStripSeparatorClass3.TagEx = null;
      // 
      // drToolStripMenuItemClassBackupQueriesDatabaseFile
      // 
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile.Name = "drToolStripMenuItemClassBackupQueriesDatabaseFile";
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile.Size = new System.Drawing.Size(229, 22);
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile.TagEx = null;
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile.Text = "&Backup Queries Database file ...";
      this.drToolStripMenuItemClassBackupQueriesDatabaseFile.Click += new System.EventHandler(this.drToolStripMenuItemClassBackupQueriesDatabaseFile_Click);
      // 
      // drToolStripSeparatorClass2
      // 
      this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
      this.drToolStripSeparatorClass2.Size = new System.Drawing.Size(226, 6);
      this.drToolStripSeparatorClass2.TagEx = null;
      // 
      // drToolStripMenuItemClassReloadHistoryDatabaseFile
      // 
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile.Image = global::DeviceRemover.Properties.Resources.DRRefreshList;
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile.Name = "drToolStripMenuItemClassReloadHistoryDatabaseFile";
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile.Size = new System.Drawing.Size(229, 22);
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile.TagEx = null;
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile.Text = "&Reload History Database File ...";
      this.drToolStripMenuItemClassReloadHistoryDatabaseFile.Click += new System.EventHandler(this.drToolStripMenuItemClassReloadHistoryDatabaseFile_Click);
      // 
      // drToolStripSeparatorClass7
      // 
      this.drToolStripSeparatorClass7.Name = "drToolStripSeparatorClass7";
      this.drToolStripSeparatorClass7.Size = new System.Drawing.Size(226, 6);
      this.drToolStripSeparatorClass7.TagEx = null;
      // 
      // drToolStripMenuItemClassEditHistoryDatabaseFile
      // 
      this.drToolStripMenuItemClassEditHistoryDatabaseFile.Image = global::DeviceRemover.Properties.Resources.DRText;
      this.drToolStripMenuItemClassEditHistoryDatabaseFile.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassEditHistoryDatabaseFile.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassEditHistoryDatabaseFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassEditHistoryDatabaseFile.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassEditHistoryDatabaseFile.Name = "drToolStripMenuItemClassEditHistoryDatabaseFile";
      this.drToolStripMenuItemClassEditHistoryDatabaseFile.Size = new System.Drawing.Size(229, 22);
      this.drToolStripMenuItemClassEditHistoryDatabaseFile.TagEx = null;
      this.drToolStripMenuItemClassEditHistoryDatabaseFile.Text = "&Edit History Database File ...";
      this.drToolStripMenuItemClassEditHistoryDatabaseFile.Click += new System.EventHandler(this.drToolStripMenuItemClassEditHistoryDatabaseFile_Click);
      // 
      // drToolStripMenuItemClassView
      // 
      this.drToolStripMenuItemClassView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassGridlines,
            this.drToolStripSeparatorClass6,
            this.drTopmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent});
      this.drToolStripMenuItemClassView.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassView.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassView.Name = "drToolStripMenuItemClassView";
      this.drToolStripMenuItemClassView.Size = new System.Drawing.Size(41, 20);
      this.drToolStripMenuItemClassView.TagEx = null;
      this.drToolStripMenuItemClassView.Text = "&View";
      // 
      // drToolStripMenuItemClassGridlines
      // 
      this.drToolStripMenuItemClassGridlines.Image = global::DeviceRemover.Properties.Resources.DRGridlines;
      this.drToolStripMenuItemClassGridlines.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassGridlines.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassGridlines.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassGridlines.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassGridlines.Name = "drToolStripMenuItemClassGridlines";
      this.drToolStripMenuItemClassGridlines.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
      this.drToolStripMenuItemClassGridlines.Size = new System.Drawing.Size(163, 22);
      this.drToolStripMenuItemClassGridlines.TagEx = null;
      this.drToolStripMenuItemClassGridlines.Text = "&Gridlines";
      this.drToolStripMenuItemClassGridlines.Click += new System.EventHandler(this.drToolStripMenuItemClassGridlines_Click);
      // 
      // drToolStripSeparatorClass6
      // 
      this.drToolStripSeparatorClass6.Name = "drToolStripSeparatorClass6";
      this.drToolStripSeparatorClass6.Size = new System.Drawing.Size(160, 6);
      this.drToolStripSeparatorClass6.TagEx = null;
      // 
      // drTopmostToolStripMenuItem
      // 
      this.drTopmostToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
      this.drTopmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.drTopmostToolStripMenuItem.MenuItemAvailableForUser = true;
      this.drTopmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
      this.drTopmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drTopmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
      this.drTopmostToolStripMenuItem.Name = "drTopmostToolStripMenuItem";
      this.drTopmostToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
      this.drTopmostToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
      this.drTopmostToolStripMenuItem.TagEx = null;
      this.drTopmostToolStripMenuItem.Text = "&Topmost";
      this.drTopmostToolStripMenuItem.Click += new System.EventHandler(this.drTopmostToolStripMenuItem_Click);
      // 
      // drToolStripMenuItemClassPinFormToParent
      // 
      this.drToolStripMenuItemClassPinFormToParent.Image = global::DeviceRemover.Properties.Resources.DRPinToParent;
      this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
      this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(163, 22);
      this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
      this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
      this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
      // 
      // drToolStripMenuItemClassQuery
      // 
      this.drToolStripMenuItemClassQuery.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassExecuteQuery,
            this.drToolStripSeparatorClass5,
            this.drToolStripMenuItemClassHideUnavailableValues});
      this.drToolStripMenuItemClassQuery.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassQuery.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassQuery.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassQuery.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassQuery.Name = "drToolStripMenuItemClassQuery";
      this.drToolStripMenuItemClassQuery.Size = new System.Drawing.Size(49, 20);
      this.drToolStripMenuItemClassQuery.TagEx = null;
      this.drToolStripMenuItemClassQuery.Text = "&Query";
      // 
      // drToolStripMenuItemClassExecuteQuery
      // 
      this.drToolStripMenuItemClassExecuteQuery.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
      this.drToolStripMenuItemClassExecuteQuery.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassExecuteQuery.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassExecuteQuery.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassExecuteQuery.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassExecuteQuery.Name = "drToolStripMenuItemClassExecuteQuery";
      this.drToolStripMenuItemClassExecuteQuery.ShortcutKeys = System.Windows.Forms.Keys.F5;
      this.drToolStripMenuItemClassExecuteQuery.Size = new System.Drawing.Size(225, 22);
      this.drToolStripMenuItemClassExecuteQuery.TagEx = null;
      this.drToolStripMenuItemClassExecuteQuery.Text = "Execute Query";
      this.drToolStripMenuItemClassExecuteQuery.Click += new System.EventHandler(this.drToolStripMenuItemClassExecuteQuery_Click);
      // 
      // drToolStripSeparatorClass5
      // 
      this.drToolStripSeparatorClass5.Name = "drToolStripSeparatorClass5";
      this.drToolStripSeparatorClass5.Size = new System.Drawing.Size(222, 6);
      this.drToolStripSeparatorClass5.TagEx = null;
      // 
      // drToolStripMenuItemClassHideUnavailableValues
      // 
      this.drToolStripMenuItemClassHideUnavailableValues.MenuItemAvailableForUser = true;
      this.drToolStripMenuItemClassHideUnavailableValues.MenuItemExecutesPrivilegedOperation = false;
      this.drToolStripMenuItemClassHideUnavailableValues.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drToolStripMenuItemClassHideUnavailableValues.MenuItemPrivilegedCommandTypeStrings = null;
      this.drToolStripMenuItemClassHideUnavailableValues.Name = "drToolStripMenuItemClassHideUnavailableValues";
      this.drToolStripMenuItemClassHideUnavailableValues.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H;
      this.drToolStripMenuItemClassHideUnavailableValues.Size = new System.Drawing.Size(225, 22);
      this.drToolStripMenuItemClassHideUnavailableValues.TagEx = null;
      this.drToolStripMenuItemClassHideUnavailableValues.Text = "Hide unavailable Values";
      this.drToolStripMenuItemClassHideUnavailableValues.Click += new System.EventHandler(this.drToolStripMenuItemClassHideUnavailableValues_Click);
      // 
      // drSplitContainerClassQueryAndResultView
      // 
      this.drSplitContainerClassQueryAndResultView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.drSplitContainerClassQueryAndResultView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drSplitContainerClassQueryAndResultView.Location = new System.Drawing.Point(0, 49);
      this.drSplitContainerClassQueryAndResultView.Name = "drSplitContainerClassQueryAndResultView";
      this.drSplitContainerClassQueryAndResultView.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.drSplitContainerClassQueryAndResultView.Panel1.Controls.Add(this.drTabControlClassWMIOperations);
      this.drSplitContainerClassQueryAndResultView.Panel2.Controls.Add(this.drTabControlClassQueryInformation);
      this.drSplitContainerClassQueryAndResultView.Size = new System.Drawing.Size(902, 491);
      this.drSplitContainerClassQueryAndResultView.SplitterDistance = 328;
      this.drSplitContainerClassQueryAndResultView.TabIndex = 3;
      this.drSplitContainerClassQueryAndResultView.TagEx = null;
      // 
      // drTabControlClassWMIOperations
      // 
      this.drTabControlClassWMIOperations.Controls.Add(this.tabPageWMIQueryAndResult);
      this.drTabControlClassWMIOperations.Controls.Add(this.tabPageWMINamespaceAndInformation);
      this.drTabControlClassWMIOperations.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drTabControlClassWMIOperations.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drTabControlClassWMIOperations.HotTrack = true;
      this.drTabControlClassWMIOperations.ImageList = this.imageListTabIamges;
      this.drTabControlClassWMIOperations.Location = new System.Drawing.Point(0, 0);
      this.drTabControlClassWMIOperations.Name = "drTabControlClassWMIOperations";
      this.drTabControlClassWMIOperations.SelectedIndex = 0;
      this.drTabControlClassWMIOperations.ShowToolTips = true;
      this.drTabControlClassWMIOperations.Size = new System.Drawing.Size(900, 326);
      this.drTabControlClassWMIOperations.TabIndex = 0;
      this.drTabControlClassWMIOperations.TagEx = null;
      // 
      // tabPageWMIQueryAndResult
      // 
      this.tabPageWMIQueryAndResult.Controls.Add(this.drSplitContainerClassTabsAndInfo);
      this.tabPageWMIQueryAndResult.ImageIndex = 0;
      this.tabPageWMIQueryAndResult.Location = new System.Drawing.Point(4, 23);
      this.tabPageWMIQueryAndResult.Name = "tabPageWMIQueryAndResult";
      this.tabPageWMIQueryAndResult.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageWMIQueryAndResult.Size = new System.Drawing.Size(892, 299);
      this.tabPageWMIQueryAndResult.TabIndex = 0;
      this.tabPageWMIQueryAndResult.TagEx = null;
      this.tabPageWMIQueryAndResult.Text = "WMI/WQL Queries and Results";
      this.tabPageWMIQueryAndResult.UseVisualStyleBackColor = true;
      // 
      // drSplitContainerClassTabsAndInfo
      // 
      this.drSplitContainerClassTabsAndInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.drSplitContainerClassTabsAndInfo.Cursor = System.Windows.Forms.Cursors.HSplit;
      this.drSplitContainerClassTabsAndInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drSplitContainerClassTabsAndInfo.Location = new System.Drawing.Point(3, 3);
      this.drSplitContainerClassTabsAndInfo.Name = "drSplitContainerClassTabsAndInfo";
      this.drSplitContainerClassTabsAndInfo.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.drSplitContainerClassTabsAndInfo.Panel1.Controls.Add(this.drTabControlClassWQLWMIQuery);
      this.drSplitContainerClassTabsAndInfo.Panel2.Controls.Add(this.drTabControlClassQueryResult);
      this.drSplitContainerClassTabsAndInfo.Size = new System.Drawing.Size(886, 293);
      this.drSplitContainerClassTabsAndInfo.SplitterDistance = 116;
      this.drSplitContainerClassTabsAndInfo.TabIndex = 0;
      this.drSplitContainerClassTabsAndInfo.TagEx = null;
      // 
      // drTabControlClassWQLWMIQuery
      // 
      this.drTabControlClassWQLWMIQuery.Controls.Add(this.tabPageWQLWMIQuery);
      this.drTabControlClassWQLWMIQuery.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drTabControlClassWQLWMIQuery.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drTabControlClassWQLWMIQuery.ImageList = this.imageListTabIamges;
      this.drTabControlClassWQLWMIQuery.Location = new System.Drawing.Point(0, 0);
      this.drTabControlClassWQLWMIQuery.Name = "drTabControlClassWQLWMIQuery";
      this.drTabControlClassWQLWMIQuery.SelectedIndex = 0;
      this.drTabControlClassWQLWMIQuery.Size = new System.Drawing.Size(884, 114);
      this.drTabControlClassWQLWMIQuery.TabIndex = 1;
      this.drTabControlClassWQLWMIQuery.TagEx = null;
      // 
      // tabPageWQLWMIQuery
      // 
      this.tabPageWQLWMIQuery.Controls.Add(this.drSplitContainerClassQueryAndNamespace);
      this.tabPageWQLWMIQuery.ImageIndex = 2;
      this.tabPageWQLWMIQuery.Location = new System.Drawing.Point(4, 23);
      this.tabPageWQLWMIQuery.Name = "tabPageWQLWMIQuery";
      this.tabPageWQLWMIQuery.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageWQLWMIQuery.Size = new System.Drawing.Size(876, 87);
      this.tabPageWQLWMIQuery.TabIndex = 0;
      this.tabPageWQLWMIQuery.TagEx = null;
      this.tabPageWQLWMIQuery.Text = "WMI / WQL Query Command String:";
      this.tabPageWQLWMIQuery.UseVisualStyleBackColor = true;
      // 
      // drSplitContainerClassQueryAndNamespace
      // 
      this.drSplitContainerClassQueryAndNamespace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.drSplitContainerClassQueryAndNamespace.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drSplitContainerClassQueryAndNamespace.Location = new System.Drawing.Point(3, 3);
      this.drSplitContainerClassQueryAndNamespace.Name = "drSplitContainerClassQueryAndNamespace";
      this.drSplitContainerClassQueryAndNamespace.Panel1.Controls.Add(this.drLabelClassQueryHistory);
      this.drSplitContainerClassQueryAndNamespace.Panel1.Controls.Add(this.drTextBoxClassQueryString);
      this.drSplitContainerClassQueryAndNamespace.Panel1.Controls.Add(this.drComboBoxClassQueryHistory);
      this.drSplitContainerClassQueryAndNamespace.Panel1.Controls.Add(this.drButtonClassExecuteQuery);
      this.drSplitContainerClassQueryAndNamespace.Panel2.Controls.Add(this.drGroupBoxClassSelectedNamespace);
      this.drSplitContainerClassQueryAndNamespace.Size = new System.Drawing.Size(870, 81);
      this.drSplitContainerClassQueryAndNamespace.SplitterDistance = 536;
      this.drSplitContainerClassQueryAndNamespace.TabIndex = 1;
      this.drSplitContainerClassQueryAndNamespace.TagEx = null;
      // 
      // drLabelClassQueryHistory
      // 
      this.drLabelClassQueryHistory.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.drLabelClassQueryHistory.AutoSize = true;
      this.drLabelClassQueryHistory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.drLabelClassQueryHistory.ForeColor = System.Drawing.SystemColors.WindowText;
      this.drLabelClassQueryHistory.Location = new System.Drawing.Point(3, 58);
      this.drLabelClassQueryHistory.Name = "drLabelClassQueryHistory";
      this.drLabelClassQueryHistory.Size = new System.Drawing.Size(85, 14);
      this.drLabelClassQueryHistory.TabIndex = 4;
      this.drLabelClassQueryHistory.TagEx = null;
      this.drLabelClassQueryHistory.Text = "Query History:";
      // 
      // drTextBoxClassQueryString
      // 
      this.drTextBoxClassQueryString.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drTextBoxClassQueryString.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.drTextBoxClassQueryString.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.drTextBoxClassQueryString.EmptyTextMessage = null;
      this.drTextBoxClassQueryString.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.drTextBoxClassQueryString.ForeColor = System.Drawing.Color.DarkGreen;
      this.drTextBoxClassQueryString.HideSelection = false;
      this.drTextBoxClassQueryString.Location = new System.Drawing.Point(3, 4);
      this.drTextBoxClassQueryString.Multiline = true;
      this.drTextBoxClassQueryString.Name = "drTextBoxClassQueryString";
      this.drTextBoxClassQueryString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.drTextBoxClassQueryString.Size = new System.Drawing.Size(528, 43);
      this.drTextBoxClassQueryString.TabIndex = 2;
      this.drTextBoxClassQueryString.TagEx = null;
      this.drTextBoxClassQueryString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drTextBoxClassQueryString_KeyDown);
      this.drTextBoxClassQueryString.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drTextBoxClassQueryString_KeyPress);
      // 
      // drComboBoxClassQueryHistory
      // 
      this.drComboBoxClassQueryHistory.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drComboBoxClassQueryHistory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.drComboBoxClassQueryHistory.FormattingEnabled = true;
      this.drComboBoxClassQueryHistory.Location = new System.Drawing.Point(94, 55);
      this.drComboBoxClassQueryHistory.Name = "drComboBoxClassQueryHistory";
      this.drComboBoxClassQueryHistory.Size = new System.Drawing.Size(311, 22);
      this.drComboBoxClassQueryHistory.TabIndex = 3;
      this.drComboBoxClassQueryHistory.TagEx = null;
      this.drComboBoxClassQueryHistory.SelectedIndexChanged += new System.EventHandler(this.drComboBoxClassQueryHistory_SelectedIndexChanged);
      // 
      // drButtonClassExecuteQuery
      // 
      this.drButtonClassExecuteQuery.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.drButtonClassExecuteQuery.ButtonExecutesPrivilegedOperation = true;
      this.drButtonClassExecuteQuery.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.FullSystemQueryAndModificationAccess;
      this.drButtonClassExecuteQuery.ButtonrivilegedCommandTypeStrings = new string[] {
        "WMIQueryOrExecutionOperationRequest"};
      this.drButtonClassExecuteQuery.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.drButtonClassExecuteQuery.ForeColor = System.Drawing.SystemColors.WindowText;
      this.drButtonClassExecuteQuery.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
      this.drButtonClassExecuteQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.drButtonClassExecuteQuery.Location = new System.Drawing.Point(412, 55);
      this.drButtonClassExecuteQuery.Name = "drButtonClassExecuteQuery";
      this.drButtonClassExecuteQuery.Size = new System.Drawing.Size(120, 23);
      this.drButtonClassExecuteQuery.TabIndex = 1;
      this.drButtonClassExecuteQuery.TagEx = null;
      this.drButtonClassExecuteQuery.Text = "&Execute Query";
      this.drButtonClassExecuteQuery.UseVisualStyleBackColor = true;
      this.drButtonClassExecuteQuery.Click += new System.EventHandler(this.drButtonClassExecuteQuery_Click);
      // 
      // drGroupBoxClassSelectedNamespace
      // 
      this.drGroupBoxClassSelectedNamespace.Controls.Add(this.drTextBoxClassNamespace);
      this.drGroupBoxClassSelectedNamespace.Controls.Add(this.drLabelClassNameSpace);
      this.drGroupBoxClassSelectedNamespace.Controls.Add(this.drComboBoxClassSelectedNamespace);
      this.drGroupBoxClassSelectedNamespace.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drGroupBoxClassSelectedNamespace.ForeColor = System.Drawing.SystemColors.WindowText;
      this.drGroupBoxClassSelectedNamespace.Location = new System.Drawing.Point(0, 0);
      this.drGroupBoxClassSelectedNamespace.Name = "drGroupBoxClassSelectedNamespace";
      this.drGroupBoxClassSelectedNamespace.Size = new System.Drawing.Size(328, 79);
      this.drGroupBoxClassSelectedNamespace.TabIndex = 5;
      this.drGroupBoxClassSelectedNamespace.TabStop = false;
      this.drGroupBoxClassSelectedNamespace.TagEx = null;
      this.drGroupBoxClassSelectedNamespace.Text = "Selected Namespace for Query:";
      // 
      // drTextBoxClassNamespace
      // 
      this.drTextBoxClassNamespace.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drTextBoxClassNamespace.EmptyTextMessage = null;
      this.drTextBoxClassNamespace.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.drTextBoxClassNamespace.ForeColor = System.Drawing.Color.Green;
      this.drTextBoxClassNamespace.Location = new System.Drawing.Point(80, 42);
      this.drTextBoxClassNamespace.Name = "drTextBoxClassNamespace";
      this.drTextBoxClassNamespace.ReadOnly = true;
      this.drTextBoxClassNamespace.Size = new System.Drawing.Size(242, 20);
      this.drTextBoxClassNamespace.TabIndex = 2;
      this.drTextBoxClassNamespace.TagEx = null;
      // 
      // drLabelClassNameSpace
      // 
      this.drLabelClassNameSpace.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drLabelClassNameSpace.AutoSize = true;
      this.drLabelClassNameSpace.ForeColor = System.Drawing.SystemColors.WindowText;
      this.drLabelClassNameSpace.Location = new System.Drawing.Point(7, 45);
      this.drLabelClassNameSpace.Name = "drLabelClassNameSpace";
      this.drLabelClassNameSpace.Size = new System.Drawing.Size(67, 14);
      this.drLabelClassNameSpace.TabIndex = 1;
      this.drLabelClassNameSpace.TagEx = null;
      this.drLabelClassNameSpace.Text = "Namespace:";
      // 
      // drComboBoxClassSelectedNamespace
      // 
      this.drComboBoxClassSelectedNamespace.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drComboBoxClassSelectedNamespace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.drComboBoxClassSelectedNamespace.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.drComboBoxClassSelectedNamespace.ForeColor = System.Drawing.Color.Navy;
      this.drComboBoxClassSelectedNamespace.FormattingEnabled = true;
      this.drComboBoxClassSelectedNamespace.Location = new System.Drawing.Point(6, 16);
      this.drComboBoxClassSelectedNamespace.Name = "drComboBoxClassSelectedNamespace";
      this.drComboBoxClassSelectedNamespace.Size = new System.Drawing.Size(317, 22);
      this.drComboBoxClassSelectedNamespace.TabIndex = 0;
      this.drComboBoxClassSelectedNamespace.TagEx = null;
      this.drComboBoxClassSelectedNamespace.SelectedIndexChanged += new System.EventHandler(this.drComboBoxClassSelectedNamespace_SelectedIndexChanged);
      // 
      // imageListTabIamges
      // 
      this.imageListTabIamges.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabIamges.ImageStream")));
      this.imageListTabIamges.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListTabIamges.Images.SetKeyName(0, "DRScript.ico");
      this.imageListTabIamges.Images.SetKeyName(1, "DRRefreshList.ico");
      this.imageListTabIamges.Images.SetKeyName(2, "DRInfo.ico");
      this.imageListTabIamges.Images.SetKeyName(3, "DRInfo.ico");
      this.imageListTabIamges.Images.SetKeyName(4, "DRCriticalError.ico");
      this.imageListTabIamges.Images.SetKeyName(5, "DRDeviceTree.ico");
      this.imageListTabIamges.Images.SetKeyName(6, "DRDeviceProperties.ico");
      // 
      // drTabControlClassQueryResult
      // 
      this.drTabControlClassQueryResult.Controls.Add(this.tabPageQueryResult);
      this.drTabControlClassQueryResult.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drTabControlClassQueryResult.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drTabControlClassQueryResult.ImageList = this.imageListTabIamges;
      this.drTabControlClassQueryResult.Location = new System.Drawing.Point(0, 0);
      this.drTabControlClassQueryResult.Name = "drTabControlClassQueryResult";
      this.drTabControlClassQueryResult.SelectedIndex = 0;
      this.drTabControlClassQueryResult.Size = new System.Drawing.Size(884, 171);
      this.drTabControlClassQueryResult.TabIndex = 1;
      this.drTabControlClassQueryResult.TagEx = null;
      // 
      // tabPageQueryResult
      // 
      this.tabPageQueryResult.Controls.Add(this.drListViewExClassQueryResult);
      this.tabPageQueryResult.ImageIndex = 1;
      this.tabPageQueryResult.Location = new System.Drawing.Point(4, 23);
      this.tabPageQueryResult.Name = "tabPageQueryResult";
      this.tabPageQueryResult.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageQueryResult.Size = new System.Drawing.Size(876, 144);
      this.tabPageQueryResult.TabIndex = 0;
      this.tabPageQueryResult.TagEx = null;
      this.tabPageQueryResult.Text = "WMI / WQL Query Result:";
      this.tabPageQueryResult.UseVisualStyleBackColor = true;
      // 
      // drListViewExClassQueryResult
      // 
      this.drListViewExClassQueryResult.AllowColumnReorder = true;
      this.drListViewExClassQueryResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderType,
            this.columnHeaderValue});
      this.drListViewExClassQueryResult.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drListViewExClassQueryResult.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drListViewExClassQueryResult.DontEraseBackground = false;
      this.drListViewExClassQueryResult.DropDownMenuShowAllowed = false;
      this.drListViewExClassQueryResult.FullRowSelect = true;
      this.drListViewExClassQueryResult.HideSelection = false;
      this.drListViewExClassQueryResult.ListViewDescription = null;
      this.drListViewExClassQueryResult.Location = new System.Drawing.Point(3, 3);
      this.drListViewExClassQueryResult.MouseFromMenuClicked = false;
      this.drListViewExClassQueryResult.MultiSelect = false;
      this.drListViewExClassQueryResult.Name = "drListViewExClassQueryResult";
      this.drListViewExClassQueryResult.OverrideDoubleClick = false;
      this.drListViewExClassQueryResult.ShowItemToolTips = true;
      this.drListViewExClassQueryResult.Size = new System.Drawing.Size(870, 138);
      this.drListViewExClassQueryResult.TabIndex = 0;
      this.drListViewExClassQueryResult.TagEx = null;
      this.drListViewExClassQueryResult.UseCompatibleStateImageBehavior = false;
      this.drListViewExClassQueryResult.View = System.Windows.Forms.View.Details;
      this.drListViewExClassQueryResult.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassQueryResult_SelectedIndexChanged);
      this.drListViewExClassQueryResult.DoubleClick += new System.EventHandler(this.drListViewExClassList_DoubleClick);
      // 
      // columnHeaderName
      // 
      this.columnHeaderName.Text = "Name";
      this.columnHeaderName.Width = 178;
      // 
      // columnHeaderType
      // 
      this.columnHeaderType.Text = "CIM Type";
      this.columnHeaderType.Width = 142;
      // 
      // columnHeaderValue
      // 
      this.columnHeaderValue.Text = "Value";
      this.columnHeaderValue.Width = 546;
      // 
      // tabPageWMINamespaceAndInformation
      // 
      this.tabPageWMINamespaceAndInformation.Controls.Add(this.drSplitContainerClassClassesAndProperties);
      this.tabPageWMINamespaceAndInformation.ImageIndex = 5;
      this.tabPageWMINamespaceAndInformation.Location = new System.Drawing.Point(4, 23);
      this.tabPageWMINamespaceAndInformation.Name = "tabPageWMINamespaceAndInformation";
      this.tabPageWMINamespaceAndInformation.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageWMINamespaceAndInformation.Size = new System.Drawing.Size(892, 299);
      this.tabPageWMINamespaceAndInformation.TabIndex = 1;
      this.tabPageWMINamespaceAndInformation.TagEx = null;
      this.tabPageWMINamespaceAndInformation.Text = "WMI Namespaces and Information";
      this.tabPageWMINamespaceAndInformation.UseVisualStyleBackColor = true;
      // 
      // drSplitContainerClassClassesAndProperties
      // 
      this.drSplitContainerClassClassesAndProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.drSplitContainerClassClassesAndProperties.Cursor = System.Windows.Forms.Cursors.VSplit;
      this.drSplitContainerClassClassesAndProperties.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drSplitContainerClassClassesAndProperties.Location = new System.Drawing.Point(3, 3);
      this.drSplitContainerClassClassesAndProperties.Name = "drSplitContainerClassClassesAndProperties";
      this.drSplitContainerClassClassesAndProperties.Panel1.Controls.Add(this.drButtonClassRebuildNamespacesList);
      this.drSplitContainerClassClassesAndProperties.Panel1.Controls.Add(this.drGroupBoxClassAvailableWMINamespacesOnSystem);
      this.drSplitContainerClassClassesAndProperties.Panel1.Controls.Add(this.drButtonClassCopySelectedClassName);
      this.drSplitContainerClassClassesAndProperties.Panel1.Controls.Add(this.drButtonClassCopySelectedNamespace);
      this.drSplitContainerClassClassesAndProperties.Panel1.Controls.Add(this.drGroupBoxClassSelectedWMINamespaceClasses);
      this.drSplitContainerClassClassesAndProperties.Panel1.Cursor = System.Windows.Forms.Cursors.Default;
      this.drSplitContainerClassClassesAndProperties.Panel2.Controls.Add(this.drSplitContainerClass1);
      this.drSplitContainerClassClassesAndProperties.Panel2.Cursor = System.Windows.Forms.Cursors.Default;
      this.drSplitContainerClassClassesAndProperties.Size = new System.Drawing.Size(886, 293);
      this.drSplitContainerClassClassesAndProperties.SplitterDistance = 399;
      this.drSplitContainerClassClassesAndProperties.TabIndex = 7;
      this.drSplitContainerClassClassesAndProperties.TagEx = null;
      // 
      // drButtonClassRebuildNamespacesList
      // 
      this.drButtonClassRebuildNamespacesList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.drButtonClassRebuildNamespacesList.ButtonExecutesPrivilegedOperation = false;
      this.drButtonClassRebuildNamespacesList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drButtonClassRebuildNamespacesList.ButtonrivilegedCommandTypeStrings = null;
      this.drButtonClassRebuildNamespacesList.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drButtonClassRebuildNamespacesList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
      this.drButtonClassRebuildNamespacesList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.drButtonClassRebuildNamespacesList.Location = new System.Drawing.Point(196, 94);
      this.drButtonClassRebuildNamespacesList.Name = "drButtonClassRebuildNamespacesList";
      this.drButtonClassRebuildNamespacesList.Size = new System.Drawing.Size(186, 23);
      this.drButtonClassRebuildNamespacesList.TabIndex = 4;
      this.drButtonClassRebuildNamespacesList.TagEx = null;
      this.drButtonClassRebuildNamespacesList.Text = "Rebuild Namespaces List";
      this.drButtonClassRebuildNamespacesList.UseVisualStyleBackColor = true;
      this.drButtonClassRebuildNamespacesList.Click += new System.EventHandler(this.drButtonClassRebuildNamespacesList_Click);
      // 
      // drGroupBoxClassAvailableWMINamespacesOnSystem
      // 
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.Controls.Add(this.drTextBoxClassSelectedWMINamespace);
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.Controls.Add(this.drLabelClassSelectedWMINamespace);
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.Controls.Add(this.drComboBoxClassAvailableWMINamespacesOnSystem);
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.Cursor = System.Windows.Forms.Cursors.Default;
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.Location = new System.Drawing.Point(3, 3);
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.Name = "drGroupBoxClassAvailableWMINamespacesOnSystem";
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.Size = new System.Drawing.Size(384, 85);
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.TabIndex = 0;
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.TabStop = false;
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.TagEx = null;
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.Text = "Available WMI Namespaces on System:";
      // 
      // drTextBoxClassSelectedWMINamespace
      // 
      this.drTextBoxClassSelectedWMINamespace.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drTextBoxClassSelectedWMINamespace.Cursor = System.Windows.Forms.Cursors.IBeam;
      this.drTextBoxClassSelectedWMINamespace.EmptyTextMessage = null;
      this.drTextBoxClassSelectedWMINamespace.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.drTextBoxClassSelectedWMINamespace.ForeColor = System.Drawing.Color.Green;
      this.drTextBoxClassSelectedWMINamespace.Location = new System.Drawing.Point(124, 53);
      this.drTextBoxClassSelectedWMINamespace.Name = "drTextBoxClassSelectedWMINamespace";
      this.drTextBoxClassSelectedWMINamespace.ReadOnly = true;
      this.drTextBoxClassSelectedWMINamespace.Size = new System.Drawing.Size(255, 20);
      this.drTextBoxClassSelectedWMINamespace.TabIndex = 1;
      this.drTextBoxClassSelectedWMINamespace.TagEx = null;
      // 
      // drLabelClassSelectedWMINamespace
      // 
      this.drLabelClassSelectedWMINamespace.AutoSize = true;
      this.drLabelClassSelectedWMINamespace.Cursor = System.Windows.Forms.Cursors.Default;
      this.drLabelClassSelectedWMINamespace.Location = new System.Drawing.Point(6, 56);
      this.drLabelClassSelectedWMINamespace.Name = "drLabelClassSelectedWMINamespace";
      this.drLabelClassSelectedWMINamespace.Size = new System.Drawing.Size(112, 14);
      this.drLabelClassSelectedWMINamespace.TabIndex = 2;
      this.drLabelClassSelectedWMINamespace.TagEx = null;
      this.drLabelClassSelectedWMINamespace.Text = "Selected Namespace:";
      // 
      // drComboBoxClassAvailableWMINamespacesOnSystem
      // 
      this.drComboBoxClassAvailableWMINamespacesOnSystem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drComboBoxClassAvailableWMINamespacesOnSystem.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drComboBoxClassAvailableWMINamespacesOnSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.drComboBoxClassAvailableWMINamespacesOnSystem.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.drComboBoxClassAvailableWMINamespacesOnSystem.ForeColor = System.Drawing.Color.Navy;
      this.drComboBoxClassAvailableWMINamespacesOnSystem.FormattingEnabled = true;
      this.drComboBoxClassAvailableWMINamespacesOnSystem.Location = new System.Drawing.Point(6, 19);
      this.drComboBoxClassAvailableWMINamespacesOnSystem.Name = "drComboBoxClassAvailableWMINamespacesOnSystem";
      this.drComboBoxClassAvailableWMINamespacesOnSystem.Size = new System.Drawing.Size(373, 22);
      this.drComboBoxClassAvailableWMINamespacesOnSystem.TabIndex = 1;
      this.drComboBoxClassAvailableWMINamespacesOnSystem.TagEx = null;
      this.drComboBoxClassAvailableWMINamespacesOnSystem.SelectedIndexChanged += new System.EventHandler(this.drComboBoxClassAvailableWMINamespacesOnSystem_SelectedIndexChanged);
      // 
      // drButtonClassCopySelectedClassName
      // 
      this.drButtonClassCopySelectedClassName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.drButtonClassCopySelectedClassName.ButtonExecutesPrivilegedOperation = false;
      this.drButtonClassCopySelectedClassName.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drButtonClassCopySelectedClassName.ButtonrivilegedCommandTypeStrings = null;
      this.drButtonClassCopySelectedClassName.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drButtonClassCopySelectedClassName.Image = global::DeviceRemover.Properties.Resources.DRCopy;
      this.drButtonClassCopySelectedClassName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.drButtonClassCopySelectedClassName.Location = new System.Drawing.Point(6, 265);
      this.drButtonClassCopySelectedClassName.Name = "drButtonClassCopySelectedClassName";
      this.drButtonClassCopySelectedClassName.Size = new System.Drawing.Size(224, 23);
      this.drButtonClassCopySelectedClassName.TabIndex = 3;
      this.drButtonClassCopySelectedClassName.TagEx = null;
      this.drButtonClassCopySelectedClassName.Text = "Copy selected &Class Namespace";
      this.drButtonClassCopySelectedClassName.UseVisualStyleBackColor = true;
      this.drButtonClassCopySelectedClassName.Click += new System.EventHandler(this.drButtonClassCopySelectedClassName_Click);
      // 
      // drButtonClassCopySelectedNamespace
      // 
      this.drButtonClassCopySelectedNamespace.ButtonExecutesPrivilegedOperation = false;
      this.drButtonClassCopySelectedNamespace.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drButtonClassCopySelectedNamespace.ButtonrivilegedCommandTypeStrings = null;
      this.drButtonClassCopySelectedNamespace.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drButtonClassCopySelectedNamespace.Image = global::DeviceRemover.Properties.Resources.DRCopy;
      this.drButtonClassCopySelectedNamespace.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.drButtonClassCopySelectedNamespace.Location = new System.Drawing.Point(6, 94);
      this.drButtonClassCopySelectedNamespace.Name = "drButtonClassCopySelectedNamespace";
      this.drButtonClassCopySelectedNamespace.Size = new System.Drawing.Size(185, 23);
      this.drButtonClassCopySelectedNamespace.TabIndex = 2;
      this.drButtonClassCopySelectedNamespace.TagEx = null;
      this.drButtonClassCopySelectedNamespace.Text = "Copy selected &Namespace";
      this.drButtonClassCopySelectedNamespace.UseVisualStyleBackColor = true;
      this.drButtonClassCopySelectedNamespace.Click += new System.EventHandler(this.drButtonClassCopySelectedNamespace_Click);
      // 
      // drGroupBoxClassSelectedWMINamespaceClasses
      // 
      this.drGroupBoxClassSelectedWMINamespaceClasses.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drGroupBoxClassSelectedWMINamespaceClasses.Controls.Add(this.drListViewExClassAvailableWMIClasses);
      this.drGroupBoxClassSelectedWMINamespaceClasses.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drGroupBoxClassSelectedWMINamespaceClasses.Location = new System.Drawing.Point(3, 123);
      this.drGroupBoxClassSelectedWMINamespaceClasses.Name = "drGroupBoxClassSelectedWMINamespaceClasses";
      this.drGroupBoxClassSelectedWMINamespaceClasses.Size = new System.Drawing.Size(385, 136);
      this.drGroupBoxClassSelectedWMINamespaceClasses.TabIndex = 1;
      this.drGroupBoxClassSelectedWMINamespaceClasses.TabStop = false;
      this.drGroupBoxClassSelectedWMINamespaceClasses.TagEx = null;
      this.drGroupBoxClassSelectedWMINamespaceClasses.Text = "Selected Namespace Classes:";
      // 
      // drListViewExClassAvailableWMIClasses
      // 
      this.drListViewExClassAvailableWMIClasses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderClassName});
      this.drListViewExClassAvailableWMIClasses.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drListViewExClassAvailableWMIClasses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drListViewExClassAvailableWMIClasses.DontEraseBackground = false;
      this.drListViewExClassAvailableWMIClasses.DropDownMenuShowAllowed = false;
      this.drListViewExClassAvailableWMIClasses.ForeColor = System.Drawing.Color.Navy;
      this.drListViewExClassAvailableWMIClasses.FullRowSelect = true;
      this.drListViewExClassAvailableWMIClasses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.drListViewExClassAvailableWMIClasses.HideSelection = false;
      this.drListViewExClassAvailableWMIClasses.Location = new System.Drawing.Point(3, 16);
      this.drListViewExClassAvailableWMIClasses.MouseFromMenuClicked = false;
      this.drListViewExClassAvailableWMIClasses.MultiSelect = false;
      this.drListViewExClassAvailableWMIClasses.Name = "drListViewExClassAvailableWMIClasses";
      this.drListViewExClassAvailableWMIClasses.NoItemsMessage = null;
      this.drListViewExClassAvailableWMIClasses.ShowItemToolTips = true;
      this.drListViewExClassAvailableWMIClasses.Size = new System.Drawing.Size(379, 117);
      this.drListViewExClassAvailableWMIClasses.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.drListViewExClassAvailableWMIClasses.TabIndex = 0;
      this.drListViewExClassAvailableWMIClasses.TagEx = null;
      this.drListViewExClassAvailableWMIClasses.UseCompatibleStateImageBehavior = false;
      this.drListViewExClassAvailableWMIClasses.View = System.Windows.Forms.View.Details;
      this.drListViewExClassAvailableWMIClasses.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassAvailableWMIClasses_SelectedIndexChanged);
      // 
      // columnHeaderClassName
      // 
      this.columnHeaderClassName.Text = "Class Name";
      this.columnHeaderClassName.Width = 257;
      // 
      // drSplitContainerClass1
      // 
      this.drSplitContainerClass1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drSplitContainerClass1.Location = new System.Drawing.Point(0, 0);
      this.drSplitContainerClass1.Name = "drSplitContainerClass1";
      this.drSplitContainerClass1.Panel1.Controls.Add(this.drGroupBoxClassAvailableClassProperties);
      this.drSplitContainerClass1.Panel1.Controls.Add(this.drButtonClassGetSelectedClassProperties);
      this.drSplitContainerClass1.Panel1.Controls.Add(this.drButtonClassCopySelectedProperties);
      this.drSplitContainerClass1.Panel2.Controls.Add(this.drGroupBoxClassSearchForClass);
      this.drSplitContainerClass1.Size = new System.Drawing.Size(481, 291);
      this.drSplitContainerClass1.SplitterDistance = 213;
      this.drSplitContainerClass1.TabIndex = 8;
      this.drSplitContainerClass1.TagEx = null;
      // 
      // drGroupBoxClassAvailableClassProperties
      // 
      this.drGroupBoxClassAvailableClassProperties.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drGroupBoxClassAvailableClassProperties.Controls.Add(this.listViewAvailableClassProperties);
      this.drGroupBoxClassAvailableClassProperties.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drGroupBoxClassAvailableClassProperties.Location = new System.Drawing.Point(3, 3);
      this.drGroupBoxClassAvailableClassProperties.Name = "drGroupBoxClassAvailableClassProperties";
      this.drGroupBoxClassAvailableClassProperties.Size = new System.Drawing.Size(207, 224);
      this.drGroupBoxClassAvailableClassProperties.TabIndex = 4;
      this.drGroupBoxClassAvailableClassProperties.TabStop = false;
      this.drGroupBoxClassAvailableClassProperties.TagEx = null;
      this.drGroupBoxClassAvailableClassProperties.Text = "Available Class Properties";
      // 
      // listViewAvailableClassProperties
      // 
      this.listViewAvailableClassProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderClassProperty});
      this.listViewAvailableClassProperties.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listViewAvailableClassProperties.DontEraseBackground = false;
      this.listViewAvailableClassProperties.DropDownMenuShowAllowed = false;
      this.listViewAvailableClassProperties.ForeColor = System.Drawing.Color.DarkGreen;
      this.listViewAvailableClassProperties.FullRowSelect = true;
      this.listViewAvailableClassProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listViewAvailableClassProperties.HideSelection = false;
      this.listViewAvailableClassProperties.Location = new System.Drawing.Point(3, 16);
      this.listViewAvailableClassProperties.MouseFromMenuClicked = false;
      this.listViewAvailableClassProperties.Name = "listViewAvailableClassProperties";
      this.listViewAvailableClassProperties.NoItemsMessage = null;
      this.listViewAvailableClassProperties.ShowItemToolTips = true;
      this.listViewAvailableClassProperties.Size = new System.Drawing.Size(201, 205);
      this.listViewAvailableClassProperties.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.listViewAvailableClassProperties.TabIndex = 0;
      this.listViewAvailableClassProperties.TagEx = null;
      this.listViewAvailableClassProperties.UseCompatibleStateImageBehavior = false;
      this.listViewAvailableClassProperties.View = System.Windows.Forms.View.Details;
      this.listViewAvailableClassProperties.SelectedIndexChanged += new System.EventHandler(this.listViewAvailableClassProperties_SelectedIndexChanged);
      // 
      // columnHeaderClassProperty
      // 
      this.columnHeaderClassProperty.Text = "Class Property";
      this.columnHeaderClassProperty.Width = 176;
      // 
      // drButtonClassGetSelectedClassProperties
      // 
      this.drButtonClassGetSelectedClassProperties.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.drButtonClassGetSelectedClassProperties.ButtonExecutesPrivilegedOperation = false;
      this.drButtonClassGetSelectedClassProperties.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drButtonClassGetSelectedClassProperties.ButtonrivilegedCommandTypeStrings = null;
      this.drButtonClassGetSelectedClassProperties.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drButtonClassGetSelectedClassProperties.Enabled = false;
      this.drButtonClassGetSelectedClassProperties.Image = global::DeviceRemover.Properties.Resources.DRProperty;
      this.drButtonClassGetSelectedClassProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.drButtonClassGetSelectedClassProperties.Location = new System.Drawing.Point(8, 233);
      this.drButtonClassGetSelectedClassProperties.Name = "drButtonClassGetSelectedClassProperties";
      this.drButtonClassGetSelectedClassProperties.Size = new System.Drawing.Size(200, 23);
      this.drButtonClassGetSelectedClassProperties.TabIndex = 6;
      this.drButtonClassGetSelectedClassProperties.TagEx = null;
      this.drButtonClassGetSelectedClassProperties.Text = "&Get selected Class Properties";
      this.drButtonClassGetSelectedClassProperties.UseVisualStyleBackColor = true;
      this.drButtonClassGetSelectedClassProperties.Click += new System.EventHandler(this.drButtonClassGetSelectedClassProperties_Click);
      // 
      // drButtonClassCopySelectedProperties
      // 
      this.drButtonClassCopySelectedProperties.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.drButtonClassCopySelectedProperties.ButtonExecutesPrivilegedOperation = false;
      this.drButtonClassCopySelectedProperties.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drButtonClassCopySelectedProperties.ButtonrivilegedCommandTypeStrings = null;
      this.drButtonClassCopySelectedProperties.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drButtonClassCopySelectedProperties.Enabled = false;
      this.drButtonClassCopySelectedProperties.Image = global::DeviceRemover.Properties.Resources.DRCopy;
      this.drButtonClassCopySelectedProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.drButtonClassCopySelectedProperties.Location = new System.Drawing.Point(8, 262);
      this.drButtonClassCopySelectedProperties.Name = "drButtonClassCopySelectedProperties";
      this.drButtonClassCopySelectedProperties.Size = new System.Drawing.Size(200, 23);
      this.drButtonClassCopySelectedProperties.TabIndex = 5;
      this.drButtonClassCopySelectedProperties.TagEx = null;
      this.drButtonClassCopySelectedProperties.Text = "Copy selected &Properties";
      this.drButtonClassCopySelectedProperties.UseVisualStyleBackColor = true;
      this.drButtonClassCopySelectedProperties.Click += new System.EventHandler(this.drButtonClassCopySelectedProperties_Click);
      // 
      // drGroupBoxClassSearchForClass
      // 
      this.drGroupBoxClassSearchForClass.Controls.Add(this.drButtonClassSyncSelectedWithClassesView);
      this.drGroupBoxClassSearchForClass.Controls.Add(this.listViewFoundClasses);
      this.drGroupBoxClassSearchForClass.Controls.Add(this.drButtonClassCopyFound);
      this.drGroupBoxClassSearchForClass.Controls.Add(this.drButtonClassFindClass);
      this.drGroupBoxClassSearchForClass.Controls.Add(this.drLabelClassString);
      this.drGroupBoxClassSearchForClass.Controls.Add(this.drTextBoxClassSearchString);
      this.drGroupBoxClassSearchForClass.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drGroupBoxClassSearchForClass.Location = new System.Drawing.Point(0, 0);
      this.drGroupBoxClassSearchForClass.Name = "drGroupBoxClassSearchForClass";
      this.drGroupBoxClassSearchForClass.Size = new System.Drawing.Size(264, 291);
      this.drGroupBoxClassSearchForClass.TabIndex = 7;
      this.drGroupBoxClassSearchForClass.TabStop = false;
      this.drGroupBoxClassSearchForClass.TagEx = null;
      this.drGroupBoxClassSearchForClass.Text = "Search Class in selected Namespace";
      // 
      // drButtonClassSyncSelectedWithClassesView
      // 
      this.drButtonClassSyncSelectedWithClassesView.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.drButtonClassSyncSelectedWithClassesView.ButtonExecutesPrivilegedOperation = false;
      this.drButtonClassSyncSelectedWithClassesView.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drButtonClassSyncSelectedWithClassesView.ButtonrivilegedCommandTypeStrings = null;
      this.drButtonClassSyncSelectedWithClassesView.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drButtonClassSyncSelectedWithClassesView.Location = new System.Drawing.Point(9, 262);
      this.drButtonClassSyncSelectedWithClassesView.Name = "drButtonClassSyncSelectedWithClassesView";
      this.drButtonClassSyncSelectedWithClassesView.Size = new System.Drawing.Size(167, 23);
      this.drButtonClassSyncSelectedWithClassesView.TabIndex = 6;
      this.drButtonClassSyncSelectedWithClassesView.TagEx = null;
      this.drButtonClassSyncSelectedWithClassesView.Text = "Sync with Classes View";
      this.drButtonClassSyncSelectedWithClassesView.UseVisualStyleBackColor = true;
      this.drButtonClassSyncSelectedWithClassesView.Click += new System.EventHandler(this.drButtonClassSyncSelectedWithClassesView_Click);
      // 
      // listViewFoundClasses
      // 
      this.listViewFoundClasses.AllowColumnReorder = true;
      this.listViewFoundClasses.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.listViewFoundClasses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderClassNameFound});
      this.listViewFoundClasses.Cursor = System.Windows.Forms.Cursors.Hand;
      this.listViewFoundClasses.DontEraseBackground = false;
      this.listViewFoundClasses.DropDownMenuShowAllowed = false;
      this.listViewFoundClasses.FullRowSelect = true;
      this.listViewFoundClasses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listViewFoundClasses.HideSelection = false;
      this.listViewFoundClasses.Location = new System.Drawing.Point(9, 91);
      this.listViewFoundClasses.MouseFromMenuClicked = false;
      this.listViewFoundClasses.MultiSelect = false;
      this.listViewFoundClasses.Name = "listViewFoundClasses";
      this.listViewFoundClasses.NoItemsMessage = null;
      this.listViewFoundClasses.ShowItemToolTips = true;
      this.listViewFoundClasses.Size = new System.Drawing.Size(249, 165);
      this.listViewFoundClasses.TabIndex = 5;
      this.listViewFoundClasses.TagEx = null;
      this.listViewFoundClasses.UseCompatibleStateImageBehavior = false;
      this.listViewFoundClasses.View = System.Windows.Forms.View.Details;
      this.listViewFoundClasses.SelectedIndexChanged += new System.EventHandler(this.listViewFoundClasses_SelectedIndexChanged);
      this.listViewFoundClasses.DoubleClick += new System.EventHandler(this.listViewFoundClasses_DoubleClick);
      // 
      // columnHeaderClassNameFound
      // 
      this.columnHeaderClassNameFound.Text = "WMI Class Name";
      this.columnHeaderClassNameFound.Width = 141;
      // 
      // drButtonClassCopyFound
      // 
      this.drButtonClassCopyFound.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.drButtonClassCopyFound.ButtonExecutesPrivilegedOperation = false;
      this.drButtonClassCopyFound.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drButtonClassCopyFound.ButtonrivilegedCommandTypeStrings = null;
      this.drButtonClassCopyFound.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drButtonClassCopyFound.Location = new System.Drawing.Point(183, 262);
      this.drButtonClassCopyFound.Name = "drButtonClassCopyFound";
      this.drButtonClassCopyFound.Size = new System.Drawing.Size(75, 23);
      this.drButtonClassCopyFound.TabIndex = 4;
      this.drButtonClassCopyFound.TagEx = null;
      this.drButtonClassCopyFound.Text = "Copy";
      this.drButtonClassCopyFound.UseVisualStyleBackColor = true;
      this.drButtonClassCopyFound.Click += new System.EventHandler(this.drButtonClassCopyFound_Click);
      // 
      // drButtonClassFindClass
      // 
      this.drButtonClassFindClass.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.drButtonClassFindClass.ButtonExecutesPrivilegedOperation = false;
      this.drButtonClassFindClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      this.drButtonClassFindClass.ButtonrivilegedCommandTypeStrings = null;
      this.drButtonClassFindClass.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drButtonClassFindClass.Location = new System.Drawing.Point(183, 57);
      this.drButtonClassFindClass.Name = "drButtonClassFindClass";
      this.drButtonClassFindClass.Size = new System.Drawing.Size(75, 23);
      this.drButtonClassFindClass.TabIndex = 2;
      this.drButtonClassFindClass.TagEx = null;
      this.drButtonClassFindClass.Text = "Search";
      this.drButtonClassFindClass.UseVisualStyleBackColor = true;
      this.drButtonClassFindClass.Click += new System.EventHandler(this.drButtonClassFindClass_Click);
      // 
      // drLabelClassString
      // 
      this.drLabelClassString.AutoSize = true;
      this.drLabelClassString.Location = new System.Drawing.Point(6, 34);
      this.drLabelClassString.Name = "drLabelClassString";
      this.drLabelClassString.Size = new System.Drawing.Size(38, 14);
      this.drLabelClassString.TabIndex = 1;
      this.drLabelClassString.TagEx = null;
      this.drLabelClassString.Text = "String:";
      // 
      // drTextBoxClassSearchString
      // 
      this.drTextBoxClassSearchString.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.drTextBoxClassSearchString.EmptyTextMessage = null;
      this.drTextBoxClassSearchString.Location = new System.Drawing.Point(50, 31);
      this.drTextBoxClassSearchString.Name = "drTextBoxClassSearchString";
      this.drTextBoxClassSearchString.Size = new System.Drawing.Size(208, 20);
      this.drTextBoxClassSearchString.TabIndex = 0;
      this.drTextBoxClassSearchString.TagEx = null;
      this.drTextBoxClassSearchString.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drTextBoxClassSearchString_KeyPress);
      // 
      // drTabControlClassQueryInformation
      // 
      this.drTabControlClassQueryInformation.Controls.Add(this.tabPageQueryInformation);
      this.drTabControlClassQueryInformation.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drTabControlClassQueryInformation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drTabControlClassQueryInformation.ImageList = this.imageListTabIamges;
      this.drTabControlClassQueryInformation.Location = new System.Drawing.Point(0, 0);
      this.drTabControlClassQueryInformation.Name = "drTabControlClassQueryInformation";
      this.drTabControlClassQueryInformation.SelectedIndex = 0;
      this.drTabControlClassQueryInformation.Size = new System.Drawing.Size(900, 157);
      this.drTabControlClassQueryInformation.TabIndex = 0;
      this.drTabControlClassQueryInformation.TagEx = null;
      // 
      // tabPageQueryInformation
      // 
      this.tabPageQueryInformation.Controls.Add(this.drListViewExClassQueryInformation);
      this.tabPageQueryInformation.ImageIndex = 2;
      this.tabPageQueryInformation.Location = new System.Drawing.Point(4, 23);
      this.tabPageQueryInformation.Name = "tabPageQueryInformation";
      this.tabPageQueryInformation.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageQueryInformation.Size = new System.Drawing.Size(892, 130);
      this.tabPageQueryInformation.TabIndex = 0;
      this.tabPageQueryInformation.TagEx = null;
      this.tabPageQueryInformation.Text = "Query and Operation Information:";
      this.tabPageQueryInformation.UseVisualStyleBackColor = true;
      // 
      // drListViewExClassQueryInformation
      // 
      this.drListViewExClassQueryInformation.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderStatus,
            this.columnHeaderMessage});
      this.drListViewExClassQueryInformation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.drListViewExClassQueryInformation.DontEraseBackground = false;
      this.drListViewExClassQueryInformation.DropDownMenuShowAllowed = false;
      this.drListViewExClassQueryInformation.FullRowSelect = true;
      this.drListViewExClassQueryInformation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.drListViewExClassQueryInformation.HideSelection = false;
      this.drListViewExClassQueryInformation.ListViewDescription = null;
      this.drListViewExClassQueryInformation.Location = new System.Drawing.Point(3, 3);
      this.drListViewExClassQueryInformation.MouseFromMenuClicked = false;
      this.drListViewExClassQueryInformation.MultiSelect = false;
      this.drListViewExClassQueryInformation.Name = "drListViewExClassQueryInformation";
      this.drListViewExClassQueryInformation.OverrideDoubleClick = false;
      this.drListViewExClassQueryInformation.ShowItemToolTips = true;
      this.drListViewExClassQueryInformation.Size = new System.Drawing.Size(886, 124);
      this.drListViewExClassQueryInformation.SmallImageList = this.imageListTabIamges;
      this.drListViewExClassQueryInformation.TabIndex = 0;
      this.drListViewExClassQueryInformation.TagEx = null;
      this.drListViewExClassQueryInformation.UseCompatibleStateImageBehavior = false;
      this.drListViewExClassQueryInformation.View = System.Windows.Forms.View.Details;
      this.drListViewExClassQueryInformation.DoubleClick += new System.EventHandler(this.drListViewExClassList_DoubleClick);
      // 
      // columnHeaderStatus
      // 
      this.columnHeaderStatus.Text = "Status";
      this.columnHeaderStatus.Width = 86;
      // 
      // columnHeaderMessage
      // 
      this.columnHeaderMessage.Text = "Message";
      this.columnHeaderMessage.Width = 796;
      // 
      // timer500Timer
      // 
      this.timer500Timer.Interval = 500;
      this.timer500Timer.Tick += new System.EventHandler(this.timer500Timer_Tick);
      // 
      // DRWMIWQLQueryInterfaceForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(902, 562);
      this.Controls.Add(this.drSplitContainerClassQueryAndResultView);
      this.Controls.Add(this.drToolStripClassWMIQueryInterface);
      this.Controls.Add(this.drStatusStripClassWMIQueryInterface);
      this.Controls.Add(this.drMenuStripClassWMIQueryInterface);
      this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = System.Drawing.SystemColors.WindowText;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.drMenuStripClassWMIQueryInterface;
      this.Name = "DRWMIWQLQueryInterfaceForm";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.Text = "";
      this.TopMost = true;
      this.VisibleChanged += new System.EventHandler(this.DRWMIWQLQueryInterfaceForm_VisibleChanged);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRWMIWQLQueryInterfaceForm_FormClosing);
      this.drStatusStripClassWMIQueryInterface.ResumeLayout(false);
      this.drStatusStripClassWMIQueryInterface.PerformLayout();
      this.drToolStripClassWMIQueryInterface.ResumeLayout(false);
      this.drToolStripClassWMIQueryInterface.PerformLayout();
      this.drMenuStripClassWMIQueryInterface.ResumeLayout(false);
      this.drMenuStripClassWMIQueryInterface.PerformLayout();
      this.drSplitContainerClassQueryAndResultView.Panel1.ResumeLayout(false);
      this.drSplitContainerClassQueryAndResultView.Panel2.ResumeLayout(false);
      this.drSplitContainerClassQueryAndResultView.ResumeLayout(false);
      this.drTabControlClassWMIOperations.ResumeLayout(false);
      this.tabPageWMIQueryAndResult.ResumeLayout(false);
      this.drSplitContainerClassTabsAndInfo.Panel1.ResumeLayout(false);
      this.drSplitContainerClassTabsAndInfo.Panel2.ResumeLayout(false);
      this.drSplitContainerClassTabsAndInfo.ResumeLayout(false);
      this.drTabControlClassWQLWMIQuery.ResumeLayout(false);
      this.tabPageWQLWMIQuery.ResumeLayout(false);
      this.drSplitContainerClassQueryAndNamespace.Panel1.ResumeLayout(false);
      this.drSplitContainerClassQueryAndNamespace.Panel1.PerformLayout();
      this.drSplitContainerClassQueryAndNamespace.Panel2.ResumeLayout(false);
      this.drSplitContainerClassQueryAndNamespace.ResumeLayout(false);
      this.drGroupBoxClassSelectedNamespace.ResumeLayout(false);
      this.drGroupBoxClassSelectedNamespace.PerformLayout();
      this.drTabControlClassQueryResult.ResumeLayout(false);
      this.tabPageQueryResult.ResumeLayout(false);
      this.tabPageWMINamespaceAndInformation.ResumeLayout(false);
      this.drSplitContainerClassClassesAndProperties.Panel1.ResumeLayout(false);
      this.drSplitContainerClassClassesAndProperties.Panel2.ResumeLayout(false);
      this.drSplitContainerClassClassesAndProperties.ResumeLayout(false);
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.ResumeLayout(false);
      this.drGroupBoxClassAvailableWMINamespacesOnSystem.PerformLayout();
      this.drGroupBoxClassSelectedWMINamespaceClasses.ResumeLayout(false);
      this.drSplitContainerClass1.Panel1.ResumeLayout(false);
      this.drSplitContainerClass1.Panel2.ResumeLayout(false);
      this.drSplitContainerClass1.ResumeLayout(false);
      this.drGroupBoxClassAvailableClassProperties.ResumeLayout(false);
      this.drGroupBoxClassSearchForClass.ResumeLayout(false);
      this.drGroupBoxClassSearchForClass.PerformLayout();
      this.drTabControlClassQueryInformation.ResumeLayout(false);
      this.tabPageQueryInformation.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DeviceRemover.Classes.DRStatusStripClass drStatusStripClassWMIQueryInterface;
    private DeviceRemover.Classes.DRToolStripClass drToolStripClassWMIQueryInterface;
    private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassWMIQueryInterface;
    private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassQueryAndResultView;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassFile;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassClose;
    private DeviceRemover.Classes.DRTabControlClass drTabControlClassQueryInformation;
    private DeviceRemover.Classes.DRTabPageClass tabPageQueryInformation;
    private System.Windows.Forms.ImageList imageListTabIamges;
    private DeviceRemover.Classes.DRTabControlClass drTabControlClassQueryResult;
    private DeviceRemover.Classes.DRTabPageClass tabPageQueryResult;
    private DeviceRemover.Classes.DRListViewExClass drListViewExClassQueryResult;
    private System.Windows.Forms.ColumnHeader columnHeaderName;
    private System.Windows.Forms.ColumnHeader columnHeaderValue;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassView;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassGridlines;
    private DeviceRemover.Classes.DRTabControlClass drTabControlClassWQLWMIQuery;
    private DeviceRemover.Classes.DRTabPageClass tabPageWQLWMIQuery;
    private DeviceRemover.Classes.DRToolStripButtonClass drToolStripButtonClassExecuteQuery;
    private DeviceRemover.Classes.DRButtonClass drButtonClassExecuteQuery;
    private DeviceRemover.Classes.DRListViewExClass drListViewExClassQueryInformation;
    private System.Windows.Forms.ColumnHeader columnHeaderStatus;
    private System.Windows.Forms.ColumnHeader columnHeaderMessage;
    private System.Windows.Forms.ColumnHeader columnHeaderType;
    private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassQueryString;
    private DeviceRemover.Classes.DRComboBoxClass drComboBoxClassQueryHistory;
    private DeviceRemover.Classes.DRLabelClass drLabelClassQueryHistory;
    private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassTabsAndInfo;
    private DeviceRemover.Classes.DRToolStripMenuItemClass saveWMIWQLResuldrToolStripMenuItemClass;
    private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass4;
    private DeviceRemover.Classes.DRToolStripMenuItemClass printWQLResultdrToolStripMenuItemClass;
    private DeviceRemover.Classes.DRTabControlClass drTabControlClassWMIOperations;
    private DeviceRemover.Classes.DRTabPageClass tabPageWMIQueryAndResult;
    private DeviceRemover.Classes.DRTabPageClass tabPageWMINamespaceAndInformation;
    private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassSelectedNamespace;
    private DeviceRemover.Classes.DRComboBoxClass drComboBoxClassSelectedNamespace;
    private DeviceRemover.Classes.DRLabelClass drLabelClassNameSpace;
    private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassNamespace;
    private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassQueryAndNamespace;
    private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassAvailableWMINamespacesOnSystem;
    private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassSelectedWMINamespace;
    private DeviceRemover.Classes.DRLabelClass drLabelClassSelectedWMINamespace;
    private DeviceRemover.Classes.DRComboBoxClass drComboBoxClassAvailableWMINamespacesOnSystem;
    private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassSelectedWMINamespaceClasses;
    private DeviceRemover.Classes.DRListViewClass drListViewExClassAvailableWMIClasses;
    private System.Windows.Forms.ColumnHeader columnHeaderClassName;
    private DeviceRemover.Classes.DRButtonClass drButtonClassCopySelectedNamespace;
    private DeviceRemover.Classes.DRButtonClass drButtonClassCopySelectedClassName;
    private DeviceRemover.Classes.DRButtonClass drButtonClassCopySelectedProperties;
    private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassAvailableClassProperties;
    private DeviceRemover.Classes.DRListViewClass listViewAvailableClassProperties;
    private System.Windows.Forms.ColumnHeader columnHeaderClassProperty;
    private DeviceRemover.Classes.DRButtonClass drButtonClassGetSelectedClassProperties;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassQuery;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassExecuteQuery;
    private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass5;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassHideUnavailableValues;
    private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassClassesAndProperties;
    private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassSearchForClass;
    private DeviceRemover.Classes.DRButtonClass drButtonClassFindClass;
    private DeviceRemover.Classes.DRLabelClass drLabelClassString;
    private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassSearchString;
    private DeviceRemover.Classes.DRListViewClass listViewFoundClasses;
    private DeviceRemover.Classes.DRButtonClass drButtonClassCopyFound;
    private System.Windows.Forms.ColumnHeader columnHeaderClassNameFound;
    private DeviceRemover.Classes.DRToolStripStatusLabelClass selectedNamedrToolStripStatusLabelClass;
    private DeviceRemover.Classes.DRToolStripStatusLabelClass selectedNameInfodrToolStripStatusLabelClass;
    private DeviceRemover.Classes.DRToolStripStatusLabelClass selectedCIMTypedrToolStripStatusLabelClass;
    private DeviceRemover.Classes.DRToolStripStatusLabelClass selectedCIMTypeInfodrToolStripStatusLabelClass;
    private DeviceRemover.Classes.DRToolStripStatusLabelClass selectedValuedrToolStripStatusLabelClass;
    private DeviceRemover.Classes.DRToolStripStatusLabelClass selectedValueInfodrToolStripStatusLabelClass;
    private DeviceRemover.Classes.DRToolStripStatusLabelClass currentTimedrToolStripStatusLabelClass;
    private System.Windows.Forms.Timer timer500Timer;
    private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClass1;
    private DeviceRemover.Classes.DRButtonClass drButtonClassSyncSelectedWithClassesView;
    private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass6;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drTopmostToolStripMenuItem;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
    private DeviceRemover.Classes.DRButtonClass drButtonClassRebuildNamespacesList;
    private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassProgress;
    private DeviceRemover.Classes.DRToolStripProgressBarClass toolStripProgressBarProgress;
    private System.Windows.Forms.ToolStripLabel toolStripLabelTargetMachine;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripTextBox toolStripTextBoxTargetMachine;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripLabel toolStripLabelUserName;
    private System.Windows.Forms.ToolStripTextBox toolStripTextBoxUsername;
    private System.Windows.Forms.ToolStripTextBox toolStripTextBoxPassword;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripLabel toolStripLabelPassword;
    private System.Windows.Forms.ToolStripButton toolStripButtonBrowseForComputer;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassEdit;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassQueryHistory;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassClearHistory;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassExportHistory;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassImportHistory;
    private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass1;
    private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass2;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassEditHistoryDatabaseFile;
    private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass3;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassBackupQueriesDatabaseFile;
    private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassReloadHistoryDatabaseFile;
    private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass7;
  }
}
