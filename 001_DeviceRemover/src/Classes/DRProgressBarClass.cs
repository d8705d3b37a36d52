/*
 * Replaces the stock progress bar drawing with a flat fill and a percentage caption, and hooks
 * each instance into the program-wide internal event. The constructor turns on double buffering
 * when configuration asks for it and subscribes to the static event. OnHandleCreated decides
 * whether OnPaint is used at all, and both Dispose paths remove the subscription. Incoming events
 * are passed, together with this bar, to the shared handler, and its result is returned unchanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DeviceRemover.Classes
{
    internal sealed class DRProgressBarClass : ProgressBar
    {
        #region Constructor
        public DRProgressBarClass():base()
        {
            // ResizeRedraw matters here because the fill width is scaled to Width, so a resize
            // must repaint the whole bar rather than only the newly exposed part.
            if (Globals.DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
                this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            // The static subscription keeps this bar reachable until Dispose below
            // unsubscribes it.
            Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }
        #endregion


        #region Extra Properties
        /// <summary>
        /// Spare slot for extra data beside Tag; nothing in this class reads it.
        /// </summary>
        private object tagEx;

        [Category("Extra Properties"), Browsable(true), ReadOnly(false), Bindable(false), DesignOnly(false), DefaultValue(""),
         Description("Property to hold extended Object Information.")]
        public object TagEx
        {
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }
        #endregion


        #region Methods
        protected override void Dispose(bool disposing)
        {
            // The finally makes the base disposal run even if removing the handler throws.
            try
            {
                if (disposing)
                    Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// OnPaint below only runs while UserPaint is set, and that style is chosen each time a
        /// handle is created, before the base handler runs.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // A marquee bar keeps the native animation; a value bar paints its own fill and text.
            this.SetStyle(ControlStyles.UserPaint, this.Style != ProgressBarStyle.Marquee);
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Hands the event, with this bar as the target, to the shared handler and returns whatever
        /// that handler returns.
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            return Globals.DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Hides rather than overrides Dispose; base.Dispose() reaches Dispose(bool) above, which
        /// removes the same handler again, and removing a delegate that is no longer subscribed has
        /// no effect.
        /// </summary>
        public new void Dispose()
        {
            Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = null;
            SolidBrush sb = null;
            try
            {
                g = e.Graphics;
                sb = new SolidBrush(SystemColors.Control);
                // The fill width scales Value against Maximum only; for Width 200, Maximum 100 and
                // Value 25 it is 200 / 100 * 25 = 50 pixels. With Maximum 0 the product is NaN,
                // Convert.ToInt32 throws, and the catch below logs it before anything is drawn.
                int width = Convert.ToInt32(((Double)this.Width / (Double)Maximum) * Value);
                // The whole clip area is first cleared to the control colour, then the fill is
                // drawn over it in ForeColor.
                g.FillRectangle(sb, e.ClipRectangle);
                sb.Color = this.ForeColor;
                g.FillRectangle(sb, e.ClipRectangle.X, e.ClipRectangle.Y, width, e.ClipRectangle.Height);
                // Convert.ToInt32 rounds to the nearest whole number, so Maximum 3 and Value 2
                // give 66.67 and a caption of 67 %.
                int perc = Convert.ToInt32((100.0f / (float)Maximum) * (float)Value);
                g.DrawString(perc.ToString() + " % ...", Globals.DRStaticData.GraphicsObjects.FontGenericBoldFont, Brushes.White, 5, 1);
            }
            catch (Exception ex)
            {
                Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
            }
            finally
            {
                // Only the brush created here is disposed; the Graphics belongs to the
                // PaintEventArgs and Brushes.White is a shared system brush.
                if (sb != null)
                    sb.Dispose();
            }
        }
        #endregion
    }
}
