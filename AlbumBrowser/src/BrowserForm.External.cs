using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CustomFunctions;
using AlbumBrowser.Properties;
using MP3db;

namespace AlbumBrowser
{
    /// <summary>
    /// The main window's scripting object: window.external of the pages HTMLGenerator writes.
    /// A page's "Queue" element queues; with Ctrl held it plays at once. The set/unset calls
    /// follow the mouse over albums, discs, groups and tracks.
    /// </summary>
    [ComVisible(true)]
    public class BrowserExternal
    {
        readonly BrowserForm form;

        internal string hoverAlbum = "";
        internal int hoverDisk = -1;
        internal string hoverGroup = "";
        internal int hoverTrack = -1;
        internal int hoverTrackNum = -1;

        public BrowserExternal(BrowserForm f)
        {
            form = f;
        }

        static bool Enqueue(int enqueue)
        {
            return enqueue == 1 && (Control.ModifierKeys & Keys.Control) != Keys.Control;
        }

        #region pages

        public void GoAlbum(string albumId)
        {
            LogDebug.WriteLine("GoAlbum " + albumId);
            form.ShowAlbum(albumId);
        }

        /// <summary>
        /// An artist's page (the page script's clickArtist).
        /// </summary>
        public void GoArtist(string artist)
        {
            LogDebug.WriteLine("GoArtist " + artist);
            form.ShowArtist(artist);
        }

        /// <summary>
        /// An index entry of the album list: shows the albums under it (with Ctrl, adds it to
        /// the entries chosen; a second click on the only entry chosen shows all again).
        /// </summary>
        public void doIndex(string key)
        {
            LogDebug.WriteLine("doIndex " + key);
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (form.indexes.Contains(key))
                {
                    form.indexes.Remove(key);
                }
                else
                {
                    form.indexes.Add(key);
                }
            }
            else if (form.indexes.Count == 1 && form.indexes.Contains(key))
            {
                form.indexes.Clear();
            }
            else
            {
                form.indexes.Clear();
                form.indexes.Add(key);
            }
            form.pageNo = Settings.Default.AlbumsInSet > 0 ? 1 : 0;
            form.ShowAlbums();
        }

        /// <summary>
        /// A page of the album list (0 = all albums on one page).
        /// </summary>
        public void ShowSet(int setNo)
        {
            form.pageNo = setNo;
            form.ShowAlbums();
        }

        /// <summary>
        /// The album sort order; picking the order already shown reverses it.
        /// </summary>
        public void PickSort(int sortField)
        {
            AlbumCollection.SortField sf = (AlbumCollection.SortField)sortField;
            if (sf == form.albumSortBy)
            {
                AlbumCollection.ReverseOrder = !AlbumCollection.ReverseOrder;
            }
            else
            {
                form.albumSortBy = sf;
                AlbumCollection.ReverseOrder = false;
                form.indexes.Clear();
            }
            form.ShowAlbums();
        }

        /// <summary>
        /// The albums of group grpId (the number of its groupHeader_ element) for the page to
        /// place in its groupContent_ element.
        /// </summary>
        public string ExpandGroup(int grpId)
        {
            return form.hgen.ExpandGroup(form.groupBy, grpId, form.filter);
        }

        public void clickTrackNum()
        {
            if (hoverTrackNum > -1 && MyMusic._tracks.ContainsKey(hoverTrackNum))
            {
                form.ShowTrack((Track)MyMusic._tracks[hoverTrackNum]);
            }
        }

        public void ToggleTrackTags()
        {
            form.hgen.ToggleTrackTags();
            if (form.currentAlbumId != "")
            {
                form.ShowAlbum(form.currentAlbumId);
            }
        }

