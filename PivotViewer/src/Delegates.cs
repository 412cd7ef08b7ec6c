/*
 * Declares the handler signatures for layout-change and checked-changed events.
 */
using System;

namespace PivotViewer
{
    public delegate void LayoutChangeHandler(object sender, LayoutChangeEventArgs e);

    public delegate void CheckedChangedHandler(object sender, EventArgs e);
}
