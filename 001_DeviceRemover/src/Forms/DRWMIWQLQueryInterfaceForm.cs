/*
 * Runs a WMI/WQL query console as a form that hides instead of closing. At startup and on rebuild,
 * a worker thread marshals onto the main window's thread to walk the local namespace tree into two
 * combo boxes. Picking a namespace in the browser lists its classes the same way, and a class's
 * properties can then be fetched and copied. Executing a query validates the inputs, records the
 * query in the history, builds a scope path from the target machine and the selected namespace,
 * and starts a worker that connects, runs the query and lists each property of each object as a
 * row on the form's thread. Each step logs a Success or Failed row through WriteLogEntry, and the
 * history combo box is kept paired with a global autocomplete list that can be loaded, exported
 * and backed up as a database file.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Collections.Generic;

using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using System.Net.Sockets;
using Microsoft.VisualBasic;
using DeviceRemover.Classes;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRStaticData;

namespace DeviceRemover.Forms
{
	/// <summary>
	///  this form implements a WMI/WQL query console.
  /// </summary>
  internal sealed partial class DRWMIWQLQueryInterfaceForm : DRBaseForm
  {
    /// <summary>
    /// Shown in the query text box and in both lists while EnableMajorUIControls disables the form
    /// for a namespace build.
    /// </summary>
    string wMIClassesBuildingMessageString = "Building WMI Namespaces and Classes List, please wait,...";

    /// <summary>
    /// Setting the target also runs the Leave handler, so the class list of the browser's selected
    /// namespace is rebuilt just as when the user leaves the text box.
    /// </summary>
    public string TargetRemoteMachine
    {
      get
      {
        return this.toolStripTextBoxTargetMachine.Text;
      }
      set
      {
        this.toolStripTextBoxTargetMachine.Text = value;
        this.toolStripTextBoxTargetMachine_Leave(null, null);
      }
    }
    /// <summary>
    /// Set by the progress form's cancel button and polled by the listing loop in
    /// WMIWQLQueryThread; it is reset to false after each query, both on success and in the finally
    /// block.
    /// </summary>
    private bool cancelWMIWQLQeryOperation;
    /// <summary>
    /// True only until the one-time setup in InitializeStartupData has run.
    /// </summary>
    private bool formFirstLoad;

    /// <summary>
    /// Running totals shown in the group box captions; each list build resets its counter before
    /// counting.
    /// </summary>
    private int namespaceCount;
    private int classesCount;
    private int propertiesCount;

    /// <summary>
    /// The class list progress form is replaced on each namespace selection and closed by
    /// AddClassesToBrowserListThread; the query progress form is created per query and closed by
    /// the query thread.
    /// </summary>
    DRDRWorkingForm drdrwfClassListBuilder;
    DRDRWorkingForm drdrwfQueryProgress;
    DRMainForm drMainForm;

    /// <summary>
    /// Query state shared between ExecuteWQLWMIQuery, which assigns the scope, and
    /// WMIWQLQueryThread, which fills in the rest; the scope must be assigned before the thread
    /// starts, since the thread sets its Options and builds the searcher on it.
    /// </summary>
    ConnectionOptions conOptConnectionOptions;
    ManagementScope manscopManagementScope;
    WqlObjectQuery wqlObjQuerObjectQuery;
    ManagementObjectSearcher manObjSearManagementObjectSearcher;
    ManagementObjectCollection manObjCollManagementObjectCollection;

    /// <summary>
    /// Holds the most recent namespace builder thread so FormClosing can abort it.
    /// </summary>
    System.Threading.Thread threadNamespacesListBuilderThread;     
   
    /// <summary>
    /// The main form is kept as the owner of progress and error windows and as the control whose
    /// thread the list builders invoke onto.
    /// </summary>
    public DRWMIWQLQueryInterfaceForm(DRMainForm drmainForm)
    {
      formFirstLoad = true;
      drMainForm = drmainForm;
      // InitializeComponent must come first, because InitializeStartupData reads and wires the
      // controls it creates.
      InitializeComponent();
      InitializeStartupData();
    }

    /// <summary>
    /// Sets the title, the defaults, the one-time context menus and the history load. Any
    /// exception, including a history load error other than a missing file, ends up as a Failed row
    /// instead of escaping the constructor.
    /// </summary>
    private void InitializeStartupData()
    {
      try
      {
        Exception errorString = null;
        
        this.Text = DeviceRemoverInformation.AssemblyNameAndVersion + " - WMI/WQL Query Interface ...";

        this.toolStripTextBoxTargetMachine.Text = WindowsEnvironment.MachineName;
        // Masks the characters typed into the tool strip password box.
        this.toolStripTextBoxPassword.TextBox.UseSystemPasswordChar = true;
        
        // Starts empty; each executed query is added, so the query box suggests earlier queries
        // from this session.
        this.drTextBoxClassQueryString.AutoCompleteCustomSource = new AutoCompleteStringCollection();

        if (this.formFirstLoad)
        {
          // Runs the pin menu item's click handler once, so the form starts pinned to the main
          // window.
          this.drToolStripMenuItemClassPinFormToParent.PerformClick();
          // Disables the tabs, tool strip and menu and shows the building message before the
          // thread starts, so no query can run against half-built lists.
          this.EnableMajorUIControls(false, wMIClassesBuildingMessageString);
          try
          {
            this.threadNamespacesListBuilderThread = new Thread(new System.Threading.ThreadStart(this.BuildAvailableWMINamespacesListThread));
            this.threadNamespacesListBuilderThread.Name = "threadNamespacesListBuilderThread";
            this.threadNamespacesListBuilderThread.Start();
          }
          catch
          {
          }
          this.formFirstLoad = false;          
          // Called directly so the clock label shows the current time at once, instead of its
          // placeholder until the timer first ticks.
          this.timer500Timer_Tick(null, null);

          this.drListViewExClassQueryInformation.AddToolStripSeparatorIntoStandardMenu();
          // Adds a Clear item to the information list's standard context menu; the confirmation
          // happens in its handler.
          ToolStripItem menuItemClear = this.drListViewExClassQueryInformation.AddToolStripMenuItemToStandardMenu("ClearOperationsInformation", "Clear Operations Information", Properties.Resources.DRExit);
          menuItemClear.Click += new EventHandler(toolStripMenuClearQueryResults_Click);
         
          // Registered in components, so Dispose frees these menu items together with the form.
          this.components.Add(menuItemClear);

          this.drListViewExClassQueryResult.AddToolStripSeparatorIntoStandardMenu();
          ToolStripItem menuItem = this.drListViewExClassQueryResult.AddToolStripMenuItemToStandardMenu("PrintQueryResults", "Print Query Results ...", Properties.Resources.DRPrint);
          menuItem.Click += new EventHandler(toolStripMenuPrintQueryResults_Click);

          this.components.Add(menuItem);

          // Makes sure the databases folder exists before the history file in it is checked or
          // later written.
          FileSystemOperations.CreateDirectoryOnMissing(DeviceRemoverConfiguration.ApplicationDatabasesFolder);

          // The history is loaded only when this check finds the file in the folder. A
          // FileNotFoundException from the loader is ignored, and any other error is rethrown into
          // the catch below, which logs it.
          if (FileSystemOperations.IsFileInDRSubDirectory(DeviceRemoverConfiguration.ApplicationDatabasesFolder,Properties.Resources.autocompdb_acd))
          {
            if (!LoadWMIWQLHistoryDatabaseFile(DeviceRemoverConfiguration.ApplicationWMIQueriesDatabaseFile, ref errorString))
            {
              if (!(errorString is FileNotFoundException))
              {
                throw errorString;
              }
            }
          }                          
        }
      }
      catch (Exception e)
      {
        WriteLogEntry(e.Message, false);
      }
    }

    /// <summary>
    /// The result list's context menu reuses the File menu's print handler.
    /// </summary>
    private void toolStripMenuPrintQueryResults_Click(object sender, EventArgs e)
    {
      this.printWQLResultdrToolStripMenuItemClass.PerformClick();
    }
    /// <summary>
    /// Clears the information log only after a Yes; No is the default button.
    /// </summary>
    private void toolStripMenuClearQueryResults_Click(object sender, EventArgs e)
    {
      if (DRMessageBoxClass.Show("Do you really want to clear all the query operations information?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
      {
        this.drListViewExClassQueryInformation.Items.Clear();
      }
    }

    /// <summary>
    /// Recursively adds the WMI namespaces available on the local system to the namespace lists.
    /// </summary>
    private void AddWMINamespacesToList()
    {
      // Resets the total before the depth-first walk from "root"; every nesting level adds to the
      // same counter.
      this.namespaceCount = 0;
      this.AddNamespacesToListRecursive("root");
    }
    /// <summary>
    /// Depth-first walk: each child namespace is added to both combo boxes before its own children,
    /// so "root\cimv2" is followed by the namespaces under it before its next sibling. The scope
    /// holds only a namespace path, so the walk reads the local computer whatever the target
    /// machine is. An exception in any subtree leaves every level after its finally has disposed
    /// the class, which ends the whole walk.
    /// </summary>
    private void AddNamespacesToListRecursive(string root)
    {
      ManagementClass manClassManagementClass = null;
      try
      {
        // Instances of the __namespace class are the direct child namespaces of root.
        manClassManagementClass = new ManagementClass(new ManagementScope(root), new ManagementPath("__namespace"), null);
        string fullRoot;

        foreach (ManagementObject manObjManagementObject in manClassManagementClass.GetInstances())
        {
          // Child names are relative, so the full path is joined with a backslash; for example,
          // "root" and "cimv2" give "root\cimv2".
          fullRoot = root + "\\" + manObjManagementObject["Name"].ToString();
          this.drComboBoxClassSelectedNamespace.Items.Add(fullRoot);
          this.drComboBoxClassAvailableWMINamespacesOnSystem.Items.Add(fullRoot);
          ++this.namespaceCount;

          AddNamespacesToListRecursive(fullRoot);

          // Breaking here ends only this level, but each caller checks the same flag after its
          // recursive call returns, so the whole walk unwinds.
          if (DeviceRemoverEnvironment.ApplicationIsShuttingDown)
            break;

          // DoEvents is called after each namespace so the message queue keeps being processed
          // during the build.
          // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
          // that the user interface thread waits for while it scrolls a window, which then waits for ever.
          if (Application.MessageLoop) Application.DoEvents();
        }
      }
      finally
      {
        if (manClassManagementClass != null)
          manClassManagementClass.Dispose();
      }
    }

    /// <summary>
    /// Started as a thread but run on the main window's thread through Invoke, so the starting
    /// worker only blocks until the build is done. On success, the count is shown and the first
    /// namespace is selected in both combo boxes. That fires their handlers: one sets the query
    /// namespace, and the other starts the class list build.
    /// </summary>
    private void BuildAvailableWMINamespacesListThread()
    {
      // The lists are filled on the main window's thread, which made this form: text layout under Mono's libgdiplus is
      // not thread safe (two threads at once corrupt its heap), and the form has no handle of its own to invoke on yet.
      if (this.drMainForm.InvokeRequired)
      {
        this.drMainForm.Invoke(new MethodInvoker(BuildAvailableWMINamespacesListThread));
        return;
      }
      string succString = "Building WMI Namespaces and Classes List ...done!";

      // The lock object lives for the whole build, including the catch, and is disposed when the
      // block ends, whether the build succeeds or fails.
      using (new ApplicationShutdownLock(ApplicationShutdownLockReason.ThreadStillRunning,"WMI query environment build in progress"))
      {
        try
        {
          // All three lists are cleared so a rebuild does not append to the previous namespaces or
          // keep classes from an earlier namespace.
          this.drComboBoxClassSelectedNamespace.Items.Clear();
          this.drComboBoxClassAvailableWMINamespacesOnSystem.Items.Clear();
          this.drListViewExClassAvailableWMIClasses.Items.Clear();
          this.AddWMINamespacesToList();

          // Re-enabling clears the information list, so the success row is written after it and
          // survives.
          this.EnableMajorUIControls(true, succString);

          this.WriteLogEntry(succString, true);

          this.drGroupBoxClassAvailableWMINamespacesOnSystem.Text = "Available WMI Namespaces on System (" + this.namespaceCount.ToString() + "):";

          // When no namespace was found, nothing is selected and the class list stays empty.
          if (this.drComboBoxClassSelectedNamespace.Items.Count != 0)
          {
            this.drComboBoxClassSelectedNamespace.SelectedIndex = 0;
            this.drComboBoxClassAvailableWMINamespacesOnSystem.SelectedIndex = 0;
          }
        }
        catch (Exception ex)
        {
          // Controls are re-enabled on failure too; the message argument is used only when
          // disabling.
          this.EnableMajorUIControls(true, succString);

          this.WriteLogEntry(ex.Message, false);
        }
      }
    }
    /// <summary>
    /// With false, disables the main areas, shows the animated progress bar, and writes
    /// MessageString into the query box, a placeholder result row and an Information row. With
    /// true, re-enables them and clears the query box and both lists, which also removes any rows
    /// written while disabled. Exceptions are swallowed.
    /// </summary>
    private void EnableMajorUIControls(bool EnableControls, string MessageString)
    {
      try
      {
        this.drTabControlClassWMIOperations.Enabled = EnableControls;
        this.drToolStripClassWMIQueryInterface.Enabled = EnableControls;
        this.drMenuStripClassWMIQueryInterface.Enabled = EnableControls;

        this.drButtonClassRebuildNamespacesList.Enabled = EnableControls;

        this.toolStripProgressBarProgress.Visible = !EnableControls;
        this.drToolStripStatusLabelClassProgress.Visible = !EnableControls;

        this.drListViewExClassQueryInformation.Enabled = EnableControls;

        if(EnableControls)
        {
          this.drTextBoxClassQueryString.Clear();
          drListViewExClassQueryResult.Items.Clear();
          drListViewExClassQueryInformation.Items.Clear();
        }
        else
        {
          this.drTextBoxClassQueryString.Text = MessageString;
          // The message fills all three columns of the placeholder row.
          ListViewItem item = drListViewExClassQueryResult.Items.Add(MessageString, 3);
          item.SubItems.Add(MessageString);
          item.SubItems.Add(MessageString);
          item.EnsureVisible();

          // The information list uses the tab image list, where index 3 is the DRInfo icon.
          ListViewItem infoItem = drListViewExClassQueryInformation.Items.Add("Information", 3);
          infoItem.SubItems.Add(MessageString);
          infoItem.EnsureVisible();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Adds WMI Classes to the classes browser depending on the selected namespace.
    /// Recursion is not supported. Instead, select the full name of the namespace in the combo box.
    /// </summary>
    private void AddClassesToBrowserListThread()
    {
      // Filled on the main window's thread, as the namespaces list (Mono's text layout is not thread safe).
      if (this.drMainForm.InvokeRequired)
      {
        this.drMainForm.Invoke(new MethodInvoker(AddClassesToBrowserListThread));
        return;
      }
      // Runs on the main window's thread, like the namespace walk. It clears the class, property
      // and found lists, disables them, and lists every class of the browser's selected namespace
      // on the local computer. The finally then closes the progress form, ends the updates and
      // re-enables the lists, even after an error.
      ManagementObjectSearcher searcher = null;
      WqlObjectQuery query = null;

      try
      {
        // meta_class selects class definitions rather than instances, so each result is a
        // ManagementClass whose __CLASS property holds the name.
        query = new WqlObjectQuery("SELECT * FROM meta_class");

        this.WriteLogEntry("Building Classes List, please wait ...", true);

        // The progress form is shown only while the user is on the namespace tab; otherwise it is
        // only updated and then closed.
        if (this.Visible && this.drTabControlClassWMIOperations.SelectedTab == this.tabPageWMINamespaceAndInformation)
        {
          this.drdrwfClassListBuilder.Show(this);
        }
        this.drdrwfClassListBuilder.ProgressBarMessage = "Building Class List, please wait ...";

        this.drListViewExClassAvailableWMIClasses.BeginUpdate();
        this.listViewAvailableClassProperties.BeginUpdate();

        this.drListViewExClassAvailableWMIClasses.Items.Clear();
        this.listViewAvailableClassProperties.Items.Clear();
        this.listViewFoundClasses.Items.Clear();

        this.drListViewExClassAvailableWMIClasses.Enabled = false;
        this.listViewAvailableClassProperties.Enabled = false;
        // The properties button stays off until a class is selected again, since the list it works
        // on was just cleared.
        this.drButtonClassGetSelectedClassProperties.Enabled = false;

        // SelectedItem is null when no namespace is selected; the exception then lands in the
        // catch and is logged as Failed.
        searcher = new ManagementObjectSearcher(new ManagementScope(this.drComboBoxClassAvailableWMINamespacesOnSystem.SelectedItem.ToString()), query);

        this.classesCount = 0;
        string className;

        foreach (ManagementClass manClassManagementClass in searcher.Get())
        {
          className = manClassManagementClass["__CLASS"].ToString();
          this.drdrwfClassListBuilder.ProgressBarMessage = "Class Name: " + className;
          this.drListViewExClassAvailableWMIClasses.Items.Add(className);
          ++this.classesCount;

          try
          {
            // Each class is disposed once its name is read; a dispose error is ignored so the
            // listing continues.
            manClassManagementClass.Dispose();
          }
          catch
          {
          }

          if (DeviceRemoverEnvironment.ApplicationIsShuttingDown)
            break;

          if (Application.MessageLoop) Application.DoEvents();
        }
        // The count covers only the classes added before any shutdown break.
        this.drGroupBoxClassSelectedWMINamespaceClasses.Text = "Selected Namespace Classes (" + this.classesCount.ToString() + "):";

        this.WriteLogEntry("Building Classes List...done!", true);
      }
      catch (Exception ex)
      {
        this.WriteLogEntry(ex.Message, false);
      }
      finally
      {
        if(searcher!=null)
          searcher.Dispose();

        if(this.drdrwfClassListBuilder!=null)
          this.drdrwfClassListBuilder.Close(true);

        // The lists' updates end before they are enabled: Mono repaints a control at once when it is enabled, and it
        // paints a list in an update with the layout of its old rows (Index was outside the bounds of the array).
        this.drListViewExClassAvailableWMIClasses.EndUpdate();
        this.listViewAvailableClassProperties.EndUpdate();

        this.listViewAvailableClassProperties.Enabled = true;
        this.drListViewExClassAvailableWMIClasses.Enabled = true;
      }
    }

    /// <summary>
    /// Only owner closing, Windows shutdown, Application.Exit and Task Manager really close the
    /// form. Any other reason, such as the close box or the Hide menu item, cancels and hides the
    /// form, so its lists and history remain for the next show.
    /// </summary>
    private void DRWMIWQLQueryInterfaceForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (e.CloseReason != CloseReason.FormOwnerClosing && e.CloseReason != CloseReason.WindowsShutDown && e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.TaskManagerClosing)
      {
        e.Cancel = true;
        this.Hide();
        return;
      }
      if (threadNamespacesListBuilderThread != null)
      {
        try
        {
          // Abort is tried on the last builder thread; any exception from it is ignored.
          threadNamespacesListBuilderThread.Abort();
        }
        catch
        {
        }
      }
    }
    /// <summary>
    /// Keeps the main form's menu check in step with visibility, copies the main form's topmost
    /// state, and runs the clock timer only while this form is shown.
    /// </summary>
    private void DRWMIWQLQueryInterfaceForm_VisibleChanged(object sender, EventArgs e)
    {
      this.drMainForm.showWMIWQLIterfacedrToolStripMenuItemClass.Checked = this.Visible;
      this.TopMost = this.drMainForm.TopMost;
      this.timer500Timer.Enabled = this.Visible;
    }

    private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
    {
      // Goes through FormClosing, which turns this into a hide.
      Close();      
    }

    private void drToolStripMenuItemClassGridlines_Click(object sender, EventArgs e)
    {
      // Toggles the menu check and applies the new state to the result list, then copies it to the
      // information list, so both lists always match the check mark.
      this.drListViewExClassQueryResult.GridLines = this.drToolStripMenuItemClassGridlines.Checked = !this.drToolStripMenuItemClassGridlines.Checked;
      this.drListViewExClassQueryInformation.GridLines = this.drListViewExClassQueryResult.GridLines;
    }        

    /// <summary>
    /// The button, the tool strip button and the F5 menu item all run the same method.
    /// </summary>
    private void drButtonClassExecuteQuery_Click(object sender, EventArgs e)
    {
      ExecuteWQLWMIQuery();
    }

    /// <summary>
    /// Enables or disables the query inputs together; it can be called from the query thread
    /// because it reinvokes itself on the form's thread.
    /// </summary>
    private void EnableUIControls(bool EnableControls)
    {
      if (InvokeRequired)
      {
        Invoke(new Action<bool>(EnableUIControls), EnableControls);
        return;
      }
      this.drButtonClassExecuteQuery.Enabled = EnableControls;
      this.drTextBoxClassQueryString.Enabled = EnableControls;
      this.drToolStripButtonClassExecuteQuery.Enabled = EnableControls;
      this.drListViewExClassQueryResult.Enabled = EnableControls;
      this.drComboBoxClassQueryHistory.Enabled = EnableControls;
      this.drComboBoxClassSelectedNamespace.Enabled = EnableControls;
    }
    /// <summary>
    /// Validates on the UI thread, records the query, builds the scope, shows the cancellable
    /// progress form and hands the connection details to WMIWQLQueryThread. The lock covers only
    /// this method: it is released once the thread is started, not when the query ends.
    /// </summary>
    private void ExecuteWQLWMIQuery()
    {
      lock (this)
      {
        // Target and query are trimmed and must be non-empty; the password is kept exactly as
        // typed.
        string queryString = this.drTextBoxClassQueryString.Text.Trim();
        string remoteMachine = this.toolStripTextBoxTargetMachine.Text.Trim();

        string username = this.toolStripTextBoxUsername.Text.Trim();
        string password = this.toolStripTextBoxPassword.Text;

        // An empty target stops the run before anything is recorded.
        if (remoteMachine.Length == 0)
        {
          DRMessageBoxClass.Show("Please enter a valid target machine name into the target machine textbox.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          this.toolStripTextBoxTargetMachine.Focus();
          return;
        }
        if (queryString.Length == 0)
        {
          DRMessageBoxClass.Show("Please enter a valid WQL-Query string into the textbox.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          this.drTextBoxClassQueryString.Focus();
          return;
        }

        // The query goes into the history before the credential check below, so it is recorded
        // even when that check stops the run.
        AddQueryToDatabaseAndHistory(queryString);

        WMITargetConnectionOptions options = new WMITargetConnectionOptions();
        options.RemoteMachine = remoteMachine;
        options.Username = username;
        options.Password = password;
        
        // A password without a username is refused; a username with an empty password is allowed.
        if (string.IsNullOrEmpty(username))
        {
          if (!string.IsNullOrEmpty(password))
          {
            DRMessageBoxClass.Show("Please enter a valid username into the textbox. Empty usernames with given passwords are not allowed.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.toolStripTextBoxUsername.Focus();
            return;        
          }
        }

        // The scope path joins the target and the namespace text box; for example, "PC1" and
        // "root\cimv2" give "\\PC1\root\cimv2". The namespace box is filled from the query
        // namespace combo box.
        this.manscopManagementScope = new ManagementScope(@"\\" + remoteMachine + @"\" + this.drTextBoxClassNamespace.Text);

        // Without a username, both credentials are passed as null, so the connection uses the
        // current user's identity.
        if (string.IsNullOrEmpty(username))
        {
          options.Username = null;
          options.Password = null;
        }
        else
        {
          this.WriteLogEntry("Connecting to computer \"" + remoteMachine + "\" as user \"" + username + "\" ...", true);
        }       

        try
        {
          // Also adds the query to the session's autocomplete source; duplicates are not checked
          // here.
          drTextBoxClassQueryString.AutoCompleteCustomSource.Add(queryString);

          // A new progress form is created for each query, owned by this form.
          this.drdrwfQueryProgress = new DRDRWorkingForm(this.drMainForm);
          this.drdrwfQueryProgress.Show(this);

          this.drdrwfQueryProgress.ShowCancelButton = true;
          this.drdrwfQueryProgress.CancelButtonDisabled = false;
          // The handler only sets the flag; the listing loop clears the rows already listed when
          // it sees the flag.
          this.drdrwfQueryProgress.CancelButtonPressed += new DRDRWorkingForm.CancelPressed(drdrwfQueryProgress_CancelButtonPressed);
          this.drdrwfQueryProgress.ProgressBarMessage = "Working on WMI/WQL Query ...";

          // The options object is passed as the start parameter; the thread closes the progress
          // form and re-enables the controls in its finally.
          new Thread(new ParameterizedThreadStart(WMIWQLQueryThread)) { Name = "threadWMIQueryThread" }.Start(options);          
        }
        catch (Exception ex)
        {
          // Reached only when creating the progress form or starting the thread fails; the query
          // thread never ran, so the controls are restored here.
          this.EnableUIControls(true);
          drListViewExClassQueryResult.EndUpdate();          
          this.WriteLogEntry(ex.Message, false);
          if(ex.InnerException != null)
          {
            this.WriteLogEntry("Exception Detail: "+ex.InnerException.Message, false);
          }
          this.WriteLogEntry("Error Type: " + ex.GetType().ToString(), false);
        }
      }
    }
    /// <summary>
    /// FindStringExact ignores case, so "select * from win32_bios" is not added when "SELECT * FROM
    /// Win32_BIOS" is already in the combo box. The global list is extended only for queries that
    /// are new to the combo box.
    /// </summary>
    private void AddQueryToDatabaseAndHistory(string wqlQueryString)
    {
      if (this.drComboBoxClassQueryHistory.FindStringExact(wqlQueryString) == -1)
      {
        this.drComboBoxClassQueryHistory.Items.Add(wqlQueryString);

        if (!DeviceRemoverEnvironment.WMIWQLQueryAutoCompleteEntriesList.Contains(wqlQueryString))
          DeviceRemoverEnvironment.WMIWQLQueryAutoCompleteEntriesList.Add(wqlQueryString);
      }
    }
    /// <summary>
    /// Runs on a worker thread: it connects and runs the query here, then lists the rows on the
    /// form's thread through Invoke, and logs the start, stop and elapsed times on both success and
    /// error. The finally always disposes the searcher and the collection, closes the progress
    /// form, clears the cancel flag and re-enables the controls, including after the early return
    /// for an empty result.
    /// </summary>
    private void WMIWQLQueryThread(object parameters)
    {
      DateTime startTime = DateTime.Now;
      DateTime endTime;
      Stopwatch sw = new Stopwatch();

      WMITargetConnectionOptions suppliedOptions = (WMITargetConnectionOptions)parameters;

      try
      {
        sw.Start();
        // EnableUIControls marshals itself onto the form's thread.
        this.EnableUIControls(false);

        this.WriteLogEntry("Preparing to Query the WMI/WQL Command: \"" + this.drTextBoxClassQueryString.Text + "\" ...", true);

        // The query is rebuilt from the trimmed text box rather than passed in from
        // ExecuteWQLWMIQuery.
        this.wqlObjQuerObjectQuery = new WqlObjectQuery(this.drTextBoxClassQueryString.Text.Trim());
        this.conOptConnectionOptions = new ConnectionOptions();
        this.conOptConnectionOptions.Username = suppliedOptions.Username;
        this.conOptConnectionOptions.Password = suppliedOptions.Password;
        // EnablePrivileges asks for the account's privileges to be enabled for the operations on
        // this connection.
        this.conOptConnectionOptions.EnablePrivileges = true;

        this.manscopManagementScope.Options = this.conOptConnectionOptions;
        this.manObjSearManagementObjectSearcher = new ManagementObjectSearcher(this.manscopManagementScope, this.wqlObjQuerObjectQuery);

        this.WriteLogEntry("Query on remote machine named \"" + suppliedOptions.RemoteMachine + "\" ... started", true);

        // The probe is skipped when the target is a name or address of this computer; otherwise
        // its result is only logged, and the query goes ahead either way.
        if (NetworkingOperations.IsComputerNameOrIPLocalIdentifierSync(suppliedOptions.RemoteMachine) != TriStateResult.True)
        {
          Exception errorException = null;     
  
          this.WriteLogEntry("Probing for DCOM port 445 on remote machine named \"" + suppliedOptions.RemoteMachine + "\" ...", true);

          // Synchronous TCP probe of port 445; errorException receives the reason when the port is
          // not available.
          TriStateResult isAvailable = NetworkingOperations.IsRemotePortAvailableSync(suppliedOptions.RemoteMachine, 445, ProtocolType.Tcp, ref errorException);

          if (isAvailable == TriStateResult.True)
          {
            this.WriteLogEntry("Probing for DCOM port 445 on remote machine named \"" + suppliedOptions.RemoteMachine + "\" ... finished. Is port available: " + isAvailable.ToString(), true);
          }
          else
          {
            this.WriteLogEntry("Probing for DCOM port 445 on remote machine named \"" + suppliedOptions.RemoteMachine + "\" ... finished. Port is inavailable. Reason:\n\n" + errorException.Message, false);
          }
        }
   
        this.WriteLogEntry("Dropping the WMI/WQL Query on \"" + suppliedOptions.RemoteMachine + "\" System WMI ...", true);
        // Errors from connecting or querying are thrown inside this try and logged by the catch.
        this.manObjCollManagementObjectCollection = manObjSearManagementObjectSearcher.Get();
        this.WriteLogEntry("Dropping the WMI/WQL Query on \"" + suppliedOptions.RemoteMachine + "\" System WMI ... success.", true);

        // An empty result closes the progress form, logs the message and shows a warning; the
        // return still runs the finally.
        if (this.manObjCollManagementObjectCollection.Count == 0)
        {
          this.drdrwfQueryProgress.Close(true);
          string messageString = "Sorry, there is no Information available for the Query:\n\n\"" + this.drTextBoxClassQueryString.Text + "\"\n\non the \"" + suppliedOptions.RemoteMachine + "\" System.";
          this.WriteLogEntry(messageString, false);
          DRMessageBoxClass.Show(messageString, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          this.EnableUIControls(true);
          return;          
        }
        // The rows are listed on the form's thread; the query itself ran on this one. The list is not painted (pumped)
        // until its update ends: Mono paints a list in an update with the layout of its old rows.
        this.Invoke((MethodInvoker)delegate {
        // The whole listing is one update, so the list is redrawn only once, at the end.
        drListViewExClassQueryResult.BeginUpdate();
        drListViewExClassQueryResult.Items.Clear();

        // Each object contributes one row per property; for example, 3 objects with 10 properties
        // give up to 30 rows, with no separator between objects.
        foreach (ManagementObject manobj in this.manObjCollManagementObjectCollection)
        {
          this.drdrwfQueryProgress.ProgressBarMessage = "WMI Path: " + manobj.ClassPath.Path;
          // On cancel, the rows listed so far are removed. The inner break leaves only the
          // property loop, and this check then stops at the next object.
          if (this.cancelWMIWQLQeryOperation)
          {
            drListViewExClassQueryResult.Items.Clear();
            break;
          }
          foreach (PropertyData prop in manobj.Properties)
          {
            if (this.cancelWMIWQLQeryOperation)
            {
              drListViewExClassQueryResult.Items.Clear();
              break;
            }
            ListViewItem item = null;
            
            // A null value makes a row only when Hide unavailable Values is off; when it is on,
            // item stays null, and the same check below skips the value step.
            if (prop.Value == null)
            {
              if (!this.drToolStripMenuItemClassHideUnavailableValues.Checked)
              {
                // The row gets its name and CIM type here; the value cell is added in the next
                // step.
                item = drListViewExClassQueryResult.Items.Add(prop.Name);				
                this.drdrwfQueryProgress.ProgressBarMessage = "Object Name: " + item.Text;
                item.SubItems.Add(prop.Type.ToString());
              }
            }
            else
            {
              item = drListViewExClassQueryResult.Items.Add(prop.Name);
              this.drdrwfQueryProgress.ProgressBarMessage = "Object Name: " + item.Text;
              item.SubItems.Add(prop.Type.ToString());
            }

            if (prop.Value == null)
            {
              if (!this.drToolStripMenuItemClassHideUnavailableValues.Checked)
              {
                item.SubItems.Add("No Information available");
                item.ForeColor = Color.Gray;
              }
            }
            else
            {
              // Checked before IsArray: an array's ToString is its type name and is never blank,
              // so arrays fall through to the next branch.
              if (prop.Value.ToString().Trim().Length == 0)
              {
                item.SubItems.Add("Empty String");
                item.ForeColor = Color.DarkGreen;
              }
              else if (prop.IsArray)
              {
                string arrayItemsString = string.Empty;

                foreach (object arrayItem in (Array)prop.Value)
                {
                  // Items are joined with ", " and the last two characters are cut; for example,
                  // 1, 2, 3 become "1, 2, 3, " and then "1, 2, 3". Convert.ToString turns a null
                  // item into an empty string.
                  arrayItemsString += Convert.ToString(arrayItem) + ", ";

                  if (DeviceRemoverEnvironment.ApplicationIsShuttingDown)
                    break;
                  
                }
                if (!string.IsNullOrEmpty(arrayItemsString))
                {
                  item.SubItems.Add(arrayItemsString.Substring(0, arrayItemsString.Length - 2));
                  item.ForeColor = Color.DarkGreen;
                }
                else if (!this.drToolStripMenuItemClassHideUnavailableValues.Checked)
                {
                  item.SubItems.Add("No Information available");
                  item.ForeColor = Color.Gray;
                }
              }
              else if (prop.Type == CimType.DateTime)
              {
                // CIM datetime values arrive as strings; they are converted to a DateTime and
                // shown with its default ToString format.
                DateTime convertedTime = GlobalizationOperations.ConvertStringToDateTime(prop.Value.ToString());
                item.SubItems.Add(convertedTime.ToString());
                item.ForeColor = Color.DarkGreen;
              }
              else
              {
                item.SubItems.Add(prop.Value.ToString());
                item.ForeColor = Color.DarkGreen;
              }
            }            

            if (DeviceRemoverEnvironment.ApplicationIsShuttingDown)
            {
              break;
            }
          }
          // Each object is disposed once its properties are listed.
          manobj.Dispose();

          if (DeviceRemoverEnvironment.ApplicationIsShuttingDown)
          {
            break;
          }
        }
        drListViewExClassQueryResult.EndUpdate();
        });
        // Reset so the next query starts uncancelled; the finally resets it again.
        this.cancelWMIWQLQeryOperation = false;
       
        this.manObjSearManagementObjectSearcher.Dispose();
        this.manObjCollManagementObjectCollection.Dispose();

        endTime = DateTime.Now;

        sw.Stop();

        // Start and end times come from DateTime.Now, and the elapsed time comes from the
        // stopwatch.
        this.WriteLogEntry("Query Start: " + startTime.ToString() + ", Query Stop: " + endTime.ToString() + ", Query Elapsed: " + GlobalizationOperations.ReturnTimeSpanTimeInformationNoTicks(sw.Elapsed), true);
      }
      catch (Exception exc)
      {
        endTime = DateTime.Now;
        sw.Stop();

        // On error, any partly listed rows are removed on the form's thread.
        this.Invoke((MethodInvoker)drListViewExClassQueryResult.Items.Clear);

        this.WriteLogEntry(exc.Message, false);
        if (exc.InnerException != null)
        {
          this.WriteLogEntry("Exception Detail: " + exc.InnerException.Message, false);
        }
        this.WriteLogEntry("Error Type: " + exc.GetType().ToString(), false);

        this.WriteLogEntry("Query Start: " + startTime.ToString() + ", Query Stop: " + endTime.ToString() + ", Query Elapsed: " + GlobalizationOperations.ReturnTimeSpanTimeInformationNoTicks(sw.Elapsed), false);
      }
      finally
      {
        if (this.manObjSearManagementObjectSearcher != null)
          this.manObjSearManagementObjectSearcher.Dispose();
        if (this.manObjCollManagementObjectCollection != null)
          this.manObjCollManagementObjectCollection.Dispose();

        if (this.drdrwfQueryProgress != null)
          this.drdrwfQueryProgress.Close(true);

        this.cancelWMIWQLQeryOperation = false;
        this.EnableUIControls(true);
        // EndUpdate is invoked here as well, so the list does not stay in an update when the error
        // happened inside the listing delegate.
        this.Invoke((MethodInvoker)drListViewExClassQueryResult.EndUpdate);
      }
    }
    /// <summary>
    /// Called from the progress form's cancel button; the button is then disabled, so the request
    /// is made only once.
    /// </summary>
    private void drdrwfQueryProgress_CancelButtonPressed()
    {
      this.cancelWMIWQLQeryOperation = true;
      this.drdrwfQueryProgress.CancelButtonDisabled = true;
    }
    /// <summary>
    /// Appends a row to the information list, then scrolls it into view: Success uses image 3 (the
    /// DRInfo icon) with green text, and Failed uses image 4 (the DRCriticalError icon) with red
    /// text. Errors while adding are ignored, so logging never interrupts the caller.
    /// </summary>
    private void WriteLogEntry(string logEntryString, bool isSuccess)
    {
      // The query and list builder threads write through the form's thread.
      if (InvokeRequired)
      {
        Invoke(new Action<string, bool>(WriteLogEntry), logEntryString, isSuccess);
        return;
      }
      try
      {
        string operation = string.Empty;
        ListViewItem logEntry = null;

        if (isSuccess)
        {
          operation = "Success";
          logEntry = this.drListViewExClassQueryInformation.Items.Add(operation, 3);              
          logEntry.SubItems.Add(logEntryString);
          logEntry.SubItems.Add(logEntryString).ForeColor = Color.Green;
        }
        else
        {
          operation = "Failed";
          logEntry = this.drListViewExClassQueryInformation.Items.Add(operation, 4);
          logEntry.SubItems.Add(logEntryString).ForeColor = Color.Red;
        }
        logEntry.EnsureVisible();
      }
      catch
      {
      }
    }

    private void drToolStripButtonClassExecuteQuery_Click(object sender, EventArgs e)
    {
      ExecuteWQLWMIQuery();
    }

    /// <summary>
    /// Enter runs the query through the button, taking the same path as a click, and the key is
    /// suppressed so the multiline box gets no new line.
    /// </summary>
    private void drTextBoxClassQueryString_KeyDown(object sender, KeyEventArgs e)
    {
      if(e.KeyCode == Keys.Return)
      {
        this.drButtonClassExecuteQuery.PerformClick();
        e.SuppressKeyPress = true;
      }
    }

    /// <summary>
    /// Picking a history entry replaces the query text; LoadWMIWQLHistoryDatabaseFile detaches this
    /// handler while it selects the first entry.
    /// </summary>
    private void drComboBoxClassQueryHistory_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.drTextBoxClassQueryString.Text = this.drComboBoxClassQueryHistory.Text;
    }

    /// <summary>
    /// The result list is saved with a header naming the query and the target machine.
    /// </summary>
    private void saveWMIWQLResuldrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      try
      {
        ListViewOperations.SaveListViewContent(this.drListViewExClassQueryResult, "Save WMI/WQL Result ...", "WMI/WQL Result for Query: \"" + this.drTextBoxClassQueryString.Text.Trim() + "\" on " + this.toolStripTextBoxTargetMachine.Text.Trim());
      }
      catch (Exception es)
      {
        DeviceRemoverOperations.ShowStandardErrorDialog(es, this.drMainForm);
      }
    }

    /// <summary>
    /// The working form is passed by reference to the text generator and closed before printing
    /// starts; on error, the catch closes it and shows the error dialog.
    /// </summary>
    private void printWQLResultdrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      DRDRWorkingForm bwfPrintCreator = null;
      try
      {
        string headerText = "Detailed WMI/WQL Result \"" + this.drTextBoxClassQueryString.Text.Trim() + "\" on " + this.toolStripTextBoxTargetMachine.Text.Trim();
        bwfPrintCreator = new DRDRWorkingForm(this.drMainForm);
        bwfPrintCreator.Show(this);

        string textToPrint = ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(this.drListViewExClassQueryResult, ref bwfPrintCreator,headerText);             

        bwfPrintCreator.Close(true);

        PrintingOperations.PrintStringWithPhysicalPrinter(headerText, textToPrint, headerText, false);
      }
      catch (Exception ex)
      {
        if (bwfPrintCreator != null)
          bwfPrintCreator.Close(true);

        DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
      }
    }

    private void drToolStripMenuItemClassFile_DropDownOpening(object sender, EventArgs e)
    {
      // Save and print are enabled only when the result list has rows; Convert.ToBoolean turns any
      // non-zero count into true.
      this.saveWMIWQLResuldrToolStripMenuItemClass.Enabled = Convert.ToBoolean(this.drListViewExClassQueryResult.Items.Count);
      this.printWQLResultdrToolStripMenuItemClass.Enabled = this.saveWMIWQLResuldrToolStripMenuItemClass.Enabled;
    }

    /// <summary>
    /// Copies the chosen namespace into the read-only text box that ExecuteWQLWMIQuery uses for the
    /// scope path, and logs it together with the target machine.
    /// </summary>
    private void drComboBoxClassSelectedNamespace_SelectedIndexChanged(object sender, EventArgs e)
    {
      string parsedTargetComputerString = string.Empty;

      try
      {
        parsedTargetComputerString = this.toolStripTextBoxTargetMachine.Text.Trim();

        this.drTextBoxClassNamespace.Text = this.drComboBoxClassSelectedNamespace.Text;

        this.WriteLogEntry("Management Path is set to \"" + this.drTextBoxClassNamespace.Text + "\" for Machine \"" + parsedTargetComputerString + "\" now...", true);
      }
      catch (Exception ex)
      {
        this.WriteLogEntry("Setting Management Path failed. Reason:\n\n" + ex.Message, false);
      }
    }

    /// <summary>
    /// Each call creates a new progress form and a thread that marshals
    /// AddClassesToBrowserListThread onto the main window's thread; the target box's Leave handler
    /// also calls this with null arguments. If the thread cannot start, the progress form is
    /// closed.
    /// </summary>
    private void drComboBoxClassAvailableWMINamespacesOnSystem_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.drTextBoxClassSelectedWMINamespace.Text = this.drComboBoxClassAvailableWMINamespacesOnSystem.Text;

      this.drdrwfClassListBuilder = new DRDRWorkingForm(this.drMainForm);

      try
      {
        Thread th = new Thread(new ThreadStart(this.AddClassesToBrowserListThread));
        th.Name = "threadWMIQueryResultListBuilderThread";
        th.Start();
      }
      catch
      {
        if(this.drdrwfClassListBuilder!=null)
          this.drdrwfClassListBuilder.Close(true);
      }
    }

    private void drButtonClassCopySelectedNamespace_Click(object sender, EventArgs e)
    {
      // Copies nothing when no namespace is chosen.
      if (!string.IsNullOrEmpty(this.drComboBoxClassAvailableWMINamespacesOnSystem.Text))
      {
        ControlOperations.SetClipboardText(this.drComboBoxClassAvailableWMINamespacesOnSystem.Text, TextDataFormat.Text);
      }
    }

    private void drButtonClassCopySelectedClassName_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.drListViewExClassAvailableWMIClasses.SelectedItems.Count != 0)
        {
          ControlOperations.SetClipboardText(this.drListViewExClassAvailableWMIClasses.SelectedItems[0].Text, TextDataFormat.Text);
        }
      }
      catch (Exception ex)
      {
        DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
      }
    }

    /// <summary>
    /// Loads the selected class from the browser's namespace on the UI thread and lists its
    /// property names, adding a placeholder row when there are none. The combo box and both lists
    /// are disabled during the load and restored in the finally. A failure, such as no class being
    /// selected, is logged as Failed.
    /// </summary>
    private void drButtonClassGetSelectedClassProperties_Click(object sender, EventArgs e)
    {
      ManagementClass manclass = null;

      try
      {
        this.drComboBoxClassAvailableWMINamespacesOnSystem.BeginUpdate();
        this.drListViewExClassAvailableWMIClasses.BeginUpdate();
        this.listViewAvailableClassProperties.BeginUpdate();

        this.listViewAvailableClassProperties.Items.Clear();

        this.drComboBoxClassAvailableWMINamespacesOnSystem.Enabled = false;
        this.drListViewExClassAvailableWMIClasses.Enabled = false;
        this.listViewAvailableClassProperties.Enabled = false;

        this.propertiesCount = 0;

        // No context, an unlimited timeout, and amended qualifiers.
        ObjectGetOptions options = new ObjectGetOptions(null, TimeSpan.MaxValue, true);
        manclass = new ManagementClass(this.drComboBoxClassAvailableWMINamespacesOnSystem.SelectedItem.ToString(), this.drListViewExClassAvailableWMIClasses.SelectedItems[0].Text, options);
        manclass.Options.UseAmendedQualifiers = true;

        foreach (PropertyData data in manclass.Properties)
        {
          this.listViewAvailableClassProperties.Items.Add(data.Name);
          ++this.propertiesCount;

          if (DeviceRemoverEnvironment.ApplicationIsShuttingDown)
            break;

          Application.DoEvents();
        }
        try
        {
          manclass.Dispose();
        }
        catch
        {
        }

        // The placeholder row can itself be selected and copied like a property name.
        if (this.listViewAvailableClassProperties.Items.Count == 0)
        {
          this.listViewAvailableClassProperties.Items.Add("No properties available");
        }
      }
      catch (Exception ex)
      {
        this.WriteLogEntry("Could not get Class Properties. Reason:\n\n" + ex.Message, false);
      }
      finally
      {
        this.drComboBoxClassAvailableWMINamespacesOnSystem.Enabled = true;
        this.drListViewExClassAvailableWMIClasses.Enabled = true;
        // The list's update ends before it is enabled: Mono repaints a control at once when it is enabled, and it
        // paints a list in an update with the layout of its old rows (Index was outside the bounds of the array).
        this.listViewAvailableClassProperties.EndUpdate();
        this.listViewAvailableClassProperties.Enabled = true;

        this.drComboBoxClassAvailableWMINamespacesOnSystem.EndUpdate();
        this.drListViewExClassAvailableWMIClasses.EndUpdate();
      }
    }

    /// <summary>
    /// A new class selection invalidates the listed properties, and the get button needs a selected
    /// class.
    /// </summary>
    private void drListViewExClassAvailableWMIClasses_SelectedIndexChanged(object sender, EventArgs e)
    {      
      this.listViewAvailableClassProperties.Items.Clear();
      this.drButtonClassGetSelectedClassProperties.Enabled = Convert.ToBoolean(this.drListViewExClassAvailableWMIClasses.SelectedItems.Count);
    }

    /// <summary>
    /// Joins the selected names with ", ", then cuts the last separator and appends a space; for
    /// example, Name and Size give "Name, Size ".
    /// </summary>
    private void drButtonClassCopySelectedProperties_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.listViewAvailableClassProperties.SelectedItems.Count != 0)
        {
          string stringToCopy = string.Empty;
          // Walks all items rather than SelectedItems, so the copied order follows the sorted
          // display order.
          foreach (ListViewItem item in this.listViewAvailableClassProperties.Items)
          {
            if (item.Selected)
            {
              stringToCopy += item.Text + ", ";
            }
            if (DeviceRemoverEnvironment.ApplicationIsShuttingDown)
              break;

            Application.DoEvents();
          }
          ControlOperations.SetClipboardText(stringToCopy.Substring(0, stringToCopy.Length - 2) + " ", TextDataFormat.Text);
        }
      }
      catch(Exception ex)
      {
        DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
      }
    }

    private void listViewAvailableClassProperties_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.drButtonClassCopySelectedProperties.Enabled = Convert.ToBoolean(this.listViewAvailableClassProperties.SelectedItems.Count);
    }

    private void drToolStripMenuItemClassExecuteQuery_Click(object sender, EventArgs e)
    {
      ExecuteWQLWMIQuery();
    }

    /// <summary>
    /// Affects only queries run afterwards; rows already listed are not refiltered.
    /// </summary>
    private void drToolStripMenuItemClassHideUnavailableValues_Click(object sender, EventArgs e)
    {
      this.drToolStripMenuItemClassHideUnavailableValues.Checked = !this.drToolStripMenuItemClassHideUnavailableValues.Checked;
    }

    /// <summary>
    /// Searches the class names already in the browser list, not WMI itself, for a case-insensitive
    /// substring; for example, "disk" matches "Win32_DiskDrive". An empty search string matches
    /// every class.
    /// </summary>
    private void drButtonClassFindClass_Click(object sender, EventArgs e)
    {
      try
      {
        this.listViewFoundClasses.BeginUpdate();
        this.listViewFoundClasses.Items.Clear();

        string upperCaseString = this.drTextBoxClassSearchString.Text.Trim().ToUpperInvariant();

        string originalString = this.drTextBoxClassSearchString.Text.Trim();

        foreach (ListViewItem item in this.drListViewExClassAvailableWMIClasses.Items)
        {
          if (item.Text.ToUpperInvariant().Contains(upperCaseString))
          {
            this.listViewFoundClasses.Items.Add(item.Text);
          }

          if (DeviceRemoverEnvironment.ApplicationIsShuttingDown)
            break;

          Application.DoEvents();
        }


        if (this.listViewFoundClasses.Items.Count == 0)
        {
          DRMessageBoxClass.Show("Sorry, could not find a Class with the Search Pattern:\n\n\"" + originalString + "\"\n\n in the Classes List.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        // Clearing the list removed any selection, so the copy button is turned off to match.
        this.drButtonClassCopyFound.Enabled = false;
      }
      catch (Exception ex)
      {
        DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
      }
      finally
      {
        this.listViewFoundClasses.EndUpdate();
      }
    }

    private void drButtonClassCopyFound_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.listViewFoundClasses.SelectedItems.Count != 0)
        {
          ControlOperations.SetClipboardText(this.listViewFoundClasses.SelectedItems[0].Text, TextDataFormat.Text);
        }
      }
      catch(Exception ex)
      {
        DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
      }
    }

    private void listViewFoundClasses_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.drButtonClassCopyFound.Enabled = Convert.ToBoolean(this.listViewFoundClasses.SelectedItems.Count);
    }

    /// <summary>
    /// Enter starts the search and is marked as handled.
    /// </summary>
    private void drTextBoxClassSearchString_KeyPress(object sender, KeyPressEventArgs e)
    {
      if(e.KeyChar == '\r')
      {
        this.drButtonClassFindClass.PerformClick();
        e.Handled = true;
      }
    }

    /// <summary>
    /// Mirrors the selected row's name, type and value into the status bar. A row with fewer than
    /// three cells makes SubItems throw, and the catch resets all three labels to "-".
    /// </summary>
    private void drListViewExClassQueryResult_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (this.drListViewExClassQueryResult.SelectedItems.Count != 0)
        {
          ListViewItem infoItem = this.drListViewExClassQueryResult.SelectedItems[0];

          this.selectedNameInfodrToolStripStatusLabelClass.Text = infoItem.SubItems[0].Text;
          this.selectedCIMTypeInfodrToolStripStatusLabelClass.Text = infoItem.SubItems[1].Text;
          this.selectedValueInfodrToolStripStatusLabelClass.Text = infoItem.SubItems[2].Text;
        }
        else
        {
          this.selectedCIMTypeInfodrToolStripStatusLabelClass.Text = "-";
          this.selectedNameInfodrToolStripStatusLabelClass.Text = "-";
          this.selectedValueInfodrToolStripStatusLabelClass.Text = "-";
        }
      }
      catch  
      {
        this.selectedCIMTypeInfodrToolStripStatusLabelClass.Text = "-";
        this.selectedNameInfodrToolStripStatusLabelClass.Text = "-";
        this.selectedValueInfodrToolStripStatusLabelClass.Text = "-";
      }
    }

    /// <summary>
    /// Updates the clock every 500 ms. While the progress bar is shown, its value rises by one per
    /// tick and returns to 0 on reaching the Maximum of 10, so one cycle takes ten ticks, or five
    /// seconds.
    /// </summary>
    private void timer500Timer_Tick(object sender, EventArgs e)
    {
      try
      {
        this.currentTimedrToolStripStatusLabelClass.Text = DateTime.Now.ToString();
        if(this.toolStripProgressBarProgress.Visible)
        {
          this.toolStripProgressBarProgress.Value += 1;
          if(this.toolStripProgressBarProgress.Value == this.toolStripProgressBarProgress.Maximum)
          {
            this.toolStripProgressBarProgress.Value = 0;
          }
        }
      }
      catch
      {
      }      
    }

    /// <summary>
    /// Selects the found class in the browser list and scrolls it into view. FindItemWithText
    /// matches a text prefix and ignores case; the browser list is sorted ascending, so the exact
    /// name comes before longer names that begin with it. Selecting the item fires the browser's
    /// selection handler, which clears the properties and enables the get button.
    /// </summary>
    private void drButtonClassSyncSelectedWithClassesView_Click(object sender, EventArgs e)
    {
      try
      {
        string selectedItemText = "Nothing selected";

        if (this.listViewFoundClasses.Items.Count == 0)
          return;

        if (this.drListViewExClassAvailableWMIClasses.Items.Count == 0)
          return;

        if (this.listViewFoundClasses.SelectedItems.Count == 0)
          return;

        selectedItemText = this.listViewFoundClasses.SelectedItems[0].Text;

        ListViewItem foundItem = null;

        foundItem = this.drListViewExClassAvailableWMIClasses.FindItemWithText(selectedItemText);

        if (foundItem != null)
        {
          foundItem.Selected = true;
          foundItem.EnsureVisible();
        }
        else
        {
          DRMessageBoxClass.Show("Could not find the selected WMI Class in the Namespace Classes List. Selected Class Name: " + selectedItemText);
        }
      }
      catch(Exception ex)
      {
        DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
      }
    }

    /// <summary>
    /// Double-click syncs only when exactly one found class is selected.
    /// </summary>
    private void listViewFoundClasses_DoubleClick(object sender, EventArgs e)
    {
      try
      {
        if (this.listViewFoundClasses.Items.Count == 0)
          return;

        if (this.listViewFoundClasses.SelectedItems.Count != 1)
          return;

        drButtonClassSyncSelectedWithClassesView.PerformClick();
      }
      catch (Exception ex)
      {
        DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
      }
    }

    private void drTopmostToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ControlOperations.ToggleFormTopmost(this, drTopmostToolStripMenuItem);
    }

    private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
    {
      ControlOperations.PinFormToParent(this, this.drMainForm,this.drToolStripMenuItemClassPinFormToParent);
    }

    /// <summary>
    /// Same rebuild path as the first load: the controls are disabled first and re-enabled by
    /// BuildAvailableWMINamespacesListThread when the walk ends.
    /// </summary>
    private void drButtonClassRebuildNamespacesList_Click(object sender, EventArgs e)
    {
      try
      {
        this.EnableMajorUIControls(false, wMIClassesBuildingMessageString);
        this.threadNamespacesListBuilderThread = new Thread(new System.Threading.ThreadStart(this.BuildAvailableWMINamespacesListThread));
        this.threadNamespacesListBuilderThread.Name = "threadNamespacesListBuilderThread";
        this.threadNamespacesListBuilderThread.Start();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Marks Enter handled in KeyPress as well, so the character is not inserted into the query
    /// box.
    /// </summary>
    private void drTextBoxClassQueryString_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == '\r')
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Rebuilds the class list on leaving the target box; the handler reads only the selected
    /// namespace, not the machine name.
    /// </summary>
    private void toolStripTextBoxTargetMachine_Leave(object sender, EventArgs e)
    {
      this.drComboBoxClassAvailableWMINamespacesOnSystem_SelectedIndexChanged(null, null);
    }

    /// <summary>
    /// Sets the target only on OK; assigning Text does not raise the Leave handler.
    /// </summary>
    private void toolStripButtonBrowseForComputer_Click(object sender, EventArgs e)
    {
      DRBrowseForComputersForm bwcSelectComputer = new DRBrowseForComputersForm();
      if (bwcSelectComputer.ShowDialog(this) == DialogResult.OK)
      {
        this.toolStripTextBoxTargetMachine.Text = bwcSelectComputer.SelectedComputer;
      }
    }

    private void drListViewExClassList_DoubleClick(object sender, EventArgs e)
    {
      ListViewOperations.ListViewItemDblClickMessageBox(sender, this);
    }

    /// <summary>
    /// Asks for privileged affirmation and then for a Yes. It clears only the in-memory history
    /// (the combo box and the global autocomplete list) and leaves the database file as it is.
    /// </summary>
    private void drToolStripMenuItemClassDeleteHistory_Click(object sender, EventArgs e)
    {
      try
      {
        if (SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.DeviceRemoverApplicationFilesModification | PrivilegedCommandType.DeviceRemoverEnvironmentModification, new string[] { "WMIWQLQueriesDatabaseFileModification" }) == DialogResult.Cancel)
          return;

        if (DeviceRemover.Classes.DRMessageBoxClass.Show("Do you really want to delete the WMI/WQL query history? This only deletes the temporary data stored in the applications history. The original queries history database file wont be touched and must be deleted manually? When the application is closed, it will save the new altered queries history to the existing queries history databae file by overwriting the old one. The original queries history database file is located in:\n\n" + DeviceRemoverConfiguration.ApplicationWMIQueriesDatabaseFile + "\n\nAre you sure in deleting the temporary history?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          this.drComboBoxClassQueryHistory.Items.Clear();
          DeviceRemoverEnvironment.WMIWQLQueryAutoCompleteEntriesList.Clear();
          DRMessageBoxClass.Show("The WMI/WQL queries history has been purged successfully!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
      catch (Exception ex)
      {
        DRMessageBoxClass.Show("Could not purge WMI/WQL queries history. Reason:\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// After the privileged affirmation and a Yes, opens the history database file with its
    /// associated application.
    /// </summary>
    private void drToolStripMenuItemClassEditHistoryDatabaseFile_Click(object sender, EventArgs e)
    {
      if (SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.DeviceRemoverApplicationFilesModification, new string[] { "WMIWQLQueriesDatabaseFileModification" }) == DialogResult.Cancel)
        return;

      if (DeviceRemover.Classes.DRMessageBoxClass.Show("Do you really want to edit the WMI/WQL queries database file located in:\n\n" + DeviceRemoverConfiguration.ApplicationWMIQueriesDatabaseFile, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
      {
        ShellProcessOperations.OpenFileWithAppplication_NonElevatedIfPossible(DeviceRemoverConfiguration.ApplicationWMIQueriesDatabaseFile, this);
      }
    }

    /// <summary>
    /// An empty history is reported through the catch's message box. Otherwise the global list is
    /// saved to the chosen file, and a failed save rethrows the returned error into the same catch.
    /// </summary>
    private void drToolStripMenuItemClassExportHistory_Click(object sender, EventArgs e)
    {
      try
      {   
        Exception error = null;        
        if (DeviceRemoverEnvironment.WMIWQLQueryAutoCompleteEntriesList.Count == 0)
        {
          throw new Exception("No WMI/WQL qeries available in history");
        }
        using (SaveFileDialog saveDialog = new SaveFileDialog())
        {
          saveDialog.Title = DeviceRemoverInformation.AssemblyNameAndVersion + " - Export WMI/WQL queries history ...";
          saveDialog.FilterIndex = 0;
          saveDialog.Filter = "WMI Queries Database (*.wqd)|*.wqd";          
          saveDialog.AddExtension = true;
          saveDialog.DefaultExt = "wqd";
          saveDialog.InitialDirectory = DeviceRemoverConfiguration.ApplicationDatabasesFolder;          

          if (saveDialog.ShowDialog(this) == DialogResult.OK)
          {
            if (!DeviceRemoverOperations.WMIQueriesDatabase.SaveWMIQueriesDatabaseEntries(saveDialog.FileName, DeviceRemoverEnvironment.WMIWQLQueryAutoCompleteEntriesList, ref error))
            {
              throw error;
            }
            DRMessageBoxClass.Show("The WMI/WQL history has been successfully exported to:\n\n" + saveDialog.FileName, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
      catch (Exception ex)
      {
        DRMessageBoxClass.Show("Could not export WMI/WQL queries history. Reason:\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// After privileged affirmation and a Yes, the import replaces the current history with the
    /// file's entries. The parameterless save runs only when the application's own database file
    /// does not exist yet.
    /// </summary>
    private void drToolStripMenuItemClassImportHistory_Click(object sender, EventArgs e)
    {
      if (SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.DeviceRemoverApplicationFilesModification, new string[] { "WMIWQLQueriesDatabaseFileModification", "WMIWQLQueriesDatabaseFileImport" }) == DialogResult.Cancel)
        return;

      // Disposed in the finally whether or not a file was chosen.
      OpenFileDialog openDialog = new OpenFileDialog();
      try
      {        
        openDialog.DefaultExt = "wqd";
        openDialog.Filter = "WMI Queries Database (*.wqd)|*.wqd|All files|*";
        openDialog.FilterIndex = 0;
        openDialog.InitialDirectory = DeviceRemoverConfiguration.ApplicationDatabasesFolder;
        openDialog.SupportMultiDottedExtensions = true;
        openDialog.Title = DeviceRemoverInformation.AssemblyNameAndVersion + " - Import WMI/WQL queries history database ...";

        if (openDialog.ShowDialog(this) == DialogResult.OK)
        {
          if (DRMessageBoxClass.Show("Do you really want to import the WMI/WQL history database file named:\n\n" + openDialog.FileName, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
          {
            try
            {
              Exception errorString = null;
              if (!LoadWMIWQLHistoryDatabaseFile(openDialog.FileName,ref errorString))
              {
                throw errorString;
              }

              if (!FileSystemOperations.FileSystemObjectExists(DeviceRemoverConfiguration.ApplicationWMIQueriesDatabaseFile))
              {
                DeviceRemoverOperations.WMIQueriesDatabase.SaveWMIQueriesDatabaseEntries();
              }

              DRMessageBoxClass.Show("The WMI/WQL queries history database file named:\n\n" + openDialog.FileName + "has been imported successfully!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
              DRMessageBoxClass.Show("Could not import WMI/WQL queries history. Reason:\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
        }
      }
      finally
      {
        if(openDialog!=null)
          openDialog.Dispose();
      }
    }

    /// <summary>
    /// Returns false, with error set and the current history untouched, when the file cannot be
    /// read. On success, the combo box and the global list are cleared and refilled through
    /// AddQueryToDatabaseAndHistory, which drops duplicates; an empty file leaves both empty and
    /// still returns true.
    /// </summary>
    private bool LoadWMIWQLHistoryDatabaseFile(string fileName, ref Exception error)
    {
      List<string> entries;

      if (!DeviceRemoverOperations.WMIQueriesDatabase.LoadAndGetWMIQueriesDatabaseEntries(fileName, out entries, ref error))
      {
        return false;
      }
      this.drComboBoxClassQueryHistory.Items.Clear();
      DeviceRemoverEnvironment.WMIWQLQueryAutoCompleteEntriesList.Clear();

      if(entries.Count > 0)
      {                            
        foreach (string entry in entries)
        {
          AddQueryToDatabaseAndHistory(entry);        
          Application.DoEvents();
        }
        try
        {
          // Detached so that selecting the first entry does not overwrite the query text box; it
          // is reattached in the finally even if the selection throws.
          this.drComboBoxClassQueryHistory.SelectedIndexChanged -= new EventHandler(drComboBoxClassQueryHistory_SelectedIndexChanged);
          this.drComboBoxClassQueryHistory.SelectedIndex = 0;      
        }
        finally
        {
          this.drComboBoxClassQueryHistory.SelectedIndexChanged += new EventHandler(drComboBoxClassQueryHistory_SelectedIndexChanged);
        }
      }      
      return true;    
    }

    private void drToolStripMenuItemClassBackupQueriesDatabaseFile_Click(object sender, EventArgs e)
    {
      FileSystemOperations.BackupFileToFolder(this, DeviceRemoverConfiguration.ApplicationWMIQueriesDatabaseFile,"backed-up");
    }

    /// <summary>
    /// Rereads the application's history file and replaces the in-memory history; a read error is
    /// shown in a warning box.
    /// </summary>
    private void drToolStripMenuItemClassReloadHistoryDatabaseFile_Click(object sender, EventArgs e)
    {
      try
      {        
        Exception error = null;
        if (!LoadWMIWQLHistoryDatabaseFile(DeviceRemoverConfiguration.ApplicationWMIQueriesDatabaseFile, ref error))
        {
          throw error;
        }
      }
      catch (Exception ex)
      {
        DRMessageBoxClass.Show("Could not reload WMI/WQL queries history database file. Reason:\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }
  }
}