        /// <summary>
        /// Shows the images (and information files) stored with the album or track on show.
        /// </summary>
        public void ShowImages()
        {
            List<string> files = new List<string>();
            if (form.currentTrackId > -1 && MyMusic._tracks.ContainsKey(form.currentTrackId))
            {
                files.AddRange(((Track)MyMusic._tracks[form.currentTrackId]).Images);
            }
            else if (MyMusic._albums.ContainsKey(form.currentAlbumId))
            {
                Album a = (Album)MyMusic._albums[form.currentAlbumId];
                files.AddRange(a.Images);
                files.AddRange(a.InfoFiles);
            }
            foreach (string f in files)
            {
                try
                {
                    Process.Start(f);
                }
                catch (Exception ex)
                {
                    LogDebug.WriteLine("ShowImages " + f + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Opens a link or file outside muso; false keeps the page where it is.
        /// </summary>
        public bool ClickLinkExternal(string url)
        {
            LogDebug.WriteLine("ClickLinkExternal " + url);
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                LogDebug.WriteLine(". " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Clears the album's Amazon data, so that it is looked up again.
        /// </summary>
        public bool ResetAmazonCache(string albumId)
        {
            MyMusic.ResetAmazonCache(albumId);
            MyMusic.SaveReferenceDB();
            if (albumId == form.currentAlbumId)
            {
                form.ShowAlbum(albumId);
            }
            return false;
        }

        /// <summary>
        /// The Amazon item found is not this album: it is excluded and another is looked up.
        /// </summary>
        public bool WrongAlbum(string albumId, string asin)
        {
            MyMusic.AddASINExclude(albumId, asin);
            MyMusic.SaveReferenceDB();
            if (albumId == form.currentAlbumId)
            {
                form.ShowAlbum(albumId);
            }
            return false;
        }

        /// <summary>
        /// Uses the Amazon track listing as the album's track names, after showing them for the
        /// user to accept or cancel.
        /// </summary>
        public bool UseTracks()
        {
            if (!MyMusic._albums.ContainsKey(form.currentAlbumId))
            {
                return false;
            }
            Album a = (Album)MyMusic._albums[form.currentAlbumId];
            string reviews, links, listing;
            AlbumDataManager.GetAmazonAlbumData(a.TitledArtists, a.Name, a.Id, out reviews, out links, out listing, 7);
            List<string> names = new List<string>();
            foreach (string item in listing.Split('['))
            {
                int i = item.IndexOf(']');
                if (i > -1)
                {
                    names.Add(item.Substring(i + 1).Trim());
                }
            }
            Track[] tracks = a.Tracks();
            if (names.Count != tracks.Length)
            {
                return false;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < tracks.Length; i++)
            {
                sb.AppendFormat("{0}  ->  {1}\n", tracks[i].Name, names[i]);
            }
            if (MessageBox.Show(sb.ToString(), "Use the Amazon track listing for " + a.Name + "?", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                for (int i = 0; i < tracks.Length; i++)
                {
                    tracks[i].TrackRow.Title = names[i];
                }
                MyMusic.SaveMusicDB(true);
                form.ShowAlbum(a.Id);
            }
            return false;
        }

        #endregion

        #region ratings and tags

        /// <summary>
        /// A star click: the rating (0-10) of the track under the mouse.
        /// </summary>
        public void clickRating(int rating)
        {
            Change(HoverTracks(), t => t.Rating = (short)rating);
        }

        /// <summary>
        /// A track's tag on the album page, now on (1) or off, for the track under the mouse.
        /// </summary>
        public void clickTrackTag(int tagNo, int on)
        {
            Change(HoverTracks(), t => t.SetTagNo((short)tagNo, on == 1));
        }

        /// <summary>
        /// A tag of the page's tag block, now on (1) or off: for the track on show, or for every
        /// track of the album on show.
        /// </summary>
        public void clickTag(int tagNo, int on)
        {
            Track[] shown = form.currentTrackId > -1 && MyMusic._tracks.ContainsKey(form.currentTrackId) ? new[] { (Track)MyMusic._tracks[form.currentTrackId] }
                : MyMusic._albums.ContainsKey(form.currentAlbumId) ? ((Album)MyMusic._albums[form.currentAlbumId]).Tracks() : new Track[0];
            Change(shown, t => t.SetTagNo((short)tagNo, on == 1));
        }

        Track[] HoverTracks()
        {
            return hoverTrack > -1 && MyMusic._tracks.ContainsKey(hoverTrack) ? new[] { (Track)MyMusic._tracks[hoverTrack] } : new Track[0];
        }

        /// <summary>
        /// Changes the tracks and saves the library, so that the next page, the filters and the
        /// next start show the change.
        /// </summary>
        void Change(Track[] tracks, Action<Track> change)
        {
            foreach (Track t in tracks)
            {
                change(t);
            }
            MyMusic.SaveMusicDB(true);
        }

        #endregion

        #region playing

        public void PlayAlbum(string albumId, int enqueue)
        {
            LogDebug.WriteLine("PlayAlbum " + albumId);
            form.player.PlayAlbum(albumId, Enqueue(enqueue), true, true);
        }

        /// <summary>
        /// The album as part of a group of the album list ("GroupType:Key"): for a person's
        /// group only the tracks of that person.
        /// </summary>
        public void PlayAlbumContextual(string albumId, int enqueue, string context)
        {
            LogDebug.WriteLine("PlayAlbumContextual " + albumId + " " + context);
            Album a = MyMusic._albums[albumId] as Album;
            if (a == null)
            {
                return;
            }
            string[] parts = context.Split(new[] { ':' }, 2);
            GroupCollection.GroupField gf = GroupCollection.GroupField.NoGrouping;
            Group g = null;
            if (parts.Length == 2 && Enum.TryParse(parts[0], out gf))
            {
                GroupCollection groups = gf == GroupCollection.GroupField.GroupbyArtist ? MyMusic._artistGroups :
                    gf == GroupCollection.GroupField.GroupByComposer ? MyMusic._composerGroups :
                    gf == GroupCollection.GroupField.GroupByConductor ? MyMusic._conductorGroups :
                    gf == GroupCollection.GroupField.GroupByBand ? MyMusic._bandGroups :
                    gf == GroupCollection.GroupField.GroupBySoloist ? MyMusic._soloistGroups : null;
                if (groups != null)
                {
                    g = groups.FindGroup(parts[1]);
                }
            }
            if (g == null)
            {
                PlayAlbum(albumId, enqueue);
                return;
            }
            List<Track> tracks = new List<Track>();
            foreach (Track t in a.Tracks())
            {
                // the tracks credited to the group, as the album list counts them
                if (MyMusic.ArtistMatch(t.PrimaryAttribute, g.GroupTitle, true) || MyMusic.ArtistMatch(t.SecondaryAttribute, g.GroupTitle, true) ||
                    (gf == GroupCollection.GroupField.GroupByBand && MyMusic.ArtistMatch(t.Band, g.GroupTitle, true)) ||
                    (gf == GroupCollection.GroupField.GroupBySoloist && MyMusic.ArtistMatch(t.Soloist, g.GroupTitle, true)) ||
                    (gf == GroupCollection.GroupField.GroupByConductor && MyMusic.ArtistMatch(t.Conductor, g.GroupTitle, true)))
                {
                    tracks.Add(t);
                }
            }
            PlayTracks(tracks.Count > 0 ? tracks : new List<Track>(a.Tracks()), Enqueue(enqueue));
        }

        /// <summary>
        /// The tracks of an album shown on an artist's page: trackIndexes is "|i|j|..." of the
        /// album's track list.
        /// </summary>
        public void PlayAlbumTracks(string trackIndexes, string albumId, int enqueue)
        {
            Album a = MyMusic._albums[albumId] as Album;
            if (a == null)
            {
                return;
            }
            Track[] all = a.Tracks();
            List<Track> tracks = new List<Track>();
            foreach (string s in trackIndexes.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i;
                if (int.TryParse(s, out i) && i >= 0 && i < all.Length)
                {
                    tracks.Add(all[i]);
                }
            }
            PlayTracks(tracks, Enqueue(enqueue));
        }

        public void PlayDisk(string albumId, int disc, int enqueue, int shuffle)
        {
            Album a = MyMusic._albums[albumId] as Album;
            if (a == null)
            {
                return;
            }
            List<Track> tracks = new List<Track>();
            foreach (Track t in a.Tracks())
            {
                if (t.DiscNumber == disc)
                {
                    tracks.Add(t);
                }
            }
            PlayTracks(tracks, Enqueue(enqueue));
        }

        public void PlayTrackGroup(string albumId, string groupHeader, int enqueue, int shuffle)
        {
            form.player.PlayTrackGroup(albumId, groupHeader, Enqueue(enqueue), shuffle == 1, false);
        }

        public void PlayTrack2(int trackId)
        {
            if (MyMusic._tracks.ContainsKey(trackId))
            {
                form.player.PlayTrack((Track)MyMusic._tracks[trackId], Enqueue(1), true);
            }
        }

        /// <summary>
        /// Plays tracks in order: the first replaces what plays unless queued, the rest follow.
        /// </summary>
        void PlayTracks(List<Track> tracks, bool enqueue)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                form.player.PlayTrack(tracks[i], enqueue || i > 0, true);
            }
        }

        /// <summary>
        /// Queues 10 tracks at random from the artist of the page.
        /// </summary>
        public void wizArtist()
        {
            QueueRandom(form.currentArtist, false);
        }

        /// <summary>
        /// Queues 10 tracks at random from the artists similar to this one (artistKey).
        /// </summary>
        public void wizSimilar(string artistKey)
        {
            Group g = MyMusic._artistGroups.FindGroup(artistKey);
            string artist = MyMusic.FirstItem(g != null ? g.GroupTitle : form.currentArtist);
            SortedList similar = AlbumDataManager.GetLastFMSimilarArtists(artist, 70, 7);
            StringBuilder artists = new StringBuilder();
            foreach (object a in similar.Values)
            {
                if (MyMusic.ArtistKey(a.ToString()) != artistKey)
                {
                    artists.Append(artists.Length > 0 ? MyMusic.ItemSeparator.Substring(0, 1) : "").Append(a.ToString());
                }
            }
            QueueRandom(artists.ToString(), true);
        }

        void QueueRandom(string artists, bool similar)
        {
            LogDebug.WriteLine("Queue 10 from " + artists);
            if (artists == "")
            {
                return;
            }
            for (int i = 0; i < 10; i++)
            {
                Track t = form.hgen.RandomArtistTrack(artists, similar, 0);
                if (t == null)
                {
                    break;
                }
                form.queue.EnqueueTask(new QueueEntry(t, true));
            }
        }

        #endregion

        #region mouse over

        public void setAlbum(string albumId) { hoverAlbum = albumId; }
        public void setAlbum3(string albumId) { hoverAlbum = albumId; }
        public void unsetAlbum() { hoverAlbum = ""; }
        public void setDisk(int disc) { hoverDisk = disc; }
        public void unsetDisk() { hoverDisk = -1; }
        public void setGroup(string groupHeader) { hoverGroup = groupHeader; }
        public void unsetGroup() { hoverGroup = ""; }
        public void setTrack(int trackId) { hoverTrack = trackId; }
        public void unsetTrack() { hoverTrack = -1; }
        public void setTrackNum(int trackId) { hoverTrackNum = trackId; hoverTrack = trackId; }
        public void unsetTrackNum() { hoverTrackNum = -1; }

        #endregion
    }
}
