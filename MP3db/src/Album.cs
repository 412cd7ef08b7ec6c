using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CustomFunctions;

namespace MP3db
{
    /// <summary>
    /// An album as collated by MyMusic.CollateAlbums: a key, a name and its tracks. Everything
    /// else is worked out from the tracks when it is read.
    /// </summary>
    public class Album
    {
        public enum PlaylistClass { Album, Artist }

        /// <summary>
        /// Set by collation; the order is the order albums are listed in by category.
        /// </summary>
        public enum AlbumCategory { FullAlbum, Compilation, NonQualifyingAlbum, NonAlbum }

        /// <summary>
        /// How an artist takes part in an album, in the order an artist page lists them.
        /// </summary>
        public enum AlbumCategoryFor { TitledArtist = 0, SupportingArtist, TrackArtist, TrackContributor, None }

        public enum AttributeType { Primary, Secondary, Band, Conductor, Soloist }

        public AlbumCategory _albumCategory;

        string _id;
        string _name;
        PlaylistClass _playlistClass;
        List<Track> _trackList = new List<Track>();

        // worked out from the tracks on first read; AddTrack clears them
        Track[] _sortedTracks = null;
        bool? _isClassical = null;
        string _titledArtists = null;
        string _otherContributors = null;
        bool[] _visibilityMatrix = new bool[7];

        public Album(string id, string name, PlaylistClass pc, Track[] tracks)
        {
            _id = id;
            _name = name;
            _playlistClass = pc;
            foreach (Track t in tracks)
            {
                AddTrack(t);
            }
        }

        public void AddTrack(Track t)
        {
            _trackList.Add(t);
            _sortedTracks = null;
            _isClassical = null;
            _titledArtists = null;
            _otherContributors = null;
        }

        /// <summary>
        /// The tracks in disc then track number order; tracks with equal numbers keep the order
        /// they were added in.
        /// </summary>
        public Track[] Tracks()
        {
            if (_sortedTracks == null)
            {
                _sortedTracks = _trackList.OrderBy(t => t.DiscNumber).ThenBy(t => t.TrackNumber).ToArray();
            }
            return _sortedTracks;
        }

        #region Names

        public string Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public Album Original
        {
            get { return this; }
        }

        public int No { get; set; }

        public AlbumCategory AlbumCat
        {
            get { return _albumCategory; }
        }

        /// <summary>
        /// The album artist of the tracks when they have one, else the artists (composers for
        /// classical) common to every track; "" when the tracks share none or are all flagged
        /// as a compilation.
        /// </summary>
        public string TitledArtists
        {
            get
            {
                if (_titledArtists == null)
                {
                    _titledArtists = "";
                    foreach (Track t in Tracks())
                    {
                        if (!string.IsNullOrEmpty(t.AlbumArtist))
                        {
                            _titledArtists = t.AlbumArtist;
                            break;
                        }
                    }
                    if (_titledArtists == "" && !_trackList.All(t => t.Compilation))
                    {
                        _titledArtists = JoinItems(CommonAttributes(AttributeType.Primary));
                    }
                }
                return _titledArtists;
            }
        }

        /// <summary>
        /// Artists common to every track in any role who are not titled artists.
        /// </summary>
        public string OtherContributors
        {
            get
            {
                if (_otherContributors == null)
                {
                    List<string> others = new List<string>();
                    foreach (AttributeType at in Enum.GetValues(typeof(AttributeType)))
                    {
                        foreach (string a in CommonAttributes(at))
                        {
                            if (!MyMusic.ArtistMatch(TitledArtists, a, true) && !others.Exists(o => MyMusic.ArtistKey(o) == MyMusic.ArtistKey(a)))
                            {
                                others.Add(a);
                            }
                        }
                    }
                    _otherContributors = JoinItems(others.ToArray());
                }
                return _otherContributors;
            }
        }

        /// <summary>
        /// The performing artists: the titled artists, or for classical albums the performers
        /// common to every track.
        /// </summary>
        public string OnlyArtists
        {
            get
            {
                if (IsClassical)
                {
                    return JoinItems(CommonAttributes(AttributeType.Secondary));
                }
                return TitledArtists;
            }
        }

        public string ArtistName
        {
            get { return TitledArtists == "" ? MyMusic.NoArtistGroupName : TitledArtists; }
        }

