/*
 * Paints one column band of a chart as a DrawingVisual: a tinted background, a white separator
 * line near the bottom, and a centred range label built from BandFromPretty/BandFrom and
 * BandToPretty/BandTo. The last position, size and scale given to the four-argument DoPaint are
 * stored, so Hilite and the two-argument overload can repaint without the caller supplying them
 * again. The static SortBy is shared by every instance; it picks the placeholder for an empty
 * start value and turns on artist-key merging. Each band also holds the albums assigned to it in
 * an AlbumCollection.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using MP3db;

namespace PivotViewer
{
    class BandVisual : DrawingVisual
    {
        /// <summary>
        /// ClearAlbums replaces this collection rather than emptying it, so a collection returned
        /// earlier by GetAlbums keeps its old contents.
        /// </summary>
        AlbumCollection ac = new AlbumCollection();

        public bool Hilited { get; protected set; }

        /// <summary>
        /// Set once by the constructor and exposed as BandNumber; its parity picks the background
        /// shade of a band that is not hilited.
        /// </summary>
        int ColumnNumber;

        Point pt = new Point(0,0);

        Size asize;

        double scale;

        string from = "";
        string to = "";

        /// <summary>
        /// Initialises a new instance of the BandVisual class.
        /// </summary>
        public BandVisual(int columnNumber)
        {
            ColumnNumber = columnNumber;
        }

        /// <summary>
        /// Static, so setting it changes the labels of every band at its next paint.
        /// </summary>
        public static string SortBy = "";

        public int BandNumber
        {
            get { return ColumnNumber; }
        }

        public void Hilite(bool hilited)
        {
            Hilited = hilited;
            // Repaints with the stored position, size and scale; before any DoPaint call these are
            // the zero point, an empty size and a scale of 0.
            DoPaint(pt, asize, hilited, scale);
        }

        public void DoHide()
        {

            // Opening and closing the context without drawing replaces the band's previous drawing
            // with an empty one.
            using (DrawingContext dc = RenderOpen())
            {
                dc.Close();
                return;
            }
        }

        public void DoPaint(Point topLeftCorner, Size size)
        {
            // Reuses the scale stored by the last four-argument call.
            DoPaint(topLeftCorner, size, false, scale);
        }

        public void DoPaint(Point topLeftCorner, Size size, Boolean hilite, double theScale)
        {
            pt = topLeftCorner;
            asize = size;

            // Pretty labels win over raw ones, and a missing pair becomes the empty string.
            from = BandFromPretty ?? BandFrom ?? "";
            to = BandToPretty ?? BandTo ?? "";

            // Two different strings with the same MyMusic.ArtistKey are treated as one artist, so
            // the band shows a single name.
            if (SortBy == "Artist" &&
                MyMusic.ArtistKey(from) == MyMusic.ArtistKey(to) && from != to)
            {
                to = from;
            }
            // A single-value band drops its end label, which sends it to the single-line branch
            // below with the label printed as just from.
            if (from == to)
            {
                to = "";
            }


            // Only the start gets a placeholder; an empty end simply means the band has no range.
            if (from == "")
            {
                if (SortBy == "Artist")
                {
                    from = "(compilations)";
                }
                else if (SortBy == "Plays")
                {
                    from = "(none)";
                }
                else if (SortBy == "Album Score")
                {
                    from = "(unrated)";
                }
                else if (SortBy == "Genre")
                {
                    from = "(no genre)";
                }
                else
                {
                    from = "(unknown)";
                }
            }

            scale = theScale;

            using (DrawingContext dc = RenderOpen())
            {
                if (hilite)
                {
                    // A hilited band gets a translucent blue fill in place of the grey one.
                    dc.DrawRectangle(new SolidColorBrush(Color.FromArgb(20, 0, 0, 255)), null, new Rect(pt, asize));
                }
                else
                {
                    // Even columns use a denser grey (alpha 50 against 20), which gives
                    // alternating stripes.
                    if (ColumnNumber % 2 == 0)
                    {
                        dc.DrawRectangle(new SolidColorBrush(Color.FromArgb(50, 200, 200, 200)), null, new Rect(pt, asize));
                    }
                    else
                    {
                        dc.DrawRectangle(new SolidColorBrush(Color.FromArgb(20, 200, 200, 200)), null, new Rect(pt, asize));
                    }
                }

                // Line width and offsets are divided by scale, so they shrink in drawing units as
                // scale grows; with scale 2 the line is 0.5 wide and sits 25 units above the
                // band's bottom.
                dc.DrawLine(new Pen(Brushes.White, 1.0 / scale),
                    new Point(pt.X, pt.Y + asize.Height - 50.0/scale),
                    new Point(pt.X + asize.Width, pt.Y + asize.Height - 50.0/scale));

		        // A range is split over three rows when either end has 7 or more characters, or
		        // when the one-line "from to to" text in 10/scale Tahoma is at least as wide as
		        // the band. For example, "Abba" and "Blur" stay on one line in a band wider than
		        // that text.
		        if ((!from.Equals(to)) && to != "" && (from.Length >= 7 || to.Length >= 7 ||
                     new FormattedText(from + " to " + to, System.Globalization.CultureInfo.CurrentCulture,
                        FlowDirection.LeftToRight, new Typeface("Tahoma"), 10.0 / scale,
                        new SolidColorBrush(Color.FromRgb(0, 0, 0))).WidthIncludingTrailingWhitespace >= asize.Width))
                {

                    // The rows sit 45, 30 and 15 units (divided by scale) above the bottom, inside
                    // the strip below the separator. The x offset of 5 and MaxTextWidth of
                    // Width-10 leave 5-unit margins on both sides, and long names are cut with an
                    // ellipsis.
                    dc.DrawText(new FormattedText(from, System.Globalization.CultureInfo.CurrentCulture,
                        FlowDirection.LeftToRight, new Typeface("Tahoma"), 10.0 / scale,
                        new SolidColorBrush(Color.FromRgb(0, 0, 0)))
                        {
                            Trimming = TextTrimming.WordEllipsis,
                            TextAlignment = TextAlignment.Center,
                            MaxTextWidth = asize.Width - 10,
                            MaxTextHeight = 14.0 / scale,
                        },
                        new Point(pt.X+5, pt.Y + asize.Height - 45.0 / scale));

                    dc.DrawText(new FormattedText("to", System.Globalization.CultureInfo.CurrentCulture,
                        FlowDirection.LeftToRight, new Typeface("Tahoma"), 10.0 / scale,
                        new SolidColorBrush(Color.FromRgb(0, 0, 0)))
                        {
                            TextAlignment = TextAlignment.Center,
                            MaxTextWidth = asize.Width - 10,
                            MaxTextHeight = 14.0 / scale,
                        },
                        new Point(pt.X + 5, pt.Y + asize.Height - 30.0 / scale));

                    dc.DrawText(new FormattedText(to, System.Globalization.CultureInfo.CurrentCulture,
                        FlowDirection.LeftToRight, new Typeface("Tahoma"), 10.0 / scale,
                        new SolidColorBrush(Color.FromRgb(0, 0, 0)))
                        {
                            Trimming = TextTrimming.WordEllipsis,
                            MaxTextWidth = asize.Width - 10,
                            TextAlignment = TextAlignment.Center,
                            MaxTextHeight = 14.0 / scale,
                        },
                        new Point(pt.X + 5, pt.Y + asize.Height - 15.0 / scale));

                }
                else
                {
                    String bandLabel;

                    if (to == "" || from.Equals(to))
                    {
                        bandLabel = from;
                    }
                    else
                    {
                        bandLabel = from + " to " + to;
                    }

                    // The single-line label uses the middle row position of the three-row layout.
                    dc.DrawText(new FormattedText(bandLabel, System.Globalization.CultureInfo.CurrentCulture,
                        FlowDirection.LeftToRight, new Typeface("Tahoma"), 10.0 / scale,
                        new SolidColorBrush(Color.FromRgb(0, 0, 0)))
                        {
                            Trimming = TextTrimming.WordEllipsis,
                            MaxTextWidth = asize.Width - 10,
                            TextAlignment = TextAlignment.Center,
                            MaxTextHeight = 14.0 / scale
                        },
                        new Point(pt.X + 5, pt.Y + asize.Height - 30.0 / scale));

                }

                dc.Close();
            }
        }

    	public string BandFrom { get; set; }
    	public string BandTo { get; set; }
        public string BandFromPretty { get; set; }
        public string BandToPretty { get; set; }


        public Point DisplayPoint
        {
            get { return pt; }
        }

        public void AddAlbum(Album a)
        {
            ac.Add(a);
        }

        public void ClearAlbums()
        {
        	ac = new AlbumCollection();
        }

        public AlbumCollection GetAlbums()
        {
            // Returns the field itself, so callers see later AddAlbum calls until ClearAlbums
            // swaps it out.
            return ac;
        }

        public int AlbumCount()
        {
            return ac.Count;
        }

    }
}
