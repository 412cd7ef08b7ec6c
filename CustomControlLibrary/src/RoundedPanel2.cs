/*
 * A Panel that paints a rounded face with a diagonal gradient. It adds a drop shadow, a
 * translucent header strip with title text, an optional border, an optional image and a white wash
 * when disabled. All drawing happens in OnPaintBackground, in a fixed order: shadow, face, header,
 * border, image, title, disabled wash. Later layers therefore cover earlier ones. Each property
 * setter stores its value and calls Invalidate. The static GetRoundPath and GetRoundTopPath build
 * the outlines, and their depth is used as the arc diameter.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace CustomControlLibrary
{
    public class RoundedPanel2 : Panel
    {
        #region Fields

        /// <summary>
        /// A value of 0 or less turns the border off, because the border is drawn only when the
        /// width is greater than 0.
        /// </summary>
        private int _borderWidth = 1; //Pen.Width
        /// <summary>
        /// A value of 0 disables the shadow. At paint time it is clamped to Width-2 and Height-2.
        /// </summary>
        private int _shadowOffSet = 6; //shadowOffset
        private int _roundCornerRadius = 6;
        /// <summary>
        /// Top-left point where Image is drawn at its own size. The default sits just below the
        /// default 28-pixel header.
        /// </summary>
        private Point _imageLocation = new Point(6, 38);
        private Color _borderColor = Color.Gray;
        private Color _gradientStartColor = Color.Red;
        private Color _gradientEndColor = Color.Orange;
        /// <summary>
        /// White at alpha 150, so the face gradient shows through the header strip.
        /// </summary>
        private Color _hdrColor = Color.FromArgb(150, 255, 255, 255);
        private int _headerHeight = 28;
        private string _headerText = "Rounded Panel";
        private Font _headerFont = new System.Drawing.Font("Tahoma", 12);
        private Image _image;
        /// <summary>
        /// Not initialized, so it starts as StringAlignment.Near and the title is left-aligned.
        /// </summary>
        private StringAlignment _headerAlignment;
        private IContainer components;
        


        #endregion

        #region Properties

        [DefaultValue(1), Browsable(true), Category("Appearance")]
        public int BorderWidth { get { return _borderWidth; } set { _borderWidth = value; Invalidate(); } }

        [DefaultValue(6), Browsable(true), Category("Appearance")]
        public int ShadowOffSet { get { return _shadowOffSet; } set { _shadowOffSet = Math.Abs(value); Invalidate(); } }


        [DefaultValue(6), Browsable(true), Category("Appearance")]
        public int RoundCornerRadius { get { return _roundCornerRadius; } set { _roundCornerRadius = Math.Abs(value); Invalidate(); } }

        [Browsable(true), Category("Appearance")]
        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        [DefaultValue("6,38"), Browsable(true), Category("Appearance")]
        public Point ImageLocation
        {
            get { return _imageLocation; }
            set { _imageLocation = value; Invalidate(); }
        }

        [DefaultValue(typeof(Color), "Gray"), Browsable(true), Category("Appearance")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        [DefaultValue(typeof(Color), "Red"), Browsable(true), Category("Appearance")]
        public Color GradientStartColor { get { return _gradientStartColor; } set { _gradientStartColor = value; Invalidate(); } }

        [DefaultValue(typeof(Color), "Orange"), Browsable(true), Category("Appearance")]
        public Color GradientEndColor { get { return _gradientEndColor; } set { _gradientEndColor = value; Invalidate(); } }

        [DefaultValue(typeof(Color), "150,255,255,255"), Browsable(true), Category("Appearance")]
        public Color HeaderColor { get { return _hdrColor; } set { _hdrColor = value; Invalidate(); } }

        [DefaultValue(28), Browsable(true), Category("Appearance")]
        public int HeaderHeight { get { return _headerHeight; } set { _headerHeight = Math.Abs(value); Invalidate(); } }

        /// <summary>
        /// An empty string suppresses the title text; the header strip is still drawn.
        /// </summary>
        [DefaultValue("Rounded Panel"), Browsable(true), Category("Appearance")]
        public string HeaderText { get { return _headerText; } set { _headerText = value; Invalidate(); } }

        [Browsable(true), Category("Appearance")]
        public Font HeaderFont { get { return _headerFont; } set { _headerFont = value; Invalidate(); } }

        [Browsable(true), Category("Appearance")]
        public StringAlignment HeaderAlignment
        {
            get { return _headerAlignment; }
            set { _headerAlignment = value; Invalidate(); }
        }


        #endregion

        public RoundedPanel2()
        {
            InitializeComponent();
            // The same style set as RoundedButton, with all painting in the paint messages and
            // repainting on resize.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

        }

        /// <summary>
        /// Gets the round path.
        /// </summary>
        /// <param name="r">The rectangle.</param>
        /// <param name="depth">The corner depth.</param>
        /// <returns>A round path</returns>
        public static GraphicsPath GetRoundPath(Rectangle r, int depth)
        {
            // depth is passed as both the width and height of each arc, so the visible corner
            // radius is depth/2. Arcs run clockwise from the top-left, and GraphicsPath joins
            // consecutive arcs with straight edges. For example, r=(0,0,100,50) with depth 6 puts
            // arcs at (0,0), (94,0), (94,44) and (0,44). The final line closes the left side. A
            // depth of 0 or less gives a plain rectangle.
            GraphicsPath graphPath = new GraphicsPath();

            int d = depth;

            if (d > 0)
            {
                graphPath.AddArc(r.X, r.Y, d, d, 180, 90);
                graphPath.AddArc(r.X + r.Width - d, r.Y, d, d, 270, 90);
                graphPath.AddArc(r.X + r.Width - d, r.Y + r.Height - d, d, d, 0, 90);
                graphPath.AddArc(r.X, r.Y + r.Height - d, d, d, 90, 90);
                graphPath.AddLine(r.X, r.Y + r.Height - d, r.X, r.Y + d / 2);
            }
            else
                graphPath.AddRectangle(r);

            return graphPath;
        }

        /// <summary>
        /// Gets the round top path.
        /// </summary>
        /// <param name="r">The original rectangle to encapsulate.</param>
        /// <param name="depth">The depth.</param>

        public static GraphicsPath GetRoundTopPath(Rectangle r, int depth)
        {
            // Only the two top corners are rounded. After the top arcs, a straight line runs right
            // to left along the bottom edge, then up the left side, so the bottom corners stay
            // square. A depth of 0 or less gives a plain rectangle.
            GraphicsPath graphPath = new GraphicsPath();

            int d = depth;

            if (d > 0)
            {
                graphPath.AddArc(r.X, r.Y, d, d, 180, 90);
                graphPath.AddArc(r.X + r.Width - d, r.Y, d, d, 270, 90);
                graphPath.AddLine(r.X + r.Width, r.Y + r.Height, r.X, r.Y + r.Height);
                graphPath.AddLine(r.X, r.Y + r.Height - d, r.X, r.Y + d / 2);
            }
            else
                graphPath.AddRectangle(r);

            return graphPath;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {

            // Base painting runs first so the area outside the rounded shape shows the normal back
            // colour.
            base.OnPaintBackground(e);

            // Both the shadow offset and the radius are clamped to size minus 2. For example,
            // Width 5 with offset 6 gives 3.
            int sOff = Math.Min(Math.Min(_shadowOffSet, this.Width - 2), this.Height - 2);
            int radius = Math.Min(Math.Min(_roundCornerRadius, this.Width - 2), this.Height - 2);


            if (this.Width > 1 && this.Height > 1)
            {
                //draw

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // The face and shadow rectangles are the same size, and the shadow is shifted by
                // sOff. For example, at 200x150 with sOff 6, the face is (0,0,193,143) and the
                // shadow is (6,6,193,143), so the shadow shows only along the right and bottom.
                Rectangle fr = new Rectangle(0, 0, this.Width - sOff - 1, this.Height - sOff - 1);
                Rectangle sr = new Rectangle(sOff, sOff, this.Width - sOff - 1, this.Height - sOff - 1);

                GraphicsPath spath = GetRoundPath(sr, radius);
                GraphicsPath fpath = GetRoundPath(fr, radius);

                if (sOff > 0)
                    //draw shadow
                    using (PathGradientBrush pgb = new PathGradientBrush(spath))
                    {
                        // In a path gradient, blend position 0 is the outline and 1 is the centre.
                        // The shadow is therefore transparent at its edge, reaches DimGray at
                        // alpha 180 ten percent of the way in, and stays solid inward.
                        pgb.WrapMode = WrapMode.Clamp;
                        ColorBlend cb = new ColorBlend(3);

                        cb.Colors = new Color[]{
					    Color.Transparent,
				    	Color.FromArgb(180, Color.DimGray),
				    	Color.FromArgb(180, Color.DimGray)
				        };

                        cb.Positions = new float[] { 0, 0.1F, 1 };

                        pgb.InterpolationColors = cb;

                        e.Graphics.FillPath(pgb, spath);
                    }

                //fill face

                using (LinearGradientBrush lgb = new LinearGradientBrush(fr, _gradientStartColor, _gradientEndColor, LinearGradientMode.BackwardDiagonal))
                {
                    e.Graphics.FillPath(lgb, fpath);

                    //draw header
                    if (_headerHeight > 0)
                    {
                        // Same width as the face, with the top corners rounded by the same radius,
                        // so the header fits the face outline.
                        Rectangle hr = new Rectangle(0, 0, this.Width - sOff - 1, _headerHeight);

                        GraphicsPath hpath = GetRoundTopPath(hr, radius);

                        e.Graphics.FillPath(new SolidBrush(_hdrColor), hpath);

                    }

                    if (_borderWidth > 0)
                    {
                        // The border colour is drawn at alpha 180 along the face outline, after
                        // the header so it stays visible over it.
                        e.Graphics.DrawPath(new Pen(Color.FromArgb(180, _borderColor), _borderWidth), fpath);
                    }

                    if (null != _image)
                    {
                        e.Graphics.DrawImageUnscaled(_image, _imageLocation);
                    }

                    //draw title
                    if (_headerText != "")
                    {
                        StringFormat sf = new StringFormat();

                        sf.Alignment = _headerAlignment;
                        sf.LineAlignment = StringAlignment.Center;

                        using (SolidBrush sb = new SolidBrush(this.ForeColor))
                        {
                            // The title box starts 4 pixels in and is HeaderHeight+3 tall, with
                            // the text centred vertically. Its width subtracts the unclamped
                            // ShadowOffSet.
                            e.Graphics.DrawString(_headerText, _headerFont, sb, new RectangleF(4, 0, this.Width - 8 - _shadowOffSet, _headerHeight + 3), sf);
                        }
                    }

                    // Drawn last so the translucent white wash dims every layer of the face when
                    // the panel is disabled.
                    if (!Enabled)
                        e.Graphics.FillPath(new SolidBrush(Color.FromArgb(99, Color.White)), fpath);

                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
