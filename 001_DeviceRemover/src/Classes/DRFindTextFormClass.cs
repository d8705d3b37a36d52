/*
 * Hidden helper form that hosts the standard Win32 Find dialog and passes each search request from
 * it to subscribers. The constructor registers the "commdlg_FindReplace" message ID. WndProc
 * watches for that ID, copies the FINDREPLACE block out of LParam, clears the dialog state on
 * FR_DIALOGTERM and raises SearchRequestArrived. ShowFindTextDialog checks the owner and then
 * builds the FINDREPLACE data. That data holds an unmanaged search-text buffer and a hook that
 * adds the assembly name and version to the dialog caption. FindText is called only while no
 * dialog handle is stored.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRWin32API;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRDataStructures;

using Microsoft.Win32;

using Microsoft.VisualBasic.Devices;

#endregion


namespace DeviceRemover.Classes
{
	#region FindText Form Class

	internal class DRFindTextFormClass : DRBaseForm
	{
		uint FindWindowMessage;
		/// <summary>
		/// Kept in a field so that the hook delegate in lpfnHook stays reachable for as long as
		/// this form exists.
		/// </summary>
		FINDREPLACE FindReplaceData;
		

		IntPtr szFindWhat;
		IntPtr FindReplaceWindowHandle;
		
		/// <summary>
		/// Set once the dialog is created and cleared when FR_DIALOGTERM arrives. The setter lets
		/// callers override it directly.
		/// </summary>
		bool textFindDialogVisible = false;

		internal event SearchRequestArrivedDelegate SearchRequestArrived;

		internal bool TextFindDialogVisible
		{get{return this.textFindDialogVisible;}set{this.textFindDialogVisible = value;}}


		public DRFindTextFormClass()
		{
			Text = DeviceRemoverInformation.AssemblyNameAndVersion + "commdlg_FindReplace";

			this.ShowInTaskbar = false;

			this.Icon = null;

			this.ControlBox = false;

			this.Visible = false;
			
			// RegisterWindowMessage returns the same ID for the same string across the system, and
			// the dialog sends its notifications with this ID.
			FindWindowMessage = User32API.RegisterWindowMessage("commdlg_FindReplace");
		}

		~DRFindTextFormClass()
		{
			if(this.szFindWhat!=IntPtr.Zero)
			{
				// Frees the unmanaged search-text buffer if one was allocated.
				DRWin32API.DRFreeHGlobal(this.szFindWhat);
			}

			if(this.FindReplaceWindowHandle!=IntPtr.Zero)
			{
				// PostMessage queues the command for a dialog that is still open and returns
				// without waiting for it to be handled.
				User32API.PostMessage(this.FindReplaceWindowHandle, (uint)Win32Macro.WindowsMessages.WM_COMMAND, (IntPtr)3, (IntPtr)3);
			}
		}

		protected override void WndProc(ref Message m)
		{
			if(m.Msg == this.FindWindowMessage)
			{
				// Copies the native structure into a managed value; handlers receive a reference
				// to this copy.
				FINDREPLACE SearchParameters = (FINDREPLACE)Marshal.PtrToStructure(m.LParam, typeof(FINDREPLACE));

				// FR_DIALOGTERM: the dialog is closing, so a later call may create it again.
				if((SearchParameters.Flags & FindReplaceFlags.FR_DIALOGTERM) != 0)
				{
					this.FindReplaceWindowHandle = IntPtr.Zero;
					this.textFindDialogVisible = false;
				}

				// Handlers are also raised for the closing notification, after the state above has
				// been cleared.
				if(this.SearchRequestArrived!=null)
				{
					this.SearchRequestArrived(ref SearchParameters);
				}
			}
			
			// The base handler still sees every message, including the find notifications.
			base.WndProc (ref m);
		}

		/// <summary>
		/// Returns false and fills Error when the owner is null or has no window handle. Otherwise
		/// the result and Error come from the internal method.
		/// </summary>
		internal bool ShowFindTextDialog(Form owner, ref Exception Error)
		{
			if(owner==null)
			{
				Error = new NullReferenceException("The specified Object is not a valid Form Instance");
				return false;
			}

			if(owner.Handle==IntPtr.Zero)
			{
				Error = new NullReferenceException("The specified Handle is not a valid Window Handle");
				return false;
			}

			return this.ShowFindTextDialogInternal(owner, ref Error);
		}

		/// <summary>
		/// Any exception, including a failed FindText, is caught and returned through Error with a
		/// false result. A call made while a dialog already exists returns true without creating a
		/// new one.
		/// </summary>
		bool ShowFindTextDialogInternal(Form owner, ref Exception Error)
		{
			try
			{
				this.Owner = owner;

				this.szFindWhat = DRWin32API.DRAllocHGlobal(1024);

				// Zeroes the start of the buffer so the dialog opens with an empty search string.
				BinaryDataOperations.ZeroMemory(this.szFindWhat, (uint)80);
				
				this.FindReplaceData = new FINDREPLACE();
				this.FindReplaceData.lStructSize = (uint)Marshal.SizeOf(typeof(FINDREPLACE));
				this.FindReplaceData.hwndOwner = this.Handle;
				this.FindReplaceData.lpstrFindWhat = this.szFindWhat;
				this.FindReplaceData.wFindWhatLen = 80;
				this.FindReplaceData.hInstance = IntPtr.Zero;
				this.FindReplaceData.lCustData = IntPtr.Zero;
				this.FindReplaceData.lpstrReplaceWith = IntPtr.Zero;
				this.FindReplaceData.lpTemplateName = IntPtr.Zero;
				// FR_ENABLEHOOK makes the dialog call lpfnHook; FR_HIDEUPDOWN removes the
				// direction buttons.
				this.FindReplaceData.Flags = FindReplaceFlags.FR_HIDEUPDOWN | FindReplaceFlags.FR_ENABLEHOOK;
				this.FindReplaceData.lpfnHook = new FRHookProcDelegate(this.FindReplaceHookProc);
				
				if(this.FindReplaceWindowHandle==IntPtr.Zero)
				{
					this.FindReplaceWindowHandle = CommonDialogsLibraryAPI.FindText(ref this.FindReplaceData);
					// The helper form is shown with the caller as its owner before the dialog
					// handle is checked.
					this.Show(owner);

					if(this.FindReplaceWindowHandle==IntPtr.Zero)
					{
						// The CommDlgExtendedError code becomes the exception message and reaches
						// the caller through Error.
						throw new Exception(CommonDialogsLibraryAPI.CommDlgExtendedError().ToString());
					}
					
					User32API.SetWindowOwner(this.FindReplaceWindowHandle, this.Handle);
					this.textFindDialogVisible = true;
				}

				Error = null;
				return true;
			}
			catch(Exception e)
			{
				Error = e;
				return false;
			}
		}

		/// <summary>
		/// On WM_INITDIALOG it reads the current caption and sets "AssemblyNameAndVersion -
		/// caption" instead. Every other message returns 0, which leaves it to the dialog's default
		/// processing.
		/// </summary>
		UIntPtr FindReplaceHookProc(IntPtr hdlg, uint uiMsg, IntPtr wParam, IntPtr lParam)
		{
			switch(uiMsg)
			{
				case (uint)Win32Macro.WindowsMessages.WM_INITDIALOG:
					System.Text.StringBuilder lpString = new System.Text.StringBuilder();
								
					lpString.Capacity = User32API.GetWindowTextLength(hdlg);

					User32API.GetWindowText(hdlg, lpString, (uint)lpString.Capacity);

					User32API.SetWindowText(hdlg, DeviceRemoverInformation.AssemblyNameAndVersion + " - " + lpString.ToString());
					return (UIntPtr)1;
			}

			return (UIntPtr)0;
		}

		internal delegate void SearchRequestArrivedDelegate(ref FINDREPLACE fr);
	}

	#endregion
}
