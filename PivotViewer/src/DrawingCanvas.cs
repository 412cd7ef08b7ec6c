using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PivotViewer
{
    /// <summary>
    /// Class that implements a canvas that can host drawing objects.
    ///
    /// Adapted from http://msdn.microsoft.com/en-us/library/ms743821.aspx
    /// </summary>
    public class DrawingCanvas : Panel, IDisposable
    {
        /// <summary>
        /// The list of currently hosted visual objects.
        /// </summary>
        public List<Visual> visuals = new List<Visual>();

        /// <summary>
        /// Event triggered when a layout change occurs
        /// </summary>
        public event LayoutChangeHandler LayoutChange;

        /// <summary>
        /// Return the specified visual object.
        /// </summary>
        /// <param name="index">Immediate child index of the visual object.</param>
        /// <returns>Visual child of this element.</returns>
        protected override Visual GetVisualChild(int index)
        {
            // Child order follows the visuals list, which is also drawing and hit-test order.
            return visuals[index];
        }

        /// <summary>
        /// Return the number of objects in the visuals list (readonly).
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return visuals.Count; }
        }

        /// <summary>
        /// Method to allow external clients to add visuals to the drawing canvas.
        /// </summary>
        /// <param name="visual">Visual to add.</param>
        public void AddVisual(Visual visual)
        {
            // The list drives VisualChildrenCount and GetVisualChild. AddVisualChild is what makes
            // the visual render and take hits, so the three steps must stay paired with
            // DeleteVisual.
            visuals.Add(visual);
            AddVisualChild(visual);
            AddLogicalChild(visual);
        }

        /// <summary>
        /// Method to allow external clients to remove visuals from the drawing canvas.
        /// </summary>
        /// <param name="visual">Visual to remove.</param>
        public void DeleteVisual(Visual visual)
        {
            visuals.Remove(visual);
            RemoveVisualChild(visual);
            RemoveLogicalChild(visual);
        }

        /// <summary>
        /// Determines if the visual was hit by hit testing.
        ///
        /// Return the visual at the specified point.
        /// </summary>
        /// <param name="point">The point at which to hit test.</param>
        /// <returns>The visual item, or null.</returns>
        public DrawingVisual GetVisual(Point point)
        {
            // Returns the topmost visual under the point. It returns null when nothing is hit or
            // the hit is not a DrawingVisual.
            HitTestResult result = VisualTreeHelper.HitTest(this, point);
            if (result == null) return null;
            return result.VisualHit as DrawingVisual;
        }

        /// <summary>
        /// Reused by every GetVisuals call and returned directly, so a later call clears a list a
        /// caller may still hold.
        /// </summary>
        private List<DrawingVisual> hits = new List<DrawingVisual>();

        /// <summary>
        /// Determines which visual components (if any) are hit by hit testing.
        /// </summary>
        /// <param name="region">The region within which to hit test.</param>
        /// <returns>List of one or more hit testing results.</returns>
        public List<DrawingVisual> GetVisuals(Geometry region)
        {
            hits.Clear();
            GeometryHitTestParameters parameters = new GeometryHitTestParameters(region);
            HitTestResultCallback callback = new HitTestResultCallback(HitTestCallback);
            VisualTreeHelper.HitTest(this, null, callback, parameters);
            return hits;
        }

        /// <summary>
        /// Event handler for hit testing.
        ///
        /// Implements http://msdn.microsoft.com/en-us/library/ms742978.aspx
        /// </summary>
        /// <param name="result">A synchronous Hit-testing result object.</param>
        /// <returns>A HitTestResultBehavior instance that either stops or continues hit-testing on the next visual object.</returns>
        private HitTestResultBehavior HitTestCallback(HitTestResult result)
        {
            GeometryHitTestResult geometryResult = (GeometryHitTestResult)result;
            DrawingVisual visual = result.VisualHit as DrawingVisual;
 
            // Only visuals lying wholly inside the region count; partial overlaps are skipped.
            // Returning Continue collects every match, not just the first.
            if (visual != null && geometryResult.IntersectionDetail == IntersectionDetail.FullyInside)
            {
                hits.Add(visual);
            }
 
            return HitTestResultBehavior.Continue;
        }


        /// <summary>
        /// Ensure all currently-existing event handlers are called.
        /// </summary>
        /// <param name="scale">Scaling factor.</param>
        /// <param name="offsetX">Offset in the x direction.</param>
        /// <param name="offsetY">Offset in the y direction.</param>
        public void NotifyLayoutChange(double scale, double offsetX, double offsetY)
        {
            // Null when no handler is subscribed.
            if (LayoutChange != null)
            {
                LayoutChange(this, new LayoutChangeEventArgs(scale, offsetX, offsetY));
            }
        }

        /// <summary>
        /// Remove hosted visuals.
        /// </summary>
        public void Dispose()
        {
            // Only AlbumVisual children are disposed here. Clearing the list and Children
            // afterwards drops every hosted visual.
            foreach (DrawingVisual visual in visuals)
            {
                if (visual is AlbumVisual)
                {
                    AlbumVisual av = (AlbumVisual)visual;
                    av.Dispose();
                }
            }
            visuals.Clear();
            Children.Clear();
        }    
    }
}
