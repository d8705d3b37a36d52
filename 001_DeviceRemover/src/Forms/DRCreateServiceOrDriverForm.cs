/*
 * Collects the settings for a new Windows service or driver and registers it with the Service
 * Control Manager through CreateService. The Create button first asks for privileged-execution
 * confirmation, then CheckServiceInstallationOptions validates the controls. Only after both does
 * CreateServiceOrDriverSCMDBEntry map the combo box texts to Win32 flags, build the load order
 * group, dependency and account arguments, show a summary for a final Yes/No and call the SCM. On
 * success it writes the optional DelayedAutoStart and Description values under the service's
 * registry key. Progress and outcome go to the owning main form's message log, and
 * ServiceOperationSuccess tells the caller after closing whether creation succeeded.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Security.Principal;

using DeviceRemover.Globals;
using DeviceRemover.Classes;

using DeviceRemover.Properties;

using Microsoft.Win32;

#endregion

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Dialog form whose work runs through UI event handlers. The smaller handlers keep the load
    /// order group lists, the dependency list and the account fields consistent with the checkboxes
    /// and radio buttons that the creation step later reads.
    /// </summary>
    internal sealed class DRCreateServiceOrDriverForm : DRBaseForm
    {
        #region Private members.

        /// <summary>
        /// Becomes true only after CreateService returned a handle and the follow-up registry
        /// writes did not throw. It stays false on cancel, failed validation or any error.
        /// </summary>
        private bool serviceOperationSuccess = false;

        /// <summary>
        /// Main form passed to the constructor. It is used only to write the message log, so
        /// creation needs it to be non-null.
        /// </summary>
        private DRMainForm drMainForm = null;

        #endregion

        #region Public methods.

        /// <summary>
        /// Stores the main form before InitializeComponent so the reference is in place for every
        /// handler. InitializeStartupData then fills the runtime data the designer cannot set: the
        /// caption, the current user name and the load order groups.
        /// </summary>
        public DRCreateServiceOrDriverForm(DRMainForm drmainForm)
        {
            // Save DRMainForm instance

            drMainForm = drmainForm;

            // Required for Windows Form Designer support
            InitializeComponent();

            // More Startup Stuff

            InitializeStartupData();
        }

        #endregion

        #region Public properties.

        /// <summary>
        /// Read after the dialog closes. It is false unless the creation path reached its success
        /// branch.
        /// </summary>
        public bool ServiceOperationSuccess
        {
            get
            {
                return serviceOperationSuccess;
            }
        }

        #endregion

        #region Private methods.

        /// <summary>
        /// Prefills the dialog at startup. The account name defaults to the identity running this
        /// process, and the form icon is made from the header picture box bitmap. The
        /// delayed-autostart checkbox is shown only on Vista or later, and its Visible state later
        /// decides whether the option is summarised and written to the registry.
        /// </summary>
        private void InitializeStartupData()
        {
            // Set form name.

            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Create Service/Driver in System SCM Database ...";

            // Any failure in this block is swallowed, so the dialog still opens. Groups added
            // before the exception stay in the available list and the rest are missing.
            try
            {
                // Alloc current Windows identity data.

                using (WindowsIdentity ident = WindowsIdentity.GetCurrent())
                {
                    // Set data as Serice start user name.

                    usernamedrTextBoxClass.Text = ident.Name;
                }

                // Check for Windows Vista or upper.

                serviceIsDelayeddrCheckBoxClass.Visible = DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper;

                // Load icon.

                Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(drPictureBoxClassCreateIcon.Image as Bitmap);

                // Enumerate available Service load order groups and add them to the available groups ListBox

                string[] loadOrderGroups = DRStaticMethods.ServiceOperations.GetServicesLoadOrderGroup();

                // Each group name returned by the service operations helper goes into the
                // available list, which the designer marks Sorted, so the list is shown in sorted
                // order whatever order the helper returns. DoEvents keeps the window responsive
                // while filling.
                foreach (string loadOrderGroup in loadOrderGroups)
                {
                    // Add Service load ordner group to the list of available ones

                    availableGroupsdrListBoxClass.Items.Add(loadOrderGroup);

                    // Raise Application message queue!

                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch
            {
                // ignore ...
            }
        }

        /// <summary>
        /// Closes without creating anything, leaving ServiceOperationSuccess false. The button is
        /// also the form's CancelButton with DialogResult.Cancel, so Escape ends up here as well.
        /// </summary>
        private void drButtonClassCancel_Click(object sender, EventArgs e)
        {
            // Close form.

            Close();
        }

        /// <summary>
        /// Creation entry point, wired to the Create button, which is also the AcceptButton, so
        /// Enter triggers it too. The whole sequence runs inside a lock on the form instance. The
        /// order is fixed: privileged confirmation, then validation, then creation. A Cancel on the
        /// confirmation leaves before any control is checked.
        /// </summary>
        private void drButtonClassCreate_Click(object sender, EventArgs e)
        {
            // Enter critical section.

            lock (this)
            {
                // Prompt the user for a System Privileged (Administrative) Execution Affirmation

                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                    DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment |
                    DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation, new string[] { "OperatingSystemServiceCreation" }) == DialogResult.Cancel)
                {
                    // Cancelled. Leave ...

                    return;
                }

                // ok. now onwards ...

                // Check for correct data

                if (CheckServiceInstallationOptions())
                {
                    // Let's go! create the Service!

                    CreateServiceOrDriverSCMDBEntry();
                }
            }
        }

        /// <summary>
        /// Performs the actual creation. It copies the control values into locals, maps the three
        /// combo box texts to CreateService flags, and builds the load order group, dependency and
        /// account arguments. It then opens the SCM and builds a readable summary in optionText,
        /// which serves both the confirmation box and the log, before calling CreateService. Both
        /// handles start as IntPtr.Zero so the finally block can tell which were obtained and close
        /// only those.
        /// </summary>
        private void CreateServiceOrDriverSCMDBEntry()
        {
            // Safe Service Control Manager Manager handle.

            IntPtr hSCManager = IntPtr.Zero;

            // Save Service/Driver handle.

            IntPtr hService = IntPtr.Zero;

            // Safe path as string.

            string optionText = string.Empty;

            // Name of the service to create.

            string serviceName = serviceNamedrTextBoxClass.Text;

            // Safe display name of the service to create.

            string serviceDisplayName = serviceDisplayNamedrTextBoxClass.Text;

            // Service type.

            string serviceType = serviceTypedrComboBoxClass.Text;

            // Interactive.

            bool serviceIsInteractive = serviceInteractivedrCheckBoxClass.Checked;

            // Service starting mode.

            string serviceStartingMode = serviceStartingModedrComboBoxClass.Text;

            // Service error mode.

            string serviceErrorMode = serviceErrorControldrComboBoxClass.Text;

            // Binary path name of binary file.

            string binaryPathName = serviceBinaryPathdrTextBoxClass.Text;

            // Service Load order group.

            string availableGroupsNames = string.Empty;

            // Service dependencies.

            string serviceDependenciesNames = string.Empty;

            // User name to run Service with. Default is null.

            string serviceStartNameUsername = usernamedrTextBoxClass.Text;

            // Password to use for the "ServiceStartNameUsername", see above.

            string serviceStartNamePassword = passwortdrTextBoxClass.Text;

            // dwServiceType

            DRWin32API.CreateServiceServiceType serviceTypeFlags = 0;

            // dwStartType

            DRWin32API.CreateServiceStartType StartType_dwStartType = 0;

            // dwErrorControl

            DRWin32API.CreateServiceErrorControl ErrorControl_dwErrorControl = 0;

            // Every failure from here on ends in the catch below, which shows and logs ex.Message;
            // this covers Win32 errors thrown as Win32Exception and the registry exception
            // rethrown from the delayed-autostart step. The finally block then closes whichever
            // handles are non-zero.
            try
            {
                // Build setup values.

                // Service Type

                switch (serviceTypedrComboBoxClass.Text.ToUpperInvariant())
                {
                    // The combo box texts match these case labels because the designer makes each
                    // combo box a DropDownList holding only these strings, and validation rejects
                    // an empty selection. ToUpperInvariant keeps the match independent of the
                    // current culture. A text with no matching label leaves the flags at 0.
                    case "SERVICE_FILE_SYSTEM_DRIVER":
                        // 0x00000002
                        {
                            serviceTypeFlags = DRWin32API.CreateServiceServiceType.SERVICE_FILE_SYSTEM_DRIVER;

                            break;
                        }

                    case "SERVICE_KERNEL_DRIVER":
                        // 0x00000001
                        {
                            serviceTypeFlags = DRWin32API.CreateServiceServiceType.SERVICE_KERNEL_DRIVER;

                            break;
                        }

                    case "SERVICE_WIN32_OWN_PROCESS":
                        // 0x00000010
                        {
                            serviceTypeFlags = DRWin32API.CreateServiceServiceType.SERVICE_WIN32_OWN_PROCESS;

                            break;
                        }

                    case "SERVICE_WIN32_SHARE_PROCESS":
                        // 0x00000020
                        {
                            serviceTypeFlags = DRWin32API.CreateServiceServiceType.SERVICE_WIN32_SHARE_PROCESS;

                            break;
                        }
                }

                // Append "SERVICE_INTERACTIVE_PROCESS"?

                if (serviceIsInteractive)
                {
                    // The interactive bit is ORed onto the chosen type rather than replacing it.
                    // For example, SERVICE_WIN32_OWN_PROCESS stays set and the combined value goes
                    // to CreateService as the service type.
                    serviceTypeFlags = serviceTypeFlags | DRWin32API.CreateServiceServiceType.SERVICE_INTERACTIVE_PROCESS;
                }

                // Service Starting Mode

                switch (serviceStartingModedrComboBoxClass.Text.ToUpperInvariant())
                {
                    // Same mapping pattern for the start type. This value is independent of the
                    // delayed-autostart checkbox, which is written to the registry separately
                    // after creation.
                    case "SERVICE_AUTO_START":
                        // 0x00000002
                        {
                            StartType_dwStartType = DRWin32API.CreateServiceStartType.SERVICE_AUTO_START;

                            break;
                        }

                    case "SERVICE_BOOT_START":
                        // 0x00000000
                        {
                            StartType_dwStartType = DRWin32API.CreateServiceStartType.SERVICE_BOOT_START;

                            break;
                        }

                    case "SERVICE_DEMAND_START":
                        // 0x00000003
                        {
                            StartType_dwStartType = DRWin32API.CreateServiceStartType.SERVICE_DEMAND_START;

                            break;
                        }

                    case "SERVICE_DISABLED":
                        // 0x00000004
                        {
                            StartType_dwStartType = DRWin32API.CreateServiceStartType.SERVICE_DISABLED;

                            break;
                        }

                    case "SERVICE_SYSTEM_START":
                        // 0x00000001
                        {
                            StartType_dwStartType = DRWin32API.CreateServiceStartType.SERVICE_SYSTEM_START;

                            break;
                        }
                }

                // Service Error Mode

                switch (serviceErrorControldrComboBoxClass.Text.ToUpperInvariant())
                {
                    // Same mapping pattern for the error control value; the designer items and
                    // these labels must stay in step, or the value silently stays 0.
                    case "SERVICE_ERROR_CRITICAL":
                        // 0x00000003
                        {
                            ErrorControl_dwErrorControl = DRWin32API.CreateServiceErrorControl.SERVICE_ERROR_CRITICAL;

                            break;
                        }

                    case "SERVICE_ERROR_IGNORE":
                        // 0x00000000
                        {
                            ErrorControl_dwErrorControl = DRWin32API.CreateServiceErrorControl.SERVICE_ERROR_IGNORE;

                            break;
                        }

                    case "SERVICE_ERROR_NORMAL":
                        // 0x00000001
                        {
                            ErrorControl_dwErrorControl = DRWin32API.CreateServiceErrorControl.SERVICE_ERROR_NORMAL;

                            break;
                        }

                    case "SERVICE_ERROR_SEVERE":
                        // 0x00000002
                        {
                            ErrorControl_dwErrorControl = DRWin32API.CreateServiceErrorControl.SERVICE_ERROR_SEVERE;

                            break;
                        }
                }

                // Build System service load order group.

                if (enableServiceLoadOrderdrCheckBoxClass.Checked)
                {
                    // Iterate all service load order entries

                    foreach (object serviceLoadOrderGroupEntry in selectedGroupsdrListBoxClass.Items)
                    {
                        // Add service load order group entry

                        availableGroupsNames = availableGroupsNames + serviceLoadOrderGroupEntry.ToString() + " ";

                        // Raise Application message queue!

                        System.Windows.Forms.Application.DoEvents();
                    }
                }

                // Build System service dependency list.

                if (enableServiceGroupDependenciesdrCheckBoxClass.Checked)
                {
                    // Iterate all service dependency entries

                    foreach (ListViewItem listViewItem in serviceDependenciesdrListViewExClass.Items)
                    {
                        // Is this dependency entry a service dependency?

                        if (string.Compare(listViewItem.SubItems[1].Text, "SC_SERVICE_IDENTIFIER", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // Every entry ends in its own null, and after the loop one more null
                            // closes the whole list. A service Tcpip followed by a group NDIS
                            // gives "Tcpip\0+NDIS\0\0". A row whose second column matches neither
                            // constant adds nothing. Validation guarantees at least one row while
                            // this option is enabled.
                            serviceDependenciesNames = serviceDependenciesNames + listViewItem.Text + "\0";
                        }

                            // Entry is a group dependency.

                        else if (string.Compare(listViewItem.SubItems[1].Text, "SC_GROUP_IDENTIFIER", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // Group entries carry the SC_GROUP_IDENTIFIER prefix '+' and share the
                            // one null-separated list with service entries.
                            serviceDependenciesNames = serviceDependenciesNames + "+" + listViewItem.Text + "\0";
                        }

                        // Raise Application message queue!

                        System.Windows.Forms.Application.DoEvents();
                    }

                    // Append second closing null terminator (since we have at least 1 dependency)

                    serviceDependenciesNames = serviceDependenciesNames + "\0";
                }

                // Build start mode.

                if (runAsLocalServicedrRadioButtonClass.Checked)
                {
                    // Set LocalService username and clear password to run the service with.

                    serviceStartNamePassword = null;

                    // CreateService receives the LocalService account name and a null password;
                    // a driver keeps null, as there the name is its driver object name.
                    serviceStartNameUsername = (serviceTypeFlags & (DRWin32API.CreateServiceServiceType.SERVICE_WIN32_OWN_PROCESS | DRWin32API.CreateServiceServiceType.SERVICE_WIN32_SHARE_PROCESS)) != 0
                        ? @"NT AUTHORITY\" + "LocalService" : null;
                }

                    // Is network service.

                else if (runAsNetworkServicedrRadioButtonClass.Checked)
                {
                    // Add network Service username 

                    serviceStartNameUsername = @"NT AUTHORITY\" + "NetworkService";

                    // Clear password

                    serviceStartNamePassword = null;
                }

                // Open Service Control Manager to create the service (read, modify, write). 

                hSCManager = DRWin32API.Advapi32API.OpenSCManager(DRStaticData.WindowsEnvironment.MachineName, null,
                    (uint)DRWin32API.OpenSCManagerDesiredAccess.SC_MANAGER_ALL_ACCESS);

                // OpenSCManager was asked for SC_MANAGER_ALL_ACCESS on the machine named in
                // DRStaticData. A zero handle means it failed, and the parameterless
                // Win32Exception takes its message from the last Win32 error code. Nothing has
                // been shown or logged yet at this point.
                if (hSCManager == IntPtr.Zero)
                {
                    // Throw error ...

                    throw new Win32Exception();
                }

                // Service Option: Service/Driver Name.

                optionText = optionText + "Service/Driver Name: " + serviceName + "\r\n";

                // Service Option: Service/Driver Display Name.

                optionText = optionText + "Service/Driver Display Name: " + serviceDisplayName + "\r\n";

                // Service Option: Service/Driver Description.

                optionText = optionText + "Service/Driver Description: " + serviceDescriptiondrTextBoxClass.Text + "\r\n";

                // Service Option: Service/Driver Type.

                optionText = optionText + "Service/Driver Type: " + serviceTypedrComboBoxClass.Text + "\r\n";

                // Service Is Delayed AutoStart

                if (serviceIsDelayeddrCheckBoxClass.Visible)
                {
                    // This line appears only when the checkbox is visible, which is the same
                    // condition used later to decide whether DelayedAutoStart is written.
                    optionText = optionText + "Is Service/Driver delayed Autostart: " + serviceIsDelayeddrCheckBoxClass.Checked.ToString() + "\r\n";
                }

                // Service Option: Interactive state of the Service/Driver.

                optionText = optionText + "Is Service/Driver Interactive: " + serviceInteractivedrCheckBoxClass.Checked.ToString() + "\r\n";

                // Service Option: Service/Driver Starting Mode.

                optionText = optionText + "Service/Driver Starting Mode: " + serviceStartingModedrComboBoxClass.Text + "\r\n";

                // Service Option: Service/Driver Error Mode.

                optionText = optionText + "Service/Driver Error Mode: " + serviceErrorControldrComboBoxClass.Text + "\r\n";

                // Service Option: Service/Driver Binary image path name.

                optionText = optionText + "Service/Driver Binary Path: " + serviceBinaryPathdrTextBoxClass.Text + "\r\n";

                // Service Option: Service/Driver Dependencies, if any ...

                if (!String.IsNullOrEmpty(serviceDependenciesNames))
                {
                    // Turns the null-separated list back into readable text. The closing double
                    // null is removed first, then each remaining null becomes a comma, so
                    // "Tcpip\0+NDIS\0\0" becomes "Tcpip,+NDIS". Doing the replacements in the
                    // other order would leave ",," at the end.
                    optionText = optionText + "Service/Driver Group Dependencies: " + serviceDependenciesNames.Replace("\0\0", string.Empty).Replace("\0", ",") + "\r\n";
                }
                else
                {
                    // No dependencies

                    optionText = optionText + "Service/Driver Group Dependencies: " + "None" + "\n";
                }

                // Service Option: Service/Driver Load order group, if any ...

                if (!String.IsNullOrEmpty(availableGroupsNames))
                {
                    // Build string

                    string loadOrderGroupNameString = String.Empty;

                    // Iterate all available service/driver load order groups

                    foreach (object serviceLoadOrderGroupEntry in selectedGroupsdrListBoxClass.Items)
                    {
                        // Add service load order group entry

                        loadOrderGroupNameString = loadOrderGroupNameString + serviceLoadOrderGroupEntry.ToString() + ", ";

                        // Raise Application message queue!

                        System.Windows.Forms.Application.DoEvents();
                    }

                    // Add to setup text ...

                    optionText = optionText + "Service/Driver Load Order Group: " + loadOrderGroupNameString.Substring(0, loadOrderGroupNameString.Length - 2) + "\r\n";
                }
                else
                {
                    // No dependencies

                    optionText = optionText + "Service/Driver Load Order Group: " + "None" + "\n";
                }

                // Service Option: Service/Driver Start User Account name

                if (runAsLocalServicedrRadioButtonClass.Checked)
                {
                    // This describes the LocalService choice, which is passed by account name
                    // and with a null password.
                    optionText = optionText + "Service/Driver User Account/Context: " + @"NT AUTHORITY\LocalService" + "\n";
                }
                else if (runAsNetworkServicedrRadioButtonClass.Checked)
                {
                    // NetworkService is passed to CreateService by account name with a null
                    // password, as set when the arguments were built above.
                    optionText = optionText + "Service/Driver User Account/Context: " + @"NT AUTHORITY\NetworkService" + "\n";
                }
                else if (runAsDifferentUserdrRadioButtonClass.Checked)
                {
                    // For a custom account the summary shows the user name as typed. The password
                    // never appears in clear: it is shown as one asterisk per character, or as Not
                    // Set when it is blank after trimming.
                    optionText = optionText + "Service/Driver User Account/Context Name: " + usernamedrTextBoxClass.Text + "\r\n";

                    // Service Option: Service/Driver Start User Account password

                    if (passwortdrTextBoxClass.Text.Trim().Length == 0)
                    {
                        optionText = optionText + "Service/Driver User Account/Context Password: " + "Not Set" + "\n";
                    }
                    else
                    {
                        // GetPasswordAsterixForText is reached here only with a non-blank
                        // password, so its fixed fallback for an empty string does not apply. A
                        // password "abc" shows as "***".
                        optionText = optionText + "Service/Driver User Account/Context Password: " + GetPasswordAsterixForText(passwortdrTextBoxClass.Text) + "\r\n";
                    }
                }

                // Last security ask! Really Create this Service/Driver?

                if (DRMessageBoxClass.Show("Do you really want to create the Service/Driver:\n\n" + optionText + "\non your System?",
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // Close Service Control Manager.

                    DRWin32API.Advapi32API.CloseServiceHandle(hSCManager);

                    // Zeroing the handle after closing it keeps the finally block from closing the
                    // same handle a second time on this early return.
                    hSCManager = IntPtr.Zero;

                    // Leave here.

                    return;
                }

                // Start Operation

                drMainForm.WriteMessageLog("Creating Service/Driver:");

                // The summary is logged before CreateService so the log records the requested
                // settings even if creation fails. The call receives the following arguments. Load
                // order group: availableGroupsNames, which holds the selected groups each followed
                // by a space, for example "Base NDIS ", or is empty when the option is off. Tag
                // id: 0. Dependencies: the double-null list, or empty. Account: the name and
                // password chosen above.
                drMainForm.WriteMessageLogNoDate(optionText);

                // Try to create the Service/Driver in SCM Database.

                hService = DRWin32API.Advapi32API.CreateService(
                    hSCManager,
                    serviceName,
                    serviceDisplayName,
                    DRWin32API.CreateServiceDesiredAccess.SC_MANAGER_CREATE_SERVICE,
                    serviceTypeFlags,
                    StartType_dwStartType,
                    ErrorControl_dwErrorControl,
                    binaryPathName,
                    availableGroupsNames,
                    0,
                    serviceDependenciesNames,
                    serviceStartNameUsername,
                    serviceStartNamePassword);

                // Was the operation a success?

                if (hService != IntPtr.Zero)
                {
                    // Is delayed auto-start checked?

                    if (serviceIsDelayeddrCheckBoxClass.Checked && serviceIsDelayeddrCheckBoxClass.Visible)
                    {
                        // This runs only after CreateService returned a handle, because the
                        // service's key under HKLM\SYSTEM\CurrentControlSet\Services belongs to
                        // the SCM entry just created. The value 1 is written only when the
                        // checkbox is both checked and visible.
                        try
                        {
                            // Add delayed auto-start start value (set value to constant "1")

                            Registry
                                .LocalMachine
                                .OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName, true)
                                .SetValue("DelayedAutoStart", 1);
                        }
                        catch
                        {
                            // The exception is rethrown unchanged to the outer catch. That catch
                            // reports creation as failed and leaves serviceOperationSuccess false,
                            // while the SCM entry made by CreateService remains.
                            throw;
                        }
                    }

                    // Has service description?

                    if (!String.IsNullOrEmpty(serviceDescriptiondrTextBoxClass.Text.Trim()))
                    {
                        // Add the Service Description to Services Registry Hive.

                        try
                        {
                            // Save Service Description Value

                            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName, true))
                            {
                                // Unlike the delayed-autostart step, a failure here is handled
                                // locally. The user sees a warning, the message is logged, and
                                // execution continues to the success message because the service
                                // entry itself exists.
                                registryKey.SetValue("Description", serviceDescriptiondrTextBoxClass.Text);

                                registryKey.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Show message

                            string reasonMessage = "The Service Description Value could not be set into" + "\n" +
                                "the Services Registry Hive. Reason:" + "\n\n" + ex.Message + "\n\n" + "for Service:" + "\n\n" + optionText;

                            // Show message

                            DRMessageBoxClass.Show(reasonMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            // And log it

                            drMainForm.WriteMessageLog(reasonMessage);
                        }
                    }

                    // Show message.

                    DRMessageBoxClass.Show("The Service/Driver SCM Database Entry for the Service/Driver named:\n\n\"" + serviceName + "\"\n\nhas been created successfully!",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Log it.

                    drMainForm.WriteMessageLog("Service could be created successfully! Details: ");

                    // Success is logged with the same summary text as the start entry. The flag is
                    // set before Close so that a caller reading ServiceOperationSuccess after the
                    // dialog returns sees true.
                    drMainForm.WriteMessageLogNoDate(optionText);

                    // Remember success

                    serviceOperationSuccess = true;

                    // Close form

                    Close();
                }
                else
                {
                    // Throw error ...

                    throw new Win32Exception();
                }
            }
            catch (Exception ex)
            {
                // Show message.

                DRMessageBoxClass.Show("The Service/Driver SCM Database Entry for the Service/Driver named:\n\n\"" + serviceName + "\"\n\ncould not be been created successfully. Reason: " + ex.Message,
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Log it.

                drMainForm.WriteMessageLog("Service could not be created successfully! Details: " + ex.Message);

                // optionText is still empty if the failure came before the summary was built, for
                // example when OpenSCManager failed, so this detail line can be blank.
                drMainForm.WriteMessageLogNoDate(optionText);
            }
            finally
            {
                // Free service SCM handle.

                if (hSCManager != IntPtr.Zero)
                {
                    // Reached on every exit from the try: the early return after No, the success
                    // path after Close, and the error path. Only handles that are still non-zero
                    // are released.
                    DRWin32API.Advapi32API.CloseServiceHandle(hSCManager);
                }

                // Close service handle

                if (hService != IntPtr.Zero)
                {
                    // The service handle is non-zero only when CreateService succeeded. Closing it
                    // here rather than in the success branch means an exception from the registry
                    // steps still releases it.
                    DRWin32API.Advapi32API.CloseServiceHandle(hService);
                }
            }
        }

        /// <summary>
        /// Builds the masked password shown in the summary, one asterisk per character of the
        /// input. An empty input returns a fixed string of 10 asterisks instead.
        /// </summary>
        private string GetPasswordAsterixForText(string PasswordText)
        {
            string passwordAsterixForText = string.Empty;

            if (PasswordText.Length == 0)
            {
                return "**********";
            }

            // Every character, spaces included, adds one asterisk, so a 5-character password
            // yields "*****".
            foreach (char passwordChar in PasswordText.ToCharArray())
            {
                passwordAsterixForText = passwordAsterixForText + "*";

                // Raise Application message queue!

                System.Windows.Forms.Application.DoEvents();
            }

            return passwordAsterixForText;
        }

        /// <summary>
        /// Checks the controls in a fixed order and stops at the first problem, showing a warning
        /// and moving the user to the control involved. True means every required value is present.
        /// Any exception while checking returns false without a message.
        /// </summary>
        private bool CheckServiceInstallationOptions()
        {
            try
            {
                // Usermode Service name check.

                if (String.IsNullOrEmpty(serviceNamedrTextBoxClass.Text.Trim()))
                {
                    // Show error. Pass exception.

                    DRMessageBoxClass.Show("Please enter a valid Service/Driver Name.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // The red background marks the faulty field. The shared KeyDown handler
                    // restores the window color on the next key press in that box.
                    serviceNamedrTextBoxClass.BackColor = Color.Red;

                    serviceNamedrTextBoxClass.Focus();

                    return false;
                }

                // Usermode Service display name check.

                if (String.IsNullOrEmpty(serviceDisplayNamedrTextBoxClass.Text.Trim()))
                {
                    // Show error. Pass exception.

                    DRMessageBoxClass.Show("Please enter a valid Service/Driver Display Name.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    serviceDisplayNamedrTextBoxClass.BackColor = Color.Red;

                    serviceDisplayNamedrTextBoxClass.Focus();

                    return false;
                }

                // Usermode Service Type check.

                if (String.IsNullOrEmpty(serviceTypedrComboBoxClass.Text.Trim()))
                {
                    // Show error. Pass exception.

                    DRMessageBoxClass.Show("Please select a valid Service/Driver Service Type.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    serviceTypedrComboBoxClass.Focus();

                    // These combo boxes are DropDownList, so an empty text means nothing was
                    // picked. Opening the drop-down lets the user choose immediately.
                    serviceTypedrComboBoxClass.DroppedDown = true;

                    return false;
                }

                // Usermode Service Starting Mode check.

                if (String.IsNullOrEmpty(serviceStartingModedrComboBoxClass.Text.Trim()))
                {
                    // Show error. Pass exception.

                    DRMessageBoxClass.Show("Please select a valid Service/Driver Starting Mode Type.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    serviceStartingModedrComboBoxClass.Focus();

                    serviceStartingModedrComboBoxClass.DroppedDown = true;

                    return false;
                }

                // Usermode Service Error Control Mode check.

                if (String.IsNullOrEmpty(serviceErrorControldrComboBoxClass.Text.Trim()))
                {
                    // Show error. Pass exception.

                    DRMessageBoxClass.Show("Please select a valid Service/Driver Error Control Mode.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    serviceErrorControldrComboBoxClass.Focus();

                    serviceErrorControldrComboBoxClass.DroppedDown = true;

                    return false;
                }

                // Usermode Service Binary Path name check.

                if (String.IsNullOrEmpty(serviceBinaryPathdrTextBoxClass.Text.Trim()))
                {
                    // Show error. Pass exception.

                    DRMessageBoxClass.Show("Please select a valid Service/Driver Binary Image File.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // The binary path box is read-only, so the browse dialog is the only way to
                    // fill it. Clicking the browse button from code opens the dialog straight
                    // away.
                    browseForBinaryFiledrButtonClass.PerformClick();

                    return false;
                }

                // Usermode Service Load order groups check.

                if (enableServiceLoadOrderdrCheckBoxClass.Checked && selectedGroupsdrListBoxClass.Items.Count == 0)
                {
                    // Show error. Pass exception.

                    DRMessageBoxClass.Show("Please add Load Group Dependencies" + "\n" + "or disable this Option.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // With load order groups enabled, at least one selected group is required, so
                    // the group string built during creation is never empty while the option is
                    // on.
                    enableServiceLoadOrderdrCheckBoxClass.Focus();

                    return false;
                }

                // Usermode Service Group Dependencies check.

                if (enableServiceGroupDependenciesdrCheckBoxClass.Checked && serviceDependenciesdrListViewExClass.Items.Count == 0)
                {
                    // Show error. Pass exception.

                    DRMessageBoxClass.Show("Please add Service/Driver Name/Group Dependencies" + "\n" + "or disable this Option.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Likewise at least one dependency row must exist while the option is on. The
                    // dependency builder relies on this when it appends the second closing null.
                    enableServiceGroupDependenciesdrCheckBoxClass.Focus();

                    return false;
                }

                // Usermode Service start method configuration check.

                if (runAsDifferentUserdrRadioButtonClass.Checked)
                {
                    // Check username.

                    if (string.IsNullOrEmpty(usernamedrTextBoxClass.Text.Trim()))
                    {
                        // Show error. Pass exception.

                        DRMessageBoxClass.Show("Please enter a valid Username or change the Type" + "\n" + "of the Service start Name.", Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Show user ...

                        usernamedrTextBoxClass.Focus();

                        usernamedrTextBoxClass.BackColor = Color.Red;

                        return false;
                    }

                    // Check password

                    if ((string.IsNullOrEmpty(passwortdrTextBoxClass.Text.Trim())) && DRMessageBoxClass.Show("The Password for the Service start Name is empty. Are you" + "\n" + "sure that this is ok?", Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        // A blank password is accepted only if the user explicitly answers Yes.
                        // Because of the short-circuit &&, the question is asked only when the
                        // password is blank. No, the default button, returns false and marks the
                        // password box red.
                        passwortdrTextBoxClass.Focus();

                        passwortdrTextBoxClass.BackColor = Color.Red;

                        return false;
                    }
                }

                // Reached only when no check failed. The two built-in account choices need no
                // further checks because their names are fixed in the creation path.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lets the user pick the service binary. The path reaches the read-only text box only when
        /// the helper's MZ header check accepts the file. A cancelled dialog, a rejected file or an
        /// exception from the check all leave the previous path unchanged.
        /// </summary>
        private void browseForBinaryFiledrButtonClass_Click(object sender, EventArgs e)
        {
            // Set dialog title to form name.

            openFileDialogServiceDriverBinaryPath.Title = Text;

            // Show file dialog.

            if (openFileDialogServiceDriverBinaryPath.ShowDialog() != DialogResult.Cancel)
            {
                try
                {
                    // Check for valid PE binary.

                    if (!DRStaticMethods.BinaryImageOperations.IsFileValidPEByMZHeader(openFileDialogServiceDriverBinaryPath.FileName))
                    {
                        // Show error.

                        DRMessageBoxClass.Show("The selected File" + "\n" + "\n" + "\"" + openFileDialogServiceDriverBinaryPath.FileName + "\"" + "\n" + "\n" + "is not a valid PE File!", Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Show error. Pass exception.

                    DRMessageBoxClass.Show("Error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Get file name.

                serviceBinaryPathdrTextBoxClass.Text = openFileDialogServiceDriverBinaryPath.FileName;
            }
        }

        /// <summary>
        /// Convert.ToBoolean on the selection count gives false for 0 and true for any other count.
        /// Add is therefore enabled only while something is selected, which keeps SelectedItem
        /// non-null in the Add handler.
        /// </summary>
        private void availableGroupsdrListBoxClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enable buttons based on selected items.

            addLoadGroupNamedrButtonClass.Enabled = System.Convert.ToBoolean(availableGroupsdrListBoxClass.SelectedItems.Count);
        }

        /// <summary>
        /// Same rule for Remove, so SelectedItem exists when the Remove handler reads it.
        /// </summary>
        private void selectedGroupsdrListBoxClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enable buttons based on selected items.

            removeLoadGroupNamedrButtonClass.Enabled = System.Convert.ToBoolean(selectedGroupsdrListBoxClass.SelectedItems.Count);
        }

        /// <summary>
        /// Moves the selected group from the available list to the selected list, so each group
        /// sits in only one of them. If the name is already in the selected list, the user is
        /// warned and nothing moves.
        /// </summary>
        private void addLoadGroupNamedrButtonClass_Click(object sender, EventArgs e)
        {
            // Get text.

            string loadOrderGroupName = availableGroupsdrListBoxClass.SelectedItem.ToString();

            // Already there?

            if (selectedGroupsdrListBoxClass.Items.Contains(loadOrderGroupName))
            {
                // Show error. Pass exception.

                DRMessageBoxClass.Show("Then Name" + "\n\n" + "\"" + loadOrderGroupName + "\"" + "\n\n" + "already exists in the List!",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Add load order group.

            selectedGroupsdrListBoxClass.Items.Add(loadOrderGroupName);

            // Remove it from available list ...

            availableGroupsdrListBoxClass.Items.Remove(loadOrderGroupName);

            // Sort index.

            availableGroupsdrListBoxClass.Sorted = true;

            selectedGroupsdrListBoxClass.Sorted = true;
        }

        /// <summary>
        /// Reverse move: the group returns to the available list, so it can be added again later.
        /// </summary>
        private void removeLoadGroupNamedrButtonClass_Click(object sender, EventArgs e)
        {
            // Get text.

            string loadOrderGroupName = selectedGroupsdrListBoxClass.SelectedItem.ToString();

            // Remove load order group

            selectedGroupsdrListBoxClass.Items.Remove(loadOrderGroupName);

            // Add it back to the available list ...

            availableGroupsdrListBoxClass.Items.Add(loadOrderGroupName);

            // Sort index.

            availableGroupsdrListBoxClass.Sorted = true;

            selectedGroupsdrListBoxClass.Sorted = true;
        }

        /// <summary>
        /// Shared KeyDown handler for the service name, display name, user name, password and
        /// dependency name boxes. Any key press clears the red error background set by validation.
        /// </summary>
        private void serviceNamedrTextBoxClass_KeyDown(object sender, KeyEventArgs e)
        {
            // Clear text box color.

            (sender as TextBox).BackColor = SystemColors.Window;
        }
        
        /// <summary>
        /// Enables the user name and password fields for a custom account. The two built-in account
        /// handlers disable them, because the creation path ignores these fields for those choices.
        /// </summary>
        private void runAsDifferentUserdrRadioButtonClass_CheckedChanged(object sender, EventArgs e)
        {
            // Enable controls

            EnableUsernameAndPasswordControls(true);
        }

        /// <summary>
        /// Switches both labels and both text boxes together, so the user name and password fields
        /// always share one enabled state.
        /// </summary>
        private void EnableUsernameAndPasswordControls(bool Enable)
        {
            // Enable or disable controls

            usernamedrLabelClass.Enabled = Enable;

            usernamedrTextBoxClass.Enabled = Enable;

            passworddrLabelClass.Enabled = Enable;

            passwortdrTextBoxClass.Enabled = Enable;
        }

        /// <summary>
        /// NetworkService uses a fixed account name and no password, so the custom fields are
        /// turned off.
        /// </summary>
        private void runAsNetworkServicedrRadioButtonClass_CheckedChanged(object sender, EventArgs e)
        {
            // Disable controls

            EnableUsernameAndPasswordControls(false);
        }

        /// <summary>
        /// LocalService, the designer default, likewise needs no user name or password.
        /// </summary>
        private void runAsLocalServicedrRadioButtonClass_CheckedChanged(object sender, EventArgs e)
        {
            // Disable controls

            EnableUsernameAndPasswordControls(false);
        }

        /// <summary>
        /// The dependency group box starts disabled in the designer and follows this checkbox.
        /// Dependencies can therefore be edited only while the creation path is set to use them.
        /// </summary>
        private void enableServiceGroupDependenciesdrCheckBoxClass_CheckedChanged(object sender, EventArgs e)
        {
            serviceDependenciesdrGroupBoxClass.Enabled = enableServiceGroupDependenciesdrCheckBoxClass.Checked;
        }

        /// <summary>
        /// Same coupling for the load order group box and the checkbox that makes creation pass the
        /// selected groups.
        /// </summary>
        private void enableServiceLoadOrderdrCheckBoxClass_CheckedChanged(object sender, EventArgs e)
        {
            serviceLoadOrderGroupdrGroupBoxClass.Enabled = enableServiceLoadOrderdrCheckBoxClass.Checked;
        }

        /// <summary>
        /// Adds one dependency row, with the name in the first column and the kind constant in the
        /// second. The creation path reads that second column to decide whether the name gets a '+'
        /// prefix. Blank names are rejected and marked red, and a name already in the list is
        /// refused.
        /// </summary>
        private void addDependencyNamedrButtonClass_Click(object sender, EventArgs e)
        {
            // Is valid input?

            if (string.IsNullOrEmpty(dependencyNamedrTextBoxClass.Text.Trim()))
            {
                DRMessageBoxClass.Show("Please enter a valid Service/Driver/Group Name.", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                dependencyNamedrTextBoxClass.BackColor = Color.Red;

                dependencyNamedrTextBoxClass.Focus();

                return;
            }

            // Is already added dependency?

            if (DRStaticMethods.ListViewOperations.FindListViewItemByText(serviceDependenciesdrListViewExClass, dependencyNamedrTextBoxClass.Text.Trim()) != null)
            {
                DRMessageBoxClass.Show("The Service/Driver/Group Name" + "\n" + "\n" + "\"" + dependencyNamedrTextBoxClass.Text.Trim() + "\"" + "\n" + "\n" + "is already included!", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Add dependencies.

            if (dependencyServiceDriverNamedrRadioButtonClass.Checked)
            {
                // Service entries are tagged SC_SERVICE_IDENTIFIER and go into the CreateService
                // list without a prefix.
                serviceDependenciesdrListViewExClass.Items.Add(dependencyNamedrTextBoxClass.Text).SubItems.Add("SC_SERVICE_IDENTIFIER");
            }
            else if (dependencyServiceDriverGroupdrRadioButtonClass.Checked)
            {
                // Group entries are tagged SC_GROUP_IDENTIFIER. The name gets its '+' only when
                // the list is built for CreateService, so the row shows the plain group name.
                serviceDependenciesdrListViewExClass.Items.Add(dependencyNamedrTextBoxClass.Text.Trim()).SubItems.Add("SC_GROUP_IDENTIFIER");
            }

            // Clear dependency name ...

            dependencyNamedrTextBoxClass.Clear();
        }

        /// <summary>
        /// Removes the first selected row. The button is enabled only while the list has a
        /// selection, so SelectedItems[0] exists here.
        /// </summary>
        private void removeSelectedDependencydrButtonClass_Click(object sender, EventArgs e)
        {
            // Remove dependency from List.

            serviceDependenciesdrListViewExClass.Items.Remove(serviceDependenciesdrListViewExClass.SelectedItems[0]);
        }

        /// <summary>
        /// Same count-to-boolean rule as the two group lists.
        /// </summary>
        private void serviceDependenciesdrListViewExClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enable buttons based on selected items.

            removeSelectedDependencydrButtonClass.Enabled = System.Convert.ToBoolean(serviceDependenciesdrListViewExClass.SelectedItems.Count);
        }

        /// <summary>
        /// A double-click on an available group acts like pressing Add, but only with exactly one
        /// selected item, so the Add handler's SelectedItem is the clicked group.
        /// </summary>
        private void availableGroupsdrListBoxClass_DoubleClick(object sender, EventArgs e)
        {
            // Start service load order group menu item.

            if (availableGroupsdrListBoxClass.SelectedItems.Count == 1)
            {
                // Click the Add group load button.

                addLoadGroupNamedrButtonClass.PerformClick();
            }
        }

        /// <summary>
        /// Shows account name formats for the custom-account option. It is informational only and
        /// changes no control.
        /// </summary>
        private void examplesOnUserNamesdrButtonClass_Click(object sender, EventArgs e)
        {
            // Show examples for user names.

            DRMessageBoxClass.Show("Service Creation Username Examples:" + "\n\n" + "For Service Type \"SERVICE_WIN32_OWN_PROCESS\" use:" + "\n\n" +
                @"DomainName\UserName" + "\n\n" +
                "For Build-In Domains use:" + "\n\n" +
                @" .\UserName",
                Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds designer-created components and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DRButtonClass drButtonClassCancel;
        private DRButtonClass drButtonClassCreate;
        private DRPictureBoxClass drPictureBoxClassCreateIcon;
        private DRLabelClass drLabelClassCreate;
        private DRLabelClass drLabelClassCreateInfo;
        private DRLabelClass serviceNamedrLabelClass;
        private DRLabelClass serviceDisplayNamedrLabelClass;
        private DRLabelClass serviceTypedrLabelClass;
        private DRLabelClass serviceStartingModedrLabelClass;
        private DRLabelClass serviceBinaryPathdrLabelClass;
        private DRLabelClass serviceErrorControldrLabelClass;
        private DRGroupBoxClass drGroupBoxClassServiceDriverCreationOptions;
        private DRTextBoxClass serviceDisplayNamedrTextBoxClass;
        private DRTextBoxClass serviceNamedrTextBoxClass;
        private DRCheckBoxClass serviceInteractivedrCheckBoxClass;
        /// <summary>
        /// The service type, error control and starting mode combo boxes are DropDownList controls.
        /// Their fixed items are exactly the strings matched by the switches in the creation path.
        /// </summary>
        private DRComboBoxClass serviceTypedrComboBoxClass;
        private DRComboBoxClass serviceErrorControldrComboBoxClass;
        private DRComboBoxClass serviceStartingModedrComboBoxClass;
        private DRButtonClass browseForBinaryFiledrButtonClass;
        /// <summary>
        /// Read-only in the designer and filled only by the browse handler after the MZ header
        /// check.
        /// </summary>
        private DRTextBoxClass serviceBinaryPathdrTextBoxClass;
        private System.Windows.Forms.OpenFileDialog openFileDialogServiceDriverBinaryPath;
        private DRGroupBoxClass serviceLoadOrderGroupdrGroupBoxClass;
        private DRLabelClass selectedGroupsdrLabelClass;
        private DRLabelClass availableGroupsdrLabelClass;
        /// <summary>
        /// Selected load order groups; the creation path concatenates these items in list order.
        /// </summary>
        private DRListBoxClass selectedGroupsdrListBoxClass;
        /// <summary>
        /// Groups not yet chosen. An item moves between this list and the selected list rather than
        /// being copied.
        /// </summary>
        private DRListBoxClass availableGroupsdrListBoxClass;
        private DRButtonClass removeLoadGroupNamedrButtonClass;
        private DRButtonClass addLoadGroupNamedrButtonClass;
        private DRGroupBoxClass serviceDependenciesdrGroupBoxClass;
        private DRButtonClass removeSelectedDependencydrButtonClass;
        /// <summary>
        /// Two-column list: the dependency name and its SC_SERVICE_IDENTIFIER or
        /// SC_GROUP_IDENTIFIER kind.
        /// </summary>
        private DRListViewExClass serviceDependenciesdrListViewExClass;
        private DRLabelClass serviceGroupDependenciesdrLabelClass;
        private DRGroupBoxClass dependencyTypedrGroupBoxClass;
        private DRRadioButtonClass dependencyServiceDriverGroupdrRadioButtonClass;
        private DRRadioButtonClass dependencyServiceDriverNamedrRadioButtonClass;
        private DRButtonClass addDependencyNamedrButtonClass;
        private DRTextBoxClass dependencyNamedrTextBoxClass;
        private DRLabelClass dependencyNamedrLabelClass;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private DRGroupBoxClass serviceStartNamedrGroupBoxClass;
        private DRLabelClass usernamedrLabelClass;
        private DRRadioButtonClass runAsNetworkServicedrRadioButtonClass;
        private DRRadioButtonClass runAsDifferentUserdrRadioButtonClass;
        /// <summary>
        /// Checked by default in the designer, so LocalService is the account used unless the user
        /// changes it.
        /// </summary>
        private DRRadioButtonClass runAsLocalServicedrRadioButtonClass;
        private DRLabelClass passworddrLabelClass;
        /// <summary>
        /// Masked with the system password character, and disabled until Different User is chosen.
        /// </summary>
        private DRTextBoxClass passwortdrTextBoxClass;
        private DRTextBoxClass usernamedrTextBoxClass;
        private DRCheckBoxClass enableServiceLoadOrderdrCheckBoxClass;
        private DRCheckBoxClass enableServiceGroupDependenciesdrCheckBoxClass;
        private DRTextBoxClass serviceDescriptiondrTextBoxClass;
        private DRLabelClass serviceDescriptiondrLabelClass;
        private DRButtonClass examplesOnUserNamesdrButtonClass;
        /// <summary>
        /// Hidden in the designer; InitializeStartupData shows it only on Vista or later.
        /// </summary>
        private DRCheckBoxClass serviceIsDelayeddrCheckBoxClass;

        /// <summary>
        /// When called with disposing true, releases the designer components, then lets the base
        /// form release the rest.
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
        /// Designer layout. Besides positions, it sets rules the logic depends on: DropDownList
        /// combo boxes, the read-only binary path, the initially disabled dependency and load order
        /// boxes and account fields, LocalService as the default account, and the Create and Cancel
        /// buttons as AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.drButtonClassCancel = new DRButtonClass();
            this.drButtonClassCreate = new DRButtonClass();
            this.drPictureBoxClassCreateIcon = new DRPictureBoxClass();
            this.drLabelClassCreate = new DRLabelClass();
            this.drLabelClassCreateInfo = new DRLabelClass();
            this.serviceNamedrLabelClass = new DRLabelClass();
            this.serviceDisplayNamedrLabelClass = new DRLabelClass();
            this.serviceTypedrLabelClass = new DRLabelClass();
            this.serviceStartingModedrLabelClass = new DRLabelClass();
            this.serviceBinaryPathdrLabelClass = new DRLabelClass();
            this.serviceErrorControldrLabelClass = new DRLabelClass();
            this.drGroupBoxClassServiceDriverCreationOptions = new DRGroupBoxClass();
            this.serviceIsDelayeddrCheckBoxClass = new DRCheckBoxClass();
            this.serviceDescriptiondrTextBoxClass = new DRTextBoxClass();
            this.serviceDescriptiondrLabelClass = new DRLabelClass();
            this.enableServiceGroupDependenciesdrCheckBoxClass = new DRCheckBoxClass();
            this.enableServiceLoadOrderdrCheckBoxClass = new DRCheckBoxClass();
            this.serviceStartNamedrGroupBoxClass = new DRGroupBoxClass();
            this.examplesOnUserNamesdrButtonClass = new DRButtonClass();
            this.passwortdrTextBoxClass = new DRTextBoxClass();
            this.usernamedrTextBoxClass = new DRTextBoxClass();
            this.passworddrLabelClass = new DRLabelClass();
            this.usernamedrLabelClass = new DRLabelClass();
            this.runAsNetworkServicedrRadioButtonClass = new DRRadioButtonClass();
            this.runAsDifferentUserdrRadioButtonClass = new DRRadioButtonClass();
            this.runAsLocalServicedrRadioButtonClass = new DRRadioButtonClass();
            this.serviceLoadOrderGroupdrGroupBoxClass = new DRGroupBoxClass();
            this.removeLoadGroupNamedrButtonClass = new DRButtonClass();
            this.selectedGroupsdrLabelClass = new DRLabelClass();
            this.addLoadGroupNamedrButtonClass = new DRButtonClass();
            this.availableGroupsdrLabelClass = new DRLabelClass();
            this.selectedGroupsdrListBoxClass = new DRListBoxClass();
            this.availableGroupsdrListBoxClass = new DRListBoxClass();
            this.browseForBinaryFiledrButtonClass = new DRButtonClass();
            this.serviceBinaryPathdrTextBoxClass = new DRTextBoxClass();
            this.serviceErrorControldrComboBoxClass = new DRComboBoxClass();
            this.serviceStartingModedrComboBoxClass = new DRComboBoxClass();
            this.serviceInteractivedrCheckBoxClass = new DRCheckBoxClass();
            this.serviceTypedrComboBoxClass = new DRComboBoxClass();
            this.serviceDisplayNamedrTextBoxClass = new DRTextBoxClass();
            this.serviceNamedrTextBoxClass = new DRTextBoxClass();
            this.serviceDependenciesdrGroupBoxClass = new DRGroupBoxClass();
            this.addDependencyNamedrButtonClass = new DRButtonClass();
            this.dependencyNamedrTextBoxClass = new DRTextBoxClass();
            this.dependencyNamedrLabelClass = new DRLabelClass();
            this.dependencyTypedrGroupBoxClass = new DRGroupBoxClass();
            this.dependencyServiceDriverGroupdrRadioButtonClass = new DRRadioButtonClass();
            this.dependencyServiceDriverNamedrRadioButtonClass = new DRRadioButtonClass();
            this.removeSelectedDependencydrButtonClass = new DRButtonClass();
            this.serviceDependenciesdrListViewExClass = new DRListViewExClass();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.serviceGroupDependenciesdrLabelClass = new DRLabelClass();
            this.openFileDialogServiceDriverBinaryPath = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassCreateIcon)).BeginInit();
            this.drGroupBoxClassServiceDriverCreationOptions.SuspendLayout();
            this.serviceStartNamedrGroupBoxClass.SuspendLayout();
            this.serviceLoadOrderGroupdrGroupBoxClass.SuspendLayout();
            this.serviceDependenciesdrGroupBoxClass.SuspendLayout();
            this.dependencyTypedrGroupBoxClass.SuspendLayout();
            this.SuspendLayout();
            // 
            // drButtonClassCancel
            // 
            this.drButtonClassCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassCancel.Image = Properties.Resources.DRExit;
            this.drButtonClassCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCancel.Location = new System.Drawing.Point(646, 564);
            this.drButtonClassCancel.Name = "drButtonClassCancel";
            this.drButtonClassCancel.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassCancel.TabIndex = 0;
            this.drButtonClassCancel.Text = "&Cancel";
            this.drButtonClassCancel.UseVisualStyleBackColor = true;
            this.drButtonClassCancel.Click += new System.EventHandler(this.drButtonClassCancel_Click);
            // 
            // drButtonClassCreate
            // 
            this.drButtonClassCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassCreate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCreate.Image = Properties.Resources.DRGenerate;
            this.drButtonClassCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCreate.Location = new System.Drawing.Point(476, 564);
            this.drButtonClassCreate.Name = "drButtonClassCreate";
            this.drButtonClassCreate.Size = new System.Drawing.Size(164, 23);
            this.drButtonClassCreate.TabIndex = 1;
            this.drButtonClassCreate.Text = "Create Service/Driver";
            this.drButtonClassCreate.UseVisualStyleBackColor = true;
            this.drButtonClassCreate.Click += new System.EventHandler(this.drButtonClassCreate_Click);
            // 
            // drPictureBoxClassCreateIcon
            // 
            this.drPictureBoxClassCreateIcon.Image = Properties.Resources.DRCreateServiceDriver;
            this.drPictureBoxClassCreateIcon.Location = new System.Drawing.Point(12, 12);
            this.drPictureBoxClassCreateIcon.Name = "drPictureBoxClassCreateIcon";
            this.drPictureBoxClassCreateIcon.Size = new System.Drawing.Size(16, 16);
            this.drPictureBoxClassCreateIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.drPictureBoxClassCreateIcon.TabIndex = 3;
            this.drPictureBoxClassCreateIcon.TabStop = false;
            // 
            // drLabelClassCreate
            // 
            this.drLabelClassCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassCreate.Location = new System.Drawing.Point(34, 12);
            this.drLabelClassCreate.Name = "drLabelClassCreate";
            this.drLabelClassCreate.Size = new System.Drawing.Size(207, 40);
            this.drLabelClassCreate.TabIndex = 4;
            this.drLabelClassCreate.Text = "Creating Service/Driver in System SCM Database";
            // 
            // drLabelClassCreateInfo
            // 
            this.drLabelClassCreateInfo.Location = new System.Drawing.Point(247, 15);
            this.drLabelClassCreateInfo.Name = "drLabelClassCreateInfo";
            this.drLabelClassCreateInfo.Size = new System.Drawing.Size(474, 50);
            this.drLabelClassCreateInfo.TabIndex = 5;
            this.drLabelClassCreateInfo.Text = "Please specify what kind of Service or Driver you want to create on your System. Be cautious with the options, since they will affect your allover Systems Performance, Security and Stability!";
            // 
            // serviceNamedrLabelClass
            // 
            this.serviceNamedrLabelClass.AutoSize = true;
            this.serviceNamedrLabelClass.Location = new System.Drawing.Point(6, 34);
            this.serviceNamedrLabelClass.Name = "serviceNamedrLabelClass";
            this.serviceNamedrLabelClass.Size = new System.Drawing.Size(77, 13);
            this.serviceNamedrLabelClass.TabIndex = 0;
            this.serviceNamedrLabelClass.Text = "Service Name:";
            // 
            // serviceDisplayNamedrLabelClass
            // 
            this.serviceDisplayNamedrLabelClass.AutoSize = true;
            this.serviceDisplayNamedrLabelClass.Location = new System.Drawing.Point(6, 67);
            this.serviceDisplayNamedrLabelClass.Name = "serviceDisplayNamedrLabelClass";
            this.serviceDisplayNamedrLabelClass.Size = new System.Drawing.Size(114, 13);
            this.serviceDisplayNamedrLabelClass.TabIndex = 1;
            this.serviceDisplayNamedrLabelClass.Text = "Service Display Name:";
            // 
            // serviceTypedrLabelClass
            // 
            this.serviceTypedrLabelClass.AutoSize = true;
            this.serviceTypedrLabelClass.Location = new System.Drawing.Point(6, 133);
            this.serviceTypedrLabelClass.Name = "serviceTypedrLabelClass";
            this.serviceTypedrLabelClass.Size = new System.Drawing.Size(73, 13);
            this.serviceTypedrLabelClass.TabIndex = 2;
            this.serviceTypedrLabelClass.Text = "Service Type:";
            // 
            // serviceStartingModedrLabelClass
            // 
            this.serviceStartingModedrLabelClass.AutoSize = true;
            this.serviceStartingModedrLabelClass.Location = new System.Drawing.Point(6, 192);
            this.serviceStartingModedrLabelClass.Name = "serviceStartingModedrLabelClass";
            this.serviceStartingModedrLabelClass.Size = new System.Drawing.Size(115, 13);
            this.serviceStartingModedrLabelClass.TabIndex = 3;
            this.serviceStartingModedrLabelClass.Text = "Service Starting Mode:";
            // 
            // serviceBinaryPathdrLabelClass
            // 
            this.serviceBinaryPathdrLabelClass.AutoSize = true;
            this.serviceBinaryPathdrLabelClass.Location = new System.Drawing.Point(6, 258);
            this.serviceBinaryPathdrLabelClass.Name = "serviceBinaryPathdrLabelClass";
            this.serviceBinaryPathdrLabelClass.Size = new System.Drawing.Size(103, 13);
            this.serviceBinaryPathdrLabelClass.TabIndex = 4;
            this.serviceBinaryPathdrLabelClass.Text = "Service Binary Path:";
            // 
            // serviceErrorControldrLabelClass
            // 
            this.serviceErrorControldrLabelClass.AutoSize = true;
            this.serviceErrorControldrLabelClass.Location = new System.Drawing.Point(6, 225);
            this.serviceErrorControldrLabelClass.Name = "serviceErrorControldrLabelClass";
            this.serviceErrorControldrLabelClass.Size = new System.Drawing.Size(107, 13);
            this.serviceErrorControldrLabelClass.TabIndex = 5;
            this.serviceErrorControldrLabelClass.Text = "Service Error Control:";
            // 
            // drGroupBoxClassServiceDriverCreationOptions
            // 
            this.drGroupBoxClassServiceDriverCreationOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceIsDelayeddrCheckBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceDescriptiondrTextBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceDescriptiondrLabelClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.enableServiceGroupDependenciesdrCheckBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.enableServiceLoadOrderdrCheckBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceStartNamedrGroupBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceLoadOrderGroupdrGroupBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.browseForBinaryFiledrButtonClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceBinaryPathdrTextBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceErrorControldrComboBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceStartingModedrComboBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceInteractivedrCheckBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceTypedrComboBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceDisplayNamedrTextBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceNamedrTextBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceErrorControldrLabelClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceBinaryPathdrLabelClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceStartingModedrLabelClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceTypedrLabelClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceDisplayNamedrLabelClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceNamedrLabelClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Controls.Add(this.serviceDependenciesdrGroupBoxClass);
            this.drGroupBoxClassServiceDriverCreationOptions.Location = new System.Drawing.Point(12, 81);
            this.drGroupBoxClassServiceDriverCreationOptions.Name = "drGroupBoxClassServiceDriverCreationOptions";
            this.drGroupBoxClassServiceDriverCreationOptions.Size = new System.Drawing.Size(709, 477);
            this.drGroupBoxClassServiceDriverCreationOptions.TabIndex = 2;
            this.drGroupBoxClassServiceDriverCreationOptions.TabStop = false;
            this.drGroupBoxClassServiceDriverCreationOptions.Text = "Service/Driver Creation Options:";
            // 
            // serviceIsDelayeddrCheckBoxClass
            // 
            this.serviceIsDelayeddrCheckBoxClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serviceIsDelayeddrCheckBoxClass.Location = new System.Drawing.Point(6, 152);
            this.serviceIsDelayeddrCheckBoxClass.Name = "serviceIsDelayeddrCheckBoxClass";
            this.serviceIsDelayeddrCheckBoxClass.Size = new System.Drawing.Size(125, 37);
            this.serviceIsDelayeddrCheckBoxClass.TabIndex = 19;
            this.serviceIsDelayeddrCheckBoxClass.Text = "Service is delayed Autostart";
            this.serviceIsDelayeddrCheckBoxClass.UseVisualStyleBackColor = true;
            this.serviceIsDelayeddrCheckBoxClass.Visible = false;
            // 
            // serviceDescriptiondrTextBoxClass
            // 
            this.serviceDescriptiondrTextBoxClass.EmptyTextMessage = null;
            this.serviceDescriptiondrTextBoxClass.Location = new System.Drawing.Point(138, 94);
            this.serviceDescriptiondrTextBoxClass.Name = "serviceDescriptiondrTextBoxClass";
            this.serviceDescriptiondrTextBoxClass.Size = new System.Drawing.Size(194, 20);
            this.serviceDescriptiondrTextBoxClass.TabIndex = 18;
            // 
            // serviceDescriptiondrLabelClass
            // 
            this.serviceDescriptiondrLabelClass.AutoSize = true;
            this.serviceDescriptiondrLabelClass.Location = new System.Drawing.Point(7, 97);
            this.serviceDescriptiondrLabelClass.Name = "serviceDescriptiondrLabelClass";
            this.serviceDescriptiondrLabelClass.Size = new System.Drawing.Size(102, 13);
            this.serviceDescriptiondrLabelClass.TabIndex = 17;
            this.serviceDescriptiondrLabelClass.Text = "Service Description:";
            // 
            // enableServiceGroupDependenciesdrCheckBoxClass
            // 
            this.enableServiceGroupDependenciesdrCheckBoxClass.AutoSize = true;
            this.enableServiceGroupDependenciesdrCheckBoxClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.enableServiceGroupDependenciesdrCheckBoxClass.Location = new System.Drawing.Point(10, 281);
            this.enableServiceGroupDependenciesdrCheckBoxClass.Name = "enableServiceGroupDependenciesdrCheckBoxClass";
            this.enableServiceGroupDependenciesdrCheckBoxClass.Size = new System.Drawing.Size(204, 17);
            this.enableServiceGroupDependenciesdrCheckBoxClass.TabIndex = 8;
            this.enableServiceGroupDependenciesdrCheckBoxClass.Text = "Enable Service/Group Dependencies";
            this.enableServiceGroupDependenciesdrCheckBoxClass.UseVisualStyleBackColor = true;
            this.enableServiceGroupDependenciesdrCheckBoxClass.CheckedChanged += new System.EventHandler(this.enableServiceGroupDependenciesdrCheckBoxClass_CheckedChanged);
            // 
            // enableServiceLoadOrderdrCheckBoxClass
            // 
            this.enableServiceLoadOrderdrCheckBoxClass.AutoSize = true;
            this.enableServiceLoadOrderdrCheckBoxClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.enableServiceLoadOrderdrCheckBoxClass.Location = new System.Drawing.Point(338, 19);
            this.enableServiceLoadOrderdrCheckBoxClass.Name = "enableServiceLoadOrderdrCheckBoxClass";
            this.enableServiceLoadOrderdrCheckBoxClass.Size = new System.Drawing.Size(186, 17);
            this.enableServiceLoadOrderdrCheckBoxClass.TabIndex = 7;
            this.enableServiceLoadOrderdrCheckBoxClass.Text = "Enable Service Load Order Group";
            this.enableServiceLoadOrderdrCheckBoxClass.UseVisualStyleBackColor = true;
            this.enableServiceLoadOrderdrCheckBoxClass.CheckedChanged += new System.EventHandler(this.enableServiceLoadOrderdrCheckBoxClass_CheckedChanged);
            // 
            // serviceStartNamedrGroupBoxClass
            // 
            this.serviceStartNamedrGroupBoxClass.Controls.Add(this.examplesOnUserNamesdrButtonClass);
            this.serviceStartNamedrGroupBoxClass.Controls.Add(this.passwortdrTextBoxClass);
            this.serviceStartNamedrGroupBoxClass.Controls.Add(this.usernamedrTextBoxClass);
            this.serviceStartNamedrGroupBoxClass.Controls.Add(this.passworddrLabelClass);
            this.serviceStartNamedrGroupBoxClass.Controls.Add(this.usernamedrLabelClass);
            this.serviceStartNamedrGroupBoxClass.Controls.Add(this.runAsNetworkServicedrRadioButtonClass);
            this.serviceStartNamedrGroupBoxClass.Controls.Add(this.runAsDifferentUserdrRadioButtonClass);
            this.serviceStartNamedrGroupBoxClass.Controls.Add(this.runAsLocalServicedrRadioButtonClass);
            this.serviceStartNamedrGroupBoxClass.Location = new System.Drawing.Point(502, 284);
            this.serviceStartNamedrGroupBoxClass.Name = "serviceStartNamedrGroupBoxClass";
            this.serviceStartNamedrGroupBoxClass.Size = new System.Drawing.Size(200, 180);
            this.serviceStartNamedrGroupBoxClass.TabIndex = 16;
            this.serviceStartNamedrGroupBoxClass.TabStop = false;
            this.serviceStartNamedrGroupBoxClass.Text = "Service start Name:";
            // 
            // examplesOnUserNamesdrButtonClass
            // 
            this.examplesOnUserNamesdrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.examplesOnUserNamesdrButtonClass.Location = new System.Drawing.Point(102, 67);
            this.examplesOnUserNamesdrButtonClass.Name = "examplesOnUserNamesdrButtonClass";
            this.examplesOnUserNamesdrButtonClass.Size = new System.Drawing.Size(91, 23);
            this.examplesOnUserNamesdrButtonClass.TabIndex = 7;
            this.examplesOnUserNamesdrButtonClass.Text = "Examples ...";
            this.examplesOnUserNamesdrButtonClass.UseVisualStyleBackColor = true;
            this.examplesOnUserNamesdrButtonClass.Click += new System.EventHandler(this.examplesOnUserNamesdrButtonClass_Click);
            // 
            // passwortdrTextBoxClass
            // 
            this.passwortdrTextBoxClass.EmptyTextMessage = null;
            this.passwortdrTextBoxClass.Enabled = false;
            this.passwortdrTextBoxClass.Location = new System.Drawing.Point(70, 129);
            this.passwortdrTextBoxClass.Name = "passwortdrTextBoxClass";
            this.passwortdrTextBoxClass.PasswordChar = '*';
            this.passwortdrTextBoxClass.Size = new System.Drawing.Size(123, 20);
            this.passwortdrTextBoxClass.TabIndex = 6;
            this.passwortdrTextBoxClass.UseSystemPasswordChar = true;
            this.passwortdrTextBoxClass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.serviceNamedrTextBoxClass_KeyDown);
            // 
            // usernamedrTextBoxClass
            // 
            this.usernamedrTextBoxClass.EmptyTextMessage = null;
            this.usernamedrTextBoxClass.Enabled = false;
            this.usernamedrTextBoxClass.Location = new System.Drawing.Point(70, 98);
            this.usernamedrTextBoxClass.Name = "usernamedrTextBoxClass";
            this.usernamedrTextBoxClass.Size = new System.Drawing.Size(123, 20);
            this.usernamedrTextBoxClass.TabIndex = 5;
            this.usernamedrTextBoxClass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.serviceNamedrTextBoxClass_KeyDown);
            // 
            // passworddrLabelClass
            // 
            this.passworddrLabelClass.AutoSize = true;
            this.passworddrLabelClass.Enabled = false;
            this.passworddrLabelClass.Location = new System.Drawing.Point(6, 132);
            this.passworddrLabelClass.Name = "passworddrLabelClass";
            this.passworddrLabelClass.Size = new System.Drawing.Size(56, 13);
            this.passworddrLabelClass.TabIndex = 4;
            this.passworddrLabelClass.Text = "Password:";
            // 
            // usernamedrLabelClass
            // 
            this.usernamedrLabelClass.AutoSize = true;
            this.usernamedrLabelClass.Enabled = false;
            this.usernamedrLabelClass.Location = new System.Drawing.Point(6, 101);
            this.usernamedrLabelClass.Name = "usernamedrLabelClass";
            this.usernamedrLabelClass.Size = new System.Drawing.Size(58, 13);
            this.usernamedrLabelClass.TabIndex = 3;
            this.usernamedrLabelClass.Text = "Username:";
            // 
            // runAsNetworkServicedrRadioButtonClass
            // 
            this.runAsNetworkServicedrRadioButtonClass.AutoSize = true;
            this.runAsNetworkServicedrRadioButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.runAsNetworkServicedrRadioButtonClass.Location = new System.Drawing.Point(6, 46);
            this.runAsNetworkServicedrRadioButtonClass.Name = "runAsNetworkServicedrRadioButtonClass";
            this.runAsNetworkServicedrRadioButtonClass.Size = new System.Drawing.Size(187, 17);
            this.runAsNetworkServicedrRadioButtonClass.TabIndex = 2;
            this.runAsNetworkServicedrRadioButtonClass.Text = "NT AUTHORITY\\NetworkService";
            this.runAsNetworkServicedrRadioButtonClass.UseVisualStyleBackColor = true;
            this.runAsNetworkServicedrRadioButtonClass.CheckedChanged += new System.EventHandler(this.runAsNetworkServicedrRadioButtonClass_CheckedChanged);
            // 
            // runAsDifferentUserdrRadioButtonClass
            // 
            this.runAsDifferentUserdrRadioButtonClass.AutoSize = true;
            this.runAsDifferentUserdrRadioButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.runAsDifferentUserdrRadioButtonClass.Location = new System.Drawing.Point(6, 70);
            this.runAsDifferentUserdrRadioButtonClass.Name = "runAsDifferentUserdrRadioButtonClass";
            this.runAsDifferentUserdrRadioButtonClass.Size = new System.Drawing.Size(90, 17);
            this.runAsDifferentUserdrRadioButtonClass.TabIndex = 1;
            this.runAsDifferentUserdrRadioButtonClass.Text = "Different User";
            this.runAsDifferentUserdrRadioButtonClass.UseVisualStyleBackColor = true;
            this.runAsDifferentUserdrRadioButtonClass.CheckedChanged += new System.EventHandler(this.runAsDifferentUserdrRadioButtonClass_CheckedChanged);
            // 
            // runAsLocalServicedrRadioButtonClass
            // 
            this.runAsLocalServicedrRadioButtonClass.AutoSize = true;
            this.runAsLocalServicedrRadioButtonClass.Checked = true;
            this.runAsLocalServicedrRadioButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.runAsLocalServicedrRadioButtonClass.Location = new System.Drawing.Point(6, 22);
            this.runAsLocalServicedrRadioButtonClass.Name = "runAsLocalServicedrRadioButtonClass";
            this.runAsLocalServicedrRadioButtonClass.Size = new System.Drawing.Size(173, 17);
            this.runAsLocalServicedrRadioButtonClass.TabIndex = 0;
            this.runAsLocalServicedrRadioButtonClass.TabStop = true;
            this.runAsLocalServicedrRadioButtonClass.Text = "NT AUTHORITY\\LocalService";
            this.runAsLocalServicedrRadioButtonClass.UseVisualStyleBackColor = true;
            this.runAsLocalServicedrRadioButtonClass.CheckedChanged += new System.EventHandler(this.runAsLocalServicedrRadioButtonClass_CheckedChanged);
            // 
            // serviceLoadOrderGroupdrGroupBoxClass
            // 
            this.serviceLoadOrderGroupdrGroupBoxClass.Controls.Add(this.removeLoadGroupNamedrButtonClass);
            this.serviceLoadOrderGroupdrGroupBoxClass.Controls.Add(this.selectedGroupsdrLabelClass);
            this.serviceLoadOrderGroupdrGroupBoxClass.Controls.Add(this.addLoadGroupNamedrButtonClass);
            this.serviceLoadOrderGroupdrGroupBoxClass.Controls.Add(this.availableGroupsdrLabelClass);
            this.serviceLoadOrderGroupdrGroupBoxClass.Controls.Add(this.selectedGroupsdrListBoxClass);
            this.serviceLoadOrderGroupdrGroupBoxClass.Controls.Add(this.availableGroupsdrListBoxClass);
            this.serviceLoadOrderGroupdrGroupBoxClass.Enabled = false;
            this.serviceLoadOrderGroupdrGroupBoxClass.Location = new System.Drawing.Point(338, 42);
            this.serviceLoadOrderGroupdrGroupBoxClass.Name = "serviceLoadOrderGroupdrGroupBoxClass";
            this.serviceLoadOrderGroupdrGroupBoxClass.Size = new System.Drawing.Size(357, 236);
            this.serviceLoadOrderGroupdrGroupBoxClass.TabIndex = 14;
            this.serviceLoadOrderGroupdrGroupBoxClass.TabStop = false;
            this.serviceLoadOrderGroupdrGroupBoxClass.Text = "Service Load Order Group:";
            // 
            // removeLoadGroupNamedrButtonClass
            // 
            this.removeLoadGroupNamedrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.removeLoadGroupNamedrButtonClass.Enabled = false;
            this.removeLoadGroupNamedrButtonClass.Location = new System.Drawing.Point(145, 100);
            this.removeLoadGroupNamedrButtonClass.Name = "removeLoadGroupNamedrButtonClass";
            this.removeLoadGroupNamedrButtonClass.Size = new System.Drawing.Size(75, 23);
            this.removeLoadGroupNamedrButtonClass.TabIndex = 16;
            this.removeLoadGroupNamedrButtonClass.Text = "<< Remove";
            this.removeLoadGroupNamedrButtonClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.removeLoadGroupNamedrButtonClass.UseVisualStyleBackColor = true;
            this.removeLoadGroupNamedrButtonClass.Click += new System.EventHandler(this.removeLoadGroupNamedrButtonClass_Click);
            // 
            // selectedGroupsdrLabelClass
            // 
            this.selectedGroupsdrLabelClass.AutoSize = true;
            this.selectedGroupsdrLabelClass.Location = new System.Drawing.Point(223, 17);
            this.selectedGroupsdrLabelClass.Name = "selectedGroupsdrLabelClass";
            this.selectedGroupsdrLabelClass.Size = new System.Drawing.Size(89, 13);
            this.selectedGroupsdrLabelClass.TabIndex = 3;
            this.selectedGroupsdrLabelClass.Text = "Selected Groups:";
            // 
            // addLoadGroupNamedrButtonClass
            // 
            this.addLoadGroupNamedrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addLoadGroupNamedrButtonClass.Enabled = false;
            this.addLoadGroupNamedrButtonClass.Location = new System.Drawing.Point(145, 71);
            this.addLoadGroupNamedrButtonClass.Name = "addLoadGroupNamedrButtonClass";
            this.addLoadGroupNamedrButtonClass.Size = new System.Drawing.Size(75, 23);
            this.addLoadGroupNamedrButtonClass.TabIndex = 15;
            this.addLoadGroupNamedrButtonClass.Text = ">> Add";
            this.addLoadGroupNamedrButtonClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addLoadGroupNamedrButtonClass.UseVisualStyleBackColor = true;
            this.addLoadGroupNamedrButtonClass.Click += new System.EventHandler(this.addLoadGroupNamedrButtonClass_Click);
            // 
            // availableGroupsdrLabelClass
            // 
            this.availableGroupsdrLabelClass.AutoSize = true;
            this.availableGroupsdrLabelClass.Location = new System.Drawing.Point(15, 17);
            this.availableGroupsdrLabelClass.Name = "availableGroupsdrLabelClass";
            this.availableGroupsdrLabelClass.Size = new System.Drawing.Size(90, 13);
            this.availableGroupsdrLabelClass.TabIndex = 2;
            this.availableGroupsdrLabelClass.Text = "Available Groups:";
            // 
            // selectedGroupsdrListBoxClass
            // 
            this.selectedGroupsdrListBoxClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.selectedGroupsdrListBoxClass.FormattingEnabled = true;
            this.selectedGroupsdrListBoxClass.Location = new System.Drawing.Point(226, 36);
            this.selectedGroupsdrListBoxClass.Name = "selectedGroupsdrListBoxClass";
            this.selectedGroupsdrListBoxClass.Size = new System.Drawing.Size(120, 186);
            this.selectedGroupsdrListBoxClass.Sorted = true;
            this.selectedGroupsdrListBoxClass.TabIndex = 1;
            this.selectedGroupsdrListBoxClass.SelectedIndexChanged += new System.EventHandler(this.selectedGroupsdrListBoxClass_SelectedIndexChanged);
            // 
            // availableGroupsdrListBoxClass
            // 
            this.availableGroupsdrListBoxClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.availableGroupsdrListBoxClass.FormattingEnabled = true;
            this.availableGroupsdrListBoxClass.Location = new System.Drawing.Point(15, 36);
            this.availableGroupsdrListBoxClass.Name = "availableGroupsdrListBoxClass";
            this.availableGroupsdrListBoxClass.Size = new System.Drawing.Size(120, 186);
            this.availableGroupsdrListBoxClass.Sorted = true;
            this.availableGroupsdrListBoxClass.TabIndex = 0;
            this.availableGroupsdrListBoxClass.SelectedIndexChanged += new System.EventHandler(this.availableGroupsdrListBoxClass_SelectedIndexChanged);
            this.availableGroupsdrListBoxClass.DoubleClick += new System.EventHandler(this.availableGroupsdrListBoxClass_DoubleClick);
            // 
            // browseForBinaryFiledrButtonClass
            // 
            this.browseForBinaryFiledrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.browseForBinaryFiledrButtonClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseForBinaryFiledrButtonClass.Location = new System.Drawing.Point(285, 252);
            this.browseForBinaryFiledrButtonClass.Name = "browseForBinaryFiledrButtonClass";
            this.browseForBinaryFiledrButtonClass.Size = new System.Drawing.Size(47, 23);
            this.browseForBinaryFiledrButtonClass.TabIndex = 6;
            this.browseForBinaryFiledrButtonClass.Text = "...";
            this.browseForBinaryFiledrButtonClass.UseVisualStyleBackColor = true;
            this.browseForBinaryFiledrButtonClass.Click += new System.EventHandler(this.browseForBinaryFiledrButtonClass_Click);
            // 
            // serviceBinaryPathdrTextBoxClass
            // 
            this.serviceBinaryPathdrTextBoxClass.EmptyTextMessage = null;
            this.serviceBinaryPathdrTextBoxClass.Location = new System.Drawing.Point(138, 255);
            this.serviceBinaryPathdrTextBoxClass.Name = "serviceBinaryPathdrTextBoxClass";
            this.serviceBinaryPathdrTextBoxClass.ReadOnly = true;
            this.serviceBinaryPathdrTextBoxClass.Size = new System.Drawing.Size(141, 20);
            this.serviceBinaryPathdrTextBoxClass.TabIndex = 12;
            // 
            // serviceErrorControldrComboBoxClass
            // 
            this.serviceErrorControldrComboBoxClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serviceErrorControldrComboBoxClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serviceErrorControldrComboBoxClass.FormattingEnabled = true;
            this.serviceErrorControldrComboBoxClass.Items.AddRange(new object[] {
            "SERVICE_ERROR_CRITICAL",
            "SERVICE_ERROR_IGNORE",
            "SERVICE_ERROR_NORMAL",
            "SERVICE_ERROR_SEVERE"});
            this.serviceErrorControldrComboBoxClass.Location = new System.Drawing.Point(138, 222);
            this.serviceErrorControldrComboBoxClass.Name = "serviceErrorControldrComboBoxClass";
            this.serviceErrorControldrComboBoxClass.Size = new System.Drawing.Size(194, 21);
            this.serviceErrorControldrComboBoxClass.TabIndex = 5;
            // 
            // serviceStartingModedrComboBoxClass
            // 
            this.serviceStartingModedrComboBoxClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serviceStartingModedrComboBoxClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serviceStartingModedrComboBoxClass.FormattingEnabled = true;
            this.serviceStartingModedrComboBoxClass.Items.AddRange(new object[] {
            "SERVICE_AUTO_START",
            "SERVICE_BOOT_START",
            "SERVICE_DEMAND_START",
            "SERVICE_DISABLED",
            "SERVICE_SYSTEM_START"});
            this.serviceStartingModedrComboBoxClass.Location = new System.Drawing.Point(138, 189);
            this.serviceStartingModedrComboBoxClass.Name = "serviceStartingModedrComboBoxClass";
            this.serviceStartingModedrComboBoxClass.Size = new System.Drawing.Size(194, 21);
            this.serviceStartingModedrComboBoxClass.TabIndex = 4;
            // 
            // serviceInteractivedrCheckBoxClass
            // 
            this.serviceInteractivedrCheckBoxClass.AutoSize = true;
            this.serviceInteractivedrCheckBoxClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serviceInteractivedrCheckBoxClass.Location = new System.Drawing.Point(138, 152);
            this.serviceInteractivedrCheckBoxClass.Name = "serviceInteractivedrCheckBoxClass";
            this.serviceInteractivedrCheckBoxClass.Size = new System.Drawing.Size(125, 17);
            this.serviceInteractivedrCheckBoxClass.TabIndex = 3;
            this.serviceInteractivedrCheckBoxClass.Text = "Service is Interactive";
            this.serviceInteractivedrCheckBoxClass.UseVisualStyleBackColor = true;
            // 
            // serviceTypedrComboBoxClass
            // 
            this.serviceTypedrComboBoxClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serviceTypedrComboBoxClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serviceTypedrComboBoxClass.FormattingEnabled = true;
            this.serviceTypedrComboBoxClass.Items.AddRange(new object[] {
            "SERVICE_FILE_SYSTEM_DRIVER",
            "SERVICE_KERNEL_DRIVER",
            "SERVICE_WIN32_OWN_PROCESS",
            "SERVICE_WIN32_SHARE_PROCESS"});
            this.serviceTypedrComboBoxClass.Location = new System.Drawing.Point(138, 125);
            this.serviceTypedrComboBoxClass.Name = "serviceTypedrComboBoxClass";
            this.serviceTypedrComboBoxClass.Size = new System.Drawing.Size(194, 21);
            this.serviceTypedrComboBoxClass.TabIndex = 2;
            // 
            // serviceDisplayNamedrTextBoxClass
            // 
            this.serviceDisplayNamedrTextBoxClass.EmptyTextMessage = null;
            this.serviceDisplayNamedrTextBoxClass.Location = new System.Drawing.Point(138, 64);
            this.serviceDisplayNamedrTextBoxClass.Name = "serviceDisplayNamedrTextBoxClass";
            this.serviceDisplayNamedrTextBoxClass.Size = new System.Drawing.Size(194, 20);
            this.serviceDisplayNamedrTextBoxClass.TabIndex = 1;
            this.serviceDisplayNamedrTextBoxClass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.serviceNamedrTextBoxClass_KeyDown);
            // 
            // serviceNamedrTextBoxClass
            // 
            this.serviceNamedrTextBoxClass.EmptyTextMessage = null;
            this.serviceNamedrTextBoxClass.Location = new System.Drawing.Point(138, 31);
            this.serviceNamedrTextBoxClass.Name = "serviceNamedrTextBoxClass";
            this.serviceNamedrTextBoxClass.Size = new System.Drawing.Size(194, 20);
            this.serviceNamedrTextBoxClass.TabIndex = 0;
            this.serviceNamedrTextBoxClass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.serviceNamedrTextBoxClass_KeyDown);
            // 
            // serviceDependenciesdrGroupBoxClass
            // 
            this.serviceDependenciesdrGroupBoxClass.Controls.Add(this.addDependencyNamedrButtonClass);
            this.serviceDependenciesdrGroupBoxClass.Controls.Add(this.dependencyNamedrTextBoxClass);
            this.serviceDependenciesdrGroupBoxClass.Controls.Add(this.dependencyNamedrLabelClass);
            this.serviceDependenciesdrGroupBoxClass.Controls.Add(this.dependencyTypedrGroupBoxClass);
            this.serviceDependenciesdrGroupBoxClass.Controls.Add(this.removeSelectedDependencydrButtonClass);
            this.serviceDependenciesdrGroupBoxClass.Controls.Add(this.serviceDependenciesdrListViewExClass);
            this.serviceDependenciesdrGroupBoxClass.Controls.Add(this.serviceGroupDependenciesdrLabelClass);
            this.serviceDependenciesdrGroupBoxClass.Enabled = false;
            this.serviceDependenciesdrGroupBoxClass.Location = new System.Drawing.Point(9, 306);
            this.serviceDependenciesdrGroupBoxClass.Name = "serviceDependenciesdrGroupBoxClass";
            this.serviceDependenciesdrGroupBoxClass.Size = new System.Drawing.Size(487, 158);
            this.serviceDependenciesdrGroupBoxClass.TabIndex = 15;
            this.serviceDependenciesdrGroupBoxClass.TabStop = false;
            this.serviceDependenciesdrGroupBoxClass.Text = "Service/Group Dependencies:";
            // 
            // addDependencyNamedrButtonClass
            // 
            this.addDependencyNamedrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addDependencyNamedrButtonClass.Location = new System.Drawing.Point(406, 45);
            this.addDependencyNamedrButtonClass.Name = "addDependencyNamedrButtonClass";
            this.addDependencyNamedrButtonClass.Size = new System.Drawing.Size(75, 23);
            this.addDependencyNamedrButtonClass.TabIndex = 6;
            this.addDependencyNamedrButtonClass.Text = "Add";
            this.addDependencyNamedrButtonClass.UseVisualStyleBackColor = true;
            this.addDependencyNamedrButtonClass.Click += new System.EventHandler(this.addDependencyNamedrButtonClass_Click);
            // 
            // dependencyNamedrTextBoxClass
            // 
            this.dependencyNamedrTextBoxClass.EmptyTextMessage = null;
            this.dependencyNamedrTextBoxClass.Location = new System.Drawing.Point(301, 19);
            this.dependencyNamedrTextBoxClass.Name = "dependencyNamedrTextBoxClass";
            this.dependencyNamedrTextBoxClass.Size = new System.Drawing.Size(180, 20);
            this.dependencyNamedrTextBoxClass.TabIndex = 5;
            this.dependencyNamedrTextBoxClass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.serviceNamedrTextBoxClass_KeyDown);
            // 
            // dependencyNamedrLabelClass
            // 
            this.dependencyNamedrLabelClass.AutoSize = true;
            this.dependencyNamedrLabelClass.Location = new System.Drawing.Point(257, 22);
            this.dependencyNamedrLabelClass.Name = "dependencyNamedrLabelClass";
            this.dependencyNamedrLabelClass.Size = new System.Drawing.Size(38, 13);
            this.dependencyNamedrLabelClass.TabIndex = 4;
            this.dependencyNamedrLabelClass.Text = "Name:";
            // 
            // dependencyTypedrGroupBoxClass
            // 
            this.dependencyTypedrGroupBoxClass.Controls.Add(this.dependencyServiceDriverGroupdrRadioButtonClass);
            this.dependencyTypedrGroupBoxClass.Controls.Add(this.dependencyServiceDriverNamedrRadioButtonClass);
            this.dependencyTypedrGroupBoxClass.Location = new System.Drawing.Point(260, 79);
            this.dependencyTypedrGroupBoxClass.Name = "dependencyTypedrGroupBoxClass";
            this.dependencyTypedrGroupBoxClass.Size = new System.Drawing.Size(221, 73);
            this.dependencyTypedrGroupBoxClass.TabIndex = 3;
            this.dependencyTypedrGroupBoxClass.TabStop = false;
            this.dependencyTypedrGroupBoxClass.Text = "Dependency Type:";
            // 
            // dependencyServiceDriverGroupdrRadioButtonClass
            // 
            this.dependencyServiceDriverGroupdrRadioButtonClass.AutoSize = true;
            this.dependencyServiceDriverGroupdrRadioButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dependencyServiceDriverGroupdrRadioButtonClass.Location = new System.Drawing.Point(16, 45);
            this.dependencyServiceDriverGroupdrRadioButtonClass.Name = "dependencyServiceDriverGroupdrRadioButtonClass";
            this.dependencyServiceDriverGroupdrRadioButtonClass.Size = new System.Drawing.Size(126, 17);
            this.dependencyServiceDriverGroupdrRadioButtonClass.TabIndex = 1;
            this.dependencyServiceDriverGroupdrRadioButtonClass.Tag = "1";
            this.dependencyServiceDriverGroupdrRadioButtonClass.Text = "Service/Driver Group";
            this.dependencyServiceDriverGroupdrRadioButtonClass.UseVisualStyleBackColor = true;
            // 
            // dependencyServiceDriverNamedrRadioButtonClass
            // 
            this.dependencyServiceDriverNamedrRadioButtonClass.AutoSize = true;
            this.dependencyServiceDriverNamedrRadioButtonClass.Checked = true;
            this.dependencyServiceDriverNamedrRadioButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dependencyServiceDriverNamedrRadioButtonClass.Location = new System.Drawing.Point(16, 19);
            this.dependencyServiceDriverNamedrRadioButtonClass.Name = "dependencyServiceDriverNamedrRadioButtonClass";
            this.dependencyServiceDriverNamedrRadioButtonClass.Size = new System.Drawing.Size(125, 17);
            this.dependencyServiceDriverNamedrRadioButtonClass.TabIndex = 0;
            this.dependencyServiceDriverNamedrRadioButtonClass.TabStop = true;
            this.dependencyServiceDriverNamedrRadioButtonClass.Tag = "0";
            this.dependencyServiceDriverNamedrRadioButtonClass.Text = "Service/Driver Name";
            this.dependencyServiceDriverNamedrRadioButtonClass.UseVisualStyleBackColor = true;
            // 
            // removeSelectedDependencydrButtonClass
            // 
            this.removeSelectedDependencydrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.removeSelectedDependencydrButtonClass.Enabled = false;
            this.removeSelectedDependencydrButtonClass.Location = new System.Drawing.Point(9, 129);
            this.removeSelectedDependencydrButtonClass.Name = "removeSelectedDependencydrButtonClass";
            this.removeSelectedDependencydrButtonClass.Size = new System.Drawing.Size(123, 23);
            this.removeSelectedDependencydrButtonClass.TabIndex = 2;
            this.removeSelectedDependencydrButtonClass.Text = "Remove selected";
            this.removeSelectedDependencydrButtonClass.UseVisualStyleBackColor = true;
            this.removeSelectedDependencydrButtonClass.Click += new System.EventHandler(this.removeSelectedDependencydrButtonClass_Click);
            // 
            // serviceDependenciesdrListViewExClass
            // 
            this.serviceDependenciesdrListViewExClass.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderType});
            this.serviceDependenciesdrListViewExClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serviceDependenciesdrListViewExClass.DontEraseBackground = false;
            this.serviceDependenciesdrListViewExClass.DropDownMenuShowAllowed = false;
            this.serviceDependenciesdrListViewExClass.FullRowSelect = true;
            this.serviceDependenciesdrListViewExClass.HideSelection = false;
            this.serviceDependenciesdrListViewExClass.Location = new System.Drawing.Point(9, 38);
            this.serviceDependenciesdrListViewExClass.MouseFromMenuClicked = false;
            this.serviceDependenciesdrListViewExClass.Name = "serviceDependenciesdrListViewExClass";
            this.serviceDependenciesdrListViewExClass.Size = new System.Drawing.Size(245, 85);
            this.serviceDependenciesdrListViewExClass.TabIndex = 1;
            this.serviceDependenciesdrListViewExClass.TagEx = null;
            this.serviceDependenciesdrListViewExClass.UseCompatibleStateImageBehavior = false;
            this.serviceDependenciesdrListViewExClass.View = System.Windows.Forms.View.Details;
            this.serviceDependenciesdrListViewExClass.SelectedIndexChanged += new System.EventHandler(this.serviceDependenciesdrListViewExClass_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 92;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Type/Kind";
            this.columnHeaderType.Width = 149;
            // 
            // serviceGroupDependenciesdrLabelClass
            // 
            this.serviceGroupDependenciesdrLabelClass.AutoSize = true;
            this.serviceGroupDependenciesdrLabelClass.Location = new System.Drawing.Point(6, 22);
            this.serviceGroupDependenciesdrLabelClass.Name = "serviceGroupDependenciesdrLabelClass";
            this.serviceGroupDependenciesdrLabelClass.Size = new System.Drawing.Size(79, 13);
            this.serviceGroupDependenciesdrLabelClass.TabIndex = 0;
            this.serviceGroupDependenciesdrLabelClass.Text = "Dependencies:";
            // 
            // openFileDialogServiceDriverBinaryPath
            // 
            this.openFileDialogServiceDriverBinaryPath.Filter = "Binary files|*.exe;*.sys;*.dll;*.com|All files|*";
            this.openFileDialogServiceDriverBinaryPath.ReadOnlyChecked = true;
            this.openFileDialogServiceDriverBinaryPath.ShowHelp = true;
            this.openFileDialogServiceDriverBinaryPath.SupportMultiDottedExtensions = true;
            // 
            // DRCreateServiceOrDriverForm
            // 
            this.AcceptButton = this.drButtonClassCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassCancel;
            this.ClientSize = new System.Drawing.Size(733, 599);
            this.Controls.Add(this.drLabelClassCreateInfo);
            this.Controls.Add(this.drLabelClassCreate);
            this.Controls.Add(this.drPictureBoxClassCreateIcon);
            this.Controls.Add(this.drGroupBoxClassServiceDriverCreationOptions);
            this.Controls.Add(this.drButtonClassCreate);
            this.Controls.Add(this.drButtonClassCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DRCreateServiceOrDriverForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "-";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassCreateIcon)).EndInit();
            this.drGroupBoxClassServiceDriverCreationOptions.ResumeLayout(false);
            this.drGroupBoxClassServiceDriverCreationOptions.PerformLayout();
            this.serviceStartNamedrGroupBoxClass.ResumeLayout(false);
            this.serviceStartNamedrGroupBoxClass.PerformLayout();
            this.serviceLoadOrderGroupdrGroupBoxClass.ResumeLayout(false);
            this.serviceLoadOrderGroupdrGroupBoxClass.PerformLayout();
            this.serviceDependenciesdrGroupBoxClass.ResumeLayout(false);
            this.serviceDependenciesdrGroupBoxClass.PerformLayout();
            this.dependencyTypedrGroupBoxClass.ResumeLayout(false);
            this.dependencyTypedrGroupBoxClass.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
