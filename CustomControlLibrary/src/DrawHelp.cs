using System.Drawing;

namespace CustomControlLibrary
{
    public static class DrawHelp
    {
        /// <summary>
        /// Centred both ways; a new instance on each call, so callers may change it.
        /// </summary>
        public static StringFormat StringFormatCentre
        {
            get
            {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                return format;
            }
        }

        /// <summary>
        /// With tight the size is measured without the padding GDI+ adds round the text, so a
        /// badge drawn to the returned width hugs the text.
        /// </summary>
        public static SizeF MeasureString(Graphics g, string text, Font font, bool tight)
        {
            if (tight)
            {
                return g.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
            }
            return g.MeasureString(text, font);
        }
    }
}
