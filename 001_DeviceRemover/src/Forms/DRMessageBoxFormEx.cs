/*
 * Implements an extended message box dialog. A caller creates the form and may set flags, the
 * default button, extra tabs and objects to dispose, then calls ShowMessageBox. That call sets the
 * caption, icons, buttons and status-bar times, then shows the form modally or non-modally. A call
 * from a worker thread is forwarded through Invoke to the owner's user interface thread. The Yes
 * and No handlers store the result in drDialogResult and close the form; FormClosing disposes the
 * registered objects and copies that result into DialogResult, and selecting a tab that carries a
 * privileged object can prompt the user and cancel the switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;
using DeviceRemover.Properties;

namespace DeviceRemover.Forms
{
 internal sealed class DRMessageBoxFormEx : DRBaseForm
 {
 # region DeviceRemerMessageBoxFormExFlags

  /// <summary>
  /// Bit flags tested with a mask in ShowMessageBox; the single defined value is 2.
  /// </summary>
  [Flags]
  public enum DRMessageBoxFormExFlags : int
  {
   /// <summary>
   /// When this bit is set, ShowMessageBox shows a separate exclamation box before this form
   /// appears.
   /// </summary>
   RESOURCE_IS_PROTECTED_BY_SYSTEM = 2,
  }


  # endregion

  # region Members

  /// <summary>
  /// Result handed back by ShowMessageBox; the button handlers and the Escape key write it, and
  /// FormClosing copies it into DialogResult.
  /// </summary>
  DialogResult          drDialogResult;
  bool                  bFormCanClose   = false; // at false, FormClosing event is canceled

  /// <summary>
  /// Only a true value has an effect: ShowMessageBox hides the Save button then, but false never
  /// makes it visible again.
  /// </summary>
  bool                  hideSaveButton;
  MessageBoxButtons     mbbMessageBoxButton;
  /// <summary>
  /// Read once by ShowMessageBox to choose AcceptButton and CancelButton; Button1 is the default.
  /// </summary>
  MessageBoxDefaultButton dialogDefaultButton = MessageBoxDefaultButton.Button1;

  public enum DefaultFormAcceptButton : byte
  {
    YES_BUTTON = 0,
    NO_BUTTON  = 1,
    CANCEL_BUTTON = 2,
  }

  /// <summary>
  /// Shared by every tab page: AddTabPage appends one image per page, and ShowMessageBox assigns
  /// the list to the tab control.
  /// </summary>
  ImageList             imageListTabPages = new System.Windows.Forms.ImageList();


  # region ObjectsToDisposeOnClose

  /// <summary>
  /// Callers add objects here before closing; FormClosing calls Dispose on each, and entries that
  /// are not IDisposable raise an exception that is swallowed.
  /// </summary>
  public List<object> ObjectsToDisposeOnClose
  {
   get; set;
  }

  /// <summary>
  /// imageListTabPages is not registered in components, so only this finalizer disposes it.
  /// </summary>
  ~DRMessageBoxFormEx()
  {
   if (imageListTabPages != null)
   {
    imageListTabPages.Dispose();
   }
  }
  # endregion

  DRMessageBoxFormExFlags messageBoxFlags = 0;
  /// <summary>
  /// Stored but not acted on: the switch in ShowMessageBox has empty cases for every value it
  /// lists.
  /// </summary>
  public DefaultFormAcceptButton DefaultAcceptButton
  {
   get; set;
  }

  # region MessageBoxFlags

  public DRMessageBoxFormExFlags MessageBoxFlags
  {
   get
   {
    return messageBoxFlags;
   }

   set
   {
    messageBoxFlags = value;
   }
  }

  # endregion

  /// <summary>
  /// Set by ShowMessageBoxNonModal and never cleared in this class, so later ShowMessageBox calls
  /// on the same instance also show non-modally.
  /// </summary>
  bool showNonModalMessageBox = false;

  # endregion

  # region Public methods

  # region Extra Common methods

  /// <summary>
  /// Wraps the object in a read-only property grid and hands it to AddTabPage, so the result and
  /// failure behaviour are those of AddTabPage.
  /// </summary>
  public DRTabPageClass AddTabPageWithReadOnlyPropertyGrid(object objectObject, Bitmap tabPageIcon, string tabPageText, DeviceRemoverPrivilegedObject privilegeObject = null)
  {
   DRReadOnlyPropertyGridClass drRODataInformationGrig = new DRReadOnlyPropertyGridClass();
   drRODataInformationGrig.SelectedObject = objectObject;

   return this.AddTabPage(drRODataInformationGrig, tabPageIcon, tabPageText, privilegeObject);
  }

  /// <summary>
  /// Same as the read-only variant, but the property grid lets the user edit the object's
  /// properties.
  /// </summary>
  public DRTabPageClass AddTabPageWithPropertyGrid(object objectObject, Bitmap tabPageIcon, string tabPageText, DeviceRemoverPrivilegedObject privilegeObject = null)
  {
   DRPropertyGridClass drRODataInformationGrig = new DRPropertyGridClass();
   drRODataInformationGrig.SelectedObject = objectObject;

   return this.AddTabPage(drRODataInformationGrig, tabPageIcon, tabPageText, privilegeObject);
  }

  /// <summary>
  /// Returns null if anything throws; a controlObject that is not a Control fails at the Dock
  /// assignment, after its icon has already been added to the image list.
  /// </summary>
  public DRTabPageClass AddTabPage(object controlObject, Bitmap tabPageIcon, string tabPageText, DeviceRemoverPrivilegedObject privilegeObject = null)
  {
   try
   {
    this.SuspendLayout();

    Control drNewControl = controlObject as Control;

    // A null icon falls back to the system Information icon, so every page adds exactly one image.
    if (tabPageIcon != null)
    {
     imageListTabPages.Images.Add(tabPageIcon);
    }
    else
    {
     imageListTabPages.Images.Add(SystemIcons.Information);
    }

    DRTabPageClass drTabPageClassToReturn = new DRTabPageClass();
    drTabPageClassToReturn.TagEx          = privilegeObject;
    drTabPageClassToReturn.Text           = tabPageText;
    // Count - 1 is the image just appended: with two images already present, the new page gets
    // index 2.
    drTabPageClassToReturn.ImageIndex     = this.imageListTabPages.Images.Count - 1;
    drNewControl.Dock                     = DockStyle.Fill;

    drTabPageClassToReturn.Controls.Add(drNewControl);
    this.drTabControlClassInformationTabPages.TabPages.Add(drTabPageClassToReturn);

    return drTabPageClassToReturn;
   }
   catch
   {
    return null;
   }
   finally
   {
    // Runs on both the success path and the null-return path, so layout is never left suspended.
    this.ResumeLayout(true);
   }
  }

  public DRTabControlClass MessageBoxTabControl
  {
   get{
    return this.drTabControlClassInformationTabPages;
   }
  }

  # endregion

  # region ShowMessageBox

  # region Constructor

  /// <summary>
  /// The list is created here, so FormClosing normally finds a non-null list unless a caller sets
  /// the property to null.
  /// </summary>
  public DRMessageBoxFormEx()
  {
   InitializeComponent();

   // prepare the data structure for our window to dispose on closing
   ObjectsToDisposeOnClose = new List<object>();

   // initialize the localized button captions
   this.InitializeStartupData();
  }

  /// <summary>
  /// In OK mode, ShowMessageBox later replaces the Yes caption with "&amp;OK".
  /// </summary>
  void InitializeStartupData()
  {
   // localize Yes and No
   drButtonClassYes.Text = DRStaticData.WindowsEnvironment.MessageBoxLocalizedButtonStrings.Yes;
   drButtonClassNo.Text  = DRStaticData.WindowsEnvironment.MessageBoxLocalizedButtonStrings.No;
  }

  # endregion

  # region HideSaveButton

  public bool HideSaveButton
  {
   get{
    return hideSaveButton;
   }

   set{
    hideSaveButton = value;
   }
  }

  # endregion

  public DRRichTextBoxExClass MessageTextBox
  {
   get {
    return this.drRichTextBoxExClassMessage;
   }
  }

  # region MessageBoxDefaultButton
  public MessageBoxDefaultButton MessageBoxDefaultButton
  {
   get{
    return dialogDefaultButton;
   }

   set{
    dialogDefaultButton = value;
   }
  }

  # endregion

  # region MultiLineMessageBox

  public bool MultiLineMessageBox
  {
   get{
    return this.drTabControlClassInformationTabPages.Multiline;
   }

   // Keeps the menu check mark in step with the tab control, which the menu click handler also
   // toggles.
   set{
    this.drTabControlClassInformationTabPages.Multiline = value;
    this.drToolStripMenuItemClassMultilineTabs.Checked = value;
   }
  }

  # endregion

  # region YesButtonControl

  public DRButtonClass YesButtonControl
  {
   get{
    return drButtonClassYes;
   }
  }

  # endregion

  # region NoButtonControl

  public DRButtonClass NoButtonControl
  {
   get
   {
    return drButtonClassNo;
   }
  }

  # endregion

  # region YesButtonIcon

  public Icon YesButtonIcon
  {
   get
   {
    return DRStaticMethods.GraphicsOperations.GetIconFromImage(drButtonClassYes.Image);
   }

   set
   {
    // The icon is rescaled to 10 by 10 before conversion to a bitmap; the getter converts the
    // image back to an icon through a helper.
    drButtonClassYes.Image = new Icon(value, new Size(10, 10)).ToBitmap();
    drButtonClassYes.ImageAlign = ContentAlignment.MiddleLeft;
    drButtonClassYes.TextAlign = ContentAlignment.MiddleRight;
   }
  }

  # endregion

  # region YesButtonImage

  public Bitmap YesButtonImage
  {
   get
   {
    return drButtonClassYes.Image as Bitmap;
   }

   set
   {
    drButtonClassYes.Image = value;
    drButtonClassYes.ImageAlign = ContentAlignment.MiddleLeft;
    drButtonClassYes.TextAlign = ContentAlignment.MiddleRight;
   }
  }

  # endregion

  # region PlayAsyncBeepSound

  /// <summary>
  /// Runs on its own thread; o must be a boxed BeepType, as ShowMessageBox passes it.
  /// </summary>
  private void PlayAsyncBeepSound(object o)
  {
   User32API.MessageBeep((BeepType)o);
  }

  # endregion

  /// <summary>
  /// Show returns at once in this mode, so ShowMessageBox reports and discards the No value it set
  /// before showing.
  /// </summary>
  public void ShowMessageBoxNonModal(string text, string caption, MessageBoxButtons buttons, Bitmap icon, BeepType beepType, IWin32Window owner)
  {
   showNonModalMessageBox = true;
   ShowMessageBox(text, caption, buttons, icon, beepType, owner);
  }

  public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, Bitmap icon, BeepType beepType, IWin32Window owner)
  {
   // A box asked for on a worker thread is shown on its owner's thread (the main window's when it has
   // none): under Mono the windows of a second thread share the X connection with the user interface
   // thread and can dead-lock it.
   Control ownerControl = (owner ?? DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm) as Control;
   // The forwarded call runs on the owner's thread, where InvokeRequired is false, so it continues
   // below there, and Invoke hands its result back. With no owner and no main form, ownerControl
   // is null and the box is built on the calling thread.
   if (ownerControl != null && ownerControl.InvokeRequired)
    return (DialogResult)ownerControl.Invoke(new Func<string, string, MessageBoxButtons, Bitmap, BeepType, IWin32Window, DialogResult>(ShowMessageBox), text, caption, buttons, icon, beepType, owner);

   mbbMessageBoxButton = buttons;

   this.Text         = caption;
   // icon must not be null; GetHicon is called on it directly, and it also becomes the picture box
   // image.
   this.Icon         = System.Drawing.Icon.FromHandle(icon.GetHicon());

   // Both images are appended after any already added by AddTabPage, so earlier tab pages keep
   // their indices, and the Information page takes the last index.
   this.imageListTabPages.Images.Add(icon);
   this.imageListTabPages.Images.Add(SystemIcons.Information);

   this.drTabControlClassInformationTabPages.ImageList = imageListTabPages;

   this.tabPageInformation.ImageIndex = imageListTabPages.Images.Count - 1;
   drPictureBoxClassIcon.Image     = icon;

   drRichTextBoxExClassMessage.Text = text;
   // Set before showing, so once the box is up no close request is cancelled by FormClosing.
   bFormCanClose = true;
   // No is the result if the form closes without a button or the Escape key choosing another.
   drDialogResult = DialogResult.No;

   // report message box text and caption to user status toolbar region
   DRStaticMethods.ControlOperations.ReportMessageBoxParams(text, caption);

   // Initialize the time
   try
   {
    this.toolStripStatusLabelMessageDisplayedAtInfo.Text = DateTime.Now.ToString();
    this.toolStripStatusLabelCurrentTimeInfo.Text        = DateTime.Now.ToString();

    this.timerCurrentTime.Enabled = true;
   }
   catch
   {
    // Falls back to a predefined message text if reading or formatting the time throws.
    this.toolStripStatusLabelMessageDisplayedAtInfo.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;
   }

   // OK is the only case that changes the layout: the Yes button moves to the No position and
   // becomes the Cancel button. Every other button set keeps the Yes and No pair.
   switch(buttons)
   {
    case MessageBoxButtons.OK:
    {
     drButtonClassNo.Enabled    = false;
     drButtonClassYes.Text      = "&OK";
     drButtonClassNo.Visible    = false;
     drButtonClassYes.Location  = drButtonClassNo.Location;
     this.CancelButton          = drButtonClassYes;
     break;
    }

    case MessageBoxButtons.OKCancel:break;
    case MessageBoxButtons.AbortRetryIgnore:break;
    case MessageBoxButtons.YesNoCancel:break;
    case MessageBoxButtons.YesNo:break;
    case MessageBoxButtons.RetryCancel:break;
   }

   if(hideSaveButton)
   {
    drButtonClassSave.Visible = !hideSaveButton;
   }

   // Any non-zero length converts to true, so an empty message disables both Save and Copy, for
   // example Length 0 gives false.
   drButtonClassSave.Enabled = Convert.ToBoolean(this.drRichTextBoxExClassMessage.Text.Length);
   drButtonClassCopy.Enabled = drButtonClassSave.Enabled;

   // Button2 makes No both the accept and cancel button. Button3 leaves the designer defaults,
   // with Yes as accept and No as cancel.
   switch (this.dialogDefaultButton)
   {
    case MessageBoxDefaultButton.Button1:
     AcceptButton = drButtonClassYes;
     CancelButton = drButtonClassNo;
     break;

    case MessageBoxDefaultButton.Button2:
     AcceptButton = drButtonClassNo;
     CancelButton = drButtonClassNo;
     break;

    case MessageBoxDefaultButton.Button3:
     break;
   }

   if ((this.messageBoxFlags & DRMessageBoxFormExFlags.RESOURCE_IS_PROTECTED_BY_SYSTEM) == DRMessageBoxFormExFlags.RESOURCE_IS_PROTECTED_BY_SYSTEM)
   {
    DRMessageBoxClass.Show("The Object you have selected is currently protected by the Operating System itself. Please read the Information provided " +
                           "in the next Information Window very carefully!!!", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Operation on protected Resource requested ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
   }

   // Checked is set while the Click handler is detached, then the handler is attached again,
   // leaving the subscription as the designer set it.
   this.topmostToolStripMenuItem.Click -= topmostToolStripMenuItem_Click;
   this.topmostToolStripMenuItem.Checked = true;
   this.topmostToolStripMenuItem.Click += topmostToolStripMenuItem_Click;
   switch (this.DefaultAcceptButton)
   {
    case DefaultFormAcceptButton.YES_BUTTON:
     break;

    case DefaultFormAcceptButton.NO_BUTTON:
     break;
   }

   if (owner != null)
   {
    // A non-null owner must be a Control here. When it is hidden, CenterParent would have no
    // visible parent, so the box centres on the screen.
    if (!(owner as Control).Visible)
    {
     this.StartPosition = FormStartPosition.CenterScreen;
    }

    this.drToolStripMenuItemClassPinFormToParent.Click -= drToolStripMenuItemClassPinFormToParent_Click;
    this.drToolStripMenuItemClassPinFormToParent.Checked = true;
    this.drToolStripMenuItemClassPinFormToParent.Click += drToolStripMenuItemClassPinFormToParent_Click;
   }
   else
   {
    // With no owner there is nothing to pin to, so the menu item is disabled.
    this.drToolStripMenuItemClassPinFormToParent.Enabled = false;
   }

   if (this.showNonModalMessageBox)
   {
    this.StartPosition = FormStartPosition.Manual;
    // Centres on the primary working area: a 400 by 300 form in a 1920 by 1080 area is placed at
    // (760, 390).
    this.Location = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width / 2) - (this.Width / 2), (Screen.PrimaryScreen.WorkingArea.Height / 2) - (this.Height / 2));

    this.Show(owner);
   }
   else
   {
    try
    {
     // The beep plays on a separate foreground thread so ShowDialog is not held up by it; a
     // failure to start the thread is ignored.
     new Thread(new ParameterizedThreadStart(PlayAsyncBeepSound)) { Name = "threadBeepThread", IsBackground = false }.Start(beepType);
    }
    catch
    {
    }

    // In modal mode the File menu, the pinning item and the topmost item are hidden, which leaves
    // the View menu with only the multiline toggle.
    this.drToolStripSeparatorClass1.Visible = false;
    this.drToolStripMenuItemClassFile.Visible = false;
    this.drToolStripMenuItemClassPinFormToParent.Visible = false;
    this.topmostToolStripMenuItem.Visible = false;
    // Blocks until the form closes, so drDialogResult then holds the value chosen by a button, the
    // Escape key or the default No.
    this.ShowDialog(owner);
   }

   // report message box result to user status toolbar region
   DRStaticMethods.ControlOperations.ReportMessageBoxResult(drDialogResult);

   return drDialogResult;
  }

  # endregion

  # endregion

  # region Private methods

  # region drButtonClassYes_Click

  /// <summary>
  /// In OK mode this button carries the "&amp;OK" caption but still yields Yes.
  /// </summary>
  private void drButtonClassYes_Click(object sender, EventArgs e)
  {
   bFormCanClose  = true;
   drDialogResult = DialogResult.Yes;

   Close();
  }

  # endregion

  # region drButtonClassNo_Click

  private void drButtonClassNo_Click(object sender, EventArgs e)
  {
   bFormCanClose  = true;
   drDialogResult = DialogResult.No;

   Close();
  }

  # endregion

  # region DRMessageBoxForm_FormClosing

  /// <summary>
  /// Registered objects are disposed one by one, with pending messages processed after each, and
  /// exceptions from any single Dispose are swallowed.
  /// </summary>
  private void DRMessageBoxForm_FormClosing(object sender, FormClosingEventArgs e)
  {
   if(!bFormCanClose)
   {
    e.Cancel = true;

    return;
   }

   // dispose any objects created
   if (ObjectsToDisposeOnClose != null)
   {
    foreach (object o in ObjectsToDisposeOnClose)
    {
     try
     {
      (o as IDisposable).Dispose();
     }
     catch
     {
     }

     Application.DoEvents();
    }
   }

   // Overrides the Cancel value that the No button's designer DialogResult assigns, so callers see
   // No instead.
   DialogResult = drDialogResult;
  }

  # endregion

  # region drRichTextBoxExClassMessage_Enter

  /// <summary>
  /// Moving focus to the picture box keeps the read-only text from showing a selection.
  /// </summary>
  private void drRichTextBoxExClassMessage_Enter(object sender, EventArgs e)
  {
   // set focus away from the RichTextBox so selection is not visible (highlight blue text)
   drPictureBoxClassIcon.Focus();
  }

  # endregion

  # region DRMessageBoxForm_KeyDown

  /// <summary>
  /// Ctrl+C copies the caption and text in a format that depends on the button set; Escape closes
  /// with No.
  /// </summary>
  private void DRMessageBoxForm_KeyDown(object sender, KeyEventArgs e)
  {
   if(e.Control && e.KeyCode == Keys.C)
   {
    // form shortcut is to copy text
    DRStaticMethods.ControlOperations.CopyDRMessageBoxTextToClipboard(mbbMessageBoxButton, this.Text, this.drRichTextBoxExClassMessage.Text);
   }
   else if(e.KeyCode == Keys.Escape)
   {
    // form shortcut is to close as No
    this.drDialogResult = DialogResult.No;
    this.Close();
   }
  }

  # endregion

  # region drButtonClassCopy_Click

  private void drButtonClassCopy_Click(object sender, EventArgs e)
  {
   DRStaticMethods.ControlOperations.CopyDRMessageBoxTextToClipboard(mbbMessageBoxButton, this.Text, this.drRichTextBoxExClassMessage.Text);
  }

  # endregion

  # region drButtonClassSave_Click

  /// <summary>
  /// Save errors are reported in a separate box instead of propagating; the text is written with
  /// the system default encoding.
  /// </summary>
  private void drButtonClassSave_Click(object sender, EventArgs e)
  {
   try
   {
    if (this.saveFileDialogSaveText.ShowDialog() != DialogResult.Cancel)
    {
     DRStaticMethods.FileSystemOperations.SaveTextToFile_ThrowsException(this.drRichTextBoxExClassMessage.Text, this.saveFileDialogSaveText.FileName, Encoding.Default);
    }
   }
   catch (Exception ex)
   {
    DRMessageBoxClass.Show("Could not save the Message Box Text. Reason:\n\n" + ex.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Error ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
   }
  }

  # endregion

  # region timerCurrentTime_Tick

  /// <summary>
  /// Fires every 500 ms once ShowMessageBox enables the timer; formatting errors are ignored, so
  /// the label keeps its last value.
  /// </summary>
  private void timerCurrentTime_Tick(object sender, EventArgs e)
  {
   try
   {
    this.toolStripStatusLabelCurrentTimeInfo.Text = DateTime.Now.ToString();
   }
   catch
   {
   }
  }

  # endregion

  # region drToolStripMenuItemClassClose_Click

  /// <summary>
  /// Ctrl+W acts like the Yes (or OK) button, so closing from the menu returns Yes.
  /// </summary>
  private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
  {
   this.drButtonClassYes.PerformClick();
  }

  # endregion

  # region drToolStripMenuItemClassMultilineTabs_Click

  private void drToolStripMenuItemClassMultilineTabs_Click(object sender, EventArgs e)
  {
   this.drToolStripMenuItemClassMultilineTabs.Checked = !this.drToolStripMenuItemClassMultilineTabs.Checked;

   this.drTabControlClassInformationTabPages.Multiline = this.drToolStripMenuItemClassMultilineTabs.Checked;
  }

  # endregion

  # region topmostToolStripMenuItem_Click

  private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
  {
   DRStaticMethods.ControlOperations.ToggleFormTopmost(this, this.topmostToolStripMenuItem);
  }

  # endregion

  # region drToolStripMenuItemClassPinFormToParent_Click

  /// <summary>
  /// Unpinning clears Owner and Parent; pinning always uses the main form as owner, whatever owner
  /// was passed to ShowMessageBox.
  /// </summary>
  private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
  {
   if(drToolStripMenuItemClassPinFormToParent.Checked)
   {
    this.Owner  = null;
    this.Parent = null;

    drToolStripMenuItemClassPinFormToParent.Checked = false;
   }
   else
   {
    Owner =  DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;
    drToolStripMenuItemClassPinFormToParent.Checked = true;
   }
  }

  # endregion

  # region drTabControlClassInformationTabPages_Selecting

  /// <summary>
  /// Pages whose TagEx is not a privileged object switch freely, including the built-in Information
  /// page, whose TagEx is null.
  /// </summary>
  private void drTabControlClassInformationTabPages_Selecting(object sender, TabControlCancelEventArgs e)
  {
   try
   {
    DRTabPageClass tabPageCancel = e.TabPage as DRTabPageClass;
    if (tabPageCancel.TagEx != null && tabPageCancel.TagEx is DeviceRemoverPrivilegedObject)
    {
     DeviceRemoverPrivilegedObject privilegedObject = tabPageCancel.TagEx as DeviceRemoverPrivilegedObject;
     if (privilegedObject.IsPrivilegedOperation)
     {
      // Cancelling the privileged-execution prompt cancels the tab switch before any
      // critical-option warning is shown.
      if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(privilegedObject.CommandType, privilegedObject.PriviligedOperations) == DialogResult.Cancel)
      {
       e.Cancel = true;
       return;
      }
     }

     // The default detail text is the system message for this Win32 error code; Process and
     // ProcessThread objects replace it below.
     string strImpliedPriviligedExecution = new Win32Exception(1608).Message;

     if (privilegedObject.ObjectType == typeof (ProcessThread))
     {
      strImpliedPriviligedExecution = "You are about to access a Process Thread and you will be able to modify its behaviour. This could lead to a process or even system crash.";
     }

     if (privilegedObject.ObjectType == typeof (Process))
     {
      strImpliedPriviligedExecution = "You are about to access a Process and you will be able to modify its behaviour. This could lead to a process or even system crash.";
     }

     if (privilegedObject.IsCriticalOption)
     {
      // The warning defaults to its second button (Cancel), so pressing Enter keeps the current
      // tab.
      if (DRMessageBoxClass.Show("You are about to access a critical setting/option, please read the following " +
                                 "information very carefully. " +
                                 "Details:\n\n" + strImpliedPriviligedExecution +
                                 "\n\n" +
                                 "User Context:\n\n" + privilegedObject.IdentityContext.Name +
                                 "\n\n" +
                                 "Would you like to continue?", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, MessageBoxOptions.ServiceNotification) == DialogResult.Cancel)
      {
       e.Cancel = true;
       return;
      }
     }
    }
   }
   catch
   {
   }
  }

  # endregion

  # region Dispose

  /// <summary>
  /// Disposes components, which holds the timer; the tab image list is left to the finalizer.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

  # endregion

  # endregion

  # region Windows Form Designer generated code

  # region InitializeComponent

  /// <summary>
  /// Builds every control and wires all event handlers used above. The Information tab holds the
  /// read-only message text, and the timer is created in components so Dispose releases it.
  /// </summary>
  private void InitializeComponent()
  {
   this.components              = new System.ComponentModel.Container();
   this.drRichTextBoxExClassMessage = new DeviceRemover.Classes.DRRichTextBoxExClass();
   this.drButtonClassYes        = new DeviceRemover.Classes.DRButtonClass();
   this.drButtonClassNo         = new DeviceRemover.Classes.DRButtonClass();
   this.drPictureBoxClassIcon   = new DeviceRemover.Classes.DRPictureBoxClass();
   this.drButtonClassCopy       = new DeviceRemover.Classes.DRButtonClass();
   this.drButtonClassSave       = new DeviceRemover.Classes.DRButtonClass();
   this.saveFileDialogSaveText  = new System.Windows.Forms.SaveFileDialog();
   this.drTabControlClassInformationTabPages = new DeviceRemover.Classes.DRTabControlClass();
   this.tabPageInformation      = new DeviceRemover.Classes.DRTabPageClass();
   this.drStatusStripClassExtraMessageBoxInfo = new DeviceRemover.Classes.DRStatusStripClass();
   this.toolStripStatusLabelMessageDisplayedAt = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
   this.toolStripStatusLabelMessageDisplayedAtInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
   this.toolStripStatusLabelCurrentTime = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
   this.toolStripStatusLabelCurrentTimeInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
   this.timerCurrentTime        = new System.Windows.Forms.Timer(this.components);
   this.drMenuStripClassMainMenu = new DeviceRemover.Classes.DRMenuStripClass();
   this.drToolStripMenuItemClassFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
   this.drToolStripMenuItemClassClose = new DeviceRemover.Classes.DRToolStripMenuItemClass();
   this.drToolStripMenuItemClassView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
   this.topmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
   this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
   this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
   this.drToolStripMenuItemClassMultilineTabs = new DeviceRemover.Classes.DRToolStripMenuItemClass();
   ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassIcon)).BeginInit();
   this.drTabControlClassInformationTabPages.SuspendLayout();
   this.tabPageInformation.SuspendLayout();
   this.drStatusStripClassExtraMessageBoxInfo.SuspendLayout();
   this.drMenuStripClassMainMenu.SuspendLayout();
   this.SuspendLayout();
   //
   // drRichTextBoxExClassMessage
   //
   this.drRichTextBoxExClassMessage.BackColor   = System.Drawing.SystemColors.Control;
   this.drRichTextBoxExClassMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
   this.drRichTextBoxExClassMessage.Cursor      = System.Windows.Forms.Cursors.Arrow;
   this.drRichTextBoxExClassMessage.Dock        = System.Windows.Forms.DockStyle.Fill;
   this.drRichTextBoxExClassMessage.HideClearTextMenuItem = true;
   this.drRichTextBoxExClassMessage.HideSelection = false;
   this.drRichTextBoxExClassMessage.LoadedFileName = null;
   this.drRichTextBoxExClassMessage.Location    = new System.Drawing.Point(3, 3);
   this.drRichTextBoxExClassMessage.Name        = "drRichTextBoxExClassMessage";
   this.drRichTextBoxExClassMessage.ReadOnly    = true;
   this.drRichTextBoxExClassMessage.Size        = new System.Drawing.Size(330, 182);
   this.drRichTextBoxExClassMessage.TabIndex    = 5;
   this.drRichTextBoxExClassMessage.TagEx       = null;
   this.drRichTextBoxExClassMessage.Text        = "";
   this.drRichTextBoxExClassMessage.Enter       += new System.EventHandler(this.drRichTextBoxExClassMessage_Enter);
   //
   // drButtonClassYes
   //
   this.drButtonClassYes.Anchor                 = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
   this.drButtonClassYes.ButtonExecutesPrivilegedOperation = false;
   this.drButtonClassYes.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
   this.drButtonClassYes.ButtonrivilegedCommandTypeStrings = null;
   this.drButtonClassYes.Cursor                 = System.Windows.Forms.Cursors.Hand;
   this.drButtonClassYes.Font                   = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
   this.drButtonClassYes.Location               = new System.Drawing.Point(248, 263);
   this.drButtonClassYes.Name                   = "drButtonClassYes";
   this.drButtonClassYes.Size                   = new System.Drawing.Size(75, 23);
   this.drButtonClassYes.TabIndex               = 0;
   this.drButtonClassYes.TagEx                  = null;
   this.drButtonClassYes.Text                   = "&Yes";
   this.drButtonClassYes.UseVisualStyleBackColor = true;
   this.drButtonClassYes.Click                  += new System.EventHandler(this.drButtonClassYes_Click);
   //
   // drButtonClassNo
   //
   this.drButtonClassNo.Anchor                  = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
   this.drButtonClassNo.ButtonExecutesPrivilegedOperation = false;
   this.drButtonClassNo.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
   this.drButtonClassNo.ButtonrivilegedCommandTypeStrings = null;
   this.drButtonClassNo.Cursor                  = System.Windows.Forms.Cursors.Hand;
   this.drButtonClassNo.DialogResult            = System.Windows.Forms.DialogResult.Cancel;
   this.drButtonClassNo.Font                    = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
   this.drButtonClassNo.Location                = new System.Drawing.Point(329, 263);
   this.drButtonClassNo.Name                    = "drButtonClassNo";
   this.drButtonClassNo.Size                    = new System.Drawing.Size(75, 23);
   this.drButtonClassNo.TabIndex                = 3;
   this.drButtonClassNo.TagEx                   = null;
   this.drButtonClassNo.Text                    = "&No";
   this.drButtonClassNo.UseVisualStyleBackColor = true;
   this.drButtonClassNo.Click                   += new System.EventHandler(this.drButtonClassNo_Click);
   //
   // drPictureBoxClassIcon
   //
   this.drPictureBoxClassIcon.Location          = new System.Drawing.Point(12, 38);
   this.drPictureBoxClassIcon.Name              = "drPictureBoxClassIcon";
   this.drPictureBoxClassIcon.Size              = new System.Drawing.Size(42, 42);
   this.drPictureBoxClassIcon.SizeMode          = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
   this.drPictureBoxClassIcon.TabIndex          = 1;
   this.drPictureBoxClassIcon.TabStop           = false;
   this.drPictureBoxClassIcon.TagEx             = null;
   //
   // drButtonClassCopy
   //
   this.drButtonClassCopy.Anchor                = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
   this.drButtonClassCopy.ButtonExecutesPrivilegedOperation = false;
   this.drButtonClassCopy.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
   this.drButtonClassCopy.ButtonrivilegedCommandTypeStrings = null;
   this.drButtonClassCopy.Cursor                = System.Windows.Forms.Cursors.Hand;
   this.drButtonClassCopy.Image                 = global::DeviceRemover.Properties.Resources.DRCopy;
   this.drButtonClassCopy.Location              = new System.Drawing.Point(12, 263);
   this.drButtonClassCopy.Name                  = "drButtonClassCopy";
   this.drButtonClassCopy.Size                  = new System.Drawing.Size(42, 23);
   this.drButtonClassCopy.TabIndex              = 6;
   this.drButtonClassCopy.TagEx                 = null;
   this.drButtonClassCopy.UseVisualStyleBackColor = true;
   this.drButtonClassCopy.Click                 += new System.EventHandler(this.drButtonClassCopy_Click);
   //
   // drButtonClassSave
   //
   this.drButtonClassSave.Anchor                = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
   this.drButtonClassSave.ButtonExecutesPrivilegedOperation = false;
   this.drButtonClassSave.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
   this.drButtonClassSave.ButtonrivilegedCommandTypeStrings = null;
   this.drButtonClassSave.Cursor                = System.Windows.Forms.Cursors.Hand;
   this.drButtonClassSave.Image                 = global::DeviceRemover.Properties.Resources.DRSave;
   this.drButtonClassSave.Location              = new System.Drawing.Point(60, 263);
   this.drButtonClassSave.Name                  = "drButtonClassSave";
   this.drButtonClassSave.Size                  = new System.Drawing.Size(42, 23);
   this.drButtonClassSave.TabIndex              = 7;
   this.drButtonClassSave.TagEx                 = null;
   this.drButtonClassSave.UseVisualStyleBackColor = true;
   this.drButtonClassSave.Click                 += new System.EventHandler(this.drButtonClassSave_Click);
   //
   // saveFileDialogSaveText
   //
   this.saveFileDialogSaveText.Filter           = "Text files (*.txt)|*.txt|All files|*";
   this.saveFileDialogSaveText.FilterIndex      = 0;
   this.saveFileDialogSaveText.ShowHelp         = true;
   this.saveFileDialogSaveText.SupportMultiDottedExtensions = true;
   //
   // drTabControlClassInformationTabPages
   //
   this.drTabControlClassInformationTabPages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
               | System.Windows.Forms.AnchorStyles.Left)
               | System.Windows.Forms.AnchorStyles.Right)));
   this.drTabControlClassInformationTabPages.Controls.Add(this.tabPageInformation);
   this.drTabControlClassInformationTabPages.Cursor = System.Windows.Forms.Cursors.Hand;
   this.drTabControlClassInformationTabPages.HotTrack = true;
   this.drTabControlClassInformationTabPages.Location = new System.Drawing.Point(60, 38);
   this.drTabControlClassInformationTabPages.Name = "drTabControlClassInformationTabPages";
   this.drTabControlClassInformationTabPages.SelectedIndex = 0;
   this.drTabControlClassInformationTabPages.ShowToolTips = true;
   this.drTabControlClassInformationTabPages.Size = new System.Drawing.Size(344, 214);
   this.drTabControlClassInformationTabPages.TabIndex = 8;
   this.drTabControlClassInformationTabPages.TagEx = null;
   this.drTabControlClassInformationTabPages.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.drTabControlClassInformationTabPages_Selecting);
   //
   // tabPageInformation
   //
   this.tabPageInformation.Controls.Add(this.drRichTextBoxExClassMessage);
   this.tabPageInformation.Location             = new System.Drawing.Point(4, 22);
   this.tabPageInformation.Name                 = "tabPageInformation";
   this.tabPageInformation.Padding              = new System.Windows.Forms.Padding(3);
   this.tabPageInformation.Size                 = new System.Drawing.Size(336, 188);
   this.tabPageInformation.TabIndex             = 0;
   this.tabPageInformation.TagEx                = null;
   this.tabPageInformation.Text                 = "Information";
   this.tabPageInformation.UseVisualStyleBackColor = true;
   //
   // drStatusStripClassExtraMessageBoxInfo
   //
   this.drStatusStripClassExtraMessageBoxInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMessageDisplayedAt,
            this.toolStripStatusLabelMessageDisplayedAtInfo,
            this.toolStripStatusLabelCurrentTime,
            this.toolStripStatusLabelCurrentTimeInfo});
   this.drStatusStripClassExtraMessageBoxInfo.Location = new System.Drawing.Point(0, 295);
   this.drStatusStripClassExtraMessageBoxInfo.Name = "drStatusStripClassExtraMessageBoxInfo";
   this.drStatusStripClassExtraMessageBoxInfo.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
   this.drStatusStripClassExtraMessageBoxInfo.ShowItemToolTips = true;
   this.drStatusStripClassExtraMessageBoxInfo.Size = new System.Drawing.Size(416, 22);
   this.drStatusStripClassExtraMessageBoxInfo.TabIndex = 9;
   this.drStatusStripClassExtraMessageBoxInfo.TagEx = null;
   //
   // toolStripStatusLabelMessageDisplayedAt
   //
   this.toolStripStatusLabelMessageDisplayedAt.AutoToolTip = true;
   this.toolStripStatusLabelMessageDisplayedAt.Font = new System.Drawing.Font("Segoe UI", 8.25F);
   this.toolStripStatusLabelMessageDisplayedAt.Name = "toolStripStatusLabelMessageDisplayedAt";
   this.toolStripStatusLabelMessageDisplayedAt.Size = new System.Drawing.Size(120, 17);
   this.toolStripStatusLabelMessageDisplayedAt.TagEx = null;
   this.toolStripStatusLabelMessageDisplayedAt.Text = "Message displayed at:";
   //
   // toolStripStatusLabelMessageDisplayedAtInfo
   //
   this.toolStripStatusLabelMessageDisplayedAtInfo.AutoToolTip = true;
   this.toolStripStatusLabelMessageDisplayedAtInfo.ForeColor = System.Drawing.Color.Green;
   this.toolStripStatusLabelMessageDisplayedAtInfo.Name = "toolStripStatusLabelMessageDisplayedAtInfo";
   this.toolStripStatusLabelMessageDisplayedAtInfo.Size = new System.Drawing.Size(197, 17);
   this.toolStripStatusLabelMessageDisplayedAtInfo.Spring = true;
   this.toolStripStatusLabelMessageDisplayedAtInfo.TagEx = null;
   this.toolStripStatusLabelMessageDisplayedAtInfo.Text = "-";
   this.toolStripStatusLabelMessageDisplayedAtInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
   //
   // toolStripStatusLabelCurrentTime
   //
   this.toolStripStatusLabelCurrentTime.Name = "toolStripStatusLabelCurrentTime";
   this.toolStripStatusLabelCurrentTime.Size = new System.Drawing.Size(73, 17);
   this.toolStripStatusLabelCurrentTime.TagEx = null;
   this.toolStripStatusLabelCurrentTime.Text = "Current Time:";
   //
   // toolStripStatusLabelCurrentTimeInfo
   //
   this.toolStripStatusLabelCurrentTimeInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
   this.toolStripStatusLabelCurrentTimeInfo.Name = "toolStripStatusLabelCurrentTimeInfo";
   this.toolStripStatusLabelCurrentTimeInfo.Size = new System.Drawing.Size(11, 17);
   this.toolStripStatusLabelCurrentTimeInfo.TagEx = null;
   this.toolStripStatusLabelCurrentTimeInfo.Text = "-";
   //
   // timerCurrentTime
   //
   this.timerCurrentTime.Interval               = 500;
   this.timerCurrentTime.Tick                   += new System.EventHandler(this.timerCurrentTime_Tick);
   //
   // drMenuStripClassMainMenu
   //
   this.drMenuStripClassMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile,
            this.drToolStripMenuItemClassView});
   this.drMenuStripClassMainMenu.Location       = new System.Drawing.Point(0, 0);
   this.drMenuStripClassMainMenu.Name           = "drMenuStripClassMainMenu";
   this.drMenuStripClassMainMenu.Size           = new System.Drawing.Size(416, 24);
   this.drMenuStripClassMainMenu.TabIndex       = 12;
   this.drMenuStripClassMainMenu.TagEx          = null;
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
   this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(142, 22);
   this.drToolStripMenuItemClassClose.TagEx = null;
   this.drToolStripMenuItemClassClose.Text = "Close";
   this.drToolStripMenuItemClassClose.Click += new System.EventHandler(this.drToolStripMenuItemClassClose_Click);
   //
   // drToolStripMenuItemClassView
   //
   this.drToolStripMenuItemClassView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassMultilineTabs});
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
   this.topmostToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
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
   this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(178, 22);
   this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
   this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
   this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
   //
   // drToolStripSeparatorClass1
   //
   this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
   this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(175, 6);
   this.drToolStripSeparatorClass1.TagEx = null;
   //
   // drToolStripMenuItemClassMultilineTabs
   //
   this.drToolStripMenuItemClassMultilineTabs.Image = global::DeviceRemover.Properties.Resources.DRTabControl;
   this.drToolStripMenuItemClassMultilineTabs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
   this.drToolStripMenuItemClassMultilineTabs.ImageTransparentColor = System.Drawing.Color.Magenta;
   this.drToolStripMenuItemClassMultilineTabs.MenuItemAvailableForUser = true;
   this.drToolStripMenuItemClassMultilineTabs.MenuItemExecutesPrivilegedOperation = false;
   this.drToolStripMenuItemClassMultilineTabs.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
   this.drToolStripMenuItemClassMultilineTabs.MenuItemPrivilegedCommandTypeStrings = null;
   this.drToolStripMenuItemClassMultilineTabs.Name = "drToolStripMenuItemClassMultilineTabs";
   this.drToolStripMenuItemClassMultilineTabs.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control)));
   this.drToolStripMenuItemClassMultilineTabs.Size = new System.Drawing.Size(178, 22);
   this.drToolStripMenuItemClassMultilineTabs.TagEx = null;
   this.drToolStripMenuItemClassMultilineTabs.Text = "&Multiline Tabs";
   this.drToolStripMenuItemClassMultilineTabs.Click += new System.EventHandler(this.drToolStripMenuItemClassMultilineTabs_Click);
   //
   // DRMessageBoxFormEx
   //
   this.AcceptButton            = this.drButtonClassYes;
   this.AutoScaleDimensions     = new System.Drawing.SizeF(6F, 13F);
   this.AutoScaleMode           = System.Windows.Forms.AutoScaleMode.Font;
   this.CancelButton            = this.drButtonClassNo;
   this.ClientSize              = new System.Drawing.Size(416, 317);
   this.Controls.Add(this.drMenuStripClassMainMenu);
   this.Controls.Add(this.drStatusStripClassExtraMessageBoxInfo);
   this.Controls.Add(this.drTabControlClassInformationTabPages);
   this.Controls.Add(this.drButtonClassSave);
   this.Controls.Add(this.drButtonClassCopy);
   this.Controls.Add(this.drButtonClassYes);
   this.Controls.Add(this.drButtonClassNo);
   this.Controls.Add(this.drPictureBoxClassIcon);
   this.HelpButton              = true;
   this.MaximizeBox             = false;
   this.MinimizeBox             = false;
   this.Name                    = "DRMessageBoxFormEx";
   this.SizeGripStyle           = System.Windows.Forms.SizeGripStyle.Show;
   this.StartPosition           = System.Windows.Forms.FormStartPosition.CenterParent;
   this.Text                    = "";
   this.TopMost                 = true;
   this.FormClosing             += new System.Windows.Forms.FormClosingEventHandler(this.DRMessageBoxForm_FormClosing);
   this.KeyDown                 += new System.Windows.Forms.KeyEventHandler(this.DRMessageBoxForm_KeyDown);
   ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassIcon)).EndInit();
   this.drTabControlClassInformationTabPages.ResumeLayout(false);
   this.tabPageInformation.ResumeLayout(false);
   this.drStatusStripClassExtraMessageBoxInfo.ResumeLayout(false);
   this.drStatusStripClassExtraMessageBoxInfo.PerformLayout();
   this.drMenuStripClassMainMenu.ResumeLayout(false);
   this.drMenuStripClassMainMenu.PerformLayout();
   this.ResumeLayout(false);
   this.PerformLayout();
  }
  #endregion

  /// <summary>
  /// Container for the timer, disposed in Dispose.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private DeviceRemover.Classes.DRPictureBoxClass drPictureBoxClassIcon;
  private DeviceRemover.Classes.DRButtonClass drButtonClassNo;
  private DeviceRemover.Classes.DRButtonClass drButtonClassYes;
  private DeviceRemover.Classes.DRRichTextBoxExClass drRichTextBoxExClassMessage;
  private DeviceRemover.Classes.DRButtonClass drButtonClassCopy;
  private DeviceRemover.Classes.DRButtonClass drButtonClassSave;
  private System.Windows.Forms.SaveFileDialog saveFileDialogSaveText;
  /// <summary>
  /// Starts with only the Information page; AddTabPage appends further pages.
  /// </summary>
  private DeviceRemover.Classes.DRTabControlClass drTabControlClassInformationTabPages;
  private DeviceRemover.Classes.DRTabPageClass tabPageInformation;
  private DeviceRemover.Classes.DRStatusStripClass drStatusStripClassExtraMessageBoxInfo;
  private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelMessageDisplayedAt;
  private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelMessageDisplayedAtInfo;
  private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelCurrentTime;
  private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelCurrentTimeInfo;
  /// <summary>
  /// Disabled until ShowMessageBox enables it after filling the two time labels.
  /// </summary>
  private System.Windows.Forms.Timer timerCurrentTime;
  private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassMainMenu;
  private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassView;
  private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassMultilineTabs;
  private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassFile;
  private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassClose;
  private DeviceRemover.Classes.DRToolStripMenuItemClass topmostToolStripMenuItem;
  private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
  private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass1;

  #endregion
 }
}
