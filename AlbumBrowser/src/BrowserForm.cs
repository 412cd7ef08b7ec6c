/*
 * Builds the main window and the library views around an embedded web browser that shows pages
 * written by HTMLGenerator. The constructor applies the settings, loads the library, starts the
 * player and restores the saved view, clearing `loading` only after the view controls are filled.
 * After that, each view control updates the view fields and calls ShowAlbums, which turns those
 * fields into a page. The album, track and artist pages are drawn first and then filled in by
 * detail fragments. Those fragments arrive through HTMLGenerator events and are placed by SetDiv,
 * but only while their album is still the one in currentAlbumId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlbumBrowser.Properties;
using CustomFunctions;
using MP3db;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace AlbumBrowser
{
    /// <summary>
    /// The main window: a web browser showing the pages HTMLGenerator writes, the hierarchy tree
    /// beside it, and the commands of the library. The pages call back through the scripting
    /// object (window.external), see BrowserExternal.
    /// </summary>
    public partial class BrowserForm : Form
    {
        /// <summary>
        /// Writes every page shown here and raises the events that deliver fragments for the album,
        /// track and artist pages.
        /// </summary>
        internal HTMLGenerator hgen;
        internal Player player;
        /// <summary>
        /// Hands tracks to the player. It is replaced by each StartPlayer call and disposed when
        /// the form closes, either in FormClosing or in the designer's Dispose, whichever runs
        /// first.
        /// </summary>
        internal ProducerConsumerQueue queue;
        internal BrowserExternal external;

        // the view GenerateHTML is asked for
        internal GroupCollection.GroupField groupBy = GroupCollection.GroupField.NoGrouping;
        internal AlbumCollection.SortField groupSortBy = AlbumCollection.SortField.Free;
        internal AlbumCollection.SortField albumSortBy = AlbumCollection.SortField.SortbyArtist;
        internal string filter = "";
        /// <summary>
        /// The tags to filter by: bit i is tag number i+1, so there are 64 bits for tag numbers 1
        /// to 64. All bits are cleared whenever the tag strip is rebuilt, because the new buttons
        /// start unchecked.
        /// </summary>
        internal BitArray tags = new BitArray(64);
        /// <summary>
        /// The minimum rating in half-stars, from 0 ("Any Rating") up to 10.
        /// </summary>
        internal int minRating = 0;
        /// <summary>
        /// Set to 1 on a view change when albums are shown in sets, and to 0 when the AlbumsInSet
        /// setting is not positive.
        /// </summary>
        internal int pageNo = 1;
        internal ArrayList indexes = new ArrayList();
        internal bool fullOnly = true;
        /// <summary>
        /// 100 unless the CoverSize setting is positive. It is saved back on close.
        /// </summary>
        internal int coverSize = 100;
        /// <summary>
        /// The levels of the hierarchy tree, from the root downwards. hierValues holds the node
        /// names along the path to the selected node, and hierarchyGroup holds that node's albums,
        /// split into full and other albums.
        /// </summary>
        internal List<string> hierLevels = new List<string>();
        internal List<string> hierValues = new List<string>();
        internal Group hierarchyGroup = null;

        /// <summary>
        /// The page on show, and the album it is about ("" on the album list).
        /// </summary>
        internal string currentPage = "";
        internal string currentAlbumId = "";
        /// <summary>
        /// -1 whenever the page on show is not a track page.
        /// </summary>
        internal int currentTrackId = -1;
        internal string currentArtist = "";

        /// <summary>
        /// Index i of groupByBox is groupings[i]. The box is filled from this array in the same
        /// order, so the two must stay aligned.
        /// </summary>
        static readonly GroupCollection.GroupField[] groupings = {
            GroupCollection.GroupField.NoGrouping, GroupCollection.GroupField.GroupbyArtist, GroupCollection.GroupField.GroupbyGenre,
            GroupCollection.GroupField.GroupbyYear, GroupCollection.GroupField.GroupbyMonthAdded, GroupCollection.GroupField.GroupByComposer,
            GroupCollection.GroupField.GroupByConductor, GroupCollection.GroupField.GroupByBand, GroupCollection.GroupField.GroupBySoloist,
            GroupCollection.GroupField.Hierarchical };
        /// <summary>
        /// Parallel to groupSortNames: entry i of groupSortBox shows groupSortNames[i] and selects
        /// groupSorts[i]. Both arrays must keep the same length and order.
        /// </summary>
        static readonly AlbumCollection.SortField[] groupSorts = {
            AlbumCollection.SortField.Free, AlbumCollection.SortField.SortbyDateAdded, AlbumCollection.SortField.SortbyRating,
            AlbumCollection.SortField.SortbyNumTracks };
        static readonly string[] groupSortNames = { "Name", "Last Added", "Average Rating", "Number of Tracks" };
        /// <summary>
        /// Parallel to albumSortNames, seven entries each, in the same way as groupSorts.
        /// </summary>
        static readonly AlbumCollection.SortField[] albumSorts = {
            AlbumCollection.SortField.SortbyAlbumName, AlbumCollection.SortField.SortbyArtist, AlbumCollection.SortField.SortbyDateAdded,
            AlbumCollection.SortField.SortbyRating, AlbumCollection.SortField.SortbyYear, AlbumCollection.SortField.SortbySize,
            AlbumCollection.SortField.SortbyPlays };
        static readonly string[] albumSortNames = { "Name", "Artist", "Date Added", "Rating", "Year", "Size", "Plays" };
        /// <summary>
        /// Index i is a minimum of i stars, which ratingBox_SelectedIndexChanged turns into i*2
        /// half-stars.
        /// </summary>
        static readonly string[] ratingNames = { "Any Rating", "1 Star", "2 Stars", "3 Stars", "4 Stars", "5 Stars" };

        /// <summary>
        /// While true, the view-control handlers ignore their events, because filling the boxes in
        /// RestoreView would otherwise fire them. FormClosing also skips saving, so a start
        /// cancelled before the library loaded writes nothing back.
        /// </summary>
        bool loading = true;

        public BrowserForm()
        {
            InitializeComponent();
            // The Tools menu is added before anything reads the settings.
            InitializeToolsMenu();
            Icon = Resources.muso_icon;
            external = new BrowserExternal(this);
            // The pages reach this form through window.external, so the scripting object must be
            // set before the first navigation.
            browser.ObjectForScripting = external;

            Settings s = Settings.Default;
            LogDebug.WriteLine("BrowserForm start");
            MyMusic.InitStatus = "Applying settings";
            // ApplySettings must run before LoadLibrary, because the library reads the MyMusic
            // switches it sets.
            ApplySettings();

            MyMusic.InitStatus = "Preparing pages";
            hgen = new HTMLGenerator(s.Theme);
            hgen.AlbumsInSet = s.AlbumsInSet;
            hgen.RegisterFileSpec(s.fileSpec);
            hgen.RegisterOtherArtwork(s.otherAlbumsArtwork);
            // A non-positive saved size keeps the default of 100.
            if (s.CoverSize > 0)
            {
                coverSize = s.CoverSize;
            }
            hgen.RegisterThumbSize(coverSize);
            hgen.RegisterPathPrefixes(s.scPrefix, s.musoPrefix, s.scPrefix2, s.musoPrefix2, s.scPrefix3, s.musoPrefix3, s.scPrefix4, s.musoPrefix4);
            // Subscribed before any album or artist page can be shown, so no fragment is missed.
            hgen.DivContentFetched += hgen_DivContentFetched;
            hgen.ArtistDivContentFetched += hgen_ArtistDivContentFetched;

            LoadLibrary();
            // If the load was cancelled, the constructor stops here. `loading` stays true, so
            // closing the form saves neither the view nor the database.
            if (MyMusic.InitAbort)
            {
                LogDebug.WriteLine("BrowserForm: start cancelled");
                return;
            }

            MyMusic.InitStatus = "Setting appearance";
            hgen.SetAppearance(s.Theme, s.webFont, s.webFontSize, s.headingFont, s.headingFontSize, s.headingCase,
                s.artistFont, s.artistFontSize, s.artistCase, s.albumFont, s.albumFontSize, s.albumCase);
            // Counts only the tags in use; the same rows get buttons in
            // BuildPlayerMenuAndTagStrip.
            hgen.SetNumberOfTags(MyMusic.TagDatabase.Tags.Rows.Cast<TagDB.TagsRow>().Count(r => r.TagInUse));

            MyMusic.InitStatus = "Starting player";
            StartPlayer();

            // Fills the boxes while `loading` is still true. It is then cleared so that user
            // changes take effect from here on.
            RestoreView();
            loading = false;
            Program.CloseSplashScreen();

            // The first page is either the welcome page in the HTML folder or the album list.
            if (s.homeWelcome)
            {
                ShowPage(Path.Combine(HTMLGenerator.htmlFolder, "welcome.html"));
            }
            else
            {
                ShowAlbums();
            }
            LogDebug.WriteLine("BrowserForm ready");
        }

        #region settings

        /// <summary>
        /// Hands the settings to the library's classes (the main window at its start, the upgrade
        /// before it).
        /// </summary>
        public static void ApplySettings()
        {
            Settings s = Settings.Default;
            MyMusic.IgnorePrefixes = s.ignorePrefix;
            MyMusic.CopyArt = s.copyArt;
            MyMusic.UseTags = s.useTags;
            MyMusic.UseRatings = s.useRatings;
            MyMusic.Mode = s.mode;
            MyMusic.updateMetadataOnImport = s.checkMetadataUpdate;
            MyMusic.sbsMaster = s.sbsMaster;
            MyMusic.tagMaster = s.tagMaster;
            MyMusic.collateByFolder = s.collateByFolder;
            MyMusic.ItemSeparator = s.itemSeparator;
            MyMusic.ClassicalSpecialized = s.classicalSpecialized;
            MyMusic.OpenCollapsed = s.OpenCollapsed;
            MyMusic.CloudExpand = s.CloudExpand;
            MyMusic.Trackstat = s.Trackstat;
            MyMusic.Reflection = s.Reflection;
            MyMusic.Shadow = s.Shadow;
            MyMusic.Glass = s.Glass;
            MyMusic.Rounded = s.Rounded;
            MyMusic.ReflectionThumb = s.ReflectionThumb;
            MyMusic.ShadowThumb = s.ShadowThumb;
            MyMusic.TextThumb = s.TextThumb;
            MyMusic.RoundedThumb = s.RoundedThumb;
            MyMusic.TimeLine = s.TimeLine;
            MyMusic.AnimationEffects = s.AnimationEffects;
            MyMusic.ScoreBase = s.scoreBase;
            MyMusic.NoArtistGroupName = s.NoArtistGroup;
            MyMusic.NoArtistShow = s.NoArtistGroupShow;
            if (s.CoverSize > 0)
            {
                HTMLGenerator.thumbSize = s.CoverSize;
            }
            AlbumDataManager.InitAlbumDataManager(s.amazonServer);
        }

        /// <summary>
        /// Loads the library (MyMusic.InitDb), leaving out the excluded file types.
        /// </summary>
        public static void LoadLibrary()
        {
            Settings s = Settings.Default;
            ArrayList excluded = new ArrayList();
            // Types are separated by spaces, then trimmed and lower-cased. Empty pieces from
            // repeated spaces are skipped. For example, " MP3  Wav" gives "mp3" and "wav".
            foreach (string ft in s.excludedFileTypes.Split(' '))
            {
                if (ft.Trim() != "")
                {
                    excluded.Add(ft.Trim().ToLower());
                }
            }
            MyMusic.InitStatus = "Loading library";
            // The loaded albums are qualified as albums using the AlbumQualification and
            // AlbumQualificationDuration settings.
            MyMusic.InitDb(s.AlbumQualification, s.AlbumQualificationDuration, s.privateDB, false, null, excluded);
        }

        private void RestoreView()
        {
            Settings s = Settings.Default;
            // The saved bounds are used only once a real size has been saved. Otherwise the
            // designer's centred start position stays.
            if (s.BrowserFormSize.Width > 0 && s.BrowserFormSize.Height > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Location = s.BrowserFormLocation;
                Size = s.BrowserFormSize;
            }
            // Only a maximized state is restored; any other saved state opens as a normal window.
            if (s.BrowserFormState == (int)FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Maximized;
            }
            // A saved value is accepted only if it is one of the choices the box offers. Otherwise
            // the field keeps its default, which guarantees that the IndexOf calls below never
            // return -1.
            if (s.GroupBy >= 0 && Array.IndexOf(groupings, (GroupCollection.GroupField)s.GroupBy) >= 0)
            {
                groupBy = (GroupCollection.GroupField)s.GroupBy;
            }
            if (s.GroupSortBy >= 0 && Array.IndexOf(groupSorts, (AlbumCollection.SortField)s.GroupSortBy) >= 0)
            {
                groupSortBy = (AlbumCollection.SortField)s.GroupSortBy;
            }
            if (s.SortBy >= 0 && Array.IndexOf(albumSorts, (AlbumCollection.SortField)s.SortBy) >= 0)
            {
                albumSortBy = (AlbumCollection.SortField)s.SortBy;
            }
            fullOnly = s.FullAlbums;
            // A restored view always starts on the first set.
            pageNo = s.AlbumsInSet > 0 ? 1 : 0;
            if (s.hierarchyTreeWidth > 0)
            {
                split.SplitterDistance = s.hierarchyTreeWidth;
            }
            tagStrip.Visible = s.TagsOpened && MyMusic.UseTags;

            // The group names come from HTMLGenerator, in the order of `groupings`.
            foreach (GroupCollection.GroupField gf in groupings)
            {
                groupByBox.Items.Add(hgen.GetTitle(gf));
            }
            groupSortBox.Items.AddRange(groupSortNames);
            albumSortBox.Items.AddRange(albumSortNames);
            ratingBox.Items.AddRange(ratingNames);
            // Setting SelectedIndex fires the handlers, but they return early because `loading` is
            // true.
            groupByBox.SelectedIndex = Array.IndexOf(groupings, groupBy);
            groupSortBox.SelectedIndex = Array.IndexOf(groupSorts, groupSortBy);
            albumSortBox.SelectedIndex = Array.IndexOf(albumSorts, albumSortBy);
            // The minimum rating is not saved; every start begins at "Any Rating".
            ratingBox.SelectedIndex = 0;
            fullAlbumsButton.Checked = fullOnly;

            BuildPlayerMenuAndTagStrip();
            BuildHierarchyTree();
        }

        /// <summary>
        /// The tag strip (a button per tag in use, none checked) and the Player menu (an item per
        /// player ticked in Options), made anew: at the start and after Options is saved.
        /// </summary>
        private void BuildPlayerMenuAndTagStrip()
        {
            Settings s = Settings.Default;
            // Cleared with the buttons so that no tag filter remains from the old strip.
            tags.SetAll(false);
            tagStrip.Items.Clear();
            foreach (TagDB.TagsRow tr in MyMusic.TagDatabase.Tags.Rows)
            {
                if (tr.TagInUse)
                {
                    ToolStripButton tb = new ToolStripButton(tr.TagName);
                    tb.CheckOnClick = true;
                    // The tag number is kept on the button and read back by
                    // tagButton_CheckedChanged as a short.
                    tb.Tag = tr.TagNo;
                    tb.CheckedChanged += tagButton_CheckedChanged;
                    tagStrip.Items.Add(tb);
                }
            }

            playerMenu.DropDownItems.Clear();
            // Only the players ticked in the settings get an item. The one matching currentPlayer,
            // compared in upper case, is checked.
            foreach (KeyValuePair<string, bool> p in new[] {
                new KeyValuePair<string, bool>("WINAMP", s.playerWinamp), new KeyValuePair<string, bool>("ITUNES", s.playerItunes),
                new KeyValuePair<string, bool>("SQUEEZEBOX", s.playerSS), new KeyValuePair<string, bool>("FOOBAR", s.playerFoobar) })
            {
                if (p.Value)
                {
                    ToolStripMenuItem mi = new ToolStripMenuItem(p.Key);
                    mi.Checked = p.Key == s.currentPlayer.ToUpper();
                    mi.Click += playerItem_Click;
                    playerMenu.DropDownItems.Add(mi);
                }
            }
        }

        private void SaveView()
        {
            Settings s = Settings.Default;
            s.BrowserFormState = (int)WindowState;
            // When the window is maximized or minimized, RestoreBounds holds its normal size and
            // position. Saving those means that un-maximizing after a restart returns to the old
            // normal window.
            if (WindowState == FormWindowState.Normal)
            {
                s.BrowserFormLocation = Location;
                s.BrowserFormSize = Size;
            }
            else
            {
                s.BrowserFormLocation = RestoreBounds.Location;
                s.BrowserFormSize = RestoreBounds.Size;
            }
            s.GroupBy = (int)groupBy;
            s.GroupSortBy = (int)groupSortBy;
            s.SortBy = (int)albumSortBy;
            s.FullAlbums = fullOnly;
            s.CoverSize = coverSize;
            s.hierarchyTreeWidth = split.SplitterDistance;
            s.TagsOpened = tagStrip.Visible;
            s.Save();
        }

        private void BrowserForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            LogDebug.WriteLine("BrowserForm closing");
            // Nothing is saved if the constructor never finished, for example after a cancelled
            // library load.
            if (loading)
            {
                return;
            }
            SaveView();
            // The view settings are saved first, then the music and reference databases.
            MyMusic.SaveMusicDB(true);
            MyMusic.SaveReferenceDB();
            if (queue != null)
            {
                queue.Dispose();
                queue = null;
            }
        }

        #endregion

        #region pages

        /// <summary>
        /// Shows a page written by HTMLGenerator.
        /// </summary>
        internal void ShowPage(string path)
        {
            // Recorded before navigating, so currentPage always names the last page asked for.
            currentPage = path;
            LogDebug.WriteLine("ShowPage " + path);
            browser.Navigate(new Uri(path));
        }

        /// <summary>
        /// Writes and shows the album list in the chosen grouping, sort order, page, filter, tags
        /// and minimum rating.
        /// </summary>
        internal void ShowAlbums()
        {
            // The wait cursor is reset in finally, so a failure while writing the page still
            // restores the normal cursor.
            Cursor = Cursors.WaitCursor;
            try
            {
                // These are cleared so that detail fragments for the previous album or track are
                // dropped by hgen_DivContentFetched.
                currentAlbumId = "";
                currentTrackId = -1;
                currentArtist = "";
                // The header is navigated to first and then the album list. Both are written from
                // the same view fields, and currentPage ends as the album list.
                ShowPage(hgen.GenerateHeader(groupBy, groupSortBy, albumSortBy, filter, fullOnly, hierLevels, hierValues));
                ShowPage(hgen.GenerateHTML(coverSize, filter, groupBy, groupSortBy, albumSortBy, pageNo, Settings.Default.AlbumsInSet,
                    tags, minRating, indexes, -1, fullOnly, hierLevels, hierValues, hierarchyGroup, fullOnly));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        internal void ShowAlbum(string albumId)
        {
            // An unknown album id leaves the current page and state unchanged.
            if (!MyMusic._albums.ContainsKey(albumId))
            {
                return;
            }
            // Set before GetAlbumDetail, because its fragments are only placed while their album
            // id matches currentAlbumId.
            currentAlbumId = albumId;
            currentTrackId = -1;
            currentArtist = ((Album)MyMusic._albums[albumId]).TitledArtists;
            // the album page shows a cover only once one is cached: an album not yet searched is
            // looked up (online only when autoWeb allows)
            if (AlbumDataManager.CoverCached((Album)MyMusic._albums[albumId]) == 0)
            {
                AlbumDataManager.GetCover((Album)MyMusic._albums[albumId], true, false, true, Settings.Default.fileSpec, Settings.Default.autoWeb);
            }
            ShowPage(hgen.AlbumHTML(albumId));
            // Fetches the detail fragments for the whole album, with no track (-1). The track page
            // below asks for the same album with its track id.
            hgen.GetAlbumDetail(albumId, -1, 1);
        }

        internal void ShowTrack(Track t)
        {
            // The track's album becomes current, so the album fragments fetched for this track
            // pass the filter in hgen_DivContentFetched.
            currentAlbumId = t.AlbumKey;
            currentTrackId = t.TrackDatabaseID;
            currentArtist = t.PrimaryAttribute;
            ShowPage(hgen.TrackHTML(t));
            hgen.GetAlbumDetail(t.AlbumKey, t.TrackDatabaseID, 2);
        }

        internal void ShowArtist(string artist)
        {
            // No album is current, so late album fragments are dropped while the artist page's own
            // fragments are placed.
            currentAlbumId = "";
            currentTrackId = -1;
            currentArtist = artist;
            ShowPage(hgen.ArtistHTML(artist, 1));
            hgen.GetArtistDetail(artist);
        }

        /// <summary>
        /// Places a fragment fetched for the album or track page into its div.
        /// </summary>
        private void hgen_DivContentFetched(object sender, DivContentEventArgs e)
        {
            // A fragment for an album no longer on show is dropped. A "DONE" message is never
            // dropped, whichever album it belongs to, and its content goes to the status bar
            // instead of the page.
            if (e.albumId != currentAlbumId && e.htmlTag != "DONE")
            {
                return;
            }
            if (e.htmlTag == "DONE")
            {
                statusLabel.Text = e.htmContent;
                return;
            }
            SetDiv(e.htmlTag, e.htmContent);
        }

        private void hgen_ArtistDivContentFetched(object sender, ArtistDivContentEventArgs e)
        {
            // Artist fragments are not checked against currentArtist; any that arrive are placed
            // in the page on show.
            if (e.htmlTag == "DONE")
            {
                statusLabel.Text = e.htmContent;
                return;
            }
            SetDiv(e.htmlTag, e.htmContent);
        }

        internal void SetDiv(string id, string html)
        {
            // There is no document before the first page has loaded, and an id the page lacks is
            // ignored. In either case the fragment is lost, not queued.
            HtmlDocument doc = browser.Document;
            if (doc == null)
            {
                return;
            }
            HtmlElement el = doc.GetElementById(id);
            if (el != null)
            {
                el.InnerHtml = html;
            }
        }

        #endregion

        #region hierarchy

        /// <summary>
        /// Each name must match a case in LevelValues. A level with no case yields no values, so
        /// its albums would not appear in the tree.
        /// </summary>
        static readonly string[] hierarchyLevelNames = { "Artist", "Genre", "Year", "Month Added", "Composer", "Conductor", "Band", "Soloist", "Album Score" };

        /// <summary>
        /// The values an album takes at a level of the hierarchy.
        /// </summary>
        internal static IEnumerable<string> LevelValues(Album a, string level)
        {
            switch (level)
            {
                case "Artist":
                    return a.TitledArtists == "" ? new[] { MyMusic.NoArtistGroupName } : MyMusic.AllItems(a.TitledArtists);
                case "Genre":
                    return a.GenresArray;
                case "Year":
                    return new[] { a.Year > 0 ? a.Year.ToString() : "Unspecified" };
                case "Month Added":
                    return new[] { a.Added.ToString("yyyy-MM") };
                case "Composer":
                    return a.Composers;
                case "Conductor":
                    return a.Conductors;
                case "Band":
                    return a.Bands;
                case "Soloist":
                    return a.Soloists;
                case "Album Score":
                    return new[] { "Album Score: " + (int)Math.Floor(a.Rating) };
            }
            // An unknown level gives no values.
            return new string[0];
        }

        /// <summary>
        /// Builds the tree of the levels in the hierarchyLevels setting (names separated by
        /// commas, e.g. "Genre,Artist"); each node holds the albums below it.
        /// </summary>
        internal void BuildHierarchyTree()
        {
            hierLevels = new List<string>();
            // Unknown names are skipped after trimming, so "Genre, Mood ,Artist" gives the levels
            // Genre and Artist. If nothing valid remains, the levels default to Genre then Artist.
            foreach (string level in Settings.Default.hierarchyLevels.Split(','))
            {
                if (Array.IndexOf(hierarchyLevelNames, level.Trim()) >= 0)
                {
                    hierLevels.Add(level.Trim());
                }
            }
            if (hierLevels.Count == 0)
            {
                hierLevels.Add("Genre");
                hierLevels.Add("Artist");
            }
            // BeginUpdate and EndUpdate keep the tree from redrawing for every node added.
            hierarchyTree.BeginUpdate();
            hierarchyTree.Nodes.Clear();
            List<Album> all = new List<Album>();
            foreach (Album a in MyMusic._allAlbums)
            {
                // Only the albums that pass HTMLGenerator.ModeFiltered are placed in the tree.
                if (HTMLGenerator.ModeFiltered(a))
                {
                    all.Add(a);
                }
            }
            AddHierarchyLevel(hierarchyTree.Nodes, all, 0);
            hierarchyTree.EndUpdate();
            // The tree pane is visible only in hierarchical grouping.
            split.Panel1Collapsed = groupBy != GroupCollection.GroupField.Hierarchical;
        }

        /// <summary>
        /// Groups the albums by their values at one level and adds a node per value, recursing into
        /// the next level with that node's albums until the last level is reached. Keys are
        /// compared case-insensitively in the current culture, so "Rock" and "rock" share one node
        /// named after the first spelling met, and the nodes come out sorted. Empty values are
        /// skipped. The Contains check keeps an album from being added twice when it yields the
        /// same value twice at one level.
        /// </summary>
        private void AddHierarchyLevel(TreeNodeCollection nodes, List<Album> albums, int level)
        {
            SortedDictionary<string, List<Album>> values = new SortedDictionary<string, List<Album>>(StringComparer.CurrentCultureIgnoreCase);
            foreach (Album a in albums)
            {
                foreach (string v in LevelValues(a, hierLevels[level]))
                {
                    if (string.IsNullOrEmpty(v))
                    {
                        continue;
                    }
                    List<Album> list;
                    if (!values.TryGetValue(v, out list))
                    {
                        list = new List<Album>();
                        values.Add(v, list);
                    }
                    if (!list.Contains(a))
                    {
                        list.Add(a);
                    }
                }
            }
            foreach (KeyValuePair<string, List<Album>> v in values)
            {
                // Score nodes keep the prefixed key as their Name for lookups, but their text is
                // the number formatted by HTMLGenerator.
                string text = v.Key.StartsWith("Album Score: ") ? HTMLGenerator.formatScoreHierarchical(v.Key.Replace("Album Score: ", "")) : v.Key;
                // the albums the page shows: with Full Albums on, only full albums
                int shown = v.Value.Count(a => !fullOnly || FullAlbum(a));
                // The count in the label follows Full Albums. node.Tag, however, keeps every
                // album, so SelectHierarchyNode can still split full and other albums.
                TreeNode node = new TreeNode(string.Format("{0} ({1})", text, shown));
                node.Name = v.Key;
                node.Tag = v.Value;
                nodes.Add(node);
                if (level + 1 < hierLevels.Count)
                {
                    AddHierarchyLevel(node.Nodes, v.Value, level + 1);
                }
            }
        }

        /// <summary>
        /// An album that a node's page shows with Full Albums on (the others are its other albums).
        /// </summary>
        static bool FullAlbum(Album a)
        {
            return a._albumCategory != Album.AlbumCategory.NonAlbum && a._albumCategory != Album.AlbumCategory.NonQualifyingAlbum;
        }

        /// <summary>
        /// Shows the albums of a node of the hierarchy tree.
        /// </summary>
        internal void SelectHierarchyNode(TreeNode node)
        {
            // Walks up to the root, inserting each name at the front, so the list runs from root
            // to node. For example, selecting artist "X" under genre "Rock" gives ["Rock", "X"].
            hierValues = new List<string>();
            for (TreeNode n = node; n != null; n = n.Parent)
            {
                hierValues.Insert(0, n.Name);
            }
            hierarchyGroup = new Group(GroupCollection.GroupField.Hierarchical, node.Name, node.FullPath);
            // Each album of the node goes to Albums if it is full, otherwise to OtherAlbums; this
            // does not depend on the Full Albums button.
            foreach (Album a in (List<Album>)node.Tag)
            {
                if (FullAlbum(a))
                {
                    hierarchyGroup.Albums.Add(a);
                }
                else
                {
                    hierarchyGroup.OtherAlbums.Add(a);
                }
            }
            pageNo = Settings.Default.AlbumsInSet > 0 ? 1 : 0;
            indexes.Clear();
            ShowAlbums();
        }

        private void hierarchyTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                SelectHierarchyNode(e.Node);
            }
        }

        #endregion

        #region view controls

        private void groupByBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading || groupByBox.SelectedIndex < 0)
            {
                return;
            }
            groupBy = groupings[groupByBox.SelectedIndex];
            // Only hierarchical grouping shows the tree pane.
            split.Panel1Collapsed = groupBy != GroupCollection.GroupField.Hierarchical;
            // A new grouping starts from the first set and clears the stored indexes.
            pageNo = Settings.Default.AlbumsInSet > 0 ? 1 : 0;
            indexes.Clear();
            ShowAlbums();
        }

        private void groupSortBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading || groupSortBox.SelectedIndex < 0)
            {
                return;
            }
            // Changing the group order keeps the page and the indexes.
            groupSortBy = groupSorts[groupSortBox.SelectedIndex];
            ShowAlbums();
        }

        private void albumSortBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading || albumSortBox.SelectedIndex < 0)
            {
                return;
            }
            albumSortBy = albumSorts[albumSortBox.SelectedIndex];
            // A new album order clears the stored indexes but keeps the page number.
            indexes.Clear();
            ShowAlbums();
        }

        private void ratingBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading || ratingBox.SelectedIndex < 0)
            {
                return;
            }
            // ratings count half-stars
            minRating = ratingBox.SelectedIndex * 2;
            pageNo = Settings.Default.AlbumsInSet > 0 ? 1 : 0;
            ShowAlbums();
        }

        private void filterBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The Enter key is suppressed so it does not reach the text box. The filter is
                // applied only on Enter, not on each keystroke.
                e.SuppressKeyPress = true;
                filter = filterBox.Text.Trim();
                pageNo = Settings.Default.AlbumsInSet > 0 ? 1 : 0;
                ShowAlbums();
            }
        }

        private void fullAlbumsButton_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            fullOnly = fullAlbumsButton.Checked;
            // The tree is rebuilt because its node counts depend on fullOnly.
            BuildHierarchyTree();
            ShowAlbums();
        }

        private void tagsButton_Click(object sender, EventArgs e)
        {
            // The strip can only be shown when tags are in use. With tags off, every click leaves
            // it hidden.
            tagStrip.Visible = !tagStrip.Visible && MyMusic.UseTags;
        }

        private void tagButton_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripButton tb = (ToolStripButton)sender;
            // bit i of the tags is tag number i+1
            tags[(short)tb.Tag - 1] = tb.Checked;
            pageNo = Settings.Default.AlbumsInSet > 0 ? 1 : 0;
            ShowAlbums();
        }

        private void homeButton_Click(object sender, EventArgs e)
        {
            ShowAlbums();
        }

        private void playerItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            Settings s = Settings.Default;
            // The item text is the upper-case key from BuildPlayerMenuAndTagStrip, and it is
            // compared in upper case there. The player is restarted before the choice is saved.
            s.currentPlayer = mi.Text;
            foreach (ToolStripMenuItem other in playerMenu.DropDownItems)
            {
                other.Checked = other == mi;
            }
            StartPlayer();
            s.Save();
        }

        /// <summary>
        /// The player of the settings, and the queue that hands it tracks one by one (the queue
        /// before it is stopped).
        /// </summary>
        private void StartPlayer()
        {
            Settings s = Settings.Default;
            if (queue != null)
            {
                // The old queue is disposed before the new player and queue are made; disposing it
                // ends its thread.
                queue.Dispose();
            }
            player = new Player(s.currentPlayer, s.foobarPath, s.ssHost, s.ssPort, s.ssPlayer);
            player.PlayerError += player_PlayerError;
            queue = new ProducerConsumerQueue(player);
        }

        private void player_PlayerError(object sender, PlayerEventArgs e)
        {
            // Errors may be raised off the UI thread, so the handler re-posts itself to the form's
            // thread before touching the status label.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<PlayerEventArgs>(player_PlayerError), sender, e);
                return;
            }
            statusLabel.Text = e.Exception.Message;
        }

        #endregion

        #region commands

        /// <summary>
        /// Scans and imports report progress here. Calls from another thread are re-posted to the
        /// UI thread.
        /// </summary>
        private void ShowProgress(object sender, ProgressEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, ProgressEventArgs>(ShowProgress), sender, e);
                return;
            }
            // The percentage is clamped to the bar's range, so 120 shows 100 and -5 shows 0.
            progressBar.Value = Math.Max(0, Math.Min(100, e.percentComplete));
            statusLabel.Text = e.statusMsg;
            // The scan runs inside a menu click on the UI thread, so DoEvents is what lets the bar
            // and label repaint while it runs.
            Application.DoEvents();
        }

        /// <summary>
        /// After a scan or an import: the albums are collated again and the views rebuilt.
        /// </summary>
        internal void LibraryChanged()
        {
            // The albums are collated again first, because the tree and the album list are built
            // from the collated albums.
            MyMusic.CollateAlbums(Settings.Default.AlbumQualification, Settings.Default.AlbumQualificationDuration);
            BuildHierarchyTree();
            progressBar.Value = 0;
            ShowAlbums();
        }

        private ImportActions NewImportActions()
        {
            // Each scan or import gets fresh ImportActions with the custom tags registered.
            ImportActions ia = new ImportActions();
            ia.RegisterCustomTags();
            return ia;
        }

        /// <summary>
        /// Scans the watched music folders into the library.
        /// </summary>
        internal string ScanMusicFolders()
        {
            Settings s = Settings.Default;
            MP3Scanner scanner = new MP3Scanner();
            scanner.ScanPercentCompleted += ShowProgress;
            string err = scanner.ScanFolders(false, true, s.openLog, s.fileTypes, true, s.preserveSourceDate, NewImportActions());
            // The views are rebuilt even when the scan returned an error message, so any albums it
            // did add still appear.
            LibraryChanged();
            return err;
        }

        /// <summary>
        /// Scans one folder and its subfolders into the library.
        /// </summary>
        internal string ScanFolder(string folder)
        {
            Settings s = Settings.Default;
            MP3Scanner scanner = new MP3Scanner();
            scanner.ScanPercentCompleted += ShowProgress;
            string err = scanner.Scan1Folder(folder, true, true, s.openLog, s.fileTypes, true, s.preserveSourceDate, NewImportActions());
            // Import type 0 (folder) and its location let the next folder dialog open at the same
            // folder; the iTunes import uses type 1.
            s.LastImportType = 0;
            s.LastImportLocation = folder;
            LibraryChanged();
            return err;
        }

        /// <summary>
        /// Merges an iTunes library file into the library.
        /// </summary>
        internal string ImportItunes(string xmlPath)
        {
            Settings s = Settings.Default;
            iTunes it = new iTunes(xmlPath);
            it.PercentCompleted += ShowProgress;
            // The merge's error text is returned to the caller to show; the views are rebuilt
            // first.
            string err = it.MergeItunesIntoDB(true, s.openLog, s.fileTypes, s.preserveSourceDate);
            s.LastImportType = 1;
            s.LastImportLocation = xmlPath;
            LibraryChanged();
            return err;
        }

        internal void ShowStatistics()
        {
            // The statistics page belongs to no album, so late album fragments are dropped.
            currentAlbumId = "";
            currentTrackId = -1;
            ShowPage(hgen.StatsHTML());
        }

        private void ReportError(string err)
        {
            // Null or empty means success, and nothing is shown.
            if (!string.IsNullOrEmpty(err))
            {
                MessageBox.Show(err, "muso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void scanFoldersItem_Click(object sender, EventArgs e)
        {
            ReportError(ScanMusicFolders());
        }

        private void scanFolderItem_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fd = new FolderBrowserDialog())
            {
                fd.Description = "Music folder to scan (with its subfolders)";
                // The last location is offered only if the last import was a folder scan and the
                // folder still exists.
                if (Settings.Default.LastImportType == 0 && Directory.Exists(Settings.Default.LastImportLocation))
                {
                    fd.SelectedPath = Settings.Default.LastImportLocation;
                }
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    ReportError(ScanFolder(fd.SelectedPath));
                }
            }
        }

        private void importItunesItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fd = new OpenFileDialog())
            {
                fd.Title = "iTunes library to import";
                fd.Filter = "iTunes library (*.xml)|*.xml";
                // The last location is offered only if the last import was an iTunes file and the
                // file still exists.
                if (Settings.Default.LastImportType == 1 && File.Exists(Settings.Default.LastImportLocation))
                {
                    fd.FileName = Settings.Default.LastImportLocation;
                }
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    ReportError(ImportItunes(fd.FileName));
                }
            }
        }

        private void exportItunesItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Any exception from the export is reported in a message box instead of reaching
                // the caller.
                new iTunes("").ExportPlaylists("*", "tag", true, Settings.Default.openLog);
            }
            catch (Exception ex)
            {
                ReportError("Could not export playlists to iTunes: " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes the tag and genre playlists and has the SqueezeCenter server take them in.
        /// </summary>
        internal void ExportSqueezeCenterPlaylists()
        {
            Settings s = Settings.Default;
            // The server address, port and credentials come from the settings.
            SqueezeCenterFn.ExportPlaylists(s.openLog, 0, true, 0, true, 1, s.ssHost, s.ssPort, s.secUser, s.secPass);
        }

        private void exportSqueezeItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                ExportSqueezeCenterPlaylists();
            }
            catch (Exception ex)
            {
                ReportError("Could not export playlists to SqueezeCenter: " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void statisticsItem_Click(object sender, EventArgs e)
        {
            ShowStatistics();
        }

        private void buyLicenceItem_Click(object sender, EventArgs e)
        {
            // The machine id is passed to the licence purchase.
            Program.PurchaseLicenceKey(Program.MachineID);
        }

        private void enterLicenceItem_Click(object sender, EventArgs e)
        {
            Program.EnterLicenceKey();
        }

        private void exitItem_Click(object sender, EventArgs e)
        {
            // Closing the form runs BrowserForm_FormClosing, which saves the view and the
            // databases.
            Close();
        }

        #endregion
    }
}
