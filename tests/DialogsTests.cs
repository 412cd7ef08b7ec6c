/*
 * Drives the browser's modal dialogs end to end as a user would. Each test arms WhenShown before
 * it calls the method that opens a dialog. That call blocks in the dialog's modal loop until a
 * timer tick finds the form and clicks through it using private handlers and fields reached by
 * reflection through Call and Field. The tests share the static library and settings in the
 * "MyMusic" collection, and most begin with BrowserTests.NewLibrary so each starts from a fresh
 * library.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlbumBrowser;
using MP3db;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The dialogs the main window opens: the track list with ChooseDetails and its stars,
    /// bookmarks, and the catalogue. A timer works each modal dialog as a user would.
    /// </summary>
    [Collection("MyMusic")]
    public class DialogsTests
    {
        /// <summary>Runs work on the first open form of type T, from within its modal loop.</summary>
        static void WhenShown<T>(Action<T> work) where T : Form
        {
            // A WinForms timer ticks on the UI thread's message queue, so it still fires while the
            // dialog's own modal loop pumps messages; 100 ms times 100 ticks gives the dialog
            // about ten seconds to appear.
            Timer timer = new Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                // The timer keeps polling until a form of type T is open; after 100 empty ticks it
                // gives up and stops without running work.
                if (form == null && ++ticks < 100) return;
                // The timer is stopped and disposed before work runs, so a tick that arrives while
                // work pumps messages cannot run work a second time.
                timer.Stop();
                timer.Dispose();
                if (form != null) work(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Invokes a private instance event handler with a null sender and EventArgs.Empty, as a
        /// click would; a misspelt handler name makes GetMethod return null and the Invoke throw
        /// NullReferenceException.
        /// </summary>
        static void Call(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Reads a private instance field by name; the cast throws if the field holds a different
        /// type.
        /// </summary>
        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        [Fact]
        public void TrackList_ColumnsChosenRestoredAndKeptWithSortAndStars()
        {
            string music;
            BrowserTests.NewLibrary(out music);
            // Clearing the saved columns and sort makes the grid open with its default layout,
            // which the first assertions check: Title shown and Comment hidden.
            AlbumBrowser.Properties.Settings.Default.DataGridViewFormColumns = null;
            AlbumBrowser.Properties.Settings.Default.DataGridViewSortColumn = "";
            using (BrowserForm f = new BrowserForm())
            {
                DataGridViewForm list = f.OpenTrackList();
                DataGridView grid = Field<DataGridView>(list, "grid");
                Assert.Equal(6, grid.Rows.Count);
                Assert.True(grid.Columns["Title"].Visible);
                Assert.False(grid.Columns["Comment"].Visible);
                Assert.IsType<StarGridCell>(grid.Rows[0].Cells["Rating"]);

                // This must be armed before ChooseColumns, which blocks in the dialog until
                // btnOK_Click closes it.
                WhenShown<ChooseDetails>(cd =>
                {
                    ((CheckBox)cd.Controls["Comment"]).Checked = true;
                    ((CheckBox)cd.Controls["Title"]).Checked = false;
                    Call(cd, "btnOK_Click");
                });
                list.ChooseColumns();
                Assert.True(grid.Columns["Comment"].Visible);
                Assert.False(grid.Columns["Title"].Visible);

                // Sorting and then closing the window is what stores the layout and sort order, as
                // the reopened window below shows.
                grid.Sort(grid.Columns["Year"], System.ComponentModel.ListSortDirection.Descending);
                list.Close();

                // a new window (as after a restart) takes the kept layout and sort order
                list = f.OpenTrackList();
                grid = Field<DataGridView>(list, "grid");
                Assert.True(grid.Columns["Comment"].Visible);
                Assert.Equal("Year", grid.SortedColumn.Name);
                Assert.Equal(SortOrder.Descending, grid.SortOrder);

                // The assertions after this show the default columns back, with Title visible and
                // Comment hidden.
                WhenShown<ChooseDetails>(cd => Call(cd, "button1_Click"));
                list.ChooseColumns();
                Assert.True(grid.Columns["Title"].Visible);
                Assert.False(grid.Columns["Comment"].Visible);
                list.Close();
            }
        }

        [Fact]
        public void StarGridCell_DrawsTheRatingAsGoldStars()
        {
            // With both header kinds hidden, row 0 starts at the top of the bitmap, so pixel rows
            // h/2 and h + h/2 are the middles of the first and second rows.
            using (DataGridView grid = new DataGridView { Width = 100, Height = 60, RowHeadersVisible = false, ColumnHeadersVisible = false, AllowUserToAddRows = false })
            {
                // The ratings are passed as short. Row 0 holds 10 and must show gold, and row 1
                // holds 0 and must show none.
                grid.Columns.Add(new StarGridColumn());
                grid.Rows.Add(new object[] { (short)10 });
                grid.Rows.Add(new object[] { (short)0 });
                // CreateControl gives the grid a handle and row layout before DrawToBitmap paints
                // it.
                grid.CreateControl();
                using (Bitmap bmp = new Bitmap(100, 60))
                {
                    grid.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 60));
                    // Counts the pixels in the first 80 columns of pixel row y that are exactly
                    // Color.Gold; with a row height of 22, rows 11 and 33 are scanned.
                    Func<int, int> gold = y => Enumerable.Range(0, 80).Count(x => bmp.GetPixel(x, y).ToArgb() == Color.Gold.ToArgb());
                    int h = grid.Rows[0].Height;
                    Assert.True(gold(h / 2) > 0);
                    Assert.Equal(0, gold(h + h / 2));
                }
            }
        }

        [Fact]
        public void Bookmarks_EmptyLabelRefusedViewKeptAcrossRestartAndOpened()
        {
            string music;
            BrowserTests.NewLibrary(out music);
            using (BrowserForm f = new BrowserForm())
            {
                // The album key is found by name, because the library's keys are built by the code
                // under test.
                string albumId = MyMusic._albums.Keys.Cast<string>().First(k => ((Album)MyMusic._albums[k]).Name == "Night Songs");
                f.ShowAlbum(albumId);
                bool refused = false;
                // The first save with an empty label must leave DialogResult at None, which means
                // the dialog stayed open. The second save, with a label, then closes the dialog so
                // AddBookmark returns.
                WhenShown<AddBookmark>(d =>
                {
                    Field<TextBox>(d, "bookmarkLabel").Text = "";
                    d.GetType().GetMethod("lnkSave_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { null, null });
                    refused = d.DialogResult == DialogResult.None;
                    Field<TextBox>(d, "bookmarkLabel").Text = "Late night";
                    d.GetType().GetMethod("lnkSave_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { null, null });
                });
                Assert.NotNull(f.AddBookmark());
                Assert.True(refused);

                // the library loaded again, as at the next start
                BrowserForm.LoadLibrary();
                BookmarkDB.BookmarkRow row = MyMusic.bookmarkDatabase.Bookmark.Single(r => r.label == "Late night");
                // ShowAlbums clears currentAlbumId, so the album id that follows can only come
                // from the bookmark's url.
                f.ShowAlbums();
                Assert.Equal("", f.currentAlbumId);
                f.GoToView(row.url);
                Assert.Equal(albumId, f.currentAlbumId);
                Assert.EndsWith("album.html", f.currentPage);
            }
        }

        [Fact]
        public void Options_SaveStopsTheQueueFromBeforeAndTheTagStripTakesANewTag()
        {
            string music;
            BrowserTests.NewLibrary(out music);
            using (BrowserForm f = new BrowserForm())
            {
                // The queue's worker thread is taken before the options are saved. Join returns
                // false on a 5 s timeout, so the assertion shows the save ended that thread.
                System.Threading.Thread worker = Field<System.Threading.Thread>(f.queue, "worker");
                WhenShown<Options>(o =>
                {
                    ((TextBox)o.Controls.Find("tag48label", true)[0]).Text = "Rainy Day";
                    ((CheckBox)o.Controls.Find("tag48", true)[0]).Checked = true;
                    o.GetType().GetMethod("lnkSaveOptions_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, null });
                });
                Assert.Equal(DialogResult.OK, f.OpenOptions());
                Assert.True(worker.Join(5000));
                Assert.Contains(Field<ToolStrip>(f, "tagStrip").Items.Cast<ToolStripItem>(), i => i.Text == "Rainy Day");
            }
        }

        [Fact]
        public void Catalogue_FirstOpenKeepsTheWebPageFormat()
        {
            // An empty catalogSettings string is what the dialog sees on its first open.
            AlbumBrowser.Properties.Settings.Default.catalogSettings = "";
            using (CatalogOptions c = new CatalogOptions(null, "", new System.Collections.BitArray(64), 0))
            {
                Assert.True(Field<RadioButton>(c, "catHTML").Checked);
            }
        }

        [Fact]
        public void Catalogue_HtmlAndXmlWithAndWithoutTheFilterAndCancelled()
        {
            string music;
            BrowserTests.NewLibrary(out music);
            using (BrowserForm f = new BrowserForm())
            {
                // A throwaway GenerateCatalog is built only to learn the catalogue folder.
                string folder = new CatGen.GenerateCatalog("muso", false, false, false).CatalagFolder;
                // generate empties the folder first, so a page found afterwards comes from this
                // run. It returns "" when no page was written.
                Func<bool, bool, bool, string> generate = (html, restricted, cancel) =>
                {
                    foreach (string old in Directory.GetFiles(folder)) File.Delete(old);
                    WhenShown<CatalogOptions>(c =>
                    {
                        Field<RadioButton>(c, html ? "catHTML" : "catXML").Checked = true;
                        Field<CheckBox>(c, "catRestricted").Checked = restricted;
                        Field<CheckBox>(c, "catOpen").Checked = false;
                        // For a cancelled run, the cancel handler is hooked to the first progress
                        // report, so generation stops almost at once.
                        if (cancel) f.hgen.CatalogPercentCompleted += (s, e) => Call(c, "genProgressCancel_Click");
                        Call(c, "catGO_Click");
                        // Closing the dialog ends the modal loop that OpenCatalogue is blocked in.
                        c.Close();
                    });
                    f.OpenCatalogue();
                    string page = Path.Combine(folder, html ? "catalog.html" : Path.GetFileName(new CatGen.GenerateCatalog("muso", false, false, false).XmlPath));
                    return File.Exists(page) ? File.ReadAllText(page) : "";
                };

                // The browser filter "dusk" keeps Night Songs and drops First Light, but only in
                // runs where catRestricted is checked, as the unfiltered run shows.
                f.filter = "dusk";
                string all = generate(true, false, false);
                Assert.Contains("First Light", all);
                Assert.Contains("Night Songs", all);
                string filtered = generate(true, true, false);
                Assert.Contains("Night Songs", filtered);
                Assert.DoesNotContain("First Light", filtered);
                string xml = generate(false, true, false);
                Assert.Contains("<Catalog", xml);
                Assert.DoesNotContain("First Light", xml);
                // A cancelled run leaves no page behind, so generate returns "".
                Assert.Equal("", generate(true, false, true));
            }
        }
    }
}
