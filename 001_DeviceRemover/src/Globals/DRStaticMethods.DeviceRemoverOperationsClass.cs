using System;
using System.Collections.Generic;
using System.Text;
using System.Management;
using System.Xml;
using Microsoft.Win32.SafeHandles;
using static DeviceRemover.Classes.DRCompressionClass;
using System.IO.Compression;
using System.IO;
using DeviceRemover.Classes;
using System.Drawing;
using static DeviceRemover.Globals.DRWin32API;
using System.ComponentModel;
using Microsoft.VisualBasic.FileIO;
using System.Windows.Forms;
using static DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace DeviceRemover.Globals
    {
        partial class DRStaticMethods
            {
                /// <summary>
                /// Class DeviceRemoverOperations.
                /// </summary>
                public sealed partial class DeviceRemoverOperations
                    {
                        #region Methods

                        /// <summary>
                        /// Class AutoCompleteDatabase.
                        /// </summary>
                        public sealed partial class AutoCompleteDatabase
                            {
                                #region Methods

                                /// <summary>
                                /// Method DeleteAutoCompleteDatabaseWithUIRequest_ThrowsException.
                                /// If an error occurs, this method throws an exception.
                                /// </summary>
                                /// <returns>Returns a DRDataStructures.TriStateResult object.</returns>
                                public static DRDataStructures.TriStateResult DeleteAutoCompleteDatabaseWithUIRequest_ThrowsException()
                                    {                                        
                                        // The existence check runs before the prompt, so a missing
                                        // file ends with a message that points to the FLUSHACD
                                        // command instead of asking the user about a file that is
                                        // not there. The exception is a plain System.Exception, so
                                        // callers cannot tell it apart from other failures by
                                        // type, only by message.
                                        if (FileSystemOperations.FileSystemObjectExists(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile) == false)
                                            {
                                                // This message is what OperateAutoCompleteDatabase
                                                // shows after "Reason:" when a PURGE is requested on
                                                // a system with no database file.
                                                throw new System.Exception("The Autocomplete file does not exist on your system. Execute a \"FLUSHACD\" command to create one.");
                                            }

                                        // The three buttons map to three outcomes: Yes deletes for
                                        // good, No moves the file to the Recycle Bin, and Cancel
                                        // leaves it alone. Button3 (Cancel) is the default, so
                                        // pressing Enter on the dialog deletes nothing.
                                        DialogResult dialogUIResult = DeviceRemover.Classes.DRMessageBoxClass.Show("Would you like to delete the Autocomplete Database permanently? Pressing \"Yes\" will delete it permanently. Pressing \"No\" will move it to the Recycle Bin.", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3);

                                        // The result tells the caller which path ran: True for a
                                        // permanent delete, False for a move to the Recycle Bin,
                                        // Unknown when nothing was deleted. All three are normal
                                        // returns; only failures throw.
                                        switch (dialogUIResult)
                                            {
                                                case DialogResult.Yes:
                                                    {
                                                        // The native DeleteFile reports failure by returning
                                                        // false and leaving the reason in the thread's last
                                                        // Win32 error. The exception is therefore built
                                                        // straight after the call, before any other native
                                                        // call can replace that error code.
                                                        if (Kernel32API.DeleteFile(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile) == false)
                                                            {
                                                                // The parameterless Win32Exception takes its code
                                                                // and message from the last Win32 error, so the text
                                                                // the user sees is the system's own reason, such as
                                                                // access denied or a sharing violation.
                                                                throw new System.ComponentModel.Win32Exception();
                                                            }

                                                        // The notification is a delegate that may have no
                                                        // subscribers, hence the null check. It runs only
                                                        // after the delete succeeded, because a failed
                                                        // delete has already thrown above.
                                                        if (DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabasePurged != null)
                                                            {
                                                                DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabasePurged();
                                                            }

                                                        // True here means the file is gone and cannot be
                                                        // recovered from the Recycle Bin.
                                                        return DRDataStructures.TriStateResult.True;
                                                    }

                                                // The Visual Basic FileSystem helper sends the file
                                                // to the Recycle Bin through the shell. With
                                                // UIOption.OnlyErrorDialogs the shell shows a dialog
                                                // only when something goes wrong, and the helper
                                                // reports failure by throwing rather than by a
                                                // return value, which is why nothing is checked
                                                // here.
                                                case DialogResult.No:
                                                    {
                                                        FileSystem.DeleteFile(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);

                                                        // Listeners are told about the purge in the Recycle
                                                        // Bin case as well, because from the application's
                                                        // point of view the file is gone either way.
                                                        if (DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabasePurged != null)
                                                            {
                                                                DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabasePurged();
                                                            }

                                                        // False does not mean failure: it marks a delete
                                                        // that the user can still undo from the Recycle Bin.
                                                        // OperateAutoCompleteDatabase treats it as success.
                                                        return DRDataStructures.TriStateResult.False;
                                                    }

                                                // Cancel returns Unknown without touching the file;
                                                // the caller decides whether that counts as an
                                                // abort.
                                                case DialogResult.Cancel:
                                                    {
                                                        return DRDataStructures.TriStateResult.Unknown;
                                                    }

                                                default:
                                                    {
                                                        // Any other dialog result is treated like Cancel, so
                                                        // the file is deleted only on an explicit Yes or No.
                                                        return DRDataStructures.TriStateResult.Unknown;
                                                    }
                                            }
                                    }

                                /// <summary>
                                /// Method DeleteAutoCompleteDatabase_ThrowsException.
                                /// If an error occurs, this method throws an exception.
                                /// </summary>
                                public static void DeleteAutoCompleteDatabase_ThrowsException()
                                    {
                                        // Unlike the prompting variant, this path always deletes
                                        // permanently and never offers the Recycle Bin. The
                                        // existence check still comes first so that a missing file
                                        // gives the same FLUSHACD hint instead of a system error.
                                        if (FileSystemOperations.FileSystemObjectExists(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile) == false)
                                            {
                                                throw new System.Exception("The Autocomplete file does not exist on your system. Execute a \"FLUSHACD\" command to create one.");
                                            }

                                        // As in the prompting variant, the Win32Exception is
                                        // created immediately after the native call so it still
                                        // sees the error code left by DeleteFile.
                                        if (Kernel32API.DeleteFile(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile) == false)
                                            {
                                                throw new System.ComponentModel.Win32Exception();
                                            }

                                        // The purge notification fires only after a successful
                                        // delete; a failure throws before reaching this point, so
                                        // listeners never hear of a delete that did not happen.
                                        if (DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabasePurged != null)
                                            {
                                                DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabasePurged();
                                            }
                                    }

                                /// <summary>
                                /// Method BackUpApplicationAutoCompleteDatabases_ThrowsException.
                                /// If an error occurs, this method throws an exception.
                                /// </summary>
                                /// <param name="backUpFileName">A string that represents the back up file name.</param>
                                public static void BackUpApplicationAutoCompleteDatabases_ThrowsException(out string backUpFileName)
                                    {
                                        // Filled by CompressFile through its ref parameter; it
                                        // stays null unless compression reports failure.
                                        Exception error = null;
                                        string acdFile = DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile;
                                        // GetFileNameWithoutExtension strips only the last
                                        // extension, so ".acd" is dropped and added back before
                                        // ".gz". For a configured file named "data.acd" the result
                                        // is "data_" followed by the helper's date-time text
                                        // (parts joined with "_") and then ".acd.gz". Because the
                                        // time is part of the name, successive backups do not
                                        // overwrite each other as long as the timestamp differs.
                                        string formatedFileName = Path.GetFileNameWithoutExtension(acdFile) + "_" + DRStaticMethods.FileSystemOperations.GetCurrentDateTimeForFileSystemWithSeparator("_") + ".acd.gz";
                                        // The archive is placed in the configured backups folder,
                                        // not next to the source database.
                                        string packedDestFile = DRStaticMethods.FileSystemOperations.CombinePath(DRStaticData.DeviceRemoverConfiguration.ApplicationBackupsFolder, formatedFileName);

                                        // Only an existing database is compressed; otherwise the
                                        // method throws before any archive is created.
                                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(acdFile))
                                            {
                                                // CompressFile reports failure by returning false
                                                // and storing the reason in error, so that stored
                                                // exception is rethrown here for the caller. The
                                                // algorithm and mode arguments select gzip
                                                // compression of acdFile into packedDestFile.
                                                if (DRFileCompression.CompressFile(acdFile, packedDestFile, true, CompressionAlgorithm.GZIP_COMPRESSION, CompressionMode.Compress, true, ref error) == false)
                                                    {
                                                        throw error;
                                                    }

                                                // The out parameter is set only on success; C#
                                                // allows it to stay unassigned on the throwing paths
                                                // because an exception ends the method.
                                                backUpFileName = packedDestFile;
                                                return;
                                            }
                                        else
                                            {
                                                // Callers see the same code the system would report
                                                // for a missing file.
                                                throw new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND, "Missing " + DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile);
                                            }
                                    }

                                /// <summary>
                                /// Method OperateAutoCompleteDatabase.
                                /// </summary>
                                /// <param name="operationCommand">A string that represents the operation command.</param>
                                public static void OperateAutoCompleteDatabase(string operationCommand)
                                    {
                                        // Every case appends its action to this prefix, so the
                                        // success and failure lines written at the end carry the
                                        // same text as the line that announced the operation.
                                        string finalMessage = "Performing AutoComplete Database Operation: ";
                                        try
                                            {
                                                // ToUpperInvariant makes the command
                                                // case-insensitive without depending on the current
                                                // culture, so "list", "List" and "LIST" all match. A
                                                // null command throws inside the try and is reported
                                                // through the catch below like any other failure.
                                                switch (operationCommand.ToUpperInvariant())
                                                    {
                                                        // Each case logs what it is about to do before
                                                        // calling the operation, so the log shows the
                                                        // attempt even if the call then throws.
                                                        case "LIST":
                                                            {
                                                                finalMessage += "LISTING DATABASE.";
                                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(finalMessage);
                                                                // LIST, FLUSH and RELOAD pass straight to their
                                                                // throwing helpers; any exception they raise skips
                                                                // the success line and lands in the catch.
                                                                AutoCompleteDatabase.ListAutoCompleteDatabase_ThrowsException();
                                                            }
                                                            break;

                                                        case "FLUSH":
                                                            {
                                                                finalMessage += "FLUSHING DATABASE.";
                                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(finalMessage);
                                                                AutoCompleteDatabase.FlushAutoCompleteDatabase_ThrowsException();
                                                            }
                                                            break;

                                                        case "PURGE":
                                                            {
                                                                finalMessage += "DELETING DATABASE.";
                                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(finalMessage);

                                                                // Only Unknown (Cancel or an unexpected dialog
                                                                // result) counts as an abort; True and False both
                                                                // mean the file was removed, whether permanently or
                                                                // to the Recycle Bin.
                                                                if (AutoCompleteDatabase.DeleteAutoCompleteDatabaseWithUIRequest_ThrowsException() == TriStateResult.Unknown)
                                                                    {
                                                                        // A cancelled prompt is turned into an exception so
                                                                        // the shared catch logs it as failed with the
                                                                        // user-aborted message, instead of logging the
                                                                        // operation as a success.
                                                                        throw new System.Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                                                                    }

                                                                break;
                                                            }

                                                        case "RELOAD":
                                                            {
                                                                finalMessage += "RELOADING DATABASE.";
                                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(finalMessage);
                                                                AutoCompleteDatabase.ReLoadAndInitializeAutoCompleteDatabaseInternal_ThrowsException();
                                                            }
                                                            break;

                                                        case "BACKUP":
                                                            {
                                                                finalMessage += "BACKINGUP DATABASE.";
                                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(finalMessage);

                                                                // Receives the full path of the new archive, which
                                                                // is logged on its own line before the shared
                                                                // success line.
                                                                string tempFileName;
                                                                DRStaticMethods.DeviceRemoverOperations.AutoCompleteDatabase.BackUpApplicationAutoCompleteDatabases_ThrowsException(out tempFileName);
                                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("A backup file has been created successfully in: " + tempFileName);
                                                            }
                                                            break;

                                                        // An unrecognised command runs no operation, so
                                                        // execution continues to the line below and logs the
                                                        // bare prefix followed by " Status: success.".
                                                        default:
                                                            {
                                                            }
                                                            break;
                                                    }

                                                // Reached only when the chosen case finished without
                                                // throwing.
                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(finalMessage + " Status: success.");
                                            }
                                        catch (Exception e2)
                                            {
                                                // Exceptions from the try block end here and are
                                                // reported in the log instead of propagating, so
                                                // callers cannot learn from this method whether the
                                                // operation worked. Only the exception's Message is
                                                // logged, not its type or stack trace.
                                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(finalMessage + " Status: failed. Reason: " + e2.Message);
                                            }
                                    }

                                #endregion
                            }

                        /// <summary>
                        /// Class ApplicationExtraToolsDatabase.
                        /// </summary>
                        public sealed partial class ApplicationExtraToolsDatabase
                            {
                                #region Methods

                                /// <summary>
                                /// Method LockApplicationExtraToolsDatabase.
                                /// If an error occurs, this method throws an exception.
                                /// </summary>
                                /// <param name="applicationExtraToolsDatabase">A string that represents The Extra Tools database.</param>
                                /// <param name="lockMode">A DRWin32API.EFileShare value that represents the lock mode.</param>
                                /// <returns>A SafeHandles.SafeFileHandle value. If failed, null is returned.</returns>
                                public static SafeFileHandle LockApplicationExtraToolsDatabase(string applicationExtraToolsDatabase, EFileShare lockMode)
                                    {
                                        // A null or empty path returns null without touching the
                                        // file system, so callers must test the result for null
                                        // before using it as a lock.
                                        if (string.IsNullOrEmpty(applicationExtraToolsDatabase))
                                            {
                                                return (null);
                                            }

                                        // The file is opened for read and write with the caller's
                                        // share mode. While the returned handle stays open the
                                        // system refuses any other open that conflicts with that
                                        // share mode, which is what holds the lock; OpenExisting
                                        // means a missing file is not created.
                                        return (Kernel32API.SafeHandleCreateFile(applicationExtraToolsDatabase, EFileAccess.GenericReadWrite, lockMode,
                                                IntPtr.Zero, ECreationDisposition.OpenExisting, EFileAttributes.GenericZero, IntPtr.Zero));
                                    }

                                /// <summary>
                                /// Method UnLockApplicationExtraToolsDatabase.
                                /// </summary>
                                /// <param name="fileLockHandle">A SafeHandles.SafeFileHandle value that represents the lock handle.</param>
                                /// <returns>Returns a bool value.</returns>
                                public static bool UnLockApplicationExtraToolsDatabase(SafeFileHandle fileLockHandle)
                                    {
                                        // A null handle, for example from a lock attempt that
                                        // returned null, gives false without any native call, so
                                        // unlocking after a failed lock is harmless.
                                        if (fileLockHandle == null)
                                            {
                                                return (false);
                                            }

                                        // Closing the handle ends the share-mode restriction taken
                                        // in LockApplicationExtraToolsDatabase; the return value
                                        // is whatever the native close reports.
                                        return (Kernel32API.CloseHandle(fileLockHandle));
                                    }

                                /// <summary>
                                /// Method CreateApplicationExtraToolsDatabase.
                                /// </summary>
                                /// <param name="applicationExtraToolsDatabase">A string that represents the Extra Tools database.</param>
                                /// <param name="error">A Exception value that represents the error.</param>
                                /// <returns>A bool value.</returns>
                                public static bool CreateApplicationExtraToolsDatabase(string applicationExtraToolsDatabase, ref Exception error)
                                    {
                                        try
                                            {
                                                // An empty path is reported as
                                                // FileNotFoundException; like every other error it
                                                // is caught below and handed back through error with
                                                // a false result.
                                                if (string.IsNullOrEmpty(applicationExtraToolsDatabase))
                                                    {
                                                        throw new System.IO.FileNotFoundException();
                                                    }

                                                // The parent folder is created first because
                                                // File.Open with FileMode.Create does not create
                                                // missing directories.
                                                FileSystemOperations.CreateDirectoryOnMissing(Path.GetDirectoryName(applicationExtraToolsDatabase));

                                                // FileMode.Create truncates an existing file, so
                                                // calling this on a database that already lists
                                                // tools leaves it with none. FileShare.None keeps
                                                // other opens out while the file is being written.
                                                using (FileStream fs = File.Open(applicationExtraToolsDatabase, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                                                    {
                                                        // The writer emits UTF-16 text. It is flushed
                                                        // explicitly below, so its buffered output reaches
                                                        // the stream before the using block closes it.
                                                        XmlTextWriter xmlWriter = new XmlTextWriter(fs, System.Text.Encoding.Unicode);
                                                        xmlWriter.Formatting = Formatting.Indented;
                                                        xmlWriter.Indentation = 1;
                                                        xmlWriter.Namespaces = true;
                                                        // The document consists of an XML declaration, a
                                                        // comment naming the application and version, and an
                                                        // empty applicationtools root element.
                                                        // LoadApplicationExtraToolsFromDatabase later finds
                                                        // this root with the XPath /applicationtools and
                                                        // reads zero tools from it.
                                                        xmlWriter.WriteStartDocument();
                                                        xmlWriter.WriteComment(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " Application Tools Database");
                                                        xmlWriter.WriteStartElement("applicationtools");
                                                        // The fileversion attribute is written as fixed
                                                        // text; the loader in this class does not read it,
                                                        // or any other root attribute.
                                                        xmlWriter.WriteAttributeString("fileversion", "1.0");
                                                        xmlWriter.WriteAttributeString("drversion", DRStaticData.DeviceRemoverInformation.AssemblyVersionString);
                                                        // DateTime.Now.ToString() uses the current culture's
                                                        // format, so the stored text depends on the
                                                        // machine's regional settings.
                                                        xmlWriter.WriteAttributeString("created", DateTime.Now.ToString());
                                                        xmlWriter.WriteAttributeString("system", DRStaticData.WindowsEnvironment.MachineName);
                                                        xmlWriter.WriteEndElement();
                                                        xmlWriter.WriteEndDocument();
                                                        // The order matters: the writer's buffer goes into
                                                        // the stream first, then the stream's buffer goes to
                                                        // disk, and only then is the stream closed.
                                                        xmlWriter.Flush();
                                                        fs.Flush();
                                                        fs.Close();
                                                    }

                                                // The error is cleared on success so the caller's
                                                // variable does not keep an exception from an
                                                // earlier call.
                                                error = null;
                                                return (true);
                                            }
                                        catch (Exception e)
                                            {
                                                // Any failure, including an empty path, a missing
                                                // folder that cannot be created or a locked file,
                                                // returns false with the exception instead of
                                                // throwing.
                                                error = e;
                                                return (false);
                                            }
                                    }

                                /// <summary>
                                /// Method BuildApplicationExtraToolsMenuItems.
                                /// </summary>
                                /// <param name="applicationExtraToolsDatabase">A string that represents the Extra Tools database.</param>
                                /// <param name="buildFromExtraToolsList">A bool value that specifies to build the menu items
                                /// from the provided list or from the database.</param>
                                /// <param name="error">An Exception value that represents the error.</param>
                                /// <param name="extraToolsList">A List of type DRDataStructures.ApplicationExtraTool list
                                /// that represents the extra tools list.</param>
                                /// <returns>Returns a bool valune.</returns>
                                public static bool BuildApplicationExtraToolsMenuItems(string applicationExtraToolsDatabase, bool buildFromExtraToolsList, List<DRDataStructures.ApplicationExtraTool> extraToolsList, ref Exception error)
                                    {
                                        List<ApplicationExtraTool> extraTools;
                                        // The menu item and the form are fetched before the try
                                        // block because the finally block needs them to restore
                                        // the menu, whatever way the build ends.
                                        ToolStripMenuItem extraToolsToolStripMenuItem = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drToolStripMenuItemClassApplicationExtraTools;
                                        DRMainForm mainDRForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;
                                        // The original caption is read through the thread-safe
                                        // helper before anything changes, so the finally block can
                                        // put it back after the temporary "Building Menu" text.
                                        string originalmenutext = ToolStripMenuItemOperations.GetMenuItemTextThreadSafe(mainDRForm.menuStripDRMainMenuStrip, extraToolsToolStripMenuItem);

                                        try
                                            {
                                                // There are two sources for the tools: reading the
                                                // XML database named by the path, or using the list
                                                // the caller passed in. In the second case the path
                                                // is ignored.
                                                if (buildFromExtraToolsList == false)
                                                    {
                                                        if (DeviceRemoverOperations.ApplicationExtraToolsDatabase.
                                                            LoadApplicationExtraToolsFromDatabase(applicationExtraToolsDatabase, out extraTools, ref error) == false)
                                                            {
                                                                // The loader reports failure through its return
                                                                // value and error, so that exception is rethrown
                                                                // here to reach the shared catch, which returns
                                                                // false with it.
                                                                throw error;
                                                            }
                                                    }
                                                else
                                                    {
                                                        if (extraToolsList == null)
                                                            {
                                                                // Both null and an empty list raise
                                                                // ERROR_NO_MORE_ITEMS, so building from an empty
                                                                // list counts as failure. A database file that loads
                                                                // with zero tools, by contrast, passes and simply
                                                                // produces no tool items.
                                                                throw new Win32Exception((int)DRWin32API.Win32ErrorCode.ERROR_NO_MORE_ITEMS);
                                                            }

                                                        if (extraToolsList.Count == 0)
                                                            {
                                                                throw new Win32Exception((int)DRWin32API.Win32ErrorCode.ERROR_NO_MORE_ITEMS);
                                                            }

                                                        // The caller's list is used directly, without
                                                        // copying, for the loop below.
                                                        extraTools = extraToolsList;
                                                    }

                                                // The menu is cleared only after a tool list is in
                                                // hand, so a failure to load or an empty list leaves
                                                // the current menu untouched.
                                                ClearApplicationExtraToolsMenuItems();
                                                // The caption change and the disabled state show
                                                // that a build is running and keep the user from
                                                // opening the half-built menu; the finally block
                                                // restores both.
                                                ToolStripMenuItemOperations.SetMenuItemTextThreadSafe(mainDRForm.menuStripDRMainMenuStrip, extraToolsToolStripMenuItem, "Building Menu, please wait ...");
                                                ToolStripMenuItemOperations.EnableMenuItemThreadSafe(mainDRForm.menuStripDRMainMenuStrip, extraToolsToolStripMenuItem, false);

                                                foreach (ApplicationExtraTool extraTool in extraTools)
                                                    {
                                                        // Each tool gets its own try with an empty catch, so
                                                        // one tool that fails to produce or attach an item
                                                        // is skipped and the rest are still added.
                                                        try
                                                            {
                                                                // Passing null as the parent makes the helper create
                                                                // a fresh top-level item with the executable's icon
                                                                // and a Disposed handler.
                                                                DRToolStripMenuItemClass tempToolStripMenuItem = DeviceRemoverOperations.ApplicationExtraToolsDatabase.
                                                                                                                 CreateApplicationExtraToolsMenuItem(null, extraTool);

                                                                // The helper returns null for a tool without an
                                                                // executable or when building the item throws; such
                                                                // tools are left out of the menu.
                                                                if (tempToolStripMenuItem != null)
                                                                    {
                                                                        ToolStripMenuItemOperations.AddMenuItemToParentMenuThreadSafe(mainDRForm, mainDRForm.drToolStripMenuItemClassApplicationExtraTools, tempToolStripMenuItem);
                                                                    }

                                                                // Application.DoEvents keeps the UI responsive
                                                                // during long builds. It also lets other queued UI
                                                                // events, including menu clicks, run in the middle
                                                                // of the loop.
                                                                // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                                                                // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                                                                if (Application.MessageLoop) Application.DoEvents();
                                                            }
                                                        catch 
                                                            {
                                                            }
                                                    }

                                                // The separator starts hidden and is shown only if
                                                // the count check below finds enough items.
                                                bool createSeparator = false;
                                                // Counting total items ...
                                                ToolStripMenuItemOperations.GetMenuItemDropDownItemsCountThreadSafe(mainDRForm.menuStripDRMainMenuStrip, mainDRForm.drToolStripMenuItemClassApplicationExtraTools);

                                                // The separator is shown only when the parent holds
                                                // more than three drop-down items: a count of 4 sets
                                                // it visible, a count of 3 or fewer leaves it
                                                // hidden.
                                                if (ToolStripMenuItemOperations.GetMenuItemDropDownItemsCountThreadSafe(mainDRForm.menuStripDRMainMenuStrip,
                                                    mainDRForm.drToolStripMenuItemClassApplicationExtraTools) > 3)
                                                    {
                                                        createSeparator = true;
                                                    }

                                                // The separator's visibility is set on every
                                                // successful build, so a rebuild with fewer items
                                                // hides it again.
                                                ToolStripMenuItemOperations.SetMenuItemVisibleStateThreadSafe(mainDRForm.menuStripDRMainMenuStrip, mainDRForm.drToolStripSeparatorClassExtraToolsDelimiter, createSeparator);
                                                // The error is cleared on success so the caller does
                                                // not see an exception from an earlier call.
                                                error = null;
                                                return (true);
                                            }
                                        catch (Exception e)
                                            {
                                                // Failures from loading, an empty or null list, or
                                                // the menu helpers return false with the exception;
                                                // the finally block still runs and restores the
                                                // menu.
                                                error = e;
                                                return (false);
                                            }
                                        finally
                                            {
                                                // Restoring original menu text ...
                                                ToolStripMenuItemOperations.SetMenuItemTextThreadSafe(mainDRForm.menuStripDRMainMenuStrip, extraToolsToolStripMenuItem, originalmenutext);

                                                // The item is enabled again in finally, on success
                                                // and on failure, so an error cannot leave the extra
                                                // tools menu disabled.
                                                ToolStripMenuItemOperations.EnableMenuItemThreadSafe(mainDRForm.menuStripDRMainMenuStrip, extraToolsToolStripMenuItem, true);
                                            }
                                    }

                                /// <summary>
                                /// Method LoadApplicationExtraToolsFromDatabase.
                                /// </summary>
                                /// <param name="applicationExtraToolsDatabase">A string that represents the Extra Tools database.</param>
                                /// <param name="error">An Exception value that represents the error.</param>
                                /// <param name="applicationExtraTools">An out List of type DRDataStructures.ApplicationExtraTool 
                                /// that represents the extra tools.</param>
                                /// <returns>Returns a bool value.</returns>
                                public static bool LoadApplicationExtraToolsFromDatabase(string applicationExtraToolsDatabase, out List<DRDataStructures.ApplicationExtraTool> applicationExtraTools, ref Exception error)
                                    {
                                        // The list is created before the try so every successful
                                        // path returns a non-null list, even when the file has no
                                        // tools.
                                        List<ApplicationExtraTool> extraTools = new List<ApplicationExtraTool>();

                                        try
                                            {

                                                XmlDocument xmlDocument;
                                                // The XPath "/applicationtools" matches only a root
                                                // element of exactly that name. When the helper
                                                // returns null, the else branch below reports
                                                // success with an empty list, so callers cannot tell
                                                // a wrong root from a database without tools.
                                                XmlNode xmlNode = XMLOperations.GetXmlNodeFromXPath(applicationExtraToolsDatabase, @"/applicationtools", out xmlDocument);

                                                if (xmlNode != null)
                                                    {
                                                        // Every child of the root is treated as a tool,
                                                        // whatever its element name. Non-element children
                                                        // such as comments have no attributes, so reading
                                                        // "id" from them throws and the catch below skips
                                                        // them.
                                                        foreach (XmlNode xmlNodeTool in xmlNode.ChildNodes)
                                                            {
                                                                try
                                                                    {
                                                                        // A fresh object is made for each node so a
                                                                        // partially read tool that fails is never added.
                                                                        ApplicationExtraTool tempExtraTool = new ApplicationExtraTool();
                                                                        // The id attribute is the only required field: a
                                                                        // missing attribute or text that is not a valid Guid
                                                                        // throws, and the outer catch drops the whole tool.
                                                                        // ToolGuidString is rebuilt from the parsed Guid, so
                                                                        // an id stored in braces or upper case comes back in
                                                                        // the default lowercase hyphenated form.
                                                                        tempExtraTool.ToolGuid = new Guid(xmlNodeTool.Attributes["id"].Value);
                                                                        tempExtraTool.ToolGuidString = tempExtraTool.ToolGuid.ToString();

                                                                        try
                                                                            {
                                                                                // Each optional field has its own try, so a missing
                                                                                // element leaves that property at its default while
                                                                                // the others are still read. SelectNodes with a bare
                                                                                // name matches only direct children of this tool
                                                                                // node; if several exist, the first one wins, and
                                                                                // its text is trimmed of surrounding whitespace.
                                                                                tempExtraTool.ToolMenuText = xmlNodeTool.SelectNodes(@"menutext")[0].InnerText.Trim();
                                                                            }
                                                                        catch
                                                                            {
                                                                            }

                                                                        try
                                                                            {
                                                                                // A tool without an executable is still loaded and
                                                                                // returned, but CreateApplicationExtraToolsMenuItem
                                                                                // later skips it when building the menu.
                                                                                tempExtraTool.ToolExecutable = xmlNodeTool.SelectNodes(@"executable")[0].InnerText.Trim();
                                                                            }
                                                                        catch
                                                                            {
                                                                            }

                                                                        try
                                                                            {
                                                                                // The stored parameters are kept as text exactly as
                                                                                // trimmed from the file; nothing here splits or
                                                                                // checks them.
                                                                                tempExtraTool.ToolExecutableParameters = xmlNodeTool.SelectNodes(@"parameters")[0].InnerText.Trim();
                                                                            }
                                                                        catch
                                                                            {
                                                                            }

                                                                        try
                                                                            {
                                                                                // These last three fields are descriptive only; a
                                                                                // missing one leaves its property at the default
                                                                                // without affecting the rest of the tool.
                                                                                tempExtraTool.ToolFileVersion = xmlNodeTool.SelectNodes(@"fileversion")[0].InnerText.Trim();
                                                                            }
                                                                        catch
                                                                            {
                                                                            }

                                                                        try
                                                                            {
                                                                                tempExtraTool.ToolDescription = xmlNodeTool.SelectNodes(@"description")[0].InnerText.Trim();
                                                                            }
                                                                        catch
                                                                            {
                                                                            }

                                                                        try
                                                                            {
                                                                                tempExtraTool.ToolComments = xmlNodeTool.SelectNodes(@"comments")[0].InnerText.Trim();
                                                                            }
                                                                        catch
                                                                            {
                                                                            }

                                                                        // The tool is added only after its id parsed, so
                                                                        // every returned tool has a valid ToolGuid.
                                                                        extraTools.Add(tempExtraTool);
                                                                    }
                                                                catch
                                                                    {
                                                                    }

                                                                // Gives the message loop a turn after each node, but
                                                                // only on a thread that runs one, so a worker thread
                                                                // never pumps messages here.
                                                                if (Application.MessageLoop) Application.DoEvents();
                                                            }

                                                        if (extraTools.Count == 0)
                                                            {
                                                                applicationExtraTools = extraTools;
                                                                error = null;
                                                                return (true);
                                                            }
                                                        else
                                                            {
                                                                applicationExtraTools = extraTools;
                                                                error = null;
                                                                return (true);
                                                            }
                                                    }
                                                else
                                                    {
                                                        // Reached when the root was not found; the result is
                                                        // an empty list and success, the same outcome as a
                                                        // root with no tool children.
                                                        applicationExtraTools = extraTools;
                                                        error = null;
                                                        return (true);
                                                    }
                                            }
                                        catch (Exception e)
                                            {
                                                // On failure the out list is set to null rather than
                                                // left partly filled, so callers must check the
                                                // return value before using it.
                                                error = e;
                                                applicationExtraTools = null;
                                                return (false);
                                            }
                                    }

                                /// <summary>
                                /// Method SaveApplicationExtraToolsFromDatabase.
                                /// </summary>
                                /// <param name="applicationExtraToolsDatabase">A string that represents the Extra Tools database.</param>
                                /// <param name="error">An Exception value that represents the error.</param>
                                /// <param name="applicationExtraTools">A List of type DRDataStructures.ApplicationExtraTool
                                /// that represents the extra tools to save.</param>
                                /// <returns>Returns a bool value.</returns>
                                public static bool SaveApplicationExtraToolsFromDatabase(string applicationExtraToolsDatabase, List<DRDataStructures.ApplicationExtraTool> applicationExtraTools, ref Exception error)
                                    {
                                        List<ApplicationExtraTool> extraTools = new List<ApplicationExtraTool>();

                                        try
                                            {
                                                // As in the create method, an empty path becomes
                                                // FileNotFoundException and is returned through
                                                // error with false.
                                                if (string.IsNullOrEmpty(applicationExtraToolsDatabase))
                                                    {
                                                        throw new System.IO.FileNotFoundException();
                                                    }

                                                // The folder is created first because File.Open does
                                                // not create missing directories.
                                                FileSystemOperations.CreateDirectoryOnMissing(Path.GetDirectoryName(applicationExtraToolsDatabase));

                                                // FileMode.Create overwrites the whole file, so the
                                                // database is rebuilt from the given list on every
                                                // save: tools missing from the list are gone from
                                                // the file afterwards.
                                                using (FileStream fs = File.Open(applicationExtraToolsDatabase, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                                                    {
                                                        XmlTextWriter xmlWriter = new XmlTextWriter(fs, System.Text.Encoding.Unicode);
                                                        xmlWriter.Formatting = Formatting.Indented;
                                                        xmlWriter.Indentation = 1;
                                                        xmlWriter.Namespaces = true;
                                                        xmlWriter.WriteStartDocument();
                                                        xmlWriter.WriteComment(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " Application Tools Database");
                                                        xmlWriter.WriteStartElement("applicationtools");
                                                        xmlWriter.WriteAttributeString("fileversion", "1.0");
                                                        xmlWriter.WriteAttributeString("drversion", DRStaticData.DeviceRemoverInformation.AssemblyVersionString);
                                                        xmlWriter.WriteAttributeString("created", DateTime.Now.ToString());
                                                        // The header and root attributes are written exactly
                                                        // as in CreateApplicationExtraToolsDatabase, so
                                                        // files from either method load the same way.
                                                        xmlWriter.WriteAttributeString("system", DRStaticData.WindowsEnvironment.MachineName);

                                                        foreach (ApplicationExtraTool tool in applicationExtraTools)
                                                            {
                                                                // Each tool becomes a tool element with an id
                                                                // attribute and six child elements. The loader looks
                                                                // children up by name, so their order here is a
                                                                // convention, not a requirement.
                                                                xmlWriter.WriteStartElement("tool");
                                                                // ToolGuidString is written instead of ToolGuid, so
                                                                // it must hold text that parses as a Guid, or the
                                                                // loader will drop this tool on the next read.
                                                                xmlWriter.WriteAttributeString("id", tool.ToolGuidString);
                                                                xmlWriter.WriteStartElement("menutext");
                                                                // WriteString escapes markup characters in the text.
                                                                // A null or empty value produces an element with no
                                                                // text, which the loader reads back as an empty
                                                                // string rather than null.
                                                                xmlWriter.WriteString(tool.ToolMenuText);
                                                                xmlWriter.WriteEndElement();
                                                                xmlWriter.WriteStartElement("executable");
                                                                xmlWriter.WriteString(tool.ToolExecutable);
                                                                xmlWriter.WriteEndElement();
                                                                xmlWriter.WriteStartElement("parameters");
                                                                xmlWriter.WriteString(tool.ToolExecutableParameters);
                                                                xmlWriter.WriteEndElement();
                                                                xmlWriter.WriteStartElement("fileversion");
                                                                xmlWriter.WriteString(tool.ToolFileVersion);
                                                                xmlWriter.WriteEndElement();
                                                                xmlWriter.WriteStartElement("description");
                                                                xmlWriter.WriteString(tool.ToolDescription);
                                                                xmlWriter.WriteEndElement();
                                                                xmlWriter.WriteStartElement("comments");
                                                                xmlWriter.WriteString(tool.ToolComments);
                                                                xmlWriter.WriteEndElement();
                                                                // This closes the tool element; the six calls before
                                                                // it closed its child elements one by one.
                                                                xmlWriter.WriteEndElement();
                                                                // Gives the message loop a turn after each tool so
                                                                // the window keeps repainting during a long save.
                                                                Application.DoEvents();
                                                            }

                                                        // Closes the applicationtools root opened before the
                                                        // loop.
                                                        xmlWriter.WriteEndElement();
                                                        xmlWriter.WriteEndDocument();
                                                        xmlWriter.Flush();
                                                        fs.Flush();
                                                        fs.Close();
                                                    }

                                                error = null;
                                                return (true);
                                            }
                                        catch (Exception e)
                                            {
                                                error = e;
                                                return (false);
                                            }
                                    }

                                /// <summary>
                                /// Method CreateApplicationExtraToolsMenuItem.
                                /// </summary>
                                /// <param name="extraTool">A DRDataStructures.ApplicationExtraTool value that represents the Extra tool.</param>
                                /// <param name="parentToolStripMenuItem">A DRToolStripMenuItemClass value
                                /// that represents the parent menu item.</param>
                                /// <returns>A DRToolStripMenuItemClass value that represents the created menu item.</returns>
                                public static DRToolStripMenuItemClass CreateApplicationExtraToolsMenuItem([Optional] DRToolStripMenuItemClass parentToolStripMenuItem, DRDataStructures.ApplicationExtraTool extraTool)
                                    {
                                        // Any exception while building the item is caught at the
                                        // end and turned into a null result, which
                                        // BuildApplicationExtraToolsMenuItems treats as a tool to
                                        // skip.
                                        try
                                            {
                                                if (extraTool == null)
                                                    {
                                                        return (null);
                                                    }

                                                // A tool without an executable gets no menu item,
                                                // since there would be nothing to launch.
                                                if (string.IsNullOrEmpty(extraTool.ToolExecutable))
                                                    {
                                                        return (null);
                                                    }

                                                // The executable name is resolved to a path before
                                                // the icon lookup. ToBitmap creates a new Bitmap,
                                                // which belongs to this code and is freed by
                                                // ExtraToolMenuItem_Disposed once it is set as a new
                                                // item's image.
                                                string fileNamePath = FileSystemOperations.FindPathForFileName(extraTool.ToolExecutable);
                                                Bitmap exeImage = GraphicsOperations.GetExeApplicationIcon(fileNamePath, SystemIcons.Application).ToBitmap();
                                                DRToolStripMenuItemClass toolStripMenuItem;

                                                // A caller-supplied item is filled in place instead
                                                // of creating a new one. Only a freshly created item
                                                // receives the executable's image and the Disposed
                                                // handler that frees it.
                                                if (parentToolStripMenuItem != null)
                                                    {
                                                        toolStripMenuItem = parentToolStripMenuItem;
                                                        toolStripMenuItem.Text = @"Execute " + extraTool.ToolMenuText;
                                                    }
                                                else
                                                    {
                                                        toolStripMenuItem = new DRToolStripMenuItemClass();
                                                        toolStripMenuItem.Text = extraTool.ToolMenuText;
                                                        toolStripMenuItem.Image = exeImage;
                                                        // The handler disposes the item's image when the
                                                        // item itself is disposed, for example when the menu
                                                        // is cleared before a rebuild.
                                                        toolStripMenuItem.Disposed += new EventHandler(ExtraToolMenuItem_Disposed);
                                                    }

                                                // The tooltip text is produced by
                                                // GetObjectProperties from the tool object's
                                                // properties; the execution-options type is passed
                                                // to it in a separate type list along with the true
                                                // flag.
                                                List<Type> exceptionTypes = new List<Type>();
                                                exceptionTypes.Add(typeof(DRDataStructures.ApplicationExtraToolExecutionOptions));
                                                toolStripMenuItem.Text = extraTool.ToolMenuText;
                                                toolStripMenuItem.ToolTipText = DRStaticMethods.RuntimeOperations.GetObjectProperties(extraTool, true, exceptionTypes);
                                                // Every menu item in this tree receives the object
                                                // returned by its own CreateClone call, so the
                                                // options set on one leaf below are set on that
                                                // leaf's object only.
                                                toolStripMenuItem.Tag = extraTool.CreateClone();

                                                // The three second-level items group the launch
                                                // modes by account: elevated, normal and a different
                                                // user. Their captions change with the Windows
                                                // version flag, for example "Execute as Elevated
                                                // User" on Vista or later and "Execute as
                                                // Administrator" before it.
                                                DRToolStripMenuItemClass elevatedUserStripMenuItem = new DRToolStripMenuItemClass();
                                                elevatedUserStripMenuItem.Image = Properties.Resources.DRShield;
                                                elevatedUserStripMenuItem.Tag = extraTool.CreateClone();
                                                elevatedUserStripMenuItem.Text = DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper ? @"Execute as Elevated User" : "Execute as Administrator";
                                                elevatedUserStripMenuItem.ToolTipText = elevatedUserStripMenuItem.Text;

                                                DRToolStripMenuItemClass normalUserStripMenuItem = new DRToolStripMenuItemClass();
                                                normalUserStripMenuItem.Tag = extraTool.CreateClone();
                                                normalUserStripMenuItem.Image = Properties.Resources.DRSingleUser;
                                                normalUserStripMenuItem.Text = DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper ? @"Execute as Normal User" : @"Execute as Limited User";
                                                normalUserStripMenuItem.ToolTipText = normalUserStripMenuItem.Text;

                                                DRToolStripMenuItemClass differentUserStripMenuItem = new DRToolStripMenuItemClass();
                                                differentUserStripMenuItem.Tag = extraTool.CreateClone();
                                                differentUserStripMenuItem.Image = Properties.Resources.DRUser;
                                                differentUserStripMenuItem.Text = @"Execute as different User";
                                                differentUserStripMenuItem.ToolTipText = differentUserStripMenuItem.Text;

                                                // The order in which the groups are added is the
                                                // order they appear in the submenu.
                                                toolStripMenuItem.DropDownItems.Add(elevatedUserStripMenuItem);
                                                toolStripMenuItem.DropDownItems.Add(normalUserStripMenuItem);
                                                toolStripMenuItem.DropDownItems.Add(differentUserStripMenuItem);

                                                // Each group holds three leaves, and each leaf's
                                                // cloned tool encodes its launch mode in two fields.
                                                // Along the captions, ExecutionType True goes with
                                                // "Execute", False with "Execute with Parameters"
                                                // and Unknown with the prompt for user-defined
                                                // parameters; ExecutionContext State0, State1 and
                                                // State2 go with the elevated, normal and
                                                // different-user groups. For example, the normal
                                                // user's "Execute with Parameters" leaf carries
                                                // False and State1.
                                                DRToolStripMenuItemClass elevatedUserExecuteStripMenuItem = new DRToolStripMenuItemClass();
                                                ApplicationExtraTool extraToolElevatedUserExecute = extraTool.CreateClone();
                                                extraToolElevatedUserExecute.ToolExecutionOptions.ExecutionType = TriStateResult.True;
                                                extraToolElevatedUserExecute.ToolExecutionOptions.ExecutionContext = MultiState10Result.State0;
                                                elevatedUserExecuteStripMenuItem.Tag = extraToolElevatedUserExecute;
                                                elevatedUserExecuteStripMenuItem.Text = @"Execute";
                                                elevatedUserExecuteStripMenuItem.Image = Properties.Resources.DRRunCommand;
                                                // Only the nine leaves get the click handler; the
                                                // top item and the three group items have none, so
                                                // clicking them just opens their submenus.
                                                elevatedUserExecuteStripMenuItem.Click += new EventHandler(ExecuteApplicationExtraTool_Click);

                                                DRToolStripMenuItemClass elevatedUserExecuteWithParametersStripMenuItem = new DRToolStripMenuItemClass();
                                                ApplicationExtraTool extraToolElevatedUserExecuteWithParameters = extraTool.CreateClone();
                                                extraToolElevatedUserExecuteWithParameters.ToolExecutionOptions.ExecutionType = TriStateResult.False;
                                                extraToolElevatedUserExecuteWithParameters.ToolExecutionOptions.ExecutionContext = MultiState10Result.State0;
                                                elevatedUserExecuteWithParametersStripMenuItem.Tag = extraToolElevatedUserExecuteWithParameters;
                                                elevatedUserExecuteWithParametersStripMenuItem.Text = @"Execute with Parameters";
                                                elevatedUserExecuteWithParametersStripMenuItem.Image = Properties.Resources.DRRestartDevice;
                                                elevatedUserExecuteWithParametersStripMenuItem.Click += new EventHandler(ExecuteApplicationExtraTool_Click);

                                                DRToolStripMenuItemClass elevated_userExecuteWithUserDefinedParametersStripMenuItem = new DRToolStripMenuItemClass();
                                                ApplicationExtraTool extraToolelevated_UserExecuteWithUserDefinedParameters = extraTool.CreateClone();
                                                extraToolelevated_UserExecuteWithUserDefinedParameters.ToolExecutionOptions.ExecutionType = TriStateResult.Unknown;
                                                extraToolelevated_UserExecuteWithUserDefinedParameters.ToolExecutionOptions.ExecutionContext = MultiState10Result.State0;
                                                elevated_userExecuteWithUserDefinedParametersStripMenuItem.Tag = extraToolelevated_UserExecuteWithUserDefinedParameters;
                                                elevated_userExecuteWithUserDefinedParametersStripMenuItem.Text = @"Execute with User-Defined Parameters ...";
                                                // The user-defined parameters leaves show the same
                                                // image as the main form's command prompt item, read
                                                // from that item when the menu is built.
                                                elevated_userExecuteWithUserDefinedParametersStripMenuItem.Image = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.windowsCommandPromptdrToolStripMenuItemClass.Image;
                                                elevated_userExecuteWithUserDefinedParametersStripMenuItem.Click += new EventHandler(ExecuteApplicationExtraTool_Click);

                                                // Execute, Execute with Parameters and the
                                                // user-defined parameters entry appear in this order
                                                // in every group.
                                                elevatedUserStripMenuItem.DropDownItems.Add(elevatedUserExecuteStripMenuItem);
                                                elevatedUserStripMenuItem.DropDownItems.Add(elevatedUserExecuteWithParametersStripMenuItem);
                                                elevatedUserStripMenuItem.DropDownItems.Add(elevated_userExecuteWithUserDefinedParametersStripMenuItem);

                                                DRToolStripMenuItemClass normalUserExecuteStripMenuItem = new DRToolStripMenuItemClass();
                                                ApplicationExtraTool extraToolNormalUserExecute = extraTool.CreateClone();
                                                extraToolNormalUserExecute.ToolExecutionOptions.ExecutionType = TriStateResult.True;
                                                // State1 marks all three leaves of the normal user
                                                // group.
                                                extraToolNormalUserExecute.ToolExecutionOptions.ExecutionContext = MultiState10Result.State1;
                                                normalUserExecuteStripMenuItem.Tag = extraToolNormalUserExecute;
                                                normalUserExecuteStripMenuItem.Text = @"Execute";
                                                normalUserExecuteStripMenuItem.Image = Properties.Resources.DRRunCommand;
                                                normalUserExecuteStripMenuItem.Click += new EventHandler(ExecuteApplicationExtraTool_Click);

                                                DRToolStripMenuItemClass normalUserExecuteWithParametersStripMenuItem = new DRToolStripMenuItemClass();
                                                ApplicationExtraTool extraToolNormalUserExecuteWithParameters = extraTool.CreateClone();
                                                extraToolNormalUserExecuteWithParameters.ToolExecutionOptions.ExecutionType = TriStateResult.False;
                                                extraToolNormalUserExecuteWithParameters.ToolExecutionOptions.ExecutionContext = MultiState10Result.State1;
                                                normalUserExecuteWithParametersStripMenuItem.Tag = extraToolNormalUserExecuteWithParameters;
                                                normalUserExecuteWithParametersStripMenuItem.Text = @"Execute with Parameters";
                                                normalUserExecuteWithParametersStripMenuItem.Image = Properties.Resources.DRRestartDevice;
                                                normalUserExecuteWithParametersStripMenuItem.Click += new EventHandler(ExecuteApplicationExtraTool_Click);

                                                DRToolStripMenuItemClass normalUserExecuteWithUserDefinedParametersStripMenuItem = new DRToolStripMenuItemClass();
                                                ApplicationExtraTool extraToolNormalUserExecuteWithUserDefinedParameters = extraTool.CreateClone();
                                                extraToolNormalUserExecuteWithUserDefinedParameters.ToolExecutionOptions.ExecutionType = TriStateResult.Unknown;
                                                extraToolNormalUserExecuteWithUserDefinedParameters.ToolExecutionOptions.ExecutionContext = MultiState10Result.State1;
                                                normalUserExecuteWithUserDefinedParametersStripMenuItem.Tag = extraToolNormalUserExecuteWithUserDefinedParameters;
                                                normalUserExecuteWithUserDefinedParametersStripMenuItem.Text = @"Execute with User-Defined Parameters ...";
                                                normalUserExecuteWithUserDefinedParametersStripMenuItem.Image = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.windowsCommandPromptdrToolStripMenuItemClass.Image;
                                                normalUserExecuteWithUserDefinedParametersStripMenuItem.Click += new EventHandler(ExecuteApplicationExtraTool_Click);

                                                normalUserStripMenuItem.DropDownItems.Add(normalUserExecuteStripMenuItem);
                                                normalUserStripMenuItem.DropDownItems.Add(normalUserExecuteWithParametersStripMenuItem);
                                                normalUserStripMenuItem.DropDownItems.Add(normalUserExecuteWithUserDefinedParametersStripMenuItem);

                                                DRToolStripMenuItemClass differentUserExecuteStripMenuItem = new DRToolStripMenuItemClass();
                                                ApplicationExtraTool extraToolDifferentUserExecute = extraTool.CreateClone();
                                                extraToolDifferentUserExecute.ToolExecutionOptions.ExecutionType = TriStateResult.True;
                                                // State2 marks all three leaves of the
                                                // different-user group.
                                                extraToolDifferentUserExecute.ToolExecutionOptions.ExecutionContext = MultiState10Result.State2;
                                                differentUserExecuteStripMenuItem.Tag = extraToolDifferentUserExecute;
                                                differentUserExecuteStripMenuItem.Text = @"Execute";
                                                differentUserExecuteStripMenuItem.Image = Properties.Resources.DRRunCommand;
                                                differentUserExecuteStripMenuItem.Click += new EventHandler(ExecuteApplicationExtraTool_Click);

                                                DRToolStripMenuItemClass differentUserExecuteWithParametersStripMenuItem = new DRToolStripMenuItemClass();
                                                ApplicationExtraTool extraToolDifferntUserExecuteWithParameters = extraTool.CreateClone();
                                                extraToolDifferntUserExecuteWithParameters.ToolExecutionOptions.ExecutionType = TriStateResult.False;
                                                extraToolDifferntUserExecuteWithParameters.ToolExecutionOptions.ExecutionContext = MultiState10Result.State2;
                                                differentUserExecuteWithParametersStripMenuItem.Tag = extraToolDifferntUserExecuteWithParameters;
                                                differentUserExecuteWithParametersStripMenuItem.Text = @"Execute with Parameters";
                                                differentUserExecuteWithParametersStripMenuItem.Image = Properties.Resources.DRRestartDevice;
                                                differentUserExecuteWithParametersStripMenuItem.Click += new EventHandler(ExecuteApplicationExtraTool_Click);

                                                DRToolStripMenuItemClass differentUserExecuteWithUserDefinedParametersStripMenuItem = new DRToolStripMenuItemClass();
                                                ApplicationExtraTool extraToolDifferentUserExecuteWithUserDefinedParameters = extraTool.CreateClone();
                                                extraToolDifferentUserExecuteWithUserDefinedParameters.ToolExecutionOptions.ExecutionType = TriStateResult.Unknown;
                                                extraToolDifferentUserExecuteWithUserDefinedParameters.ToolExecutionOptions.ExecutionContext = MultiState10Result.State2;
                                                differentUserExecuteWithUserDefinedParametersStripMenuItem.Tag = extraToolDifferentUserExecuteWithUserDefinedParameters;
                                                differentUserExecuteWithUserDefinedParametersStripMenuItem.Text = @"Execute with User-Defined Parameters ...";
                                                differentUserExecuteWithUserDefinedParametersStripMenuItem.Image = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.windowsCommandPromptdrToolStripMenuItemClass.Image;
                                                differentUserExecuteWithUserDefinedParametersStripMenuItem.Click += new EventHandler(ExecuteApplicationExtraTool_Click);

                                                differentUserStripMenuItem.DropDownItems.Add(differentUserExecuteStripMenuItem);
                                                differentUserStripMenuItem.DropDownItems.Add(differentUserExecuteWithParametersStripMenuItem);
                                                differentUserStripMenuItem.DropDownItems.Add(differentUserExecuteWithUserDefinedParametersStripMenuItem);

                                                // The returned item carries three groups of three
                                                // clickable leaves; the caller is responsible for
                                                // adding it to a parent menu.
                                                return (toolStripMenuItem);
                                            }
                                        catch
                                            {
                                                // Returning null rather than throwing lets the build
                                                // loop skip this tool and carry on with the next.
                                                return (null);
                                            }
                                    }

                                /// <summary>
                                /// Event method ExtraToolMenuItem_Disposed.
                                /// </summary>
                                /// <param name="sender">A System.Object object.</param>
                                /// <param name="e">A System.EventArgs object.</param>
                                private static void ExtraToolMenuItem_Disposed(object sender, EventArgs e)
                                    {
                                        // This handler is attached only to items built with their
                                        // own exe bitmap. It disposes that bitmap (under Mono the
                                        // item has let go of it already) and then detaches itself,
                                        // so it cannot run twice.
                                        DRToolStripMenuItemClass menuItem = sender as DRToolStripMenuItemClass;
                                        // The null-conditional call skips Dispose when the item
                                        // has no image.
                                        menuItem.Image?.Dispose();
                                        menuItem.Disposed -= new EventHandler(ExtraToolMenuItem_Disposed);
                                    }

                                /// <summary>
                                /// Event method ExecuteApplicationExtraTool_Click.
                                /// </summary>
                                /// <param name="sender">A System.Object object that represents the sender.</param>
                                /// <param name="e">A System.EventArgs object.</param>
                                public static void ExecuteApplicationExtraTool_Click(object sender, EventArgs e)
                                    {
                                        // The tool comes from the clicked leaf's Tag, so the
                                        // ExecutionType and ExecutionContext set when the menu was
                                        // built decide how ExecuteApplicationExtraTool runs it;
                                        // the handler itself keeps no state.
                                        ApplicationExtraTool extraTool = (sender as DRToolStripMenuItemClass).Tag as ApplicationExtraTool;
                                        DeviceRemoverOperations.ApplicationExtraToolsDatabase.ExecuteApplicationExtraTool(extraTool);
                                    }

                                #endregion
                            }

                        #endregion
                    }
            }
    }
