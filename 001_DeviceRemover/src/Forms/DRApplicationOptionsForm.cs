/*
 * Lets the user view, edit, save, import, export and hand-edit the application configuration while
 * the form stays alive between showings. Each time the form becomes visible, it reloads the
 * configuration file, fills the update server list, and gives the property grid the copy returned
 * by Clone() of the global settings. Grid edits mark the form dirty (flag, Save controls, "*" in
 * the title). Save assigns that copy back to the global settings, writes it to disk and reloads
 * it. A user close is turned into Hide, with a save prompt when dirty. Import, export and Edit
 * Config work on the configuration file on disk rather than on the grid's copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Properties;
using System.IO;
using System.Security.Permissions;
using System.Security.Principal;
using System.Security.Cryptography;
using DRDataStructures = DeviceRemover.Globals.DRDataStructures;
using DRStaticData = DeviceRemover.Globals.DRStaticData;
using DRStaticMethods = DeviceRemover.Globals.DRStaticMethods;


namespace DeviceRemover.Forms
{
   internal sealed partial class DRApplicationOptionsForm : DRBaseForm
   {

      /// <summary>
      /// Main form used to sync the options menu check mark and TopMost, to write log lines, to
      /// refresh tooltips and as owner of error dialogs.
      /// </summary>
      private DRMainForm drMainForm;
      /// <summary>
      /// Dirty flag: set by ApplicationSettingsChanged, cleared by a save or by choosing No in the
      /// close prompt; FormClosing reads it to decide whether to ask about saving.
      /// </summary>
      private bool PropertyChanged;
      /// <summary>
      /// Object shown in the property grid; grid edits land here, and the global settings are
      /// replaced by it only in SaveApplicationOptionsSettings.
      /// </summary>
      private DRDataStructures.ApplicationConfigurationSettings TemporaryApplicationConfiguration;


      /// <summary>
      /// InitializeComponent must run before InitializeStartupData, otherwise the designer's title
      /// "-" would overwrite the title set there.
      /// </summary>
      public DRApplicationOptionsForm(DRMainForm drmainForm)
      {
         drMainForm = drmainForm;
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         InitializeStartupData();
      }


      private void InitializeStartupData()
      {
         // The "*" dirty marker is appended to and stripped from this title, so the base text
         // itself must not contain "*".
         Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Application Options Settings ...";
      }


      private void DRApplicationOptionsForm_FormClosing(object sender, FormClosingEventArgs e)
      {
         // Closes from the owner, Windows shutdown, Application.Exit or Task Manager pass straight
         // through without a prompt; any other close reason is turned into Hide so the same
         // instance can be shown again.
         if (e.CloseReason != CloseReason.FormOwnerClosing && e.CloseReason != CloseReason.WindowsShutDown && e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.TaskManagerClosing)
         {
            if (PropertyChanged)
            {
               DialogResult dialogResult;
               // Yes saves and then hides, No discards the dirty state and hides, and Cancel (or
               // dismissing the box) keeps the form open.
               dialogResult = DRMessageBoxClass.Show("You made some Changes to the Configuration. Do you want to save them before you close the Configuration Dialog?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
               if (dialogResult == DialogResult.Yes)
               {
                  SaveApplicationOptionsSettings();
               }
               else if (dialogResult == DialogResult.No)
               {
                  PropertyChanged = false;
                  drButtonClassSave.Enabled = false;
                  saveDrToolStripMenuItemClass.Enabled = false;
                  // Replace strips every "*" from the title, not just a trailing one.
                  Text = Text.Replace("*", string.Empty);
               }
               else
               {
                  drButtonClassSave.Enabled = false;
                  saveDrToolStripMenuItemClass.Enabled = false;
                  e.Cancel = true;
                  return;
               }
            }
            // Cancelling the close and hiding keeps the controls and fields alive; the
            // VisibleChanged handler rebuilds the list and grid on the next show.
            e.Cancel = true;
            Hide();
         }
      }


      private void DRApplicationOptionsForm_VisibleChanged(object sender, EventArgs e)
      {
         try
         {
            // Keeps the main form's Options menu item checked exactly while this form is visible,
            // and copies its TopMost so this form is not hidden behind it.
            drMainForm.optionsToolStripMenuItem.Checked = Visible;
            TopMost = drMainForm.TopMost;
            //
            if (Visible)
            {
               //
               // Ensure last Config Changes are loaded
               Exception mainEx = new Exception();
               // Reloading from disk picks up changes made outside the grid, such as through Edit
               // Config or Import; on failure only a warning is shown and the in-memory
               // configuration is used.
               if (!DRMainProgram.LoadApplicationConfiguration(DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile, ref mainEx))
               {
                  DRMessageBoxClass.Show("Could not load Configuration file. Reason:\n\n" + mainEx.Message + "\n\nApplication will use last known good Configuration from Application Memory.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               }
               //
               // List Update Servers
               ListViewItem listViewItem;
               // One row per server entry; the first column reads "Default" only when the entry is
               // the same object as DefaultUpdateServerEntry (reference comparison, so an equal
               // but separate entry stays blank). Hiding the form clears the rows, which prevents
               // duplicates on the next show.
               foreach (KeyValuePair<string, DRDataStructures.UpdateServerEntry> updateServerEntry in DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.AvailableApplicationUpdateServers)
               {
                  listViewItem = null;
                  if (ReferenceEquals(updateServerEntry.Value, DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.DefaultUpdateServerEntry)) listViewItem = drListViewExClassAvailableServersList.Items.Add("Default");
                  else listViewItem = drListViewExClassAvailableServersList.Items.Add("");
                  listViewItem.SubItems.Add(updateServerEntry.Value.ServerAddress);
                  listViewItem.SubItems.Add(updateServerEntry.Value.ServerPortNumber.ToString());
                  // Pumps pending window messages after each added row, so the form stays
                  // responsive while the list fills.
                  Application.DoEvents();
               }
               //
               // Handover settings to property grid
               TemporaryApplicationConfiguration = DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.Clone();
               // Setting SelectedObject reattaches the grid to the new copy, discarding any
               // unsaved edits from an earlier showing.
               drPropertyGridClassApplicationOptionsSettings.SelectedObject = TemporaryApplicationConfiguration;
            }
            else drListViewExClassAvailableServersList.Items.Clear();
         }
         catch (Exception ex)
         {
            // Any exception while showing or hiding is reported through the standard error dialog
            // owned by the main form.
            DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
         }
      }


      private void drButtonClassCancel_Click(object sender, EventArgs e)
      {
         // Close goes through FormClosing, so this button hides the form and may trigger the save
         // prompt.
         Close();
      }


      private void drButtonClassSave_Click(object sender, EventArgs e)
      {
         SaveApplicationOptionsSettings();
      }


      /// <summary>
      /// The global settings are replaced and the dirty state is cleared before the disk write, so
      /// a failed write still leaves the new settings in memory and the form marked clean; the
      /// method returns true on every path.
      /// </summary>
      private bool SaveApplicationOptionsSettings()
      {
         string resultMessage = string.Empty;
         // From here until the form is next shown, the global settings and the grid's
         // SelectedObject are the same object.
         DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings = TemporaryApplicationConfiguration;
         Exception mainEx = new Exception();
         //
         PropertyChanged = false;
         drButtonClassSave.Enabled = false;
         saveDrToolStripMenuItemClass.Enabled = false;
         Text = Text.Replace("*", string.Empty);
         //
         if (!DRMainProgram.SaveApplicationConfiguration(DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationFolder, ref mainEx))
         {
            // A failed write is both logged to the main form's message log and shown to the user;
            // the reload step runs only after a successful write.
            resultMessage = "Could not save Configuration file. Reason:\n\n" + mainEx.Message + "\n\nApplication will use last known good Configuration from Application Memory.";
            //
            drMainForm.WriteMessageLog(resultMessage);
            DRMessageBoxClass.Show(resultMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
         else
         {
            //
            // Reload Config into Memory after save to ensure that settings are correctly loaded
            if (!DRMainProgram.LoadApplicationConfiguration(DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile, ref mainEx))
            {
               // The file just written is read back; if that fails, the user is warned, but the
               // success message is still logged afterwards.
               resultMessage = "Could not reload Application Configuration file into Memory after saving to Disk. Reason:\n\n" + mainEx.Message + "\n\nApplication will use last known good Configuration from Application Memory.";
               //
               drMainForm.WriteMessageLog(resultMessage);
               DRMessageBoxClass.Show(resultMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            //
            resultMessage = "Application Settings have been modified.";
            drMainForm.WriteMessageLog(resultMessage);
         }
         // Runs after both a failed and a successful write, so the UI always follows the settings
         // now in memory.
         SetUISettingsFromConfiguration();
         return true;
      }


      private void SetUISettingsFromConfiguration()
      {
         try
         {
            drMainForm.SetMainViewToolTipOptions();
            // Copies the privileged-operation check-dialog option into the user environment
            // settings; exceptions from this or the tooltip refresh are swallowed.
            DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.ShowPrivilegedOperationDialog = DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.ActivatePrivilegedOperationCheckDialog;
         }
         catch { }
      }


      private void drButtonClassExport_Click(object sender, EventArgs e)
      {
         ExportApplicationOptionsSettings();
      }


      /// <summary>
      /// Export copies the configuration file as it is on disk, so grid edits that have not been
      /// saved are not included.
      /// </summary>
      private void ExportApplicationOptionsSettings()
      {
         try
         {
            //
            // Export local Config File to ...
            saveFileDialogExport.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Export Configuration file ...";
            // Any dialog result other than Cancel continues with the chosen file name.
            if (saveFileDialogExport.ShowDialog() != DialogResult.Cancel)
            {
               long bytesWritten = 0;
               Exception mainEx = null;
               // FileMode.Create overwrites an existing target file; on failure mainEx carries the
               // reason shown in the message.
               bool returnValue = DRFileSystemOperationsClass.CopyFile(DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile, saveFileDialogExport.FileName, FileMode.Create, ref bytesWritten, ref mainEx);
               if (returnValue) DRMessageBoxClass.Show("Exporting the Configuration to the file named:\n\n\"" + saveFileDialogExport.FileName + "\"\n\nwas successful!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
               else DRMessageBoxClass.Show("Exporting Configuration file failed. Reason:\n\n" + mainEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
         }
         catch (Exception ex)
         {
            DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
         }
      }


      /// <summary>
      /// Order is load first, copy second: the chosen file must load without error before it
      /// overwrites the configuration file (again with FileMode.Create), and the grid shows the
      /// imported values only on the next showing.
      /// </summary>
      private void ImportApplicationOptionsSettings()
      {
         try
         {
            //
            // Import local Config File from ...
            openFileDialogImport.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Import Configuration file ...";
            if (openFileDialogImport.ShowDialog() != DialogResult.Cancel)
            {
               Exception mainEx = new Exception();
               long bytesWritten = 0;
               //
               // Test if file can be loaded
               if (!DRMainProgram.LoadApplicationConfiguration(openFileDialogImport.FileName, ref mainEx)) DRMessageBoxClass.Show("Could not load/import Application Configuration file. Reason:\n\n" + mainEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               else if (!DRFileSystemOperationsClass.CopyFile(openFileDialogImport.FileName, DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile, FileMode.Create, ref bytesWritten, ref mainEx)) DRMessageBoxClass.Show("Could not Import Application Configuration file. Reason:\n\n" + mainEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               else DRMessageBoxClass.Show("Successfully imported Application Configuration file to:\n\n" + DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile + "\"", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
         }
         catch (Exception ex)
         {
            DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
         }
      }


      private void drButtonClassImport_Click(object sender, EventArgs e)
      {
         // Handover to popup window after multiple instances warning
         if (DRStaticMethods.DeviceRemoverOperations.GetDRRunningInstancesCountByPKTokenHash() > 1)
         {
            DRMessageBoxClass.Show("A new Configuration file cant be imported while another Instance of Device Remover is running. Please close all other running Device Remover Instances and then try again.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         //
         if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification, null) == DialogResult.Cancel) return;
         ImportApplicationOptionsSettings();
      }


      private void ApplicationSettingsChanged()
      {
         // Called for every grid edit; "*" is added only when the title does not already contain
         // one, so repeated edits do not stack markers.
         PropertyChanged = true;
         drButtonClassSave.Enabled = true;
         saveDrToolStripMenuItemClass.Enabled = true;
         if (!Text.Contains("*")) Text += "*";
      }


      private void drPropertyGridClassApplicationOptionsSettings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
      {
         ApplicationSettingsChanged();
      }


      private void closeDrToolStripMenuItemClass_Click(object sender, EventArgs e)
      {
         // Labelled Hide; Close is intercepted by FormClosing and turned into Hide.
         Close();
      }


      private void importDrToolStripMenuItemClass_Click(object sender, EventArgs e)
      {
         // The menu items delegate to their buttons through PerformClick so each action has a
         // single code path, including the instance and privilege checks.
         drButtonClassImport.PerformClick();
      }


      private void exportDrToolStripMenuItemClass_Click(object sender, EventArgs e)
      {
         drButtonClassExport.PerformClick();
      }


      private void saveDrToolStripMenuItemClass_Click(object sender, EventArgs e)
      {
         // The Save button and the Save menu item are enabled and disabled together, so this click
         // reaches the button's handler only while there are unsaved changes.
         drButtonClassSave.PerformClick();
      }


      private void editConfigdrToolStripMenuItemClass_Click(object sender, EventArgs e)
      {
         editConfigFiledrButtonClass.PerformClick();
      }


      private void editConfigFiledrButtonClass_Click(object sender, EventArgs e)
      {
         try
         {
            //
            // Prompt for a privileged operation as the file to be opened is located in the application folder location
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification, new string[] { "DeviceRemoverConfigurationModification" }) == DialogResult.Cancel) return;
            //
            // Handover to popup window after multiple instances warning
            if (DRStaticMethods.DeviceRemoverOperations.GetDRRunningInstancesCountByPKTokenHash() > 1)
            {
               DRMessageBoxClass.Show("The Configuration file cant be edited while another Instance of Device Remover is running. Please close all other running Device Remover Instances and then try again.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               return;
            }
            //
            DialogResult dialogResult = DRMessageBoxClass.Show("Do you want to edit the file with Notepad or the Standard file Viewer? If you press \"Yes\" it will be opened with Notepad and if you press \"No\" it will be opened with the XML files Standard file Viewer.", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
            // Yes starts notepad.exe with the configuration file as its argument; No
            // shell-executes the file itself, so the program associated with XML files opens it;
            // Cancel returns without action.
            if (dialogResult == DialogResult.Yes)
            {
               //
               // Editing File has to be started without Privileged execution permissions as editing with priv permissions can cause UAC to fail
               DRStaticMethods.ShellProcessOperations.ExecuteApplicationShellExecuteNoPriv_Elevated_ThrowsException("Editing Application Options Settings file with Notepad", "notepad.exe", DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile);
            }
            else if (dialogResult == DialogResult.No)
            {
               //
               // Editing File has to be started without Privileged execution permissions as editing with priv permissions can cause UAC to fail
               DRStaticMethods.ShellProcessOperations.ExecuteApplicationShellExecuteNoPriv_Elevated_ThrowsException("Editing Application Options Settings file", DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile, string.Empty);
            }
            else return;
         }
         catch (Exception ex)
         {
            DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
         }
      }

   }
}
