/*
 * Stateless colour and painting helpers: fixed palette colours, clamped darken and lighten, a
 * black-or-white text choice from weighted brightness, and triangular corner marks drawn on a
 * rectangle.
 */
using System;
using System.Drawing;

namespace CustomControlLibrary
{
    public class ColourFunctions
    {
        public static Color BorderColor3d()
        {
            return Color.FromArgb(127, 157, 185);
        }

        public static Color GenericHiliteColor()
        {
            return Color.LemonChiffon; // 255, 250, 205
        }

        public static Color GenericHeaderColor()
        {
            return Color.FromArgb(255, 221, 102);
        }

        public static Color GenericStripeColor()
        {
            return Color.FromArgb(235, 235, 235);
        }

        /// <summary>
        /// Subtracts shades from each channel, clamping at 0; for example (10, 100, 200) darkened
        /// by 50 gives (0, 50, 150). The result is opaque whatever the input's alpha.
        /// </summary>
        public static Color Darken(Color orig, int shades)
        {
            return Color.FromArgb(((orig.R - shades) < 0 ? 0 : (orig.R - shades)), ((orig.G - shades) < 0 ? 0 : (orig.G - shades)), ((orig.B - shades) < 0 ? 0 : (orig.B - shades)));
        }

        /// <summary>
        /// Adds shades to each channel, clamping at 255: (230, 100, 0) plus 50 gives (255, 150,
        /// 50).
        /// </summary>
        public static Color Lighten(Color orig, int shades)
        {
            return Color.FromArgb(((orig.R + shades) > 255 ? 255 : (orig.R + shades)), ((orig.G + shades) > 255 ? 255 : (orig.G + shades)), ((orig.B + shades) > 255 ? 255 : (orig.B + shades)));
        }

        // calculate ideal text colour based on contrast
        public static Color IdealTextColor(Color bg)
        {
            int threshold = 125;

            // For the header colour (255, 221, 102) this is 76.2 + 129.7 + 11.6 = 217.6, which
            // rounds to 218.
            int luminance = Convert.ToInt32(bg.R * 0.299 + bg.G * 0.587 + bg.B * 0.114);

            // White is chosen only when luminance is 130 or less; 218 gives 255 - 218 = 37, below
            // 125, so the header colour gets black.
            if ((255 - luminance) >= threshold)
                return Color.White;
            else
                return Color.Black;
        }

        [Flags]
        public enum CornerFilter
        {
            None = 0,
            TopLeft = 0x1,
            TopRight = 0x2,
            BottomLeft = 0x4,
            BottomRight = 0x8,
            All = 0xF
        }

        /// <summary>
        /// Each flagged corner gets a triangle in col whose two legs run size pixels along the
        /// edges from that corner; flags are tested independently, so None draws nothing.
        /// </summary>
        public static void PaintColouredCorner(Graphics g, Rectangle rect, Color col, int size, ColourFunctions.CornerFilter filter)
        {
            if ((ColourFunctions.CornerFilter.TopRight & filter) == ColourFunctions.CornerFilter.TopRight)
            {
                g.FillPolygon(new SolidBrush(col), new Point[] { new Point(rect.Right, rect.Top), new Point(rect.Right - size, rect.Top), new Point(rect.Right, rect.Top + size) });
            }

            if ((ColourFunctions.CornerFilter.BottomRight & filter) == ColourFunctions.CornerFilter.BottomRight)
            {
                g.FillPolygon(new SolidBrush(col), new Point[] { new Point(rect.Right, rect.Bottom), new Point(rect.Right - size, rect.Bottom), new Point(rect.Right, rect.Bottom - size) });
            }

            if ((ColourFunctions.CornerFilter.TopLeft & filter) == ColourFunctions.CornerFilter.TopLeft)
            {
                g.FillPolygon(new SolidBrush(col), new Point[] { new Point(rect.Left, rect.Top), new Point(rect.Left + size, rect.Top), new Point(rect.Left, rect.Top + size) });
            }

            if ((ColourFunctions.CornerFilter.BottomLeft & filter) == ColourFunctions.CornerFilter.BottomLeft)
            {
                g.FillPolygon(new SolidBrush(col), new Point[] { new Point(rect.Left, rect.Bottom), new Point(rect.Left + size, rect.Bottom), new Point(rect.Left, rect.Bottom - size) });
            }
        }
    }
}
