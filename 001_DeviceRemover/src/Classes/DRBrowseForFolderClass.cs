/*
 * Shows the shell Browse For Folder dialog through SHBrowseForFolder and turns the selection into
 * properties on this object. ShowDialog fills a BROWSEINFO from the properties, runs the dialog,
 * and asks for a file-system path; when that fails it falls back to the display name the dialog
 * wrote into a native buffer. OnBrowseEvent is passed as the dialog callback unless
 * DisableBrowseEvent is set, and the finally block frees both native allocations on every exit
 * path.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace DeviceRemover.Classes
    {
    /// <summary>
    /// Bring Up Browse For Folder Dialog Class
    /// </summary>
    sealed class DRBrowseForFolderClass
        {
        #region Variables
        /// <summary>
        /// Holds any caller object; the class itself never reads it.
        /// </summary>
        private Object tagEx;
        #endregion

        #region Public Properties
        [Category("Extra Properties")]
        [Browsable(true)]
        [DesignOnly(false)]
        [ReadOnly(false)]
        [Bindable(false)]
        [DefaultValue("")]
        [Description("Property to hold extended Object Information.")]
        public Object TagEx
            {
            get
                {
                return tagEx; 
                }
            set
                {
                tagEx = value;
                }
            }

        public Globals.DRWin32API.BrowseForFolderFlags DialogFlags { get; set; }
        public IntPtr RootPIDL { get; set; }
        public string DialogCaption { get; set; }
        /// <summary>
        /// Neither selection property is cleared at the start of ShowDialog, so a value from an
        /// earlier call stays unless the new call overwrites it.
        /// </summary>
        public string SelectedFolderPath { get; set; }
        public string SelectedFolderText { get; set; }
        public bool DisableBrowseEvent { get; set; }
        public DialogResult DialogCloseResult { get; set; }
        #endregion

        #region Event Raising Methods
        /// <summary>
        /// Returns 0 for every message. The shell sends BFFM_VALIDATEFAILED only when the flags
        /// include BIF_VALIDATE, which the default flags in ShowDialog do not, and with a return of
        /// 0 the dialog closes after the message box.
        /// </summary>
        public int OnBrowseEvent(IntPtr hWnd, int uMsg, IntPtr lParam, IntPtr lpData)
            {
            switch ((Globals.DRWin32API.BrowseForFolderFlags)uMsg)
                {
                case Globals.DRWin32API.BrowseForFolderFlags.BFFM_VALIDATEFAILED:
                    DRMessageBoxClass.Show("The Object Name you entered does not exist. " +
                                           "Please enter a valid Object Name to proceed.", 
                                           Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, 
                                           MessageBoxButtons.OK, 
                                           MessageBoxIcon.Exclamation);
                    break;
                case Globals.DRWin32API.BrowseForFolderFlags.BFFM_INITIALIZED:
                    break;
                case Globals.DRWin32API.BrowseForFolderFlags.BFFM_SELCHANGED:
                    break;
                }
            return 0;
            }
        #endregion

        #region Object Lifetime Methods
        /// <summary>
        /// Displays the dialog when called through ShowDialog method of the Form.
        /// </summary>
        /// <param name="hWndOwner">The Hwnd of the parent form.</param>
        /// <returns></returns>
        public bool ShowDialog(IntPtr hWndOwner)
            {
            // Create a string buffer to hold the path of the selected folder.
            StringBuilder szDisplayNames = new StringBuilder((int)Globals.DRWin32API.FilePathLengths.MAX_PATH);
            IntPtr pidlDir = IntPtr.Zero;
            IntPtr bufferPtr = IntPtr.Zero;

            Globals.DRWin32API.BROWSEINFO oBI = new Globals.DRWin32API.BROWSEINFO();
            oBI.hwndOwner = hWndOwner;
            oBI.pidlRoot = RootPIDL;
            oBI.lpszTitle = DialogCaption;
            
            // The shell writes the selected item's display name into this 520-byte buffer; it is
            // read back as UTF-16 when no file-system path exists.
            bufferPtr = Globals.DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(520);
            oBI.pszDisplayName = bufferPtr;

            // Flags of 0 select a default set: new dialog style with an edit box and status text,
            // returning only file-system folders.
            if (DialogFlags == 0)
                {
                oBI.ulFlags = (Globals.DRWin32API.BrowseForFolderFlags.BIF_NEWDIALOGSTYLE |
                               Globals.DRWin32API.BrowseForFolderFlags.BIF_EDITBOX |
                               Globals.DRWin32API.BrowseForFolderFlags.BIF_STATUSTEXT |
                               Globals.DRWin32API.BrowseForFolderFlags.BIF_RETURNONLYFSDIRS);
                }
            else
                {
                oBI.ulFlags = DialogFlags;
                }
            
            if (DisableBrowseEvent == false)
                oBI.lpfn = new Globals.DRWin32API.BrowseCallBackProcDelegate(OnBrowseEvent);

            oBI.lParam = IntPtr.Zero;
            try
                {
                pidlDir = Globals.DRWin32API.Shell32API.SHBrowseForFolder(ref oBI);
                // A zero PIDL means the user cancelled; the finally still runs, and freeing a zero
                // PIDL with CoTaskMemFree does nothing.
                if (pidlDir == IntPtr.Zero)
                    {
                    DialogCloseResult = DialogResult.Cancel;
                    return false;
                    }
                // This fails for virtual shell items that have no file-system path; the branches
                // below then report the display name in SelectedFolderText and leave
                // SelectedFolderPath unchanged.
                if (Globals.DRWin32API.Shell32API.SHGetPathFromIDList(pidlDir, szDisplayNames) == true)
                    {
                    DialogCloseResult = DialogResult.OK;
                    SelectedFolderPath = szDisplayNames.ToString();
                    return true;
                    }
                else if (bufferPtr != IntPtr.Zero)
                    {
                    DialogCloseResult = DialogResult.OK;
                    // lets read the buffer.
                    SelectedFolderText = Marshal.PtrToStringUni(oBI.pszDisplayName);
                    return true;
                    }
                else
                    {
                    // Reached only when path lookup failed and no display-name buffer was
                    // allocated.
                    DialogCloseResult = DialogResult.None;
                    return false;
                    }
                }
            finally
                {
                // The PIDL is allocated by the shell and freed with CoTaskMemFree, while the
                // display-name buffer is freed by the matching DeviceRemover routine that
                // allocated it.
                Globals.DRWin32API.Ole32LibraryAPI.CoTaskMemFree(pidlDir);
                if (bufferPtr != IntPtr.Zero)
                    Globals.DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(bufferPtr);
                }
            }
        #endregion
        }
    }
