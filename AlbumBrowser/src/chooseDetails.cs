/*
 * Shows a fixed dialog of check boxes, one for each column of the album grid, and keeps them in
 * step with the comma-separated column entries in the DataGridViewFormColumns setting. On load,
 * each entry's visibility text sets the check box it names. On OK, each check box whose state
 * differs rewrites that text, and the collection is saved back to settings. Cancel and the restore
 * button only set DialogResult, so the caller decides what follows. The entries read at load are
 * kept in cols so that OK rewrites the same collection.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using MySecurity;


using System.ComponentModel;
using System.Drawing;
using System.Resources;

namespace AlbumBrowser {
	/// <summary>
	/// Each check box's Name must equal the fourth comma field of a saved column entry, because the
	/// settings are matched to boxes through Controls[name].
	/// </summary>
	public class ChooseDetails: System.Windows.Forms.Form {

		private System.ComponentModel.IContainer components;
		private CheckBox Title;
		private CheckBox Album;
		private CheckBox Artist;
		private CheckBox AlbumArtist;
		private CheckBox Conductor;
		private CheckBox Soloist;
		private CheckBox Band;
		private CheckBox Composer;
		private CheckBox TrackNumber;
		private CheckBox TotalDisks;
		private CheckBox DiskNumber;
		private CheckBox TotalTracks;
		private CheckBox Year;
		private CheckBox Compilation;
		private CheckBox Genre;
		private CheckBox Selected;
		private CheckBox Lyrics;
		private CheckBox Comment;
		private CheckBox GroupHeader;
		private CheckBox Rating;
		private CheckBox Updated;
		private CheckBox DateAdded;
		private CheckBox FullPath;
		private CheckBox Duration;
		private CheckBox LastPlayed;
		private CheckBox PlayCount;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button button1;
		private CheckBox Label;
		private CheckBox CollateType;
		private CheckBox Bonus;
		private CheckBox AlbumSubheader;
		private CheckBox DiskSubheader;

		protected override void Dispose(bool disposing) {

			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);

		}

		/// <summary>
		/// Check boxes not marked Checked here start unticked, but the load step overrides any
		/// check box named in the settings. Track Name is disabled, so the user can't change it,
		/// though a saved False still unticks it on load.
		/// </summary>
		private void InitializeComponent() {

			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChooseDetails));
			this.Title = new System.Windows.Forms.CheckBox();
			this.Album = new System.Windows.Forms.CheckBox();
			this.Artist = new System.Windows.Forms.CheckBox();
			this.AlbumArtist = new System.Windows.Forms.CheckBox();
			this.Conductor = new System.Windows.Forms.CheckBox();
			this.Soloist = new System.Windows.Forms.CheckBox();
			this.Band = new System.Windows.Forms.CheckBox();
			this.Composer = new System.Windows.Forms.CheckBox();
			this.TrackNumber = new System.Windows.Forms.CheckBox();
			this.TotalDisks = new System.Windows.Forms.CheckBox();
			this.DiskNumber = new System.Windows.Forms.CheckBox();
			this.TotalTracks = new System.Windows.Forms.CheckBox();
			this.Year = new System.Windows.Forms.CheckBox();
			this.Compilation = new System.Windows.Forms.CheckBox();
			this.Genre = new System.Windows.Forms.CheckBox();
			this.Selected = new System.Windows.Forms.CheckBox();
			this.Lyrics = new System.Windows.Forms.CheckBox();
			this.Comment = new System.Windows.Forms.CheckBox();
			this.GroupHeader = new System.Windows.Forms.CheckBox();
			this.Rating = new System.Windows.Forms.CheckBox();
			this.Updated = new System.Windows.Forms.CheckBox();
			this.DateAdded = new System.Windows.Forms.CheckBox();
			this.FullPath = new System.Windows.Forms.CheckBox();
			this.Duration = new System.Windows.Forms.CheckBox();
			this.LastPlayed = new System.Windows.Forms.CheckBox();
			this.PlayCount = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.Label = new System.Windows.Forms.CheckBox();
			this.CollateType = new System.Windows.Forms.CheckBox();
			this.Bonus = new System.Windows.Forms.CheckBox();
			this.AlbumSubheader = new System.Windows.Forms.CheckBox();
			this.DiskSubheader = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// Title
			// 
			this.Title.AutoSize = true;
			this.Title.Checked = true;
			this.Title.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Title.Enabled = false;
			this.Title.Location = new System.Drawing.Point(13, 13);
			this.Title.Name = "Title";
			this.Title.Size = new System.Drawing.Size(85, 17);
			this.Title.TabIndex = 0;
			this.Title.Text = "Track Name";
			this.Title.UseVisualStyleBackColor = true;
			// 
			// Album
			// 
			this.Album.AutoSize = true;
			this.Album.Checked = true;
			this.Album.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Album.Location = new System.Drawing.Point(13, 37);
			this.Album.Name = "Album";
			this.Album.Size = new System.Drawing.Size(86, 17);
			this.Album.TabIndex = 1;
			this.Album.Text = "Album Name";
			this.Album.UseVisualStyleBackColor = true;
			// 
			// Artist
			// 
			this.Artist.AutoSize = true;
			this.Artist.Checked = true;
			this.Artist.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Artist.Location = new System.Drawing.Point(13, 61);
			this.Artist.Name = "Artist";
			this.Artist.Size = new System.Drawing.Size(49, 17);
			this.Artist.TabIndex = 2;
			this.Artist.Text = "Artist";
			this.Artist.UseVisualStyleBackColor = true;
			// 
			// AlbumArtist
			// 
			this.AlbumArtist.AutoSize = true;
			this.AlbumArtist.Checked = true;
			this.AlbumArtist.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AlbumArtist.Location = new System.Drawing.Point(13, 85);
			this.AlbumArtist.Name = "AlbumArtist";
			this.AlbumArtist.Size = new System.Drawing.Size(81, 17);
			this.AlbumArtist.TabIndex = 3;
			this.AlbumArtist.Text = "Album Artist";
			this.AlbumArtist.UseVisualStyleBackColor = true;
			// 
			// Conductor
			// 
			this.Conductor.AutoSize = true;
			this.Conductor.Location = new System.Drawing.Point(13, 200);
			this.Conductor.Name = "Conductor";
			this.Conductor.Size = new System.Drawing.Size(75, 17);
			this.Conductor.TabIndex = 7;
			this.Conductor.Text = "Conductor";
			this.Conductor.UseVisualStyleBackColor = true;
			// 
			// Soloist
			// 
			this.Soloist.AutoSize = true;
			this.Soloist.Location = new System.Drawing.Point(13, 176);
			this.Soloist.Name = "Soloist";
			this.Soloist.Size = new System.Drawing.Size(82, 17);
			this.Soloist.TabIndex = 6;
			this.Soloist.Text = "Performer(s)";
			this.Soloist.UseVisualStyleBackColor = true;
			// 
			// Band
			// 
			this.Band.AutoSize = true;
			this.Band.Location = new System.Drawing.Point(13, 152);
			this.Band.Name = "Band";
			this.Band.Size = new System.Drawing.Size(108, 17);
			this.Band.TabIndex = 5;
			this.Band.Text = "Band / Ensemble";
			this.Band.UseVisualStyleBackColor = true;
			// 
			// Composer
			// 
			this.Composer.AutoSize = true;
			this.Composer.Checked = true;
			this.Composer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Composer.Location = new System.Drawing.Point(12, 129);
			this.Composer.Name = "Composer";
			this.Composer.Size = new System.Drawing.Size(73, 17);
			this.Composer.TabIndex = 4;
			this.Composer.Text = "Composer";
			this.Composer.UseVisualStyleBackColor = true;
			// 
			// TrackNumber
			// 
			this.TrackNumber.AutoSize = true;
			this.TrackNumber.Checked = true;
			this.TrackNumber.CheckState = System.Windows.Forms.CheckState.Checked;
			this.TrackNumber.Location = new System.Drawing.Point(149, 14);
			this.TrackNumber.Name = "TrackNumber";
			this.TrackNumber.Size = new System.Drawing.Size(94, 17);
			this.TrackNumber.TabIndex = 8;
			this.TrackNumber.Text = "Track Number";
			this.TrackNumber.UseVisualStyleBackColor = true;
			// 
			// TotalDisks
			// 
			this.TotalDisks.AutoSize = true;
			this.TotalDisks.Location = new System.Drawing.Point(149, 85);
			this.TotalDisks.Name = "TotalDisks";
			this.TotalDisks.Size = new System.Drawing.Size(79, 17);
			this.TotalDisks.TabIndex = 11;
			this.TotalDisks.Text = "Total Discs";
			this.TotalDisks.UseVisualStyleBackColor = true;
			// 
			// DiskNumber
			// 
			this.DiskNumber.AutoSize = true;
			this.DiskNumber.Checked = true;
			this.DiskNumber.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DiskNumber.Location = new System.Drawing.Point(149, 61);
			this.DiskNumber.Name = "DiskNumber";
			this.DiskNumber.Size = new System.Drawing.Size(87, 17);
			this.DiskNumber.TabIndex = 10;
			this.DiskNumber.Text = "Disc Number";
			this.DiskNumber.UseVisualStyleBackColor = true;
			// 
			// TotalTracks
			// 
			this.TotalTracks.AutoSize = true;
			this.TotalTracks.Checked = true;
			this.TotalTracks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.TotalTracks.Location = new System.Drawing.Point(149, 37);
			this.TotalTracks.Name = "TotalTracks";
			this.TotalTracks.Size = new System.Drawing.Size(86, 17);
			this.TotalTracks.TabIndex = 9;
			this.TotalTracks.Text = "Total Tracks";
			this.TotalTracks.UseVisualStyleBackColor = true;
			// 
			// Year
			// 
			this.Year.AutoSize = true;
			this.Year.Checked = true;
			this.Year.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Year.Location = new System.Drawing.Point(149, 200);
			this.Year.Name = "Year";
			this.Year.Size = new System.Drawing.Size(48, 17);
			this.Year.TabIndex = 15;
			this.Year.Text = "Year";
			this.Year.UseVisualStyleBackColor = true;
			// 
			// Compilation
			// 
			this.Compilation.AutoSize = true;
			this.Compilation.Location = new System.Drawing.Point(149, 152);
			this.Compilation.Name = "Compilation";
			this.Compilation.Size = new System.Drawing.Size(103, 17);
			this.Compilation.TabIndex = 13;
			this.Compilation.Text = "Compilation Flag";
			this.Compilation.UseVisualStyleBackColor = true;
			// 
			// Genre
			// 
			this.Genre.AutoSize = true;
			this.Genre.Checked = true;
			this.Genre.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Genre.Location = new System.Drawing.Point(149, 176);
			this.Genre.Name = "Genre";
			this.Genre.Size = new System.Drawing.Size(55, 17);
			this.Genre.TabIndex = 14;
			this.Genre.Text = "Genre";
			this.Genre.UseVisualStyleBackColor = true;
			// 
			// Selected
			// 
			this.Selected.AutoSize = true;
			this.Selected.Location = new System.Drawing.Point(149, 129);
			this.Selected.Name = "Selected";
			this.Selected.Size = new System.Drawing.Size(84, 17);
			this.Selected.TabIndex = 12;
			this.Selected.Text = "Include Flag";
			this.Selected.UseVisualStyleBackColor = true;
			// 
			// Lyrics
			// 
			this.Lyrics.AutoSize = true;
			this.Lyrics.Location = new System.Drawing.Point(295, 85);
			this.Lyrics.Name = "Lyrics";
			this.Lyrics.Size = new System.Drawing.Size(53, 17);
			this.Lyrics.TabIndex = 19;
			this.Lyrics.Text = "Lyrics";
			this.Lyrics.UseVisualStyleBackColor = true;
			// 
			// Comment
			// 
			this.Comment.AutoSize = true;
			this.Comment.Location = new System.Drawing.Point(295, 61);
			this.Comment.Name = "Comment";
			this.Comment.Size = new System.Drawing.Size(70, 17);
			this.Comment.TabIndex = 18;
			this.Comment.Text = "Comment";
			this.Comment.UseVisualStyleBackColor = true;
			// 
			// GroupHeader
			// 
			this.GroupHeader.AutoSize = true;
			this.GroupHeader.Location = new System.Drawing.Point(295, 37);
			this.GroupHeader.Name = "GroupHeader";
			this.GroupHeader.Size = new System.Drawing.Size(124, 17);
			this.GroupHeader.TabIndex = 17;
			this.GroupHeader.Text = "Track Group Header";
			this.GroupHeader.UseVisualStyleBackColor = true;
			// 
			// Rating
			// 
			this.Rating.AutoSize = true;
			this.Rating.Checked = true;
			this.Rating.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Rating.Location = new System.Drawing.Point(295, 14);
			this.Rating.Name = "Rating";
			this.Rating.Size = new System.Drawing.Size(57, 17);
			this.Rating.TabIndex = 16;
			this.Rating.Text = "Rating";
			this.Rating.UseVisualStyleBackColor = true;
			// 
			// Updated
			// 
			this.Updated.AutoSize = true;
			this.Updated.Location = new System.Drawing.Point(295, 200);
			this.Updated.Name = "Updated";
			this.Updated.Size = new System.Drawing.Size(93, 17);
			this.Updated.TabIndex = 23;
			this.Updated.Text = "Date Updated";
			this.Updated.UseVisualStyleBackColor = true;
			// 
			// DateAdded
			// 
			this.DateAdded.AutoSize = true;
			this.DateAdded.Checked = true;
			this.DateAdded.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DateAdded.Location = new System.Drawing.Point(295, 176);
			this.DateAdded.Name = "DateAdded";
			this.DateAdded.Size = new System.Drawing.Size(83, 17);
			this.DateAdded.TabIndex = 22;
			this.DateAdded.Text = "Date Added";
			this.DateAdded.UseVisualStyleBackColor = true;
			// 
			// FullPath
			// 
			this.FullPath.AutoSize = true;
			this.FullPath.Location = new System.Drawing.Point(295, 152);
			this.FullPath.Name = "FullPath";
			this.FullPath.Size = new System.Drawing.Size(67, 17);
			this.FullPath.TabIndex = 21;
			this.FullPath.Text = "File Path";
			this.FullPath.UseVisualStyleBackColor = true;
			// 
			// Duration
			// 
			this.Duration.AutoSize = true;
			this.Duration.Checked = true;
			this.Duration.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Duration.Location = new System.Drawing.Point(295, 129);
			this.Duration.Name = "Duration";
			this.Duration.Size = new System.Drawing.Size(66, 17);
			this.Duration.TabIndex = 20;
			this.Duration.Text = "Duration";
			this.Duration.UseVisualStyleBackColor = true;
			// 
			// LastPlayed
			// 
			this.LastPlayed.AutoSize = true;
			this.LastPlayed.Location = new System.Drawing.Point(449, 37);
			this.LastPlayed.Name = "LastPlayed";
			this.LastPlayed.Size = new System.Drawing.Size(81, 17);
			this.LastPlayed.TabIndex = 25;
			this.LastPlayed.Text = "Last Played";
			this.LastPlayed.UseVisualStyleBackColor = true;
			// 
			// PlayCount
			// 
			this.PlayCount.AutoSize = true;
			this.PlayCount.Location = new System.Drawing.Point(449, 13);
			this.PlayCount.Name = "PlayCount";
			this.PlayCount.Size = new System.Drawing.Size(77, 17);
			this.PlayCount.TabIndex = 24;
			this.PlayCount.Text = "Play Count";
			this.PlayCount.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(376, 229);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(94, 23);
			this.btnOK.TabIndex = 100;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(479, 229);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(94, 23);
			this.btnCancel.TabIndex = 101;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.AutoSize = true;
			this.button1.Location = new System.Drawing.Point(12, 229);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(142, 23);
			this.button1.TabIndex = 102;
			this.button1.Text = "Restore Default Layout ...";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Label
			// 
			this.Label.AutoSize = true;
			this.Label.Location = new System.Drawing.Point(449, 61);
			this.Label.Name = "Label";
			this.Label.Size = new System.Drawing.Size(52, 17);
			this.Label.TabIndex = 26;
			this.Label.Text = "Label";
			this.Label.UseVisualStyleBackColor = true;
			// 
			// CollateType
			// 
			this.CollateType.AutoSize = true;
			this.CollateType.Location = new System.Drawing.Point(450, 85);
			this.CollateType.Name = "CollateType";
			this.CollateType.Size = new System.Drawing.Size(117, 17);
			this.CollateType.TabIndex = 27;
			this.CollateType.Text = "Album Organisation";
			this.CollateType.UseVisualStyleBackColor = true;
			// 
			// Bonus
			// 
			this.Bonus.AutoSize = true;
			this.Bonus.Location = new System.Drawing.Point(449, 129);
			this.Bonus.Name = "Bonus";
			this.Bonus.Size = new System.Drawing.Size(110, 17);
			this.Bonus.TabIndex = 28;
			this.Bonus.Text = "Bonus Track Flag";
			this.Bonus.UseVisualStyleBackColor = true;
			// 
			// AlbumSubheader
			// 
			this.AlbumSubheader.AutoSize = true;
			this.AlbumSubheader.Location = new System.Drawing.Point(449, 152);
			this.AlbumSubheader.Name = "AlbumSubheader";
			this.AlbumSubheader.Size = new System.Drawing.Size(115, 17);
			this.AlbumSubheader.TabIndex = 103;
			this.AlbumSubheader.Text = "Album Sub-Header";
			this.AlbumSubheader.UseVisualStyleBackColor = true;
			// 
			// DiskSubheader
			// 
			this.DiskSubheader.AutoSize = true;
			this.DiskSubheader.Location = new System.Drawing.Point(449, 176);
			this.DiskSubheader.Name = "DiskSubheader";
			this.DiskSubheader.Size = new System.Drawing.Size(107, 17);
			this.DiskSubheader.TabIndex = 104;
			this.DiskSubheader.Text = "Disc Sub-Header";
			this.DiskSubheader.UseVisualStyleBackColor = true;
			// 
			// ChooseDetails
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(587, 263);
			this.ControlBox = false;
			this.Controls.Add(this.DiskSubheader);
			this.Controls.Add(this.AlbumSubheader);
			this.Controls.Add(this.Bonus);
			this.Controls.Add(this.CollateType);
			this.Controls.Add(this.Label);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.LastPlayed);
			this.Controls.Add(this.PlayCount);
			this.Controls.Add(this.Updated);
			this.Controls.Add(this.DateAdded);
			this.Controls.Add(this.FullPath);
			this.Controls.Add(this.Duration);
			this.Controls.Add(this.Lyrics);
			this.Controls.Add(this.Comment);
			this.Controls.Add(this.GroupHeader);
			this.Controls.Add(this.Rating);
			this.Controls.Add(this.Year);
			this.Controls.Add(this.Compilation);
			this.Controls.Add(this.Genre);
			this.Controls.Add(this.Selected);
			this.Controls.Add(this.TotalDisks);
			this.Controls.Add(this.DiskNumber);
			this.Controls.Add(this.TotalTracks);
			this.Controls.Add(this.TrackNumber);
			this.Controls.Add(this.Conductor);
			this.Controls.Add(this.Soloist);
			this.Controls.Add(this.Band);
			this.Controls.Add(this.Composer);
			this.Controls.Add(this.AlbumArtist);
			this.Controls.Add(this.Artist);
			this.Controls.Add(this.Album);
			this.Controls.Add(this.Title);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ChooseDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Choose Details";
			this.Load += new System.EventHandler(this.ChooseDetails_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public ChooseDetails() {
			InitializeComponent();
		}

		/// <summary>
		/// Holds the collection read from settings in ChooseDetails_Load; btnOK_Click edits its
		/// entries in place and writes the same collection back.
		/// </summary>
		private StringCollection cols;

		private void ChooseDetails_Load(object sender, System.EventArgs e) {

			CustomFunctions.LogDebug.WriteLine("ChooseDetails.Load: Checking Saved Visibility:");

			// Each entry is comma separated with at least four fields: field 2 holds "True" or
			// "False" and field 3 the check box name.
			cols = AlbumBrowser.Properties.Settings.Default.DataGridViewFormColumns;

			//Go through the list, setting the required visibilty for each
			for (int i = 0; i < cols.Count; i++) {

				CustomFunctions.LogDebug.WriteLine(". {0}", cols[i]);

				//break the list item into tuples
				string[] tuple = cols[i].Split(',');

				//break the list item preview, name, ...
				string name = tuple[3];
				string visible = tuple[2];

				//Change the visibility of the control
				CheckBox nCtl = (CheckBox)this.Controls[name];
				// Entries naming no check box are skipped. A visibility text other than true or
				// false makes bool.Parse throw.
				if (nCtl != null) nCtl.Checked = bool.Parse(visible);

			}

		}

		/// <summary>
		/// This relies on cols having been loaded by ChooseDetails_Load.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e) {

			CustomFunctions.LogDebug.WriteLine("ChooseDetails: Saving Visibility:");

			//Go through the list, setting the required visibilty for each
			for (int i = 0; i < cols.Count; i++) {

				//break the list item into tuples
				string[] tuple = cols[i].Split(',');

				//break the list item preview, name, ...
				string name = tuple[3];
				string visible = tuple[2];

				//Change the visibility of the control
				CheckBox nCtl = (CheckBox)this.Controls[name];
				if (nCtl != null) {
					// Only entries whose state changed are rewritten. Example: field 2 reads
					// "False" and the box is ticked, so Replace swaps that text for
					// Checked.ToString(), giving "True".
					if (nCtl.Checked != bool.Parse(visible)) {
						cols[i] = cols[i].Replace(visible, nCtl.Checked.ToString());
					}
				}

				CustomFunctions.LogDebug.WriteLine(". {0}", cols[i]);

			}

			// Settings are written only on OK, so Cancel and Retry leave the saved layout as it
			// was.
			AlbumBrowser.Properties.Settings.Default.DataGridViewFormColumns = cols;
			// Save writes the settings to storage so the choice outlasts this session.
			AlbumBrowser.Properties.Settings.Default.Save();

			// Setting DialogResult on a form shown with ShowDialog closes it and returns this
			// value to the caller.
			DialogResult = DialogResult.OK;

		}

		private void btnCancel_Click(object sender, System.EventArgs e) {

			DialogResult = DialogResult.Cancel;

		}

		private void button1_Click(object sender, System.EventArgs e) {

			// Nothing is reset here. The caller must treat Retry as a request for the default
			// layout.
			DialogResult = DialogResult.Retry;

		}

	}

}
