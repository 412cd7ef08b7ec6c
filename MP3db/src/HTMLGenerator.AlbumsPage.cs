/*
 * Builds the album browser's HTML files by filling placeholders such as [CONTENT], [INDEX],
 * [HEADER], [TITLE], [SUBTITLE] and [FOOTER] in skeleton resources, then writes each file into
 * htmlFolder and returns its path. GenerateHeader writes a small "Please Wait" header page.
 * GenerateHTML stores the current display settings, writes albums.js, gets the album markup and
 * index keys from GenerateContent, and adds the index strip, the titles and the page footer.
 * GetSubTitle, formatScore and formatScoreHierarchical turn sort, filter and score settings into
 * readable text. The three random-track methods keep a cached list of candidate tracks plus a list
 * of the TrackDatabaseIDs already returned, so repeated calls return tracks not given before and
 * then null once all are used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Web;
using CustomFunctions;
using CustomControlLibrary;

namespace MP3db
{
	public partial class HTMLGenerator
	{
		/// <summary>
		/// Builds the subtitle in steps: the album-sort phrase, then the group-sort phrase placed
		/// in front of it, then the filter, tag and rating parts. The result is also kept in the
		/// subtitle field. Example: non-flattened grouping, groupSortBy SortbyRating, albumSortBy
		/// SortbyYear, filter "rock", minRating 7 gives " sorted by average rating, with albums
		/// sorted by Year, filtered by "rock" (3.5 stars)". The result starts with a space because
		/// it is appended after the title.
		/// </summary>
		public string GetSubTitle(GroupCollection.GroupField groupBy, AlbumCollection.SortField groupSortBy, 
			AlbumCollection.SortField albumSortBy, string filter, BitArray tags, int minRating, bool fullOnly)
		{
			// Clears the shared field first, so text from an earlier call cannot carry over,
			// including on the hierarchical early return.
			subtitle = "";

            if (groupBy == GroupCollection.GroupField.Hierarchical)
            {
                return "";
            }

            // Sort fields not listed here leave the album phrase empty.
            if (albumSortBy == AlbumCollection.SortField.SortbyAlbumName)
            {
                subtitle = " with albums sorted by Name";
            }
            else if (albumSortBy == AlbumCollection.SortField.SortbyArtist)
            {
                subtitle = " with albums sorted by Artist";

            }
            else if (albumSortBy == AlbumCollection.SortField.SortbyDateAdded)
            {
                subtitle = " with albums sorted by Date Added";
            }
            else if (albumSortBy == AlbumCollection.SortField.SortbyRating)
            {
                subtitle = " with albums sorted by Rating";
            }
            else if (albumSortBy == AlbumCollection.SortField.SortbyYear)
            {
                subtitle = " with albums sorted by Year";
            }
            else if (albumSortBy == AlbumCollection.SortField.SortbySize)
            {
                subtitle = " with albums sorted by Size (on disk)";
            }
            else if (albumSortBy == AlbumCollection.SortField.SortbyPlays)
            {
                subtitle = " with albums sorted by Track Play Count";
            }

            // Flattened views have no groups, so only the sort clause remains, for example "
            // sorted by Name".
            if (groupBy == GroupCollection.GroupField.Flattened)
                subtitle = subtitle.Replace(" with albums", "");
            else
            {
                string grpReverse = "";

                // The group-sort clause goes in front of the album clause, separated by a comma.
                // Group sort fields not listed here add nothing.
                if (groupSortBy == AlbumCollection.SortField.SortbyDateAdded)
                {
                    subtitle = " sorted by last added" + grpReverse + "," + subtitle;
                }
                else if (groupSortBy == AlbumCollection.SortField.SortbyRating)
                {
                    subtitle = " sorted by average rating" + grpReverse + "," + subtitle;
                }
                else if (groupSortBy == AlbumCollection.SortField.SortbyNumTracks)
                {
                    subtitle = " sorted by number of tracks" + grpReverse + "," + subtitle;
                }
                else if (groupSortBy == AlbumCollection.SortField.SortbySize)
                {
                    subtitle = " sorted by size on disk" + grpReverse + "," + subtitle;
                }
                else if (groupSortBy == AlbumCollection.SortField.SortbyPlays)
                {
                    subtitle = " sorted by track play count" + grpReverse + "," + subtitle;
                }

            }
			
			// With filter text, active tags are reported as " and Tags". Without filter text they
			// get their own ", filtered by Tags" clause.
			if (filter!=null && filter!="")
			{
				subtitle += ", filtered by \"" + filter + "\"";

                if (!TagsAreAllOff(tags))
                {
                    subtitle += " and Tags";
                }
			}
            else
            {
                if (!TagsAreAllOff(tags))
                {
                    subtitle += ", filtered by Tags";
                }
            }

            // minRating counts half-stars, so 7 is shown as "(3.5 stars)" and 0 adds nothing.
            if (minRating > 0)
            {
                subtitle += " (" + ((float)minRating / 2).ToString() + " stars)";
            }

            if (fullOnly)
            {
                // Replaces every "albums" in the text, including any inside the quoted filter. In
                // flattened mode " with albums" was already removed, so normally nothing changes
                // there.
                subtitle = subtitle.Replace("albums", "full albums");
            }

			return subtitle;
		}

		/// <summary>
		/// Writes albums_hdr.html with "Please Wait" as its content and returns its path. The
		/// non-hierarchical subtitle uses the static tagsLastFiltered and ratingLastFiltered values
		/// rather than parameters.
		/// </summary>
		public string GenerateHeader(GroupCollection.GroupField groupBy, 
			AlbumCollection.SortField groupSortBy, AlbumCollection.SortField albumSortBy, 
			string filter, bool fullOnly, List<string> hierLevels, List<string> hierValues)
		{
            string skeleton;

			skeleton = MP3db.Properties.Resources.skel_hdr_html;
			
			skeleton = skeleton.Replace("[CONTENT]", "<br>&nbsp; Please Wait ...");

            string title;
            string subtitle;

            if (groupBy == GroupCollection.GroupField.Hierarchical)
            {
                // The title is the deepest selected hierarchy value. Score nodes are cut back to
                // just the "Album Score:" label.
                title = hierValues.Count > 0 ? hierValues.Last() : "";
                if (title.StartsWith("Album Score:"))
                    title = "Album Score:";

                // An empty hierValues list means no tree node has been chosen yet, so the subtitle
                // prompts for one.
                subtitle = hierValues.Count > 0 ? "" : "Please select a node on the hierarchy tree.";
            }
            else
            {
                title = GetTitle(groupBy);
                subtitle = GetSubTitle(groupBy, groupSortBy, albumSortBy, filter, HTMLGenerator.tagsLastFiltered, HTMLGenerator.ratingLastFiltered, fullOnly);
            }
			
			skeleton = skeleton.Replace("[HEADER]", "Album Browser");
			
			// Titles can contain user text such as the filter, so both title and subtitle are
			// HTML-encoded before insertion.
			skeleton = skeleton.Replace("[TITLE]", HttpUtility.HtmlEncode(title));

			skeleton = skeleton.Replace("[SUBTITLE]", HttpUtility.HtmlEncode(subtitle));
			
            CopyUtility.CopyStringToFolder(htmlFolder, embedTheme(skeleton), "albums_hdr.html", true);

            return Path.Combine(htmlFolder, "albums_hdr.html");
		}
        /// <summary>
        /// Turns the text after "Album Score: " into a score range. The input is either one number
        /// or a pipe-separated list of whole-number groups. Example with ScoreBase 10 and "6|7|8":
        /// first 6, last 8, and 8-6 equals 3-1, giving "Album Score: 6.00 to 8.99". A span that
        /// does not match the count gives "(mixed)".
        /// </summary>
        public static string formatScoreHierarchical(string groupTitle)
        {
            string[] groups;
            string formatted;
            int firstGroup;
            int lastGroup;
            int thisGroup;

            double singleGroup;
            string ret;

            try
            {
                if (groupTitle.Contains("|"))
                {
                    // mixed ratings
                    groups = groupTitle.Split('|');

                    formatted = "Album Score: ";

                    firstGroup = -1;
                    lastGroup = -1;
                    foreach (string g in groups)
                    {
                        thisGroup = int.Parse(g);
                        // firstGroup is taken from the first element and lastGroup from the last
                        // one. The test below compares their difference with the element count.
                        if (firstGroup == -1) firstGroup = thisGroup;
                        lastGroup = thisGroup;
                    }
                    // The added fraction makes the upper bound reach just below the next group:
                    // .98 for ScoreBase 5 (shown halved), .99 for 10, and .9 otherwise (shown
                    // times ten). Example with base 5: formatScore(8.98) gives "4.49". A first
                    // group of 0 is shown as "Unrated".
                    if (lastGroup - firstGroup == groups.Length - 1)
                    {
                        // consecutive groups
                        formatted += (firstGroup == 0? "Unrated" : formatScore(firstGroup)) + " to " + formatScore(lastGroup + (MyMusic.ScoreBase==5? .98 : (MyMusic.ScoreBase == 10 ? .99 : .9)));
                    }
                    else
                        formatted += "(mixed)";
                    ret = formatted;
                }
                else
                {
                    // A single group of 0 is "Unrated". Otherwise it becomes a range, for example
                    // with a percentage base, 7 gives "Album Score: 70% to 79%".
                    singleGroup = double.Parse(groupTitle);
                    ret = "Album Score: " + (singleGroup == 0 ? "Unrated" : formatScore(singleGroup) + " to " + formatScore(singleGroup + (MyMusic.ScoreBase == 5 ? .98 : (MyMusic.ScoreBase==10? .99 : .9))));
                }
            }
            catch
            {
                // Any parse failure, for example non-numeric text, returns the input unchanged.
                ret = groupTitle;
            }
            return ret;
        }
        /// <summary>
        /// Formats a 0–10 score for the configured ScoreBase. For 7.5: base 5 halves it to "3.75",
        /// base 10 gives "7.50", and any other base gives Math.Round(75) as "75%". N2 and N0 follow
        /// the current culture's number format.
        /// </summary>
        public static string formatScore(double albumScore)
        {
            string formatted;
            try
            {
                if (MyMusic.ScoreBase == 5)
                {
                    double stars = albumScore / 2;
                    formatted = stars.ToString("N2");
                }
                else if (MyMusic.ScoreBase == 10)
                {
                    formatted = albumScore.ToString("N2");
                }
                else
                {
                    formatted = Math.Round(albumScore * 10).ToString("N0") + "%";
                }
            }
            catch
            {
                formatted = albumScore.ToString();
            }
            return formatted;
        }
		/// <summary>
		/// Builds albums.html in order: it stores the settings as properties, writes albums.js,
		/// calls GenerateContent (which supplies numAlbums and the index keys), fills OnLoad, the
		/// index, the titles and the footer, applies the theme, and writes the file.
		/// GenerateContent must run before the index and footer, since both depend on its out
		/// values.
		/// </summary>
		public string GenerateHTML(int initSize, string filter, GroupCollection.GroupField groupBy,
			AlbumCollection.SortField groupSortBy, AlbumCollection.SortField albumSortBy, int pageNo, 
			int maxAlbums, BitArray tagsApplied, int ratingApplied, ArrayList indexes, 
			short hiliteTag, bool fullOnly, List<string> hierLevels, List<string> hierValues, Group hierarchyGroup, bool hierFullOnly)
		{
            CustomFunctions.LogDebug.WriteLine("GenerateHTML start");

			GroupBy = groupBy;
			AlbumSortBy = albumSortBy;
			GroupSortBy = groupSortBy;
			AlbumsInSet = maxAlbums;
			FullOnly = fullOnly;

			// albums.js is rewritten on every call so its ChangeSize call starts at the current
			// size, for example ChangeSize(3) for initSize 3.
			CopyUtility.CopyStringToFolder(htmlFolder, embedTheme(MP3db.Properties.Resources.albums_js.Replace("ChangeSize(initSize)", "ChangeSize(" + initSize + ")")), "albums.js", true);

			string skeleton = MP3db.Properties.Resources.skel_html;
            // The Size column header is labelled only when MyMusic._size is positive; otherwise
            // its text stays empty.
            if (MyMusic._size > 0) // use size fields
                skeleton = skeleton.Replace("onclick=\"PickSort(8);\"><", "onclick=\"PickSort(8);\">Size<");

            int numAlbums;
            // generate content
            SortedList lastIndexKeys;
            string content = GenerateContent(pageNo, filter, tagsApplied, ratingApplied, indexes, hiliteTag, fullOnly, hierarchyGroup, hierFullOnly, out numAlbums, out lastIndexKeys);
            LogDebug.WriteLine("Generated content");

            // Keeps the keys in indexKeys so they are still available after the page is built.
            indexKeys = lastIndexKeys;
			skeleton = skeleton.Replace("[CONTENT]", content);
			
            // Passes the nine display settings to the page script, with booleans written as 1 or
            // 0. The filter flag is 1 whenever the filter text is non-empty.
            skeleton = skeleton.Replace("OnLoad()", String.Format("OnLoad({0},{1},{2},{3},{4},{5},{6},{7},{8})", 
                initSize, (int)groupBy, (int)groupSortBy, (int)albumSortBy, string.IsNullOrEmpty(filter) ? "0" : "1", 
                MyMusic.CloudExpand ? "1" : "0",
                MyMusic.AnimationEffects ? "1" : "0",
                GroupCollection.ReverseOrder ? "1": "0",
                AlbumCollection.ReverseOrder? "1" : "0"
                ));

            // generate index
			if (lastIndexKeys.Count > 0)
			{
				// Each SortedList entry's key becomes the element id and the doIndex argument, and
				// its value becomes the visible label. An entry gets the "selected" class when its
				// key is in indexes.
				StringBuilder indBuffer = new StringBuilder();
				// In reverse mode each entry is added at the front of this string, so the strip
				// reads opposite to the SortedList order.
				string indReverseBuffer = "";
				foreach (DictionaryEntry entry in lastIndexKeys)
				{
					string sClass = "entry"; 
					if (indexes.Contains(entry.Key))
						sClass += " selected";
					string subStr = "";
					// Builds the tooltip. For name sorts, key "ZZZ" is labelled Compilations and
					// "#" Numeric prefixes. For year sorts, a value ending in "'s" such as "70's"
					// becomes "Decade 1970s", "<" is Older and "-" is Unspecified Year.
					if (albumSortBy == AlbumCollection.SortField.SortbyArtist
						|| albumSortBy == AlbumCollection.SortField.SortbyAlbumName)
					{
						if (entry.Key.ToString() == "ZZZ")
							subStr = "Compilations";
						else if (entry.Key.ToString() == "#")
							subStr = "Numeric prefixes";
						else
							subStr = "Prefix " + entry.Key.ToString();
					}
					else if (albumSortBy == AlbumCollection.SortField.SortbyYear || albumSortBy == AlbumCollection.SortField.Free)
					{
						if (entry.Value.ToString().EndsWith("'s"))
							subStr = "Decade 19" + entry.Value.ToString().Replace("'", "");
						else if (entry.Value.ToString() == "<")
							subStr = "Older";
						else if (entry.Value.ToString() == "-")
							subStr = "Unspecified Year";
						else
							subStr = "Year " + entry.Value.ToString();
					}

					// The key is JavaScript-encoded and then HTML-encoded, because it sits as a
					// string literal inside an HTML onClick attribute.
					string thisIndex = string.Format("<div class='{2}' id='index_{1}' onClick='window.external.doIndex(\"{4}\");' title='{3}'>{0}</div>",
						HttpUtility.HtmlEncode(entry.Value.ToString()),
						HttpUtility.HtmlEncode(entry.Key.ToString()),
						sClass,
						HttpUtility.HtmlEncode(subStr),
						HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(entry.Key.ToString())));

                    if (AlbumCollection.ReverseOrder)
                        indReverseBuffer = thisIndex + indReverseBuffer;
                    else
                        indBuffer.Append(thisIndex);
				}
				if (AlbumCollection.ReverseOrder)
                    skeleton = skeleton.Replace("[INDEX]", indReverseBuffer);
                else
                    skeleton = skeleton.Replace("[INDEX]", indBuffer.ToString());

                LogDebug.WriteLine("Generated index");
			}
			else
				skeleton = skeleton.Replace("[INDEX]", "");

            // header title 

            string htmlTitle;
            string htmlSubtitle;
            // Builds a breadcrumb header of "Level: value" parts. "ALL" values are skipped, but
            // iLevel still advances so it stays aligned with hierLevels.
            if (groupBy == GroupCollection.GroupField.Hierarchical)
            {
                #region hierarchy title
                string hierHeaderTitle = "";
                int iLevel = 0;
                string lastValue = "";
                foreach (string value in hierValues)
                {
                    if (value != "ALL")
                    {
                        if (iLevel > 0)
                            hierHeaderTitle += "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";

                        string sValue = hierValues[iLevel];
                        // Score values are rewritten as a range. Their "Album Score: " prefix is
                        // then dropped because the level name already labels them.
                        if (hierValues[iLevel].StartsWith("Album Score:"))
                            sValue = formatScoreHierarchical(hierValues[iLevel].Replace("Album Score: ", "").ToString());

                        // Values beyond the known level names are shown without a label.
                        if (iLevel < hierLevels.Count)
                            hierHeaderTitle += HttpUtility.HtmlEncode(hierLevels[iLevel] + ": " + sValue.Replace("Album Score: ", ""));
                        else
                            hierHeaderTitle += HttpUtility.HtmlEncode(sValue);

                        lastValue = sValue;
                    }
                    iLevel++;
                }

                // hierHeaderTitle is already encoded piece by piece, so it is inserted as is.
                skeleton = skeleton.Replace("[HEADER]", hierHeaderTitle);

                // The page title is the last value that is not "ALL", with scores in their
                // formatted range form.
                htmlTitle = lastValue;
                htmlSubtitle = hierValues.Count > 0 ? "" : "Select a node on the hierarchy tree.";

                #endregion
            }
            else
            {
                #region non-hierarchy titles
                skeleton = skeleton.Replace("[HEADER]", "Album Browser");
				htmlTitle = GetTitle(groupBy);
                htmlSubtitle = GetSubTitle(groupBy, groupSortBy, 
					albumSortBy, filter, tagsApplied, ratingApplied, fullOnly);
                #endregion
            }
			skeleton = skeleton.Replace("[TITLE]", HttpUtility.HtmlEncode(htmlTitle));
			skeleton = skeleton.Replace("[SUBTITLE]", HttpUtility.HtmlEncode(htmlSubtitle));

			// generate pages

            LogDebug.WriteLine("Generate pages");
			StringBuilder footerBuffer = new StringBuilder();
							
			// A footer appears only when paging is on (AlbumsInSet > 0 and pageNo > 0, where
			// pageNo 0 means all albums on one page), the view is flattened or hierarchical, and
			// there is more than one page of albums.
			if (AlbumsInSet > 0 && pageNo > 0)
			{
				if (GroupBy == GroupCollection.GroupField.Flattened || GroupBy == GroupCollection.GroupField.Hierarchical)
				{
					if (numAlbums > AlbumsInSet)
					{
						footerBuffer.Append("Page:&nbsp;&nbsp;");
						// Rounds up so a partial last page counts: 95 albums at 20 per page gives
						// 4.75, so 5 pages.
						double doubleSets = (double)numAlbums / (double)AlbumsInSet;
						int numSets = (int)Math.Ceiling(doubleSets);
					
						bool ellipsesPrinted = false;
						// With 150 or more pages every 25th page stays visible; otherwise every
						// 10th does.
						int intreval = numSets >= 150 ? 25 : 10;
						string title;
						for (int set = 1; set <= numSets; set++)
						{
                            // The tooltip's upper bound is clipped on the last page: page 5 of 95
                            // albums at 20 per page reads "albums 81 to 95".
                            title = String.Format("Page {0} (albums {1} to {2})", set, (set - 1) * AlbumsInSet + 1, set * AlbumsInSet > numAlbums ? numAlbums : set * AlbumsInSet);
							// Above 25 pages, only these stay visible: the first five, the last
							// five, pages within two of the current page, and multiples of the
							// interval. Each run of hidden pages collapses to one " ... ". Example
							// with 40 pages and page 20: 1–5, 10, 18–22, 30, 36–40.
							if (numSets > 25)
							{
								if (set > 5 && set < numSets - 4 && Math.Abs(pageNo - set) > 2 && set % intreval != 0)
								{
									if (!ellipsesPrinted)
									{
										ellipsesPrinted = true;
										footerBuffer.Append(" ... ");
									}
									continue;
								}

                                // Resetting the flag after each visible page lets the next hidden
                                // run get its own ellipsis.
                                ellipsesPrinted = false;
								if (pageNo == set)
                                    footerBuffer.AppendFormat("<span class='radio_selected' title='{1}'>{0}</span>", set, title);
								else
                                    footerBuffer.AppendFormat("<span class='radio' title='{1}' onclick='ShowSet({0})'>{0}</span>", set, title);
							}
							else
							{
								if (pageNo == set)
                                    footerBuffer.AppendFormat("<span class='radio_selected' title='{1}'>{0}</span>", set, title);
                                else
                                    footerBuffer.AppendFormat("<span class='radio' title='{1}' onclick='ShowSet({0})'>{0}</span>", set, title);
							}
						}

                        footerBuffer.Append("&nbsp;&nbsp;");
                        // "Previous" appears only after page 1, and "Next" only while pageNo *
                        // AlbumsInSet is below numAlbums.
                        if (pageNo > 1)
                            footerBuffer.Append("<span class='radio' onclick='ShowSet(" + (pageNo - 1) + ")' title='Previous Page'>&lt;</span>");
                        if (pageNo * AlbumsInSet < numAlbums)
                            footerBuffer.Append("<span class='radio' onclick='ShowSet(" + (pageNo + 1) + ")' title='Next Page'>&gt;</span>");
											
                        // ShowSet(0) asks for every album on one scrolling page.
                        footerBuffer.AppendFormat("<span class='radio' onclick='ShowSet(0)' title='Show All {0} Albums on one scrolling Page'>All</span>", numAlbums);

						skeleton = skeleton.Replace("[FOOTER]", footerBuffer.ToString());

                        LogDebug.WriteLine("Generated pages");
					}
					else 
					{
						skeleton = skeleton.Replace("[FOOTER]", "");
					}
				}
				else
				{
					skeleton = skeleton.Replace("[FOOTER]", "");
				}
			}
			else
			{
				skeleton = skeleton.Replace("[FOOTER]", "");
			}

            // Fills the skeleton's page-enter marker with a half-second blend transition meta tag.
            if (PageEnterEffects)
                skeleton = skeleton.Replace("<!--PAGE-ENTER-->", "<meta http-equiv=\"Page-Enter\" content=\"blendtrans(duration=0.5)\">");

            // The theme is applied after every placeholder has been filled.
            skeleton = embedTheme(skeleton);
            CopyUtility.CopyStringToFolder(htmlFolder, skeleton, "albums.html", true);
            LogDebug.WriteLine("GenerateHTML end");
			return Path.Combine(htmlFolder, "albums.html");
		}

		/// <summary>
		/// Only records the field; the page is not rebuilt here.
		/// </summary>
		public void ChangeSortBy(AlbumCollection.SortField sortBy)
		{
			AlbumSortBy = sortBy;
		}

        /// <summary>
        /// On the first call, when _filteredTracks is null, builds the candidate list from
        /// MyMusic._tracks using the current music mode and TrackFiltered with this call's
        /// arguments. Later calls reuse that list whatever arguments they pass, until
        /// _filteredTracks is null again. Returns null once every candidate's ID has been handed
        /// out.
        /// </summary>
        public Track RandomFilteredTrack(string filterText, BitArray tags, int minRating)
        {
            if (_filteredTracks == null)
            {
                _queuedRandomTracks = new ArrayList();
                _filteredTracks = new System.Collections.ArrayList();
                // add all filtered tracks to _filteredTracks
                foreach (DictionaryEntry entry in MyMusic._tracks)
                {
                    Track t = (Track)entry.Value;
                    // Standard mode takes every track, Classical only classical tracks, and
                    // NonClassical only non-classical tracks.
                    if (MyMusic.Mode == MyMusic.eMusicMode.Standard || (MyMusic.Mode == MyMusic.eMusicMode.Classical && t.IsClassical) || (MyMusic.Mode == MyMusic.eMusicMode.NonClassical && !t.IsClassical))
                    {
                        if (TrackFiltered(t, filterText, tags, minRating))
                            _filteredTracks.Add(t);
                    }
                }
            }

            Track track = null;

            // When as many IDs are queued as there are candidates, the draw is skipped and null is
            // returned. Otherwise random picks repeat until an ID not yet queued turns up.
            if (_filteredTracks.Count > _queuedRandomTracks.Count)
            {
                bool result = false;
                while (!result)
                {
                    int random = rng.Next(_filteredTracks.Count);

                    track = (Track)_filteredTracks[random];

                    if (!_queuedRandomTracks.Contains(track.TrackDatabaseID))
                    {
                        _queuedRandomTracks.Add(track.TrackDatabaseID);
                        result = true;
                    }
                }
            }

            return track;
        }

        /// <summary>
        /// Follows the same pattern for the tracks of all albums in a group. The list is built from
        /// the group passed on the first call and reused until _groupTracks is null again. A null
        /// group returns null without touching the cache.
        /// </summary>
        public Track RandomGroupTrack(Group g)
        {
            if (g == null)
                return null;

            if (_groupTracks == null)
            {
                _queuedGroupTracks = new ArrayList();
                _groupTracks = new System.Collections.ArrayList();
                // add all group tracks to _groupTracks
                foreach (Album alb in g.Albums)
                {
                    foreach (Track track in alb.Tracks())
                        _groupTracks.Add(track);
                }
            }

            Track track2 = null;

            if (_groupTracks.Count > _queuedGroupTracks.Count)
            {
                bool result = false;
                while (!result)
                {
                    int random = rng.Next(_groupTracks.Count);

                    track2 = (Track)_groupTracks[random];

                    if (!_queuedGroupTracks.Contains(track2.TrackDatabaseID))
                    {
                        _queuedGroupTracks.Add(track2.TrackDatabaseID);
                        result = true;
                    }
                }
            }

            return track2;
        }

        /// <summary>
        /// Keeps separate caches for plain artist and similar-artist requests. A cache is reused
        /// only when the artists string and minRating both match the previous call of that kind.
        /// lastRating is shared by both kinds, so a call of one kind with a new rating makes the
        /// other kind rebuild next time.
        /// </summary>
        public Track RandomArtistTrack(string artists, bool similarArtists, int minRating)
        {
            ArrayList queuedRandomArtistTracks;
            ArrayList artistTracks;
            if (similarArtists)
            {
                if (artists != lastSimilarArtists || minRating != lastRating)
                {
                    queuedRandomArtistTracks = new ArrayList();
                    artistTracks = new ArrayList();
                }
                else
                {
                    queuedRandomArtistTracks = _queuedRandomSimilarArtistTracks;
                    artistTracks = _similarArtistTracks;
                }
            }
            else
            {
                if (artists != lastArtists || minRating != lastRating)
                {
                    queuedRandomArtistTracks = new ArrayList();
                    artistTracks = new ArrayList();
                }
                else
                {
                    queuedRandomArtistTracks = _queuedRandomArtistTracks;
                    artistTracks = _artistTracks;
                }
            }
            if (queuedRandomArtistTracks == null)
            {
                queuedRandomArtistTracks = new ArrayList();
            }
            // Also rebuilds whenever the reused list is empty, so a search that found nothing is
            // repeated on every call.
            if (artistTracks == null || artistTracks.Count == 0)
            {
                queuedRandomArtistTracks = new ArrayList();
                artistTracks = new ArrayList();
                
                // add all artists tracks to artistTracks
                foreach (string artist in MyMusic.AllItems(artists))
                {
                    string artistKey = MyMusic.ArtistKey(artist);
                
                    // Goes from the artist key to its album keys, and keeps only keys still
                    // present in _albums.
                    if (MyMusic._artistAlbumKeys.ContainsKey(artistKey))
                    {
                        AlbumCollection artistAlbums = new AlbumCollection();    
                        ArrayList albumKeys = (ArrayList)MyMusic._artistAlbumKeys[artistKey];

                        foreach (Object key in albumKeys)
                        {
                            string albumKey = key.ToString();

                            if (MyMusic._albums.ContainsKey(albumKey))
                            {
                                Album alb = (Album)MyMusic._albums[albumKey];
                                foreach (Track track in alb.Tracks())
                                {
                                   
                                    // Keeps unrated tracks and tracks rated above 4. Any positive
                                    // minRating also removes unrated ones. Example: minRating 3
                                    // keeps ratings 5 and up, and minRating 6 keeps 6 and up.
                                    if (track.Rating == 0 || track.Rating > 4) // avoid low ratings
                                    {
                                        if (minRating == 0 || track.Rating >= minRating)
                                        {
                                            // A track is kept if its PrimaryAttribute has the same
                                            // artist key or contains the artist as an item. The
                                            // Contains check stops a track being added twice when
                                            // it is reached through several artists.
                                            if (MyMusic.ArtistKey(artist) == MyMusic.ArtistKey(track.PrimaryAttribute) || MyMusic.ItemInItems(artist, track.PrimaryAttribute))
                                                if (!artistTracks.Contains(track))
                                                    artistTracks.Add(track);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Track track2 = null;

            // Uses the same draw-until-unqueued loop as the other pickers, but with rng2.
            if (artistTracks.Count > queuedRandomArtistTracks.Count)
            {
                bool result = false;
                while (!result)
                {
                    int random = rng2.Next(artistTracks.Count);

                    track2 = (Track)artistTracks[random];

                    if (!queuedRandomArtistTracks.Contains(track2.TrackDatabaseID))
                    {
                        queuedRandomArtistTracks.Add(track2.TrackDatabaseID);
                        result = true;
                    }
                }
            }

            // Saving the lists and key back lets the next call with the same arguments continue
            // without repeating tracks.
            if (similarArtists)
            {
                _queuedRandomSimilarArtistTracks = queuedRandomArtistTracks;
                _similarArtistTracks = artistTracks;
                lastSimilarArtists = artists;
            }
            else
            {
                _queuedRandomArtistTracks = queuedRandomArtistTracks;
                _artistTracks = artistTracks;
                lastArtists = artists;
            }
            lastRating = minRating;
            return track2;
        }

    }
}
