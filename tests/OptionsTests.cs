/*
 * Drives the Options dialog through its controls and private handlers, then checks that a save
 * reaches the program's statics, the tag, watch-folder and reference data, the generated pages and
 * the stored settings. Each test builds a library with Open, finds controls by name with C,
 * changes them, and saves by invoking the save link handler through reflection. A saved dialog
 * disposes itself, while a refused save leaves it open with a status message. Reopen builds a
 * second dialog over the same library, so matching values prove a round trip. Dispose puts the
 * settings and the touched statics back after every test.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlbumBrowser;
using MP3db;
using Xunit;

namespace Tests
{
    /// <summary>The Options dialog, created directly (behind the licence check) over a library in a temp folder.</summary>
    [Collection("MyMusic")]
    public class OptionsTests : IDisposable
    {
        /// <summary>
        /// Built once in Reopen together with the theme copy and then reused by every test, so each
        /// save writes pages and the tag bar through this same generator.
        /// </summary>
        static HTMLGenerator hgen;

        // the settings and the program's statics that these tests change go back to their defaults
        public void Dispose()
        {
            ((ApplicationSettingsBase)typeof(Options).Assembly.GetType("AlbumBrowser.Properties.Settings").GetProperty("Default").GetValue(null, null)).Reset();
            // The dialog assigns these statics on save, so they are put back by hand as well.
            MyMusic.CopyArt = false;
            MyMusic.ClassicalSpecialized = false;
            HTMLGenerator.fileSpec = "";
        }

        // a fresh library in a new shared folder for each test; the page generator is made once
        static Options Open()
        {
            MyMusic.SharedMusoFolder = AudioFiles.TempDir("optionstest");
            // InitDb must come after the folder is assigned, so that the library it sets up lives
            // in the new folder.
            MyMusic.InitDb(7, 40, false, false, null, null);
            return Reopen();
        }

        /// <summary>
        /// Opens a dialog over the current library without reinitialising it, so the dialog shows
        /// what the previous save stored.
        /// </summary>
        static Options Reopen()
        {
            if (hgen == null)
            {
                // the page themes beside the tests, where the generator reads them
                CustomControlLibrary.CopyUtility.CopyAllFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "themes"), HTMLGenerator.themesFolder.TrimEnd('\\'), true);
                hgen = new HTMLGenerator("Dark");
            }
            Options f = new Options(hgen);
            // Show and a pass of DoEvents let the form finish loading and handle pending messages
            // before the test reads or changes any control.
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Searches nested containers for a control with this Name; with no match the [0] index
        /// throws and a wrong type fails the cast, either way failing the test.
        /// </summary>
        static T C<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Invokes a private instance handler by name, so a test can fire a click, drop or
        /// validation without real input; an exception from the handler comes back wrapped in a
        /// TargetInvocationException.
        /// </summary>
        static void Call(Options f, string handler, params object[] args)
        {
            typeof(Options).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, args);
        }

        static void Save(Options f)
        {
            // Sender and event args are both passed as null; DoEvents then lets the close that
            // follows a successful save be processed.
            Call(f, "lnkSaveOptions_LinkClicked", null, null);
            Application.DoEvents();
        }

        [Fact]
        public void Tags_NameAndUseGoToTagDbAndTheTagBar_AndReopenShowsThem()
        {
            Options f = Open();
            string name = "Rainy Day";
            // Tag 48 gets a name and is marked in use, and cat3 is given a category name.
            C<TextBox>(f, "tag48label").Text = name;
            C<CheckBox>(f, "tag48").Checked = true;
            C<TextBox>(f, "cat3").Text = "Other:";
            Save(f);

            // A successful save disposes the dialog; the asserts after it check each place the tag
            // lands: the tag table, the tag file on disk and the generator's private tag bar HTML,
            // where the tag appears with its name as the title.
            Assert.True(f.IsDisposed);
            TagDB.TagsRow r = MyMusic.TagDatabase.Tags.FindByTagNo(48);
            Assert.Equal(name, r.TagName);
            Assert.True(r.TagInUse);
            Assert.Contains(name, File.ReadAllText(MyMusic.tagLocation));
            string tagBar = (string)typeof(HTMLGenerator).GetField("tagsHTML", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hgen);
            Assert.Contains("title='" + name + "'", tagBar);

            // The new dialog reads from the stored data, so the same three values here prove they
            // were saved.
            Options g = Reopen();
            Assert.Equal(name, C<TextBox>(g, "tag48label").Text);
            Assert.True(C<CheckBox>(g, "tag48").Checked);
            Assert.Equal("Other:", C<TextBox>(g, "cat3").Text);
            g.Close();
        }

        [Fact]
        public void Tags_EmptyNameIsRefusedForATagInUseAndForACategory()
        {
            Options f = Open();
            TextBox name = C<TextBox>(f, "tag16label");
            // A single space counts as empty: with the tag in use, validation cancels, the save is
            // refused and the dialog stays open with a status message.
            name.Text = " ";
            C<CheckBox>(f, "tag16").Checked = true;
            CancelEventArgs ce = new CancelEventArgs();
            Call(f, "tagValidating", name, ce);
            Assert.True(ce.Cancel);
            Save(f);
            Assert.False(f.IsDisposed);
            Assert.Contains("needs a name", C<Label>(f, "status").Text);

            // not in use, the tag may have no name; a category may not
            C<CheckBox>(f, "tag16").Checked = false;
            // Once the tag is out of use, an empty category name alone still blocks the save;
            // giving it a name lets the save through.
            C<TextBox>(f, "cat2").Text = "";
            Save(f);
            Assert.False(f.IsDisposed);
            C<TextBox>(f, "cat2").Text = "Scenarios:";
            Save(f);
            Assert.True(f.IsDisposed);
            // The tag unchecked before the save is stored as not in use.
            Assert.False(MyMusic.TagDatabase.Tags.FindByTagNo(16).TagInUse);
        }

        [Fact]
        public void Tags_ImageDroppedOnATagBecomesItsGif_ResetRestoresTheDefault()
        {
            Options f = Open();
            // The source PNG is 40 by 20; the 32 by 16 result asserted below keeps its 2:1 shape.
            string png = Path.Combine(AudioFiles.TempDir("optionsimg"), "red.png");
            using (Bitmap b = new Bitmap(40, 20))
            {
                b.Save(png, ImageFormat.Png);
            }
            CheckBox tag = C<CheckBox>(f, "tag2");
            // The drop data is a file list holding the PNG path, and the handler is called
            // directly with the checkbox as sender, with Copy both allowed and chosen.
            Call(f, "tagDragDrop", tag, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { png }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            // The dropped image is written to the pages folder as tag plus the tag number plus
            // .gif, and the checkbox shows the same scaled image.
            string gif = HTMLGenerator.htmlFolder + "tag2.gif";
            Assert.Equal(new Size(32, 16), GifSize(gif));
            Assert.Equal(new Size(32, 16), tag.Image.Size);

            // a right click on the tag opens its menu
            Point p = tag.PointToScreen(new Point(5, 5));
            // The message's lParam packs the screen point with Y in the high 16 bits and X in the
            // low 16; a point of (100, 200) gives 200 * 65536 + 100 = 13107300. Sent through
            // Control.WndProc by reflection, it makes the checkbox show its context menu as a
            // right click would.
            Message m = Message.Create(tag.Handle, 0x7B, tag.Handle, (IntPtr)((p.Y << 16) | p.X));
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tag, new object[] { m });
            // The reset item brings back the default 16 by 16 image, both on the control and in
            // the gif file.
            tag.ContextMenuStrip.Items["resetImageToolStripMenuItem"].PerformClick();
            tag.ContextMenuStrip.Close();
            Assert.Equal(new Size(16, 16), tag.Image.Size);
            Assert.Equal(new Size(16, 16), GifSize(gif));
            f.Close();
        }

        /// <summary>
        /// Reads the size through a stream disposed right after, because Image.FromFile would keep
        /// the gif file locked for as long as the image lived.
        /// </summary>
        static Size GifSize(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                using (Image image = Image.FromStream(fs))
                {
                    return image.Size;
                }
            }
        }

        [Fact]
        public void Appearance_FontSizeIsSavedAndWrittenToTheCss()
        {
            Options f = Open();
            NumericUpDown size = C<NumericUpDown>(f, "artistSize");
            // Toggles between 150 and 160 so the new value always differs from whatever was
            // loaded.
            size.Value = size.Value == 150 ? 160 : 150;
            decimal v = size.Value;
            Save(f);

            // artist.css sizes the artist at 200% of the chosen size
            Assert.Contains("font-size: " + (int)(2 * v) + "%;", File.ReadAllText(HTMLGenerator.htmlFolder + "artist.css"));
            Options g = Reopen();
            Assert.Equal(v, C<NumericUpDown>(g, "artistSize").Value);
            g.Close();
        }

        [Fact]
        public void Collation_QualificationIsSavedAndAppliedToTheLibrary()
        {
            Options f = Open();
            NumericUpDown tracks = C<NumericUpDown>(f, "AlbumMinTracks");
            // Toggles between 5 and 6 so the saved value always differs from the loaded one.
            tracks.Value = tracks.Value == 5 ? 6 : 5;
            decimal v = tracks.Value;
            C<NumericUpDown>(f, "albumsInSet").Value = 200;
            Save(f);

            // The saved minimum track count becomes the library's private static
            // AlbumQualification, read by reflection and compared as a boxed int.
            Assert.Equal((int)v, typeof(MyMusic).GetField("AlbumQualification", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            Options g = Reopen();
            Assert.Equal(v, C<NumericUpDown>(g, "AlbumMinTracks").Value);
            Assert.Equal(200, C<NumericUpDown>(g, "albumsInSet").Value);
            g.Close();
        }

        [Fact]
        public void Sources_NewWatchFolderIsSavedAndScanned_ClosingWithoutSaveDropsIt()
        {
            string kept = AudioFiles.TempDir("optionswatch"), dropped = AudioFiles.TempDir("optionswatch");
            AudioFiles.MakeMp3(Path.Combine(kept, "Watched", "01 New.mp3"), "Artist", "Watched", "New", 1);
            Options f = Open();
            // The grid is bound to the watch-folder table, so rows added to the table reach the
            // dialog as if they were typed in.
            Watches.WatchFoldersDataTable folders = (Watches.WatchFoldersDataTable)C<DataGridView>(f, "dataGridView1").DataSource;
            // A row with no folder goes in before the real one; the save drops it, as the assert
            // after the save checks.
            folders.Rows.Add(new object[] { null });
            folders.Rows.Add(new object[] { kept });
            Save(f);
            Assert.Empty(MP3Scanner.MusicFolders.WatchFolders.Select("Folder IS NULL"));

            Watches.WatchFoldersRow r = null;
            foreach (Watches.WatchFoldersRow w in MP3Scanner.MusicFolders.WatchFolders.Rows)
            {
                if (w.Folder == kept) r = w;
            }
            // A new watch folder is saved as included and without quick check.
            Assert.True(r.Include);
            Assert.False(r.QuickCheck);
            // After MusicFolders is cleared, the next read gets the watch folders anew, so a count
            // of one shows the saved folders hold the kept folder exactly once.
            MP3Scanner.MusicFolders = null;
            Assert.Equal(1, MP3Scanner.MusicFolders.WatchFolders.Select("Folder = '" + kept + "'").Length);
            // A scan of the watch folders now finds the mp3 made under the kept folder and adds
            // its track, found by its last folder name and file name.
            new MP3Scanner().ScanFolders(false, false, false, ".mp3", true, false, new ImportActions());
            Assert.NotNull(MyMusic.MusicDatabase.Track.FindByLastFolderFileName("Watched", "01 New.mp3"));

            // A row added to a dialog that is closed without saving never reaches the watch
            // folders.
            Options g = Reopen();
            ((Watches.WatchFoldersDataTable)C<DataGridView>(g, "dataGridView1").DataSource).Rows.Add(new object[] { dropped });
            g.Close();
            Assert.Empty(MP3Scanner.MusicFolders.WatchFolders.Select("Folder = '" + dropped + "'"));
        }

        [Fact]
        public void Artwork_FileSpecAndCopyArtAreAppliedToTheProgram()
        {
            Options f = Open();
            // Several file patterns, separated by a space, go in as one string.
            C<TextBox>(f, "fileSpec").Text = "front.* cover.*";
            CheckBox copy = C<CheckBox>(f, "copyArt");
            // Flipping the loaded value guarantees the save carries a change.
            copy.Checked = !copy.Checked;
            bool v = copy.Checked;
            Save(f);

            Assert.Equal("front.* cover.*", HTMLGenerator.fileSpec);
            Assert.Equal(v, MyMusic.CopyArt);
            Options g = Reopen();
            Assert.Equal("front.* cover.*", C<TextBox>(g, "fileSpec").Text);
            Assert.Equal(v, C<CheckBox>(g, "copyArt").Checked);
            g.Close();
        }

        [Fact]
        public void Players_AmazonServerGoesToTheLookups_TheLastPlayerStaysChecked()
        {
            Options f = Open();
            // Unchecking all three players leaves the last one checked, so at least one player
            // always stays selected.
            C<CheckBox>(f, "cbWinamp").Checked = false;
            C<CheckBox>(f, "cbiTunes").Checked = false;
            C<CheckBox>(f, "cbSlimserver").Checked = false;
            Assert.True(C<CheckBox>(f, "cbSlimserver").Checked);
            // The chosen country radio button becomes the lookup server suffix: de gives .de and
            // uk gives .co.uk.
            C<RadioButton>(f, "de").Checked = true;
            Save(f);

            Assert.Equal(".de", AlbumDataManager.AmazonServer);
            Options g = Reopen();
            Assert.True(C<RadioButton>(g, "de").Checked);
            Assert.False(C<RadioButton>(g, "uk").Checked);
            Assert.False(C<CheckBox>(g, "cbWinamp").Checked);
            // The second save also puts the lookup server back to .co.uk, which Dispose does not
            // reset.
            C<RadioButton>(g, "uk").Checked = true;
            C<CheckBox>(g, "cbWinamp").Checked = true;
            Save(g);
            Assert.Equal(".co.uk", AlbumDataManager.AmazonServer);
        }

        [Fact]
        public void Classical_ModeShowsTheGrids_AGenreAddedThereMakesAlbumsClassical()
        {
            Options f = Open();
            // The classical tab is selected first because Visible reads false for controls on a
            // tab that is not shown.
            C<TabControl>(f, "OptionTabs").SelectedTab = C<TabPage>(f, "pageClassical");
            C<CheckBox>(f, "classicalSpecialized").Checked = true;
            Assert.True(C<GroupBox>(f, "classicalGenreBox").Visible);
            Assert.True(C<GroupBox>(f, "classicalComposersBox").Visible);
            ((ReferenceDB.ClassicalGenreDataTable)C<DataGridView>(f, "genreView").DataSource).Rows.Add(new object[] { "Minimalist" });
            Save(f);

            Assert.True(MyMusic.IsClassicalGenre("Minimalist"));
            Assert.Contains("Minimalist", File.ReadAllText(MyMusic.cacheLocation));
        }

        [Fact]
        public void General_SplashScreenChoiceIsSaved()
        {
            Options f = Open();
            CheckBox splash = C<CheckBox>(f, "showSplash");
            // Flipping the loaded value guarantees the save carries a change.
            splash.Checked = !splash.Checked;
            bool v = splash.Checked;
            Save(f);

            Options g = Reopen();
            Assert.Equal(v, C<CheckBox>(g, "showSplash").Checked);
            g.Close();
        }

        [Fact]
        public void NameSort_ArtistSortNameIsSavedWithTheLibrary()
        {
            Options f = Open();
            ((MusicDB.ArtistSortDataTable)C<DataGridView>(f, "sortGrid").DataSource).AddArtistSortRow("The The", "The The", false, false);
            Save(f);

            Assert.Contains("The The", File.ReadAllText(MyMusic.xmlLocation));
        }
    }
}
