/*
 * A display-only DataGridView cell, eight pixels wide, that paints itself white and shows the ptr
 * resource image only while the cell is selected; PointerColumn uses it as its template.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CustomControlLibrary
{
    public class PointerCell : DataGridViewCell
    {
        public PointerCell()
            : base()
        {
        }

        public override Type EditType
        {
            // Return null because this cell type does not display an editing control.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Both value types are object, so any bound value is accepted; the value itself is never
        /// drawn.
        /// </summary>
        public override Type FormattedValueType
        {
            // Return the type of the value that PointerCell contains.
            get
            {
                return typeof(object);
            }
        }

        public override Type ValueType
        {
            // Return the type of the value that PointerCell contains.
            get
            {
                return typeof(object);
            }
        }

        protected override Size GetPreferredSize(Graphics graphics,
            DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            // Width is fixed at 8 to match PointerColumn's width; height comes from the base
            // calculation for the cell style.
            return new Size(8, base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize).Height);
        }

        protected override void Paint(Graphics graphics,
                Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates cellState, object value,
                object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle,
                DataGridViewAdvancedBorderStyle advancedBorderStyle,
                DataGridViewPaintParts paintParts)
        {


            // Content foreground and the error icon are left out of the parts passed to the base,
            // so no text or icon is drawn.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState,
                        value, formattedValue, errorText, cellStyle,
                        advancedBorderStyle, DataGridViewPaintParts.Background |
                        DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground |
                        DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);

            // This fill covers everything the base painted inside cellBounds, selection background
            // included, leaving only the image to mark selection.
            graphics.FillRectangle(Brushes.White, cellBounds);

            // draw a pointer arrow, like the one in DGV header
            if ((cellState & DataGridViewElementStates.Selected) != 0)
                graphics.DrawImageUnscaled(CustomControlLibrary.Properties.Resources.ptr, cellBounds.X, cellBounds.Y + 4);
        }
    }
}
