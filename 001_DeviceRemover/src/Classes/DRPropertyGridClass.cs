/*
 * A property grid that asks for confirmation before keeping edits to files, directories, file
 * version info, processes and threads, and that also joins the application's internal event
 * broadcast. When a property of such an object changes, the user is asked twice, and a refusal
 * writes the old value back through the property descriptor instead of passing the change on. The
 * constructor subscribes to a static event and both Dispose paths unsubscribe, so the static event
 * does not keep a disposed grid reachable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace DeviceRemover.Classes {
	#region DRPropertyGridClass
	sealed class DRPropertyGridClass : System.Windows.Forms.PropertyGrid {
		private object tagEx = null;
		public DRPropertyGridClass() {
			//Turning on Double buffering to avoid excessive flickering of the PropertyGrid.
			if (Globals.DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls) {
				// Both styles are set together: AllPaintingInWmPaint moves background erasing into
				// the paint pass, so the double buffer covers it as well.
				this.SetStyle(
								ControlStyles.AllPaintingInWmPaint
								| ControlStyles.OptimizedDoubleBuffer,
								true);
			}
			// This is a static event, so it holds a reference to this grid until one of the
			// Dispose methods removes the handler.
			Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent +=
				new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}
		protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e) {
			// The grid has already applied the new value when this runs, so a rollback must set
			// e.OldValue back explicitly; other object types go straight to the base handler.
			if (this.SelectedObject is System.IO.FileInfo ||
				this.SelectedObject is System.Diagnostics.FileVersionInfo ||
				this.SelectedObject is System.IO.DirectoryInfo ||
				this.SelectedObject is System.Diagnostics.Process ||
				this.SelectedObject is System.Diagnostics.ProcessThread) {
				// Two confirmations are required for critical objects: the privilege prompt first,
				// then the warning dialog; cancelling the first restores the old value and
				// skips the base handler.
				if (Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(Globals.DRDataStructures.PrivilegedCommandType.FileSystemObjectAccessRequest,
																										new string[] { "CriticalObjectPropertiesChangeRequest" }) == DialogResult.Cancel) {
					e.ChangedItem.PropertyDescriptor.SetValue(this.SelectedObject, e.OldValue);
					return;
				}
				// Stays empty if no type matches or its getter throws; each type is tried in its
				// own try, so a failing property only loses the name in the dialog.
				string ObjectName = String.Empty;
				try {
					if (this.SelectedObject is System.IO.FileInfo) {
						System.IO.FileInfo FI = (this.SelectedObject as System.IO.FileInfo);
						ObjectName = FI.FullName;
					}
				} catch { }
				try {
					if (this.SelectedObject is System.Diagnostics.FileVersionInfo) {
						System.Diagnostics.FileVersionInfo FVI = (this.SelectedObject as System.Diagnostics.FileVersionInfo);
						ObjectName = FVI.FileName;
					}
				} catch { }
				try {
					if (this.SelectedObject is System.IO.DirectoryInfo) {
						System.IO.DirectoryInfo DI = (this.SelectedObject as System.IO.DirectoryInfo);
						ObjectName = DI.FullName;
					}
				} catch { }
				try {
					if (this.SelectedObject is System.Diagnostics.Process) {
						System.Diagnostics.Process P = (this.SelectedObject as System.Diagnostics.Process);
						// For example, a process named notepad with Id 1234 is shown as notepad
						// [1234].
						ObjectName = P.ProcessName + " [" + P.Id.ToString() + "]";
					}
				} catch { }
				try {
					if (this.SelectedObject is System.Diagnostics.ProcessThread) {
						System.Diagnostics.ProcessThread T = (this.SelectedObject as System.Diagnostics.ProcessThread);
						ObjectName = T.Id.ToString();
					}
				} catch { }
				// Button2 makes No the default, so pressing Enter rejects the change and restores
				// the old value.
				if (DRMessageBoxClass.Show("WARNING!!!\n\nYou are about to change the property of a critical object named:\n\n" +
											Globals.DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(ObjectName) +
											"\n\nThis can lead to unexpected result on your system. Are you sure?", 
											Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Warning,
											MessageBoxDefaultButton.Button2) == DialogResult.No) {
					e.ChangedItem.PropertyDescriptor.SetValue(this.SelectedObject, e.OldValue);
					return;
				}
				base.OnPropertyValueChanged(e);
				return;
			}
			base.OnPropertyValueChanged(e);
		}
		/// <summary>
		/// Forwards every internal broadcast to the shared handler with this grid as the target and
		/// returns that handler's result to the raiser.
		/// </summary>
		private object DeviceRemoverOperations_DeviceRemoverInternalEvent(
												object deviceRemoverEvent,
												object wParam,
												object lParam) {
			return Globals.DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(
																	this,
																	deviceRemoverEvent,
																	wParam,
																	lParam);
		}
		/// <summary>
		/// This is a new method that hides Component.Dispose rather than overriding it; the
		/// Dispose(bool) override also unsubscribes when disposed through the base path.
		/// </summary>
		public void Dispose() {
			// base.Dispose() calls Dispose(true), which removes the handler a second time;
			// removing a handler that is no longer attached does nothing, so the repeat is
			// harmless.
			Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -=
				new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
			base.Dispose();
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -=
					new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// An extra slot for any object the caller wants to attach to the grid; it is shown under
		/// Extra Properties and the grid's own code never reads it.
		/// </summary>
		[ReadOnly(false),
		Browsable(true),
		Bindable(false),
		DefaultValue(""),
		DesignOnly(false),
		Description("Property to hold extended Object Information."),
		Category("Extra Properties")]
		public object TagEx {
			set {
				tagEx = value;
			}
			get {
				return tagEx;
			}
		}
		private void InitializeComponent() {
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
    }
	#endregion
}
