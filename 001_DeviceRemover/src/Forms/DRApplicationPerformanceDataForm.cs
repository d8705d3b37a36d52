/*
 * Builds a diagnostics window over the running process, with a command console, a system monitor
 * control, live performance statistics, editable global settings, process properties, a list of
 * loaded modules and buttons for driver and crash tests. Startup data is filled in once from the
 * constructor that takes the main form; after that, showing the window refreshes the module list
 * and process grid and starts the 500 ms refresh timer, and hiding it stops the timer. Single key
 * presses on the Application Commands tab run commands that write through AppendText into the
 * read-only console box and echo to the program console. A user close only hides the window, while
 * owner, shutdown, exit or Task Manager closes release the hosted controls.
 */
namespace DeviceRemover.Forms
{
    using DeviceRemover.Classes;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The form lives for the whole session: closing it by hand hides it, so the main form can show
    /// it again with its console text and module list kept.
    /// </summary>
    internal sealed class DRApplicationPerformanceDataForm : DRBaseForm
    {
        /// <summary>
        /// Builds only the designer layout. drMainForm stays unset, and no startup data, context
        /// menu items or performance controls are added.
        /// </summary>
        internal DRApplicationPerformanceDataForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// drMainForm is assigned first because the startup steps click the pin item, which pins
        /// this form to the main form. InitializeComponent must run before InitializeStartupData,
        /// since that method works on the controls it creates.
        /// </summary>
        internal DRApplicationPerformanceDataForm(DRMainForm drmainForm)
        {
            this.drMainForm = drmainForm;
            this.InitializeComponent();
            this.InitializeStartupData();
        }

        /// <summary>
        /// Runs every startup step inside one catch-all. If any step throws, the steps after it are
        /// skipped without a message. For example, a failing pin click leaves the module menu items
        /// unadded and both performance tabs empty.
        /// </summary>
        private void InitializeStartupData()
        {
            try
            {
                this.RefreshDataObjectPropertyGrids();
                this.Text = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Application Performance Statistics ...";
                // Passing false appends the help straight to the console box, with no leading line
                // break and no echo to the program console.
                this.PrintCommandsHelp(false);
                // PerformClick runs each item's Click handler, so the form starts pinned to the
                // main form and with its topmost state toggled once from the designer value.
                drToolStripMenuItemClassPinFormToParent.PerformClick();
                topmostToolStripMenuItem.PerformClick();
                using (Process thisProcessinformation = Process.GetCurrentProcess())
                {
                    drPropertyGridClassProcessEnvironment.SelectedObject = thisProcessinformation;
                }

                // This must be set before AddAppPerfControlToAppPerfTab below, which assigns the
                // font to the statistics list view.
                this.fontAppPerfListView = DeviceRemover.Globals.DRStaticData.GraphicsObjects.FontGenericBoldFont;

                // Unload Process Module menu
                drListViewExClassLoadedModules.AddToolStripSeparatorIntoStandardMenu();
                // The separator and item are added to the list view's own context menu, so each
                // appears under the list's standard entries. The Click handler is hooked up right
                // after the item is created.
                this.UnloadProcessModuleMenuItem = drListViewExClassLoadedModules.AddToolStripMenuItemToStandardMenu(
                                                                 "UnloadProcessModuleMenuItem",
                                                                 "Unload Process Module",
                                                                 DeviceRemover.Properties.Resources.DRExit);
                this.UnloadProcessModuleMenuItem.Click += this.UnloadProcessModuleMenuItem_Click;

                // Process Module File Property menu
                drListViewExClassLoadedModules.AddToolStripSeparatorIntoStandardMenu();
                this.ProcessModuleFilePropertyMenuItem = drListViewExClassLoadedModules.AddToolStripMenuItemToStandardMenu(
                                                                    "ProcessModuleFilePropertyMenuItem",
                                                                    "Process Module File",
                                                                    DeviceRemover.Properties.Resources.DRProperty);
                this.ProcessModuleFilePropertyMenuItem.Click += this.ProcessModuleFilePropertyMenuItem_Click;

                // Relabels the two module items with the selected module's name each time the menu
                // opens.
                drListViewExClassLoadedModules.StandardContextMenuStrip.Opening += this.StandardContextMenuStrip_Opening;
                this.AddSysmonAxControlToSysPerfTab();
                this.AddAppPerfControlToAppPerfTab();
            }
            catch { }
        }

        /// <summary>
        /// Column 1 of a module row holds the module's file path, set by BuildLoadedModulesList.
        /// With nothing selected, the click does nothing.
        /// </summary>
        private void ProcessModuleFilePropertyMenuItem_Click(object sender, EventArgs e)
        {
            if (drListViewExClassLoadedModules.SelectedItems.Count != 0)
            {
                DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this.drMainForm, drListViewExClassLoadedModules.SelectedItems[0].SubItems[1].Text);
            }
        }

        /// <summary>
        /// Asks for privileged-command affirmation and then for a Yes/No confirmation whose default
        /// button is No. It then looks up the module's handle by name and frees it through
        /// FreeLibraryFromProcessMemory. Any failure ends in one error box that names the module,
        /// and that includes having no selection or a row whose Tag is not a ProcessModule. The
        /// module list is rebuilt only after a successful unload; answering No returns before the
        /// rebuild.
        /// </summary>
        private void UnloadProcessModuleMenuItem_Click(object sender, EventArgs e)
        {
            if (DeviceRemover.Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification | DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverDebugging) == DialogResult.Cancel)
            {
                return;
            }