        /// <summary>
        /// Sorts albums by titled artist; compilations start with "zzz" so they come last.
        /// </summary>
        public string ArtistSortKey
        {
            get
            {
                string art = TitledArtists;
                if (art == "" || art == MyMusic.NoArtistGroupName)
                {
                    return "zzz" + SortName;
                }
                return AlbumCollection.getNameSort(art);
            }
        }

        public string SortName
        {
            get { return AlbumCollection.getNameSort(Name); }
        }

        /// <summary>
        /// Every artist on the album, one name each; composers only when includeComposers.
        /// </summary>
        public string[] AllArtists(bool includeComposers)
        {
            List<string> artists = new List<string>();
            List<string> keys = new List<string>();
            bool classical = IsClassical;
            foreach (Track t in Tracks())
            {
                string[] fields = new string[] { t.AlbumArtist, classical ? t.SecondaryAttribute : t.PrimaryAttribute,
                    t.Conductor, t.Band, t.Soloist, includeComposers ? (classical ? t.PrimaryAttribute : t.SecondaryAttribute) : "" };
                foreach (string field in fields)
                {
                    foreach (string a in MyMusic.AllItems(field))
                    {
                        string key = MyMusic.ArtistKey(a);
                        if (!keys.Contains(key))
                        {
                            keys.Add(key);
                            artists.Add(a);
                        }
                    }
                }
            }
            return artists.ToArray();
        }

        /// <summary>
        /// The names in one role that every track of the album has.
        /// </summary>
        public string[] CommonAttributes(AttributeType attributeType)
        {
            List<string> common = null;
            foreach (Track t in Tracks())
            {
                string[] items = MyMusic.AllItems(Attribute(t, attributeType));
                if (common == null)
                {
                    common = new List<string>(items);
                }
                else
                {
                    List<string> keys = items.Select(i => MyMusic.ArtistKey(i)).ToList();
                    common.RemoveAll(c => !keys.Contains(MyMusic.ArtistKey(c)));
                }
                if (common.Count == 0)
                {
                    break;
                }
            }
            return common == null ? new string[0] : common.ToArray();
        }

        /// <summary>
        /// Where the artist appears on this album, first match in the enum's order.
        /// </summary>
        public AlbumCategoryFor CategoryFor(string artist)
        {
            if (MyMusic.ArtistMatch(TitledArtists, artist, true))
            {
                return AlbumCategoryFor.TitledArtist;
            }
            if (MyMusic.ArtistMatch(OtherContributors, artist, true))
            {
                return AlbumCategoryFor.SupportingArtist;
            }
            AlbumCategoryFor cat = AlbumCategoryFor.None;
            foreach (Track t in Tracks())
            {
                if (MyMusic.ArtistMatch(t.PrimaryAttribute, artist, true) || MyMusic.ArtistMatch(t.AlbumArtist, artist, true))
                {
                    return AlbumCategoryFor.TrackArtist;
                }
                if (MyMusic.ArtistMatch(t.SecondaryAttribute, artist, true) || MyMusic.ArtistMatch(t.Conductor, artist, true)
                    || MyMusic.ArtistMatch(t.Band, artist, true) || MyMusic.ArtistMatch(t.Soloist, artist, true))
                {
                    cat = AlbumCategoryFor.TrackContributor;
                }
            }
            return cat;
        }

        public string[] Composers
        {
            get { return DistinctItems(t => IsClassical ? t.PrimaryAttribute : t.SecondaryAttribute); }
        }

        public string[] Conductors
        {
            get { return DistinctItems(t => t.Conductor); }
        }

        public string[] Bands
        {
            get { return DistinctItems(t => t.Band); }
        }

        public string[] Soloists
        {
            get { return DistinctItems(t => t.Soloist); }
        }

        public string Label
        {
            get { return First(t => t.Label); }
        }

        public string SubHeader
        {
            get { return First(t => t.TrackRow.IsAlbumSubheaderNull() ? "" : t.TrackRow.AlbumSubheader); }
        }

        /// <summary>
        /// The tracks' own fields Custom1 to Custom10, for searching.
        /// </summary>
        public string CustomFields
        {
            get
            {
                List<string> values = new List<string>();
                foreach (Track t in Tracks())
                {
                    for (int i = 1; i <= 10; i++)
                    {
                        string v = t.Custom("Custom" + i);
                        if (v != "" && !values.Contains(v))
                        {
                            values.Add(v);
                        }
                    }
                }
                return string.Join("|", values.ToArray());
            }
        }

