/*
 * Paints a cell's rating as five stars instead of text. The base paint draws background, border
 * and selection with the content foreground removed. Each star is then filled grey, overdrawn in
 * gold either whole or clipped to its left half, and finally outlined. StarPoints supplies the
 * ten-point polygon that every star uses.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AlbumBrowser
{
	/// <summary>
	/// Shows a track's rating (0 to 10) as five stars: two points a full star, one a half star.
	/// </summary>
	public class StarGridCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Background, border and selection as usual; the stars take the place of the text.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle,
                advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            int rating = 0;
            // Null or DBNull counts as no stars; Convert.ToInt32 also accepts numeric strings and
            // other numeric types.
            if (value != null && value != DBNull.Value) rating = Convert.ToInt32(value);
            // The star edge is the row height minus a 4-pixel margin, capped at 14: a 22-pixel row
            // gives 14, a 12-pixel row gives 8.
            int size = Math.Min(cellBounds.Height - 4, 14);
            SmoothingMode mode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < 5; i++)
            {
                RectangleF star = new RectangleF(cellBounds.X + 2 + i * (size + 2), cellBounds.Y + (cellBounds.Height - size) / 2f, size, size);
                PointF[] points = StarPoints(star);
                graphics.FillPolygon(Brushes.LightGray, points);
                // Points left for star i, e.g. rating 7: star 3 gets 7 - 6 = 1 and is half gold,
                // while star 4 gets -1 and stays grey.
                int points10 = rating - i * 2;
                if (points10 >= 2)
                    graphics.FillPolygon(Brushes.Gold, points);
                else if (points10 == 1)
                {
                    // The clip is saved so the half-width clip applies only to this one fill and
                    // not to later stars or the rest of the grid's painting.
                    Region clip = graphics.Clip;
                    graphics.SetClip(new RectangleF(star.X, star.Y, star.Width / 2, star.Height), CombineMode.Intersect);
                    graphics.FillPolygon(Brushes.Gold, points);
                    graphics.Clip = clip;
                }
                graphics.DrawPolygon(Pens.DarkGoldenrod, points);
            }
            // The Graphics belongs to the grid, so its smoothing mode is put back.
            graphics.SmoothingMode = mode;
        }

        private static PointF[] StarPoints(RectangleF r)
        {
            PointF[] p = new PointF[10];
            float cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
            for (int i = 0; i < 10; i++)
            {
                // Even indices are outer tips at half the width and odd ones inner corners at a
                // fifth. Angles step 36 degrees from -90, which points up because y grows
                // downward.
                double radius = (i % 2 == 0 ? r.Width / 2 : r.Width / 5);
                double angle = -Math.PI / 2 + i * Math.PI / 5;
                p[i] = new PointF(cx + (float)(radius * Math.Cos(angle)), cy + (float)(radius * Math.Sin(angle)));
            }
            return p;
        }
	}
}
