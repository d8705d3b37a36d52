/*
 * Shows live handle and memory statistics for one process in a two-column list view hosted by a
 * user control. The constructors build the list view first and then a fixed set of rows, each with
 * a label and a value sub-item; each query later rewrites only those value cells. Queries run on
 * each tick of a lazily created Windows Forms timer, which StartAutoQuery and StopAutoQuery
 * control, or once through RunManualQuery. A query opens the target process for its GDI and USER
 * object counts, reads the remaining figures from a Process object, and treats a process id of 0
 * as the id held in DRStaticData.DeviceRemoverProcess.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Classes
    {
    /// <summary>
    /// Application Perfromance Statistics Class
    /// </summary>
    sealed class DRApplicationPerformanceStatisticsClass : Classes.DRUserControlClass
        {
        #region Variables
        /// <summary>
        /// Process being measured; 0 stands for the id in DRStaticData.DeviceRemoverProcess, and
        /// the first query overwrites the 0 with that real id, so TargetProcessId returns the
        /// resolved id afterwards.
        /// </summary>
        int targetProcessId;
        /// <summary>
        /// Stays null until StartAutoQuery first runs, so StopAutoQuery and QueryInterval must cope
        /// with a missing timer.
        /// </summary>
        Timer timerQueryTimer;
        DRListViewExClass drListViewExClassApplicationStatistics;
        ColumnHeader columnHeaderName;
        ColumnHeader columnHeaderValue;
        /// <summary>
        /// Row fields are kept so each query can write straight into SubItems[1] of a known row
        /// without searching the list by key.
        /// </summary>
        ListViewItem lviUserObjects;
        ListViewItem lviGDIObjects;
        ListViewItem lviMaxWorkingSet;
        ListViewItem lviMinWorkingSet;
        ListViewItem lviNonpagedSystemMemorySize;
        ListViewItem lviPagedMemorySize;
        ListViewItem lviPagedSystemMemorySize;
        ListViewItem lviPeakPagedMemorySize;
        ListViewItem lviPeakVirtualMemorySize;
        ListViewItem lviPeakWorkingSet;
        ListViewItem lviPrivateMemorySize;
        ListViewItem lviPriviligedProcessorTime;
        ListViewItem lviProcessorAffinity;
        ListViewItem lviStartTime;
        ListViewItem lviTotalProcessorTime;
        ListViewItem lviUserProcessorTime;
        ListViewItem lviVirtualMemorySize;
        ListViewItem lviWorkingSetSize;
        /// <summary>
        /// Timer interval in milliseconds; a value of 0 or less is not passed to a new timer, which
        /// then keeps the Windows Forms default of 100 ms.
        /// </summary>
        int queryInterval;
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting this while a timer exists restarts the timer at once with the new interval;
        /// before StartAutoQuery the value is only stored and applied when the timer is created.
        /// </summary>
        public int QueryInterval
            {
            get
                {
                return queryInterval;
                }
            set
                {
                queryInterval = value;
                // The Windows Forms Timer rejects intervals below 1, so a value of 0 or less set
                // while the timer exists makes this setter throw after the timer has already been
                // stopped.
                UpdateQueryData();
                }
            }
        public int TargetProcessId
            {
            get
                {
                return targetProcessId;
                }
            set
                {
                // Only stores the id; the new process is first read on the next tick or manual
                // query.
                targetProcessId = value;
                }
            }
        /// <summary>
        /// Exposes the inner list view so callers can style it or find rows by their Name keys,
        /// such as "GDI_Objects_Count".
        /// </summary>
        public DRListViewExClass ListViewObject
            {
            get
                {
                return drListViewExClassApplicationStatistics;
                }
            }
        #endregion

        #region Lifetime Methods
        /// <summary>
        /// Constructor for Application Performance Statistics
        /// </summary>
        /// <param name="processId">target Process Id, if specified 0 then it takes current running application process id.</param>
        public DRApplicationPerformanceStatisticsClass(int processId)
            {
            // The id is assigned before the rows are built, but nothing is read until the first
            // query, so the order here does not affect results.
            targetProcessId = processId;
            // InitializeComponent must come first because it creates the list view that
            // InitializeInfoComponents adds rows to.
            InitializeComponent();
            InitializeInfoComponents();
            }
        /// <summary>
        /// Leaves targetProcessId at 0, so queries measure the DeviceRemover process.
        /// </summary>
        public DRApplicationPerformanceStatisticsClass()
            {
            InitializeComponent();
            InitializeInfoComponents();
            }
        /// <summary>
        /// Rows appear in the order they are added here, so GDI and USER counts come first even
        /// though their fields are declared in another order. Each row gets exactly one sub-item
        /// after its label, which makes SubItems[1] the value cell that the query writes into; "0"
        /// is shown until the first successful query.
        /// </summary>
        private void InitializeInfoComponents()
            {
            lviGDIObjects = new ListViewItem("GDI Objects Count: ");
            lviGDIObjects.Name = "GDI_Objects_Count";
            lviGDIObjects.SubItems.Add("0").Name = "GDI_Objects_Count_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviGDIObjects);

            lviUserObjects = new ListViewItem("USER Objects Count: ");
            lviUserObjects.Name = "USER_Objects_Count";
            lviUserObjects.SubItems.Add("0").Name = "USER_Objects_Count_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviUserObjects);

            lviMaxWorkingSet = new ListViewItem("Maximum Working Set: ");
            lviMaxWorkingSet.Name = "Maximum_Working_Set";
            lviMaxWorkingSet.SubItems.Add("0").Name = "Maximum_Working_Set_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviMaxWorkingSet);

            lviMinWorkingSet = new ListViewItem("Minimum Working Set: ");
            lviMinWorkingSet.Name = "Minimum_Working_Set";
            lviMinWorkingSet.SubItems.Add("0").Name = "Minimum_Working_Set_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviMinWorkingSet);

            lviNonpagedSystemMemorySize = new ListViewItem("Nonpaged System Memory Size: ");
            lviNonpagedSystemMemorySize.Name = "Nonpaged_System_Memory_Size";
            lviNonpagedSystemMemorySize.SubItems.Add("0").Name = "Nonpaged_System_Memory_Size_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviNonpagedSystemMemorySize);

            lviPagedMemorySize = new ListViewItem("Paged Memory Size: ");
            lviPagedMemorySize.Name = "Paged_Memory_Size";
            lviPagedMemorySize.SubItems.Add("0").Name = "Paged_Memory_Size_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviPagedMemorySize);

            lviPagedSystemMemorySize = new ListViewItem("Paged System Memory Size: ");
            lviPagedSystemMemorySize.Name = "Paged_System_Memory_Size";
            lviPagedSystemMemorySize.SubItems.Add("0").Name = "Paged_System_Memory_Size_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviPagedSystemMemorySize);

            lviPeakPagedMemorySize = new ListViewItem("Peak Paged Memory Size: ");
            lviPeakPagedMemorySize.Name = "Peak_Paged_Memory_Size";
            lviPeakPagedMemorySize.SubItems.Add("0").Name = "Peak_Paged_Memory_Size_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviPeakPagedMemorySize);

            lviPeakVirtualMemorySize = new ListViewItem("Peak Virtual Memory Size: ");
            lviPeakVirtualMemorySize.Name = "Peak_Virtual_Memory_Size";
            lviPeakVirtualMemorySize.SubItems.Add("0").Name = "Peak_Virtual_Memory_Size_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviPeakVirtualMemorySize);

            lviPeakWorkingSet = new ListViewItem("Peak Working Set: ");
            lviPeakWorkingSet.Name = "Peak_Working_Set";
            lviPeakWorkingSet.SubItems.Add("0").Name = "Peak_Working_Set_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviPeakWorkingSet);

            lviPrivateMemorySize = new ListViewItem("Private Memory Size: ");
            lviPrivateMemorySize.Name = "Private_Memory_Size";
            lviPrivateMemorySize.SubItems.Add("0").Name = "Private_Memory_Size_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviPrivateMemorySize);

            lviPriviligedProcessorTime = new ListViewItem("Priviliged Processor Time: ");
            lviPriviligedProcessorTime.Name = "Priviliged_Processor_Time";
            lviPriviligedProcessorTime.SubItems.Add("0").Name = "Priviliged_Processor_Time_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviPriviligedProcessorTime);

            lviProcessorAffinity = new ListViewItem("Processor Affinity: ");
            lviProcessorAffinity.Name = "Processor_Affinity";
            lviProcessorAffinity.SubItems.Add("0").Name = "Processor_Affinity_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviProcessorAffinity);

            lviStartTime = new ListViewItem("Process start Time: ");
            lviStartTime.Name = "Process_Start_Time";
            lviStartTime.SubItems.Add("0").Name = "Process_Start_Time_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviStartTime);

            lviTotalProcessorTime = new ListViewItem("Total Processor Time: ");
            lviTotalProcessorTime.Name = "Total_Processor_Time";
            lviTotalProcessorTime.SubItems.Add("0").Name = "Total_Processor_Time_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviTotalProcessorTime);

            lviUserProcessorTime = new ListViewItem("User Processor Time: ");
            lviUserProcessorTime.Name = "User_Processor_Time";
            lviUserProcessorTime.SubItems.Add("0").Name = "User_Processor_Time_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviUserProcessorTime);

            lviVirtualMemorySize = new ListViewItem("Virtual Memory Size: ");
            lviVirtualMemorySize.Name = "Virtual_Memory_Size";
            lviVirtualMemorySize.SubItems.Add("0").Name = "Virtual_Memory_Size_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviVirtualMemorySize);

            lviWorkingSetSize = new ListViewItem("Working Set Size: ");
            lviWorkingSetSize.Name = "Working_Set_Size";
            lviWorkingSetSize.SubItems.Add("0").Name = "Working_Set_Size_Data";
            drListViewExClassApplicationStatistics.Items.Add(lviWorkingSetSize);
            }
        /// <summary>
        /// This hides the inherited Dispose instead of overriding it. When disposed through the
        /// base type, the Dispose(bool) override below releases the timer.
        /// </summary>
        public void Dispose()
            {
            // Releases the timer's Tick subscription and native resources before the control
            // itself is disposed.
            if (timerQueryTimer != null)
                timerQueryTimer.Dispose();

            base.Dispose(true);
            }
        protected override void Dispose(bool disposing)
            {
            // Only disposes the timer on an explicit dispose; during finalization the timer is
            // left to its own cleanup.
            if (disposing && timerQueryTimer != null)
                timerQueryTimer.Dispose();
            base.Dispose(disposing);
            }
        #endregion

        #region Query Monitoring Settings
        /// <summary>
        /// Returns false when auto query was never started, because the null timer throws and the
        /// exception is caught here.
        /// </summary>
        public bool StopAutoQuery()
            {
            try
                {
                timerQueryTimer.Enabled = false;
                timerQueryTimer.Stop();
                return true;
                }
            catch
                {
                return false;
                }
            }
        public bool StartAutoQuery()
            {
            try
                {
                // The timer and its Tick handler are created only once, so repeated Start calls
                // never add a second handler that would run each query twice.
                if (timerQueryTimer == null)
                    {
                    timerQueryTimer = new Timer();
                    timerQueryTimer.Tick += new EventHandler(timerQueryTimer_Tick);
                    // Only a positive interval is applied here; later changes go through the
                    // QueryInterval setter.
                    if (queryInterval > 0)
                        timerQueryTimer.Interval = queryInterval;
                    }
                timerQueryTimer.Enabled = true;
                timerQueryTimer.Start();
                return true;
                }
            catch
                {
                return false;
                }
            }
        /// <summary>
        /// Forcefully Query once
        /// </summary>
        /// <returns></returns>
        public bool RunManualQuery()
            {
            try
                {
                // Runs the same routine as a timer tick on the caller's thread; that routine
                // swallows its own errors, so true means the query ran, not that every value was
                // read.
                timerQueryTimer_Tick(null, null);
                return true;
                }
            catch
                {
                return false;
                }
            }
        /// <summary>
        /// Runs on the UI thread because Windows Forms timers raise Tick there, which lets it touch
        /// the list view items directly. BeginUpdate before the try and EndUpdate in the finally
        /// keep the redraw suspended for every value change and make sure it always resumes.
        /// </summary>
        private void timerQueryTimer_Tick(object sender, EventArgs e)
            {
            // let's start the list view object.
            drListViewExClassApplicationStatistics.BeginUpdate();
            // create a handle
            IntPtr prochandle = IntPtr.Zero;
            // Any failure jumps to the empty catch, so rows already written keep their new values
            // while later rows keep those from the previous query.
            try
                {
                Int32 rtnValueGDI = 0;
                Int32 rtnValueUSER = 0;
                // sets value to current process, so if 0, we set to DeviceRemover Process.
                if (targetProcessId == 0)
                    targetProcessId = Globals.DRStaticData.DeviceRemoverProcess.ProcessId;
                // let's open the process.
                prochandle = Kernel32API.OpenProcess(ProcessAccessFlags.QueryInformation, false, targetProcessId);
                // A zero handle means OpenProcess failed; the Win32Exception picks up the last
                // Win32 error and is then swallowed, so no value in this pass is updated.
                if (prochandle == IntPtr.Zero)
                    {
                    // not succeed, then leave.....
                    throw new System.ComponentModel.Win32Exception();
                    }
                // Let's read the GDI OBJECT Count
                rtnValueGDI = (Int32)User32API.GetGuiResources(prochandle, GUIObjectFlags.GR_GDIOBJECTS);
                // set the count info
                lviGDIObjects.SubItems[1].Text = rtnValueGDI.ToString();
                // Let's read the USer Object Count
                rtnValueUSER = (Int32)User32API.GetGuiResources(prochandle, GUIObjectFlags.GR_USEROBJECTS);
                // set the count info
                lviUserObjects.SubItems[1].Text = rtnValueUSER.ToString();

                // Disposing the Process object frees the handle it holds; this handle is separate
                // from the one opened above, which the finally block closes.
                using (Process p = Process.GetProcessById(targetProcessId))
                    {
                    // binary converted to text
                    lviNonpagedSystemMemorySize.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.NonpagedSystemMemorySize64);
                    lviPagedMemorySize.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.PagedMemorySize64);
                    lviPagedSystemMemorySize.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.PagedSystemMemorySize64);
                    lviPeakPagedMemorySize.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.PeakPagedMemorySize64);
                    lviPeakVirtualMemorySize.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.PeakVirtualMemorySize64);
                    lviPeakWorkingSet.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.PeakWorkingSet64);
                    lviPrivateMemorySize.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.PrivateMemorySize64);
                    // time converted into string.
                    lviPriviligedProcessorTime.SubItems[1].Text = p.PrivilegedProcessorTime.ToString();
                    // Shows the affinity mask as a number, where each set bit allows one
                    // processor; for example 3 means processors 0 and 1.
                    lviProcessorAffinity.SubItems[1].Text = p.ProcessorAffinity.ToString();
                    // time converted to text.
                    lviStartTime.SubItems[1].Text = p.StartTime.ToString();

                    // time converted to text
                    lviTotalProcessorTime.SubItems[1].Text = p.TotalProcessorTime.ToString();
                    // time converted to text
                    lviUserProcessorTime.SubItems[1].Text = p.UserProcessorTime.ToString();
                    // binary converted to text
                    lviVirtualMemorySize.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.VirtualMemorySize64);
                    // binary converted to text
                    lviWorkingSetSize.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.WorkingSet64);
                    // Mono cannot read the working set limits on Linux (it throws), so they come last.
                    lviMaxWorkingSet.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.MaxWorkingSet);
                    // Reading the working set limits needs more access than the other values, so a
                    // failure here still leaves every earlier row updated.
                    lviMinWorkingSet.SubItems[1].Text = DRStaticMethods.BinaryDataOperations.ConvertToMBString(p.MinWorkingSet);
                    }
                }
            // Don not care about any exceptions.
            catch
                { }
            finally
                {
                // close the handle to the process
                if (prochandle != IntPtr.Zero)
                    Kernel32API.CloseHandle(prochandle);
                // let's end the list view items, so that it shows the statistics
                drListViewExClassApplicationStatistics.EndUpdate();
                }
            }
        /// <summary>
        /// Stop and Start around the change make the new interval count from now rather than from
        /// the previous tick.
        /// </summary>
        private void UpdateQueryData()
            {
            // Before StartAutoQuery there is no timer, and StartAutoQuery applies queryInterval
            // itself when it creates one.
            if (timerQueryTimer == null)
                return;
            timerQueryTimer.Stop();
            timerQueryTimer.Interval = queryInterval;
            timerQueryTimer.Start();
            }
        #endregion

        /// <summary>
        /// Docks the list view to fill the control and uses the Details view, which is needed for
        /// the Value column to show sub-items. The column widths of 100 and 78 add up to 178, just
        /// inside the control's 182 pixel width.
        /// </summary>
        private void InitializeComponent()
            {
            this.drListViewExClassApplicationStatistics = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // drListViewExClassApplicationStatistics
            // 
            this.drListViewExClassApplicationStatistics.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderValue});
            this.drListViewExClassApplicationStatistics.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassApplicationStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassApplicationStatistics.DontEraseBackground = false;
            this.drListViewExClassApplicationStatistics.DropDownMenuShowAllowed = false;
            this.drListViewExClassApplicationStatistics.FullRowSelect = true;
            this.drListViewExClassApplicationStatistics.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.drListViewExClassApplicationStatistics.HideSelection = false;
            this.drListViewExClassApplicationStatistics.Location = new System.Drawing.Point(0, 0);
            this.drListViewExClassApplicationStatistics.MouseFromMenuClicked = false;
            this.drListViewExClassApplicationStatistics.MultiSelect = false;
            this.drListViewExClassApplicationStatistics.Name = "drListViewExClassApplicationStatistics";
            this.drListViewExClassApplicationStatistics.ShowItemToolTips = true;
            this.drListViewExClassApplicationStatistics.Size = new System.Drawing.Size(182, 164);
            this.drListViewExClassApplicationStatistics.TabIndex = 0;
            this.drListViewExClassApplicationStatistics.TagEx = null;
            this.drListViewExClassApplicationStatistics.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassApplicationStatistics.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 100;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            this.columnHeaderValue.Width = 78;
            // 
            // DRApplicationPerformanceStatisticsClass
            // 
            this.Controls.Add(this.drListViewExClassApplicationStatistics);
            this.Name = "DRApplicationPerformanceStatisticsClass";
            this.Size = new System.Drawing.Size(182, 164);
            this.ResumeLayout(false);

            }
        }
    }
