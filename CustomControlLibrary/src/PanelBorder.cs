/*
 * A Panel that paints its own background and border: OnPaintBackground fills the client area with
 * a top-to-bottom gradient or a flat fill plus highlight band, chosen by SmoothFade and BGHeight,
 * then draws a line on each side named in Borders. Every appearance setter stores its field and
 * calls Invalidate, so a change shows on the next paint; the designer DefaultValue attributes only
 * describe defaults and must stay in step with the field initialisers.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControlLibrary
{
    public class PanelBorder : Panel
    {
        private Color _borderColor = Color.Gold;
        private int _transitionHeight = 0;
        private int _borderWidth = 1;
        /// <summary>
        /// The four-side set doubles as the choice of edges to draw; AnchorStyles.None draws no
        /// border.
        /// </summary>
        private AnchorStyles _borders = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        private Color _topColor = Color.Gray;
        private Color _bottomColor = Color.FromArgb(55, 55, 55);

        private bool _smooth = true;

        public PanelBorder()
        {
            // Double buffering with all painting in WM_PAINT avoids flicker from the separate
            // background pass, and ResizeRedraw repaints the whole panel on resize because the
            // gradient's extent depends on the current size.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaintBackground(PaintEventArgs pea)
        {
            var graphics = pea.Graphics;
            // One pixel narrower and shorter than the client area so lines on the right and bottom
            // edges fall on the last visible pixel column and row rather than just outside.
            var borderRectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);

            Brush backgroundBrush;

            // Smooth with no transition height spreads the gradient over the full height, the 90
            // degree angle running from top colour down to bottom colour.
            if (_smooth && _transitionHeight <= 0)
            {
                backgroundBrush = new LinearGradientBrush(this.ClientRectangle, _topColor, _bottomColor, 90.0F);
                graphics.FillRectangle(backgroundBrush, this.ClientRectangle);
            }
            else if (_smooth && _transitionHeight > 0)
            {
                // With a transition height set, the panel is filled with the bottom colour first
                // and only the top _transitionHeight pixels get the gradient, so the gradient's lower edge blends
                // into the flat fill.
                backgroundBrush = new SolidBrush(_bottomColor);
                graphics.FillRectangle(backgroundBrush, this.ClientRectangle);
                // The band keeps the full width; with BGHeight 30 on a 100 pixel panel, rows 0 to
                // 29 fade and rows 30 to 99 stay flat bottom colour.
                var gradRectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, _transitionHeight);
                backgroundBrush = new LinearGradientBrush(gradRectangle, _topColor, _bottomColor, 90.0F);
                graphics.FillRectangle(backgroundBrush, gradRectangle);
            }
            else
            {
                backgroundBrush = new SolidBrush(_bottomColor);
                graphics.FillRectangle(backgroundBrush, this.ClientRectangle);
                // Without a smooth fade the top colour fades to a translucent copy of itself over
                // the upper half (less one pixel) when _transitionHeight is not positive. For example, a 100
                // pixel tall panel gets a 49 pixel highlight.
                var gradRectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, _transitionHeight <= 0 ? this.ClientRectangle.Height / 2 - 1 : _transitionHeight);
                // A panel three pixels tall or less gives a height of 0 or below here, and a
                // gradient brush needs a non-empty rectangle, so the highlight is skipped.
                if (gradRectangle.Height > 0)
                {
                    // The flat solid brush is released before the variable is reused, so the final
                    // Dispose below frees the gradient brush.
                    backgroundBrush.Dispose();
                    // Alpha 100 of 255 makes the band fade from solid top colour to a see-through
                    // tint laid over the bottom fill.
                    backgroundBrush = new LinearGradientBrush(gradRectangle, _topColor, Color.FromArgb(100, _topColor), 90.0F);
                    graphics.FillRectangle(backgroundBrush, gradRectangle);
                }
            }

            var borderPen = new Pen(_borderColor, _borderWidth);

            // Sides are tested one by one, so any combination in Borders draws just those edges.
            if ((_borders & AnchorStyles.Top) == AnchorStyles.Top)
            {
                graphics.DrawLine(borderPen, borderRectangle.Left, borderRectangle.Top, borderRectangle.Right, borderRectangle.Top);
            }

            if ((_borders & AnchorStyles.Left) == AnchorStyles.Left)
            {
                graphics.DrawLine(borderPen, borderRectangle.Left, borderRectangle.Top, borderRectangle.Left, borderRectangle.Bottom);
            }

            if ((_borders & AnchorStyles.Bottom) == AnchorStyles.Bottom)
            {
                graphics.DrawLine(borderPen, borderRectangle.Left, borderRectangle.Bottom, borderRectangle.Right, borderRectangle.Bottom);
            }

            if ((_borders & AnchorStyles.Right) == AnchorStyles.Right)
            {
                graphics.DrawLine(borderPen, borderRectangle.Right, borderRectangle.Top, borderRectangle.Right, borderRectangle.Bottom);
            }

            // Dispose objects.
            backgroundBrush.Dispose();
            borderPen.Dispose();
        }

        [DisplayName("BorderColour")]
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Gold")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }

            set
            {
                _borderColor = value;

                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [DefaultValue(1)]
        [DisplayName("BorderWidth")]
        [Browsable(true)]
        public int BorderWidth
        {
            get
            {
                return _borderWidth;
            }

            set
            {
                _borderWidth = value;

                this.Invalidate();
            }
        }

        [Browsable(true)]
        [DisplayName("Borders")]
        [Category("Appearance")]
        public AnchorStyles Borders
        {
            get
            {
                return _borders;
            }

            set
            {
                _borders = value;

                this.Invalidate();
            }
        }

        [DefaultValue(typeof(Color), "Gray")]
        [Browsable(true)]
        [DisplayName("BackgroundTopColour")]
        [Description("Background Top Colour")]
        [Category("Appearance")]
        public Color TopColor
        {
            get
            {
                return _topColor;
            }

            set
            {
                _topColor = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// The default string matches the field initialiser's RGB triple, so the designer treats
        /// the initial colour as unchanged.
        /// </summary>
        [Description("Background Bottom Colour")]
        [Category("Appearance")]
        [DisplayName("BackgroundBottomColour")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "55,55,55")]
        public Color BottomColor
        {
            get
            {
                return _bottomColor;
            }

            set
            {
                _bottomColor = value;

                this.Invalidate();
            }
        }

        [DisplayName("BackgroundSmoothTransition")]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Background Smooth Transition between top and bottom colours? If false will show upper highlight.")]
        [DefaultValue(true)]
        public bool SmoothFade
        {
            get
            {
                return _smooth;
            }

            set
            {
                _smooth = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Zero or negative keeps each mode's default: a full-height gradient when smooth, a
        /// half-height highlight when not; a positive value sets the band height in pixels.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(0)]
        [DisplayName("BackgroundTransitionHeight")]
        [Description("Background Transition height (0 default).")]
        [Browsable(true)]
        public int BGHeight
        {
            get
            {
                return _transitionHeight;
            }

            set
            {
                _transitionHeight = value;

                this.Invalidate();
            }
        }
    }
}
