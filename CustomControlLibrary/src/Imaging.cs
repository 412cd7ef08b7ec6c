using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Net;

namespace CustomControlLibrary
{
    /// <summary>
    /// Image helpers for covers and thumbnails. Every transform returns a new 32bpp ARGB bitmap and
    /// leaves its source untouched.
    /// </summary>
    public static class Imaging
    {
        /// <summary>
        /// Draws the image at its own pixel size, whatever its resolution says.
        /// </summary>
        public static void DrawImage(Graphics g, Image image, int x, int y)
        {
            g.DrawImage(image, x, y, image.Width, image.Height);
        }

        /// <summary>
        /// Loads the image from a copy of the file's bytes, so the file is not kept locked.
        /// </summary>
        public static Image FromFile(string fileName)
        {
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName)));
        }

        /// <summary>
        /// url is either a web address or a local file path.
        /// </summary>
        public static Image GetImageFromURL(string url)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && !uri.IsFile)
            {
                using (WebClient client = new WebClient())
                {
                    return Image.FromStream(new MemoryStream(client.DownloadData(uri)));
                }
            }
            return FromFile(url);
        }

        public static Image GenerateThumbnail(Image original, Size size, bool pad, Color fill, Color border, int borderWidth)
        {
            return GenerateThumbnail(original, size, pad, fill, border, borderWidth, null);
        }

        /// <summary>
        /// Scales the image to fit inside size, keeping its aspect ratio. With pad the result is
        /// exactly size, the image centred on the fill colour; without it the result is the scaled
        /// image. A border of borderWidth pixels is drawn round the edge; attributes (may be null)
        /// are used when drawing the image.
        /// </summary>
        public static Image GenerateThumbnail(Image original, Size size, bool pad, Color fill, Color border, int borderWidth, ImageAttributes attributes)
        {
            float scale = Math.Min((float)size.Width / original.Width, (float)size.Height / original.Height);
            int w = Math.Max(1, (int)(original.Width * scale));
            int h = Math.Max(1, (int)(original.Height * scale));
            Size outSize = pad ? size : new Size(w, h);

            Bitmap thumb = new Bitmap(outSize.Width, outSize.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(thumb))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.Clear(fill);
                Rectangle dest = new Rectangle((outSize.Width - w) / 2, (outSize.Height - h) / 2, w, h);
                g.DrawImage(original, dest, 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);
                if (borderWidth > 0)
                {
                    using (Pen pen = new Pen(border, borderWidth))
                    {
                        pen.Alignment = PenAlignment.Inset;
                        g.DrawRectangle(pen, 0, 0, outSize.Width - 1, outSize.Height - 1);
                    }
                }
            }
            return thumb;
        }

        /// <summary>
        /// Clips the image to a rounded rectangle (corners transparent) and outlines it in the
        /// border colour. radius is the corner size of RoundedPanel2.GetRoundPath; 0 gives square
        /// corners.
        /// </summary>
        public static Image ApplyRoundedCorners(Image image, int radius, Color border)
        {
            Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            using (GraphicsPath path = RoundedPanel2.GetRoundPath(new Rectangle(0, 0, image.Width - 1, image.Height - 1), radius))
            using (TextureBrush brush = new TextureBrush(image))
            using (Pen pen = new Pen(border))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(brush, path);
                g.DrawPath(pen, path);
            }
            return result;
        }

        /// <summary>
        /// Puts a drop shadow behind the image, offset by xOffset, yOffset (a negative offset means
        /// depth), so the result is that much larger. A soft shadow fades out over depth pixels at
        /// its edge.
        /// </summary>
        public static Image ApplyShadow(Image image, int xOffset, int yOffset, int depth, Color colour, bool soft)
        {
            int dx = xOffset < 0 ? depth : xOffset;
            int dy = yOffset < 0 ? depth : yOffset;
            Bitmap result = new Bitmap(image.Width + dx, image.Height + dy, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Rectangle shadow = new Rectangle(dx, dy, image.Width - 1, image.Height - 1);
                int steps = soft ? Math.Max(depth, 1) : 1;
                // Each step fills a smaller rectangle with a fraction of the alpha, so the layers
                // add up to the full colour in the middle and thin out towards the edge.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(colour.A / steps, colour)))
                {
                    for (int i = 0; i < steps; i++)
                    {
                        using (GraphicsPath path = RoundedPanel2.GetRoundPath(Rectangle.Inflate(shadow, -i, -i), steps))
                        {
                            g.FillPath(brush, path);
                        }
                    }
                }
                DrawImage(g, image, 0, 0);
            }
            return result;
        }

        /// <summary>
        /// The bottom height rows of the image, mirrored, below a transparent gap; the reflection
        /// starts at opacity (0-255) and fades to nothing.
        /// </summary>
        public static Image GenerateReflection(Image image, int height, int gap, int opacity)
        {
            height = Math.Min(height, image.Height);
            Bitmap result = new Bitmap(image.Width, height + gap, PixelFormat.Format32bppArgb);
            using (Bitmap source = new Bitmap(image))
            {
                for (int y = 0; y < height; y++)
                {
                    int alpha = opacity * (height - y) / height;
                    for (int x = 0; x < image.Width; x++)
                    {
                        Color c = source.GetPixel(x, image.Height - 1 - y);
                        result.SetPixel(x, gap + y, Color.FromArgb(c.A * alpha / 255, c));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Attributes that draw an image at percent opacity (0-100).
        /// </summary>
        public static ImageAttributes TransparentImageAttributes(int percent)
        {
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix33 = percent / 100f;
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            return attributes;
        }

        /// <summary>
        /// Draws two texts (e.g. artist over album) centred in rect, each wrapped at word breaks,
        /// shrinking both fonts a point at a time (down to 6pt) until they fit together.
        /// </summary>
        public static void Fit2TextMultiLineIntelligent(string text1, Font font1, Brush brush1, string text2, Font font2, Brush brush2, Graphics g, Rectangle rect)
        {
            Rectangle area = Rectangle.Inflate(rect, -4, -4);
            float shrink = 0;
            SizeF size1, size2;
            Font f1, f2;
            while (true)
            {
                f1 = new Font(font1.FontFamily, Math.Max(6, font1.Size - shrink), font1.Style);
                f2 = new Font(font2.FontFamily, Math.Max(6, font2.Size - shrink), font2.Style);
                size1 = g.MeasureString(text1, f1, area.Width, DrawHelp.StringFormatCentre);
                size2 = g.MeasureString(text2, f2, area.Width, DrawHelp.StringFormatCentre);
                if (size1.Height + size2.Height <= area.Height || (f1.Size <= 6 && f2.Size <= 6))
                    break;
                f1.Dispose();
                f2.Dispose();
                shrink++;
            }
            float top = area.Y + (area.Height - size1.Height - size2.Height) / 2;
            g.DrawString(text1, f1, brush1, new RectangleF(area.X, top, area.Width, size1.Height), DrawHelp.StringFormatCentre);
            g.DrawString(text2, f2, brush2, new RectangleF(area.X, top + size1.Height, area.Width, size2.Height), DrawHelp.StringFormatCentre);
            f1.Dispose();
            f2.Dispose();
        }
    }
}
