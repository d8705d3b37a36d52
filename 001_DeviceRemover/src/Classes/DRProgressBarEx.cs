/*
 * A user control that paints its own progress bar on a docked panel. Each property setter stores
 * its value and invalidates the panel; the panel's Paint handler then sizes the filled part as
 * Value times panel width divided by Maximum and fills it in one of three draw modes, drawing the
 * message over it. The solid bar and message brushes live in fields and are replaced by their
 * color setters, while the gradient brush is rebuilt in each paint and disposed at its end. The
 * constructor runs InitializeComponent before any setter, since every setter touches the panel,
 * and Dispose releases the brushes once, guarded by two flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Listing IDisposable again remaps the interface to the public new Dispose below, so a using
    /// block or a call through an IDisposable reference runs it instead of Component.Dispose.
    /// </summary>
    internal sealed class DRProgressBarEx : DRUserControlClass, IDisposable
    {
        /// <summary>
        /// Linear fills the bar with the solid bar color; Gradient stretches the gradient across
        /// the filled part only; Percent spans the gradient across the whole panel and clips it to
        /// the filled part, so each point keeps its color as progress grows.
        /// </summary>
        public enum ProgressBarDrawMode
        {
            LinearDrawMode = 0,
            GradientDrawMode = 1,
            PercentDrawMode = 2
        }

        /// <summary>
        /// True while Dispose is running, so a nested call returns at once; disposed stays true
        /// afterwards, so the brushes are released at most once through Dispose.
        /// </summary>
        private bool disposing;
        private bool disposed;

        /// <summary>
        /// Maximum starts at 0 and the paint divides the panel width by it, so it must be set above
        /// 0 before progress can be drawn to scale.
        /// </summary>
        private double maxValue = 0;
        private double minValue = 0;
        private double curValue;
        private string stringMessageToShow;

        private SolidBrush progressBarBrush;
        private SolidBrush progressMessageBrush;
        private Color colorProgressBar;
        private Color colorProgressBarMessageColor;

        private Color colorGradientBegin;
        private Color colorGradientEnd;
        /// <summary>
        /// Rebuilt by each paint in the two gradient modes and disposed in the paint's finally
        /// block.
        /// </summary>
        private LinearGradientBrush lgbLinearProgressBrush;

        /// <summary>
        /// Defaults to LinearDrawMode, the enum's 0 value.
        /// </summary>
        private ProgressBarDrawMode drawMode;

        private System.ComponentModel.IContainer components;

        private DRPanelClass drPanelClassProgressBar;
        private DRToolTipClass drToolTipClassProgressMessageToolTip;

        ~DRProgressBarEx()
        {
            if (!disposed)
            {
                return;
            }
            this.Dispose();
        }

        public new void Dispose()
        {
            if (!disposing && !disposed)
            {
                disposing = true;

                if (progressBarBrush != null)
                {
                    progressBarBrush.Dispose();
                }

                if (progressMessageBrush != null)
                {
                    progressMessageBrush.Dispose();
                }

                if (lgbLinearProgressBrush != null)
                {
                    lgbLinearProgressBrush.Dispose();
                }

                // base.Disposing is already true when the base disposal is under way, so
                // base.Dispose is not entered twice; it runs Dispose(bool) below, which disposes
                // components.
                if (!base.Disposing)
                {
                    base.Dispose();
                }

                disposed = true;
                disposing = false;
            }
        }

        /// <summary>
        /// The colors are set after InitializeComponent because their setters invalidate the panel
        /// that it creates, and because they build the solid brushes the paint uses.
        /// </summary>
        public DRProgressBarEx()
        {
            InitializeComponent();

            this.ProgressBarMessageColor = Color.White;
            this.ProgresBarColor = Color.DarkGreen;
        }

        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("Progress Bar")]
        [Description("The Progress Bar Draw Mode for the Progress Bar Indicator")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public ProgressBarDrawMode ProgressDrawMode
        {
            get
            {
                return drawMode;
            }
            set
            {
                drawMode = value;

                drPanelClassProgressBar.Invalidate();
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("Progress Bar")]
        [Description("The Begining Color of the Color Gradient")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public Color GradientColorBegin
        {
            get
            {
                return colorGradientBegin;
            }
            set
            {
                colorGradientBegin = value;

                drPanelClassProgressBar.Invalidate();
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("Progress Bar")]
        [Description("The Ending Color of the Color Gradient")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public Color GradientColorEnd
        {
            get
            {
                return colorGradientEnd;
            }
            set
            {
                colorGradientEnd = value;

                drPanelClassProgressBar.Invalidate();
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("Progress Bar")]
        [Description("The Message String that will be shown inside the Progress Bar")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public string ProgressBarMessage
        {
            get
            {
                return stringMessageToShow;
            }
            set
            {
                stringMessageToShow = value;

                drPanelClassProgressBar.Invalidate();
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "DarkGreen")]
        [Category("Progress Bar")]
        [Description("The Progress Bar Color that will be used to draw the Progress Bar")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public Color ProgresBarColor
        {
            get
            {
                return colorProgressBar;
            }
            // The old brush is disposed before being replaced, so its GDI+ handle is freed now
            // rather than at finalization.
            set
            {
                colorProgressBar = value;

                if (progressBarBrush != null)
                {
                    progressBarBrush.Dispose();
                }
                progressBarBrush = new SolidBrush(colorProgressBar);

                drPanelClassProgressBar.Invalidate();
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Category("Progress Bar")]
        [Description("The Progress Bar Message Color that will be used to draw the Progress Bar Message")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public Color ProgressBarMessageColor
        {
            get
            {
                return colorProgressBarMessageColor;
            }
            set
            {
                colorProgressBarMessageColor = value;

                if (progressMessageBrush != null)
                {
                    progressMessageBrush.Dispose();
                }
                progressMessageBrush = new SolidBrush(colorProgressBarMessageColor);

                drPanelClassProgressBar.Invalidate();
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue(25)]
        [Category("Progress Bar")]
        [Description("The Progress Value that will be used to size the Progress Bar")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public double Value
        {
            get
            {
                return curValue;
            }
            // No clamping: a Value above Maximum yields a fill wider than the panel, and painting
            // is limited to the panel's bounds.
            set
            {
                curValue = value;

                drPanelClassProgressBar.Invalidate();
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [Category("Progress Bar")]
        [Description("The Progress Maximum Value that will be used to limit the Progress Bar Size")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public double Maximum
        {
            get
            {
                return maxValue;
            }
            set
            {
                maxValue = value;

                drPanelClassProgressBar.Invalidate();
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue(0)]
        [Category("Progress Bar")]
        [Description("The Progress Maximum Value that will be used to limit the Progress Bar Size")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public double Minimum
        {
            get
            {
                return minValue;
            }
            set
            {
                minValue = value;

                drPanelClassProgressBar.Invalidate();
            }
        }

        /// <summary>
        /// Example: a panel 183 pixels wide with Maximum 100 and Value 25 gives 1.83 pixels per
        /// unit and a filled width of 45.75; the outer and inner catches keep any drawing error
        /// from leaving this handler.
        /// </summary>
        private void drPanelClassProgressBar_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = null;
            Region progressBarAreaRegion = null;

            try
            {
                g = e.Graphics;

                // Integer division centers the text: a 21-pixel panel and a 13-pixel text height
                // give 10 - 6 = 4 as the top of the message.
                int stringVerticalCenter = ((drPanelClassProgressBar.Height / 2) - (TextRenderer.MeasureText(stringMessageToShow, this.Font).Height / 2));

                double progressBarMaxDivisor = (drPanelClassProgressBar.Width / maxValue);

                double paintedBarBoundsX = progressBarMaxDivisor * curValue;

                try
                {
                    // InitializeComponent places the panel at (0,0) and docks it to fill, so the
                    // rectangle starts at that point in the panel's own paint coordinates.
                    RectangleF progressBarArea = new RectangleF(drPanelClassProgressBar.Location.X, drPanelClassProgressBar.Location.Y, (float)paintedBarBoundsX, drPanelClassProgressBar.Height);

                    switch (drawMode)
                    {
                        case ProgressBarDrawMode.GradientDrawMode:

                            if (lgbLinearProgressBrush != null)
                            {
                                lgbLinearProgressBrush.Dispose();
                            }
                            // The gradient brush is sized to the filled rectangle, so the full
                            // begin-to-end color range always spans the filled part whatever the
                            // value.
                            lgbLinearProgressBrush = new LinearGradientBrush(progressBarArea, colorGradientBegin, colorGradientEnd, 0.0F, true);
                            g.FillRectangle(lgbLinearProgressBrush, progressBarArea);
                            break;

                        case ProgressBarDrawMode.LinearDrawMode:
                            g.FillRectangle(progressBarBrush, progressBarArea);
                            break;

                        case ProgressBarDrawMode.PercentDrawMode:
                            // Percent mode clips to the filled width, truncated to whole pixels so
                            // 45.75 becomes 45, and fills the whole panel with a panel-wide
                            // gradient, so only the filled part shows.
                            progressBarAreaRegion = new Region(new Rectangle(0, 0, (int)paintedBarBoundsX, drPanelClassProgressBar.Height));

                            g.Clip = progressBarAreaRegion;
                            if (lgbLinearProgressBrush != null)
                            {
                                lgbLinearProgressBrush.Dispose();
                            }
                            lgbLinearProgressBrush = new LinearGradientBrush(new RectangleF(0, 0, drPanelClassProgressBar.Width, drPanelClassProgressBar.Height), colorGradientBegin, colorGradientEnd, 0.0F, true);
                            g.FillRectangle(lgbLinearProgressBrush, 0, 0, drPanelClassProgressBar.Width, drPanelClassProgressBar.Height);

                            progressBarAreaRegion.Dispose();

                            break;
                    }

                    // The message is drawn at the left edge, vertically centered, after the bar so
                    // it stays on top; a null or empty message draws nothing.
                    if (!String.IsNullOrEmpty(stringMessageToShow)) g.DrawString(stringMessageToShow, this.Font, progressMessageBrush, new PointF(0, stringVerticalCenter));
                }
                catch { };
            }
            catch
            {
                
            }
            finally
            {
                // Disposing here means the brush field never holds a usable brush between paints;
                // ResetClip below removes the clip set in percent mode.
                if (lgbLinearProgressBrush != null)
                {
                    lgbLinearProgressBrush.Dispose();
                }

                if (progressBarAreaRegion != null)
                {
                    progressBarAreaRegion.Dispose();
                }

                if (g != null)
                {
                    g.ResetClip();
                }
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.drPanelClassProgressBar = new DeviceRemover.Classes.DRPanelClass();
            this.drToolTipClassProgressMessageToolTip = new DeviceRemover.Classes.DRToolTipClass();
            this.SuspendLayout();
            // 
            // drPanelClassProgressBar
            // 
            this.drPanelClassProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPanelClassProgressBar.Location = new System.Drawing.Point(0, 0);
            this.drPanelClassProgressBar.Name = "drPanelClassProgressBar";
            this.drPanelClassProgressBar.Size = new System.Drawing.Size(183, 21);
            this.drPanelClassProgressBar.TabIndex = 0;
            this.drPanelClassProgressBar.Paint += new System.Windows.Forms.PaintEventHandler(this.drPanelClassProgressBar_Paint);
            // 
            // DRProgressBarEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drPanelClassProgressBar);
            this.Name = "DRProgressBarEx";
            this.Size = new System.Drawing.Size(183, 21);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
