/*
 * Wraps one audio file's tag for reading and writing common fields, picking a Xiph, ID3v2 or APE
 * tag once at construction and routing tags that have no generic TagLib property through that tag.
 * Each setter compares the new value with the current one and, only on a difference, writes it,
 * traces it and raises a shared changed flag. The flag alone decides whether Save writes the file,
 * so values set but equal to what is already there never cause a write. For ID3v2, custom user
 * text frames are cached in a table at load and kept in step on every extended write. Multi-valued
 * text is split on the static delimiter set and joined with its first character.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using TagLib;
using System.Diagnostics;

namespace TagLibWrapper
{
    /// <summary>
    /// Instances hold an open TagLib file for their whole life; the only members that touch the
    /// disk are the constructor and Save.
    /// </summary>
    public class TagWrapper
    {
        /// <summary>
        /// The file is opened by path first, because doInit inspects its tag types; an unreadable
        /// or unsupported file makes the constructor throw before any tag is chosen.
        /// </summary>
        public TagWrapper(string filePath)
        {
            file = File.Create(filePath);
            doInit();
        }
        /// <summary>
        /// At most one of these three is non-null, set by doInit; a file whose tag types include
        /// none of the three leaves them all null, so extended reads give "" and extended writes do
        /// nothing.
        /// </summary>
        TagLib.Ogg.XiphComment xiph;
        TagLib.Id3v2.Tag id3;
        TagLib.Ape.Tag ape;
        /// <summary>
        /// Raised by any setter that writes a different value and cleared only by a successful
        /// Save.
        /// </summary>
        bool changed;
        File file;
        private Hashtable extendedID3tags = new Hashtable();//holds extended ID3 tags we can't find in TagLib
        /// <summary>
        /// The else-if chain gives Xiph priority over ID3v2 and ID3v2 over APE, so a file carrying
        /// both ID3v2 and APE tags is handled through ID3v2 only.
        /// </summary>
        private void doInit()
        {
            if ((file.TagTypes & TagTypes.Xiph) == TagTypes.Xiph)
                xiph = (TagLib.Ogg.XiphComment)file.GetTag(TagTypes.Xiph);
            else if ((file.TagTypes & TagTypes.Id3v2) == TagTypes.Id3v2)
            {
                id3 = (TagLib.Id3v2.Tag)file.GetTag(TagTypes.Id3v2);
                foreach (TagLib.Id3v2.Frame f in id3.GetFrames())
                    if (f is TagLib.Id3v2.UserTextInformationFrame)
                    {
                        TagLib.Id3v2.UserTextInformationFrame uif = (TagLib.Id3v2.UserTextInformationFrame)f;
                        // Multi-valued TXXX frames are joined with the first delimiter, so "a","b"
                        // becomes "a;b" with the default separator. When two frames share a
                        // description the last one is kept.
                        extendedID3tags[uif.Description] = String.Join(delimiters[0].ToString(), uif.Text);
                    }
            }
            else if ((file.TagTypes & TagTypes.Ape) == TagTypes.Ape)
                ape = (TagLib.Ape.Tag)file.GetTag(TagTypes.Ape);
        }
        static char[] delimiters = new char[] { ';' };//default delimiter
        /// <summary>
        /// The delimiters are static, so setting this changes splitting and joining for every
        /// wrapper in the process. Each remaining character becomes its own delimiter: " ; / "
        /// becomes ";/", so "a/b;c" splits into a, b and c, and joins use ';'. An empty or
        /// all-space value keeps the previous set; a null value throws.
        /// </summary>
        public static string Separators
        {
            set
            {
                string separators = value.Trim().Trim('\0').Replace(" ", "");
                if (separators.Length > 0)
                {
                    delimiters = new char[separators.Length];
                    separators.CopyTo(0, delimiters, 0, separators.Length);
                }
            }
        }
        /// <summary>
        /// Maps a missing string to "" and strips NUL characters and surrounding whitespace, so
        /// getters never return null and setter comparisons treat a missing field as "".
        /// </summary>
        string nvl(string value) { return (value == null) ? "" : value.Trim('\0').Trim(); }
        string[] nvl(string[] value) { return (value == null) ? new string[] { } : value; }
        /// <summary>
        /// Because the getter goes through nvl, a null value never equals the current one and is
        /// always written; a value equal to the trimmed current text is not written.
        /// </summary>
        public string Album
        {
            get
            { return nvl(file.Tag.Album); }
            set
            {
                if (nvl(file.Tag.Album) != value)
                {
                    file.Tag.Album = value;
                    Trace.WriteLine(String.Format(". set Album={0}", value));
                    changed = true;
                }
            }
        }
        /// <summary>
        /// The new value is split on the delimiters with empty entries dropped, so it must not be
        /// null; "A;;B" stores two artists, and an empty string stores none.
        /// </summary>
        public string AlbumArtists
        {
            get { return nvl(file.Tag.JoinedAlbumArtists); }
            set
            {
                if (nvl(file.Tag.JoinedAlbumArtists) != value)
                {
                    file.Tag.AlbumArtists = value.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    Trace.WriteLine(String.Format(". set AlbumArtists={0}", value));
                    changed = true;
                }
            }
        }
        public string Artists
        {
            get { return nvl(file.Tag.JoinedPerformers); }
            set
            {
                if (nvl(file.Tag.JoinedPerformers) != value)
                {
                    file.Tag.Performers = value.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    Trace.WriteLine(String.Format(". set Artists={0}", value));
                    changed = true;
                }
            }
        }
        /// <summary>
        /// Reading tries TPE2 only for ID3v2, where it is looked up among user text frames by
        /// description, then BAND, then ORCHESTRA. Writing goes to TPE2 for ID3v2 and to BAND for
        /// any other tag, never to ORCHESTRA, so a file holding only ORCHESTRA gains a BAND field
        /// when set.
        /// </summary>
        public string Band
        {
            get
            {
                string band = "";
                if(id3!=null)
                    band = getExtendedTag("TPE2");//Band
                if (String.IsNullOrEmpty(band))
                    band = getExtendedTag("BAND");
                if (String.IsNullOrEmpty(band))
                    band = getExtendedTag("ORCHESTRA");
                return band;
            }
            set
            {
                if (id3 != null)
                {
                    if (getExtendedTag("TPE2") != value)
                    {
                        setExtendedTag("TPE2", value);
                        Trace.WriteLine(String.Format(". set TPE2(Band)={0}", value));
                        changed = true;
                    }
                }
                else
                {
                    if (getExtendedTag("BAND") != value)
                    {
                        setExtendedTag("BAND", value);
                        Trace.WriteLine(String.Format(". set BAND={0}", value));
                        changed = true;
                    }
                }
            }
        }
        /// <summary>
        /// Reading goes through the COMMENT field for Xiph and the generic comment otherwise, while
        /// writing always uses the generic comment; the setter compares against the generic comment
        /// even for Xiph.
        /// </summary>
        public string Comments
        {
            get
            {
                if (xiph != null)
                    return getExtendedTag("COMMENT");
                return nvl(file.Tag.Comment);
            }
            set
            {
                if (nvl(file.Tag.Comment) != value)
                {
                    file.Tag.Comment = value;
                    Trace.WriteLine(String.Format(". set Comment={0}", value));
                    changed = true;
                }
            }
        }
        /// <summary>
        /// APE has no compilation flag here, so it is kept as a COMPILATION item where only the
        /// exact text "1" reads as true; "0", "yes" or a missing item all read as false.
        /// </summary>
        public bool Compilation
        {
            get
            {
                if (xiph != null)
                    return xiph.IsCompilation;
                if (id3 != null)
                    return id3.IsCompilation;
                if (ape != null)
                {
                    string ret = getExtendedTag("COMPILATION");
                    return (ret == "1");
                }
                return false;
            }
            set
            {
                if (xiph != null)
                {
                    if (xiph.IsCompilation != value)
                    {
                        xiph.IsCompilation = value;
                        Trace.WriteLine(String.Format(". set xiph Compilation={0}", value));
                        changed = true;
                    }
                }
                else if (id3 != null)
                {
                    if (id3.IsCompilation != value)
                    {
                        id3.IsCompilation = value;
                        Trace.WriteLine(String.Format(". set id3 Compilation={0}", value));
                        changed = true;
                    }
                }
                else if (ape != null)
                {
                    string strVal = value?"1":"0";
                    if(getExtendedTag("COMPILATION") != strVal)
                    {
                        setExtendedTag("COMPILATION", strVal);
                        Trace.WriteLine(String.Format(". set COMPILATION={0}", value));
                        changed = true;
                    }
                }
            }
        }
        public string Composers
        {
            get { return nvl(file.Tag.JoinedComposers); }
            set
            {
                if (nvl(file.Tag.JoinedComposers) != value)
                {
                    file.Tag.Composers = value.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    Trace.WriteLine(String.Format(". set Composers={0}", value));
                    changed = true;
                }
            }
        }

        /// <summary>
        /// For ID3v2 the TPE3 user text frame is preferred and an empty one falls back to the
        /// generic conductor; writes go only to TPE3 there, so the generic conductor field is left
        /// as it was.
        /// </summary>
        public string Conductor
        {
            get
            {
                string cond = "";
                if (id3 != null)
                    cond = getExtendedTag("TPE3");//CONDUCTOR
                if (String.IsNullOrEmpty(cond))
                    cond = nvl(file.Tag.Conductor);
                return cond;
            }
            set
            {
                if (id3 != null)
                {
                    if (getExtendedTag("TPE3") != value)
                    {
                        setExtendedTag("TPE3", value);
                        Trace.WriteLine(String.Format(". set TPE3(Conductor)={0}", value));
                        changed = true;
                    }
                }
                else
                {
                    if (nvl(file.Tag.Conductor) != value)
                    {
                        file.Tag.Conductor = value;
                        Trace.WriteLine(String.Format(". set Conductor={0}", value));
                        changed = true;
                    }
                }
            }
        }
        /// <summary>
        /// The unsigned tag value is narrowed unchecked, so a stored 40000 reads as -25536; the
        /// setter compares the narrowed value, and a negative value such as -1 is stored as
        /// 4294967295.
        /// </summary>
        public short DiscNumber
        {
            get { return (short)file.Tag.Disc; }
            set
            {
                if ((short)file.Tag.Disc != value)
                {
                    file.Tag.Disc = (uint)value;
                    Trace.WriteLine(String.Format(". set Disc={0}", value));
                    changed = true;
                }
            }
        }
        public short DiscCount
        {
            get { return (short)file.Tag.DiscCount; }
            set
            {
                if ((short)file.Tag.DiscCount != value)
                {
                    file.Tag.DiscCount = (uint)value;
                    Trace.WriteLine(String.Format(". set DiscCount={0}", value));
                    changed = true;
                }
            }
        }
        /// <summary>
        /// Lengths of three hours or more are reported as null; 2:59:59 is returned, 3:00:00 is
        /// not.
        /// </summary>
        public TimeSpan? Duration { get { return (file.Properties.Duration.TotalHours < 3) ? file.Properties.Duration : (TimeSpan?)null; } }
        public string Genres
        {
            get { return nvl(file.Tag.JoinedGenres); }
            set
            {
                if (nvl(file.Tag.JoinedGenres) != value)
                {
                    file.Tag.Genres = value.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    Trace.WriteLine(String.Format(". set Genres={0}", value));
                    changed = true;
                }
            }
        }
        public string Lyrics
        {
            get { return nvl(file.Tag.Lyrics); }
            set
            {
                if (nvl(file.Tag.Lyrics) != value)
                {
                    file.Tag.Lyrics = value;
                    Trace.WriteLine(String.Format(". set Lyrics={0}", "..."));
                    changed = true;
                }
            }
        }
        /// <summary>
        /// Reading falls back from LABEL to ORGANIZATION to PUBLISHER, but writing compares with
        /// and writes only LABEL. With only ORGANIZATION="X" present, setting "X" still adds a
        /// LABEL item, because LABEL reads as "".
        /// </summary>
        public string Label
        {
            get
            {
                string label = getExtendedTag("LABEL");
                if (string.IsNullOrEmpty(label))
                    label = getExtendedTag("ORGANIZATION");
                if (string.IsNullOrEmpty(label))
                    label = getExtendedTag("PUBLISHER");
                return label;
            }
            set
            {
                if (getExtendedTag("LABEL") != value)
                {
                    setExtendedTag("LABEL", value);
                    Trace.WriteLine(String.Format(". set LABEL={0}", value));
                    changed = true;
                }

            }
        }
        /// <summary>
        /// Reading accepts four spellings in order and returns the first non-empty one; writing
        /// always targets PERFORMER, so the other spellings stay as they were.
        /// </summary>
        public string Performers
        {
            get
            {
                string performer = getExtendedTag("PERFORMER");       //normal spelling 
                if (string.IsNullOrEmpty(performer))
                    performer = getExtendedTag("PERFORMERS");         //may occur s swell
                if (string.IsNullOrEmpty(performer))
                    performer = getExtendedTag("SOLOIST");
                if (string.IsNullOrEmpty(performer))
                    performer = getExtendedTag("SOLOISTS");           //with that 's'
                return performer;
            }
            set
            {
                if (getExtendedTag("PERFORMER") != value)
                {
                    Trace.WriteLine(String.Format(". set PERFORMER={0}", value));
                    setExtendedTag("PERFORMER", value);
                    changed = true;
                }
            }
        }
        public string Title
        {
            get
            { return nvl(file.Tag.Title); }
            set
            {
                if (nvl(file.Tag.Title) != value)
                {
                    file.Tag.Title = value;
                    Trace.WriteLine(String.Format(". set Title={0}", value));
                    changed = true;
                }
            }
        }
        public short TrackNumber
        {
            get { return (short)file.Tag.Track; }
            set
            {
                if ((short)file.Tag.Track != value)
                {
                    file.Tag.Track = (uint)value;
                    Trace.WriteLine(String.Format(". set Track={0}", value));
                    changed = true;
                }
            }
        }
        public short TrackCount
        {
            get { return (short)file.Tag.TrackCount; }
            set
            {
                if ((short)file.Tag.TrackCount != value)
                {
                    file.Tag.TrackCount = (uint)value;
                    Trace.WriteLine(String.Format(". set TrackCount={0}", value));
                    changed = true;
                }
            }
        }
        public short Year
        {
            get { return (short)file.Tag.Year; }
            set
            {
                if ((short)file.Tag.Year != value)
                {
                    file.Tag.Year = (uint)value;
                    Trace.WriteLine(String.Format(". set Year={0}", value));
                    changed = true;
                }
            }
        }
        /// <summary>
        /// The stored text is parsed with the current culture's rules; a missing or unparseable
        /// value reads as null.
        /// </summary>
        public DateTime? LastPlayed
        {
            get
            {
                // No last played property in tag lib so we store it in the LAST_PLAYED tag
                DateTime lastPlayed = DateTime.MinValue;
                string lp = getExtendedTag("LAST_PLAYED");
                if (DateTime.TryParse(lp, out lastPlayed))
                    return lastPlayed;

                return null;
            }

            set
            {
                // No last played property in tag lib so we store it in the LAST_PLAYED tag
                DateTime lastPlayed = DateTime.MinValue;
                string lp = getExtendedTag("LAST_PLAYED");
                DateTime.TryParse(lp, out lastPlayed);

                // If LAST_PLAYED is absent or unparseable, lastPlayed stays DateTime.MinValue and
                // the new value is written as the first date.
                if (value != null && value != lastPlayed)
                {
                    // Stored to the second, so a value with milliseconds never equals the
                    // re-parsed stored date and is rewritten on every assignment. A null value is
                    // ignored and never clears the field.
                    setExtendedTag("LAST_PLAYED", value.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                    Trace.WriteLine(String.Format(". set LastPlayed={0}", value));
                    changed = true;
                }
           
            }
        }
        /// <summary>
        /// A missing or non-numeric PLAY_COUNTER reads as 0, so setting 0 on such a file writes
        /// nothing and leaves the flag unchanged.
        /// </summary>
        public int PlayCount
        {
            get
            {
                // No play count property in tag lib so we store it in the PLAY_COUNTER tag
                int playCounter = 0;
                string pc = getExtendedTag("PLAY_COUNTER");
                int.TryParse(pc, out playCounter);
                return playCounter;
            }

            set
            {
                // No play count property in tag lib so we store it in the PLAY_COUNTER tag
                int playCounter = 0;
                string pc = getExtendedTag("PLAY_COUNTER");
                int.TryParse(pc, out playCounter);

                if (playCounter != value)
                {
                    setExtendedTag("PLAY_COUNTER", value.ToString());
                    Trace.WriteLine(String.Format(". set PLAY_COUNTER={0}", value));
                    changed = true;
                }
            }
        }
        /// <summary>
        /// Any short is accepted and stored as its decimal text; no 0–100 range is enforced.
        /// Non-numeric or out-of-range text reads as 0, and a failed TryParse already leaves
        /// returnValue at 0.
        /// </summary>
        public short RatingBase100
        {
            get
            {
                // No rating tag in tag lib so we store it in the RATING tag
                short returnValue = 0;
                string nv = getExtendedTag("RATING");
                if (short.TryParse(nv, out returnValue))
                    return returnValue;
                return 0;
            }
            set
            {
                // No rating tag in tag lib so we store it in the RATING tag
                short rating = 0;
                string nv = getExtendedTag("RATING");
                short.TryParse(nv, out rating);

                if (rating != value)
                {
                    setExtendedTag("RATING", value.ToString());
                    Trace.WriteLine(String.Format(". set RATING={0}", value));
                    changed = true;
                }
            }
        }
        /// <summary>
        /// Public access to the same lookup the typed properties use, with the same per-tag routing
        /// and fallback to "".
        /// </summary>
        public string GetExtendedTag(String tagid) { return getExtendedTag(tagid); }
        /// <summary>
        /// Unlike the private writer, this compares first and raises the changed flag, so Save will
        /// persist the value; any tag key can be written this way.
        /// </summary>
        public void SetExtendedTag(String tagid, string value)
        {
            string currVal = getExtendedTag(tagid);
            if (currVal != value)
            {
                setExtendedTag(tagid, value);
                Trace.WriteLine(String.Format(". set {0}={1}", tagid, value));
                changed = true;
            }
        }
        /// <summary>
        /// True once any setter has written a differing value since construction or the last Save.
        /// </summary>
        public bool IsChanged { get { return changed; } }

        /// <summary>
        /// Only the first picture is examined, and only when it is marked as a front cover; a back
        /// cover stored first gives null even if a front cover follows. Any failure, such as
        /// undecodable image data, is swallowed and gives null. The memory stream is left open
        /// because a System.Drawing image reads from its stream for as long as it lives.
        /// </summary>
        public System.Drawing.Image FrontCover
        {
            get
            {
                System.Drawing.Image thumbnail = null;

                try
                {
                    if (file.Tag != null)
                        Trace.WriteLine(String.Format(". . {0} pictures", file.Tag.Pictures.Length));
                    if (file.Tag != null && file.Tag.Pictures.Length > 0)
                    {
                        TagLib.IPicture picture = file.Tag.Pictures[0];
                        if (picture.Type == PictureType.FrontCover)
                        {
                            byte[] data = picture.Data.Data;
                            thumbnail = System.Drawing.Image.FromStream(new System.IO.MemoryStream(data));
                        }
                    }
                }
                catch { }
                return thumbnail;
            }
        }

        /// <summary>
        /// The High Level method that can be invoked to store tag changes to the file system
        /// </summary>
        public void Save()
        {
            // Nothing is written when no setter changed a value; if file.Save throws, the flag
            // stays raised so a later Save tries again.
            if (changed)
            {
                file.Save();
                changed = false;
            }
        }
        #region Read Helper methods for XIPH tags

        /// <summary>
        /// Reads go by whichever tag doInit chose: Xiph fields are joined with the first delimiter,
        /// APE items use their text form, and ID3v2 reads only the description cache filled at
        /// load, not the frames. Every path returns "" rather than null.
        /// </summary>
        private string getExtendedTag(String tagKey)
        {
            if (xiph != null)
            {
                string[] values = xiph.GetField(tagKey);
                return nvl(String.Join(delimiters[0].ToString(), values)); 
            }
            else if (ape != null)
            {
                if (ape.Contains(tagKey))
                {
                    TagLib.Ape.Item item = ape.GetItem(tagKey);
                    return nvl(item.ToString());
                }
                return "";
            }
            //if not found as superclass tag, try extended tag list
            else if (extendedID3tags != null && extendedID3tags.ContainsKey(tagKey))
                return nvl(extendedID3tags[tagKey].ToString());

            return "";
        }
        /// <summary>
        /// Presence is judged differently per tag: Xiph needs at least one value, APE needs a
        /// non-empty item, and ID3v2 needs only a cached description, so a frame with empty text
        /// still counts.
        /// </summary>
        public bool HasExtendedTag(string tagKey)
        {

            if (xiph != null)
            {
                string[] values = xiph.GetField(tagKey);
                return values.Length > 0;
            }
            else if (ape != null)
            {
                if (ape.Contains(tagKey))
                {
                    TagLib.Ape.Item item = ape.GetItem(tagKey);
                    return !item.IsEmpty;
                }
                return false;
            }
            //if not found as superclass tag, try extended tag list
            else if (extendedID3tags != null && extendedID3tags.ContainsKey(tagKey))
                return true;

            return false;
        }
        /// <summary>
        /// Raises no changed flag itself; callers compare first and raise it. For Xiph the value is
        /// split on the delimiters, so "a;b" becomes two fields under the same key.
        /// </summary>
        private void setExtendedTag(String tagKey, string value)
        {
            if (xiph != null)
                xiph.SetField(tagKey, value.Split(delimiters, StringSplitOptions.RemoveEmptyEntries));
            else if (id3 != null)
            {
                // A cached key with equal text needs no frame changes, so only differing values
                // walk the frames.
                if (extendedID3tags.ContainsKey(tagKey))
                {
                    if (extendedID3tags[tagKey].ToString() != value)
                    {
                        bool found = false;
                        // Every user text frame with this description is updated, not just the
                        // first, so duplicate frames all receive the same single value.
                        foreach (TagLib.Id3v2.Frame f in id3)
                            if (f is TagLib.Id3v2.UserTextInformationFrame)
                            {
                                TagLib.Id3v2.UserTextInformationFrame uif = (TagLib.Id3v2.UserTextInformationFrame)f;
                                if (uif.Description == tagKey)
                                {
                                    found = true;
                                    //conditionally apply the value
                                    var val = uif.Text;//always returns 1 (sometimes empty) strings
                                    string strVal = "";
                                    if (val != null && val.Length>0)
                                        strVal = val[0]; //assume single value for extended setting
                                    if (strVal != value)
                                        uif.Text = new string[] { value };
                                }
                            }
                        // The cache can hold a key whose frame is no longer in the tag; a fresh
                        // frame is then added so the cache and the frames agree again.
                        if (!found)
                        {
                            var tf = new TagLib.Id3v2.UserTextInformationFrame(tagKey);
                            tf.Text = new string[]{value};
                            id3.AddFrame(tf);
                        }
                        extendedID3tags[tagKey] = value;
                    }
                }
                else
                {
                    // A key not yet cached gets a new frame and a cache entry together; the
                    // ContainsKey test above keeps Hashtable.Add from throwing on a duplicate key.
                    var tf = new TagLib.Id3v2.UserTextInformationFrame(tagKey);
                    tf.Text = new string[] { value };
                    id3.AddFrame(tf);
                    extendedID3tags.Add(tagKey, value);
                }
            }
            else if(ape!=null)
            {
                // Existing APE items are overwritten and missing ones added, so the value is
                // stored whole as one item; no delimiter splitting is done here.
                if(ape.Contains(tagKey))
                    ape.SetValue(tagKey, value);
                else
                    ape.AddValue(tagKey, value);
            }
        }
        #endregion
    }
}
