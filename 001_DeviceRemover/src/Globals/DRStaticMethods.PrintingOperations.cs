/*
 * Sends text to a physical printer through the print, preview and document components that live on
 * the main form. The device method builds a title from the machine and device names, turns the
 * details list view into plain text and hands both to PrintStringWithPhysicalPrinter. That method
 * asks for a printer, puts the final text into the main form's print properties and prints, with
 * or without a preview. Both methods show a working form while they run, close it in their finally
 * blocks and report any exception through the standard error dialog instead of throwing. Because
 * they drive the main form's components, they belong on the thread that owns that form.
 */
using System;
using System.Windows.Forms;
using DeviceRemover.Forms;
using DeviceRemover.Classes;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// Static Printing Operations
        /// </summary>
        public sealed class PrintingOperations
        {
            /// <summary>
            /// Prints the Selected Device Properties with a Physical Printer
            /// </summary>
            /// <param name="deviceDetailsListView"></param>
            /// <param name="dioDevice"></param>
            public static void PrintSelectedDeviceWithPhysicalPrinter(DRListViewExClass deviceDetailsListView,
                                                                      DRDataStructures.DeviceInstanceObject dioDevice)
            {
                DRDRWorkingForm drWorkingForm = null;
                try
                {
                    // The working form is owned by the main form and is closed with Close(true) in
                    // the finally, even when an exception stops the method partway.
                    drWorkingForm = new DRDRWorkingForm(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                    String postString = String.Empty;
                    string selectedDeviceNameString = String.Empty;
                    drWorkingForm.Show(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                    // A friendly name is added in brackets when present: DeviceName "USB\X" with
                    // friendly name "Mouse" gives "USB\X [Mouse]".
                    if (!String.IsNullOrEmpty(dioDevice.DeviceFriendlyName))
                    {
                        selectedDeviceNameString = dioDevice.DeviceName + " [" + dioDevice.DeviceFriendlyName + "]";
                    }
                    else
                    {
                        selectedDeviceNameString = dioDevice.DeviceName;
                    }
                    // The working form is passed by reference, so the callee may use or replace
                    // it; the finally closes whatever instance the variable holds afterwards. An
                    // empty string is passed as the third argument.
                    postString = DRStaticMethods.ListViewOperations.GenerateDevicesListViewTextRepresentationWithoutQuotes(deviceDetailsListView,
                                                                                                         ref drWorkingForm,
                                                                                                         String.Empty);
                    string documentName = "Device Properties on " +
                                            DRStaticData.WindowsEnvironment.MachineName +
                                            " for " + selectedDeviceNameString;
                    // The title serves as both the document name and the extra information, so it
                    // also becomes the first line of the printed text, and no header block is
                    // requested. The called method creates its own working form, so two can be
                    // open at once.
                    DRStaticMethods.PrintingOperations.PrintStringWithPhysicalPrinter(documentName,
                                                                                      postString, documentName,
                                                                                      false);
                }
                catch (Exception genericError)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(genericError,
                                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
                finally
                {
                    if (drWorkingForm != null)
                    {
                        drWorkingForm.Close(true);
                    }
                }
            }

            /// <summary>
            /// Prints a simple string on a generic printer
            /// </summary>
            /// <param name="documentName"></param>
            /// <param name="documentText"></param>
            /// <param name="extraInformation"></param>
            public static void PrintStringWithPhysicalPrinter(string documentName, string documentText,
                                                              string extraInformation, bool printHeader)
            {
                DRDRWorkingForm drWorkingForm = null;
                try
                {
                    // This flag is set at the start of every call, and nothing in this method sets
                    // it back.
                    DRStaticData.DeviceRemoverEnvironment.IsAppEnvironmentExitNeeded = true;
                    string currentMachineName = DRStaticData.WindowsEnvironment.MachineName;
                    string userIdentityName = DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentitiyName;
                    String dateTimeString = DateTime.Now.ToString();
                    string headerString = String.Empty;
                    // The working form is created before the printer dialog but shown only after
                    // that dialog returns OK. Cancelling prints nothing and just closes the
                    // unshown form in the finally.
                    drWorkingForm = new DRDRWorkingForm(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                    if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.printDialogDeviceRemover.ShowDialog()
                                                                                == DialogResult.OK)
                    {
                        // The preview dialog and the print document are both main-form components.
                        // The preview must point at the document and the document must be named
                        // before either one prints, because both use this same document.
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.printPreviewDialogDeviceRemover.Document
                                                        = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.printDocumentDeviceRemover;
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.printDocumentDeviceRemover.DocumentName
                                                                                        = documentName;
                        drWorkingForm.Show();
                        drWorkingForm.ProgressBarMessage = "Generating " + documentName + ", please wait ...";
                        if (printHeader)
                        {
                            // The first two header lines end in "\n" and the last ends in "\r\n".
                            // When printHeader is false, headerString stays empty.
                            headerString = "Source System: " + currentMachineName + "\n" +
                                           "User Context: " + userIdentityName + "\n" +
                                           "Date and Time: " + dateTimeString + "\r\n";
                        }
                        // The text is the header, then the extra information, then two line
                        // breaks, then the body. With no header, extra "T" and body "B", it is
                        // "T\n\nB". The next statement copies the same text into
                        // SingleStringToPrint, so both properties hold it.
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.CompleteViewToPrint = headerString +
                                                                                        extraInformation + "\n\n" +
                                                                                        documentText;
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.SingleStringToPrint =
                                  DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.CompleteViewToPrint;
                        // The settings chosen in the print dialog are copied onto the document.
                        // Without this copy the document keeps its own settings and ignores the
                        // choice just made.
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.printDocumentDeviceRemover.PrinterSettings
                            = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.printDialogDeviceRemover.PrinterSettings;
                        // Yes opens the preview and prints only if the preview closes with OK. No
                        // prints at once, with no further prompt.
                        if (DRMessageBoxClass.Show("Do you want to see a preview of the Document\nbefore it will be printed?",
                                                   DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Text,
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.printPreviewDialogDeviceRemover.ShowDialog()
                                                                                                                    == DialogResult.OK)
                            {
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.printDocumentDeviceRemover.Print();
                            }
                        }
                        else
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.printDocumentDeviceRemover.Print();
                        }
                    }
                }
                catch (Exception genericError)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(genericError,
                                                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
                finally
                {
                    if (drWorkingForm != null)
                    {
                        drWorkingForm.Close(true);
                    }
                }
            }
        }
    }
}
