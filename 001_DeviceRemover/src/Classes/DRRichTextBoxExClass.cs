/*
 * Extends the RichTextBox with its own context menu (find, online search, save, copy, select all,
 * clear, no-wordwrap) and raises events when the text is cleared, a window message arrives, word
 * wrap changes, or the find dialog's buttons are pressed. InitializeComponent builds the menu, but
 * it is only attached as ContextMenuStrip on the first right-click when no other menu is set, and
 * its Opening handler enables items from the current text and selection. Find requests come from a
 * lazily created DRFindTextForm and go through findTextForm_FindTextClick. That handler keeps
 * lastSearchText and lastTextPosition between calls so each search continues after the previous
 * match. The constructor subscribes to a static internal event, and both Dispose overloads remove
 * that handler so the static event stops referencing the control.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DeviceRemover.Classes;
using DeviceRemover.Properties;
using DeviceRemover.Forms;
using DRStaticMethods = DeviceRemover.Globals.DRStaticMethods;
using DRStaticData = DeviceRemover.Globals.DRStaticData;
using DRDataStructures = DeviceRemover.Globals.DRDataStructures;

namespace DeviceRemover.Classes
{
   /// <summary>
   /// Class for an extended RichTextBox Control.
   /// </summary>
   internal sealed class DRRichTextBoxExClass : RichTextBox
   {
      /// <summary>
      /// Built in InitializeComponent, handed out by StandardContextMenuStrip and extended by the
      /// Add... methods; items added later appear after the word-wrap item.
      /// </summary>
      DRContextMenuStripClass drContextMenuStripStandardRTFMenu;

      /// <summary>
      /// Delegate for Text cleared event.
      /// </summary>
      public delegate void TextClearedDelegate();
      /// <summary>
      /// Occurrs when the text of the TextBox is cleared.
      /// </summary>
      public event TextClearedDelegate TextCleared;

      /// <summary>
      /// Delegate for window messages received.
      /// </summary>
      public delegate void WndProcHookDelegate(ref Message m);
      /// <summary>
      /// Occurrs when a window message is processed by the control.
      /// </summary>
      public event WndProcHookDelegate WndProcHook;

      /// <summary>
      /// Delegate for Word Wrap changed delegate.
      /// </summary>
      public delegate void WordWrapChangedDelegate(bool wordWrap);
      /// <summary>
      /// Occurrs when the word wrap is changed.
      /// </summary>
      public event WordWrapChangedDelegate WordWrapChanged;

      /// <summary>
      /// Default constructor for the DRRichTextBoxEx object.
      /// Shows only selected menu items.
      /// </summary>
      public DRRichTextBoxExClass()
         : base()
      {
         // Must run first, because the menu items and dialog it creates are used by every handler
         // below.
         InitializeComponent();
         // Double buffering is applied only when the configuration asks for it; with
         // AllPaintingInWmPaint the background erase is folded into the paint pass.
         if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
         {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
         }
         // A static event holds a reference to this control, so the handler must be removed in
         // Dispose or the control stays reachable.
         DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
      }

      private System.ComponentModel.IContainer components;
      private SaveFileDialog saveFileDialog;
      private DRToolStripMenuItemClass saveTextToolStripMenuItem;
      private DRToolStripSeparatorClass toolStripMenuItem7;
      private DRToolStripSeparatorClass toolStripMenuItem8;
      private DRToolStripMenuItemClass toolStripMenuItemCopyAll;
      private DRToolStripMenuItemClass toolStripMenuItemCopySelected;
      private DRToolStripMenuItemClass selectAllToolStripMenuItem;
      private DRToolStripSeparatorClass drToolStripSeparatorClass6;
      private DRToolStripMenuItemClass toolStripMenuItemClearText;
      private DRToolStripMenuItemClass toolStripMenuItemNoWordWrap;
      private DRToolStripMenuItemClass toolStripMenuItemSearchOnlineForSelectedText;
      private object tagEx;
      private DRToolStripMenuItemClass toolStripMenuItemFindText;
      private DRToolStripSeparatorClass toolStripSeparator1;
      private DRFindTextForm findTextForm;
      /// <summary>
      /// Index where the next continued search starts. It resets to 0 when the search string
      /// changes, when nothing is found, when the text has shrunk below it, or when a match ends
      /// near the end of the text.
      /// </summary>
      private int lastTextPosition;
      /// <summary>
      /// Compared with each new request to decide between a fresh search from 0 and a continued
      /// one.
      /// </summary>
      private string lastSearchText;
      /// <summary>
      /// Set only after LoadFileEx succeeds and cleared only by ClearEx; Clear leaves it unchanged.
      /// </summary>
      private string loadedFileName;
      /// <summary>
      /// Read only when the menu is attached on the first right-click, so changing it afterwards
      /// has no effect on the menu.
      /// </summary>
      private bool hideClearTextMenuItem;


      /// <summary>
      /// Designer-style setup. The menu is created with the components container as its owner, and
      /// the order passed to AddRange is the order shown on screen.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.saveFileDialog = new SaveFileDialog();
         this.drContextMenuStripStandardRTFMenu = new DRContextMenuStripClass(this.components);
         this.toolStripMenuItemSearchOnlineForSelectedText = new DRToolStripMenuItemClass();
         this.toolStripMenuItemFindText = new DRToolStripMenuItemClass();
         this.toolStripSeparator1 = new DRToolStripSeparatorClass();
         this.saveTextToolStripMenuItem = new DRToolStripMenuItemClass();
         this.toolStripMenuItem7 = new DRToolStripSeparatorClass();
         this.toolStripMenuItem8 = new DRToolStripSeparatorClass();
         this.toolStripMenuItemCopyAll = new DRToolStripMenuItemClass();
         this.toolStripMenuItemCopySelected = new DRToolStripMenuItemClass();
         this.toolStripMenuItemNoWordWrap = new DRToolStripMenuItemClass();
         this.selectAllToolStripMenuItem = new DRToolStripMenuItemClass();
         this.drToolStripSeparatorClass6 = new DRToolStripSeparatorClass();
         this.toolStripMenuItemClearText = new DRToolStripMenuItemClass();
         this.drContextMenuStripStandardRTFMenu.SuspendLayout();
         this.SuspendLayout();
         // 
         // saveFileDialog
         // 
         this.saveFileDialog.DefaultExt = "txt";
         this.saveFileDialog.Filter = "Text files (*.txt)|*.txt|All files|*";
         this.saveFileDialog.FilterIndex = 0;
         // 
         // drContextMenuStripStandardRTFMenu
         // 
         this.drContextMenuStripStandardRTFMenu.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.drContextMenuStripStandardRTFMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSearchOnlineForSelectedText,
            this.toolStripMenuItemFindText,
            this.toolStripSeparator1,
            this.saveTextToolStripMenuItem,
            this.toolStripMenuItem7,
            this.toolStripMenuItemCopyAll,
            this.toolStripMenuItemCopySelected,
            this.selectAllToolStripMenuItem,
            this.drToolStripSeparatorClass6,
            this.toolStripMenuItemClearText,
            this.toolStripMenuItem8,
            this.toolStripMenuItemNoWordWrap});
         this.drContextMenuStripStandardRTFMenu.Name = "contextMenuStripDRMessages";
         this.drContextMenuStripStandardRTFMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
         this.drContextMenuStripStandardRTFMenu.Size = new System.Drawing.Size(221, 176);
         this.drContextMenuStripStandardRTFMenu.TagEx = null;
         this.drContextMenuStripStandardRTFMenu.Opening += new System.ComponentModel.CancelEventHandler(drContextMenuStripStandardRTFMenu_Opening);
         // 
         // toolStripMenuItemSearchOnlineForSelectedText
         // 
         this.toolStripMenuItemSearchOnlineForSelectedText.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
         this.toolStripMenuItemSearchOnlineForSelectedText.MenuItemAvailableForUser = true;
         this.toolStripMenuItemSearchOnlineForSelectedText.MenuItemExecutesPrivilegedOperation = false;
         this.toolStripMenuItemSearchOnlineForSelectedText.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         this.toolStripMenuItemSearchOnlineForSelectedText.MenuItemPrivilegedCommandTypeStrings = null;
         this.toolStripMenuItemSearchOnlineForSelectedText.Name = "toolStripMenuItemSearchOnlineForSelectedText";
         this.toolStripMenuItemSearchOnlineForSelectedText.Size = new System.Drawing.Size(220, 22);
         this.toolStripMenuItemSearchOnlineForSelectedText.TagEx = null;
         this.toolStripMenuItemSearchOnlineForSelectedText.Text = "Online search selected Text ...";
         this.toolStripMenuItemSearchOnlineForSelectedText.Click += new System.EventHandler(this.toolStripMenuItemSearchOnlineForSelectedText_Click);
         // 
         // toolStripMenuItemFindText
         // 
         this.toolStripMenuItemFindText.Image = global::DeviceRemover.Properties.Resources.DRSearch;
         this.toolStripMenuItemFindText.MenuItemAvailableForUser = true;
         this.toolStripMenuItemFindText.MenuItemExecutesPrivilegedOperation = false;
         this.toolStripMenuItemFindText.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         this.toolStripMenuItemFindText.MenuItemPrivilegedCommandTypeStrings = null;
         this.toolStripMenuItemFindText.Name = "toolStripMenuItemFindText";
         this.toolStripMenuItemFindText.Size = new System.Drawing.Size(220, 22);
         this.toolStripMenuItemFindText.TagEx = null;
         this.toolStripMenuItemFindText.Text = "Find ...";
         this.toolStripMenuItemFindText.Click += new System.EventHandler(this.toolStripMenuItemFindText_Click);
         // 
         // toolStripSeparator1
         // 
         this.toolStripSeparator1.Name = "toolStripSeparator1";
         this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
         this.toolStripSeparator1.TagEx = null;
         // 
         // saveTextToolStripMenuItem
         // 
         this.saveTextToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRSave;
         this.saveTextToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.saveTextToolStripMenuItem.MenuItemAvailableForUser = true;
         this.saveTextToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
         this.saveTextToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         this.saveTextToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
         this.saveTextToolStripMenuItem.Name = "saveTextToolStripMenuItem";
         this.saveTextToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
         this.saveTextToolStripMenuItem.TagEx = null;
         this.saveTextToolStripMenuItem.Text = "Save Text...";
         this.saveTextToolStripMenuItem.Click += new System.EventHandler(this.saveTextToolStripMenuItem_Click);
         // 
         // toolStripMenuItem7
         // 
         this.toolStripMenuItem7.Name = "toolStripMenuItem7";
         this.toolStripMenuItem7.Size = new System.Drawing.Size(217, 6);
         this.toolStripMenuItem7.TagEx = null;
         // 
         // toolStripMenuItem8
         // 
         this.toolStripMenuItem8.Name = "toolStripMenuItem8";
         this.toolStripMenuItem8.Size = new System.Drawing.Size(217, 6);
         this.toolStripMenuItem8.TagEx = null;
         // 
         // toolStripMenuItemCopyAll
         // 
         this.toolStripMenuItemCopyAll.Image = global::DeviceRemover.Properties.Resources.DRCopy;
         this.toolStripMenuItemCopyAll.MenuItemAvailableForUser = true;
         this.toolStripMenuItemCopyAll.MenuItemExecutesPrivilegedOperation = false;
         this.toolStripMenuItemCopyAll.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         this.toolStripMenuItemCopyAll.MenuItemPrivilegedCommandTypeStrings = null;
         this.toolStripMenuItemCopyAll.Name = "toolStripMenuItemCopyAll";
         this.toolStripMenuItemCopyAll.Size = new System.Drawing.Size(220, 22);
         this.toolStripMenuItemCopyAll.TagEx = null;
         this.toolStripMenuItemCopyAll.Text = "Copy All";
         this.toolStripMenuItemCopyAll.Click += new System.EventHandler(this.toolStripMenuItemCopyAll_Click);
         // 
         // toolStripMenuItemCopySelected
         // 
         this.toolStripMenuItemCopySelected.Image = global::DeviceRemover.Properties.Resources.DRCopy;
         this.toolStripMenuItemCopySelected.MenuItemAvailableForUser = true;
         this.toolStripMenuItemCopySelected.MenuItemExecutesPrivilegedOperation = false;
         this.toolStripMenuItemCopySelected.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         this.toolStripMenuItemCopySelected.MenuItemPrivilegedCommandTypeStrings = null;
         this.toolStripMenuItemCopySelected.Name = "toolStripMenuItemCopySelected";
         this.toolStripMenuItemCopySelected.Size = new System.Drawing.Size(220, 22);
         this.toolStripMenuItemCopySelected.TagEx = null;
         this.toolStripMenuItemCopySelected.Text = "Copy selected";
         this.toolStripMenuItemCopySelected.Click += new System.EventHandler(this.toolStripMenuItemCopySelected_Click);
         // 
         // selectAllToolStripMenuItem
         // 
         this.selectAllToolStripMenuItem.MenuItemAvailableForUser = true;
         this.selectAllToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
         this.selectAllToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         this.selectAllToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
         this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
         this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
         this.selectAllToolStripMenuItem.TagEx = null;
         this.selectAllToolStripMenuItem.Text = "Select All";
         this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
         // 
         // toolStripMenuItemNoWordWrap
         // 
         this.toolStripMenuItemNoWordWrap.MenuItemAvailableForUser = true;
         this.toolStripMenuItemNoWordWrap.MenuItemExecutesPrivilegedOperation = false;
         this.toolStripMenuItemNoWordWrap.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         this.toolStripMenuItemNoWordWrap.MenuItemPrivilegedCommandTypeStrings = null;
         this.toolStripMenuItemNoWordWrap.Name = "toolStripMenuItemWordWrap";
         this.toolStripMenuItemNoWordWrap.Size = new System.Drawing.Size(220, 22);
         this.toolStripMenuItemNoWordWrap.TagEx = null;
         this.toolStripMenuItemNoWordWrap.Text = "No Wordwrap";
         this.toolStripMenuItemNoWordWrap.Click += new System.EventHandler(this.toolStripMenuItemNoWordWrap_Click);
         // 
         // drToolStripSeparatorClass6
         // 
         this.drToolStripSeparatorClass6.Name = "drToolStripSeparatorClass6";
         this.drToolStripSeparatorClass6.Size = new System.Drawing.Size(217, 6);
         this.drToolStripSeparatorClass6.TagEx = null;
         // 
         // toolStripMenuItemClearText
         // 
         this.toolStripMenuItemClearText.Image = global::DeviceRemover.Properties.Resources.DRCut;
         this.toolStripMenuItemClearText.MenuItemAvailableForUser = true;
         this.toolStripMenuItemClearText.MenuItemExecutesPrivilegedOperation = false;
         this.toolStripMenuItemClearText.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         this.toolStripMenuItemClearText.MenuItemPrivilegedCommandTypeStrings = null;
         this.toolStripMenuItemClearText.Name = "toolStripMenuItemClearText";
         this.toolStripMenuItemClearText.Size = new System.Drawing.Size(220, 22);
         this.toolStripMenuItemClearText.TagEx = null;
         this.toolStripMenuItemClearText.Text = "Clear Text";
         this.toolStripMenuItemClearText.Click += new System.EventHandler(this.toolStripMenuItemClearText_Click);
         this.drContextMenuStripStandardRTFMenu.ResumeLayout(false);
         this.ResumeLayout(false);
      }


      /// <summary>
      /// Occurrs when Find Text...|Find button is pressed.
      /// </summary>
      public event DRFindTextForm.FindTextClickDelegate FindTextFindClick;

      /// <summary>
      /// Occurrs when Find Text...|Cancel button is pressed.
      /// </summary>
      public event DRFindTextForm.CancelClickDelegate FindTextCancelClick;

      #region Properties of the DRRichTextBoxEx class

      /// <summary>
      /// Word wrap property of the RTF control.
      /// </summary>
      public new Boolean WordWrap
      {
         get
         {
            return base.WordWrap;
         }
         set
         {
            // The control is made visible before wrapping changes, so setting this property also
            // shows a hidden control.
            if (!this.Visible)
            {
               this.Visible = true;
            }
            base.WordWrap = value;
            // Subscribers get the value read back from base.WordWrap, which is the state actually
            // in effect.
            if (WordWrapChanged != null)
            {
               WordWrapChanged(base.WordWrap);
            }
         }
      }

      /// <summary>
      /// Returns a ref to the standard ContextMenuStrip.
      /// </summary>
      public ContextMenuStrip StandardContextMenuStrip
      {
         // Always the same instance, so items that callers add here show up in the built-in
         // right-click menu.
         get { return drContextMenuStripStandardRTFMenu; }
      }

      /// <summary>
      /// Adds a "toolStripSeparator" item to the "Standard ContextMenue".
      /// </summary>
      /// <returns>The new separator, if successful, else null.</returns>
      public ToolStripSeparator InsertToolStripSeparatorIntoStandardMenu()
      {
         DRToolStripSeparatorClass newToolStripSeparator;
         ToolStripSeparator resultSeparator;

         try
         {
            newToolStripSeparator = new DRToolStripSeparatorClass();
            // A GUID name makes each separator's Name unique, so key lookups in the Items
            // collection don't collide.
            newToolStripSeparator.Name = Guid.NewGuid().ToString();
            // This overload catches its own exceptions and returns null, so the catch below only
            // covers constructing and naming the separator.
            AddToolMenuItemToStandardMenu(newToolStripSeparator);
            resultSeparator = newToolStripSeparator;
         }
         catch
         {
            resultSeparator = null;
         }
         return resultSeparator;
      }

      /// <summary>
      /// Adds a tool strip menu item to the standard menu.
      /// </summary>
      /// <param name="menuItemName">Name property of the new menu item.</param>
      /// <param name="menuItemText">Text the new menu item should show.</param>
      /// <param name="menuItemImage">Image the new menu item should show.</param>
      /// <returns>The new menu item, if successful, else null.</returns>
      public ToolStripItem AddToolMenuItemToStandardMenu(String menuItemName, String menuItemText, Image menuItemImage)
      {
         DRToolStripMenuItemClass menuItem;

         try
         {
            // The new item gets no Click handler; callers attach one through the returned
            // reference.
            menuItem = new DRToolStripMenuItemClass();
            menuItem.Name = menuItemName;
            menuItem.Text = menuItemText;
            menuItem.Image = menuItemImage;
            drContextMenuStripStandardRTFMenu.Items.Add(menuItem);
            return menuItem;
         }
         catch
         {
            return null;
         }
      }

      /// <summary>
      /// Adds a tool strip menu item to the standard menu.
      /// </summary>
      /// <param name="menuItem">Menu item, which should be added to the standard ContextMenu.</param>
      /// <returns>The menu item, if successful, else null.</returns>
      public ToolStripItem AddToolMenuItemToStandardMenu(ToolStripItem menuItem)
      {
         try
         {
            drContextMenuStripStandardRTFMenu.Items.Add(menuItem);
            return menuItem;
         }
         catch
         {
            return null;
         }
      }

      private Object DeviceRemoverOperations_DeviceRemoverInternalEvent(Object deviceRemoverEvent, Object wParam, Object lParam)
      {
         // Forwards to the shared handler with this control as the target and passes its result
         // back to the event's caller.
         return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
      }

      /// <summary>
      /// Disposes of all items in the control.
      /// </summary>
      new public void Dispose()
      {
         // Because this method hides Component.Dispose with new, it only runs when called through
         // this class's type. base.Dispose() then calls Dispose(true), which removes the handler
         // again; removing a delegate that is no longer attached does nothing.
         DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
         base.Dispose();
      }

      /// <summary>
      /// Removes the static event handler when the control is disposed through the base class.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // The handler is removed only on explicit disposal, not when disposing is false on the
         // finalizer path.
         if (disposing)
         {
            DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// TagEx property to hold a reference to an extended Object.
      /// </summary>
      [System.ComponentModel.Bindable(false)]
      [System.ComponentModel.DesignOnly(false)]
      [System.ComponentModel.Description("Property to hold extended Object Information.")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Browsable(true)]
      [System.ComponentModel.Category("Extra Properties")]
      [System.ComponentModel.ReadOnly(false)]
      public System.Object TagEx
      {
         get
         {
            return this.tagEx;
         }
         set
         {
            this.tagEx = value;
         }
      }

      /// <summary>
      /// LoadedFileName property holds the filename right after LoadFile() was executed.
      /// </summary>
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Description("Holds the file name of the file loaded with LoadFile().")]
      [System.ComponentModel.DesignOnly(false)]
      [System.ComponentModel.Bindable(false)]
      [System.ComponentModel.Browsable(false)]
      [System.ComponentModel.Category("Extra Properties")]
      [System.ComponentModel.ReadOnly(false)]
      public System.String LoadedFileName
      {
         get
         {
            return this.loadedFileName;
         }
         set
         {
            this.loadedFileName = value;
         }
      }

      /// <summary>
      /// Gets/sets the state of the Clear Text MenuItem.
      /// </summary>
      [System.ComponentModel.DesignOnly(false)]
      [System.ComponentModel.Description("Hides the \"Clear Text\" Menu item if set to \"True\".")]
      [System.ComponentModel.ReadOnly(false)]
      [System.ComponentModel.Bindable(false)]
      [System.ComponentModel.Browsable(true)]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("Extra Properties")]
      public Boolean HideClearTextMenuItem
      {
         get
         {
            return hideClearTextMenuItem;
         }
         set
         {
            hideClearTextMenuItem = value;
         }
      }

      #endregion

      /// <summary>
      /// Loadfile method of the RichTextBox control.
      /// Tries to load an RTF file as RichText, then as PlainText, then as UnicodePlainText.
      /// Throws an exception, if no loading is possible.
      /// </summary>
      /// <param name="path"></param>
      public void LoadFileEx(String path)
      {
         // Formats are tried in a fixed order: RichText, then PlainText, then UnicodePlainText.
         // The first one that loads without throwing wins; PlainText never fails, so RichText
         // comes first or an RTF file would show its control codes.
         try
         {
            LoadFile(path, RichTextBoxStreamType.RichText);
            // The file name is recorded only after a load succeeds, so a file that fails all three
            // formats leaves the previous name in place.
            loadedFileName = path;
         }
         catch
         {
            try
            {
               LoadFile(path, RichTextBoxStreamType.PlainText);
               loadedFileName = path;
            }
            catch
            {
               try
               {
                  LoadFile(path, RichTextBoxStreamType.UnicodePlainText);
                  loadedFileName = path;
               }
               catch
               {
                  // Only the UnicodePlainText failure reaches the caller; the RichText and
                  // PlainText exceptions are discarded.
                  throw;
               }
            }
         }
      }

      #region Menu Management

      private void toolStripMenuItemSearchOnlineForSelectedText_Click(object sender, EventArgs e)
      {
         try
         {
            // The menu enables this item only while SelectedText is non-empty. Failures are shown
            // in the standard error dialog owned by the main form.
            DeviceRemover.Globals.DRStaticMethods.ShellProcessOperations.OpenOnlineSearchForString_NonElevatedIfPossible_ThrowsException(this.SelectedText);
         }
         catch (Exception x)
         {
            DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(x, DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
         }
      }

      /// <summary>
      /// Subscribers are notified before the form closes. Once the form is disposed,
      /// findTextForm_Disposed clears the reference, and the next ShowFindTextForm builds a new
      /// form.
      /// </summary>
      private void findTextForm_CancelClick(DRFindTextForm findTextForm)
      {
         if (FindTextCancelClick != null)
         {
            FindTextCancelClick(findTextForm);
         }
         this.findTextForm.Close();
      }

      private void findTextForm_FindTextClick(DRFindTextForm findTextForm, string textToFind, bool searchDown, DRFindTextForm.FindTextFlags findFlags)
      {
         RichTextBoxFinds searchFlags;
         String caption;
         Int32 result;

         caption = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Search ...";
         if (FindTextFindClick != null)
         {
            // Subscribers are told about every Find press, including presses with an empty search
            // string.
            FindTextFindClick(findTextForm, textToFind, searchDown, findFlags);
         }
         if (String.IsNullOrEmpty(textToFind))
         {
            DRMessageBoxClass.Show("Please enter a valid search string to find.", caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
         else
         {
            // Translates the dialog's flags into RichTextBoxFinds. With neither flag set the
            // search is case-insensitive and matches partial words.
            searchFlags = RichTextBoxFinds.None;
            if (DRStaticMethods.BinaryDataOperations.IsFlagSet(findFlags, DRFindTextForm.FindTextFlags.DRFT_CASE_SENSETIVE))
            {
               searchFlags = searchFlags | RichTextBoxFinds.MatchCase;
            }
            if (DRStaticMethods.BinaryDataOperations.IsFlagSet(findFlags, DRFindTextForm.FindTextFlags.DRFT_WHOLE_WORD))
            {
               searchFlags = searchFlags | RichTextBoxFinds.WholeWord;
            }
            // A different string starts over from index 0. Example: text "abcabc" and "bc" gives
            // Find returning 1, and lastTextPosition becomes 3.
            if (lastSearchText != textToFind)
            {
               lastTextPosition = 0;
               lastSearchText = textToFind;

               //Find set of "lastSearchText"
               result = this.Find(textToFind, lastTextPosition, this.TextLength, searchFlags);
               // Nothing found: the user is told and the next search starts again from 0.
               if (result == -1)
               {
                  DRMessageBoxClass.Show("Could not find anything more for the string:\n\n\"" + textToFind + "\"\n\nwithin the text.", caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  lastTextPosition = 0;
               }
               else
               {
                  // The first search of a new string does not apply the near-end wrap check used
                  // by continued searches.
                  lastTextPosition = result + textToFind.Length;
               }
            }
            else
            {
               // The text may have shrunk since the last search, so a start index beyond
               // TextLength restarts from 0.
               if (lastTextPosition > this.TextLength)
               {
                  lastTextPosition = 0;
               }
               //Find next set of "lastSearchText"
               result = this.Find(textToFind, lastTextPosition, this.TextLength, searchFlags);
               if (result == -1)
               {
                  DRMessageBoxClass.Show("Could not find anything more for the string:\n\n\"" + textToFind + "\"\n\nwithin the text.", caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  lastTextPosition = 0;
               }
               else
               {
                  lastTextPosition = result + textToFind.Length;
                  // Wraps back to 0 when no more than one search-string length of text remains
                  // after the match. Example: "abcabc" with "bc" continued from 3 finds 4, so the
                  // position is 6; 6 + 2 >= 6 resets it, and the next press finds index 1 again.
                  if (lastTextPosition + textToFind.Length >= this.TextLength)
                  {
                     lastTextPosition = 0;
                  }
               }
            }
            // .NET's Find selects the match; Mono's only returns its index, so the match is selected and shown here.
            if (result != -1)
            {
               this.Select(result, textToFind.Length);
               this.ScrollToCaret();
            }
         }
      }

      /// <summary>
      /// Shows the Find Text Form instance for the RTF control.
      /// </summary>
      /// <param name="owner">Owner of the FindTextForm instance.</param>
      public void ShowFindTextForm(Form owner)
      {
         // The form is created once and reused until it is disposed.
         if (findTextForm == null)
         {
            findTextForm = new DRFindTextForm();
            findTextForm.SearchBoxAutoCompleteSource = AutoCompleteSource.AllSystemSources;
            // Shows the case-sensitive and whole-word options, which findTextForm_FindTextClick
            // maps to MatchCase and WholeWord.
            findTextForm.FindUIFlags = DRFindTextForm.FindTextUIFlags.DRFT_CASE_SENSETIVE | DRFindTextForm.FindTextUIFlags.DRFT_WHOLE_WORD;
            findTextForm.FindTextClick += new DRFindTextForm.FindTextClickDelegate(findTextForm_FindTextClick);
            findTextForm.CancelClick += new DRFindTextForm.CancelClickDelegate(findTextForm_CancelClick);
            // The Disposed handler nulls the field, which triggers re-creation on the next call.
            findTextForm.Disposed += new EventHandler(findTextForm_Disposed);

            // Without an explicit owner, the owner is taken from this control's parent chain.
            // TopMost is copied once at creation, so later TopMost changes on the owner don't
            // carry over.
            if (owner == null)
            {
               findTextForm.Owner = DRStaticMethods.ControlOperations.FindFirstParentFormAndSetAsOwner(this, false);
               findTextForm.TopMost = findTextForm.Owner.TopMost;
               // The find form is hidden and shown together with its owner through
               // Owner_VisibleChanged.
               findTextForm.Owner.VisibleChanged += new EventHandler(Owner_VisibleChanged);
            }
            else
            {
               findTextForm.Owner = owner;
               findTextForm.TopMost = owner.TopMost;
               findTextForm.Owner.VisibleChanged += new EventHandler(Owner_VisibleChanged);
            }
         }
         // Runs for both new and reused forms, so every call brings the dialog up.
         findTextForm.ShowFindTextForm();
      }

      private void Owner_VisibleChanged(object sender, EventArgs e)
      {
         if (findTextForm != null && findTextForm.Owner != null)
         {
            // Mirrors the owner's visibility onto the find form while both exist.
            findTextForm.Visible = findTextForm.Owner.Visible;
         }
      }

      private void findTextForm_Disposed(object sender, EventArgs e)
      {
         findTextForm = null;
      }

      private void toolStripMenuItemFindText_Click(object sender, EventArgs e)
      {
         // Find is offered only when there is text; null lets ShowFindTextForm pick the owner from
         // the parent chain.
         if (this.TextLength != 0)
         {
            ShowFindTextForm(null);
         }
      }

      /// <summary>
      /// Handles right-mouse-button clicks to bring up a context menu.
      /// </summary>
      /// <param name="e">The event arguments.</param>
      protected override void OnMouseDown(MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Right)
         {
            // The standard menu is attached lazily and only when no ContextMenuStrip has been
            // assigned, so a caller-assigned menu replaces it. Assigning it on mouse-down lets it
            // show for the same right-click.
            if (this.ContextMenuStrip == null)
            {
               if (hideClearTextMenuItem)
               {
                  this.drToolStripSeparatorClass6.Visible = false;
                  // The separator and the Clear Text item are hidden together so no stray
                  // separator is left in the menu.
                  this.toolStripMenuItemClearText.Visible = this.drToolStripSeparatorClass6.Visible;
               }
               this.ContextMenuStrip = this.drContextMenuStripStandardRTFMenu;
            }
         }
      }

      /// <summary>
      /// Adds a created ToolStripMenuItem component to the standard context menu strip.
      /// </summary>
      /// <param name="tsMenuItem">Menu item, that should be added to the standard context menu strip.</param>
      /// <returns>True, if successful, else false.</returns>
      public Boolean AddToolStripMenuItemToStandardItem(ToolStripMenuItem tsMenuItem)
      {
         try
         {
            // Same effect as AddToolMenuItemToStandardMenu, but reports success as a Boolean
            // instead of returning the item.
            this.drContextMenuStripStandardRTFMenu.Items.Add(tsMenuItem);
            return true;
         }
         catch
         {
            return false;
         }
      }

      private void drContextMenuStripStandardRTFMenu_Opening(object sender, CancelEventArgs e)
      {
         // Runs every time the menu opens. Convert.ToBoolean of a length is true for any non-zero
         // value, so the text-dependent items follow this one.
         this.toolStripMenuItemClearText.Enabled = System.Convert.ToBoolean(this.Text.Length);
         this.toolStripMenuItemFindText.Enabled = this.toolStripMenuItemClearText.Enabled;
         this.selectAllToolStripMenuItem.Enabled = this.toolStripMenuItemClearText.Enabled;
         this.saveTextToolStripMenuItem.Enabled = this.toolStripMenuItemClearText.Enabled;
         this.toolStripMenuItemCopyAll.Enabled = this.toolStripMenuItemClearText.Enabled;
         // The selection-dependent items (copy selected, online search) follow whether anything is
         // selected.
         this.toolStripMenuItemCopySelected.Enabled = System.Convert.ToBoolean(this.SelectedText.Length);
         this.toolStripMenuItemSearchOnlineForSelectedText.Enabled = this.toolStripMenuItemCopySelected.Enabled;
         this.toolStripMenuItemNoWordWrap.Enabled = this.toolStripMenuItemCopyAll.Enabled;
         // The check mark shows the inverse of WordWrap because the item reads "No Wordwrap".
         this.toolStripMenuItemNoWordWrap.Checked = !this.WordWrap;
      }

      private void toolStripMenuItemNoWordWrap_Click(object sender, EventArgs e)
      {
         this.toolStripMenuItemNoWordWrap.Checked = !this.toolStripMenuItemNoWordWrap.Checked;
         // Goes through the WordWrap property rather than base, so the control is made visible and
         // WordWrapChanged fires.
         WordWrap = !toolStripMenuItemNoWordWrap.Checked;
      }

      private void saveTextToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            // Any result other than Cancel saves. Plain Text is written, not RTF, using
            // Encoding.Default, which depends on the runtime and system.
            if (saveFileDialog.ShowDialog() != DialogResult.Cancel)
            {
               DRStaticMethods.FileSystemOperations.SaveTextToFile_ThrowsException(this.Text, saveFileDialog.FileName, Encoding.Default);
            }
         }
         catch (Exception x)
         {
            // Save errors are reported in a message box and are not rethrown.
            DRMessageBoxClass.Show("Could not save the Text-Box Text. Reason:\n\n" + x.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Error ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      private void toolStripMenuItemCopyAll_Click(object sender, EventArgs e)
      {
         // Copies the plain text only; formatting is not placed on the clipboard.
         DRStaticMethods.ControlOperations.SetClipboardText(this.Text, TextDataFormat.Text);
      }

      private void toolStripMenuItemCopySelected_Click(object sender, EventArgs e)
      {
         DRStaticMethods.ControlOperations.SetClipboardText(this.SelectedText, TextDataFormat.Text);
      }

      private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
      {
         this.SelectAll();
      }

      private void toolStripMenuItemClearText_Click(object sender, EventArgs e)
      {
         try
         {
            // No is the default button, so pressing Enter does not clear. Clear raises TextCleared
            // but keeps LoadedFileName.
            if (DRMessageBoxClass.Show("Do you really want to clear the Text in the Text-Box?", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Clearing Text ...", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
               this.Clear();
            }
         }
         catch (Exception x)
         {
            DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(x, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
         }
      }

      #endregion

      /// <summary>
      /// Adds a ToolStripSeparator item to the standard context menu strip.
      /// </summary>
      /// <param name="toolStripSeparator">The ToolStripSeparator object to add to the menu.</param>
      /// <returns>True, if successful, else false.</returns>
      public Boolean AddToolStripMenuSeparatorItemToStandardItem(ToolStripSeparator toolStripSeparator)
      {
         try
         {
            this.drContextMenuStripStandardRTFMenu.Items.Add(toolStripSeparator);
            return true;
         }
         catch
         {
            return false;
         }
      }

      /// <summary>
      /// Method that automatically handles opening internet link objects that may be contained in the RichTextBoxEx control.
      /// </summary>
      /// <param name="e">The arguments containing the propery to be open.</param>
      protected override void OnLinkClicked(System.Windows.Forms.LinkClickedEventArgs e)
      {
         // The shared handler opens the link first, then base raises LinkClicked for any
         // subscribers.
         DeviceRemover.Globals.DRStaticMethods.ControlOperations.LinkObjectInControlClicked(e);
         base.OnLinkClicked(e);
      }

      /// <summary>
      /// Message Hook to handle Window Procedure messages.
      /// </summary>
      /// <param name="m">Window messages to handle.</param>
      protected override void WndProc(ref Message m)
      {
         // The hook sees each message before base processing and, through ref, can change it
         // before the RichTextBox handles it.
         if (WndProcHook != null)
         {
            WndProcHook(ref m);
         }
         base.WndProc(ref m);
      }

      /// <summary>
      /// Main Clear function, that also invokes the TextCleared() delegate.
      /// </summary>
      public new void Clear()
      {
         // This hides the base Clear with new, so a call through a RichTextBox or TextBoxBase
         // reference clears the text without raising TextCleared.
         base.Clear();
         if (TextCleared != null)
         {
            TextCleared();
         }
      }

      /// <summary>
      /// Additional Clear function, that also invokes the TextCleared() delegate and resets the LoadedFileName property.
      /// </summary>
      public void ClearEx()
      {
         // Clear runs first so TextCleared subscribers still see the old LoadedFileName.
         this.Clear();
         this.loadedFileName = null;
      }
   }
}
