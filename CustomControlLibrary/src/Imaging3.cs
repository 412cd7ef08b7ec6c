/*
 * Fills or outlines a rounded rectangle. The float overloads round the rectangle to whole pixels,
 * truncate the radius and hand off to the Rectangle overloads. Those switch to anti-aliasing, fill
 * or draw the path from RoundedPanel2.GetRoundPath, and restore the caller's smoothing mode.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CustomControlLibrary
{
    /// <summary>
    /// Rounded rectangles, anti-aliased, on the path of RoundedPanel2.GetRoundPath (radius is its
    /// corner size).
    /// </summary>
    public static class Imaging3
    {
        public static void FillRoundedRectangle(Graphics g, Brush brush, float x, float y, float width, float height, float radius)
        {
            // Rectangle.Round rounds each value, while the (int) cast truncates the radius, so 4.8
            // becomes 4.
            FillRoundedRectangle(g, brush, Rectangle.Round(new RectangleF(x, y, width, height)), (int)radius);
        }

        public static void FillRoundedRectangle(Graphics g, Brush brush, Rectangle rect, int radius)
        {
            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The path is disposed right after use, and the smoothing mode is restored afterwards
            // so the caller's Graphics ends unchanged.
            using (GraphicsPath path = RoundedPanel2.GetRoundPath(rect, radius))
            {
                g.FillPath(brush, path);
            }
            g.SmoothingMode = mode;
        }

        public static void DrawRoundedRectangle(Graphics g, Pen pen, float x, float y, float width, float height, float radius)
        {
            DrawRoundedRectangle(g, pen, Rectangle.Round(new RectangleF(x, y, width, height)), (int)radius);
        }

        public static void DrawRoundedRectangle(Graphics g, Pen pen, Rectangle rect, int radius)
        {
            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Same path as the fill, so an outline drawn over a fill with equal arguments follows
            // its edge.
            using (GraphicsPath path = RoundedPanel2.GetRoundPath(rect, radius))
            {
                g.DrawPath(pen, path);
            }
            g.SmoothingMode = mode;
        }
    }
}
