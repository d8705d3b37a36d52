/*
 * A Windows Forms button that, when flagged as privileged, asks for confirmation through the
 * security prompt before letting its Click event run, and otherwise behaves as a normal button. It
 * mirrors its caption into a tooltip and stores an extra object in TagEx. For its whole lifetime
 * it subscribes to the shared static internal event, passing each notification to the shared
 * handler with itself as the target. Both Dispose paths remove that subscription and dispose the
 * tooltip.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DeviceRemover.Globals;
using Microsoft.VisualBasic;

namespace DeviceRemover.Classes
{
	internal sealed class DRButtonClass : Button
	{
		private object tagEx;

		private bool buttonExecutesPrivilegedOperation = false;

		private DRDataStructures.PrivilegedCommandType buttonPrivilegedCommandType;

		private string[] buttonPrivilegedCommandTypeStrings = null;

		private DRToolTipClass drToolTipButton;

		public DRButtonClass() : base()
		{
			// Double buffering is chosen once at construction from the global configuration, so
			// changing the setting later does not affect buttons that already exist.
			if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls) {
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}
			InitializeInternalData();
			// The static event keeps a reference to this button until the handler is removed in
			// Dispose, so an undisposed button stays reachable and keeps receiving events.
			DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

		private void InitializeInternalData()
		{
			this.drToolTipButton = new DRToolTipClass();
		}

		public override string Text {
			get {
				return base.Text;
			}
			set {
				base.Text = value;
				// The tooltip shows the caption without mnemonic markers, so "&Remove" appears as
				// "Remove".
				drToolTipButton.SetToolTip(this, value.Replace("&", string.Empty));
			}
		}

		private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		/// <summary>
		/// This hides Control.Dispose rather than overriding it; the Dispose(bool) override below
		/// releases the static handler and tooltip too, so disposal through any type releases them.
		/// </summary>
		public new void Dispose()
		{
			DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
			if (drToolTipButton != null) {
				drToolTipButton.Dispose();
			}
			base.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				// When Dispose() has already removed the handler, removing it again here does
				// nothing, because removing a delegate that is not subscribed has no effect.
				DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
				if (drToolTipButton != null) {
					drToolTipButton.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected override void OnClick(EventArgs e)
		{
			if (buttonExecutesPrivilegedOperation == true) {
				string[] _buttonPrivilegedCommandTypeStrings;
				// With no custom lines set, a single line is built from the caption: "&Remove
				// Device..." becomes "Requested Operation: Remove Device".
				if (this.buttonPrivilegedCommandTypeStrings == null) {
					try {
						_buttonPrivilegedCommandTypeStrings = new string[] { "Requested Operation: " + this.Text.Replace("...", string.Empty).Replace("&", string.Empty).Trim() };
					} catch {
						_buttonPrivilegedCommandTypeStrings = null;
					}
				} else {
					_buttonPrivilegedCommandTypeStrings = buttonPrivilegedCommandTypeStrings;
				}

				// Returning on Cancel skips base.OnClick, so the Click event and every handler
				// attached to it never run for this press.
				if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(buttonPrivilegedCommandType, _buttonPrivilegedCommandTypeStrings) == DialogResult.Cancel) {
					return;
				}
			}
			base.OnClick(e);
		}

		[DefaultValue("")]
		[ReadOnly(false)]
		[Description("Property for holding the buttons executing Privileged Operations.")]
		[Browsable(true)]
		[Category("Extra Properties")]
		[Bindable(false)]
		[DesignOnly(false)]

		public DRDataStructures.PrivilegedCommandType ButtonPrivilegedCommandType {
			get { return buttonPrivilegedCommandType; }
			set { buttonPrivilegedCommandType = value; }
		}

		[Description("Additional properties for holding the buttons executing Privileged Operations.")]
		[ReadOnly(false)]
		[DesignOnly(false)]
		[Browsable(true)]
		[Category("Extra Properties")]
		[Bindable(false)]
		[DefaultValue("")]
		public string[] ButtonrivilegedCommandTypeStrings {
			get { return buttonPrivilegedCommandTypeStrings; }
			set { buttonPrivilegedCommandTypeStrings = value; }
		}

		[Bindable(false)]
		[ReadOnly(false)]
		[Description("Property for marking the button executing a Privileged Operation.")]
		[Browsable(true)]
		[Category("Extra Properties")]
		[DefaultValue("")]
		[DesignOnly(false)]
		public bool ButtonExecutesPrivilegedOperation {
			get { return buttonExecutesPrivilegedOperation; }
			set { buttonExecutesPrivilegedOperation = value; }
		}

		[Category("Extra Properties")]
		[DefaultValue("")]
		[DesignOnly(false)]
		[Bindable(false)]
		[Description("Property to hold extended Object Information.")]
		[Browsable(true)]
		[ReadOnly(false)]
		public object TagEx {
			get { return tagEx; }
			set { tagEx = value; }
		}

	}
}
