using System;
using System.Linq;
using System.Windows.Forms;
using AlbumBrowser.Properties;
using MP3db;

namespace AlbumBrowser
{
    /// <summary>
    /// The main window's Tools menu: Options, the track list, bookmarks, the catalogue and the
    /// album wall.
    /// </summary>
    public partial class BrowserForm
    {
        private ToolStripMenuItem bookmarksMenu;

        private void InitializeToolsMenu()
        {
            bookmarksMenu = new ToolStripMenuItem("&Bookmarks");
            bookmarksMenu.DropDownItems.Add("Add Bookmark...", null, (s, e) => AddBookmark());
            bookmarksMenu.DropDownOpening += (s, e) => ListBookmarks();
            toolsMenu.DropDownItems.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem("&Options...", null, (s, e) => OpenOptions()),
                new ToolStripMenuItem("&Track List...", null, (s, e) => OpenTrackList()),
                bookmarksMenu,
                new ToolStripMenuItem("&Catalogue...", null, (s, e) => OpenCatalogue()),
                new ToolStripMenuItem("Album &Wall...", null, (s, e) => OpenAlbumWall()) });
        }

        /// <summary>
        /// Options saves and applies what it edits itself; the window then takes up the settings it
        /// keeps and shows the page again.
        /// </summary>
        internal DialogResult OpenOptions()
        {
            using (Options options = new Options(hgen))
            {
                DialogResult result = options.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    hgen.AlbumsInSet = Settings.Default.AlbumsInSet;
                    StartPlayer();
                    BuildPlayerMenuAndTagStrip();
                    BuildHierarchyTree();
                    ShowAlbums();
                }
                return result;
            }
        }

        internal DataGridViewForm OpenTrackList()
        {
            DataGridViewForm tracks = new DataGridViewForm();
            tracks.Show(this);
            return tracks;
        }

        internal void OpenCatalogue()
        {
            using (CatalogOptions catalog = new CatalogOptions(hgen, filter, tags, minRating))
            {
                catalog.ShowDialog(this);
            }
        }

        internal void OpenAlbumWall()
        {
            AlbumCollection shown = new AlbumCollection();
            foreach (Album a in MyMusic._allAlbums)
            {
                if (HTMLGenerator.AlbumFiltered(a, filter, tags, minRating))
                {
                    shown.Add(a);
                }
            }
            // The wall is "Filtered by Muso" when the window shows only some of the albums.
            new PivotViewer.PivotWindow(MyMusic.Mode, player, albumSortBy, shown.Count == MyMusic._allAlbums.Count ? null : shown).Show();
        }

        #region bookmarks

        /// <summary>
        /// The view on show, as a bookmark keeps it: an album, a track, an artist, or the album
        /// list with its grouping, sort orders, page, minimum rating, full-albums switch and filter.
        /// </summary>
        internal string CurrentView()
        {
            if (currentTrackId >= 0) return "track:" + currentTrackId;
            if (currentAlbumId != "") return "album:" + currentAlbumId;
            if (currentArtist != "") return "artist:" + currentArtist;
            return string.Format("albums:{0}|{1}|{2}|{3}|{4}|{5}|{6}", (int)groupBy, (int)groupSortBy, (int)albumSortBy,
                pageNo, minRating, fullOnly, filter);
        }

        internal void GoToView(string view)
        {
            string kind = view.Substring(0, view.IndexOf(':'));
            string value = view.Substring(kind.Length + 1);
            if (kind == "track" && MyMusic._tracks.ContainsKey(int.Parse(value))) ShowTrack((Track)MyMusic._tracks[int.Parse(value)]);
            else if (kind == "album") ShowAlbum(value);
            else if (kind == "artist") ShowArtist(value);
            else if (kind == "albums")
            {
                string[] v = value.Split(new[] { '|' }, 7);
                groupBy = (GroupCollection.GroupField)int.Parse(v[0]);
                groupSortBy = (AlbumCollection.SortField)int.Parse(v[1]);
                albumSortBy = (AlbumCollection.SortField)int.Parse(v[2]);
                pageNo = int.Parse(v[3]);
                minRating = int.Parse(v[4]);
                fullOnly = bool.Parse(v[5]);
                filter = v[6];
                ShowAlbums();
            }
        }

        /// <summary>
        /// Asks for a label (an empty one is refused by the dialog) and keeps the current view as
        /// a bookmark.
        /// </summary>
        internal BookmarkDB.BookmarkRow AddBookmark()
        {
            string label = currentAlbumId != "" && MyMusic._albums.ContainsKey(currentAlbumId) ? ((Album)MyMusic._albums[currentAlbumId]).Name
                : currentArtist != "" ? currentArtist : (filter == "" ? "Albums" : "Albums: " + filter);
            using (AddBookmark dialog = new AddBookmark(label))
            {
                dialog.Location = PointToScreen(new System.Drawing.Point(40, 60));
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return null;
                }
                BookmarkDB.BookmarkRow row = MyMusic.bookmarkDatabase.Bookmark.AddBookmarkRow(dialog.Label, CurrentView(), DateTime.Now);
                MyMusic.SaveBookmarks();
                return row;
            }
        }

        private void ListBookmarks()
        {
            while (bookmarksMenu.DropDownItems.Count > 1)
            {
                bookmarksMenu.DropDownItems.RemoveAt(1);
            }
            foreach (BookmarkDB.BookmarkRow row in MyMusic.bookmarkDatabase.Bookmark.OrderByDescending(r => r.dateCreated))
            {
                string view = row.url;
                bookmarksMenu.DropDownItems.Add(row.label, null, (s, e) => GoToView(view));
            }
        }

        #endregion
    }
}
