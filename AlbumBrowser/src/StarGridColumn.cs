using System.Windows.Forms;

namespace AlbumBrowser
{
	public class StarGridColumn : DataGridViewColumn
    {
        public int Base10Value;

        public StarGridColumn()
        {
            // Rows clone this template for every cell in the column.
            CellTemplate = new StarGridCell();
            Width = 81;
            ReadOnly = true;
            SortMode = DataGridViewColumnSortMode.Automatic;
        }
	}
}
