/*
 * Track presents one MusicDB.TrackRow as plain values, turning null columns into "", 0,
 * DateTime.MinValue or null so callers need no null checks. Whether a track counts as classical is
 * worked out once, from its album in MyMusic._albums or else from its first genre, and then
 * cached. PrimaryAttribute, SecondaryAttribute, Composer, ClassicalPeriods and ClassicalCountry
 * all depend on that choice. Images scans the folder of the path HTMLGenerator.musoPath gives for
 * FullPath and caches what it finds. WriteTags copies row columns into the file's tags through
 * TagWrapper, saves only when something differed, and then puts the file's last write time back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.IO;
using System.Drawing;
using CustomFunctions;
using TagLibWrapper;

namespace MP3db
{
    public class Track
    {
        /// <summary>
        /// Every member reads or writes through this row, and only IsClassical checks it for null,
        /// so a Track built with a null row throws on nearly any other access.
        /// </summary>
        MusicDB.TrackRow _trackRow = null;
        /// <summary>
        /// Supplied by the caller and returned unchanged by TrackDatabaseID; it is never read from
        /// or written to the row.
        /// </summary>
        int _id = 0;
        /// <summary>
        /// Cache for Images: it is filled on the first read and never cleared, so images added to
        /// or removed from the folder afterwards are not seen by this instance.
        /// </summary>
        String[] _images = null;

        public Track(int id, MusicDB.TrackRow trackRow)
        {
            iTrack(id, trackRow);
        }

        private void iTrack(int id, MusicDB.TrackRow trackRow)
        {
            _id = id;
            _trackRow = trackRow;
        }

        public int TrackDatabaseID
        {
            get
            {
                return _id;
            }
        }

        public string Comment
        {
            get
            {
                if (!_trackRow.IsCommentNull()) return _trackRow.Comment;
                return "";
            }
        }

        public string Lyrics
        {
            get
            {
                if (!_trackRow.IsLyricsNull()) return _trackRow.Lyrics;
                return "";
            }
            set
            {
                _trackRow.Lyrics = value;
            }
        }

        public short Rating
        {
            get
            {
                // Any exception while reading the column is swallowed and reported as 0, the same
                // value a null rating gives.
                try
                {
                    return _trackRow.IsRatingNull() ? (short)0 : _trackRow.Rating;
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                _trackRow.Rating = value;
            }
        }

        /// <summary>
        /// Null means not yet decided. Once set it is never reset, so a later change to the album
        /// or to Genre does not alter the answer for this instance.
        /// </summary>
        bool? _isClassical = null;
        public bool IsClassical
        {
            get
            {
                if (_isClassical != null)
                {
                    return (bool)_isClassical;
                }
                // An album entry found under the row's key takes precedence over the genre test
                // below.
                if (_trackRow != null)
                {
                    string albumKey = MyMusic.NewAlbumKey(_trackRow);
                    if (MyMusic._albums.ContainsKey(albumKey))
                    {
                        Album album = (Album)MyMusic._albums[albumKey];
                        if (album != null)
                        {
                            _isClassical = album.IsClassical;
                            return (bool)_isClassical;
                        }
                    }
                }
                // Genre never returns null, so Trim is safe here; an empty or blank genre counts
                // as not classical.
                if (string.IsNullOrEmpty(Genre.Trim()))
                {
                    _isClassical = false;
                }
                else
                {
                    // Only the first item that MyMusic.AllItems returns for Genre is tested, so
                    // later genres in a multi-valued field are ignored.
                    _isClassical = MyMusic.IsClassicalGenre(MyMusic.AllItems(Genre)[0]);
                }
                return (bool)_isClassical;
            }
        }

        public string Genre
        {
            get
            {
                if (!_trackRow.IsGenreNull()) return _trackRow.Genre;
                return "";
            }
        }

        /// <summary>
        /// Mirrors PrimaryAttribute: classical tracks give the artist here and the composer there,
        /// while other tracks give the reverse.
        /// </summary>
        public string SecondaryAttribute
        {
            get
            {
                if (IsClassical)
                {
                    if (!_trackRow.IsArtistNull()) return _trackRow.Artist;
                    return "";
                }
                else
                {
                    if (!_trackRow.IsComposerNull()) return MyMusic.ComposerName(_trackRow.Composer);
                    return "";
                }
            }
        }

        public string Conductor
        {
            get
            {
                if (!_trackRow.IsConductorNull()) return _trackRow.Conductor;
                return "";
            }
        }
        public string Band
        {
            get
            {
                if (!_trackRow.IsBandNull()) return _trackRow.Band;
                return "";
            }
        }
        public string Soloist
        {
            get
            {
                if (!_trackRow.IsSoloistNull()) return _trackRow.Soloist;
                return "";
            }
        }
        public string Label
        {
            get
            {
                if (!_trackRow.IsLabelNull()) return _trackRow.Label;
                return "";
            }
        }
        public string GroupHeader
        {
            get
            {
                if (!_trackRow.IsGroupHeaderNull()) return _trackRow.GroupHeader;
                return "";
            }
        }
        public string Album
        {
            get
            {
                if (!_trackRow.IsAlbumNull()) return _trackRow.Album;
                return "";
            }
        }

        public MusicDB.TrackRow TrackRow
        {
            get
            {
                return this._trackRow;
            }
        }

        /// <summary>
        /// A null column reads as 1, unlike the numeric properties that default to 0.
        /// </summary>
        public short CollateType
        {
            get
            {
                if (_trackRow.IsCollateTypeNull()) return 1;
                return _trackRow.CollateType;
            }
            set
            {
                this._trackRow.CollateType = value;
            }
        }


        public string AlbumKey
        {
            get
            {
                // Passes this Track, while IsClassical passes the row; both go through
                // MyMusic.NewAlbumKey.
                return MyMusic.NewAlbumKey(this);
            }
        }

        public int TotalTime
        {
            get
            {
                // Fractional seconds are dropped, so 245.9 seconds reads as 245.
                if (!_trackRow.IsDurationNull()) return (int)_trackRow.Duration.TotalSeconds;
                return 0;
            }
            set
            {
                // The value is read as whole seconds, so 245 is stored as 4 minutes 5 seconds.
                _trackRow.Duration = new TimeSpan(0, 0, value);
            }
        }

        public bool Compilation
        {
            get
            {
                return (!_trackRow.IsCompilationNull() && _trackRow.Compilation);

            }
        }

        public string Name
        {
            get
            {
                if (!_trackRow.IsTitleNull()) return _trackRow.Title;
                return "";
            }
        }

        public string PrimaryAttribute
        {
            get
            {
                if (IsClassical)
                {
                    if (!_trackRow.IsComposerNull()) return MyMusic.ComposerName(_trackRow.Composer);
                    return "";
                }
                else
                {
                    if (!_trackRow.IsArtistNull()) return _trackRow.Artist;
                    return "";
                }
            }
        }
        /// <summary>
        /// Classical tracks put the composer through MyMusic.ComposerName; for other tracks the raw
        /// column comes back.
        /// </summary>
        public string Composer
        {
            get
            {
                if (IsClassical)
                {
                    if (!_trackRow.IsComposerNull()) return MyMusic.ComposerName( _trackRow.Composer );
                    return "";
                }
                else
                {
                    if (!_trackRow.IsComposerNull()) return _trackRow.Composer;
                    return "";
                }
            }
        }

        public string AlbumArtist
        {
            get
            {
                if (!_trackRow.IsAlbumArtistNull()) return _trackRow.AlbumArtist;
                return "";
            }
        }

        public string FullPath
        {
            get
            {
                return _trackRow.FullPath;
            }
            set
            {
                _trackRow.FullPath = value;
            }
        }

        public DateTime DateAdded
        {
            get
            {
                if (!_trackRow.IsDateAddedNull()) return _trackRow.DateAdded;
                return DateTime.MinValue;
            }
        }

        public short TrackNumber
        {
            get
            {
                if (!_trackRow.IsTrackNumberNull()) return _trackRow.TrackNumber;
                return 0;
            }
        }

        public short TrackCount
        {
            get
            {
                if (!_trackRow.IsTotalTracksNull()) return _trackRow.TotalTracks;
                return 0;
            }
        }

        public int PlayCount
        {
            get
            {
                if (!_trackRow.IsPlayCountNull()) return _trackRow.PlayCount;
                return 0;
            }
            set
            {
                // Changing the play count also stamps Updated with local time; setting LastPlayed
                // or Rating does not.
                _trackRow.PlayCount = value;
                _trackRow.Updated = DateTime.Now;
            }
        }

        public DateTime? LastPlayed
        {
            get
            {
                if (!_trackRow.IsLastPlayedNull()) return _trackRow.LastPlayed;
                return null;
            }
            set
            {
                // Null clears the column rather than storing a date.
                if (value != null)
                    _trackRow.LastPlayed = (DateTime)value;
                else
                    _trackRow.SetLastPlayedNull();
            }
        }

        public short DiscNumber
        {
            get
            {
                if (!_trackRow.IsDiskNumberNull()) return _trackRow.DiskNumber;
                return 0;
            }
        }

        public short Year
        {
            get
            {
                if (!_trackRow.IsYearNull()) return _trackRow.Year;
                return 0;
            }
        }

        /// <summary>
        /// tagno is 1-based across 64 bits: bits 0–31 come from Tags1 and 32–63 from Tags2, so tag
        /// 1 is bit 0 of Tags1 and tag 33 is bit 0 of Tags2. A value outside 1..64 makes the
        /// BitArray indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public void SetTagNo(Int16 tagno, bool set)
        {
            BitArray tags;
            // When Tags1 is null both words start at zero, and afterwards both columns get
            // written.
            if(_trackRow.IsTags1Null())
            {
                tags = new BitArray(new int[2]);
            }
            else
            {
                tags = new BitArray(new int[] { _trackRow.Tags1, _trackRow.Tags2 });                
            }
            tags[tagno - 1] = set;
            int[] array = new int[2];
            tags.CopyTo(array, 0);
            _trackRow.Tags1 = array[0];
            _trackRow.Tags2 = array[1];
        }

        /// <summary>
        /// Returns a fresh copy, so changes to the result are not written to the row; SetTagNo is
        /// the way to change a tag.
        /// </summary>
        public BitArray GetTags()
        {
            BitArray tags;
            if (_trackRow.IsTags1Null())
            {
                tags = new BitArray(new int[2]);
            }
            else
            {
                tags = new BitArray(new int[] { _trackRow.Tags1, _trackRow.Tags2 });
            }
            return tags;
        }

        public string[] Images
        {
            get
            {
                if (_images != null) return _images;
                string path = HTMLGenerator.musoPath(FullPath);
                // Keyed by a sort key with the full path as value, so Values comes out in key
                // order. SortedList.Add throws ArgumentException if two different paths ever
                // produce the same key.
                SortedList list = new SortedList();
                // When the file is missing the result is an empty array, and that empty array is
                // cached too.
                if(File.Exists(path))
                {
                    string dir = new FileInfo(path).DirectoryName;
                    DirectoryInfo di = new DirectoryInfo(dir);
                    // fileSpec holds space-separated search patterns. Matches get keys prefixed
                    // with "!", which keeps them apart from keys made in the extension passes
                    // below.
                    string[] specs = HTMLGenerator.fileSpec.Split(new char[] { ' ' });
                    foreach (string spec in specs)
                    {
                        // SearchOption.AllDirectories also picks up images in subfolders of the
                        // track's folder.
                        foreach (FileInfo fi in di.GetFiles(spec, SearchOption.AllDirectories))
                        {
                            // ContainsValue keeps a file found by an earlier pattern or pass from
                            // being added twice.
                            if (!list.ContainsValue(fi.FullName))
                                list.Add("!" + GenericFunctions.AlphaNumericSortKey(fi.FullName), fi.FullName);
                        }
                    }
                    foreach (FileInfo fi in di.GetFiles("*.jpg", SearchOption.AllDirectories))
                    {
                        // musoCover.jpg is left out in this jpg pass only; the spec patterns above
                        // are not filtered for it.
                        if (!list.ContainsValue(fi.FullName) && !fi.FullName.Contains("musoCover.jpg"))
                            list.Add(GenericFunctions.AlphaNumericSortKey(fi.FullName), fi.FullName);
                    }
                    foreach (FileInfo fi in di.GetFiles("*.png", SearchOption.AllDirectories))
                    {
                        if (!list.ContainsValue(fi.FullName))
                            list.Add(GenericFunctions.AlphaNumericSortKey(fi.FullName), fi.FullName);
                    }
                    foreach (FileInfo fi in di.GetFiles("*.gif", SearchOption.AllDirectories))
                    {
                        if (!list.ContainsValue(fi.FullName))
                            list.Add(GenericFunctions.AlphaNumericSortKey(fi.FullName), fi.FullName);
                    }
                }
                _images = new string[list.Count];
                list.Values.CopyTo(_images, 0);                
                return _images;
            }
        }

        /// <summary>
        /// The changed flag and the error text are dropped, so a caller of this overload cannot
        /// tell whether a save happened or failed.
        /// </summary>
        public void WriteTags(bool staticTags, bool dynamicTags)
        {
            bool changed;
            string error;
            WriteTags(staticTags, dynamicTags, out changed, out error);
        }

        public void WriteTags(bool staticTags, bool dynamicTags, out bool changed, out string error)
        {
            changed = false;
            error = "";
            try
            {
                LogDebug.WriteLine("FILE: [{0}]=[{1}]", _trackRow.FullPath, HTMLGenerator.musoPath(_trackRow.FullPath));
                // Save time of last write incase this tag-writing changes it
                FileInfo fi = new FileInfo(HTMLGenerator.musoPath(_trackRow.FullPath));
                // Captured before the tags are touched, so it can be restored after Save.
                DateTime lastWrite = fi.LastWriteTime;
                LogDebug.WriteLine(". timestamp={0} utc={1}", lastWrite.ToString("yyMMdd_HHmmss"), fi.LastWriteTimeUtc.ToString("yyMMdd_HHmmss"));

                // Start tag-change
                TagWrapper tw = new TagWrapper(HTMLGenerator.musoPath(_trackRow.FullPath));

                // Set/update the dynamic tags
                if (dynamicTags)
                {
                    // Zero or null play counts and ratings are skipped, so any value already in
                    // the file is kept rather than overwritten with zero.
                    if (!_trackRow.IsPlayCountNull() && _trackRow.PlayCount > 0) tw.PlayCount = _trackRow.PlayCount;
                    // The row's rating is scaled by ten for the tag, so a stored 7 is written as
                    // 70.
                    if (!_trackRow.IsRatingNull() && _trackRow.Rating > 0) tw.RatingBase100 = (short)(_trackRow.Rating * 10);
                    if (!_trackRow.IsLastPlayedNull()) tw.LastPlayed = _trackRow.LastPlayed;
                }

                // Set/update the static tags
                if (staticTags)
                {
                    if (!_trackRow.IsAlbumNull() && !string.IsNullOrEmpty(_trackRow.Album)) tw.Album = _trackRow.Album;
                    // Unlike Album just above, a null or empty artist writes "", which can clear a
                    // value already in the file.
                    tw.Artists = _trackRow.IsArtistNull() ? "" : _trackRow.Artist;
                    tw.AlbumArtists = _trackRow.IsAlbumArtistNull() ? "" : _trackRow.AlbumArtist;
                    tw.Composers = _trackRow.IsComposerNull() ? "" : MyMusic.ComposerName(_trackRow.Composer);
                    // The genre also passes through MyMusic.ComposerName before it is written.
                    tw.Genres = _trackRow.IsGenreNull() ? "" : MyMusic.ComposerName(_trackRow.Genre);
                    if (!_trackRow.IsTitleNull())
                    {
                        // A header is prefixed with a colon, so header "Suite" and title "Prelude"
                        // are written as "Suite: Prelude"; an empty header leaves the title alone.
                        string title = (_trackRow.GroupHeader != "") ? _trackRow.GroupHeader + ": " + _trackRow.Title : _trackRow.Title;
                        tw.Title = title;
                    }

                    tw.Band = _trackRow.IsBandNull() ? "" : _trackRow.Band;
                    tw.Comments = _trackRow.IsCommentNull() ? "" : _trackRow.Comment;
                    tw.Compilation = (!_trackRow.IsCompilationNull() && _trackRow.Compilation);
                    tw.Conductor = _trackRow.IsConductorNull() ? "" : _trackRow.Conductor;
                    tw.DiscCount = _trackRow.IsTotalDisksNull() ? (short)0 : _trackRow.TotalDisks;
                    tw.DiscNumber = _trackRow.IsDiskNumberNull() ? (short)0 : _trackRow.DiskNumber;
                    tw.Label = _trackRow.IsLabelNull() ? "" : _trackRow.Label;
                    tw.Lyrics = _trackRow.IsLyricsNull() ? "" : _trackRow.Lyrics;
                    tw.Performers = _trackRow.IsSoloistNull() ? "" : _trackRow.Soloist;
                    tw.TrackCount = _trackRow.IsTotalTracksNull() ? (short)0 : _trackRow.TotalTracks;
                    tw.TrackNumber = _trackRow.IsTrackNumberNull() ? (short)0 : _trackRow.TrackNumber;
                    tw.Year = _trackRow.IsYearNull() ? (short)0 : _trackRow.Year;
                }

                // Write if changed
                if (tw.IsChanged) {
                    changed = true;
                    LogDebug.WriteLine(". save tags");
                    tw.Save();
                    LogDebug.WriteLine(". saved");
                    // Set last modify time back
                    fi.LastWriteTime = lastWrite;
                    LogDebug.WriteLine(". set lastwritetime back");
                }
            }
            catch (Exception ex)
            {
                LogDebug.WriteLine(". EXCEPTION: {0}", ex.Message);
                // Any failure along the way, including one after Save, leaves changed false and
                // the exception message in error.
                error = ex.Message;
                changed = false;
            }
        }

        public long Size
        {
            get
            {
                long size = 0;
                if (!_trackRow.IsSizeNull()) size = _trackRow.Size;
                return size;
            }
        }
        public string ClassicalPeriods
        {
            get
            {
                // Works only for classical tracks, where PrimaryAttribute is the composer name as
                // passed through ComposerName.
                if (IsClassical && !string.IsNullOrEmpty(PrimaryAttribute))
                {
                    ReferenceDB.ComposerRow cr = MyMusic.ReferenceDatabase.Composer.FindByName(PrimaryAttribute);
                    if (cr == null) return "";
                    if (!cr.IsBirthNull())
                    {
                        // The result starts with the first separator character and gets one more
                        // after each period, so it is that single character when no period
                        // matches.
                        string cp = MyMusic.ItemSeparator[0].ToString();

                        foreach (ReferenceDB.ClassicalPeriodRow pr in MyMusic.ReferenceDatabase.ClassicalPeriod.Rows)
                        {
                            short cs = cr.Birth;
                            // A missing death year counts as 9999, and a missing period start or
                            // end as 0 or 9999, so open ranges still compare.
                            short ce = (short)(cr.IsDeathNull() ? 9999 : cr.Death);
                            short ps = (short)(pr.IsStart_DateNull() ? 0 : pr.Start_Date);
                            short pe = (short)(pr.IsEnd_DateNull() ? 9999 : pr.End_Date);
                            // A period is listed when birth plus 30 is before its end and death
                            // minus 5 is after its start. For a composer born 1685 who died 1750,
                            // a period running 1600–1750 matches (1715 < 1750 and 1745 > 1600),
                            // but one running 1750–1820 does not (1745 is not greater than 1750).
                            if ((cs + 30 < pe) && (ce - 5 > ps))
                            {
                                cp += pr.Name + MyMusic.ItemSeparator[0].ToString();
                            }
                        }
                        return cp;
                    }
                }
                return "";
            }
        }

        public string ClassicalCountry
        {
            get
            {
                // Same lookup as ClassicalPeriods, but it returns the composer's country code; a
                // null code, an unknown composer or a non-classical track gives "".
                if (IsClassical && !string.IsNullOrEmpty(PrimaryAttribute))
                {
                    ReferenceDB.ComposerRow cr = MyMusic.ReferenceDatabase.Composer.FindByName(PrimaryAttribute);
                    if (cr == null) return "";
                    if (!cr.IsCountryCodeNull())
                    {
                        return cr.CountryCode;
                    }
                }
                return "";
            }
        }

        public string Custom(string col)
        {
            // Reads any column by name. DataRow.IsNull throws ArgumentException for a name the
            // table lacks, and non-null values come back through ToString.
            if (!_trackRow.IsNull(col)) return _trackRow[col].ToString();
            return "";
        }

        public bool BonusTrack
        {
            get
            {
                // A null Bonus column counts as not a bonus track.
                return !TrackRow.IsBonusNull() && TrackRow.Bonus;
            }
        }
    }
}
