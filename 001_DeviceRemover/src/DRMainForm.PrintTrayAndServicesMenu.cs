/*
 * Gives the main form its printing, tray-restore and services context-menu behaviour.
 * PrintCurrentView picks the view from the selected tab and renders it to text in
 * CompleteViewToPrint and SingleStringToPrint. It then hands the document to the print or preview
 * dialog. printDocumentDeviceRemover_PrintPage consumes SingleStringToPrint page by page and
 * restores it from CompleteViewToPrint once the last page is done. The drivers-and-services menu
 * Opening handler reads the selected list item, builds a ServiceController for it, and enables,
 * relabels and tags the menu items from the service's capabilities, status, start type and process
 * id. Errors in printing and menu preparation are logged and shown in DRExceptionForm instead of
 * propagating.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using System.ServiceProcess;
using System.Windows.Forms;

using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;

using DRCommonMethods                = DeviceRemover.Globals.DRStaticMethods;
using ObjectMenuOperationKind        = DeviceRemover.Globals.DRDataStructures.ObjectMenuOperationKind;
using DRExceptionForm                = DeviceRemover.Forms.DRExceptionForm;

#endregion



namespace DeviceRemover
{
    /// <summary>
    /// Device Remover Main Form
    /// </summary>
    internal partial class DRMainForm : DRBaseForm
    {
        #region Printing Methods ...


        /// <summary>
        /// Prints whichever view is on the selected tab. The tabs are tested in order: devices
        /// tree, devices list, drivers and services, memory-loaded drivers, then any tab holding
        /// the running-processes list. If none matches, or the user cancels the print dialog,
        /// nothing is generated or printed. Each branch follows the same sequence: attach the
        /// document to the preview dialog, name it after the machine, ask for a printer, render the
        /// view to text while the working form shows progress, then print directly or through the
        /// preview.
        /// </summary>
        private void PrintCurrentView()
        {
            // Declared outside the try so the catch can close it if rendering fails after it was
            // shown; it stays null only if its constructor throws.
            DRDRWorkingForm               drDRWorkingForm                 = null;

            try
            {
                /*
                    Generate the Working Form
                */

                drDRWorkingForm = new DRDRWorkingForm(this);

                // Set on every call, before any tab is examined, so it becomes true even when
                // nothing ends up printed.
                DRStaticData.DeviceRemoverEnvironment.IsAppEnvironmentExitNeeded  = true;

                /*
                    Check the selected tab ...
                */

                if (tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesTree)
                {
                    // Example: on a machine named PC1 this job is named "Devices Tree on PC1".
                    printDocumentDeviceRemover.DocumentName = "Devices Tree on " + DRStaticData.WindowsEnvironment.MachineName;

                    // The preview dialog renders through this same PrintDocument, so preview and
                    // real print both run the same PrintPage handler and share the same pair of
                    // strings.
                    printPreviewDialogDeviceRemover.Document = printDocumentDeviceRemover;

                    // Generation only starts after the user confirms a printer; cancelling here
                    // leaves both print strings and the working form untouched.
                    if (printDialogDeviceRemover.ShowDialog() == DialogResult.OK)
                    {
                        // The working form appears only once there is work to do and carries the
                        // progress message while the text is built.
                        drDRWorkingForm.Show();
                        drDRWorkingForm.ProgressBarMessage  = "Generating Devices Tree Document, please wait ...";

                        // The tree is flattened into one string; the working form is passed by ref
                        // so the helper can report progress on it.
                        CompleteViewToPrint                 = DRCommonMethods.TreeViewOperations.GenerateDevicesTreeViewTextRepresentaton(drTreeViewDRAvailableDevicesTree, ref drDRWorkingForm);
                        // Two copies are kept: SingleStringToPrint is consumed by PrintPage as
                        // pages are emitted, while CompleteViewToPrint keeps the full text so it
                        // can be restored after the last page.
                        SingleStringToPrint                 = CompleteViewToPrint;

                        // Copies the printer, copy count and page range chosen in the dialog onto
                        // the document that will actually print.
                        printDocumentDeviceRemover.PrinterSettings  = printDialogDeviceRemover.PrinterSettings;

                        // The working form is closed before the Yes/No question, so it is gone
                        // whether the user then previews, prints or declines.
                        drDRWorkingForm.Close(true);

                        // Yes routes through the preview dialog; No prints at once.
                        if (MessageBox.Show("Do you want to see a preview of the Document\nbefore it will be printed?", this.Text, 
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question)   == DialogResult.Yes)
                        {
                            // After a preview, printing happens only if the preview dialog returns
                            // OK. Because the preview already ran PrintPage to the end,
                            // SingleStringToPrint has been reset to the full text, so Print starts
                            // again from the first page.
                            if (printPreviewDialogDeviceRemover.ShowDialog()        == DialogResult.OK) 
                            {
                                printDocumentDeviceRemover.Print();
                            }
                        }
                        else
                        {
                            // Direct print; PrintPage runs once per page until the string is used
                            // up.
                            printDocumentDeviceRemover.Print();
                        }
                    }
                }
                else
                {
                    // Reached when the tree tab is not selected. It follows the same sequence as
                    // the tree branch, but the list is rendered through the quoted list-view
                    // helper with its own heading.
                    if (tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesList)
                    {
                        printPreviewDialogDeviceRemover.Document = printDocumentDeviceRemover;

                        printDocumentDeviceRemover.DocumentName  = "Devices List on " + DRStaticData.WindowsEnvironment.MachineName;

                        if (printDialogDeviceRemover.ShowDialog() == DialogResult.OK)
                        {
                            drDRWorkingForm.Show();
                            drDRWorkingForm.ProgressBarMessage  = "Generating Devices List Document, please wait ...";

                            // The last argument is the heading passed to the text generator for
                            // this list.
                            CompleteViewToPrint                 = DRCommonMethods.ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(drListViewDRAvailableDevicesList, ref drDRWorkingForm,
                                                                    "Details: Devices on System");
                            SingleStringToPrint                 = CompleteViewToPrint;

                            printDocumentDeviceRemover.PrinterSettings  = printDialogDeviceRemover.PrinterSettings;

                            drDRWorkingForm.Close(true);

                            if (MessageBox.Show("Do you want to see a preview of the Document\nbefore it will be printed?", this.Text, 
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)   == DialogResult.Yes)
                            {
                                if (printPreviewDialogDeviceRemover.ShowDialog()        == DialogResult.OK) 
                                {
                                    printDocumentDeviceRemover.Print();
                                }
                            }
                            else
                            {
                                printDocumentDeviceRemover.Print();
                            }
                        }
                    }

                    else
                    {
                        //
                        // Print the Drivers and Services List ...
                        //

                        if (tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDriversAndServices)
                        {
                            // Same sequence for the drivers and services list view, with its own
                            // job name and heading.
                            printPreviewDialogDeviceRemover.Document = printDocumentDeviceRemover;

                            printDocumentDeviceRemover.DocumentName  = "Drivers/Services List on " + DRStaticData.WindowsEnvironment.MachineName;

                            if (printDialogDeviceRemover.ShowDialog() == DialogResult.OK)
                            {
                                drDRWorkingForm.Show();
                                drDRWorkingForm.ProgressBarMessage  = "Generating Drivers/Services List Document, please wait ...";

                                CompleteViewToPrint                 = DRCommonMethods.ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(drListViewExClassDriversAndServices, ref drDRWorkingForm,
                                                                        "Details: Drivers/Services on System");
                                SingleStringToPrint                 = CompleteViewToPrint;

                                printDocumentDeviceRemover.PrinterSettings  = printDialogDeviceRemover.PrinterSettings;

                                drDRWorkingForm.Close(true);

                                if (MessageBox.Show("Do you want to see a preview of the Document\nbefore it will be printed?", this.Text, 
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question)   == DialogResult.Yes)
                                {
                                    if (printPreviewDialogDeviceRemover.ShowDialog()        == DialogResult.OK) 
                                    {
                                        printDocumentDeviceRemover.Print();
                                    }
                                }
                                else
                                {
                                    printDocumentDeviceRemover.Print();
                                }
                            }
                        }

                        else
                        {
                            //
                            // Print the Loaded Memory Drivers List ...
                            //

                            if (tabControlDRDevicesListAndTree.SelectedTab == this.tabPageMemoryLoadedDrivers)
                            {
                                // Same sequence for the memory-loaded drivers list view.
                                printPreviewDialogDeviceRemover.Document = printDocumentDeviceRemover;

                                printDocumentDeviceRemover.DocumentName  = "Loaded Memory Drivers List on " + DRStaticData.WindowsEnvironment.MachineName;

                                if (printDialogDeviceRemover.ShowDialog() == DialogResult.OK)
                                {
                                    drDRWorkingForm.Show();
                                    drDRWorkingForm.ProgressBarMessage  = "Generating Loaded Memory Drivers List Document, please wait ...";

                                    CompleteViewToPrint                 = DRCommonMethods.ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(drListViewExClassInMemoryLoadedDrivers, ref drDRWorkingForm,
                                                                            "Details: Loaded Memory Drivers on System");
                                    SingleStringToPrint                 = CompleteViewToPrint;

                                    printDocumentDeviceRemover.PrinterSettings  = printDialogDeviceRemover.PrinterSettings;

                                    drDRWorkingForm.Close(true);

                                    if (MessageBox.Show("Do you want to see a preview of the Document\nbefore it will be printed?", this.Text, 
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question)   == DialogResult.Yes)
                                    {
                                        if (printPreviewDialogDeviceRemover.ShowDialog()        == DialogResult.OK) 
                                        {
                                            printDocumentDeviceRemover.Print();
                                        }
                                    }
                                    else
                                    {
                                        printDocumentDeviceRemover.Print();
                                    }
                                }
                            }

                            else
                            {
                                //
                                // Print the System Running Processes List ...
                                //

                                if ((tabControlDRDevicesListAndTree.SelectedTab != null) && tabControlDRDevicesListAndTree.SelectedTab.Contains(drListViewExClassSystemRunningProcesses))
                                {
                                    // This branch is entered when the selected tab, checked for
                                    // null first, contains the running-processes list view among
                                    // its child controls, rather than by comparing the tab itself.
                                    // With no selected tab, every test fails and nothing is
                                    // printed.
                                    printPreviewDialogDeviceRemover.Document = printDocumentDeviceRemover;

                                    printDocumentDeviceRemover.DocumentName  = "System Running Processes List on " + DRStaticData.WindowsEnvironment.MachineName;

                                    if (printDialogDeviceRemover.ShowDialog() == DialogResult.OK)
                                    {
                                        drDRWorkingForm.Show();
                                        drDRWorkingForm.ProgressBarMessage  = "Generating System Running Processes List Document, please wait ...";

                                        CompleteViewToPrint                 = DRCommonMethods.ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(drListViewExClassSystemRunningProcesses, ref drDRWorkingForm,
                                                                                "Details: System Running Processes on System");
                                        SingleStringToPrint                 = CompleteViewToPrint;

                                        printDocumentDeviceRemover.PrinterSettings  = printDialogDeviceRemover.PrinterSettings;

                                        drDRWorkingForm.Close(true);

                                        if (MessageBox.Show("Do you want to see a preview of the Document\nbefore it will be printed?", this.Text, 
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question)   == DialogResult.Yes)
                                        {
                                            if (printPreviewDialogDeviceRemover.ShowDialog()        == DialogResult.OK) 
                                            {
                                                printDocumentDeviceRemover.Print();
                                            }
                                        }
                                        else
                                        {
                                            printDocumentDeviceRemover.Print();
                                        }
                                    }
                                }                                
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Closed only if it was created; the exception can arise before or after the form
                // was shown.
                if (drDRWorkingForm != null)
                {
                    drDRWorkingForm.Close(true); 
                }

                // The error goes to the debugger output and to the message log before the dialog
                // is shown.
                DRCommonMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");

                WriteMessageLog("Error: " + exc.ToString());

                // A StackTrace with file information is captured here, inside the catch, and
                // passed with the exception to the modal error form.
                DRExceptionForm drExceptionform = new DRExceptionForm(this, exc, new StackTrace(true));

                drExceptionform.ShowDialog();
            }
        }

        /// <summary>
        /// Handle multiple treeviews instancing the printing process ...
        /// </summary>
        /// <param name="drTreeViewExClass"></param>

        private void PrintCurrentTree(DRTreeViewExClass drTreeViewExClass)
        {
            // Delegates to PrintCurrentView, which decides what to print from the selected tab,
            // not from the tree passed in.
            PrintCurrentView();
        }


        /// <summary>
        /// Print Devices List or Tree Toolstrip mouse click event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void toolStripButtonPrintDevices_Click(object sender, EventArgs e)
        {
            // The toolbar button prints the currently selected view; the tab decides which one.
            PrintCurrentView();
        }

        #endregion



        #region Application Control Events Handling

        /// <summary>
        /// NotifyIcon Mouse Double Click Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void notifyIconDRTrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left-button double click restores the window; other buttons do nothing.
            if (e.Button == MouseButtons.Left)
            {
                // Toggles the check mark of the send-to-tray menu item.
                sendDeviceRemoverToTrayToolStripMenuItem.Checked   = !sendDeviceRemoverToTrayToolStripMenuItem.Checked;

                this.Visible                                        = true;

                // The icon's Tag must hold a boxed FormWindowState, and the window is restored to
                // that state. A Tag of another type throws InvalidCastException, and a null Tag
                // throws NullReferenceException on unboxing.
                this.WindowState                                    = (FormWindowState)notifyIconDRTrayIcon.Tag;

                // The tray icon is hidden once the form is visible again.
                notifyIconDRTrayIcon.Visible                        = false;

                WriteMessageLog("Application recovered from Tray ...");
            }
        }



        #endregion


        #region Printer Handling ...

        /// <summary>
        /// Printing the document
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void printDocumentDeviceRemover_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Filled by MeasureString with how many characters of the remaining text fit inside
            // the page margins.
            int    printedCharactersCount  = 0;
            // Filled by MeasureString with the number of lines those characters occupy; only the
            // character count is used afterwards.
            int    printedLinesCount       = 0;


            // Measures with the same font, margin size and GenericTypographic format as DrawString
            // below, so the character count matches what is drawn on this page.
            e.Graphics.MeasureString(SingleStringToPrint, this.Font, e.MarginBounds.Size, 
                StringFormat.GenericTypographic, out printedCharactersCount, out printedLinesCount);

            // Draws the remaining string into the margin rectangle; whatever lies beyond the
            // characters counted above is left for the following pages.
            e.Graphics.DrawString(SingleStringToPrint, this.Font, Brushes.Black, 
                e.MarginBounds, StringFormat.GenericTypographic);

            // Drops the characters already placed. Example: with 5000 characters and 1800 fitting
            // per page, the string shrinks to 3200, then 1400, then 0, giving three pages.
            SingleStringToPrint   = SingleStringToPrint.Substring(printedCharactersCount);

            // The print system calls this handler again for another page while HasMorePages is
            // true.
            e.HasMorePages        = (SingleStringToPrint.Length > 0);

            if(!e.HasMorePages)
            {
                // After the last page the full text is restored, so a later print, or a print
                // after the preview, starts from the beginning again.
                SingleStringToPrint   = CompleteViewToPrint;
            }

            // Lets pending window messages be processed between pages.
            Application.DoEvents();
        }


        /// <summary>
        /// Three-way toggle for the performance data window. If it is visible but without focus, it
        /// is brought to front and stays checked. If it is visible and focused, it is hidden and
        /// unchecked. If it is hidden, it is shown and checked.
        /// </summary>
        private void showApplicationPerformanceDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DRAppPerfDataForm.Visible)
            {
                if (!DRCommonMethods.ControlOperations.HasWindowFocus(DRAppPerfDataForm.Handle))
                {
                    DRAppPerfDataForm.BringToFront();
                }
                else
                {
                    showApplicationPerformanceDataToolStripMenuItem.Checked = false;

                    DRAppPerfDataForm.Hide();
                }
            }
            else
            {
                showApplicationPerformanceDataToolStripMenuItem.Checked = true;

                DRAppPerfDataForm.Show(false, false);
            }
        }

        #endregion

        /// <summary>
        /// Prepares the drivers and services context menu as it opens. With an empty list, the
        /// strip is disabled and its service items read N/A with null Tags. With items but no
        /// selection, the strip is disabled and the handler returns early. Otherwise the service
        /// items are labelled with the selected item's text, used as the service name, and enabled
        /// according to the service's capabilities, status and start type. The copy and search
        /// submenus are then rebuilt from the selected item.
        /// </summary>
        private void drContextMenuStripClassDriversAndServices_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Convert.ToBoolean on the count is true for any non-zero value, so the
                // checked-items entry is enabled as soon as one item is checked, regardless of
                // selection.
                checkedDriversAndServicesdrToolStripMenuItemClass.Enabled           = Convert.ToBoolean(drListViewExClassDriversAndServices.CheckedItems.Count);

                if (drListViewExClassDriversAndServices.Items.Count != 0)
                {
                    // Everything is switched on first, and the steps below switch items off by
                    // capability and status. Later assignments override earlier ones, so their
                    // order matters.
                    drContextMenuStripClassDriversAndServices.Enabled                   = true;
                    startToolStripMenuItem.Enabled                                      = true;
                    stopToolStripMenuItem.Enabled                                       = true;
                    continueToolStripMenuItem.Enabled                                   = true;
                    restartToolStripMenuItem.Enabled                                    = true;
                    pauseToolStripMenuItem.Enabled                                      = true;
                    propertiesToolStripMenuItem.Enabled                                 = true;
                    openRegistryEditorToolStripMenuItem.Enabled                         = true;
                    drToolStripMenuItemClassSaveServiceInformation.Enabled              = true;

                    // Without a selection the whole strip is disabled. Returning here also skips
                    // the clearing and rebuilding of the copy and search submenus at the end, so
                    // they keep their previous entries.
                    if (drListViewExClassDriversAndServices.SelectedItems.Count == 0)
                    {
                        drContextMenuStripClassDriversAndServices.Enabled      = false;
                        return;
                    }

                    // Only the first selected item is used, even when several are selected.
                    ListViewItem        listViewItem        = drListViewExClassDriversAndServices.SelectedItems[0];

                    String              serviceNameToCheck  = listViewItem.Text;

                    // The controller targets the named service on the machine from the environment
                    // data. Its properties are queried below, and if the service cannot be queried
                    // they throw into the outer catch.
                    ServiceController   serviceToCheck      = new ServiceController(serviceNameToCheck, DRStaticData.WindowsEnvironment.MachineName);

                    // Kept on the strip's Tag so the selected service's controller is reachable
                    // from the menu itself.
                    drContextMenuStripClassDriversAndServices.Tag       = serviceToCheck;

                    try
                    {
                        // Enabled up front; any failure in this block disables them again in the
                        // catch.
                        terminateServiceOrDriverProcessdrToolStripMenuItemClass.Enabled     = true;
                        drToolStripMenuItemClassGoToServiceProcess.Enabled                  = true;

                        // The process id comes from the subitem keyed ServiceProcessId. A missing
                        // subitem or non-numeric text throws, which also lands in the catch below.
                        int     serviceProcessId                                            = Convert.ToInt32(listViewItem.SubItems["ServiceProcessId"].Text);

                        // Ids 0 and 4 are refused by throwing, which reuses the catch to show both
                        // process items as N/A.
                        if ((serviceProcessId == 0) || (serviceProcessId == 4))
                        {
                            throw new Exception("PROCESS_ACCESS_NOT_ALLOWED");
                        }

                        // GetProcessById throws ArgumentException if no running process has that
                        // id, again routing to the catch.
                        Process     serviceOrDriverProcess      = Process.GetProcessById(serviceProcessId);

                        // Example: process svchost with id 1234 gives the label "Terminate Process
                        // [svchost(1234)]".
                        terminateServiceOrDriverProcessdrToolStripMenuItemClass.Text        = "Terminate Process [" + serviceOrDriverProcess.ProcessName + "(" + serviceProcessId.ToString() + ")]";
                        drToolStripMenuItemClassGoToServiceProcess.Text                     = "Go to Process [" + serviceOrDriverProcess.ProcessName + "(" + serviceProcessId.ToString() + ")]";

                        //
                        // The following code stores the process and service/driver controller pair ...
                        //

                        terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag        = (Object)new Object[2] { serviceOrDriverProcess, 
                                                                                                                     serviceToCheck};
                        // Both items carry the same two-element layout, process first and
                        // controller second, so either item gives access to both objects.
                        drToolStripMenuItemClassGoToServiceProcess.Tag                     = (Object)new Object[2] { serviceOrDriverProcess, 
                                                                                                                     serviceToCheck};
                    }
                    catch (Exception)
                    {
                        // On any failure, both process items show N/A followed by the service name
                        // and are disabled, and the terminate item's Tag is cleared.
                        terminateServiceOrDriverProcessdrToolStripMenuItemClass.Text        = "Terminate Process [N/A] for " + serviceToCheck.ServiceName;
                        terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag         = null;
                        drToolStripMenuItemClassGoToServiceProcess.Text                     = "Go to Process [N/A] " + serviceToCheck.ServiceName;
                        terminateServiceOrDriverProcessdrToolStripMenuItemClass.Enabled     = false;
                        terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag         = null;
                        drToolStripMenuItemClassGoToServiceProcess.Enabled                  = false;
                    }

                    // Capability checks: pause and continue follow CanPauseAndContinue, stop
                    // follows CanStop, and restart is allowed only where stop is.
                    pauseToolStripMenuItem.Enabled             = serviceToCheck.CanPauseAndContinue;
                    continueToolStripMenuItem.Enabled          = pauseToolStripMenuItem.Enabled;
                    stopToolStripMenuItem.Enabled              = serviceToCheck.CanStop;
                    // Start, registry key, enable, disable and delete are switched on
                    // unconditionally here; status and start type narrow them below.
                    startToolStripMenuItem.Enabled             = true;
                    openRegistryKeyForToolStripMenuItem.Enabled= true;
                    restartToolStripMenuItem.Enabled           = stopToolStripMenuItem.Enabled;
                    disableToolStripMenuItem.Enabled           = true;
                    enableToolStripMenuItem.Enabled            = true;
                    deleteToolStripMenuItem.Enabled            = true;

                    // A running or starting service cannot be started or continued. Example: a
                    // running service that can pause and stop, with a start type other than
                    // disabled, ends with pause, stop, restart and Disable on, and start, continue
                    // and Enable off.
                    if ((serviceToCheck.Status == ServiceControllerStatus.Running) || (serviceToCheck.Status == ServiceControllerStatus.StartPending))
                    {
                        startToolStripMenuItem.Enabled             = false;
                        continueToolStripMenuItem.Enabled          = false;
                    }

                    // For a paused service, pause, start and restart are turned off; continue and
                    // stop keep their capability-based values.
                    if (serviceToCheck.Status == ServiceControllerStatus.Paused)
                    {
                        pauseToolStripMenuItem.Enabled             = false;
                        startToolStripMenuItem.Enabled             = false;
                        restartToolStripMenuItem.Enabled           = false;
                    }

                    // The start type is read through a helper and compared as an int with the
                    // SERVICE_DISABLED value of the project's enum.
                    int     serviceSelectedStartType    = DRCommonMethods.ServiceOperations.GetServiceStartType(serviceToCheck, DRStaticData.WindowsEnvironment.MachineName);

                    // Suffix appended to the start, stop, pause, continue and restart labels; it
                    // stays empty for a service that is neither disabled nor pending.
                    String  serviceStatusCommentariy    = String.Empty;

                    // Disabled services and services in any pending state get a restricted menu
                    // with no pause, continue, start or restart.
                    if ((serviceSelectedStartType == (int)DRDataStructures.ServiceStartType.SERVICE_DISABLED) ||
                        (serviceToCheck.Status == ServiceControllerStatus.ContinuePending)                    ||
                        (serviceToCheck.Status == ServiceControllerStatus.PausePending)                       ||
                        (serviceToCheck.Status == ServiceControllerStatus.StartPending)                       ||
                        (serviceToCheck.Status == ServiceControllerStatus.StopPending))
                    {
                        pauseToolStripMenuItem.Enabled              = false;
                        continueToolStripMenuItem.Enabled           = false;

                        // Stop is kept only if the service is actually Running or Paused, so a
                        // disabled service that is still running can be stopped; in every pending
                        // state it is off.
                        if ((serviceToCheck.Status == ServiceControllerStatus.Running) || (serviceToCheck.Status == ServiceControllerStatus.Paused))
                        {
                            stopToolStripMenuItem.Enabled           = true;
                        }
                        else
                        { 
                            stopToolStripMenuItem.Enabled           = false;
                        }

                        startToolStripMenuItem.Enabled             = false;
                        restartToolStripMenuItem.Enabled           = false;

                        // The disabled check comes first, so a disabled service that is also
                        // pending gets the disabled suffix. Only this case offers Enable instead
                        // of Disable.
                        if (serviceSelectedStartType == (int)DRDataStructures.ServiceStartType.SERVICE_DISABLED)
                        {
                            // Example: a disabled, stopped service named Foo shows a greyed "Start
                            // Foo (Service is disabled)", with Enable on and Disable off.
                            serviceStatusCommentariy   = " (Service is disabled)";
                            enableToolStripMenuItem.Enabled        = true;
                            disableToolStripMenuItem.Enabled       = false;
                        }
                        else if (serviceToCheck.Status == ServiceControllerStatus.ContinuePending)
                        {
                            // Each pending state gets its own suffix; the enabled flags stay as
                            // set above.
                            serviceStatusCommentariy   = " (Continue pending, no Operations available)";
                        }
                        else if (serviceToCheck.Status == ServiceControllerStatus.PausePending)
                        {
                            serviceStatusCommentariy   = " (Pause pending, no Operations available)";
                        }
                        else if (serviceToCheck.Status == ServiceControllerStatus.StartPending)
                        {
                            serviceStatusCommentariy   = " (Start pending, no Operations available)";
                        }
                        else if (serviceToCheck.Status == ServiceControllerStatus.StopPending)
                        {
                            serviceStatusCommentariy   = " (Stop pending, no Operations available)";
                        }
                    }
                    else
                    {
                        // A service that is neither disabled nor pending has nothing to enable, so
                        // only Disable remains on.
                        enableToolStripMenuItem.Enabled        = false;
                    }

                    // Each label set below includes the service name, and each Tag stores that
                    // name. Only the five operation labels carry the status suffix.
                    startToolStripMenuItem.Text                = "Start " + serviceNameToCheck + serviceStatusCommentariy;
                    startToolStripMenuItem.Tag                 = serviceNameToCheck;
                    stopToolStripMenuItem.Text                 = "Stop "  + serviceNameToCheck + serviceStatusCommentariy;
                    stopToolStripMenuItem.Tag                  = serviceNameToCheck;
                    pauseToolStripMenuItem.Text                = "Pause " + serviceNameToCheck + serviceStatusCommentariy;
                    pauseToolStripMenuItem.Tag                 = serviceNameToCheck;
                    continueToolStripMenuItem.Text             = "Continue " + serviceNameToCheck + serviceStatusCommentariy;
                    continueToolStripMenuItem.Tag              = serviceNameToCheck;
                    restartToolStripMenuItem.Text              = "Restart " + serviceNameToCheck + serviceStatusCommentariy;
                    restartToolStripMenuItem.Tag               = serviceNameToCheck;
                    propertiesToolStripMenuItem.Text           = "Show Properties for " + serviceNameToCheck;
                    propertiesToolStripMenuItem.Tag            = serviceNameToCheck;
                    openRegistryKeyForToolStripMenuItem.Text   = "Open Registry Key for " + serviceNameToCheck;
                    openRegistryKeyForToolStripMenuItem.Tag    = serviceNameToCheck;
                    exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Text   = "Export Registry Data for " + serviceNameToCheck;
                    exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Tag    = serviceNameToCheck;
                    drToolStripMenuItemClassSaveServiceInformation.Text       = "Save Service Information for " + serviceNameToCheck + " ...";
                    drToolStripMenuItemClassSaveServiceInformation.Tag        = serviceNameToCheck;
                    enableToolStripMenuItem.Text               = "Enable " + serviceNameToCheck;
                    enableToolStripMenuItem.Tag                = serviceNameToCheck;
                    disableToolStripMenuItem.Text              = "Disable " + serviceNameToCheck;
                    disableToolStripMenuItem.Tag               = serviceNameToCheck;
                    deleteToolStripMenuItem.Text               = "Delete " + serviceNameToCheck;
                    deleteToolStripMenuItem.Tag                = serviceNameToCheck;
                    drToolStripMenuItemClassPrintDriverOrServiceInformation.Text  = "Print "  + serviceNameToCheck + " Details ...";
                    drToolStripMenuItemClassPrintDriverOrServiceInformation.Tag   = serviceNameToCheck;
                    backupBinaryFileForServicedrToolStripMenuItemClass.Text       = "Backup Binary File for Service "  + serviceNameToCheck + " ...";
                    backupBinaryFileForServicedrToolStripMenuItemClass.Tag        = serviceNameToCheck;
                    openServiceOrDriverLocationdrToolStripMenuItemClass.Text      = "Open Service Binary Location for: "  + serviceNameToCheck + " ...";
                    openServiceOrDriverLocationdrToolStripMenuItemClass.Tag       = serviceNameToCheck;
                    showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Text      = "Show Registry Details for: "  + serviceNameToCheck + " ...";
                    showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Tag       = serviceNameToCheck;
                }
                else
                {
                    // Empty list: the strip is disabled and its Tag cleared, and the service items
                    // read N/A with null Tags, so no earlier service name is left on them.
                    drContextMenuStripClassDriversAndServices.Tag       = null;
                    drContextMenuStripClassDriversAndServices.Enabled      = false;
                    startToolStripMenuItem.Text                     = "N/A";
                    startToolStripMenuItem.Tag                      = null;
                    stopToolStripMenuItem.Text                      = "N/A";
                    stopToolStripMenuItem.Tag                       = null;
                    pauseToolStripMenuItem.Text                     = "N/A";
                    pauseToolStripMenuItem.Tag                      = null;
                    continueToolStripMenuItem.Text                  = "N/A";
                    continueToolStripMenuItem.Tag                   = null;
                    restartToolStripMenuItem.Text                   = "N/A";
                    restartToolStripMenuItem.Tag                    = null;
                    propertiesToolStripMenuItem.Text                = "N/A";
                    propertiesToolStripMenuItem.Tag                 = null;
                    openRegistryKeyForToolStripMenuItem.Text        = "N/A";
                    openRegistryKeyForToolStripMenuItem.Tag         = null;
                    drToolStripMenuItemClassSaveServiceInformation.Text             = "N/A";
                    drToolStripMenuItemClassSaveServiceInformation.Tag              = null;
                    enableToolStripMenuItem.Text                    = "N/A";
                    enableToolStripMenuItem.Tag                     = null;
                    disableToolStripMenuItem.Text                   = "N/A";
                    disableToolStripMenuItem.Tag                    = null;
                    deleteToolStripMenuItem.Text                    = "N/A";
                    deleteToolStripMenuItem.Tag                     = null;
                    drToolStripMenuItemClassPrintDriverOrServiceInformation.Text   = "N/A";
                    drToolStripMenuItemClassPrintDriverOrServiceInformation.Tag    = null;

                    backupBinaryFileForServicedrToolStripMenuItemClass.Text        = "N/A";
                    backupBinaryFileForServicedrToolStripMenuItemClass.Tag         = null;

                    terminateServiceOrDriverProcessdrToolStripMenuItemClass.Text   = "N/A";
                    terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag    = null;

                    openServiceOrDriverLocationdrToolStripMenuItemClass.Text       = "N/A";
                    openServiceOrDriverLocationdrToolStripMenuItemClass.Tag        = null;

                    exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Text        = "N/A";
                    exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Tag         = null;

                    showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Text       = "N/A";
                    showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Tag        = null;
                }

                // Cleared on each opening that reaches this point, so the submenus don't keep
                // entries from an earlier item before they are rebuilt.
                copyServiceOrDriverPropertyToolStripMenuItem.DropDownItems.Clear();
                openSearchWithServiceOrDriverPropertyToolStripMenuItem.DropDownItems.Clear();
                openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.DropDownItems.Clear();

                // Rebuilt only when the list has items and one is selected; otherwise the three
                // submenus stay empty.
                if ((drListViewExClassDriversAndServices.Items.Count           != 0) && 
                    (drListViewExClassDriversAndServices.SelectedItems.Count   != 0))
                {
                    // Each submenu is built by the helper from the first selected item; the
                    // ObjectMenuOperationKind argument selects the operation its entries perform.
                    DRCommonMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(copyServiceOrDriverPropertyToolStripMenuItem, 
                        drListViewExClassDriversAndServices.SelectedItems[0], ObjectMenuOperationKind.CopyItemToClipboard, null);

                    DRCommonMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(openSearchWithServiceOrDriverPropertyToolStripMenuItem, 
                        drListViewExClassDriversAndServices.SelectedItems[0], ObjectMenuOperationKind.OpenSearchInServicesAndDrivers, null);

                    DRCommonMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem, 
                        drListViewExClassDriversAndServices.SelectedItems[0], ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);
                }

            }
            catch (Exception exc)
            {
                // Failures outside the process lookup, such as a service that cannot be queried,
                // are logged here and shown in the modal exception form. The menu still opens with
                // whatever state was set before the failure.
                DRCommonMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm drExceptionform = new DRExceptionForm(this, exc, new StackTrace(true));

                drExceptionform.ShowDialog();
            }
        }
    }
}
