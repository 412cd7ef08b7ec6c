/*
 * A narrow, unsortable, headerless DataGridView column built on PointerCell, whose CellTemplate
 * setter rejects any other cell type.
 */
using System;
using System.Windows.Forms;

namespace CustomControlLibrary
{
    public class PointerColumn : DataGridViewColumn
    {
        public PointerColumn()
            : base(new PointerCell())
        {
            CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Width = 8;
            this.MinimumWidth = 8;
            this.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.HeaderText = "";
            this.DisplayIndex = 1000;
            // FillWeight 1 gives it a tiny share of space next to the default weight of 100 when
            // columns auto-size to fill.
            this.FillWeight = 1;
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }

            set
            {
                // Ensure that the cell used for the template is a PointerCell.
                if (value != null &&
                    !typeof(PointerCell).IsAssignableFrom(value.GetType()))
                {
                    // Null is let through to the base; a cell of any type not derived from
                    // PointerCell throws here.
                    throw new InvalidCastException("Must be a PointerCell");
                }

                base.CellTemplate = value;
            }
        }
    }
}