            ProcessModule ModuleManaged = null;
            string strModuleToUnload = string.Empty;
            try
            {
                // The module comes from the selected row's Tag, which BuildLoadedModulesList sets
                // to the ProcessModule of that row.
                using (ProcessModule ModuleToUnloadPointer = ModuleManaged = this.drListViewExClassLoadedModules.SelectedItems[0].Tag as ProcessModule)
                {
                    strModuleToUnload = ModuleManaged.ModuleName;
                    if (DRMessageBoxClass.Show("[WARNING!!!]\n\nTrying to unload a loaded Process Module from the Applications Memory could crash your Application instantly! Do you really want to unload:\n\n" + strModuleToUnload + "\n\nfrom your Process Memory?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }

                    // Lookup goes by module name rather than by the module's base address. A zero
                    // handle turns into a Win32Exception built from the current last error.
                    IntPtr ModuleAddress = DeviceRemover.Globals.DRWin32API.Kernel32API.GetModuleHandle(strModuleToUnload);
                    if (ModuleAddress.Equals(IntPtr.Zero))
                    {
                        throw new Win32Exception();
                    }

                    Exception myEx = null;
                    // FreeLibraryFromProcessMemory reports failure through its bool result and
                    // hands back the cause in myEx, which is rethrown so the catch below shows it.
                    bool bRetVal = DeviceRemover.Globals.DRStaticMethods.ProcessOperations.FreeLibraryFromProcessMemory(ModuleAddress, ref myEx);
                    if (!bRetVal)
                    {
                        throw myEx;
                    }

                    // A new Win32Exception with no code takes the thread's last Win32 error, so
                    // the box shows the system text for whatever error the unload left behind.
                    DRMessageBoxClass.Show("The unload on:\n\n" + strModuleToUnload + "\n\nresulted in:\n\n" + new Win32Exception().Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                this.BuildLoadedModulesList();
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Could not unload Module \"" + strModuleToUnload + "\". Reason:\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        /// <summary>
        /// Runs only when a row is selected, so with no selection the items keep their last labels.
        /// The selected row's Tag is also copied onto the unload item.
        /// </summary>
        private void StandardContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (this.drListViewExClassLoadedModules.SelectedItems.Count != 0)
            {
                string text = this.drListViewExClassLoadedModules.SelectedItems[0].Text;
                this.UnloadProcessModuleMenuItem.Text = "Try to unload Module: " + text;
                this.ProcessModuleFilePropertyMenuItem.Text = "Module File Properties: " + text;
                this.UnloadProcessModuleMenuItem.Tag = this.drListViewExClassLoadedModules.SelectedItems[0].Tag;
            }
        }

        /// <summary>
        /// Creates the statistics control for this program's own process id and fills the
        /// Application Performance Data tab with it. The timer tick later drives its
        /// RunManualQuery. On failure the exception text goes to the program console and the tab
        /// stays empty.
        /// </summary>
        private void AddAppPerfControlToAppPerfTab()
        {
            try
            {
                this.myAppPerfStats = new DRApplicationPerformanceStatisticsClass();
                this.myAppPerfStats.TargetProcessId = DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.ProcessId;
                this.myAppPerfStats.ListViewObject.Font = this.fontAppPerfListView;
                this.myAppPerfStats.ListViewObject.BackColor = SystemColors.Window;
                this.myAppPerfStats.ListViewObject.ForeColor = SystemColors.WindowText;
                this.myAppPerfStats.Dock = DockStyle.Fill;
                this.tabPageAppPerformanceData.Controls.Add(this.myAppPerfStats);
            }
            catch (Exception ex)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Could not initialize System Monitor ActiveX Control.\nReason: " + ex.ToString());
            }
        }

        /// <summary>
        /// Hosts the control registered under the system monitor GUID in the System Performance
        /// Data tab. Any failure is only written to the program console.
        /// </summary>
        private void AddSysmonAxControlToSysPerfTab()
        {
            try
            {
                this.sysPerfAxControl = new DRAxHostingControlClass(DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemMonitorGuid.ToString());
                this.sysPerfAxControl.Dock = DockStyle.Fill;
                // The control's window is made here, so that a host without the ActiveX control (Mono has no
                // ActiveX) ends in the catch below instead of failing when the tab is shown.
                this.sysPerfAxControl.CreateControl();
                this.tabPageSystemPerformance.Controls.Add(this.sysPerfAxControl);
            }
            catch (Exception ex)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Could not initialize System Monitor ActiveX Control.\nReason: " + ex.ToString());
            }
        }

        private DRRichTextBoxExClass drRichTextBoxExClassAppPerfOptAndData;
        private DRTabControlClass drTabControlClassPerformanceData;
        private DRTabPageClass tabPageSystemPerformance;
        private DRTabPageClass tabPageApplicationCommands;
        /// <summary>
        /// Ticks every 500 ms. It is enabled only while the form is visible, and Space on the
        /// commands tab toggles it.
        /// </summary>
        private System.Windows.Forms.Timer timerPerformanceDataTimer;
        private ImageList imageListAppPerfImages;
        private DRTabPageClass tabPageAppPerformanceData;
        /// <summary>
        /// Set from a global bold font during startup and disposed by DisposeInternal.
        /// </summary>
        private Font fontAppPerfListView;
        /// <summary>
        /// Set by the A command and checked between heaps in CompactMemoryAndHeap. That method
        /// clears it when it stops early, when it finishes and when it fails, so a request never
        /// carries over to the next run.
        /// </summary>
        private bool AbortCurrentOperation;
        private DeviceRemover.Classes.DRAxHostingControlClass sysPerfAxControl;
        private DeviceRemover.Classes.DRApplicationPerformanceStatisticsClass myAppPerfStats;
        /// <summary>
        /// The owning main form. It is read for its TopMost state and its menu item when visibility
        /// changes, and it is used for pinning, file property dialogs and the message log.
        /// </summary>
        private DRMainForm drMainForm;
        private DRTabPageClass tabPageApplicationGlobalSettings;
        private DRPropertyGridClass drPropertyGridClassApplicationGlobalSettings;
        private DRTabPageClass tabPageProcessEnvironment;
        private DRPropertyGridClass drPropertyGridClassProcessEnvironment;
        private DRTabPageClass tabPageLoadedModules;
        private DRListViewExClass drListViewExClassLoadedModules;
        private DRButtonClass drButtonClassRefreshList;
        private ColumnHeader columnHeaderModuleName;
        private ColumnHeader columnHeaderModuleFileName;
        private ColumnHeader columnHeaderModuleEntryPoint;
        private ColumnHeader columnHeaderModuleBaseAddress;
        private ColumnHeader columnHeaderModuleMemorySize;
        private ColumnHeader columnHeaderIsFileProtected;
        /// <summary>
        /// Created at startup through the list view's menu helper rather than by the designer, so
        /// they are null if startup stops before reaching them.
        /// </summary>
        private ToolStripItem UnloadProcessModuleMenuItem;
        private ToolStripItem ProcessModuleFilePropertyMenuItem;
        private DRGroupBoxClass drGroupBoxClassLoadedProcessModules;
        private DRSplitContainerClass drSplitContainerClassModulesAndProperty;
        private DRGroupBoxClass drGroupBoxClassLoadedModules;
        private DRGroupBoxClass drGroupBoxClassmoduleProperties;
        private DRPropertyGridClass drPropertyGridClassModuleProperty;
        private DRTabPageClass tabPageMiscellaneous;
        private DRButtonClass drButtonClassCheckDRToKernelDriverCommunication;
        private DRButtonClass drButtonClassGETCPUVendorStringFromKernelMode;
        private DRSplitContainerClass drSplitContainerClassModuleDetailsAndVersionInfo;
        private DRGroupBoxClass drGroupBoxClassModuleDetails;
        private DRGroupBoxClass drGroupBoxClassModuleVersion;
        private DRPropertyGridClass drPropertyGridClassModuleVersion;
        private DRButtonClass drButtonClassDebugBreakApplication;
        private DRButtonClass drButtonClassKeBugCheckApplication;
        private ColumnHeader columnHeaderModuleDescription;
        private DRButtonClass drButtonClassClearNTDBGConsole;
        private DRButtonClass drButtonClassForceInternalDRGC;
        private IContainer components;
        private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassMainMenu;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DRToolStripMenuItemClass drToolStripMenuItemClassClose;
        private DRToolStripMenuItemClass drToolStripMenuItemClassView;
        private DRToolStripMenuItemClass topmostToolStripMenuItem;
        private DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;

        /// <summary>
        /// Copies the diagnostics flag into the settings object before showing that object, so the
        /// grid opens with the current value. The PropertyValueChanged handler copies edits back
        /// the other way. F5 on the commands tab reruns this.
        /// </summary>
        private void RefreshDataObjectPropertyGrids()
        {
            try
            {
                DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.OutputDebugDataToSystemDebugBuffer = DeviceRemover.Globals.DRStaticData.DeviceRemoverDiagnostics.OutputDebugDataToSystemDebugBuffer;
                drPropertyGridClassApplicationGlobalSettings.SelectedObject = DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings;
            }
            catch { }
        }

        /// <summary>
        /// Lets the caller print the command help before the form appears. withDebugOutput picks
        /// AppendText, which starts a new line and echoes to the console, over the plain append.
        /// </summary>
        internal void Show(bool printCommandsHelp, bool withDebugOutput)
        {
            if (printCommandsHelp)
            {
                this.PrintCommandsHelp(withDebugOutput);
            }
            base.Show();
        }

        /// <summary>
        /// Only a user-started close, such as the Close menu item, the Q key or the window's close
        /// button, is cancelled and turned into Hide. Owner closing, shutdown, an application exit
        /// call and Task Manager let the close go ahead and dispose the hosted controls first. Hide
        /// raises VisibleChanged, which stops the timer.
        /// </summary>
        private void DRApplicationPerformanceDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason != CloseReason.FormOwnerClosing) &&
                (e.CloseReason != CloseReason.WindowsShutDown) &&
                (e.CloseReason != CloseReason.ApplicationExitCall) &&
                (e.CloseReason != CloseReason.TaskManagerClosing))
            {
                // Prevent the form from being closed, so that
                // it can be re-displayed by the user.
                e.Cancel = true;
                this.Hide();
            }
            else
            {
                this.DisposeInternal();
            }
        }

        /// <summary>
        /// The null checks cover a startup that failed before these fields were assigned.
        /// </summary>
        private void DisposeInternal()
        {
            if (this.sysPerfAxControl != null)
            {
                this.sysPerfAxControl.Dispose();
            }

            if (this.myAppPerfStats != null)
            {
                this.myAppPerfStats.Dispose();
            }

            if(this.fontAppPerfListView != null)
            {
                this.fontAppPerfListView.Dispose();
            }
        }

        /// <summary>
        /// Runs on both show and hide. It keeps the main form's menu check mark and this form's
        /// TopMost in step with the main form, and it runs the refresh timer only while the form is
        /// visible. On show it also refreshes the process grid and the module list, and any failure
        /// there is ignored.
        /// </summary>
        private void DRApplicationPerformanceDataForm_VisibleChanged(object sender, EventArgs e)
        {
            this.drMainForm.showApplicationPerformanceDataToolStripMenuItem.Checked = this.Visible;
            this.TopMost = drMainForm.TopMost;
            this.timerPerformanceDataTimer.Enabled = this.Visible;

            if (this.Visible)
            {
                try
                {
                    this.drPropertyGridClassProcessEnvironment.SelectedObject = Process.GetCurrentProcess();
                    this.BuildLoadedModulesList();
                }
                catch { }
            }
        }

        /// <summary>
        /// The help lists h, q, c, m, g, d, r, p and u. The KeyDown handler also handles Space, A,
        /// F5, Ctrl+Return and Ctrl+S, which the help does not mention.
        /// </summary>
        private void PrintCommandsHelp(bool WithDebugOutput)
        {
            StringBuilder helpcommands = new StringBuilder();
            helpcommands.Append(DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion);
            helpcommands.Append(" Process Helpers\n");
            helpcommands.Append("\nShow Help (this): h\n");
            helpcommands.Append("Close the Command Dialog: q\n");
            helpcommands.Append("Clear Screen: c\n");
            helpcommands.Append("Compact Heap Memory and Empty Working Set: m\n");
            helpcommands.Append("Force Garbage Collection on Application: g\n");
            helpcommands.Append("Generate Process Mini-Dump to File: d\n");
            helpcommands.Append("Generate Process Memory Dump to File: r\n");
            helpcommands.Append("Print Process and Process Memory Information: p\n");
            helpcommands.Append("Print User Context Information: u");
            if (WithDebugOutput)
            {
                this.AppendText(helpcommands.ToString());
            }
            else
            {
                this.drRichTextBoxExClassAppPerfOptAndData.AppendText(helpcommands.ToString());
            }
        }

        /// <summary>
        /// Writes a heading, then the property dump that GetObjectProperties makes of the current
        /// Windows identity, with IdentityReferenceCollection passed in its type list. Any
        /// exception is written to the console box in place of the data.
        /// </summary>
        private void PrintUserInformation()
        {
            try
            {
                System.Collections.Generic.List<Type> dontSplitThese = new System.Collections.Generic.List<Type>();
                dontSplitThese.Add(typeof(IdentityReferenceCollection));

                this.AppendText("\nCurrent User Information...\n");
                using (WindowsIdentity thisIdentity = WindowsIdentity.GetCurrent())
                {
                    this.AppendText(DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectProperties(thisIdentity, false, dontSplitThese));
                }
            }
            catch (Exception ex)
            {
                this.AppendText(ex.ToString());
            }
        }

        /// <summary>
        /// Unlike AppendText, this adds no leading line break, so the text continues the current
        /// line.
        /// </summary>
        private void AppendTextNoWrap(string TextToWrite)
        {
            try
            {
                this.drRichTextBoxExClassAppPerfOptAndData.AppendText(TextToWrite);
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(TextToWrite);
            }
            catch { }
        }

        /// <summary>
        /// Each call starts the text on a new line in the console box and echoes it, without that
        /// leading break, to the program console. Failures of either step are swallowed.
        /// </summary>
        private void AppendText(string TextToWrite)
        {
            try
            {
                this.drRichTextBoxExClassAppPerfOptAndData.AppendText("\r\n" + TextToWrite);
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(TextToWrite);
            }
            catch { }
        }

        /// <summary>
        /// Writes three sections in order: process properties, start-info properties and then one
        /// "[name]" line followed by the value for each environment variable. Each section's call
        /// to GetObjectProperties gets its own type list. Any exception is written to the console
        /// box in place of the rest.
        /// </summary>
        private void PrintProcessInformation()
        {

            try
            {
                using (Process thisProcessinformation = Process.GetCurrentProcess())
                {
                    ProcessStartInfo currentProcessStartInfo = thisProcessinformation.StartInfo;

                    System.Collections.Generic.List<Type> typesToDontSplitandGetProperties = new System.Collections.Generic.List<Type>();
                    typesToDontSplitandGetProperties.Add(typeof(ProcessModuleCollection));
                    typesToDontSplitandGetProperties.Add(typeof(ProcessThreadCollection));
                    typesToDontSplitandGetProperties.Add(typeof(ProcessStartInfo));

                    System.Collections.Generic.List<Type> typesToDontSplitThese = new System.Collections.Generic.List<Type>();
                    typesToDontSplitThese.Add(typeof(System.Collections.Specialized.StringDictionary));
                    typesToDontSplitThese.Add(typeof(string[]));


                    this.AppendText("\nProcess Internals and Memory Information:\n");
                    this.AppendText(DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectProperties(thisProcessinformation, false, typesToDontSplitandGetProperties));

                    this.AppendText("\nProcess Startup Information:\n");
                    this.AppendText(DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectProperties(thisProcessinformation.StartInfo, false, typesToDontSplitThese));

                    this.AppendText("\nProcess Environment Information...\n"); 
                    foreach (System.Collections.DictionaryEntry vars in currentProcessStartInfo.EnvironmentVariables)
                    {
                        this.AppendText("[" + vars.Key + "]\n" + vars.Value + "\r\n");
                        // Pumps pending window messages after each variable, so the box repaints
                        // while a long environment list is written.
                        System.Windows.Forms.Application.DoEvents();
                    }

                }
            }
            catch (Exception ex)
            {
                this.AppendText(ex.ToString());
            }
        }

        /// <summary>
        /// Forces a full collection, empties the working set and compacts the default heap. It then
        /// compacts and validates every process heap, flushes the instruction cache and collects
        /// again, writing each result to the console box.
        /// </summary>
        private void CompactMemoryAndHeap()
        {
            try
            {
                using (Process thisProcess = System.Diagnostics.Process.GetCurrentProcess())
                {

                    this.AppendText("\nForcing Garbage Collect on Process...\n");
                    DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(DeviceRemover.Globals.DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);

                    this.AppendText("\nCompacting Process Heap and clearing Process Working Set...\n");
                    this.AppendText("Clearing Working Set: " + DeviceRemover.Globals.DRWin32API.PsapiAPI.EmptyWorkingSet(DeviceRemover.Globals.DRWin32API.Kernel32API.GetCurrentProcess()).ToString());

                    IntPtr ProcessHandle = DeviceRemover.Globals.DRWin32API.Kernel32API.GetProcessHeap();
                    if (ProcessHandle.Equals(IntPtr.Zero))
                    {
                        throw new System.ComponentModel.Win32Exception();
                    }

                    // HeapCompact returns the size of the largest committed free block, so a
                    // return of 0 is treated as failure and thrown with the last Win32 error. For
                    // example, 65536 is shown as "...free Block: 65536".
                    int RetVal = DeviceRemover.Globals.DRWin32API.Kernel32API.HeapCompact(ProcessHandle, DeviceRemover.Globals.DRWin32API.HeapCompactFlags.HEAP_NO_FLAGS_ZERO);
                    if (RetVal == 0)
                    {
                        throw new System.ComponentModel.Win32Exception();

                    }
                    else
                    {
                        this.AppendText("Compacting Process Heap largest committed free Block: " + RetVal.ToString());
                    }

                    this.AppendText("Re-Enumerating current Process Heaps...");

                    IntPtr[] Heaps = DeviceRemover.Globals.DRStaticMethods.ProcessOperations.GetProcessHeaps();
                    
                    this.AppendText("Total Process Heaps Handles found: " + Heaps.Length.ToString());

                    // Each heap gets its address and freed size in hex, for example a handle of
                    // 0x1A0000 prints "0x1A0000" and a return of 65536 prints "Freed: 0x10000
                    // Bytes". The abort flag is checked only after a heap is done, so the heap in
                    // progress always finishes.
                    foreach (IntPtr thisheap in Heaps)
                    {
                        this.AppendText("Starting Compact on Heap \"0x" + thisheap.ToInt64().ToString("X") + "\"");

                        RetVal = DeviceRemover.Globals.DRWin32API.Kernel32API.HeapCompact(thisheap, DeviceRemover.Globals.DRWin32API.HeapCompactFlags.HEAP_NO_FLAGS_ZERO);
                        this.AppendText("Freed: 0x" + RetVal.ToString("X") + " Bytes ...");
                        this.AppendText("Is Heap valid: " + DeviceRemover.Globals.DRWin32API.Kernel32API.HeapValidate(thisheap, DeviceRemover.Globals.DRWin32API.HeapValidateFlags.HEAP_NO_FLAGS_ZERO, IntPtr.Zero));

                        if (this.AbortCurrentOperation)
                        {
                            this.AbortCurrentOperation = false;
                            break;
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }

                    // A null base address and zero size flush the whole instruction cache of this
                    // process.
                    this.AppendText("Flushing Instruction Cache to Update Memory Changes: " + DeviceRemover.Globals.DRWin32API.Kernel32API.FlushInstructionCache(DeviceRemover.Globals.DRWin32API.Kernel32API.GetCurrentProcess(), IntPtr.Zero, 0u));

                    this.AppendText("\nRe-Forcing Garbage Collect on Process...\n");
                    DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(DeviceRemover.Globals.DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
                    this.AppendText("Done...");

                    this.AbortCurrentOperation = false;
                }
            }
            catch (Exception ex)
            {
                this.AbortCurrentOperation = false;
                this.AppendText(ex.ToString());
            }
        }

        /// <summary>
        /// GetTotalMemory(false) reads the managed heap size without forcing a collection itself.
        /// The difference between the two printed numbers is what the forced full collection in
        /// between released.
        /// </summary>
        private void GarbageCollect()
        {
            try
            {
                this.AppendText("\nForcing Garbage Collection on Application...\n");
                this.AppendText("Total Bytes allocated before GC Collection: " + GC.GetTotalMemory(false).ToString());
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(DeviceRemover.Globals.DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
                this.AppendText("Total Bytes allocated after GC Collection: " + GC.GetTotalMemory(false).ToString());
            }
            catch(Exception ex)
            {
                this.AppendText(ex.ToString());
            }
        }

        /// <summary>
        /// Acts only while the Application Commands tab is selected. The handler is removed from
        /// KeyDown while a command runs and put back in finally. Commands that pump messages with
        /// DoEvents therefore cannot start a nested command, and the remove-then-add pair leaves
        /// exactly one subscription. The Ctrl+Return and Ctrl+S checks come before the switch. The
        /// switch looks only at KeyCode, so, for example, Ctrl+Q still closes the form.
        /// </summary>
        private void DRApplicationPerformanceDataForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (this.drTabControlClassPerformanceData.SelectedTab == tabPageApplicationCommands)
                {
                    this.KeyDown -= this.DRApplicationPerformanceDataForm_KeyDown;

                    if (e.Control && e.KeyCode == Keys.Return)
                    {
                        // Ctrl+Return switches between a borderless maximized window with no
                        // scroll bars and a normal sizable window with both scroll bars forced on.
                        if (this.WindowState == FormWindowState.Maximized)
                        {
                            this.ControlBox = true;
                            this.FormBorderStyle = FormBorderStyle.Sizable;
                            this.WindowState = FormWindowState.Normal;
                            this.drRichTextBoxExClassAppPerfOptAndData.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
                        }
                        else
                        {
                            this.ControlBox = false;
                            this.FormBorderStyle = FormBorderStyle.None;
                            this.WindowState = FormWindowState.Maximized;
                            this.drRichTextBoxExClassAppPerfOptAndData.ScrollBars = RichTextBoxScrollBars.None;
                        }
                        return;
                    }

                    if (e.Control && e.KeyCode == Keys.S)
                    {
                        if (this.drRichTextBoxExClassAppPerfOptAndData.ScrollBars == RichTextBoxScrollBars.None)
                        {
                            this.drRichTextBoxExClassAppPerfOptAndData.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
                        }
                        else
                        {
                            this.drRichTextBoxExClassAppPerfOptAndData.ScrollBars = RichTextBoxScrollBars.None;
                        }
                        return;
                    }

                    switch (e.KeyCode)
                     {
                        case Keys.Space:
                            this.timerPerformanceDataTimer.Enabled = !this.timerPerformanceDataTimer.Enabled;
                            this.AppendText("Data Refresh Timer Status: " + this.timerPerformanceDataTimer.Enabled);
                            break;
                        case Keys.Q:
                            // Close goes through FormClosing as a user close, so the form is
                            // hidden rather than disposed.
                            this.Close();
                            break;
                        case Keys.R:
                            this.GenerateProcessMemoryCopy();
                            break;
                        case Keys.D:
                            this.GenerateProcessFullMiniDump();
                            break;
                        case Keys.C:
                            // After clearing, the help is printed again so the box never starts
                            // empty.
                            this.drRichTextBoxExClassAppPerfOptAndData.Clear();
                            this.PrintCommandsHelp(true);
                            break;
                        case Keys.G:
                            this.GarbageCollect();
                            break;
                        case Keys.H:
                            this.PrintCommandsHelp(true);
                            break;
                        case Keys.M:
                            this.CompactMemoryAndHeap();
                            break;
                        case Keys.P:
                            this.PrintProcessInformation();
                            break;
                        case Keys.U:
                            this.PrintUserInformation();
                            break;
                        case Keys.A:
                            this.RequestAbortCurrentOperation();
                            break;
                        case Keys.F5:
                            this.RefreshDataObjectPropertyGrids();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                this.AppendText(ex.ToString());
            }
            finally
            {
                this.KeyDown -= this.DRApplicationPerformanceDataForm_KeyDown;
                this.KeyDown += this.DRApplicationPerformanceDataForm_KeyDown;
            }
        }

        /// <summary>
        /// Only sets the flag. CompactMemoryAndHeap is the only method shown that reads it.
        /// </summary>
        private void RequestAbortCurrentOperation()
        {
            this.AbortCurrentOperation = true;
            this.AppendText("Abort requested on current Operation.");
        }


        /// <summary>
        /// Opens Process, reads the memory into a copy and writes out a copy
        /// </summary>
        private void GenerateProcessMemoryCopy()
        {
            IntPtr hProcess = IntPtr.Zero;
            try
            {
                using (Process thisProcess = System.Diagnostics.Process.GetCurrentProcess())
                {

                    String FilenameToWrite = thisProcess.MainModule.FileName + ".mem";
                    byte[] ProcessMemoryCopy = new byte[thisProcess.MainModule.ModuleMemorySize];
                    uint BytesRead = 0;

                    this.AppendText("Trying to open Process Memory, please wait ...");
                    System.Windows.Forms.Application.DoEvents();

                    ProcessMemoryCopy = DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.ZeroByteArray(ref ProcessMemoryCopy);

                    // trying to open process with all access rights
                    hProcess = DeviceRemover.Globals.DRWin32API.Kernel32API.OpenProcess(DeviceRemover.Globals.DRWin32API.ProcessAccessFlags.All, false, thisProcess.Id);
                    if (hProcess.Equals(IntPtr.Zero))
                    {
                        this.AppendText("Trying to open Process Memory ... failed. Reason: ");
                        throw new System.ComponentModel.Win32Exception();
                    }
                    else
                    {
                        this.AppendText("Trying to open Process Memory ... success.");
                    }

                    this.AppendText("Trying to read/copy Process Memory ...");
                    // The read's return value is not checked; the last Win32 error right after the
                    // call decides success, and a value of 0 or 299 counts as success.
                    DeviceRemover.Globals.DRWin32API.Kernel32API.ReadProcessMemory(hProcess, thisProcess.MainModule.BaseAddress, ProcessMemoryCopy, (uint)thisProcess.MainModule.ModuleMemorySize, out BytesRead);
                    int err = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                    if ((err == 0) || (err == 299))
                    {
                        this.AppendText("Trying to read/copy Process Memory ... success.");
                    }
                    else
                    {
                        this.AppendText("Trying to read/copy Process Memory ... failed. Reason: ");
                        throw new System.ComponentModel.Win32Exception(err);
                    }

                    // Write the copied memory out to a file
                    this.AppendText("Trying to write Process Memory to \"" + FilenameToWrite + "\" ...");
                    
                    DeviceRemover.Classes.DRFileSystemOperationsClass.DRFileStream myfilestreamer = new DeviceRemover.Classes.DRFileSystemOperationsClass.DRFileStream(FilenameToWrite, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
                    // Only BytesRead bytes are written, so a short read gives a shorter file
                    // instead of one padded with the zeroed tail of the buffer.
                    myfilestreamer.Write(ProcessMemoryCopy, 0, (int)BytesRead);
                    myfilestreamer.Flush();
                    myfilestreamer.Close();

                    this.AppendText("Trying to write Process Memory to \"" + FilenameToWrite + "\" ... success.");
                }
            }
            catch (Exception ex)
            {
                this.AppendText(ex.ToString());
            }
            finally
            {
                if (!hProcess.Equals(IntPtr.Zero))
                {
                    DeviceRemover.Globals.DRWin32API.Kernel32API.CloseHandle(hProcess);
                }
            }
        }

        /// <summary>
        /// Attempts to generate a Full Process Mini-Dump
        /// </summary>
        private void GenerateProcessFullMiniDump()
        {
            try
            {
                using (Process thisProcess = System.Diagnostics.Process.GetCurrentProcess())
                {

                    System.Exception myEx = null;
                    // A date-time suffix gives every dump its own file, so repeated dumps never
                    // overwrite each other. The program's own file (under Mono the main module is the runtime).
                    string fileToWriteDump = DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.ExecutableFullPath + "_" +
                                            DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.GetCurrentDateTimeForFileSystemWithSeparator("_") + ".mdmp";

                    this.AppendText("\nTrying to generate Process Full Mini-Dump to file \"" + fileToWriteDump + "\" ...");
                    System.Windows.Forms.Application.DoEvents();
                    if (DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.CreateProcessDumpWriteDump((uint)thisProcess.Id, DeviceRemover.Globals.DRWin32API.MINIDUMP_TYPE.MiniDumpWithFullMemory, fileToWriteDump, ref myEx))
                    {
                        this.AppendText("\nTrying to generate Process Full Mini-Dump to file \"" + fileToWriteDump + "\" ... success.");
                    }
                    else
                    {
                        this.AppendText("\nTrying to generate Process Full Mini-Dump to file \"" + fileToWriteDump + "\" ... failed. Reason: ");
                        throw myEx;
                    }
                }
            }
            catch (Exception ex)
            {
                this.AppendText(ex.ToString());
            }
        }

        /// <summary>
        /// Keeps the end of the console box in view after each change, so the newest output stays
        /// visible.
        /// </summary>
        private void drRichTextBoxExClassAppPerfOptAndData_TextChanged(object sender, EventArgs e)
        {
            DeviceRemover.Globals.DRStaticMethods.ControlOperations.ScrollRTFToEnd(this.drRichTextBoxExClassAppPerfOptAndData);
        }

        /// <summary>
        /// Pulls a new set of statistics into the statistics control on every tick.
        /// </summary>
        private void timerPerformanceDataTimer_Tick(object sender, EventArgs e)
        {
            this.myAppPerfStats.RunManualQuery();
        }

        /// <summary>
        /// Stops the refresh while a mouse button is held. The matching MouseUp turns it back on
        /// whether or not it was running before.
        /// </summary>
        private void drListViewExClassSystemPerformance_MouseDown(object sender, MouseEventArgs e)
        {
            this.timerPerformanceDataTimer.Enabled = false;
        }

        private void drListViewExClassSystemPerformance_MouseUp(object sender, MouseEventArgs e)
        {
            this.timerPerformanceDataTimer.Enabled = true;
        }

        /// <summary>
        /// Headers are drawn by the system even when the list view draws its items itself.
        /// </summary>
        private void drListViewExClassAppPerformanceData_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Same pause and resume on mouse press as for the system performance list.
        /// </summary>
        private void drListViewExClassAppPerformanceData_MouseDown(object sender, MouseEventArgs e)
        {
            this.timerPerformanceDataTimer.Enabled = false;
        }

        private void drListViewExClassAppPerformanceData_MouseUp(object sender, MouseEventArgs e)
        {
            this.timerPerformanceDataTimer.Enabled = true;
        }

        private void drButtonClassRefreshList_Click(object sender, EventArgs e)
        {
            this.BuildLoadedModulesList();
        }

        /// <summary>
        /// Rebuilds the module list from the current process between BeginUpdate and EndUpdate, and
        /// EndUpdate runs in finally even on failure. Old row Tags are disposed before the rows are
        /// cleared. Each new row keeps its ProcessModule in Tag, which the unload, property and
        /// selection handlers read.
        /// </summary>
        private void BuildLoadedModulesList()
        {
            try
            {
                this.drListViewExClassLoadedModules.BeginUpdate();

                ListViewItem selectedItem = null;
                if (this.drListViewExClassLoadedModules.SelectedItems.Count != 0)
                {
                    selectedItem = this.drListViewExClassLoadedModules.SelectedItems[0];
                }

                DeviceRemover.Globals.DRStaticMethods.ListViewOperations.DisposeListViewTagObjects(this.drListViewExClassLoadedModules);
                this.drListViewExClassLoadedModules.Items.Clear();

                using (Process thisprocess = System.Diagnostics.Process.GetCurrentProcess())
                {
                    string strModuleDesc;
                    string[] str;
                    ListViewItem item;
                    foreach (ProcessModule module in thisprocess.Modules)
                    {
                        strModuleDesc = string.Empty;
                        try
                        {
                            System.Diagnostics.FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(module.FileName);
                            // A blank or missing description shows the not-available string. If
                            // reading version info throws, for example because the file is gone,
                            // the exception message is shown in the description column instead.
                            strModuleDesc = versionInfo.FileDescription ?? string.Empty;
                            if (strModuleDesc.Trim().Length == 0)
                            {
                                strModuleDesc = DeviceRemover.Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                            }
                        }
                        catch (Exception ex)
                        {
                            strModuleDesc = ex.Message;
                        }

                        // Only entries 4 to 7 are used. For example, a memory size of 4096 becomes
                        // "0x1000", and base addresses are printed in upper-case hex with a "0x"
                        // prefix.
                        str = new string[] {
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        "0x" + module.EntryPointAddress.ToString("X"),
                        "0x" + module.BaseAddress.ToString("X"),
                        "0x" + module.ModuleMemorySize.ToString("X"), 
                        DeviceRemover.Globals.DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(module.FileName).ToString()
                    };
              
                        // Image index 2 is the device details icon in the shared image list.
                        // Subitems are added in the column order: file name, description, entry
                        // point, base address, size and protection flag.
                        item = this.drListViewExClassLoadedModules.Items.Add(module.ModuleName, 2);
                        item.Tag = module;
                        item.SubItems.Add(module.FileName);
                        item.SubItems.Add(strModuleDesc);
                        item.SubItems.Add(str[4]);
                        item.SubItems.Add(str[5]);
                        item.SubItems.Add(str[6]);
                        item.SubItems.Add(str[7]);
                        item.ToolTipText = module.FileVersionInfo.ToString() + "\r\n" + DeviceRemover.Globals.DRStaticMethods.ListViewOperations.GetListViewItemProperties(item, 200);
                        System.Windows.Forms.Application.DoEvents();
                    }

                    // Try to re-select the previous selection
                    if (selectedItem != null)
                    {
                        // FindItemWithText matches the first row whose text or any subitem begins
                        // with the old name, searching from row 0. A module that was unloaded in
                        // between can therefore leave a different row selected, or none at all.
                        ListViewItem lvi = this.drListViewExClassLoadedModules.FindItemWithText(selectedItem.Text, true, 0);
                        if (lvi != null)
                        {
                            lvi.Selected = true;
                            lvi.EnsureVisible();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.AppendText(ex.ToString());
            }
            finally
            {
                this.drListViewExClassLoadedModules.EndUpdate();
            }
        }

        /// <summary>
        /// Fills the memory grid with the selected ProcessModule and the version grid with fresh
        /// version info read from its file. If that fails, only the memory grid is cleared, and the
        /// version grid keeps showing the previous module.
        /// </summary>
        private void drListViewExClassLoadedModules_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.drListViewExClassLoadedModules.SelectedItems.Count != 0)
                {
                    using (ProcessModule pModule = this.drListViewExClassLoadedModules.SelectedItems[0].Tag as ProcessModule)
                    {
                        FileVersionInfo pModuleVersion = FileVersionInfo.GetVersionInfo(pModule.FileName);

                        this.drPropertyGridClassModuleProperty.SelectedObject = pModule;
                        this.drPropertyGridClassModuleVersion.SelectedObject = pModuleVersion;
                    }
                }
            }
            catch
            {
                this.drPropertyGridClassModuleProperty.SelectedObject = null;
            }
        }

        /// <summary>
        /// Each of the two driver buttons simply calls the global helper for that driver test.
        /// </summary>
        private void drButtonClassCheckDRToKernelDriverCommunication_Click(object sender, EventArgs e)
        {
            DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.CheckDRDriverCommunication();
        }

        private void drButtonClassGETCPUVendorStringFromKernelMode_Click(object sender, EventArgs e)
        {
            DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.GetCPUVendorIDStringFromDevRemDrvKernelDriver();
        }

        /// <summary>
        /// Goes to the driver's bug-check request only after the privileged-command prompt, which
        /// is called with the extra true argument, is not cancelled.
        /// </summary>
        private void drButtonClassKeBugCheckApplication_Click(object sender, EventArgs e)
        {
            if (DeviceRemover.Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, true) == DialogResult.Cancel)
            {
                return;
            }

            DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.CrashOSByDevRemDrvKeBugCheckExByIOCTL();
        }

        /// <summary>
        /// Needs both the privileged-command prompt and a Yes/No box whose default is No. The
        /// message log line is written before DebugBreak, so it is recorded even if the process
        /// does not survive the break.
        /// </summary>
        private void drButtonClassDebugBreakApplication_Click(object sender, EventArgs e)
        {
            if (DeviceRemover.Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification | DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverDebugging, true) == DialogResult.Cancel)
            {
                return;
            }

            if (DRMessageBoxClass.Show("Do you really want to Crash/Debug the Application?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.drMainForm.WriteMessageLog("Starting Device Remover native Debugging ...");
                DeviceRemover.Globals.DRWin32API.Kernel32API.DebugBreak();
            }
        }

        /// <summary>
        /// The property name is compared in upper case. Only the debug-buffer flag is copied back
        /// to the diagnostics settings; other edited settings are left alone here.
        /// </summary>
        private void drPropertyGridClassApplicationGlobalSettings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                switch (e.ChangedItem.PropertyDescriptor.Name.ToUpperInvariant())
                {
                    case "OUTPUTDEBUGDATATOSYSTEMDEBUGBUFFER":
                        DeviceRemover.Globals.DRStaticData.DeviceRemoverDiagnostics.OutputDebugDataToSystemDebugBuffer = DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.OutputDebugDataToSystemDebugBuffer;
                        break;
                }
            }
            catch { }
        }

        private void drButtonClassForceInternalDRGC_Click(object sender, EventArgs e)
        {
            DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.GarbageCollectApplication(false);
        }

        /// <summary>
        /// Console.Clear throws when the process has no console or its output is redirected, and
        /// that case is shown as a warning box.
        /// </summary>
        private void drButtonClassClearNTDBGConsole_Click(object sender, EventArgs e)
        {
            try
            {
                Console.Clear();
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Error clearing Device Remover Console. Reason: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The topmost and pin items both pass themselves to their helper along with this form, and
        /// the pin helper also gets the main form.
        /// </summary>
        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeviceRemover.Globals.DRStaticMethods.ControlOperations.ToggleFormTopmost(this, topmostToolStripMenuItem);
        }

        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            DeviceRemover.Globals.DRStaticMethods.ControlOperations.PinFormToParent(this, this.drMainForm, drToolStripMenuItemClassPinFormToParent);
        }

        /// <summary>
        /// The Close menu item, labelled Hide, goes through FormClosing like any user close, so it
        /// only hides the form.
        /// </summary>
        private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Marks every character key as handled.
        /// </summary>
        private void DRApplicationPerformanceDataForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// components owns the image list and the refresh timer, because both were created with it
        /// as their container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the menu and the seven tabs and wires the form's VisibleChanged, KeyPress,
        /// FormClosing and KeyDown events, plus the control handlers. The timer interval is 500 ms,
        /// but the timer is not enabled here; VisibleChanged turns it on. The form starts with
        /// TopMost set, and the startup click on the topmost item toggles it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRApplicationPerformanceDataForm));
            this.drRichTextBoxExClassAppPerfOptAndData = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drTabControlClassPerformanceData = new DeviceRemover.Classes.DRTabControlClass();
            this.tabPageApplicationCommands = new DeviceRemover.Classes.DRTabPageClass();
            this.tabPageSystemPerformance = new DeviceRemover.Classes.DRTabPageClass();
            this.tabPageAppPerformanceData = new DeviceRemover.Classes.DRTabPageClass();
            this.tabPageApplicationGlobalSettings = new DeviceRemover.Classes.DRTabPageClass();
            this.drPropertyGridClassApplicationGlobalSettings = new DeviceRemover.Classes.DRPropertyGridClass();
            this.tabPageProcessEnvironment = new DeviceRemover.Classes.DRTabPageClass();
            this.drPropertyGridClassProcessEnvironment = new DeviceRemover.Classes.DRPropertyGridClass();
            this.tabPageLoadedModules = new DeviceRemover.Classes.DRTabPageClass();
            this.drGroupBoxClassLoadedProcessModules = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drSplitContainerClassModulesAndProperty = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassLoadedModules = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drListViewExClassLoadedModules = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderModuleName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModuleFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModuleDescription = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModuleEntryPoint = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModuleBaseAddress = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModuleMemorySize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIsFileProtected = new System.Windows.Forms.ColumnHeader();
            this.imageListAppPerfImages = new System.Windows.Forms.ImageList(this.components);
            this.drGroupBoxClassmoduleProperties = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drSplitContainerClassModuleDetailsAndVersionInfo = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassModuleDetails = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drPropertyGridClassModuleProperty = new DeviceRemover.Classes.DRPropertyGridClass();
            this.drGroupBoxClassModuleVersion = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drPropertyGridClassModuleVersion = new DeviceRemover.Classes.DRPropertyGridClass();
            this.drButtonClassRefreshList = new DeviceRemover.Classes.DRButtonClass();
            this.tabPageMiscellaneous = new DeviceRemover.Classes.DRTabPageClass();
            this.drButtonClassClearNTDBGConsole = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassForceInternalDRGC = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassDebugBreakApplication = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassKeBugCheckApplication = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassGETCPUVendorStringFromKernelMode = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassCheckDRToKernelDriverCommunication = new DeviceRemover.Classes.DRButtonClass();
            this.timerPerformanceDataTimer = new System.Windows.Forms.Timer(this.components);
            this.drMenuStripClassMainMenu = new DeviceRemover.Classes.DRMenuStripClass();
            this.drToolStripMenuItemClassFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassClose = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.topmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drTabControlClassPerformanceData.SuspendLayout();
            this.tabPageApplicationCommands.SuspendLayout();
            this.tabPageApplicationGlobalSettings.SuspendLayout();
            this.tabPageProcessEnvironment.SuspendLayout();
            this.tabPageLoadedModules.SuspendLayout();
            this.drGroupBoxClassLoadedProcessModules.SuspendLayout();
            this.drSplitContainerClassModulesAndProperty.Panel1.SuspendLayout();
            this.drSplitContainerClassModulesAndProperty.Panel2.SuspendLayout();
            this.drSplitContainerClassModulesAndProperty.SuspendLayout();
            this.drGroupBoxClassLoadedModules.SuspendLayout();
            this.drGroupBoxClassmoduleProperties.SuspendLayout();
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Panel1.SuspendLayout();
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Panel2.SuspendLayout();
            this.drSplitContainerClassModuleDetailsAndVersionInfo.SuspendLayout();
            this.drGroupBoxClassModuleDetails.SuspendLayout();
            this.drGroupBoxClassModuleVersion.SuspendLayout();
            this.tabPageMiscellaneous.SuspendLayout();
            this.drMenuStripClassMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // drRichTextBoxExClassAppPerfOptAndData
            // 
            this.drRichTextBoxExClassAppPerfOptAndData.BackColor = System.Drawing.Color.Black;
            this.drRichTextBoxExClassAppPerfOptAndData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassAppPerfOptAndData.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.drRichTextBoxExClassAppPerfOptAndData.ForeColor = System.Drawing.Color.Red;
            this.drRichTextBoxExClassAppPerfOptAndData.HideClearTextMenuItem = false;
            this.drRichTextBoxExClassAppPerfOptAndData.LoadedFileName = null;
            this.drRichTextBoxExClassAppPerfOptAndData.Location = new System.Drawing.Point(3, 3);
            this.drRichTextBoxExClassAppPerfOptAndData.Name = "drRichTextBoxExClassAppPerfOptAndData";
            this.drRichTextBoxExClassAppPerfOptAndData.ReadOnly = true;
            this.drRichTextBoxExClassAppPerfOptAndData.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxExClassAppPerfOptAndData.Size = new System.Drawing.Size(680, 374);
            this.drRichTextBoxExClassAppPerfOptAndData.TabIndex = 1;
            this.drRichTextBoxExClassAppPerfOptAndData.TagEx = null;
            this.drRichTextBoxExClassAppPerfOptAndData.Text = "";
            this.drRichTextBoxExClassAppPerfOptAndData.TextChanged += new System.EventHandler(this.drRichTextBoxExClassAppPerfOptAndData_TextChanged);
            // 
            // drTabControlClassPerformanceData
            // 
            this.drTabControlClassPerformanceData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTabControlClassPerformanceData.Controls.Add(this.tabPageApplicationCommands);
            this.drTabControlClassPerformanceData.Controls.Add(this.tabPageSystemPerformance);
            this.drTabControlClassPerformanceData.Controls.Add(this.tabPageAppPerformanceData);
            this.drTabControlClassPerformanceData.Controls.Add(this.tabPageApplicationGlobalSettings);
            this.drTabControlClassPerformanceData.Controls.Add(this.tabPageProcessEnvironment);
            this.drTabControlClassPerformanceData.Controls.Add(this.tabPageLoadedModules);
            this.drTabControlClassPerformanceData.Controls.Add(this.tabPageMiscellaneous);
            this.drTabControlClassPerformanceData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassPerformanceData.HotTrack = true;
            this.drTabControlClassPerformanceData.ImageList = this.imageListAppPerfImages;
            this.drTabControlClassPerformanceData.Location = new System.Drawing.Point(0, 27);
            this.drTabControlClassPerformanceData.Multiline = true;
            this.drTabControlClassPerformanceData.Name = "drTabControlClassPerformanceData";
            this.drTabControlClassPerformanceData.SelectedIndex = 0;
            this.drTabControlClassPerformanceData.ShowToolTips = true;
            this.drTabControlClassPerformanceData.Size = new System.Drawing.Size(694, 426);
            this.drTabControlClassPerformanceData.TabIndex = 2;
            this.drTabControlClassPerformanceData.TagEx = null;
            // 
            // tabPageApplicationCommands
            // 
            this.tabPageApplicationCommands.Controls.Add(this.drRichTextBoxExClassAppPerfOptAndData);
            this.tabPageApplicationCommands.ImageIndex = 0;
            this.tabPageApplicationCommands.Location = new System.Drawing.Point(4, 42);
            this.tabPageApplicationCommands.Name = "tabPageApplicationCommands";
            this.tabPageApplicationCommands.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageApplicationCommands.Size = new System.Drawing.Size(686, 380);
            this.tabPageApplicationCommands.TabIndex = 1;
            this.tabPageApplicationCommands.TagEx = null;
            this.tabPageApplicationCommands.Text = "Application Commands";
            this.tabPageApplicationCommands.UseVisualStyleBackColor = true;
            // 
            // tabPageSystemPerformance
            // 
            this.tabPageSystemPerformance.ImageIndex = 1;
            this.tabPageSystemPerformance.Location = new System.Drawing.Point(4, 42);
            this.tabPageSystemPerformance.Name = "tabPageSystemPerformance";
            this.tabPageSystemPerformance.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSystemPerformance.Size = new System.Drawing.Size(686, 380);
            this.tabPageSystemPerformance.TabIndex = 0;
            this.tabPageSystemPerformance.TagEx = null;
            this.tabPageSystemPerformance.Text = "System Performance Data";
            this.tabPageSystemPerformance.UseVisualStyleBackColor = true;
            // 
            // tabPageAppPerformanceData
            // 
            this.tabPageAppPerformanceData.ImageIndex = 2;
            this.tabPageAppPerformanceData.Location = new System.Drawing.Point(4, 42);
            this.tabPageAppPerformanceData.Name = "tabPageAppPerformanceData";
            this.tabPageAppPerformanceData.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAppPerformanceData.Size = new System.Drawing.Size(686, 380);
            this.tabPageAppPerformanceData.TabIndex = 2;
            this.tabPageAppPerformanceData.TagEx = null;
            this.tabPageAppPerformanceData.Text = "Application Performance Data";
            this.tabPageAppPerformanceData.UseVisualStyleBackColor = true;
            // 
            // tabPageApplicationGlobalSettings
            // 
            this.tabPageApplicationGlobalSettings.Controls.Add(this.drPropertyGridClassApplicationGlobalSettings);
            this.tabPageApplicationGlobalSettings.ImageIndex = 4;
            this.tabPageApplicationGlobalSettings.Location = new System.Drawing.Point(4, 42);
            this.tabPageApplicationGlobalSettings.Name = "tabPageApplicationGlobalSettings";
            this.tabPageApplicationGlobalSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageApplicationGlobalSettings.Size = new System.Drawing.Size(686, 380);
            this.tabPageApplicationGlobalSettings.TabIndex = 3;
            this.tabPageApplicationGlobalSettings.TagEx = null;
            this.tabPageApplicationGlobalSettings.Text = "Application Global Settings";
            this.tabPageApplicationGlobalSettings.UseVisualStyleBackColor = true;
            // 
            // drPropertyGridClassApplicationGlobalSettings
            // 
            this.drPropertyGridClassApplicationGlobalSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassApplicationGlobalSettings.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassApplicationGlobalSettings.Name = "drPropertyGridClassApplicationGlobalSettings";
            this.drPropertyGridClassApplicationGlobalSettings.Size = new System.Drawing.Size(680, 374);
            this.drPropertyGridClassApplicationGlobalSettings.TabIndex = 0;
            this.drPropertyGridClassApplicationGlobalSettings.TagEx = null;
            this.drPropertyGridClassApplicationGlobalSettings.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.drPropertyGridClassApplicationGlobalSettings_PropertyValueChanged);
            // 
            // tabPageProcessEnvironment
            // 
            this.tabPageProcessEnvironment.Controls.Add(this.drPropertyGridClassProcessEnvironment);
            this.tabPageProcessEnvironment.ImageIndex = 2;
            this.tabPageProcessEnvironment.Location = new System.Drawing.Point(4, 42);
            this.tabPageProcessEnvironment.Name = "tabPageProcessEnvironment";
            this.tabPageProcessEnvironment.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProcessEnvironment.Size = new System.Drawing.Size(686, 380);
            this.tabPageProcessEnvironment.TabIndex = 4;
            this.tabPageProcessEnvironment.TagEx = null;
            this.tabPageProcessEnvironment.Text = "Process Environment";
            this.tabPageProcessEnvironment.UseVisualStyleBackColor = true;
            // 
            // drPropertyGridClassProcessEnvironment
            // 
            this.drPropertyGridClassProcessEnvironment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassProcessEnvironment.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassProcessEnvironment.Name = "drPropertyGridClassProcessEnvironment";
            this.drPropertyGridClassProcessEnvironment.Size = new System.Drawing.Size(680, 374);
            this.drPropertyGridClassProcessEnvironment.TabIndex = 0;
            this.drPropertyGridClassProcessEnvironment.TagEx = null;
            // 
            // tabPageLoadedModules
            // 
            this.tabPageLoadedModules.Controls.Add(this.drGroupBoxClassLoadedProcessModules);
            this.tabPageLoadedModules.ImageIndex = 2;
            this.tabPageLoadedModules.Location = new System.Drawing.Point(4, 42);
            this.tabPageLoadedModules.Name = "tabPageLoadedModules";
            this.tabPageLoadedModules.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLoadedModules.Size = new System.Drawing.Size(686, 380);
            this.tabPageLoadedModules.TabIndex = 5;
            this.tabPageLoadedModules.TagEx = null;
            this.tabPageLoadedModules.Text = "Loaded Process Modules";
            this.tabPageLoadedModules.UseVisualStyleBackColor = true;
            // 
            // drGroupBoxClassLoadedProcessModules
            // 
            this.drGroupBoxClassLoadedProcessModules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drGroupBoxClassLoadedProcessModules.Controls.Add(this.drSplitContainerClassModulesAndProperty);
            this.drGroupBoxClassLoadedProcessModules.Controls.Add(this.drButtonClassRefreshList);
            this.drGroupBoxClassLoadedProcessModules.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassLoadedProcessModules.Name = "drGroupBoxClassLoadedProcessModules";
            this.drGroupBoxClassLoadedProcessModules.Size = new System.Drawing.Size(677, 413);
            this.drGroupBoxClassLoadedProcessModules.TabIndex = 2;
            this.drGroupBoxClassLoadedProcessModules.TabStop = false;
            this.drGroupBoxClassLoadedProcessModules.TagEx = null;
            this.drGroupBoxClassLoadedProcessModules.Text = "Loaded Process Modules:";
            // 
            // drSplitContainerClassModulesAndProperty
            // 
            this.drSplitContainerClassModulesAndProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drSplitContainerClassModulesAndProperty.Location = new System.Drawing.Point(3, 16);
            this.drSplitContainerClassModulesAndProperty.Name = "drSplitContainerClassModulesAndProperty";
            // 
            // drSplitContainerClassModulesAndProperty.Panel1
            // 
            this.drSplitContainerClassModulesAndProperty.Panel1.Controls.Add(this.drGroupBoxClassLoadedModules);
            // 
            // drSplitContainerClassModulesAndProperty.Panel2
            // 
            this.drSplitContainerClassModulesAndProperty.Panel2.Controls.Add(this.drGroupBoxClassmoduleProperties);
            this.drSplitContainerClassModulesAndProperty.Size = new System.Drawing.Size(671, 326);
            this.drSplitContainerClassModulesAndProperty.SplitterDistance = 337;
            this.drSplitContainerClassModulesAndProperty.TabIndex = 0;
            this.drSplitContainerClassModulesAndProperty.TagEx = null;
            // 
            // drGroupBoxClassLoadedModules
            // 
            this.drGroupBoxClassLoadedModules.Controls.Add(this.drListViewExClassLoadedModules);
            this.drGroupBoxClassLoadedModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassLoadedModules.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassLoadedModules.Name = "drGroupBoxClassLoadedModules";
            this.drGroupBoxClassLoadedModules.Size = new System.Drawing.Size(337, 326);
            this.drGroupBoxClassLoadedModules.TabIndex = 0;
            this.drGroupBoxClassLoadedModules.TabStop = false;
            this.drGroupBoxClassLoadedModules.TagEx = null;
            this.drGroupBoxClassLoadedModules.Text = "Loaded Modules:";
            // 
            // drListViewExClassLoadedModules
            // 
            this.drListViewExClassLoadedModules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderModuleName,
            this.columnHeaderModuleFileName,
            this.columnHeaderModuleDescription,
            this.columnHeaderModuleEntryPoint,
            this.columnHeaderModuleBaseAddress,
            this.columnHeaderModuleMemorySize,
            this.columnHeaderIsFileProtected});
            this.drListViewExClassLoadedModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassLoadedModules.DontEraseBackground = false;
            this.drListViewExClassLoadedModules.DropDownMenuShowAllowed = false;
            this.drListViewExClassLoadedModules.FullRowSelect = true;
            this.drListViewExClassLoadedModules.HideSelection = false;
            this.drListViewExClassLoadedModules.LargeImageList = this.imageListAppPerfImages;
            this.drListViewExClassLoadedModules.ListViewDescription = null;
            this.drListViewExClassLoadedModules.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassLoadedModules.MouseFromMenuClicked = false;
            this.drListViewExClassLoadedModules.MultiSelect = false;
            this.drListViewExClassLoadedModules.Name = "drListViewExClassLoadedModules";
            this.drListViewExClassLoadedModules.ShowItemToolTips = true;
            this.drListViewExClassLoadedModules.Size = new System.Drawing.Size(331, 307);
            this.drListViewExClassLoadedModules.SmallImageList = this.imageListAppPerfImages;
            this.drListViewExClassLoadedModules.TabIndex = 0;
            this.drListViewExClassLoadedModules.TagEx = null;
            this.drListViewExClassLoadedModules.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassLoadedModules.View = System.Windows.Forms.View.Details;
            this.drListViewExClassLoadedModules.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassLoadedModules_SelectedIndexChanged);
            // 
            // columnHeaderModuleName
            // 
            this.columnHeaderModuleName.Text = "Module Name";
            this.columnHeaderModuleName.Width = 100;
            // 
            // columnHeaderModuleFileName
            // 
            this.columnHeaderModuleFileName.Text = "Module file Name";
            this.columnHeaderModuleFileName.Width = 100;
            // 
            // columnHeaderModuleDescription
            // 
            this.columnHeaderModuleDescription.Text = "Module Description";
            this.columnHeaderModuleDescription.Width = 82;
            // 
            // columnHeaderModuleEntryPoint
            // 
            this.columnHeaderModuleEntryPoint.Text = "Module Entry Point Address";
            this.columnHeaderModuleEntryPoint.Width = 100;
            // 
            // columnHeaderModuleBaseAddress
            // 
            this.columnHeaderModuleBaseAddress.Text = "Module Base Address";
            this.columnHeaderModuleBaseAddress.Width = 119;
            // 
            // columnHeaderModuleMemorySize
            // 
            this.columnHeaderModuleMemorySize.Text = "Module Memory Size";
            this.columnHeaderModuleMemorySize.Width = 111;
            // 
            // columnHeaderIsFileProtected
            // 
            this.columnHeaderIsFileProtected.Text = "Is file Protected";
            this.columnHeaderIsFileProtected.Width = 86;
            // 
            // imageListAppPerfImages
            // 
            this.imageListAppPerfImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAppPerfImages.ImageStream")));
            this.imageListAppPerfImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAppPerfImages.Images.SetKeyName(0, "DRMainIcon.ico");
            this.imageListAppPerfImages.Images.SetKeyName(1, "DRComputer.ico");
            this.imageListAppPerfImages.Images.SetKeyName(2, "DRDeviceDetails.ico");
            this.imageListAppPerfImages.Images.SetKeyName(3, "DRDeviceTree.ico");
            this.imageListAppPerfImages.Images.SetKeyName(4, "drivericon.ico");
            // 
            // drGroupBoxClassmoduleProperties
            // 
            this.drGroupBoxClassmoduleProperties.Controls.Add(this.drSplitContainerClassModuleDetailsAndVersionInfo);
            this.drGroupBoxClassmoduleProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassmoduleProperties.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassmoduleProperties.Name = "drGroupBoxClassmoduleProperties";
            this.drGroupBoxClassmoduleProperties.Size = new System.Drawing.Size(330, 326);
            this.drGroupBoxClassmoduleProperties.TabIndex = 0;
            this.drGroupBoxClassmoduleProperties.TabStop = false;
            this.drGroupBoxClassmoduleProperties.TagEx = null;
            this.drGroupBoxClassmoduleProperties.Text = "Module Properties:";
            // 
            // drSplitContainerClassModuleDetailsAndVersionInfo
            // 
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Location = new System.Drawing.Point(3, 16);
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Name = "drSplitContainerClassModuleDetailsAndVersionInfo";
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // drSplitContainerClassModuleDetailsAndVersionInfo.Panel1
            // 
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Panel1.Controls.Add(this.drGroupBoxClassModuleDetails);
            // 
            // drSplitContainerClassModuleDetailsAndVersionInfo.Panel2
            // 
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Panel2.Controls.Add(this.drGroupBoxClassModuleVersion);
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Size = new System.Drawing.Size(324, 307);
            this.drSplitContainerClassModuleDetailsAndVersionInfo.SplitterDistance = 179;
            this.drSplitContainerClassModuleDetailsAndVersionInfo.TabIndex = 0;
            this.drSplitContainerClassModuleDetailsAndVersionInfo.TagEx = null;
            // 
            // drGroupBoxClassModuleDetails
            // 
            this.drGroupBoxClassModuleDetails.Controls.Add(this.drPropertyGridClassModuleProperty);
            this.drGroupBoxClassModuleDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassModuleDetails.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassModuleDetails.Name = "drGroupBoxClassModuleDetails";
            this.drGroupBoxClassModuleDetails.Size = new System.Drawing.Size(324, 179);
            this.drGroupBoxClassModuleDetails.TabIndex = 0;
            this.drGroupBoxClassModuleDetails.TabStop = false;
            this.drGroupBoxClassModuleDetails.TagEx = null;
            this.drGroupBoxClassModuleDetails.Text = "Loaded Module Memory Info:";
            // 
            // drPropertyGridClassModuleProperty
            // 
            this.drPropertyGridClassModuleProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassModuleProperty.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassModuleProperty.Name = "drPropertyGridClassModuleProperty";
            this.drPropertyGridClassModuleProperty.Size = new System.Drawing.Size(318, 160);
            this.drPropertyGridClassModuleProperty.TabIndex = 0;
            this.drPropertyGridClassModuleProperty.TagEx = null;
            // 
            // drGroupBoxClassModuleVersion
            // 
            this.drGroupBoxClassModuleVersion.Controls.Add(this.drPropertyGridClassModuleVersion);
            this.drGroupBoxClassModuleVersion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassModuleVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassModuleVersion.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassModuleVersion.Name = "drGroupBoxClassModuleVersion";
            this.drGroupBoxClassModuleVersion.Size = new System.Drawing.Size(324, 124);
            this.drGroupBoxClassModuleVersion.TabIndex = 0;
            this.drGroupBoxClassModuleVersion.TabStop = false;
            this.drGroupBoxClassModuleVersion.TagEx = null;
            this.drGroupBoxClassModuleVersion.Text = "Loaded Module file Version Info:";
            // 
            // drPropertyGridClassModuleVersion
            // 
            this.drPropertyGridClassModuleVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassModuleVersion.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassModuleVersion.Name = "drPropertyGridClassModuleVersion";
            this.drPropertyGridClassModuleVersion.Size = new System.Drawing.Size(318, 105);
            this.drPropertyGridClassModuleVersion.TabIndex = 0;
            this.drPropertyGridClassModuleVersion.TagEx = null;
            // 
            // drButtonClassRefreshList
            // 
            this.drButtonClassRefreshList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassRefreshList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassRefreshList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassRefreshList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassRefreshList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drButtonClassRefreshList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassRefreshList.Location = new System.Drawing.Point(557, 348);
            this.drButtonClassRefreshList.Name = "drButtonClassRefreshList";
            this.drButtonClassRefreshList.Size = new System.Drawing.Size(114, 23);
            this.drButtonClassRefreshList.TabIndex = 1;
            this.drButtonClassRefreshList.TagEx = null;
            this.drButtonClassRefreshList.Text = "&Refresh List";
            this.drButtonClassRefreshList.UseVisualStyleBackColor = true;
            this.drButtonClassRefreshList.Click += new System.EventHandler(this.drButtonClassRefreshList_Click);
            // 
            // tabPageMiscellaneous
            // 
            this.tabPageMiscellaneous.Controls.Add(this.drButtonClassClearNTDBGConsole);
            this.tabPageMiscellaneous.Controls.Add(this.drButtonClassForceInternalDRGC);
            this.tabPageMiscellaneous.Controls.Add(this.drButtonClassDebugBreakApplication);
            this.tabPageMiscellaneous.Controls.Add(this.drButtonClassKeBugCheckApplication);
            this.tabPageMiscellaneous.Controls.Add(this.drButtonClassGETCPUVendorStringFromKernelMode);
            this.tabPageMiscellaneous.Controls.Add(this.drButtonClassCheckDRToKernelDriverCommunication);
            this.tabPageMiscellaneous.Location = new System.Drawing.Point(4, 42);
            this.tabPageMiscellaneous.Name = "tabPageMiscellaneous";
            this.tabPageMiscellaneous.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMiscellaneous.Size = new System.Drawing.Size(686, 380);
            this.tabPageMiscellaneous.TabIndex = 6;
            this.tabPageMiscellaneous.TagEx = null;
            this.tabPageMiscellaneous.Text = "Miscellaneous";
            this.tabPageMiscellaneous.UseVisualStyleBackColor = true;
            // 
            // drButtonClassClearNTDBGConsole
            // 
            this.drButtonClassClearNTDBGConsole.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassClearNTDBGConsole.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassClearNTDBGConsole.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassClearNTDBGConsole.Location = new System.Drawing.Point(8, 175);
            this.drButtonClassClearNTDBGConsole.Name = "drButtonClassClearNTDBGConsole";
            this.drButtonClassClearNTDBGConsole.Size = new System.Drawing.Size(254, 47);
            this.drButtonClassClearNTDBGConsole.TabIndex = 6;
            this.drButtonClassClearNTDBGConsole.TagEx = null;
            this.drButtonClassClearNTDBGConsole.Text = "Clear the Debugging Console Contents";
            this.drButtonClassClearNTDBGConsole.UseVisualStyleBackColor = true;
            this.drButtonClassClearNTDBGConsole.Click += new System.EventHandler(this.drButtonClassClearNTDBGConsole_Click);
            // 
            // drButtonClassForceInternalDRGC
            // 
            this.drButtonClassForceInternalDRGC.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassForceInternalDRGC.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassForceInternalDRGC.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassForceInternalDRGC.Location = new System.Drawing.Point(8, 122);
            this.drButtonClassForceInternalDRGC.Name = "drButtonClassForceInternalDRGC";
            this.drButtonClassForceInternalDRGC.Size = new System.Drawing.Size(254, 47);
            this.drButtonClassForceInternalDRGC.TabIndex = 5;
            this.drButtonClassForceInternalDRGC.TagEx = null;
            this.drButtonClassForceInternalDRGC.Text = "Force Internal Device Remover GC";
            this.drButtonClassForceInternalDRGC.UseVisualStyleBackColor = true;
            this.drButtonClassForceInternalDRGC.Click += new System.EventHandler(this.drButtonClassForceInternalDRGC_Click);
            // 
            // drButtonClassDebugBreakApplication
            // 
            this.drButtonClassDebugBreakApplication.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassDebugBreakApplication.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassDebugBreakApplication.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassDebugBreakApplication.Image = global::DeviceRemover.Properties.Resources.DRShield;
            this.drButtonClassDebugBreakApplication.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassDebugBreakApplication.Location = new System.Drawing.Point(268, 16);
            this.drButtonClassDebugBreakApplication.Name = "drButtonClassDebugBreakApplication";
            this.drButtonClassDebugBreakApplication.Size = new System.Drawing.Size(299, 47);
            this.drButtonClassDebugBreakApplication.TabIndex = 4;
            this.drButtonClassDebugBreakApplication.TagEx = null;
            this.drButtonClassDebugBreakApplication.Text = "DebugBreak() Device Remover";
            this.drButtonClassDebugBreakApplication.UseVisualStyleBackColor = true;
            this.drButtonClassDebugBreakApplication.Click += new System.EventHandler(this.drButtonClassDebugBreakApplication_Click);
            // 
            // drButtonClassKeBugCheckApplication
            // 
            this.drButtonClassKeBugCheckApplication.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassKeBugCheckApplication.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassKeBugCheckApplication.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassKeBugCheckApplication.Image = global::DeviceRemover.Properties.Resources.DRShield;
            this.drButtonClassKeBugCheckApplication.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassKeBugCheckApplication.Location = new System.Drawing.Point(268, 69);
            this.drButtonClassKeBugCheckApplication.Name = "drButtonClassKeBugCheckApplication";
            this.drButtonClassKeBugCheckApplication.Size = new System.Drawing.Size(299, 47);
            this.drButtonClassKeBugCheckApplication.TabIndex = 3;
            this.drButtonClassKeBugCheckApplication.TagEx = null;
            this.drButtonClassKeBugCheckApplication.Text = "KeBugCheck() Device Remover Kernel Driver (devremdrv.sys)";
            this.drButtonClassKeBugCheckApplication.UseVisualStyleBackColor = true;
            this.drButtonClassKeBugCheckApplication.Click += new System.EventHandler(this.drButtonClassKeBugCheckApplication_Click);
            // 
            // drButtonClassGETCPUVendorStringFromKernelMode
            // 
            this.drButtonClassGETCPUVendorStringFromKernelMode.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassGETCPUVendorStringFromKernelMode.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassGETCPUVendorStringFromKernelMode.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassGETCPUVendorStringFromKernelMode.Location = new System.Drawing.Point(8, 16);
            this.drButtonClassGETCPUVendorStringFromKernelMode.Name = "drButtonClassGETCPUVendorStringFromKernelMode";
            this.drButtonClassGETCPUVendorStringFromKernelMode.Size = new System.Drawing.Size(254, 47);
            this.drButtonClassGETCPUVendorStringFromKernelMode.TabIndex = 2;
            this.drButtonClassGETCPUVendorStringFromKernelMode.TagEx = null;
            this.drButtonClassGETCPUVendorStringFromKernelMode.Text = "Get CPUID Vendor String from Kernelmode (devremdrv.sys)";
            this.drButtonClassGETCPUVendorStringFromKernelMode.UseVisualStyleBackColor = true;
            this.drButtonClassGETCPUVendorStringFromKernelMode.Click += new System.EventHandler(this.drButtonClassGETCPUVendorStringFromKernelMode_Click);
            // 
            // drButtonClassCheckDRToKernelDriverCommunication
            // 
            this.drButtonClassCheckDRToKernelDriverCommunication.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCheckDRToKernelDriverCommunication.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCheckDRToKernelDriverCommunication.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCheckDRToKernelDriverCommunication.Location = new System.Drawing.Point(8, 69);
            this.drButtonClassCheckDRToKernelDriverCommunication.Name = "drButtonClassCheckDRToKernelDriverCommunication";
            this.drButtonClassCheckDRToKernelDriverCommunication.Size = new System.Drawing.Size(254, 47);
            this.drButtonClassCheckDRToKernelDriverCommunication.TabIndex = 1;
            this.drButtonClassCheckDRToKernelDriverCommunication.TagEx = null;
            this.drButtonClassCheckDRToKernelDriverCommunication.Text = "Check Driver Communication to Kernelmode (devremdrv.sys)";
            this.drButtonClassCheckDRToKernelDriverCommunication.UseVisualStyleBackColor = true;
            this.drButtonClassCheckDRToKernelDriverCommunication.Click += new System.EventHandler(this.drButtonClassCheckDRToKernelDriverCommunication_Click);
            // 
            // timerPerformanceDataTimer
            // 
            this.timerPerformanceDataTimer.Interval = 500;
            this.timerPerformanceDataTimer.Tick += new System.EventHandler(this.timerPerformanceDataTimer_Tick);
            // 
            // drMenuStripClassMainMenu
            // 
            this.drMenuStripClassMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile,
            this.drToolStripMenuItemClassView});
            this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(694, 24);
            this.drMenuStripClassMainMenu.TabIndex = 11;
            this.drMenuStripClassMainMenu.TagEx = null;
            // 
            // drToolStripMenuItemClassFile
            // 
            this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassClose});
            this.drToolStripMenuItemClassFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassFile.TagEx = null;
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassClose
            // 
            this.drToolStripMenuItemClassClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassClose.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassClose.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassClose.Name = "drToolStripMenuItemClassClose";
            this.drToolStripMenuItemClassClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
            this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(137, 22);
            this.drToolStripMenuItemClassClose.TagEx = null;
            this.drToolStripMenuItemClassClose.Text = "&Hide";
            this.drToolStripMenuItemClassClose.Click += new System.EventHandler(this.drToolStripMenuItemClassClose_Click);
            // 
            // drToolStripMenuItemClassView
            // 
            this.drToolStripMenuItemClassView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostToolStripMenuItem,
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
            // topmostToolStripMenuItem
            // 
            this.topmostToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
            this.topmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.topmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.topmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
            this.topmostToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.topmostToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.topmostToolStripMenuItem.TagEx = null;
            this.topmostToolStripMenuItem.Text = "&Topmost";
            this.topmostToolStripMenuItem.Click += new System.EventHandler(this.topmostToolStripMenuItem_Click);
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
            // DRApplicationPerformanceDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(694, 453);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.Controls.Add(this.drTabControlClassPerformanceData);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "DRApplicationPerformanceDataForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "-";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.DRApplicationPerformanceDataForm_VisibleChanged);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DRApplicationPerformanceDataForm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRApplicationPerformanceDataForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DRApplicationPerformanceDataForm_KeyDown);
            this.drTabControlClassPerformanceData.ResumeLayout(false);
            this.tabPageApplicationCommands.ResumeLayout(false);
            this.tabPageApplicationGlobalSettings.ResumeLayout(false);
            this.tabPageProcessEnvironment.ResumeLayout(false);
            this.tabPageLoadedModules.ResumeLayout(false);
            this.drGroupBoxClassLoadedProcessModules.ResumeLayout(false);
            this.drSplitContainerClassModulesAndProperty.Panel1.ResumeLayout(false);
            this.drSplitContainerClassModulesAndProperty.Panel2.ResumeLayout(false);
            this.drSplitContainerClassModulesAndProperty.ResumeLayout(false);
            this.drGroupBoxClassLoadedModules.ResumeLayout(false);
            this.drGroupBoxClassmoduleProperties.ResumeLayout(false);
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Panel1.ResumeLayout(false);
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Panel2.ResumeLayout(false);
            this.drSplitContainerClassModuleDetailsAndVersionInfo.ResumeLayout(false);
            this.drGroupBoxClassModuleDetails.ResumeLayout(false);
            this.drGroupBoxClassModuleVersion.ResumeLayout(false);
            this.tabPageMiscellaneous.ResumeLayout(false);
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