        /// <summary>
        /// Finds each term in the tracks: a term starting with '-' must be in no track, any other
        /// in at least one; '~' stands for a space.
        /// </summary>
        public bool DeepSearch(string[] criteria)
        {
            foreach (string criterion in criteria)
            {
                string searchText = criterion.TrimStart(new char[] { '-' }).Replace('~', ' ');
                bool found = false;
                foreach (Track t in Tracks())
                {
                    if (t.Name.ContainsIgnoreCase(searchText) || t.PrimaryAttribute.ContainsIgnoreCase(searchText) ||
                        t.SecondaryAttribute.ContainsIgnoreCase(searchText) || t.AlbumArtist.ContainsIgnoreCase(searchText) ||
                        t.Conductor.ContainsIgnoreCase(searchText) || t.Band.ContainsIgnoreCase(searchText) ||
                        t.Soloist.ContainsIgnoreCase(searchText) || t.GroupHeader.ContainsIgnoreCase(searchText) ||
                        t.Comment.ContainsIgnoreCase(searchText))
                    {
                        found = true;
                        break;
                    }
                }
                if (criterion.StartsWith("-"))
                {
                    found = !found;
                }
                if (!found)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Genres and classical

        /// <summary>
        /// Classical when more than half of the tracks have a classical first genre.
        /// </summary>
        public bool IsClassical
        {
            get
            {
                if (_isClassical == null)
                {
                    int classical = 0;
                    foreach (Track t in _trackList)
                    {
                        string[] genres = MyMusic.AllItems(t.Genre);
                        if (genres.Length > 0 && MyMusic.IsClassicalGenre(genres[0]))
                        {
                            classical++;
                        }
                    }
                    _isClassical = _trackList.Count > 0 && classical * 2 > _trackList.Count;
                }
                return (bool)_isClassical;
            }
        }

        public string[] GenresArray
        {
            get { return DistinctItems(t => t.Genre); }
        }

        /// <summary>
        /// All genres as "|a|b|", or "" when the tracks have none.
        /// </summary>
        public string Genres
        {
            get
            {
                string[] genres = GenresArray;
                return genres.Length == 0 ? "" : "|" + string.Join("|", genres) + "|";
            }
        }

        /// <summary>
        /// The first genre of most tracks.
        /// </summary>
        public string MainGenre
        {
            get
            {
                return Tracks().Select(t => MyMusic.FirstItem(t.Genre)).Where(g => g != "")
                    .GroupBy(g => g.ToUpper()).OrderByDescending(g => g.Count()).Select(g => g.First()).FirstOrDefault() ?? "";
            }
        }

        /// <summary>
        /// The tracks' classical periods as ";A;B;", or "" when there are none.
        /// </summary>
        public string ClassicalPeriods
        {
            get { return SeparatedList(t => t.ClassicalPeriods); }
        }

        public string ClassicalCountries
        {
            get { return SeparatedList(t => t.ClassicalCountry); }
        }

        #endregion

        #region Numbers

        /// <summary>
        /// The year most tracks have, the earliest on a tie; 0 when none has one.
        /// </summary>
        public int Year
        {
            get
            {
                return Tracks().Where(t => t.Year > 0).GroupBy(t => (int)t.Year)
                    .OrderByDescending(g => g.Count()).ThenBy(g => g.Key).Select(g => g.Key).FirstOrDefault();
            }
        }

        public int YearAscNullAtEnd
        {
            get { return Year > 0 ? Year : int.MaxValue; }
        }

        public int[] Years
        {
            get { return Tracks().Where(t => t.Year > 0).Select(t => (int)t.Year).Distinct().OrderBy(y => y).ToArray(); }
        }

        public int TrackCount
        {
            get { return _trackList.Count; }
        }

        /// <summary>
        /// The highest total-tracks tag of the tracks.
        /// </summary>
        public int MaxTracks
        {
            get { return _trackList.Count == 0 ? 0 : _trackList.Max(t => (int)t.TrackCount); }
        }

        /// <summary>
        /// The number of tracks the whole album has: per disc the higher of its total-tracks tag
        /// and its highest track number, added up over the discs.
        /// </summary>
        public int AbsoluteMaxTracks
        {
            get { return _trackList.GroupBy(t => t.DiscNumber).Sum(d => d.Max(t => Math.Max((int)t.TrackCount, (int)t.TrackNumber))); }
        }

        public int DiskCount
        {
            get { return _trackList.Select(t => t.DiscNumber).Distinct().Count(); }
        }

        /// <summary>
        /// Seconds.
        /// </summary>
        public int TotalTime
        {
            get { return _trackList.Sum(t => t.TotalTime); }
        }

        public int TrackPlayCount
        {
            get { return _trackList.Sum(t => t.PlayCount); }
        }

        public long TotalSize
        {
            get { return _trackList.Sum(t => t.Size); }
        }

        /// <summary>
        /// The earliest date a track was added.
        /// </summary>
        public DateTime Added
        {
            get
            {
                DateTime added = DateTime.MaxValue;
                foreach (Track t in _trackList)
                {
                    if (t.DateAdded > DateTime.MinValue && t.DateAdded < added) added = t.DateAdded;
                }
                return added == DateTime.MaxValue ? DateTime.MinValue : added;
            }
        }

        public int MaxRating
        {
            get { return _trackList.Count == 0 ? 0 : _trackList.Max(t => (int)t.Rating); }
        }

        /// <summary>
        /// Number of rated tracks; bonus tracks count only when includeBonus.
        /// </summary>
        public int TracksRated(bool includeBonus)
        {
            return _trackList.Count(t => t.Rating > 0 && (includeBonus || !t.BonusTrack));
        }

        /// <summary>
        /// Sum of the track ratings; bonus tracks count only when includeBonus.
        /// </summary>
        public int TotalRating(bool includeBonus)
        {
            return _trackList.Where(t => includeBonus || !t.BonusTrack).Sum(t => (int)t.Rating);
        }

        /// <summary>
        /// The album score, 0-10: the average rating of its rated tracks other than bonus
        /// tracks; 0 when none is rated.
        /// </summary>
        public double Rating
        {
            get
            {
                int rated = TracksRated(false);
                return rated == 0 ? 0 : (double)TotalRating(false) / rated;
            }
        }

        /// <summary>
        /// The tags of all its tracks together (64 bits).
        /// </summary>
        public BitArray GetTags()
        {
            BitArray tags = new BitArray(64);
            foreach (Track t in _trackList)
            {
                tags.Or(t.GetTags());
            }
            return tags;
        }

        #endregion

        #region Files

        /// <summary>
        /// The folder that holds all the album's tracks (the parent of disc folders).
        /// </summary>
        public string RootFolder()
        {
            string root = null;
            foreach (Track t in _trackList)
            {
                string dir = Path.GetDirectoryName(HTMLGenerator.musoPath(t.FullPath));
                if (root == null)
                {
                    root = dir;
                }
                while (root != null && !(dir + Path.DirectorySeparatorChar).StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    root = Path.GetDirectoryName(root);
                }
                if (root == null)
                {
                    return dir;
                }
            }
            return root ?? "";
        }

        public string Dir
        {
            get { return RootFolder(); }
        }

        public string NewCoverFileName()
        {
            return string.Format("{0}{1}.jpg", AlbumDataManager.coverFolder, AlbumDataManager.tofilename(Id));
        }

        /// <summary>
        /// Size 120 has no size suffix, as in MyMusic.ChangedAlbumKey.
        /// </summary>
        public string NewThumbnailFileName(int size)
        {
            if (size == 120)
            {
                return string.Format("{0}{1}.jpg", AlbumDataManager.thumbnailFolder, AlbumDataManager.tofilename(Id));
            }
            return string.Format("{0}{1}x{2}.jpg", AlbumDataManager.thumbnailFolder, AlbumDataManager.tofilename(Id), size);
        }

        /// <summary>
        /// The cached cover, else the cover's address in the reference data, else "".
        /// </summary>
        public string CoverFile
        {
            get
            {
                string cover = NewCoverFileName();
                if (File.Exists(cover))
                {
                    return cover;
                }
                ReferenceDB.AlbumRow r = MyMusic.GetAlbumRow(Id);
                if (r != null && !r.IslargeImageUrlNull() && r.largeImageUrl != "")
                {
                    return r.largeImageUrl;
                }
                return "";
            }
        }

        /// <summary>
        /// The cached thumbnail; without one a thumbnail with the artist and name drawn on it
        /// (TextThumb) or the blank one.
        /// </summary>
        public string ThumbFile
        {
            get
            {
                string thumb = NewThumbnailFileName(HTMLGenerator.thumbSize);
                if (File.Exists(thumb))
                {
                    return thumb;
                }
                return MyMusic.TextThumb ? HTMLGenerator.GenerateTextThumbnail(this) : HTMLGenerator.GenericThumbnail();
            }
        }

        /// <summary>
        /// A thumbnail of any size already in the thumbnail folder, or "".
        /// </summary>
        public string AnyLocalThumbFile()
        {
            string thumb = NewThumbnailFileName(HTMLGenerator.thumbSize);
            if (File.Exists(thumb)) return thumb;
            thumb = NewThumbnailFileName(120);
            if (File.Exists(thumb)) return thumb;
            if (Directory.Exists(AlbumDataManager.thumbnailFolder))
            {
                foreach (string f in Directory.GetFiles(AlbumDataManager.thumbnailFolder, AlbumDataManager.tofilename(Id) + "x*.jpg"))
                {
                    return f;
                }
            }
            return "";
        }

        public string[] Images
        {
            get { return _trackList.SelectMany(t => t.Images).Distinct().ToArray(); }
        }

        public string[] Pdfs
        {
            get { return FolderFiles("*.pdf"); }
        }

        public string[] InfoFiles
        {
            get { return FolderFiles("*.txt").Concat(FolderFiles("*.nfo")).ToArray(); }
        }

        #endregion

        #region Visibility (PivotViewer filters)

        /// <summary>
        /// One flag per filter group: ratings, album names, artists, genres, years, labels, search.
        /// </summary>
        public void SetVisibilityMatrix(bool[] matrix)
        {
            _visibilityMatrix = matrix;
        }

        public bool VisibleForAll()
        {
            return _visibilityMatrix.All(v => v);
        }

        public bool VisibleForAllExcept(int matrixNumber)
        {
            for (int i = 0; i < _visibilityMatrix.Length; i++)
            {
                if (i != matrixNumber && !_visibilityMatrix[i]) return false;
            }
            return true;
        }

        #endregion

        #region Helpers

        static string Attribute(Track t, AttributeType attributeType)
        {
            switch (attributeType)
            {
                case AttributeType.Primary: return t.PrimaryAttribute;
                case AttributeType.Secondary: return t.SecondaryAttribute;
                case AttributeType.Band: return t.Band;
                case AttributeType.Conductor: return t.Conductor;
                default: return t.Soloist;
            }
        }

        static string JoinItems(string[] items)
        {
            return string.Join(MyMusic.ItemSeparator[0] + " ", items);
        }

        /// <summary>
        /// The items of one field over all tracks, each once (ignoring case), in track order.
        /// </summary>
        string[] DistinctItems(Func<Track, string> field)
        {
            return Tracks().SelectMany(t => MyMusic.AllItems(field(t))).Distinct(StringComparer.CurrentCultureIgnoreCase).ToArray();
        }

        string First(Func<Track, string> field)
        {
            foreach (Track t in Tracks())
            {
                string v = field(t);
                if (!string.IsNullOrEmpty(v)) return v;
            }
            return "";
        }

        /// <summary>
        /// The items of a separator-wrapped field over all tracks as ";A;B;".
        /// </summary>
        string SeparatedList(Func<Track, string> field)
        {
            string[] items = DistinctItems(field);
            if (items.Length == 0) return "";
            string sep = MyMusic.ItemSeparator[0].ToString();
            return sep + string.Join(sep, items) + sep;
        }

        string[] FolderFiles(string pattern)
        {
            List<string> files = new List<string>();
            foreach (string dir in _trackList.Select(t => Path.GetDirectoryName(HTMLGenerator.musoPath(t.FullPath))).Distinct())
            {
                if (Directory.Exists(dir))
                {
                    files.AddRange(Directory.GetFiles(dir, pattern, SearchOption.AllDirectories).Where(f => !files.Contains(f)));
                }
            }
            return files.ToArray();
        }

        #endregion
    }
}
