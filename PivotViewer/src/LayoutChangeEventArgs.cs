using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows;
using System.Windows.Markup;
using CustomFunctions;
using MP3db;

namespace PivotViewer
{
    /// <summary>
    /// Event Arguments for the LayoutChange event
    /// </summary>
    public class LayoutChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Current magnification.
        /// </summary>
        public double Scale;

        /// <summary>
        /// Current X offset.
        /// </summary>
        public double OffsetX;

        /// <summary>
        /// Current Y offset.
        /// </summary>
        public double OffsetY;

        /// <summary>
        /// Create LayoutChange event arguments.
        /// </summary>
        /// <param name="scale">Current magnification.</param>
        /// <param name="offsetX">Current X offset.</param>
        /// <param name="offsetY">Current Y offset.</param>
        public LayoutChangeEventArgs(double scale, double offsetX, double offsetY)
        {
            // Values are stored as given with no range check. NotifyLayoutChange passes scale,
            // offsetX and offsetY in this order, so reordering parameters would silently swap
            // meanings.
            Scale = scale;
            OffsetX = offsetX;
            OffsetY = offsetY;
        }
    }
}
