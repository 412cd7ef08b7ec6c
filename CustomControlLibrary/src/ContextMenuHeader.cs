using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControlLibrary
{
    /// <summary>
    /// Bold menu item that acts as a non-clickable section header inside a context menu.
    /// </summary>
    public class ContextMenuHeader : ToolStripMenuItem
    {
        public ContextMenuHeader()
        {
            BackColor = SystemColors.GradientInactiveCaption;
            // The bold font is built from the inherited font so that its family and size carry
            // over.
            Font = new Font(Font, FontStyle.Bold);
            ForeColor = SystemColors.MenuText;
        }

        public ContextMenuHeader(string text)
            : base(text)
        {
            BackColor = SystemColors.GradientInactiveCaption;
            Font = new Font(Font, FontStyle.Bold);
            ForeColor = SystemColors.MenuText;
        }

        protected override ToolStripDropDown CreateDefaultDropDown()
        {
            var drop = new ToolStripDropDownMenu();
            drop.OwnerItem = this;

            return drop;
        }

        protected override bool DismissWhenClicked
        {
            get { return true; }
        }

        /// <summary>
        /// Returning false stops the item from raising events, so the Click handlers added by
        /// callers never run.
        /// </summary>
        protected override bool CanRaiseEvents
        {
            get { return false; }
        }

        protected override void OnClick(EventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The item fills its own area with the back colour and draws the text centred inside
            // it (the clip rectangle may be only part of the item, or under Mono the whole menu).
            Rectangle area = new Rectangle(Point.Empty, this.Size);
            e.Graphics.FillRectangle(new SolidBrush(this.BackColor), area);
            e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor),
               (RectangleF)area, DrawHelp.StringFormatCentre);
        }
    }
}
