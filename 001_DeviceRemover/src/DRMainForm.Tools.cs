using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using DeviceRemover.Properties;

namespace DeviceRemover
{
  /// <summary>
  /// Implementation of the Main Class and the Main UI Form.
  /// </summary>
  internal partial class DRMainForm : DRBaseForm
  {
    #region Events

    /// <summary>
    /// Event Handler for entering a Key into the Text Box Control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void textBoxCommand_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        // As soon as the Key was detected, the Command was either entered or copied from other Sources
        // to the Textbox, execute the Command in the Textbox
        this.ExecuteCommand(this.textBoxCommand.Text.Trim());
        // Marking the key handled keeps the TextBox from doing its own Return handling once the
        // command has been run.
        e.Handled = true;
        return;
      }
      // Shift+Ctrl+Space appends the chosen file name to whatever is already typed, with no
      // separator, so the user must type any needed space before picking the file.
      if (e.Shift == true && e.Control == true && e.KeyCode == Keys.Space)
      {
        // The Keys SHIFT-STRG-SPACE were pressed together, user wants to select a file to copy it
        // to the Command Text Box
        try
        {
          // Create & Configure OpenFileDialog Object instance, perform action
          using (OpenFileDialog OpenFileDialog1 = new OpenFileDialog())
          {
            OpenFileDialog1.AutoUpgradeEnabled = true;
            OpenFileDialog1.CheckFileExists = true;
            OpenFileDialog1.CheckPathExists = true;
            OpenFileDialog1.DereferenceLinks = true;
            // A pattern of "*" matches every file name, including names without an extension.
            OpenFileDialog1.Filter = "All Files|*";
            OpenFileDialog1.FilterIndex = 0;
            OpenFileDialog1.Multiselect = false;
            OpenFileDialog1.SupportMultiDottedExtensions = true;
            // Let the user choose the File, everything is configured here
            if (OpenFileDialog1.ShowDialog(this) != DialogResult.Cancel)
            {
              // The User has chosen a Filename, fill the Text Box Control with the Value of that File Name
              this.textBoxCommand.Text = this.textBoxCommand.Text + OpenFileDialog1.FileName;
            }
          }
        }
        catch (Exception exc)
        {
          // Every handler reports an error the same way: debug output, then the log file, then a
          // modal exception form with the stack trace captured at this point.
          DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
          // Write Exception Message to Logfile
          this.WriteMessageLog("Error: " + exc.ToString());
          // Print the Exception Information
          DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
          // The exception form is shown modal, so the menu action only returns after the user
          // closes it.
          ExceptionForm.ShowDialog();
        }
        // This return ends the handler after the file picker, so this key combination gets no
        // further handling here.
        return;
      }
    }

    /// <summary>
    /// Event Handler for Application - Version Information
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void deviceRemoverLicensedrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // Show about Box for this Version of Device Remover
      // Pass the Main Form and a Page ID of "1" to the About Box,
      // it will be interpreted as a directive to show a specific
      // Information Page
      DRAboutBoxForm AboutBox = new DRAboutBoxForm(this);
      // Tab 1 is the page the About box shows first when opened from this menu item.
      AboutBox.SelectedTab = 1;
      AboutBox.ShowDialog();
    }

    /// <summary>
    /// Event Handler for Service Entry Creation
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void createServiceOrDriverdrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // This Task requires Administrator Access
      // Show a Escalation Notifier, to ask the User if he has Administrator Access or wants to Elevate
      // Device Remover from Administrator to Local System
      DRPrivilegedOperationSurfaceForm dlgEscalate = new DRPrivilegedOperationSurfaceForm(this, (DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation), null);
      // Check if a notification needs to be shown
      dlgEscalate.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
      // The User has canceled Administrator/System Privilege Escalation 
      if (dlgEscalate.DialogResult == DialogResult.Cancel)
      {
        // Cancel Form Operation
        return;
      }
      // Open new Window - Create Service File instead of Device
      DRCreateServiceOrDriverForm fmCreateService = new DRCreateServiceOrDriverForm(this);
      // ShowDialog blocks until the creation form is closed.
      fmCreateService.ShowDialog(this);
      // The flag is read only after the modal dialog has closed. The driver and service list is
      // rebuilt only when creation succeeded, and a cancelled or failed dialog leaves the list
      // unchanged.
      if (fmCreateService.ServiceOperationSuccess == true)
      {
        // execute refresh on service list
        this.RebuildDriversAndServicesList();
      }
    }

    /// <summary>
    /// Event Handler for Services Management Console Call
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void openServicesManagementMMCSnapIndrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // Open the Windows System Powered Services Management Console as Administrator
      try
      {
        // The path is the system directory plus the separator plus "services.msc". For example,
        // C:\Windows\System32 becomes C:\Windows\System32\services.msc.
        DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Services Management Console",
          DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "services.msc", string.Empty, null);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        // Failure to start the console is reported here. The elevation helper throws instead of
        // returning a status.
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Services Management Console Call
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void servicesManagementConsoledrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // Open the Windows System Powered Services Management Console as Administrator
      try
      {
        // This opens the same console with the same arguments as the services snap-in menu item,
        // so a change to one belongs in both.
        DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Services Management Console",
          DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "services.msc", string.Empty, null);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Driver and Service List - DoubleClick
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void drListViewExClassDriversAndServices_DoubleClick(object sender, EventArgs e)
    {
      // A null argument is passed here. The double-clicked row is not handed over directly.
      DRStaticMethods.ServiceOperations.ShowServiceDeviceProperties(null);
    }

    /// <summary>
    /// Event Handler to start a browser instance that brings up the Device Remover Website
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void deviceRemoverHomepagedrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // Open the Device Remover Site to allow the User to inspect the Homepage/Site
      try
      {
        // Open the Web Browser as User or Administrator (when elevated)
        DRStaticMethods.ShellProcessOperations.OpenInternetLink_NonElevatedIfPossible_ThrowsException("http://www.homepage.example");
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Launching "verinfo.bat" - Application Version Information
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void verinfoVersionInformationApplicationdrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // Launch verinfo.bat Batch File
      try
      {
        // This Task requires Administrator Access
        // Show a Escalation Notifier, to ask the User if he has Administrator Access or wants to Elevate
        // Device Remover from Administrator to Local System
        DRPrivilegedOperationSurfaceForm dlgEscalate = new DRPrivilegedOperationSurfaceForm(this, (DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification), null);
        // Check if a notification needs to be shown
        dlgEscalate.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
        // The User has canceled Administrator/System Privilege Escalation 
        if (dlgEscalate.DialogResult == DialogResult.Cancel)
        {
          // Cancel Form Operation
          return;
        }
        // Extract all hidden Device Remover Files, needed for this Operation
        try
        {
          // Extract Device Remover Application Tool VERINFO.EXE to Device Remover Directory
          DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("verinfo.exe", Resources.verinfo_exe_gz, false);
          // Extract Device Remover Application Tool VERINFO.BAT to Device Remover Directory
          DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("verinfo.bat", Resources.verinfo_bat_gz, true);
        }
        catch (Exception exc)
        {
          // A failed extraction is only written to debug output and the launch below still runs.
          // If an earlier copy of the tool is present it starts; if not, the launch throws and the
          // outer handler reports the error.
          DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        }
        // Execute Batch File
        DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("verinfo - Version Information Application", "cmd.exe", " /K " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(Path.GetDirectoryName(DRStaticData.DeviceRemoverProcess.ExecutableFullPath) + Path.DirectorySeparatorChar + "verinfo.bat"), this.Icon);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Create Service Entry Button Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void drButtonClassCreateServiceEntry_Click(object sender, EventArgs e)
    {
      // Invoke the Service or Driver Creation Menu Item
      this.createServiceOrDriverdrToolStripMenuItemClass.PerformClick();
    }

    /// <summary>
    /// Event Handler for Key Presses on the Driver and Service list View - KeyDown
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void drListViewExClassDriversAndServices_KeyDown(object sender, KeyEventArgs e)
    {
      // Only the Delete key is handled; every other key keeps the ListView's default behaviour.
      if (e.KeyCode == Keys.Delete)
      {
        // Perform Delete Command
        if (this.drListViewExClassDriversAndServices.Items.Count != 0 && this.drListViewExClassDriversAndServices.SelectedItems.Count > 0)
        {
          // The Tag carries the service name into ServiceCommand_Click, the same route the context
          // menu uses. Only the first selected row is deleted, even when several are selected.
          this.deleteToolStripMenuItem.Tag = this.drListViewExClassDriversAndServices.SelectedItems[0].Text;
          // The delete menu item is passed as sender so that ServiceCommand_Click reads the name
          // from its Tag and picks the delete command.
          this.ServiceCommand_Click(this.deleteToolStripMenuItem, new EventArgs());
        }
      }
    }

    /// <summary>
    /// Event Handler for System Recovery
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void systemRestorePointToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Open the Windows Restore Point Creation Wizard
      try
      {
        // On Windows XP the restore wizard sits in the "restore" subfolder of the system
        // directory; later versions keep rstrui.exe directly in it.
        if (DRStaticMethods.WindowsInformation.IsWindowsXP() == true)
        {
          // Open Windows System Restore/Recovery Application
          DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("System Restore",
            DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "restore\\rstrui.exe", string.Empty, null);
        }
        else
        {
          // Open Windows System Restore/Recovery Application
          DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("System Restore",
            DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "rstrui.exe", string.Empty, null);
        }
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Windows Backup Invocation
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void windowsBackupApplicationToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Check the Operating System Version and Service Pack to check which Backup Application it requires
      try
      {
        // Test Operating System version
        bool bIsVistaOrHigher = DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper();
        // Perform Action
        if (bIsVistaOrHigher == true)
        {
          // Run SDCLT.EXE for Vista and higher
          DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Backup Application",
            DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "sdclt.exe", string.Empty, null);
        }
        else
        {
          // Run NTBACKUP.EXE for WinXP and WinXP SP1, SP2 and SP3
          DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Backup Application",
            DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "ntbackup.exe", string.Empty, null);
        }
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Device Remover Cleanup Tool
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void deviceRemoverCleanupToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Execute DeviceRemoverCleanup32.exe or DeviceRemoverCleanup64.exe Operation
      try
      {
        // This Task requires Administrator Access
        // Show a Escalation Notifier, to ask the User if he has Administrator Access or wants to Elevate
        // Device Remover from Administrator to Local System
        DRPrivilegedOperationSurfaceForm dlgEscalate = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null);
        // Check if a notification needs to be shown
        dlgEscalate.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
        // The User has canceled Administrator/System Privilege Escalation 
        if (dlgEscalate.DialogResult == DialogResult.Cancel)
        {
          // Cancel Form Operation
          return;
        }
        // Extract all hidden Device Remover Files needed for this purpose
        try
        {
          // Extract Device Remover Cleanup Tool
          if (DRStaticData.ProcessorInformation.Is32BitProcessor)
          {
            DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemoverCleanup32.exe", Resources.DeviceRemoverCleanup32_exe_gz, false);
          }
          else
          {
            DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemoverCleanup64.exe", Resources.DeviceRemoverCleanup64_exe_gz, false);
          }
        }
        catch (Exception exc)
        {
          // Extraction errors are swallowed here just as for the other tools. The launch below is
          // the step that surfaces a missing executable.
          DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        }
        // Elevated Operation
        if (DRStaticData.ProcessorInformation.Is32BitProcessor)
        {
          // The path is quoted only if it contains spaces. For example, "C:\Program
          // Files\DR\DeviceRemoverCleanup32.exe" is wrapped in quotes, while
          // C:\DR\DeviceRemoverCleanup32.exe is passed as it is.
          DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("DeviceRemoverCleanup32",
            DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(DRStaticData.DeviceRemoverProcess.ExecutableDirectory + Path.DirectorySeparatorChar + "DeviceRemoverCleanup32.exe"), string.Empty, null);
        }
        else
        {
          // This is the 64-bit counterpart. It is chosen by the same Is32BitProcessor test that
          // decided which cleanup tool was extracted.
          DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("DeviceRemoverCleanup64",
            DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(DRStaticData.DeviceRemoverProcess.ExecutableDirectory + Path.DirectorySeparatorChar + "DeviceRemoverCleanup64.exe"), string.Empty, null);
        }
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Start DeviceRemoverStartupHelper
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void drToolStripMenuItemClassDeviceRemoverStartupHelper_Click(object sender, EventArgs e)
    {
      // Execute DeviceRemoverStartupHelper.exe Operation
      try
      {
        // This Task requires Administrator Access
        // Show a Escalation Notifier, to ask the User if he has Administrator Access or wants to Elevate
        // Device Remover from Administrator to Local System
        DRPrivilegedOperationSurfaceForm dlgEscalate = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null);
        // Check if a notification needs to be shown
        dlgEscalate.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
        // The User has canceled Administrator/System Privilege Escalation 
        if (dlgEscalate.DialogResult == DialogResult.Cancel)
        {
          // Cancel Form Operation
          return;
        }
        // Extract all hidden Device Remover Files needed for this purpose
        try
        {
          // Extract Device Remover Startup Helper Tool
          DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemoverStartupHelper.exe", Resources.DeviceRemoverStartupHelper_exe_gz, false);
        }
        catch (Exception exc)
        {
          // As with the other tools, an extraction failure does not stop the launch attempt; only
          // a failing launch reaches the user.
          DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        }
        // Elevated Operation
        DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("DeviceRemoverStartupHelper.exe",
          DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(DRStaticData.DeviceRemoverProcess.ExecutableDirectory + Path.DirectorySeparatorChar + "DeviceRemoverStartupHelper.exe"), string.Empty, null);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Restart-Elevation Procedure
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void drToolStripMenuItemClassStartNewDRWithStartupHelper_Click(object sender, EventArgs e)
    {
      // Start Elevated Device Remover using Device Remover StartupHelper
      this.drToolStripMenuItemClassDeviceRemoverStartupHelper.PerformClick();
    }

    /// <summary>
    /// Event Handler for Device Registry Hardware Tree information
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void deviceRegistryDataDetailsdrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // A device that is neither root, class nor device node still gets the form shown, with no
      // keys added.
      try
      {
        // Get selected device
        DRDataStructures.DeviceInstanceObject dataDeviceInfo = this.GetSelectedDevice();
        // Create Form Instance - Create new Registry viewer, similar to RegEdit, set the current root registry key based on a query
        DRDeviceHardwareObjectRegistryInformationForm frmRegInfo = new DRDeviceHardwareObjectRegistryInformationForm(this, dataDeviceInfo, null);
        // This stays empty for root nodes, which open fixed keys and never build a path.
        string szKeyPath = string.Empty;
        // Setup Input Values
        // Which Registry should be displayed?
        if (dataDeviceInfo.IsRootNode == true)
        {
          // This is the Machine Hardware Tree
          // The device is a root node
          frmRegInfo.RegistryKeyType = DRDeviceHardwareObjectRegistryInformationForm.RegistryObjectKeyType.Computer;
          // Device Level
          frmRegInfo.AddRegistryKey(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", false));
          // Global Level
          frmRegInfo.AddRegistryKey(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Windows", false));
        }
        else if (dataDeviceInfo.IsClassNode == true)
        {
          // It is a Device Class (category in the system hardware tree)
          frmRegInfo.RegistryKeyType = DRDeviceHardwareObjectRegistryInformationForm.RegistryObjectKeyType.Class;
          // Guid.ToString() returns the bare "D" format without braces, but the Class subkeys are
          // named with braces. For example, a class GUID a1b2... gives the key
          // "...\Class\{a1b2...}".
          szKeyPath = "SYSTEM\\CurrentControlSet\\Control\\Class\\{" + dataDeviceInfo.DeviceClassGUID.ToString() + "}";
          // Device Level
          frmRegInfo.AddRegistryKey(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(szKeyPath, false));
        }
        else if (dataDeviceInfo.IsDeviceNode == true)
        {
          // It is a Device instance or device root, not a category,not root node (device class in the system hardware tree)
          frmRegInfo.RegistryKeyType = DRDeviceHardwareObjectRegistryInformationForm.RegistryObjectKeyType.Device;
          // Global Level
          RegistryKey registryKeyRoot = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum" + Path.DirectorySeparatorChar + dataDeviceInfo.DeviceInstanceID, false);
          // Device Level, each device has different Device Parameter Tables, so we need to traverse the Registry
          DRRegistryKeyExplorerClass regExplorer = new DRRegistryKeyExplorerClass();
          // The explorer is given the Enum key of this device instance so the extra tab can walk
          // its per-device subkeys. Those subkeys differ from device to device.
          regExplorer.RegistryKeyRoot = registryKeyRoot;
          // DeviceRegistryKey holds a path that includes the hive name. The hive is stripped
          // because OpenSubKey on LocalMachine takes a path relative to that hive.
          szKeyPath = DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(dataDeviceInfo.DeviceRegistryKey);
          // OpenSubKey returns null when the key does not exist. Whatever it returns is handed to
          // the form unchanged.
          frmRegInfo.AddRegistryKey(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(szKeyPath, false));
          // The tab is added after the driver key, so the device's own registry key comes first
          // and the hardware key follows as a separate page.
          frmRegInfo.AddTabPage(registryKeyRoot, regExplorer, dataDeviceInfo.DeviceClassIcon, "Device Hardware Key");
        }
        // Show Form
        frmRegInfo.Show();
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Deleting All Extracted Files - Device Remover Application Cleanup
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void deleteAllExtractedToolsdrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // EXE, DLL, SYS and BAT Files should be deleted
      try
      {
        // This Task requires Administrator Access
        // Show a Escalation Notifier, to ask the User if he has Administrator Access or wants to Elevate
        // Device Remover from Administrator to Local System
        DRPrivilegedOperationSurfaceForm dlgEscalate = new DRPrivilegedOperationSurfaceForm(this, (DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification), null);
        // Check if a notification needs to be shown
        dlgEscalate.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
        // The User has canceled Administrator/System Privilege Escalation 
        if (dlgEscalate.DialogResult == DialogResult.Cancel)
        {
          // Cancel Form Operation
          return;
        }
        // The No button is the default, so pressing Enter on the prompt cancels the deletion.
        DialogResult dlgResult = MessageBox.Show("Do you really want to delete all extracted Device Remover\nApplication Tools? All \"EXE\", \"DLL\", \"SYS\" and \"BAT\" Files\nfrom Device Remover will be deleted! Are you sure?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
        // Only Yes or No can come back from a YesNo box, so every result other than No proceeds.
        if (dlgResult == DialogResult.No)
        {
          // Abort Deletion of Temporary Files
          return;
        }
        // This marks the start of the run in the log, so the per-file lines that follow can be
        // grouped.
        this.WriteMessageLog("Deleting all extracted Device Remover Application Tools ...");
        // File Pattern
        FileInfo[] fileInformation = null;
        // The files are taken from the directory of the running executable, which is also where
        // the tools are extracted.
        DirectoryInfo dirInformationData = new DirectoryInfo(DRStaticData.DeviceRemoverProcess.ExecutableDirectory);
        fileInformation = dirInformationData.GetFiles();
        foreach (FileInfo fileInfo in fileInformation)
        {
          // Names and extensions are compared in invariant upper case, so the match ignores the
          // casing of the file on disk.
          string szFilename = fileInfo.Name.ToUpperInvariant();
          string szFileExt = fileInfo.Extension.ToUpperInvariant();
          // Only files named in this list are deleted, plus every .PDB file in the executable
          // directory whatever its name. Subdirectories are not searched, because GetFiles lists
          // only the top-level directory.
          if (szFilename == "DEVICEREMOVERFILEPACKER.EXE" || szFilename == "RESTARTS.EXE" ||
            szFilename == "VERINFO.EXE" || szFilename == "VERINFODBG.EXE" ||
            szFilename == "DEVICE REMOVER CHECK.EXE" || szFilename == "DEVICE REMOVER STARTUP HELPER.EXE" ||
            szFilename == "DEVICEREMOVERCLEANUP.EXE" || szFilename == "DEVICEREMOVERCLEANUP32.EXE" || szFilename == "DEVICEREMOVERCLEANUP64.EXE" || szFilename == "DEVICEREMOVERSTARTUPHELPER.EXE" ||
            szFilename == "VERINFO.DLL" || szFilename == "DEVREMLIB.DLL" || szFilename == "DBGHELP.DLL" ||
            szFilename == "DEVREMDRV.SYS" ||
            szFilename == "RESTARTS.BAT" || szFilename == "VERINFO.BAT" || szFilename == "VERINFODBG.BAT" || szFilename == "DEVICEREMOVERFILEPACKER.BAT" ||
            szFileExt == ".PDB")
          {
            // Delete and track any exceptions
            try
            {
              this.WriteMessageLog("Trying to delete File \"" + fileInfo.FullName + "\" ...");
              // Each deletion has its own try block, so a locked or protected file is logged and
              // the loop moves on to the remaining files.
              File.Delete(fileInfo.FullName);
              this.WriteMessageLog("Trying to delete File \"" + fileInfo.FullName + "\" ... success.");
            }
            catch (Exception exc)
            {
              // Only the exception message is logged here. Per-file failures never open the
              // exception form.
              this.WriteMessageLog("Trying to delete File \"" + fileInfo.FullName + "\" ... failed. Reason: " + exc.Message);
            }
          }
        }
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Opening Debug Monitoring
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void verinfodbgToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Launch VERINFODBG.BAT Batch File
      try
      {
        // This Task requires Administrator Access
        // Show a Escalation Notifier, to ask the User if he has Administrator Access or wants to Elevate
        // Device Remover from Administrator to Local System
        DRPrivilegedOperationSurfaceForm dlgEscalate = new DRPrivilegedOperationSurfaceForm(this, (DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification), null);
        // Check if a notification needs to be shown
        dlgEscalate.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
        // The User has canceled Administrator/System Privilege Escalation 
        if (dlgEscalate.DialogResult == DialogResult.Cancel)
        {
          // Cancel Form Operation
          return;
        }
        // Execute verinfodbg Tool
        try
        {
          // Extract all hidden Device Remover Files needed for this purpose
          // Extract Device Remover Application Tool VERINFODBG.EXE to Device Remover Directory
          DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("verinfodbg.exe", Resources.verinfodbg_exe_gz, false);
          // Extract Device Remover Application Tool VERINFODBG.BAT to Device Remover Directory
          DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("verinfodbg.bat", Resources.verinfodbg_bat_gz, true);
        }
        catch (Exception exc)
        {
          // Extraction failures go only to debug output, so an existing verinfodbg.bat is still
          // run. If the file is missing, the cmd window opens and shows the error itself.
          DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        }
        // Execute Batch File
        DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("verinfodbg - Debug Output Monitor", "cmd.exe", " /K " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(Path.GetDirectoryName(DRStaticData.DeviceRemoverProcess.ExecutableFullPath) + Path.DirectorySeparatorChar + "verinfodbg.bat"), this.Icon);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler for Drivers and Services List - Views Selector
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void drToolStripMenuItemClassServiceDriverListViewMode_Click(object sender, EventArgs e)
    {
      // Switch the Main Content Tab Page Control to the Drivers and Services Page
      this.tabControlDRDevicesListAndTree.SelectedTab = this.tabPageDriversAndServices;
    }

    /// <summary>
    /// Event Handler - Copy selected Text into Clipboard
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void drToolStripMenuItemClassCopySelected_Click(object sender, EventArgs e)
    {
      // Perform Operation
      DRStaticMethods.ControlOperations.SetClipboardText(this.drRichTextBoxExClassServiceDriverDescription.SelectedText, TextDataFormat.Text);
    }

    /// <summary>
    /// Event Handler - Copy all Text into Clipboard
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void drToolStripMenuItemClassCopyAll_Click(object sender, EventArgs e)
    {
      // Perform Operation
      DRStaticMethods.ControlOperations.SetClipboardText(this.drRichTextBoxExClassServiceDriverDescription.Text, TextDataFormat.Text);
    }

    /// <summary>
    /// Start WMI/WQL Interface Form
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void showWMIWQLIterfacedrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // Toggle Form
      this.ToggleMenuFormViewAndMenuItem(this.DRWMIWQLQueryInterfaceForm, this.showWMIWQLIterfacedrToolStripMenuItemClass);
    }

    /// <summary>
    /// Event Handler for Starting the Microsoft Management Console
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void microsoftManagementConsoledrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // Start Microsoft Management Console with Administrator Access
      try
      {
        // Only the bare name "mmc.exe" is passed, so the file is located through the normal
        // executable search rather than a fixed path.
        DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Microsoft Management Console", "mmc.exe", string.Empty, null);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler implementation for printing Driver or Service Information
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void drToolStripMenuItemClassPrintDriverOrServiceInformation_Click(object sender, EventArgs e)
    {
      // Issue print job execution
      try
      {
        // Get Object Information
        string szServiceName = string.Empty;
        string szInformationData = string.Empty;
        // The cast throws if the handler is wired to anything other than a ToolStripMenuItem. The
        // exception ends in the error form below.
        ToolStripMenuItem builtInMenu = (ToolStripMenuItem)sender;
        // The Tag must have been set to the service name before this item is clicked. A null Tag
        // throws here, and the outer handler reports it.
        szServiceName = builtInMenu.Tag.ToString();
        // The row whose whole text is the given name is taken, searching from index 0, so with the
        // service names "Tcp" and "Tcpip", asking for "Tcp" returns the "Tcp" row.
        ListViewItem lviRow = DRStaticMethods.ListViewOperations.FindListViewItemByText(this.drListViewExClassDriversAndServices, szServiceName);
        // Column 0 is passed as the starting column for collecting the row's property text.
        szInformationData = DRStaticMethods.ListViewOperations.GetListViewItemProperties(lviRow, 0);
        // Perform Operation, print Service Details
        DRStaticMethods.PrintingOperations.PrintStringWithPhysicalPrinter(
          "Service Details for Service named " + szServiceName + " on " + DRStaticData.WindowsEnvironment.MachineName, szInformationData,
          "Service Details for Service named " + szServiceName + " on " + DRStaticData.WindowsEnvironment.MachineName, true);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Event Handler implementation for printing Device Information
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void drToolStripMenuItemClassPrintSelectedDeviceInformation_Click(object sender, EventArgs e)
    {
      // Get Selected Device
      DRDataStructures.DeviceInstanceObject dataDeviceObject = this.GetSelectedDevice();
      // Issue print job execution
      if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesTree)
      {
        // Perform Operation, print System Device
        DRStaticMethods.PrintingOperations.PrintSelectedDeviceWithPhysicalPrinter(this.drPropertyGridClassSystemDevicesPropertyTree.PropertyListViewObject, dataDeviceObject);
      }
      else
      {
        // If some other tab is selected, nothing is printed, though the selected device has
        // already been fetched.
        if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesList)
        {
          // Perform Operation, print System Device
          DRStaticMethods.PrintingOperations.PrintSelectedDeviceWithPhysicalPrinter(this.drPropertyGridClassSystemDevicesListPropertiesList.PropertyListViewObject, dataDeviceObject);
        }
      }
    }

    /// <summary>
    /// Event Handler that opens the Device Remover Configuration Folder
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void openDRConfigFileFolderdrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // Open ".\Documents and Settings\<USER>\Application Data\Device Remover" folder
      try
      {
        // Execute Application, if elevated, return control to parent
        DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationFolder);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
        // Write Exception Message to Logfile
        this.WriteMessageLog("Error: " + exc.ToString());
        // Print the Exception Information
        DRExceptionForm ExceptionForm = new DRExceptionForm(this, exc, new StackTrace(true));
        ExceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Tray Menu: Windows Task Manager Callback Defered Event Handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tray_windowsTaskManagerdrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // The tray entry runs the main menu item's handler, so the tray and the menu share one
      // implementation.
      this.windowsTaskManagerToolStripMenuItem.PerformClick();
    }

    /// <summary>
    /// Tray Menu: Windows Command Prompt Callback Defered Event Handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tray_windowsCommandPromptdrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // Forwards to the main menu item so the tray and the menu behave the same.
      this.windowsCommandPromptdrToolStripMenuItemClass.PerformClick();
    }

    /// <summary>
    /// Tray Menu: Windows "Run" Dialog Callback Defered Event Handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tray_windowsRunDialogdrToolStripMenuItemClass_Click(object sender, EventArgs e)
    {
      // Forwards to the main menu item so the tray and the menu behave the same.
      this.windowsRunDialogdrToolStripMenuItemClass.PerformClick();
    }

    #endregion
  }
}
