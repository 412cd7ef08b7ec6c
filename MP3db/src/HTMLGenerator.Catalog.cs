/*
 * Builds the music catalogue. WriteXml walks the artist groups, or the composer groups in
 * classical mode, keeps the artists, albums and tracks that pass the text, tag and rating filters,
 * and writes them as XML to the generator's XmlPath. When HTML output is chosen, that XML then
 * goes through the generator's ProcessXml, and the result can be opened once it is done. Progress
 * is reported through CatalogPercentCompleted, and setting CatalogGenerationCancel stops the run
 * after the current group. The _html flag, set at the start of each run, decides whether htEncode
 * escapes the text written into the XML; GetLyrics and the string helpers are not called from
 * WriteXml.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using System.Web;
using System.Text;
using System.Linq;
using CustomFunctions;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace MP3db
{
    public partial class HTMLGenerator
    {
        /// <summary>
        /// Each folder path ends in a directory separator, so a file name can be appended directly;
        /// all three sit under the shared muso folder and are fixed when the class is first used.
        /// </summary>
        public static string musoFolder = MyMusic.SharedMusoFolder + Path.DirectorySeparatorChar;
        public static string htmlFolder = Path.Combine(MyMusic.SharedMusoFolder, "html" + Path.DirectorySeparatorChar);
        public static string themesFolder = Path.Combine(MyMusic.SharedMusoFolder, "themes" + Path.DirectorySeparatorChar);

        public static bool ReverseArtistSort = false;

        /// <summary>
        /// Looks up lyrics in two web requests. The first is a search by artist and title; the
        /// second fetches the lyrics for the id of the first acceptable hit. The result is
        /// HTML-ready text with newlines as &lt;br&gt;. An empty string comes back when either
        /// argument is empty, nothing matches, or any step throws.
        /// </summary>
        private string GetLyrics(string artist, string track)
        {
            CustomFunctions.LogDebug.WriteLine("Get Lyrics* {0}|{1}", artist, track);
            string lyrics = "";
            try
            {
                if (!string.IsNullOrEmpty(artist) && !string.IsNullOrEmpty(track))
                {
                    // The artist has " & " turned into " and ", apostrophes dropped and accents
                    // removed, and the title loses its apostrophes; both are then URL-escaped. So
                    // "Simon & Garfunkel" is sent as "Simon and Garfunkel".
                    string apiUrl = string.Format(@"http://webservices.lyrdb.com/lookup.php?q={0}%20-%20{1}&for=fullt&agent=muso", Uri.EscapeDataString(MyMusic.RemoveAccents(artist.Replace(" & ", " and ").Replace("'", ""))), Uri.EscapeDataString(track.Replace("'", "")));
                    string response = CustomFunctions.WebStuff.GetWebContent(apiUrl);
                    if (!string.IsNullOrEmpty(response))
                    {
                        int c = 0;
                        // The search reply is read as records of three consecutive fields (id,
                        // title, artist). Splitting on both backslash and newline lets either act
                        // as the separator.
                        string[] lines = response.Split('\\', '\n');
                        // i steps one record at a time, and the i+2 bound makes sure all three
                        // fields exist. c caps the scan at the first five records, whether or not
                        // they pass the checks.
                        for (int i = 0; (i+2 < lines.Length) && (c<5); i += 3, c++)
                        {
                            // A record is considered only if its id field is non-empty and shorter
                            // than 20 characters and its title field is non-empty; other records
                            // are skipped.
                            if (!string.IsNullOrEmpty(lines[i]) && (lines[i].Length < 20) && !string.IsNullOrEmpty(lines[i + 1]))
                            {
                                string resultTitle = !string.IsNullOrEmpty(lines[i+1]) ? lines[i + 1] : "";
                                // The title test is case-insensitive and accepts equality or
                                // containment either way. For example, a search for "Hey Jude"
                                // accepts a result titled "Hey Jude (Remastered)", and the reverse
                                // holds as well.
                                if (resultTitle.ToUpper() == track.ToUpper() || resultTitle.ToUpper().Contains(track.ToUpper()) || track.ToUpper().Contains(resultTitle.ToUpper()))
                                {
                                    string resultArtist = lines[i + 2];
                                    // The artists must agree after both go through ArtistKey, so
                                    // differences that ArtistKey normalises away do not block a
                                    // match.
                                    if (MyMusic.ArtistKey(resultArtist) == MyMusic.ArtistKey(artist))
                                    {
                                        // The second request passes the record's id unescaped, as
                                        // it came from the search reply.
                                        apiUrl = string.Format(@"http://webservices.lyrdb.com/getlyr.php?q={0}", lines[i]);
                                        lyrics = CustomFunctions.WebStuff.GetWebContent(apiUrl);
                                        // Only trailing newline, tab and carriage-return
                                        // characters are trimmed, so blank lines at the end do not
                                        // turn into trailing <br> tags.
                                        lyrics = lyrics.TrimEnd(new char[] { '\n', '\t', '\r' });
                                        lyrics = lyrics.Replace("\n", "<br>");
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                // Any failure, network or parsing, is logged and turned into an empty result, so
                // callers never see an exception from this method.
                CustomFunctions.LogDebug.WriteLine("getLyrics.EXC:{0}", exc.Message);
                lyrics = "";
            }
            return lyrics;
        }

        

        /// <summary>
        /// ASCII encoding replaces every non-ASCII character with '?', and decoding those bytes as
        /// UTF-8 returns them unchanged. The net result is the input with each non-ASCII character
        /// replaced by '?', for example "Café" becomes "Caf?".
        /// </summary>
        private static string ASCIItoUTF8(string orig)
        {
            return Encoding.UTF8.GetString(Encoding.ASCII.GetBytes(orig));
        }

        

        private static Color[] LightColours = new Color[]
        {
            Color.White,
            Color.White,
            Color.Salmon,
            Color.Silver,
            Color.PaleGoldenrod,
            Color.PapayaWhip,
            Color.Yellow,
            Color.Wheat,
            Color.WhiteSmoke,
            Color.PeachPuff,
            Color.Bisque,
            Color.BlanchedAlmond,
            Color.FloralWhite,
            Color.Ivory,
            Color.LavenderBlush,
            Color.LightCoral,
            Color.LightSteelBlue,
            Color.LightYellow, 
            Color.MistyRose
        };

        private static Color[] DarkColours = new Color[]
        {
            Color.Black,
            Color.Black,
            Color.MidnightBlue,
            Color.DarkBlue,
            Color.Firebrick,
            Color.DarkOrange,
            Color.DarkMagenta,
            Color.DarkGray,
            Color.DarkRed,
            Color.Chocolate,
            Color.DarkGreen
        };

        private static BitArray tagsLastFiltered = null;

        private static int ratingLastFiltered = 0;

        public static string fileSpec = "";


        /// <summary>
        /// Replaces each of \ / : * ? " &lt; &gt; | and the apostrophe with an underscore, so
        /// "AC/DC: Live?" becomes "AC_DC_ Live_". Other characters, including spaces, are kept.
        /// </summary>
        private static string tofilename(string fromFile)
        {
            string s = fromFile.Replace(Convert.ToChar(@"\"), '_').Replace(Convert.ToChar("/"), '_').Replace(Convert.ToChar(":"), '_').Replace(Convert.ToChar("*"), '_').Replace(Convert.ToChar("?"), '_').Replace(Convert.ToChar("\""), '_').Replace(Convert.ToChar("<"), '_').Replace(Convert.ToChar(">"), '_').Replace(Convert.ToChar("|"), '_').Replace(Convert.ToChar("\'"), '_');
            return s;
        }

        /// <summary>
        /// Wraps a name in quotes so it can be used as a quoted literal. With no quotes inside, it
        /// uses single quotes. If it contains only single quotes, it uses double quotes. If it
        /// contains a double quote, every double quote is removed and the result goes in single
        /// quotes; for example, Say "Hi" becomes 'Say Hi'.
        /// </summary>
        private static string MakeId(string name)
        {
            string id = "";
            string sq = "'"; 
            string dq = "\""; 
            int isq = name.IndexOf(sq);
            int idq = name.IndexOf(dq);
            if (isq == -1 && idq == -1)
            {
                id = "'" + name + "'";
            }
            else
            {
                if (isq > -1 && idq == -1)
                {
                    id = "\"" + name + "\"";
                }
                else
                {
                    id = "'" + name.Replace("\"", "") + "'";
                }
            }
            return id;
        }

        /// <summary>
        /// Returns the tag's name, or null when no tag row has this number.
        /// </summary>
        public string TagDescription(short tagno)
        {
            TagDB.TagsRow tr = MyMusic.TagDatabase.Tags.FindByTagNo(tagno);
            return tr == null ? null : tr.TagName;
        }

        /// <summary>
        /// Flips the stored hidingTrackTags setting and saves it at once. The return value is true
        /// when track tags are now shown, i.e. the negation of the new setting.
        /// </summary>
        public bool ToggleTrackTags()
        {
            Properties.Settings.Default.hidingTrackTags = !Properties.Settings.Default.hidingTrackTags;
            Properties.Settings.Default.Save();
            return !Properties.Settings.Default.hidingTrackTags;
        }



        /// <summary>
        /// Produces the catalogue in two phases: first the filtered XML, then (only if htmlFormat)
        /// HTML built from that XML. The filter arguments are the text filter, the tag bits and the
        /// minimum rating, and the remaining flags choose what is written and shown. Each call
        /// resets the cancel flag. A cancelled run still closes the XML file and reports "Aborted";
        /// a failure while not cancelled is rethrown to the caller.
        /// </summary>
        public void WriteXml(bool htmlFormat, string filter, BitArray tags, int minRating,
        bool IncludeTracks, bool LookUpInfo, bool FullAlbumsOnly, bool TitledArtistsOnly,
        bool IncludeAlbumInfo, bool IncludeCovers, bool AutoOpen, bool IncludeArtistInfo,
        bool IncludeArtistImage, bool jsIndex, bool IncludeRatings, bool IncludeTrackNumbers,
        bool OneTrackPerLine, bool ShorterInfo, bool CopyImages, bool OptimiseForWeb, string title, string theme
        )
        {
            try
            {
                // The flag is cleared here so that a cancel left over from an earlier run does not
                // stop this one straight away.
                CatalogGenerationCancel = false;
                // _html is read by htEncode for the rest of this run, so the XML text is
                // HTML-escaped only when it will be turned into HTML.
                _html = htmlFormat;
                //for each group
                //for each artist
                // ignore artist if all albums excluded by filter(s) or (fullAlbumsOnly and no titled albums)
                // else
                // embed name of artist in XML
                // 		for each album 
                //		embed name of album in XML (if not(fullAlbumsOnly and not titled album))
                // 		for each track
                //				embed name of track in XML AND its Group Header if changed

                // now pass through XML to generate HTML (if htmlFormat is true otherwise the XML is the catalogue)

                CatGen.GenerateCatalog gc = new CatGen.GenerateCatalog("muso", CopyImages, false, OptimiseForWeb);


                int pc = 1; // 1%done

                // Progress is split into bands: 1 to 5 for setup, 5 up to this value while writing
                // XML, and the rest for the HTML phase. HTML leaves 5 points, or 10 when
                // optimising, for ProcessXml; XML-only output runs the group loop up to 99.
                int maxPercentWhenHtml = htmlFormat ? (OptimiseForWeb ? 90 : 95) : 99;           // percent done when the XML is ready
                int lastPcDone = 0;
                int lastPcGiven = 0;

                if (CatalogPercentCompleted != null)
                {
                    CatalogPercentCompleted(this, new ProgressEventArgs(pc, "Writing XML"));
                }

                // LookUpInfo only changes the threshold value passed to both artist and album data
                // lookups, 30 when on and 999 when off.
                int threshold_lastFM_update = LookUpInfo ? 30 : 999;

                // The XML always goes to the path chosen by the catalogue generator, so ProcessXml
                // later reads the same file.
                string xmlPath = gc.XmlPath;
                XmlTextWriter tw = new XmlTextWriter(xmlPath, Encoding.Default);
                tw.Formatting = Formatting.Indented;
                tw.WriteStartDocument();
                GroupCollection groups;
                // In classical mode the composer groups are used as they are. Otherwise a new
                // collection is built from only the artist groups that qualify under the album
                // options.
                if (MyMusic.Mode == MyMusic.eMusicMode.Classical)
                {
                    MyMusic._composerGroups.Sort(GroupCollection.GroupField.GroupByComposer);
                    groups = MyMusic._composerGroups;
                    // sorted for nn earlier
                    groups.Sort(GroupCollection.GroupField.GroupByComposer);
                }
                else
                {
                    MyMusic._artistGroups.Sort(GroupCollection.GroupField.GroupbyArtist);
                    groups = new GroupCollection(GroupCollection.GroupField.GroupbyArtist);
                    // A group is added by the first branch that holds. It must have full albums
                    // when FullAlbumsOnly is set, or other albums when FullOnly is off, or "also
                    // contributed to" albums when TitledArtistsOnly is off. Otherwise it is added
                    // only when both TitledArtistsOnly and FullAlbumsOnly are off.
                    foreach (Group group in MyMusic._artistGroups)
                    {
                        if (FullAlbumsOnly && (group.Albums.Count > 0)) groups.Add(group);
                        else if (!FullOnly && (group.OtherAlbums.Count > 0)) groups.Add(group);
                        else if (!TitledArtistsOnly && (group.AlsoContributedTo.Count > 0)) groups.Add(group);
                        else if (!TitledArtistsOnly && !FullAlbumsOnly) groups.Add(group);
                    }
                    groups.Sort(GroupCollection.GroupField.GroupbyArtist);
                }


                // The group list is ready, which marks 5%; from here the loop spreads progress
                // evenly over the groups.
                pc = 5;
                if (CatalogPercentCompleted != null)
                {
                    CatalogPercentCompleted(this, new ProgressEventArgs(pc, "Writing XML"));
                }

                int ng = 0;

                tw.WriteStartElement("Catalog");
                tw.WriteAttributeString("title", title);
                // The indexed attribute is written only for HTML output, where it tells the later
                // HTML phase whether a script index is wanted.
                if (htmlFormat) tw.WriteAttributeString("indexed", jsIndex ? "Y" : "N");
                int g = 0;
                // g counts every group visited, written or not, so progress advances even for
                // artists that are filtered out.
                foreach (Group gGroup in groups)
                {
                    g++;

                    // for the sake of formatting, we're going to write the artist to
                    // the XML only if they actually have albums/tracks after applying filters
                    bool artistHasMatchedAlbum = false;
                    // first up, we're going to check if we will include the artist, regardless
                    // of the appearance of individual albums/tracks contributed
                    if (string.IsNullOrEmpty(filter) && TagsAreAllOff(tags) && MyMusic.Mode == MyMusic.eMusicMode.Standard && minRating == 0)
                    {
                        // no filters - we'll include them
                        artistHasMatchedAlbum = true;
                    }
                    else
                    {
                        // With any filter active, the artist is kept only if at least one album,
                        // from the same album sets that are listed below, holds a track by this
                        // artist that passes the filter. Albums are merged from titled, other and
                        // contributed sets according to FullOnly and TitledArtistsOnly.
                        AlbumCollection aAllAlbums = gGroup.Albums;
                        
                        if (!this.FullOnly)
                        { 
                            aAllAlbums = aAllAlbums.Merge(gGroup.OtherAlbums);

                        }

                        if (!TitledArtistsOnly)
                        {
                            aAllAlbums = aAllAlbums.Merge(gGroup.AlsoContributedTo);
                            
                        }


                        // now we need to apply the filters 
                        foreach (Album a in aAllAlbums)
                        {
                            if (!artistHasMatchedAlbum)
                            {
                                // doIncludeAlbum checks the album-level filter and the full-album
                                // rule first. The loop below then confirms that a matching track
                                // is actually by this artist.
                                if (doIncludeAlbum(gGroup, a, filter, tags, minRating, FullAlbumsOnly))
                                {
                                    // great filtering is confirmed, we'd show the album, but first...
                                    Track[] tracks = a.Tracks();
                                    // ...let's be sure if the album will include the artist. This should be done
                                    // regardless of whether we choose to list all the albums on the artist page
                                    foreach (Track t in tracks)
                                    {
                                        // In the various-artists or no-artist group every track
                                        // counts as the group's own. Elsewhere the track's primary
                                        // attribute must match the group title.
                                        if ((gGroup.Key.ToString() == "~VA~" || gGroup.GroupTitle == MyMusic.NoArtistGroupName) ||
                                            MyMusic.ArtistMatch(t.PrimaryAttribute, gGroup.GroupTitle, true))
                                        {
                                            // filtering should not be applied at this stage for albums,
                                            // since it should be applied for tracks to determine whether
                                            // we show the album. Since we only iterate tracks that are
                                            // contributed by them, the album includes them by definition 
                                            if (TrackFiltered(t, filter, tags, minRating))
                                            {
                                                artistHasMatchedAlbum = true;
                                            }
                                        }
                                        // Once one matching track is found, both loops stop early;
                                        // the artist only needs one.
                                        if (artistHasMatchedAlbum) break;
                                    }
                                }
                            }
                            if (artistHasMatchedAlbum) break;
                        }

                    }


                    if (artistHasMatchedAlbum)
                    {

                        ng++;

                        
                        // track that we've written the artist

                        string sort;
                        string group;

                        string artist = gGroup.GroupTitle;
                        string grp;
                        // grp is the artist key with "*" and "~" turned into "_". It serves as the
                        // lookup key into _artistAlbumKeys and as part of the element id, and a
                        // key of "~VA~" becomes "_VA_".
                        grp = MyMusic.ArtistKey(artist).Replace("*", "_").Replace("~", "_");

                        tw.WriteStartElement("Artist");
                        // Composer, conductor and soloist groups pass true to getNameSort, and
                        // accents are removed from the result.
                        sort = MyMusic.RemoveAccents(AlbumCollection.getNameSort(gGroup.GroupTitle, (gGroup._groupType == GroupCollection.GroupField.GroupByComposer) ||
                            (gGroup._groupType == GroupCollection.GroupField.GroupByConductor) || (gGroup._groupType == GroupCollection.GroupField.GroupBySoloist)));
                        // The sort name picks the letter group. An empty name becomes "*", and any
                        // name whose first letter, upper-cased, is outside A to Z becomes "_". So
                        // "10cc" files under "_", and "*" itself also ends up as "_".
                        if (string.IsNullOrEmpty(sort)) sort = "*";
                        if ((sort.ToUpper()[0] < 'A') || (sort.ToUpper()[0] > 'Z')) sort = "_";
                        group = sort;

                        AlbumCollection aAlbums;
                        aAlbums = new AlbumCollection();
                        // The various-artists entry gathers its albums from the "~VA~" group using
                        // the same FullOnly and TitledArtistsOnly rules as the filter check above.
                        if (grp == "_VA_")
                        {
                            // VA
                            Group gVa = MyMusic._artistGroups.FindGroup("~VA~");
                            aAlbums = gVa.Albums;
                            if (!FullOnly)
                            {
                                aAlbums = aAlbums.Merge(gVa.OtherAlbums);
                            }
                            if (!TitledArtistsOnly)
                            {
                                aAlbums = aAlbums.Merge(gVa.AlsoContributedTo);
                            }
                        }
                        else
                        {


                            // firstly, get all albums for each key
                            if (MyMusic._artistAlbumKeys.ContainsKey(grp))
                            {
                                
                                // For other artists the albums come from the album keys recorded
                                // for grp. Keys that are no longer in _albums are skipped rather
                                // than failing.
                                ArrayList list = (ArrayList)MyMusic._artistAlbumKeys[grp];
                                foreach (object o in list)
                                {
                                    string key = o.ToString();
                                    if (MyMusic._albums.ContainsKey(key))
                                    {
                                        Album album = (Album)MyMusic._albums[key];
                                        aAlbums.Add(album);
                                    }

                                }

                            }
                        }
                        
                        IEnumerable<Album> aSortedAlbums = from Album a in aAlbums select a;
                        // Albums are listed by album category first and by sort name within each
                        // category.
                        aSortedAlbums = aSortedAlbums.OrderBy(a => a._albumCategory).ThenBy(a=>a.SortName);

                        // The id is the sort letter, an underscore, and grp with "!" and "?"
                        // spelled out, so an artist with key K under letter B gets id "B_K".
                        tw.WriteAttributeString("id", sort.ToString().ToUpper().Substring(0, 1) + "_" + grp.Replace("!", "_PLING_").Replace("?", "_QRY_"));
                        // In specialised classical mode, composer details come from the reference
                        // database by exact group title, and each attribute is written only when
                        // its column is not null.
                        if (MyMusic.ClassicalSpecialized && MyMusic.Mode == MyMusic.eMusicMode.Classical)
                        {

                            ReferenceDB.ComposerRow composerRow = MyMusic.ReferenceDatabase.Composer.FindByName(gGroup.GroupTitle);
                            if (composerRow != null)
                            {
                                if (!composerRow.IsSortNull())
                                {
                                    if (composerRow.Sort != "")
                                    {
                                        // Only the first word of the stored sort text is kept, for
                                        // example "Bach Johann Sebastian" gives "Bach".
                                        string sortfirstword = composerRow.Sort.Trim().Split([' '])[0];
                                        tw.WriteAttributeString("sortname", sortfirstword);
                                    }
                                }
                                if (!composerRow.IsBirthNull()) tw.WriteAttributeString("birth", composerRow.Birth.ToString());
                                if (!composerRow.IsDeathNull()) tw.WriteAttributeString("death", composerRow.Death.ToString());
                                if (!composerRow.IsCountryCodeNull()) tw.WriteAttributeString("country", composerRow.CountryCode);
                            }

                        }
                        else if (!string.IsNullOrEmpty(sort.Trim()))
                        {
                            // For other artists the sortname is the first word of the computed
                            // sort name, which is "_" whenever the letter rule above replaced it.
                            tw.WriteAttributeString("sortname", sort.Trim().Split([' '])[0]);
                        }
                        // The group attribute is the same single upper-case letter that starts the
                        // id.
                        tw.WriteAttributeString("group", group.ToString().ToUpper().Substring(0, 1));

                        if (grp == "_VA_")
                        {
                            tw.WriteElementString("Name", MyMusic.NoArtistGroupName);
                        }
                        else
                        {
                            // Artist info is fetched only for named artists, and a group titled
                            // "Various" gets neither bio nor image.
                            tw.WriteElementString("Name", htEncode(artist));

                            if (IncludeArtistInfo || IncludeArtistImage)
                            {
                                if (gGroup.GroupTitle != "Various")
                                {
                                    string lastFMbio = "";
                                    string lastFMfullbio = "";
                                    string lastFMsmallImageUrl = "";
                                    string lastFMlargeImageUrl = "";

                                    // After a cancel the lookup is skipped, so all four values
                                    // stay empty and no info or image is written.
                                    if (!this.CatalogGenerationCancel)
                                        AlbumDataManager.GetLastFMArtistData(gGroup.GroupTitle, out lastFMbio, out lastFMfullbio, out lastFMsmallImageUrl, out lastFMlargeImageUrl, threshold_lastFM_update);

                                    // With a script index, an artist that has no short bio is
                                    // marked with AjaxSearch. That mark is written whether or not
                                    // IncludeArtistInfo is set.
                                    if (jsIndex && lastFMbio == "")
                                    {
                                        tw.WriteElementString("AjaxSearch", "1");
                                    }
                                    if (IncludeArtistInfo)
                                    {
                                        // Bio texts that contain the phrase "This is an incorrect
                                        // tag" are dropped, and so is an empty bio.
                                        if (lastFMbio != null && lastFMbio != "" && !lastFMbio.Contains("This is an incorrect tag"))
                                        {
                                            tw.WriteElementString("Bio", htEncode(MakeParas(lastFMbio)));

                                        }
                                        // The full bio is written only when it is more than 20
                                        // characters longer than the short one. For example, with
                                        // a 300-character bio, a 321-character full bio is written
                                        // but a 320-character one is not.
                                        if ((!ShorterInfo) && (lastFMfullbio != null && lastFMfullbio != "" && !lastFMfullbio.Contains("This is an incorrect tag")) &&
                                            (lastFMfullbio.Length > (lastFMbio.Length + 20)))
                                        {
                                            tw.WriteElementString("FullBio", htEncode(MakeParas(lastFMfullbio)));
                                        }
                                    }

                                    if (IncludeArtistImage)
                                    {
                                        // The large image URL is preferred. The small image URL
                                        // is used only when the large one is empty.
                                        if (lastFMlargeImageUrl != "")
                                        {
                                            tw.WriteElementString("Image", gc.imgUrl(lastFMlargeImageUrl));
                                        }
                                        else
                                        {
                                            if (lastFMsmallImageUrl != "")
                                            {
                                                tw.WriteElementString("Image", gc.imgUrl(lastFMsmallImageUrl));
                                            }
                                        }

                                    }
                                }
                            }
                        }

                        // The second pass over the sorted albums writes them. doIncludeAlbum is
                        // applied again, so an album appears only under the same rules that let
                        // the artist in.
                        foreach (Album a in aSortedAlbums)
                        {
                            if (CatalogGenerationCancel) break;
                            if (a.Name == "Glass Arcade")
                            {
                                CustomFunctions.LogDebug.WriteLine("here");
                            }
                            if (doIncludeAlbum(gGroup, a, filter, tags, minRating, FullAlbumsOnly))
                            {
                                tw.WriteStartElement("Album");
                                // categoryForArtist gives the album's category from this artist's
                                // point of view, while albumCategory is the album's own category.
                                tw.WriteAttributeString("categoryForArtist", a.CategoryFor(artist).ToString());
                                tw.WriteAttributeString("albumCategory", a._albumCategory.ToString());

                                ArrayList artistNames = new ArrayList();
                                string allcontributors = "";
                                // Titled artists are listed only when the album names more than
                                // one, or when its single titled artist does not match this
                                // artist. Other contributors are always added.
                                string[] artistsFromTitled = MyMusic.AllItems(a.TitledArtists);
                                if (artistsFromTitled.Length > 0)
                                {
                                    // artistsFromTitled. could be empty - so need to check!
                                    if ((artistsFromTitled.Length > 1) || (!MyMusic.ArtistMatch(artistsFromTitled[0], artist, false)))
                                    {
                                        foreach (string name in artistsFromTitled)
                                        {
                                            artistNames.Add(name);
                                        }
                                    }
                                }
                                foreach (string name in MyMusic.AllItems(a.OtherContributors))
                                {
                                    artistNames.Add(name);
                                }

                                foreach (object name in artistNames)
                                {
                                    allcontributors += name.ToString() + " / ";
                                }
                                // Names are joined with " / " and the trailing separator is
                                // trimmed, so ["A", "B"] gives "A / B". When no names are left,
                                // the element is not written.
                                allcontributors = allcontributors.TrimEnd(['/', ' ']);
                                if (allcontributors != "")
                                {
                                    tw.WriteElementString("AlbumContributors", allcontributors);
                                }

                                // An album with an empty name holds loose tracks, so it is written
                                // as "(singles)" and gets no fetched info or cover.
                                if (a.Name == "") tw.WriteElementString("Name", "(singles)");
                                else
                                {
                                    tw.WriteElementString("Name", htEncode(a.Name));
                                }
                                if (a.Year > 0)
                                {
                                    tw.WriteElementString("Year", a.Year.ToString());
                                }

                                if (a.Name != "")
                                {
                                    if (IncludeAlbumInfo || IncludeCovers)
                                    {
                                        string lastFMsummary = "";
                                        string lastFMfullsummary = "";
                                        string lastFMsmallImageUrl = "";
                                        string lastFMlargeImageUrl = "";
                                        if (!this.CatalogGenerationCancel)
                                            AlbumDataManager.GetLastFMAlbumData(a.TitledArtists, a.Name, a.Id, out lastFMsummary, out lastFMfullsummary, out lastFMsmallImageUrl, out lastFMlargeImageUrl, threshold_lastFM_update);
                                        if (jsIndex && lastFMsummary == "")
                                        {
                                            tw.WriteElementString("AjaxSearch", "1");
                                        }
                                        if (IncludeCovers)
                                        {
                                            // A local thumbnail takes priority over a fetched
                                            // cover. Only the small fetched image is used here,
                                            // unlike the artist image, which prefers the large
                                            // one.
                                            if (a.ThumbFile != "")
                                            {
                                                tw.WriteElementString("Image", gc.imgUrl(a.ThumbFile));
                                            }
                                            else
                                            {
                                                if (lastFMsmallImageUrl != "")
                                                {
                                                    tw.WriteElementString("Image", gc.imgUrl(lastFMsmallImageUrl));
                                                }
                                            }
                                        }
                                        if (IncludeAlbumInfo)
                                        {
                                            if (lastFMsummary != null && lastFMsummary != "")
                                            {
                                                tw.WriteElementString("Summary", htEncode(MakeParas(lastFMsummary)));
                                            }
                                            // As for the artist bio, the full summary is written
                                            // only when it is more than 20 characters longer than
                                            // the short summary.
                                            if ((!ShorterInfo) && (lastFMfullsummary != null && lastFMfullsummary!="") && (lastFMfullsummary.Length > lastFMsummary.Length + 20))
                                            {
                                                tw.WriteElementString("FullSummary", htEncode(MakeParas(lastFMfullsummary)));
                                            }
                                        }

                                    }
                                }

                                if (IncludeTracks)
                                {
                                    tw.WriteStartElement("Tracks");
                                    // "x" stands for "no Grouping element open yet", so the first
                                    // written track always opens one, and the closing tags are
                                    // written only when one was opened.
                                    string lastheader = "x";
                                    int lastDisc = -1;
                                    foreach (Track t in a.Tracks())
                                    {
                                        if (CatalogGenerationCancel) break;
                                        if (TrackFiltered(t, filter, tags, minRating))
                                        {
                                            // the track will pass the filter. Now we need to know if the
                                            // artist is actually contributing to the track
                                            if ((gGroup.Key.ToString() == "~VA~" || gGroup.GroupTitle == MyMusic.NoArtistGroupName) ||
                                                MyMusic.ArtistMatch(t.PrimaryAttribute, artist, true) ||
                                                ((!string.IsNullOrEmpty(t.AlbumArtist) && MyMusic.ArtistMatch(t.AlbumArtist, artist, true))) ||
                                                (!string.IsNullOrEmpty(t.SecondaryAttribute) && MyMusic.ArtistMatch(t.SecondaryAttribute, artist, true))
                                                )
                                            {
                                                // A new Grouping starts when the header changes, or
                                                // when a multi-disc album moves to a new disc number
                                                // above zero. For example, the first track of disc 2
                                                // under an unchanged header closes the open Grouping
                                                // and opens one that has only disc="2".
                                                if (t.GroupHeader != lastheader || (t.DiscNumber>0) && (t.DiscNumber!=lastDisc) && (a.DiskCount>1))
                                                {

                                                    if (lastheader != "x") tw.WriteEndElement();
                                                    tw.WriteStartElement("Grouping");
                                                    if (t.GroupHeader != lastheader)
                                                    {
                                                        tw.WriteAttributeString("header", htEncode(t.GroupHeader));
                                                    }
                                                    if ((t.DiscNumber > 0) && (t.DiscNumber != lastDisc) && (a.DiskCount > 1))
                                                    {
                                                        tw.WriteAttributeString("disc", t.DiscNumber.ToString());
                                                    }
                                                }
                                                tw.WriteStartElement("Track");
                                                if (IncludeTrackNumbers && (t.TrackNumber > 0)) tw.WriteElementString("TrackNumber", t.TrackNumber.ToString());
                                                // In the various-artists or no-artist group each
                                                // track names its own contributor, since the artist
                                                // element does not.
                                                if ((gGroup.Key.ToString() == "~VA~" || gGroup.GroupTitle == MyMusic.NoArtistGroupName))
                                                {
                                                    if (t.PrimaryAttribute.Trim() != "")
                                                    {
                                                        tw.WriteElementString("Contributor", htEncode(t.PrimaryAttribute.Trim()));
                                                    }
                                                }

                                                string name = t.Name;
                                                // A track name that starts with its group header
                                                // loses the header and any leading punctuation or
                                                // spaces. For example, header "Symphony No. 5" and
                                                // name "Symphony No. 5: Allegro" give "Allegro".
                                                // Replace removes every occurrence of the header,
                                                // not just the first.
                                                if (! string.IsNullOrEmpty(t.GroupHeader) && name.StartsWith(t.GroupHeader))
                                                {
                                                    string othername = name.Replace(t.GroupHeader, "");
                                                    name = othername.TrimStart([' ', '.', ',', '"', '\'', '!', '£', '$', '%', '^', '&', '*', '(', ')', '[', '{', ':', ';', '<', '>', '#', '@']);
                                                }
                                                    
                                                tw.WriteElementString("Name", htEncode(name));

                                                // Ratings count half stars: Rating/2 stars plus a ½
                                                // when the rating is odd, so 7 gives "***½" and 1
                                                // gives just "½".
                                                if (IncludeRatings && t.Rating > 0)
                                                    tw.WriteElementString("Rating", new string('*', t.Rating / 2) + ((t.Rating % 2 == 1) ? htEncode("½") : ""));

                                                tw.WriteEndElement();
                                                // Header and disc are remembered only for written
                                                // tracks, so tracks that are filtered out do not
                                                // start groupings.
                                                lastheader = t.GroupHeader;
                                                lastDisc = t.DiscNumber;
                                            }
                                        }
                                    }
                                    // Closes the open Grouping, if any, and then Tracks; the
                                    // following end closes Album.
                                    if (lastheader != "x") tw.WriteEndElement();
                                    tw.WriteEndElement();
                                }
                                tw.WriteEndElement();
                            }
                        }
                        tw.WriteEndElement();	// artist
                    }
                    // Progress runs linearly from 5 to maxPercentWhenHtml by groups visited, and
                    // the multiply comes before the divide. With 200 groups, HTML output and no
                    // optimising, group 50 gives 5 + 90*50/200 = 27.
                    lastPcDone = pc + ((maxPercentWhenHtml - pc) * g / groups.Count);
                    // An event is raised only when the whole percentage has risen since the last
                    // one, so small collections do not repeat the same value.
                    if (lastPcDone > lastPcGiven && CatalogPercentCompleted != null) CatalogPercentCompleted(this, new ProgressEventArgs(lastPcDone, "Generating Catalog"));
                    // Sleep(0) gives up the rest of the time slice, letting other threads (such as
                    // one setting the cancel flag) run between groups.
                    System.Threading.Thread.Sleep(0);
                    if (this.CatalogGenerationCancel)
                    {
                        break;
                    }
                    else
                    {
                        lastPcGiven = lastPcDone;
                    }

                }

                // Closing the elements and the writer runs after a cancel as well, so the partial
                // XML file is still well-formed.
                tw.WriteEndElement();	//catalog

                tw.WriteEndDocument();
                tw.Close();

                // HTML is built only for HTML output on a run that was not cancelled, and it
                // starts at the maxPercentWhenHtml mark.
                if (htmlFormat && !CatalogGenerationCancel)
                {
                    if (CatalogPercentCompleted != null)
                        CatalogPercentCompleted(this, new ProgressEventArgs(maxPercentWhenHtml, OptimiseForWeb ? "Generating/Optimising HMTL..." : "Generating HTML"));
                    gc.ProcessXml(MyMusic.Mode == MyMusic.eMusicMode.Classical, jsIndex, IncludeArtistImage, IncludeAlbumInfo, IncludeCovers, IncludeTracks, IncludeRatings, OneTrackPerLine, ShorterInfo, title, theme, true);

                    // Opening starts the catalogue folder and then catalog.html, each with the
                    // shell's default handler.
                    if (AutoOpen && !CatalogGenerationCancel)
                    {
                        if (CatalogPercentCompleted != null) CatalogPercentCompleted(this, new ProgressEventArgs(99, "Opening"));
                        Process IE = new Process();
                        IE.StartInfo.FileName = gc.CatalagFolder;
                        IE.Start();
                        IE = new Process();
                        IE.StartInfo.FileName = Path.Combine(gc.CatalagFolder, "catalog.html");
                        IE.Start();
                    }
                    
                }
                else
                {
                    // For XML-only output, or a cancelled HTML run, auto-open shows the folder and
                    // the XML file itself; that branch still checks the cancel flag.
                    if (AutoOpen && !CatalogGenerationCancel)
                    {
                        // get the XML to the browser, IE!
                        if (CatalogPercentCompleted != null) CatalogPercentCompleted(this, new ProgressEventArgs(99, "Opening"));
                        Process IE = new Process();
                        IE.StartInfo.FileName = gc.CatalagFolder;
                        IE.Start();
                        IE = new Process();
                        IE.StartInfo.FileName = xmlPath;
                        IE.Start();
                    }
                }
                if (CatalogGenerationCancel)
                {
                    CatalogPercentCompleted(this, new ProgressEventArgs(lastPcDone, "Aborted"));
                    // This exception is swallowed by the catch below, while other failures are rethrown.
                    // The caller learns of an abort only through the "Aborted" progress event.
                    // That call does not check s for null.
                    throw new Exception("Aborted");
                }
                else
                {
                    if (CatalogPercentCompleted != null) CatalogPercentCompleted(this, new ProgressEventArgs(100, "Completed"));
                }
            }
            catch (Exception)
            {
                // Any exception raised while the cancel flag is set is swallowed, not only the
                // "Aborted" one.
                if (!CatalogGenerationCancel) throw;
            }
        }

        /// <summary>
        /// Decides whether an album is listed under a group. It must pass AlbumFiltered and, when
        /// FullAlbumsOnly is set, be a full album or a compilation. With no filter at all in
        /// standard mode that is enough. Otherwise at least one of its tracks attributed to the
        /// group must pass TrackFiltered.
        /// </summary>
        private bool doIncludeAlbum(Group g, Album a, string filter, BitArray tags, int minRating, bool FullAlbumsOnly)
        {
            if (AlbumFiltered(a, filter, tags, minRating))
            {
                if ((!FullAlbumsOnly || a._albumCategory == Album.AlbumCategory.FullAlbum || a._albumCategory == Album.AlbumCategory.Compilation))
                {
                    bool includeRelatedTracks = false;
                    if (string.IsNullOrEmpty(filter) && TagsAreAllOff(tags) && MyMusic.Mode == MyMusic.eMusicMode.Standard && minRating == 0)
                    {
                        includeRelatedTracks = true;
                    }
                    else
                    {
                        // In the various-artists or no-artist group, compilation tracks count as
                        // the group's own; any other track must match the group title by primary
                        // attribute.
                        bool thisIsTheVAGroup = g.Key.ToString() == "~VA~" || g.GroupTitle == MyMusic.NoArtistGroupName;

                        foreach (Track t in a.Tracks())
                        {
                            if ((thisIsTheVAGroup && a._albumCategory == Album.AlbumCategory.Compilation) ||
                                MyMusic.ArtistMatch(t.PrimaryAttribute, g.GroupTitle, true))
                            {
                                if (TrackFiltered(t, filter, tags, minRating))
                                {
                                    includeRelatedTracks = true;
                                    break;
                                }
                            }
                        }
                    }
                    return includeRelatedTracks;
                }
            }
            return false;

        }

        /// <summary>
        /// Text goes through HTMLEncodeSpecialChars only on HTML runs, since _html is set by
        /// WriteXml; for XML-only output it is written as given.
        /// </summary>
        private string htEncode(string src)
        {
            if (_html)
            {
                return HTMLEncodeSpecialChars(src);
            }
            else
            {
                return src;
            }

        }
    }
}
