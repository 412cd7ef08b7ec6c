#region using statements

using System;
using System.Windows.Forms;
#endregion


namespace CustomControlLibrary
{
	/// <summary>
	/// Enhanced tool strip that can "click through" to avoid having to click twice.
	/// If ClickThrough is true, then the first click to another form will be passed
	/// on to the control. If ClickThrough is false, then the first click to another
	/// form by a user acts to reposition things instead of actually clicking.
	/// </summary>
	public class ToolStripEx : ToolStrip
	{
		#region Contructors

        /// <summary>
		/// Returns or sets whether or not the control value should be passed through 
		/// on the first mouse click to another form, or if the first click is really 
		/// just to move the form/control and should not pass through the value.
		/// </summary>
		public bool ClickThrough
		{
			get
			{
				return this.clickThrough;
			}
			set
			{
				this.clickThrough = value;
			}
		}
		private bool clickThrough;

		#endregion

		#region Public methods

		/// <summary>
		/// Handles the WM_MOUSEACTIVATE message if ClickThrough is true to allow
		/// the control to be enabled, activated and receive the mouse click all
		/// in one step.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// The base class sets m.Result first; only then can it be rewritten.
			base.WndProc(ref m);

			if (this.clickThrough)
			{
                // Only the "activate and discard" answer is changed. The window is still
                // activated, and the click now reaches the tool strip item.
                if (m.Msg == NativeConstants.WM_MOUSEACTIVATE)
                {
                    if (m.Result == (IntPtr)NativeConstants.MA_ACTIVATEANDEAT)
                    {
                        m.Result = (IntPtr)NativeConstants.MA_ACTIVATE;
                    }
                }
			}
		}

		#endregion
	}
}
