/*
 * Options dialog handlers: Options_Load copies saved settings, tag database rows, watch folders
 * and reference tables into the controls, and Save checks tag names, commits grid edits, writes
 * everything back and pushes the new values into the running program. Tag controls are found by
 * name, tag{N} and tag{N}label for N from 1 to TagCount, and a tag's custom image lives in
 * html\tag{N}.gif. The grids edit the shared tables directly, so the saved flag, set only at the
 * end of Save, tells the closing handler whether to roll those tables back. Default images are
 * captured in the constructor, before Options_Load can replace them from disk.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using MP3db;

namespace AlbumBrowser
{
    public partial class Options
    {
        /// <summary>
        /// tag numbers run from 1 to TagCount, and every loop over tags uses this range
        /// </summary>
        private const int TagCount = 48;

        private HTMLGenerator hgen;
        private string amazonServer;
        private bool saved = false;
        /// <summary>
        /// indexed by tag number, so slot 0 is unused and the array is one longer than TagCount; a
        /// reset uses it to restore an image after a drop has replaced it
        /// </summary>
        private Image[] defaultTagImages = new Image[TagCount + 1];

        public Options(HTMLGenerator _hgen)
        {
            InitializeComponent();
            hgen = _hgen;
            for (int n = 1; n <= TagCount; n++)
            {
                // read right after InitializeComponent, before Options_Load loads html\tag{N}.gif,
                // so these are the designer's images
                defaultTagImages[n] = tagBox(n).Image;
            }
        }

        #region Tags

        private CheckBox tagBox(int n)
        {
            // looked up by Name within tagsPanel only, so the designer names must follow the
            // tag{N} pattern
            return (CheckBox)tagsPanel.Controls["tag" + n];
        }

        private TextBox tagName(int n)
        {
            return (TextBox)tagsPanel.Controls["tag" + n + "label"];
        }

        // tag{N} and tag{N}label both give N
        private static int tagNo(Control c)
        {
            // every digit in the name is kept in order, so "tag12label" gives "12" and 12
            string digits = "";
            foreach (char ch in c.Name)
            {
                if (char.IsDigit(ch))
                {
                    digits += ch;
                }
            }
            return int.Parse(digits);
        }

        private static string tagFile(int n)
        {
            // plain concatenation, so htmlFolder must already end with a path separator
            return HTMLGenerator.htmlFolder + "tag" + n + ".gif";
        }

        // through streams, which take the program's backslash paths where the image codecs do not
        private static void saveTagImage(int n, Image image)
        {
            using (FileStream fs = File.Create(tagFile(n)))
            {
                image.Save(fs, ImageFormat.Gif);
            }
        }

        private static Image loadImage(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                using (Image image = Image.FromStream(fs))
                {
                    // copying into a new Bitmap lets both the stream and the image built from it
                    // be disposed, so the file is not held open and can later be deleted or
                    // overwritten by a reset or a drop
                    return new Bitmap(image);
                }
            }
        }

        // a category, and a tag in use, must have a name
        private bool tagNameRefused(TextBox t)
        {
            // the short-circuit keeps tagNo from ever running on cat1, cat2 or cat3, whose digit
            // would otherwise be read as a tag number
            bool needed = (t == cat1 || t == cat2 || t == cat3) || tagBox(tagNo(t)).Checked;
            if (needed && t.Text.Trim() == "")
            {
                status.Text = "A tag in use, and each category, needs a name.";
                return true;
            }
            return false;
        }

        private void tagValidating(object sender, CancelEventArgs e)
        {
            if (tagNameRefused((TextBox)sender))
            {
                // cancelling keeps the focus in the box until it has a name
                e.Cancel = true;
            }
        }

        private void tagCheck(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            // the name box can be edited only while its tag is in use; Options_Load also calls
            // this for each tag to set the starting state
            tagName(tagNo(c)).Enabled = c.Checked;
        }

        private void tagDragEnter(object sender, DragEventArgs e)
        {
            // anything other than a file drop shows the no-drop cursor, and no DragDrop follows
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        // the dropped image, at the height of the standard tag images, becomes html\tag{N}.gif
        private void tagDragDrop(object sender, DragEventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            try
            {
                Image image;
                using (Image dropped = loadImage(files[0]))
                {
                    // only the first dropped file is used; it is scaled to 16 pixels high with its
                    // proportions kept, using integer division, so 100x50 gives 100*16/50 = 32
                    // wide, and a 10x400 image gives 0, which is raised to 1
                    image = new Bitmap(dropped, Math.Max(1, dropped.Width * 16 / dropped.Height), 16);
                }
                // written at once rather than at Save, so the new image stays even if the dialog
                // is closed without saving
                saveTagImage(tagNo(c), image);
                c.Image = image;
            }
            catch (Exception ex)
            {
                // a file that cannot be read or written is only reported here; if loading fails,
                // the box keeps its old image
                status.Text = "Cannot use " + files[0] + " : " + ex.Message;
            }
        }

        private void resetImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SourceControl is the control the menu was opened on, either the tag box or its name
            // box; tagNo gives the same N for both
            int n = tagNo(tagMenu.SourceControl);
            if (File.Exists(tagFile(n)))
            {
                File.Delete(tagFile(n));
            }
            // when the designer gave no image, the box is left empty and no file is written
            tagBox(n).Image = defaultTagImages[n];
            if (defaultTagImages[n] != null)
            {
                saveTagImage(n, defaultTagImages[n]);
            }
        }

        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int n = tagNo(tagMenu.SourceControl);
            if (MessageBox.Show("Clear the tag \"" + tagName(n).Text + "\" from all tracks and albums?", "Clear Tag",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            status.Text = "Tag \"" + tagName(n).Text + "\" cleared from " + clearTag(n) + " tracks.";
        }

        private static int clearTag(int n)
        {
            int cleared = 0;
            // rows are read straight from the table; deleted rows are skipped because reading a
            // deleted row's fields throws
            foreach (MusicDB.TrackRow r in MyMusic.MusicDatabase.Track.Rows)
            {
                if (r.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                Track t = new Track(0, r);
                // GetTags is indexed from zero, so tag N sits at index N-1
                if (t.GetTags()[n - 1])
                {
                    t.SetTagNo((short)n, false);
                    cleared++;
                }
            }
            // the database is saved once after the loop, even when no track was cleared
            MyMusic.SaveMusicDB(false, true);
            return cleared;
        }

        // a name is checked by tagValidating when its box is left
        private void cat2_TextChanged(object sender, EventArgs e)
        {
        }

        private void tag4label_TextChanged(object sender, EventArgs e)
        {
        }

        private void tag6label_TextChanged(object sender, EventArgs e)
        {
        }

        private void tag11label_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Artwork

        private void copyArt_CheckedChanged(object sender, EventArgs e)
        {
            label45.Visible = copyArt.Checked;
        }

        private void btnClearArt_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Clear all cached artwork now?", "Clear All Artwork", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // ClearArtwork runs on the UI thread, so the dialog does not respond until it returns,
            // and the wait cursor covers that time
            Cursor = Cursors.WaitCursor;
            AlbumDataManager.ClearArtwork();
            Cursor = Cursors.Default;
            status.Text = "All artwork cleared.";
        }

        #endregion

        #region Players / Misc

        private void amazon_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            // CheckedChanged fires for both the button being unchecked and the one being checked;
            // only the checked one sets the server
            if (rb.Checked)
            {
                // each button's text is "amazon" followed by a suffix, and only the suffix is
                // kept, matching how Options_Load picks the button
                amazonServer = rb.Text.Substring("amazon".Length);
            }
        }

        // muso needs a player to check for
        private void playerCheck(CheckBox c)
        {
            // runs after the change, so if this uncheck left no player, the same box is checked
            // again; that raises CheckedChanged once more, which now passes; cbFoobar does not
            // count toward this rule
            if (!cbWinamp.Checked && !cbiTunes.Checked && !cbSlimserver.Checked)
            {
                c.Checked = true;
                status.Text = "muso needs at least one player.";
            }
        }

        private void cbWinamp_CheckedChanged(object sender, EventArgs e)
        {
            playerCheck(cbWinamp);
        }

        private void cbiTunes_CheckedChanged(object sender, EventArgs e)
        {
            playerCheck(cbiTunes);
        }

        private void cbSlimServer_CheckedChanged(object sender, EventArgs e)
        {
            playerCheck(cbSlimserver);
            // the SlimServer page can be used only while that player is chosen
            tabPage9.Enabled = cbSlimserver.Checked;
        }

        #endregion

        #region Classical

        private void classical_CheckedChanged(object sender, EventArgs e)
        {
            // the three classical lists are shown only in specialized mode
            classicalGenreBox.Visible = classicalSpecialized.Checked;
            classicalPeriodsBox.Visible = classicalSpecialized.Checked;
            classicalComposersBox.Visible = classicalSpecialized.Checked;
        }

        private void classicalComposersBox_Enter(object sender, EventArgs e)
        {
        }

        #endregion

        #region Load and Save

        private static string opacityFile(string theme)
        {
            return HTMLGenerator.htmlFolder + "bg_" + theme + ".txt";
        }

        private void Options_Load(object sender, EventArgs e)
        {
            Properties.Settings s = Properties.Settings.Default;

            // Music Sources
            dataGridView1.DataSource = MP3Scanner.MusicFolders.WatchFolders;
            SSPort.Value = s.ssPort;
            msPort.Value = s.msPort;
            WSPort.Value = s.wsPort;

            // Album Collation
            albumsInSet.Value = s.AlbumsInSet;
            AlbumMinTracks.Value = s.AlbumQualification;
            AlbumMinDuration.Value = s.AlbumQualificationDuration;

            // Appearance
            headingSize.Value = s.headingFontSize;
            artistSize.Value = s.artistFontSize;
            albumSize.Value = s.albumFontSize;
            webSize.Value = s.webFontSize;
            if (File.Exists(opacityFile(s.Theme)))
            {
                // the file holds an opacity as a whole number; without the file the control keeps
                // its designer value
                opacity.Value = int.Parse(File.ReadAllText(opacityFile(s.Theme)).Trim());
            }

            // Tags
            TagDB.TagCategoryRow cats = MyMusic.TagDatabase.TagCategory[0];
            cat1.Text = cats.Category1;
            cat2.Text = cats.Category2;
            cat3.Text = cats.Category3;
            for (int n = 1; n <= TagCount; n++)
            {
                TagDB.TagsRow r = MyMusic.TagDatabase.Tags.FindByTagNo((short)n);
                // a tag with no row shows as unused and unnamed
                tagBox(n).Checked = (r != null && r.TagInUse);
                tagName(n).Text = (r == null || r.IsTagNameNull()) ? "" : r.TagName;
                // setting Checked raises CheckedChanged only when the value changes, so the
                // handler is called directly to set the name box's state in every case; the same
                // reason applies to the calls below
                tagCheck(tagBox(n), EventArgs.Empty);
                if (File.Exists(tagFile(n)))
                {
                    // a saved custom image replaces the designer image for this tag
                    tagBox(n).Image = loadImage(tagFile(n));
                }
            }

            // Artwork
            fileSpec.Text = s.fileSpec;
            autoWeb.Checked = s.autoWeb;
            showArtworkOther.Checked = s.otherAlbumsArtwork;
            copyArt.Checked = s.copyArt;
            copyArt_CheckedChanged(copyArt, EventArgs.Empty);

            // Players / Misc
            cbWinamp.Checked = s.playerWinamp;
            cbiTunes.Checked = s.playerItunes;
            cbSlimserver.Checked = s.playerSS;
            cbFoobar.Checked = s.playerFoobar;
            cbSlimServer_CheckedChanged(cbSlimserver, EventArgs.Empty);
            amazonServer = s.amazonServer;
            foreach (RadioButton rb in amazonBox.Controls)
            {
                // setting Checked raises amazon_CheckedChanged, which sets amazonServer to the
                // same value; if no button's text matches, none is checked and the stored value is
                // kept
                rb.Checked = (rb.Text == "amazon" + amazonServer);
            }
            magicNumber.Value = s.magicNumber;

            // Classical
            classicalSpecialized.Checked = s.classicalSpecialized;
            classical_CheckedChanged(classicalSpecialized, EventArgs.Empty);
            genreView.DataSource = MyMusic.ReferenceDatabase.ClassicalGenre;
            periodView.DataSource = MyMusic.ReferenceDatabase.ClassicalPeriod;
            composerView.DataSource = MyMusic.ReferenceDatabase.Composer;

            // Artist Sort Names
            sortGrid.AutoGenerateColumns = false;
            sortGrid.DataSource = MyMusic.MusicDatabase.ArtistSort;

            // General
            showSplash.Checked = s.showSplash;
        }

        // the grid's empty new row is not kept (under Mono the grid may stand on its new row while
        // the row typed before it is still the current edit: that one is kept)
        private void endEdit(DataGridView grid)
        {
            grid.EndEdit();
            // && binds tighter than ||, so a null current row, as in an empty grid, also takes the
            // cancel branch
            if (grid.CurrentRow == null || grid.CurrentRow.IsNewRow && grid.CurrentRow.Index == BindingContext[grid.DataSource].Position)
            {
                BindingContext[grid.DataSource].CancelCurrentEdit();
            }
            else
            {
                BindingContext[grid.DataSource].EndCurrentEdit();
            }
        }

        private void lnkSaveOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // the first refused name stops the save before anything is written and moves the user
            // to that box on the Tags page
            foreach (Control c in tagsPanel.Controls)
            {
                if (c is TextBox && tagNameRefused((TextBox)c))
                {
                    OptionTabs.SelectedTab = pageTags;
                    c.Focus();
                    return;
                }
            }
            // pending grid edits are committed before the tables are saved below, so the saved
            // tables include them
            endEdit(dataGridView1);
            endEdit(genreView);
            endEdit(periodView);
            endEdit(composerView);
            endEdit(sortGrid);

            Properties.Settings s = Properties.Settings.Default;
            // compared before the settings are overwritten; only changes to the album rules or the
            // classical mode need the albums collated again
            bool recollate = s.AlbumQualification != (int)AlbumMinTracks.Value
                || s.AlbumQualificationDuration != (int)AlbumMinDuration.Value
                || s.classicalSpecialized != classicalSpecialized.Checked;

            s.ssPort = (int)SSPort.Value;
            s.msPort = (int)msPort.Value;
            s.wsPort = (int)WSPort.Value;
            s.AlbumsInSet = (int)albumsInSet.Value;
            s.AlbumQualification = (int)AlbumMinTracks.Value;
            s.AlbumQualificationDuration = (int)AlbumMinDuration.Value;
            s.headingFontSize = headingSize.Value;
            s.artistFontSize = artistSize.Value;
            s.albumFontSize = albumSize.Value;
            s.webFontSize = webSize.Value;
            s.fileSpec = fileSpec.Text;
            s.autoWeb = autoWeb.Checked;
            s.otherAlbumsArtwork = showArtworkOther.Checked;
            s.copyArt = copyArt.Checked;
            s.playerWinamp = cbWinamp.Checked;
            s.playerItunes = cbiTunes.Checked;
            s.playerSS = cbSlimserver.Checked;
            s.playerFoobar = cbFoobar.Checked;
            s.amazonServer = amazonServer;
            s.magicNumber = (int)magicNumber.Value;
            s.classicalSpecialized = classicalSpecialized.Checked;
            s.showSplash = showSplash.Checked;
            s.Save();

            // the running program takes the new values without a restart
            MyMusic.CopyArt = copyArt.Checked;
            MyMusic.ClassicalSpecialized = classicalSpecialized.Checked;
            hgen.RegisterFileSpec(fileSpec.Text);
            hgen.RegisterOtherArtwork(showArtworkOther.Checked);
            AlbumDataManager.InitAlbumDataManager(amazonServer);

            TagDB.TagCategoryRow cats = MyMusic.TagDatabase.TagCategory[0];
            cats.Category1 = cat1.Text.Trim();
            cats.Category2 = cat2.Text.Trim();
            cats.Category3 = cat3.Text.Trim();
            for (int n = 1; n <= TagCount; n++)
            {
                MyMusic.SetTag((short)n, tagName(n).Text.Trim(), tagBox(n).Checked);
                // an image with no file yet, such as a designer image, is written here; dropped
                // and reset images were already written when they were changed
                if (tagBox(n).Image != null && !File.Exists(tagFile(n)))
                {
                    saveTagImage(n, tagBox(n).Image);
                }
            }
            MyMusic.SaveTags();

            // the opacity of the theme's background image, html\bg_{Theme}.png
            if (File.Exists(HTMLGenerator.htmlFolder + "bg_" + s.Theme + ".png"))
            {
                File.WriteAllText(opacityFile(s.Theme), ((int)opacity.Value).ToString());
            }
            // the font names and cases come from settings this dialog does not edit, together with
            // the sizes saved above
            hgen.SetAppearance(s.Theme,
                s.webFont, s.webFontSize,
                s.headingFont, s.headingFontSize, s.headingCase,
                s.artistFont, s.artistFontSize, s.artistCase,
                s.albumFont, s.albumFontSize, s.albumCase);

            // a new folder is scanned with its subfolders; a row without a folder is dropped
            foreach (Watches.WatchFoldersRow r in MP3Scanner.MusicFolders.WatchFolders.Select())
            {
                if (r.IsFolderNull() || r.Folder.Trim() == "")
                {
                    r.Delete();
                }
                else
                {
                    // a new row that was left blank gets the defaults: scan subfolders, no quick
                    // check
                    if (r.IsIncludeNull())
                    {
                        r.Include = true;
                    }
                    if (r.IsQuickCheckNull())
                    {
                        r.QuickCheck = false;
                    }
                }
            }
            // makes the deletions final and marks the kept rows unchanged before the folders are
            // written
            MP3Scanner.MusicFolders.AcceptChanges();
            MP3Scanner.SaveWatchFolders();

            MyMusic.SaveReferenceDB();
            MyMusic.SaveMusicDB(false);
            if (recollate)
            {
                // uses the values just saved to settings
                MyMusic.CollateAlbums(s.AlbumQualification, s.AlbumQualificationDuration);
            }

            // set before Close, so Options_FormClosing does not roll back the tables that were
            // just saved
            saved = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        // closing without Save drops what was edited in the grids
        private void Options_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!saved)
            {
                dataGridView1.CancelEdit();
                genreView.CancelEdit();
                periodView.CancelEdit();
                composerView.CancelEdit();
                sortGrid.CancelEdit();
                // RejectChanges returns each table to its last accepted state, undoing rows added,
                // edited or deleted in the grids
                MP3Scanner.MusicFolders.WatchFolders.RejectChanges();
                MyMusic.ReferenceDatabase.ClassicalGenre.RejectChanges();
                MyMusic.ReferenceDatabase.ClassicalPeriod.RejectChanges();
                MyMusic.ReferenceDatabase.Composer.RejectChanges();
                MyMusic.MusicDatabase.ArtistSort.RejectChanges();
                // a refused tag name does not keep the dialog open
                e.Cancel = false;
            }
        }

        #endregion
    }
}
