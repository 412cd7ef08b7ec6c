/*
 * Draws one album as a square image on a DrawingCanvas and moves it between layout positions. The
 * constructor picks an initial image (a small decoded thumbnail when there are more than 2000
 * albums, the full thumbnail, or the shared blank image) and subscribes to the surface's
 * LayoutChange event. As the zoom changes, that handler flips the showSmallThumb and showCover
 * flags and calls DoPaint, which redraws at the stored top-left point using whichever image the
 * flags select. For a move, SetMoveTo records the target. DoAnimate is then called once per frame:
 * middle frames shift Offset, and the last frame repaints at the target and clears Offset.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using MP3db;
using System.Windows.Media.Imaging;
using System.IO;
using CustomFunctions;

namespace PivotViewer
{
    class AlbumVisual : DrawingVisual, IDisposable
    {
        private Canvas parent;
        private DrawingCanvas surface;
        BitmapImage thumb = null;
        BitmapImage cover = null;
        bool showCover = false;
        public Album Album;
        BitmapImage smallThumb = null;
        bool showSmallThumb = false;
        public bool ToBeMoved = false;
        public bool ToBeHidden = false;
        public bool Visible = false;
        public int indexNo;                 // sequential array index number
        /// <summary>
        /// Width and height of the drawn square in canvas units. It is multiplied by the current
        /// scale to compare the on-screen size with coverSize and smallThumbSize.
        /// </summary>
        private int asize;

        private string thumbLocation;
        private string coverLocation;
        private Point fromPoint;
        private Point toPoint;
        /// <summary>
        /// Setting this to an album's indexNo turns on move logging for that album only. The value
        /// -1 matches no array index.
        /// </summary>
        int debugAlbum = -1;
        private double coverSize = 400;         // determines cut-over to album cover
        private double smallThumbSize = 35;     // determines cut-over to small thumb
        private double currentScale = 1.0;

        public AlbumVisual(Album a, DrawingCanvas c, int id, int size) {
            Album = a;
            surface = c;
            indexNo = id;
            asize = size;
            coverLocation = a.NewCoverFileName();
            thumbLocation = a.AnyLocalThumbFile();
            surface.LayoutChange += new LayoutChangeHandler(surface_LayoutChange);
            parent = (Canvas)surface.Parent;

            // Any of these cases uses the shared blank image. smallThumb then stays null, so
            // DoPaint draws from thumb.
            if (thumbLocation == "" || thumbLocation.Contains("blankcd") || thumbLocation.StartsWith("http:") || !File.Exists(thumbLocation))
                thumb = blankThumb;
            else {
                LogDebug.WriteLine(". load image {0}", thumbLocation);
                // With a large collection only a 35x35 decode is loaded up front. The full thumb
                // stays null until DoPaint needs it after showSmallThumb is cleared.
                if (smallThumbSize > 0 && PivotWindow.AlbumCount > 2000) {
                    showSmallThumb = true;
                    smallThumb = getImage(thumbLocation, (int)smallThumbSize);
                    LogDebug.WriteLine(". loaded small thumbnail {0}x{1} {2}x{3}", smallThumb.Width, smallThumb.Height, smallThumb.PixelWidth, smallThumb.PixelHeight);
                }
                else {
                    thumb = getImage(thumbLocation);
                    LogDebug.WriteLine(". loaded thumbnail {0}x{1} {2}x{3}", thumb.Width, thumb.Height, thumb.PixelWidth, thumb.PixelHeight);
                }
            }
        }

        /// <summary>
        /// Static, so every instance shares these two images instead of loading its own copy.
        /// </summary>
        private static BitmapImage blankThumb = new BitmapImage(new Uri("themes/Light/images/blankcd_small.gif", UriKind.Relative));
        private static BitmapImage blankCover = new BitmapImage(new Uri("themes/Light/images/blankcd_large.gif", UriKind.Relative));
    #region draw
        private BitmapImage getImage(string location) {
            return getImage(location, 0);
        }

        /// <summary>
        /// A positive size sets both decode dimensions, so the bitmap is decoded to size x size
        /// whatever its aspect ratio. OnLoad caching reads the pixels into memory when loading, and
        /// freezing makes the image immutable.
        /// </summary>
        private BitmapImage getImage(string location, int size) {
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            if (size > 0) {
                image.DecodePixelHeight = size;
                image.DecodePixelWidth = size;
            }
            image.UriSource = new Uri(location);
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.CreateOptions = BitmapCreateOptions.DelayCreation;
            image.EndInit();

            if(image.CanFreeze)
                image.Freeze();
            return image;
        }

        /// <summary>
        /// pt is the last top-left point painted; DoPaint() with no argument repaints there. v and
        /// v0 hold the current and previous frame offsets used by DoAnimate.
        /// </summary>
        private Point pt = new Point(-111, -111);
        private Vector v = new Vector(0, 0);
        private Vector v0 = new Vector(0, 0);
        
        public void DoPaint() {
            DoPaint(pt);
        }

        /// <summary>
        /// RenderOpen replaces the visual's whole drawing. Any exception is only logged, so a bad
        /// image file does not stop the caller.
        /// </summary>
        public void DoPaint(Point topLeftCorner) {
           try {
               Size size = new Size(asize, asize);
               pt = topLeftCorner;
               using (DrawingContext dc = this.RenderOpen()) {
                   ImageSource thumbToUse;
                    if (!showCover) {
                        if (showSmallThumb && smallThumb!=null) {                 // draw small thumb
                            thumbToUse = smallThumb;
                        }
                        else {
                            // Lazily loads the full thumbnail the first time the view leaves
                            // small-thumb mode.
                            if (thumb == null) thumb = getImage(thumbLocation);
                            thumbToUse = thumb;
                        }
                    }
                   else {   // paint album cover image too
                       if(cover==null) {
                           // The cover is resolved once and cached. An unusable cover file falls
                           // back to the blank large image when the thumb is also blank, and
                           // otherwise reuses the thumbnail.
                           if (coverLocation.Contains("blankcd") || coverLocation.StartsWith("http:") || !File.Exists(coverLocation)) {
                               if (thumbLocation.Contains("blankcd"))
                                   cover = blankCover;
                               else {
                                   if (thumb == null) thumb = getImage(thumbLocation);
                                   cover = thumb;
                               }
                           }
                           else
                               cover = getImage(coverLocation);
                       }
                       thumbToUse = cover;
                   }
                   // A cover is filled into a rounded rectangle through an ImageBrush; thumbnails
                   // are drawn as plain images.
                   if(showCover) {  // paint as pseudo solid cover: gentle gray round rect border, 5px rounded corners
                       Brush bgCD = new ImageBrush(thumbToUse);
                       Pen border = new Pen(Brushes.LightGray, 0.4);
                       dc.DrawRoundedRectangle(bgCD, border, new Rect(topLeftCorner, size), 5, 5);
                    } else {
                        dc.DrawImage(thumbToUse, new Rect(topLeftCorner, size));
                   }
                   dc.Close();
               }
           }
           catch(Exception x) { LogDebug.WriteLine("Exception in doPaint: {0}", x.Message);}
        }

        /// <summary>
        /// Setting the point repaints immediately at the new position.
        /// </summary>
        public Point DisplayPoint {
            get { return pt; }
            set {
                pt = value;
                DoPaint();
            }
        }

        /// <summary>
        /// Converts the view to canvas coordinates by dividing the parent's size by the scale. For
        /// asize 100, the cover appears above scale 4 (100*4 = 400 &gt; coverSize), but only if the
        /// overlap with the view exceeds 40 units (coverSize/10) in both directions. Nothing in
        /// this class clears showCover once it is set.
        /// </summary>
        void surface_LayoutChange(object sender, LayoutChangeEventArgs e) {
            currentScale = e.Scale;
            if (!showCover && Visible && asize * e.Scale > coverSize) {
                Rect viewRect = new Rect(e.OffsetX, e.OffsetY, parent.ActualWidth / e.Scale, parent.ActualHeight / e.Scale);
                Rect intersect = Rect.Intersect(viewRect, this.ContentBounds);
                if (intersect.Width > coverSize / 10 && intersect.Height > coverSize / 10) {
                    showCover = true;       // paint album cover image too
                    DoPaint(pt);
                }
            }
            // The full thumbnail replaces the small one only when the album lies wholly inside the
            // view. The else branch goes back to the small thumb when the scaled size drops to 35
            // or less, e.g. asize 100 at scale 0.3 gives 30.
            if (showSmallThumb && !showCover && Visible && asize * e.Scale > smallThumbSize) {
                Rect viewRect = new Rect(e.OffsetX, e.OffsetY, parent.ActualWidth / e.Scale, parent.ActualHeight / e.Scale);
                if (viewRect.Contains(this.ContentBounds)) {
                   showSmallThumb = false;   // paint larger thumb
                    DoPaint();
                }
            } else if (smallThumb != null && smallThumbSize > 0 &&
                 !showSmallThumb && !showCover && asize * e.Scale <= smallThumbSize) {
                 showSmallThumb = true;
                 DoPaint();
            }
        }

    #endregion
    #region animation
        /// <summary>
        /// The move starts from the last painted point, not from wherever an unfinished Offset
        /// currently shows the album.
        /// </summary>
        public void SetMoveTo(double x, double y) {     // set initial state for gentle movement in response to resize
            fromPoint = pt; 
            toPoint = new Point(x,y);
            ToBeMoved = true;
            if(indexNo == debugAlbum) LogDebug.WriteLine("ANIMATE #{0} [{1}] -> [{2}]", indexNo, fromPoint, toPoint);
        }

        Point fromPointInFromScale = new Point();
        Point toPointInToScale = new Point();

        /// <summary>
        /// Acts only when the album's flag matches the stage. Frame 1 resets state, middle frames
        /// set Offset relative to fromPoint, and frame totFrames repaints at the target.
        /// </summary>
        public void DoAnimate(PivotWindow.AnimateStage stage, int frame, int totFrames, double fromScale, double toScale, double curScale) {
            if ((ToBeMoved && stage == PivotWindow.AnimateStage.MoveRescale) ||
                (ToBeHidden && stage == PivotWindow.AnimateStage.Hide)) {
                if (frame == 1) {
                    v0 = new Vector(0, 0);
                    // When the scale changes, both endpoints are converted to screen space so the
                    // easing runs on screen positions rather than canvas positions.
                    if (ToBeMoved && stage == PivotWindow.AnimateStage.MoveRescale && fromScale != toScale) {
                        fromPointInFromScale = new Point(fromPoint.X * fromScale, fromPoint.Y * fromScale);
                        toPointInToScale = new Point(toPoint.X * toScale, toPoint.Y * toScale);
                    }
                    this.Opacity = 1.0;
                }
                else if (frame < totFrames) {
                    double dx, dy;
                    if (ToBeMoved && stage == PivotWindow.AnimateStage.MoveRescale && fromScale != toScale) {
                        // Divides the eased screen position by the current scale to get back to
                        // canvas units. Subtracting fromPoint then turns it into an offset from
                        // the painted position.
                        dx = Easing.easeInOutCubic(frame, fromPointInFromScale.X, toPointInToScale.X - fromPointInFromScale.X, totFrames) / curScale;
                        dx -= fromPoint.X;
                        dy = Easing.easeInOutCubic(frame, fromPointInFromScale.Y, toPointInToScale.Y - fromPointInFromScale.Y, totFrames) / curScale;
                        dy -= fromPoint.Y;
                    }
                    else if (stage == PivotWindow.AnimateStage.Hide) {
                        dx = Easing.easeNone(frame, 0, toPoint.X - fromPoint.X, totFrames);
                        dy = Easing.easeNone(frame, 0, toPoint.Y - fromPoint.Y, totFrames);
                    } else {
                        dx = Easing.easeInOutCubic(frame, 0, toPoint.X - fromPoint.X, totFrames);
                        dy = Easing.easeInOutCubic(frame, 0, toPoint.Y - fromPoint.Y, totFrames);
                    }
                    if (dx != 0 || dy != 0) {
                        v = new Vector(dx, dy);
                        Rect visibleRect = (new Rect(PivotWindow.offsetX, PivotWindow.offsetY, parent.ActualWidth / PivotWindow.scale, parent.ActualHeight / PivotWindow.scale));
                        // An empty drawing has Rect.Empty bounds, whose X is positive infinity, so
                        // this test skips visuals with nothing drawn.
                        if (ContentBounds.X < int.MaxValue) {   // exclude offscreen albums
                            // Offset is updated only if the new or the previous frame position
                            // touches the visible area. Albums moving entirely off screen are left
                            // alone, but v0 still advances.
                            if (visibleRect.IntersectsWith(new Rect(this.ContentBounds.X + v.X, this.ContentBounds.Y + v.Y, this.ContentBounds.Width, this.ContentBounds.Height)) ||
                                visibleRect.IntersectsWith(new Rect(this.ContentBounds.X + v0.X, this.ContentBounds.Y + v0.Y, this.ContentBounds.Width, this.ContentBounds.Height))) {
                                // if non-blank and on screen
                                Offset = v;
                                if (indexNo == debugAlbum) LogDebug.WriteLine(". move #{0} frame#{1} offset=[{2}]", indexNo, frame, v);
                            }
                        }
                        v0 = v;
                    }
                }
                else {
                    // The final position is baked into the drawing and Offset is cleared. Visible
                    // is set here even in the Hide stage, and the block below runs afterwards and
                    // overrides it.
                    Offset = new Vector(0, 0);
                    DoPaint(toPoint);
                    if (indexNo == debugAlbum) LogDebug.WriteLine(". finish #{0} @ [{1},{2}]", indexNo, toPoint.X, toPoint.Y);
                    ToBeMoved = false;
                    Visible = true;
                }
            }
            if (stage == PivotWindow.AnimateStage.Hide && ToBeHidden) {
                if(indexNo == debugAlbum) LogDebug.WriteLine(". hiding #{0}", indexNo);
                // Hiding is applied only on the last frame, by making the album fully transparent.
                if (frame == totFrames) {
                    ToBeHidden = false;
                    Visible = false;
                    Opacity = 0.0;
                }
            }
        }
    #endregion
        /// <summary>
        /// Folds any partial offset into pt so the next DoPaint() draws where the album currently
        /// appears. It does not repaint and does not clear ToBeMoved.
        /// </summary>
        public void HaltAnimation() {
            if (Offset.X != 0 || Offset.Y != 0) {
                Vector v = Offset;
                Offset = new Vector(0, 0);
                pt = new Point(pt.X + v.X, pt.Y + v.Y);
                if(indexNo==debugAlbum)LogDebug.WriteLine("Halted #{0} animation at {1}", indexNo, pt);
            }
        }
        public int Band { get; set; }
        #region IDisposable Members
        /// <summary>
        /// Removing a new delegate with the same target and method cancels the subscription.
        /// Otherwise the surface would keep this instance alive and keep calling its handler.
        /// </summary>
        public void Dispose() {
            surface.LayoutChange -= new LayoutChangeHandler(surface_LayoutChange);
            thumb = null;
            smallThumb = null;
            cover = null;
        }
    #endregion
    }
}
