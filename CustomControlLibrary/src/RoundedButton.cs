/*
 * A Button that paints itself as a rounded, gradient-filled face. It adds a translucent edge, an
 * inner highlight border, a focus rectangle and shadowed text. Mouse handlers set two flags:
 * BeingPressed on mouse down and up, and mouseOver on enter and leave. Each change calls Refresh,
 * and OnPaint reads both flags to swap the gradient and pick the inner border colour. The
 * appearance properties store their value and call Invalidate, so changes show on the next paint.
 * Rounded shapes are drawn through Imaging3 helpers using the background rectangle and
 * RoundCornerRadius.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CustomControlLibrary
{
    public class RoundedButton: Button
    {
        /// <summary>
        /// True between OnMouseEnter and OnMouseLeave; when not pressed, it selects the
        /// FocusBorderColor inner border.
        /// </summary>
        private bool mouseOver;
        /// <summary>
        /// Never assigned in the shown code; DefaultSize falls back to Font while it is null.
        /// </summary>
        private Font useFont;
        /// <summary>
        /// True between mouse down and mouse up; it reverses the gradient and brightens the inner
        /// border.
        /// </summary>
        private bool BeingPressed;
        private IContainer components;

        /// <summary>
        /// These defaults match the DefaultValue attributes on the properties, so the designer does
        /// not serialize unchanged values.
        /// </summary>
        private int _roundCornerRadius = 6;
        private Color _focusBorderColor = Color.Gold;
        private Color _topColor = Color.Gray;
        private Color _bottomColor = Color.FromArgb(55, 55, 55);

        private bool _smooth = true;
        public RoundedButton()
        {
            // UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint. ResizeRedraw
            // repaints the button whenever its size changes.
            InitializeComponent();

            //the DoubleBuffer ControlStyle is the main property that fixes flickering issues
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            Cursor = Cursors.Hand;
            ForeColor = Color.White;

            MouseDown += new MouseEventHandler(RoundedButton_MouseDown);
            MouseUp += new MouseEventHandler(RoundedButton_MouseUp);
        }

        /// <summary>
        /// Left empty so the erase step paints nothing. OnPaint calls base.OnPaintBackground
        /// itself, so the background is drawn once, inside the buffered paint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //don't let the windows forms paint the background
        }

       

        protected override void OnPaint(PaintEventArgs pea)
        {
            //raise the event manually
            Rectangle informationArea = new Rectangle(Location, Size);
            // Draws the normal background first so the rounded corners show the back colour rather
            // than stale pixels.
            base.OnPaintBackground(pea);

            int newHeight = Height - 2;
            Graphics work = pea.Graphics;

            Rectangle textRectangle = new Rectangle(newHeight / 2, 1, ClientRectangle.Width - newHeight, newHeight);

            Brush brush;
            {
                Rectangle cr = ClientRectangle;
                // Width and height shrink by 1 so the edge pen stays inside the client area. For
                // example, 75x23 gives 74x22.
                Rectangle background = new Rectangle(cr.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                // Inset one pixel on every side of the background. From a 74x22 background this
                // gives (1,1,72,20) for the inner highlight border.
                Rectangle border = new Rectangle(background.X + 1, background.Y + 1, background.Width - 2, background.Height - 2);


                if (_smooth)
                {

                    // An angle of 88 degrees gives a near-vertical fade. Swapping the colours
                    // while pressed makes the button look pushed in.
                    if (BeingPressed)
                        brush = new LinearGradientBrush(ClientRectangle, _bottomColor, _topColor, 88);
                    else
                        brush = new LinearGradientBrush(ClientRectangle, _topColor, _bottomColor, 88);

                    Imaging3.FillRoundedRectangle(work, brush, background, _roundCornerRadius);
                }
                else
                {
                    // Non-smooth mode: a solid bottom colour over the whole face. When not
                    // pressed, a highlight covers the upper half.
                    brush = new SolidBrush(_bottomColor);
                    Imaging3.FillRoundedRectangle(work, brush, background, _roundCornerRadius);

                    //paint only the top
                    if (!BeingPressed)
                    {
                        Rectangle cr2 = ClientRectangle;
                        // Upper half minus one pixel. For example, a height of 23 gives a 10-pixel
                        // highlight fading from TopColor to the same colour at alpha 100.
                        Rectangle top = new Rectangle(cr2.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height / 2 - 1);

                        brush = new LinearGradientBrush(top, _topColor, Color.FromArgb(100, _topColor), 90);
                        Imaging3.FillRoundedRectangle(work, brush, top, _roundCornerRadius);
                    }
                }


                //egde around the button
                Imaging3.DrawRoundedRectangle(work, new Pen(Color.FromArgb(100, Color.Black)), background, _roundCornerRadius);

                // Pressed wins over hover: pressed gives near-opaque white, hover gives
                // FocusBorderColor at alpha 175, and otherwise white at alpha 150.
                Pen pen;

                //inner surface (normal color, pressed color, mouse over color)
                if (BeingPressed)
                {
                    pen = new Pen(Color.FromArgb(225, Color.White));
                }
                else
                    if (mouseOver)
                        pen = new Pen(Color.FromArgb(175, _focusBorderColor));
                    else
                        pen = new Pen(Color.FromArgb(150, Color.White));


                // Radius is reduced by one so the inner border follows the curve of the outer
                // edge.
                Imaging3.DrawRoundedRectangle(work, pen, border, _roundCornerRadius - 1);

                //draw dotted-border
                if (this.Focused)
                {
                    // Dotted focus rectangle inset 4 pixels from the paint clip rectangle, drawn
                    // with ForeColor on BottomColor.
                    ControlPaint.DrawFocusRectangle(pea.Graphics, new Rectangle(pea.ClipRectangle.X + 4, pea.ClipRectangle.Y + 4, pea.ClipRectangle.Width - 8, pea.ClipRectangle.Height - 8), ForeColor, BottomColor);
                }

                //clean up
                brush.Dispose();
                pen.Dispose();


                // A non-empty Text is drawn with a shadow. Only when Text is empty is Image drawn,
                // at offset (4,4).
                if (Text != "")
                {
                    Color txtColor = ForeColor;
                    Color shadowColor = Color.FromArgb(100, Color.Black);

                    if (!Enabled)
                    {
                        txtColor = Color.FromArgb(150, Color.DimGray);
                    }

                    // Text is laid out inside the client area less Padding.
                    Rectangle cr2 = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Left - Padding.Right, Height - Padding.Top - Padding.Bottom);
                    StringFormat string_format = new StringFormat();

                    // TextAlign is a ContentAlignment name such as TopRight. The suffix picks the
                    // horizontal alignment and the prefix picks the vertical one, so TopRight
                    // gives Far horizontally and Near vertically.
                    if (TextAlign.ToString().EndsWith("Center"))
                        string_format.Alignment = StringAlignment.Center;
                    else
                        if (TextAlign.ToString().EndsWith("Right"))
                            string_format.Alignment = StringAlignment.Far;
                        else
                            if (TextAlign.ToString().EndsWith("Left"))
                                string_format.Alignment = StringAlignment.Near;


                    if (TextAlign.ToString().StartsWith("Middle"))
                        string_format.LineAlignment = StringAlignment.Center;
                    else
                        if (TextAlign.ToString().StartsWith("Bottom"))
                            string_format.LineAlignment = StringAlignment.Far;
                        else
                            if (TextAlign.ToString().StartsWith("Top"))
                                string_format.LineAlignment = StringAlignment.Near;


                    //add string for shadow
                    Rectangle shadow = cr2;
                    // The shadow copy is drawn one pixel down and right, first, so the real text
                    // lands on top of it.
                    shadow.Offset(1, 1);

                    using (Brush shadowBrush = new SolidBrush(shadowColor))
                        work.DrawString(Text, Font, shadowBrush, shadow, string_format);

                    //add string
                    using (Brush strBrush = new SolidBrush(txtColor))
                        work.DrawString(Text, Font, strBrush, cr2, string_format);
                }
                else
                    //add image
                    if (this.Image != null)
                        work.DrawImageUnscaled(Image, 4, 4, 16, 16);
            }

        }

        private void RoundedButton_MouseDown(object sender, MouseEventArgs mea)
        {
            BeingPressed = true;
            // Refresh repaints at once, so the pressed look appears before the click is processed
            // further.
            Refresh();
        }

        private void RoundedButton_MouseUp(object sender, MouseEventArgs mea)
        {
            BeingPressed = false;
            Refresh();
        }

        /// <summary>
        /// Width is the measured Text width plus 30, and the height is fixed at 22. For example,
        /// text 45 pixels wide gives 75x22. useFont is never set here, so Font is always used.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                Graphics g = CreateGraphics();
                int w = (int)g.MeasureString(this.Text, this.useFont ?? this.Font).Width;
                return new Size(w + 30, 22);
            }
        }

        /// <summary>
        /// Zero margin lets buttons sit flush against each other in layout containers.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get { return new Padding(0); }
        }

        protected override void OnMouseEnter(EventArgs ea)
        {
            mouseOver = true;
            Refresh();
        }

        protected override void OnMouseLeave(EventArgs ea)
        {
            mouseOver = false;
            Refresh();
        }

        [DefaultValue(6), Browsable(true), Category("Appearance")]
        public int RoundCornerRadius
        {
            get { return _roundCornerRadius; }
            // Negative values are stored as their absolute value, so -4 becomes 4.
            set { _roundCornerRadius = Math.Abs(value); Invalidate(); }
        }
        /// <summary>
        /// Shown in the designer as MouseOverBorderColour; OnPaint uses it only while the mouse is
        /// over the button, not for keyboard focus.
        /// </summary>
        [DefaultValue(typeof(Color), "Gold"), Browsable(true), DisplayName("MouseOverBorderColour"), Category("Appearance")]
        public Color FocusBorderColor
        {
            get { return _focusBorderColor; }
            set
            {
                _focusBorderColor = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof(Color), "Gray"), Browsable(true), DisplayName("BackgroundTopColour"), Category("Appearance"), Description("Background Top Colour")]
        public Color TopColor
        {
            get { return _topColor; }
            set
            {
                _topColor = value;
                Invalidate();
            }
        }


        /// <summary>
        /// The "55,55,55" default is parsed as a Color and matches the FromArgb(55,55,55) field
        /// initializer.
        /// </summary>
        [DefaultValue(typeof(Color), "55,55,55"), Browsable(true), DisplayName("BackgroundBottomColour"), Category("Appearance"), Description("Background Bottom Colour")]
        public Color BottomColor
        {
            get { return _bottomColor; }
            set
            {
                _bottomColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// True gives a full-face gradient; false gives a solid BottomColor with a fading
        /// upper-half highlight.
        /// </summary>
        [DefaultValue(true), Browsable(true), DisplayName("BackgroundSmoothTransition"), Category("Appearance"), Description("Background Smooth Transition between top and bottom colours? If false will show upper highlight.")]
        public bool SmoothFade
        {
            get { return _smooth; }
            set
            {
                _smooth = value;
                Invalidate();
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
