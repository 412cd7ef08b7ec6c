/*
 * Shows the Track table of MyMusic.MusicDatabase in a read-only grid and restores the user's
 * column layout, window bounds and sort order from user settings. A layout is a list of
 * "DisplayIndex,Width,Visible,Name" strings. DefaultLayout and CurrentLayout build such lists,
 * ApplyLayout applies one to the grid, and SaveLayout writes the current one back along with the
 * window bounds and sort. Saving happens when the form closes and each time ChooseColumns opens
 * ChooseDetails.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MP3db;

namespace AlbumBrowser {
	/// <summary>
	/// The library's tracks in a grid. The columns are the Track columns that ChooseDetails offers;
	/// each is kept in the DataGridViewFormColumns setting as "DisplayIndex,Width,Visible,Name", with
	/// the window's position, size and sort order in the other DataGridViewForm settings.
	/// </summary>
	public class DataGridViewForm : Form {

		private System.ComponentModel.IContainer components = null;
		private DataGridView grid;
		private ToolStrip toolStrip;
		private ToolStripButton btnChooseDetails;

		// ChooseDetails' check boxes, in its order: each is a column of MusicDB's Track table.
		private static readonly string[] columnNames = {
			"Title", "Album", "Artist", "AlbumArtist", "Conductor", "Soloist", "Band", "Composer",
			"TrackNumber", "TotalDisks", "DiskNumber", "TotalTracks", "Year", "Compilation", "Genre",
			"Selected", "Lyrics", "Comment", "GroupHeader", "Rating", "Updated", "DateAdded", "FullPath",
			"Duration", "LastPlayed", "PlayCount", "Label", "CollateType", "Bonus", "AlbumSubheader",
			"DiskSubheader" };
		private static readonly string[] defaultColumns = { "TrackNumber", "Title", "Artist", "Album", "Year", "Genre", "Duration", "Rating" };

		public DataGridViewForm() {
			InitializeComponent();
			foreach (string name in columnNames) {
				// Columns are added before the grid is bound because AutoGenerateColumns is off.
				// DataPropertyName links each column to the Track column of the same name.
				DataGridViewColumn col = name == "Rating" ? (DataGridViewColumn)new StarGridColumn() : new DataGridViewTextBoxColumn();
				col.Name = name;
				col.DataPropertyName = name;
				col.HeaderText = name;
				col.SortMode = DataGridViewColumnSortMode.Automatic;
				grid.Columns.Add(col);
			}
			grid.DataSource = MyMusic.MusicDatabase.Track;

			StringCollection cols = Properties.Settings.Default.DataGridViewFormColumns;
			// A missing or empty setting, as on first run, falls back to DefaultLayout.
			ApplyLayout(cols != null && cols.Count > 0 ? cols : DefaultLayout());

			Size size = Properties.Settings.Default.DataGridViewFormSize;
			// An empty saved size means no bounds were ever saved, so the form keeps its default
			// start position. Location is restored only together with the size.
			if (!size.IsEmpty) {
				StartPosition = FormStartPosition.Manual;
				Location = Properties.Settings.Default.DataGridViewFormLocation;
				Size = size;
			}
			string sortColumn = Properties.Settings.Default.DataGridViewSortColumn;
			// A saved name that matches no column is ignored. Any saved order other than
			// "Descending" sorts ascending.
			if (!String.IsNullOrEmpty(sortColumn) && grid.Columns[sortColumn] != null) {
				grid.Sort(grid.Columns[sortColumn], Properties.Settings.Default.DataGridViewSortOrder == SortOrder.Descending.ToString() ? ListSortDirection.Descending : ListSortDirection.Ascending);
			}
		}

		/// <summary>The default layout: a few columns shown in a set order, the rest hidden.</summary>
		public static StringCollection DefaultLayout() {
			StringCollection cols = new StringCollection();
			// Hidden columns are numbered from 8 upward, after the shown ones, in columnNames
			// order. For example, Title gives "1,180,True,Title", AlbumArtist gives
			// "8,81,False,AlbumArtist" and Conductor gives "9,81,False,Conductor".
			int hidden = defaultColumns.Length;
			foreach (string name in columnNames) {
				int index = Array.IndexOf(defaultColumns, name);
				cols.Add(String.Format("{0},{1},{2},{3}", index >= 0 ? index : hidden++, name == "Title" || name == "Album" || name == "Artist" ? 180 : 81, index >= 0, name));
			}
			return cols;
		}

		private void ApplyLayout(StringCollection cols) {
			// Entries naming no column are skipped. Display indexes are set in ascending order so
			// that each lands where it was saved.
			System.Collections.Generic.List<string[]> entries = new System.Collections.Generic.List<string[]>();
			foreach (string entry in cols) {
				string[] tuple = entry.Split(',');
				// Entries with fewer than four fields, or naming no column, are dropped. A
				// malformed number or bool still throws in the Parse calls below.
				if (tuple.Length >= 4 && grid.Columns[tuple[3]] != null) entries.Add(tuple);
			}
			// Each DisplayIndex assignment shifts the other columns. Applying the indexes in
			// ascending order stops later assignments from moving columns that were already
			// placed.
			entries.Sort((a, b) => int.Parse(a[0]).CompareTo(int.Parse(b[0])));
			foreach (string[] tuple in entries) {
				DataGridViewColumn col = grid.Columns[tuple[3]];
				col.Width = int.Parse(tuple[1]);
				col.Visible = bool.Parse(tuple[2]);
				// Out-of-range indexes are clamped to the last position. With 31 columns, a saved
				// 40 becomes 30.
				col.DisplayIndex = Math.Min(int.Parse(tuple[0]), grid.Columns.Count - 1);
			}
		}

		private StringCollection CurrentLayout() {
			StringCollection cols = new StringCollection();
			foreach (DataGridViewColumn col in grid.Columns) {
				cols.Add(String.Format("{0},{1},{2},{3}", col.DisplayIndex, col.Width, col.Visible, col.Name));
			}
			return cols;
		}

		private void SaveLayout() {
			Properties.Settings.Default.DataGridViewFormColumns = CurrentLayout();
			// Bounds are saved only in the Normal state, so a maximized or minimized size never
			// replaces the restorable bounds.
			if (WindowState == FormWindowState.Normal) {
				Properties.Settings.Default.DataGridViewFormLocation = Location;
				Properties.Settings.Default.DataGridViewFormSize = Size;
			}
			// An unsorted grid saves "" for the column, which the constructor skips.
			Properties.Settings.Default.DataGridViewSortColumn = grid.SortedColumn == null ? "" : grid.SortedColumn.Name;
			Properties.Settings.Default.DataGridViewSortOrder = grid.SortOrder.ToString();
			Properties.Settings.Default.Save();
		}

		/// <summary>Opens ChooseDetails on the current layout; applies its choice, or the default layout on Retry.</summary>
		public void ChooseColumns() {
			// The current layout is saved first so that the setting holds it while the dialog is
			// open. After OK the layout is read back from that setting.
			SaveLayout();
			using (ChooseDetails cd = new ChooseDetails()) {
				DialogResult result = cd.ShowDialog(this);
				if (result == DialogResult.OK) {
					ApplyLayout(Properties.Settings.Default.DataGridViewFormColumns);
				} else if (result == DialogResult.Retry) {
					// On Retry the default layout is applied and then saved, so the stored setting
					// matches the grid again.
					ApplyLayout(DefaultLayout());
					SaveLayout();
				}
			}
		}

		private void btnChooseDetails_Click(object sender, EventArgs e) {
			ChooseColumns();
		}

		private void DataGridViewForm_FormClosing(object sender, FormClosingEventArgs e) {
			// Closing the form persists the layout, window bounds and sort order.
			SaveLayout();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.grid = new System.Windows.Forms.DataGridView();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.btnChooseDetails = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToOrderColumns = true;
			this.grid.AutoGenerateColumns = false;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.RowHeadersVisible = false;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.TabIndex = 0;
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnChooseDetails });
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.TabIndex = 1;
			// 
			// btnChooseDetails
			// 
			this.btnChooseDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnChooseDetails.Name = "btnChooseDetails";
			this.btnChooseDetails.Text = "Choose Details...";
			this.btnChooseDetails.Click += new System.EventHandler(this.btnChooseDetails_Click);
			// 
			// DataGridViewForm
			// 
			this.ClientSize = new System.Drawing.Size(900, 500);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.toolStrip);
			this.Name = "DataGridViewForm";
			this.Text = "Tracks";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataGridViewForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
