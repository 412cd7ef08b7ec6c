/*
 * Builds the HTML body of the album view and decides which albums and tracks pass the search, tag
 * and rating filters. GenerateContent either lists albums one by one, from the whole library or
 * from one hierarchy group, with a letter or year index and paging, or writes one header per
 * artist, genre, composer, conductor, band, soloist, month or year group. Both paths use
 * AlbumFiltered, which parses the filter text with processFilter into alternatives of terms and
 * can fall back to Album.DeepSearch. Person groupings also test single tracks with TrackFiltered.
 * The static tagsLastFiltered and ratingLastFiltered fields pass the last tag and rating choice on
 * to the two-argument AlbumFiltered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MP3db;
using CustomFunctions;

namespace MP3db
{
	public partial class HTMLGenerator
	{
		/// <summary>
		/// Returns the body HTML. count receives the number of matching albums before paging, or
		/// the number of groups shown. index receives every index key met while scanning. SetNo
		/// picks a page of AlbumsInSet albums counted from 1, and 0 shows all. indexes holds the
		/// index keys the user picked; when it is empty, no album is dropped by index.
		/// </summary>
		public string GenerateContent(int SetNo, string filter, BitArray tags, int minRating, ArrayList indexes, short hiliteTag, bool fullOnly, Group hierarchyGroup, bool hierFullOnly, out int count, out SortedList index)
		{
			LogDebug.WriteLine("GenerateContent");
			numClouds = 0;
			HiliteTag = hiliteTag;
			// Page 1 starts a fresh view, so the queued random and filtered track lists are
			// dropped; other pages leave them as they are.
			if (SetNo == 1)
			{
				_queuedRandomTracks = null;
				_filteredTracks = null;
			}

			body = new StringBuilder();

			// Maps each group number used in the HTML ids to that group's key.
			groupKeys = new Hashtable();

			albumNo = 0;
			index = new SortedList();

			if (GroupBy == GroupCollection.GroupField.NoGrouping || GroupBy == GroupCollection.GroupField.Hierarchical)
			{
				_groupTracks = null;
				_queuedGroupTracks = null;
				AlbumCollection sourceGroup;
				if (GroupBy == GroupCollection.GroupField.Hierarchical)
				{
					// With no group chosen the list is empty. Otherwise it holds the group's full
					// albums, plus its other albums unless hierFullOnly is set.
					if (hierarchyGroup != null)
					{
						sourceGroup = hierarchyGroup.Albums;
						if (!hierFullOnly) {
							sourceGroup = sourceGroup.Merge(hierarchyGroup.OtherAlbums);
						}
					}
					else
					{
						sourceGroup = new AlbumCollection();
					}
				}
				else
				{
					sourceGroup = MyMusic._allAlbums;
				}
				sourceGroup.Sort(AlbumSortBy);
				LogDebug.WriteLine("No grouping, scan full albums");
				foreach (Album a in sourceGroup)
				{
					bool isMatch = false;
					// Hierarchical lists check only the classical mode, not the filter, tags or
					// rating. The flat list first applies fullOnly, which drops NonAlbum and
					// NonQualifyingAlbum entries, and then AlbumFiltered.
					if (GroupBy == GroupCollection.GroupField.Hierarchical)
					{
						if (ModeFiltered(a)) { isMatch = true; }
					}
					else
					{
						if (!fullOnly || (a._albumCategory != Album.AlbumCategory.NonAlbum && a._albumCategory != Album.AlbumCategory.NonQualifyingAlbum))
						{
							if (AlbumFiltered(a, filter, tags, minRating)) { isMatch = true; } 
						}
					}
					if (isMatch)
					{
						// Evaluate index
						bool addAlbum = false;
						// When indexes is not empty, an album is kept only if its index key was
						// selected or it has no key.
						if (indexes.Count == 0) { addAlbum = true; }
						// Each album's key goes into index whether or not the album is kept, so
						// the index offers every letter or year the matches cover. If working out
						// the key throws, the exception is logged and addAlbum keeps the value it
						// already had.
						try {
							string key = "";
							string indexText = "";
							// Name sort uses the first letter of the sort name, upper-cased;
							// anything that compares below "A" becomes "#".
							if (AlbumSortBy == AlbumCollection.SortField.SortbyAlbumName)
							{
								if (!String.IsNullOrEmpty(a.Name))
								{
									key = AlbumCollection.getNameSort(a.Name).Substring(0, 1).ToUpper();
									if (key.CompareTo("A") < 0) { key = "#"; }
								}
								indexText = key;
							}
							else if (AlbumSortBy == AlbumCollection.SortField.SortbyArtist)
							{
								// ArtistSortKey starts with "zzz" for albums without titled
								// artists. They all share key "ZZZ", which shows as "*" and sorts
								// after the letters.
								string sortKey = a.ArtistSortKey;
								if (sortKey.StartsWith("zzz")) { key = "ZZZ"; indexText = "*"; }
								else if (sortKey.CompareTo("A") < 0) { key = "#"; indexText = key; }
								else if (!String.IsNullOrEmpty(sortKey))
								{
									key = sortKey.Substring(0, 1).ToUpper();
									indexText = key;
								}
							}
							else if (AlbumSortBy == AlbumCollection.SortField.SortbyYear || AlbumSortBy == AlbumCollection.SortField.Free)
							{
								// Years 1000 to 2999 get keys whose first letter fixes the block
								// order: "a" for single years from 1990, "b" for decades 1920 to
								// 1989, "c" for anything earlier. Other years, 0 included, get
								// "d". Subtracting from 2999 puts later years first: 2005 gives
								// "a0994" and 1995 gives "a1004". For 1975, (2999-1975)/10 = 102
								// gives "b0102", shown as "70's".
								if (a.Year > 999 && a.Year < 3000)
								{
									if (a.Year < 1920) { key = "c9999"; indexText = "<"; }
									else if (a.Year >= 1990) { indexText = a.Year.ToString(); int no = 2999-a.Year; key = "a" + no.ToString("0000"); }
									else { indexText = a.Year.ToString().Substring(2, 1) + "0's"; int no = (2999 - a.Year) / 10; key = "b" + no.ToString("0000"); }
								}
								else { key = "d"; indexText = "-"; }
							}
							// An empty key never goes into index and never drops the album. This
							// happens for an album with no name, or for a sort field that has no
							// index.
							if (key != "")
							{ 
								if (!index.Contains(key)) 
								{ 
									index.Add(key, indexText); 
								} 
								if (indexes.Contains(key)) { addAlbum = true; }
							}
							else { addAlbum = true; }
						}
						catch (Exception ex) { LogDebug.WriteLine("Exception adding index: " + ex.Message); }
						if (addAlbum)
						{
							// With AlbumsInSet 20 and SetNo 3, only albums numbered 40 to 59 are
							// rendered. albumNo still counts every kept album, so count is the
							// total over all pages.
							if (AlbumsInSet == 0 || SetNo == 0 || (albumNo >= AlbumsInSet * (SetNo - 1) && albumNo < AlbumsInSet * SetNo))
							{
								addAlbumHTML(a);
							}
							albumNo++;
						}
					}
				}
				count = albumNo;
			}
			else	// Group by something: loop through the groupCollection
			{
				// Each grouped view first sorts its group collection by date added, rating or
				// track count when GroupSortBy names one of these, and otherwise by the grouping
				// field itself. Any GroupBy not named in these branches ends up sorting the year
				// groups.
				if (GroupBy == GroupCollection.GroupField.GroupbyArtist)
				{ 
					if (GroupSortBy == AlbumCollection.SortField.SortbyDateAdded) { MyMusic._artistGroups.Sort(AlbumCollection.SortField.SortbyDateAdded); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyRating) { MyMusic._artistGroups.Sort(AlbumCollection.SortField.SortbyRating); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyNumTracks) { MyMusic._artistGroups.Sort(AlbumCollection.SortField.SortbyNumTracks); }
					else { MyMusic._artistGroups.Sort(GroupBy); }
				}

				else if (GroupBy == GroupCollection.GroupField.GroupbyGenre) 
				{
					if (GroupSortBy == AlbumCollection.SortField.SortbyDateAdded) { MyMusic._genreGroups.Sort(AlbumCollection.SortField.SortbyDateAdded); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyRating) { MyMusic._genreGroups.Sort(AlbumCollection.SortField.SortbyRating); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyNumTracks) { MyMusic._genreGroups.Sort(AlbumCollection.SortField.SortbyNumTracks); }
					else { MyMusic._genreGroups.Sort(GroupBy); }
				}
				else if (GroupBy == GroupCollection.GroupField.GroupByComposer) {
					if (GroupSortBy == AlbumCollection.SortField.SortbyDateAdded) { MyMusic._composerGroups.Sort(AlbumCollection.SortField.SortbyDateAdded); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyNumTracks) { MyMusic._composerGroups.Sort(AlbumCollection.SortField.SortbyNumTracks); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyRating) { MyMusic._composerGroups.Sort(AlbumCollection.SortField.SortbyRating); }
					else { MyMusic._composerGroups.Sort(GroupBy); }
				}
				else if (GroupBy == GroupCollection.GroupField.GroupByConductor) {
					if (GroupSortBy == AlbumCollection.SortField.SortbyDateAdded) { MyMusic._conductorGroups.Sort(AlbumCollection.SortField.SortbyDateAdded); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyNumTracks) { MyMusic._conductorGroups.Sort(AlbumCollection.SortField.SortbyNumTracks); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyRating) { MyMusic._conductorGroups.Sort(AlbumCollection.SortField.SortbyRating); }
					else { MyMusic._conductorGroups.Sort(GroupBy); }
				}
				else if (GroupBy == GroupCollection.GroupField.GroupByBand) {
					if (GroupSortBy == AlbumCollection.SortField.SortbyDateAdded) { MyMusic._bandGroups.Sort(AlbumCollection.SortField.SortbyDateAdded); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyNumTracks) { MyMusic._bandGroups.Sort(AlbumCollection.SortField.SortbyNumTracks); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyRating) { MyMusic._bandGroups.Sort(AlbumCollection.SortField.SortbyRating); }
					else { MyMusic._bandGroups.Sort(GroupBy); }
				}
				else if (GroupBy == GroupCollection.GroupField.GroupBySoloist) {
					if (GroupSortBy == AlbumCollection.SortField.SortbyDateAdded) { MyMusic._soloistGroups.Sort(AlbumCollection.SortField.SortbyDateAdded); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyNumTracks) { MyMusic._soloistGroups.Sort(AlbumCollection.SortField.SortbyNumTracks); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyRating) { MyMusic._soloistGroups.Sort(AlbumCollection.SortField.SortbyRating); }
					else { MyMusic._soloistGroups.Sort(GroupBy); }
				}
				else if (GroupBy == GroupCollection.GroupField.GroupbyMonthAdded) {
					if (GroupSortBy == AlbumCollection.SortField.SortbyDateAdded) { MyMusic._monthGroups.Sort(AlbumCollection.SortField.SortbyDateAdded); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyNumTracks) { MyMusic._monthGroups.Sort(AlbumCollection.SortField.SortbyNumTracks); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyRating) { MyMusic._monthGroups.Sort(AlbumCollection.SortField.SortbyRating); }
					else { MyMusic._monthGroups.Sort(GroupBy); }
				}
				else {
					if (GroupSortBy == AlbumCollection.SortField.SortbyDateAdded) { MyMusic._yearGroups.Sort(AlbumCollection.SortField.SortbyDateAdded); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyNumTracks) { MyMusic._yearGroups.Sort(AlbumCollection.SortField.SortbyNumTracks); }
					else if (GroupSortBy == AlbumCollection.SortField.SortbyRating) { MyMusic._yearGroups.Sort(AlbumCollection.SortField.SortbyRating); }
					else { MyMusic._yearGroups.Sort(GroupBy); }
				}


				// Picks the collection that was just sorted; the final fallback is again the year
				// groups.
				GroupCollection fullGroupList = GroupBy == GroupCollection.GroupField.GroupbyArtist ? MyMusic._artistGroups : GroupBy == GroupCollection.GroupField.GroupbyGenre ? MyMusic._genreGroups :
					GroupBy == GroupCollection.GroupField.GroupByComposer ? MyMusic._composerGroups : GroupBy == GroupCollection.GroupField.GroupByBand ? MyMusic._bandGroups :
					GroupBy == GroupCollection.GroupField.GroupBySoloist ? MyMusic._soloistGroups : GroupBy == GroupCollection.GroupField.GroupByConductor ? MyMusic._conductorGroups : 
					GroupBy == GroupCollection.GroupField.GroupbyMonthAdded ? MyMusic._monthGroups : MyMusic._yearGroups;

				int c = 0;

				foreach (Group g in fullGroupList)
				{					
					bool filtered = false;
					int fullGroupAlbumCount = 0;
					// Fast path when there is no filter, no tag, no minimum rating and the mode is
					// Standard. A group is shown when it has full albums, and its count is their
					// number; other albums are ignored here even when fullOnly is off.
					if (String.IsNullOrEmpty(filter) && TagsAreAllOff(tags) && minRating == 0 && MyMusic.Mode == MyMusic.eMusicMode.Standard)
					{
						filtered = g.Albums.Count > 0;
						fullGroupAlbumCount=g.Albums.Count;
					}
					else
					{
						AlbumCollection albums = g.Albums;
						if (!fullOnly)
						{
							albums = albums.Merge(g.OtherAlbums);
						}
						foreach (Album a in albums)
						{
							if (AlbumFiltered(a, filter, tags, minRating))
							{
								// For person groupings, an album counts once, and only when one of
								// its tracks names this person and that same track passes
								// TrackFiltered. PrimaryAttribute and SecondaryAttribute are
								// checked for every person grouping; Band, Soloist and Conductor
								// are checked only for their own grouping. Genre, month and year
								// groups count every album that passes.
								if (GroupBy == GroupCollection.GroupField.GroupbyArtist || GroupBy == GroupCollection.GroupField.GroupByComposer || GroupBy == GroupCollection.GroupField.GroupByBand || 
									GroupBy == GroupCollection.GroupField.GroupBySoloist || GroupBy == GroupCollection.GroupField.GroupByConductor)
								{
									foreach (Track t in a.Tracks())
									{
										if (MyMusic.ArtistMatch(t.PrimaryAttribute, g.GroupTitle, true) ||
											MyMusic.ArtistMatch(t.SecondaryAttribute, g.GroupTitle, true) ||
											(GroupBy == GroupCollection.GroupField.GroupByBand && MyMusic.ArtistMatch(t.Band, g.GroupTitle, true)) ||
											(GroupBy == GroupCollection.GroupField.GroupBySoloist && MyMusic.ArtistMatch(t.Soloist, g.GroupTitle, true)) ||
											(GroupBy == GroupCollection.GroupField.GroupByConductor && MyMusic.ArtistMatch(t.Conductor, g.GroupTitle, true)))
										{
											if (TrackFiltered(t, filter, tags, minRating))
											{
												filtered = true;
												fullGroupAlbumCount++;
												break;
											}
										}
									}
								}
								else
								{
									filtered = true;
									fullGroupAlbumCount++;
								}
							}
						}
					}

					if (filtered)
					{
						c++;

						string artistCss = "";
						string topRanked = "";
						numClouds++;

						int numAlbums = fullGroupAlbumCount;

						// For artist groups, and for composer groups in Classical mode, full
						// albums whose titled artists do not match the group name are subtracted
						// from the count that sets the header size.
						if ((GroupBy == GroupCollection.GroupField.GroupByComposer && MyMusic.Mode == MyMusic.eMusicMode.Classical) || GroupBy == GroupCollection.GroupField.GroupbyArtist)
						{
							foreach (Album a in g.Albums)
							{
								if (!MyMusic.ArtistMatch(a.TitledArtists, g.GroupTitle, true))
								{
									numAlbums--;
								}
							}
						}
						// Header text grows 15% per album above the base 100%, capped at 400%: 4
						// albums give 160%, and 20 or more give 400%. Single-album groups, and the
						// group keyed like an empty artist name, keep the default size.
						if (numAlbums > 1 && g.Key.ToString() != MyMusic.ArtistKey(""))
						{
							int fontSize = 100 + (numAlbums * 15);
							if (fontSize > 400) { fontSize = 400; }
							artistCss += "font-size:" + fontSize + "%;";
						}
						// The average rating sets the highlight class. Artist groups need 5 for
						// mid and 6 for top; other groupings need 4.8 and 5.3.
						if (MyMusic.UseRatings)
						{
							double avgeRating = g.AvgeRating;
							double midLimit = 5, topLimit = 6;
							if (GroupBy != GroupCollection.GroupField.GroupbyArtist) { midLimit = 4.8; topLimit = 5.3; }
							if (avgeRating >= topLimit)
							{
								topRanked = " topRatedGroup"; 
							}
							else
							{
								if (avgeRating >= midLimit)
								{
									topRanked = " midRatedGroup";
								}
							}
						}
						if (GroupBy == GroupCollection.GroupField.GroupbyArtist || GroupBy == GroupCollection.GroupField.GroupByComposer || 
							GroupBy == GroupCollection.GroupField.GroupByConductor || GroupBy == GroupCollection.GroupField.GroupByBand || 
							GroupBy == GroupCollection.GroupField.GroupBySoloist)
						{ topRanked += " GroupArtist"; }
						string numAlbumSpan = "";
						

						// Each group is written as a header plus an empty content div. Both ids
						// carry the group number c, and groupKeys maps c back to the group key.
						body.Append(string.Format("<div id='group_{0}' class='group'>", c));
						string groupTitle = WebUtility.HtmlEncode(g.GroupTitle);
						if (GroupBy == GroupCollection.GroupField.GroupByComposer) {
							groupTitle = EscapeQuotes(groupTitle);
						}
						// The title attribute is single-quoted, so apostrophes in the encoded
						// title become &#39;.
						body.Append(string.Format("<span id='groupHeader_{0}' style=\"{1}\" title='{5}' onclick='toggleGroup(this,0);' onmouseover='hiliteDiv(this);' onmouseout='dehiliteDiv(this);' class='groupHeader{4}'><span>{2}{3}</span></span>", c, artistCss, groupTitle, numAlbumSpan, topRanked, WebUtility.HtmlEncode(g.GroupTitle).Replace("'","&#39;")));
						body.Append(string.Format("<div id='groupContent_{0}' class='groupContent'>", c));
						body.Append("</div>"); 

						body.Append("</div>");
						groupKeys.Add(c, g.Key);

					}

				}
				// count covers only the groups above; the other-artist entries added below are not
				// included.
				count = c;
				StringBuilder otherArtists = new StringBuilder();
				int otherCount = 0;

				// Artist grouping only: a hidden block lists artists with no full albums, or with
				// no albums at all when FullOnly is off, who still pass the filters. Numbering
				// continues from c so their ids stay distinct from the groups above, but they are
				// not added to groupKeys. The block is appended only when it lists at least one
				// artist.
				if (GroupBy == GroupCollection.GroupField.GroupbyArtist)
				{
					otherArtists.Append("<div id='otherArtists'>");
					otherArtists.Append("<div id='otherArtistsInner' style=\"display:none;\">");
					otherArtists.Append("<div id='subtitle'>Other Artists (with no full albums) <a href='#' onclick='ToggleOther();'>hide</a></div>");
					foreach (Group g in MyMusic._artistGroups)
					{
						// This test reads the FullOnly property, not the fullOnly argument.
						if ((g.Albums.Count == 0 && FullOnly) || (g.Albums.Count == 0 && g.OtherAlbums.Count == 0 && !FullOnly))
						{
							bool filtered = false;
							// With no filter, no tags and Standard mode, every such artist is
							// listed, and minRating is not checked on this path. Otherwise the
							// artist is listed when any of its other albums, or any album it also
							// contributed to, passes AlbumFiltered.
							if (String.IsNullOrEmpty(filter) && TagsAreAllOff(tags) && MyMusic.Mode == MyMusic.eMusicMode.Standard) { filtered = true; }
							else
							{
								AlbumCollection albums = g.OtherAlbums.Merge(g.AlsoContributedTo);
								foreach (Album a in albums)
								{
									if (AlbumFiltered(a, filter, tags, minRating))
									{
										filtered = true;
									}
								}
							}
							if (filtered)
							{
								c++;
								otherArtists.Append(string.Format("<div id='group_{0}' class='group'>", c));
								otherArtists.Append(MakeArtist("groupHeader", g.GroupTitle));
								otherArtists.Append("</div>");
								otherCount++;
							}
						}
					}
					otherArtists.Append("</div>");
					otherArtists.Append("<a id='otherArtistsInnerLink' href='#' onclick='ToggleOther();'>Show Other Artists</a>");
					otherArtists.Append("</div>");
					if (otherCount > 0) { body.Append(otherArtists); }
				}
			}
			return (body.ToString());
		}

		/// <summary>
		/// Replaces each double quote in the text. It is used on composer titles after HTML
		/// encoding.
		/// </summary>
		private string EscapeQuotes(string artist)
		{
		    return artist.Replace("\"", "&quot");
		}

		/// <summary>
		/// Standard mode passes every album. NonClassical passes albums that are not classical. Any
		/// other mode passes only classical albums.
		/// </summary>
		public static bool ModeFiltered(Album a)
		{
			bool match = true;
			if (MyMusic.Mode != MyMusic.eMusicMode.Standard)
			{
				match = a.IsClassical;
				if (MyMusic.Mode == MyMusic.eMusicMode.NonClassical) { match = !match; }	// NOT Classical
			}
			return match;
		}

		/// <summary>
		/// Uses the tags and minimum rating of whichever four-argument call ran last, on any album.
		/// </summary>
		public static bool AlbumFiltered(Album a, string filter) 
		{
			return AlbumFiltered(a, filter, tagsLastFiltered, ratingLastFiltered);
		}

		public static bool AlbumFiltered(Album a, string filter, BitArray tags, int minRating)
		{
			// Every call records its tags and rating here, so the two-argument overload repeats
			// them.
			tagsLastFiltered = tags;
			ratingLastFiltered = minRating;
			bool match = false;
			bool modeMatch = ModeFiltered(a);

			if (!modeMatch) { return false; }
			// After processFilter, '|' separates alternatives, and the album passes when any one
			// of them passes. Within an alternative, spaces or '+' separate terms that must all
			// hold. For example, "Miles Davis"|-live+jazz becomes Miles~Davis|-live+jazz: either
			// the text Miles Davis, or jazz without live.
			if (String.IsNullOrEmpty(filter))
			{
				match = true;
			}
			else
			{
				string processedFilter = processFilter(filter);
				string[] orCriteria = processedFilter.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				bool orCriteriaMatch = false;
				foreach (string orCriterion in orCriteria)
				{
					bool isAMatch = false;
					string[] andCriteria = orCriterion.Split(new char[] { ' ', '+' }, StringSplitOptions.RemoveEmptyEntries);
					bool andCriteriaMatch = true;
					bool excluded = false;
					foreach (string andCriterion in andCriteria)
					{
						string term = andCriterion.TrimStart(new char[] { '-' });
						string searchText = term.Replace('~', ' ');
						// A term matches as a case-insensitive substring of any album field. It
						// can also match exactly in the forms Year:1975 or Decade:1970's.
						// Genre:HardRock matches the genre "Hard Rock", because spaces are removed
						// from the "|a|b|" genre list before the pipe-bounded compare.
						bool currentCriteriaMatch = (
						a.TitledArtists.ContainsIgnoreCase(searchText) ||
						a.Name.ContainsIgnoreCase(searchText) ||
						a.Genres.ContainsIgnoreCase(searchText) ||
						string.Compare("Year:" + a.Year.ToString(), searchText, true) == 0 ||
						a.Genres.Replace(" ", "").ContainsIgnoreCase("|" + searchText.Replace("Genre:", "") + "|") ||
						a.Label.ContainsIgnoreCase(searchText) ||
						string.Join("|", a.Composers).ContainsIgnoreCase(searchText) ||
						string.Join("|", a.Conductors).ContainsIgnoreCase(searchText) ||
						string.Join("|", a.Bands).ContainsIgnoreCase(searchText) ||
						string.Join("|", a.Soloists).ContainsIgnoreCase(searchText) ||
						a.CustomFields.ContainsIgnoreCase(searchText) ||
						string.Compare(string.Format("Decade:{0}'s", a.Year - (a.Year % 10)), searchText, true) == 0 ||
						a.SubHeader.ContainsIgnoreCase(searchText));
						// Period: must match one whole separator-bounded period. Country: must
						// equal the album's countries with the separators removed, so for an album
						// with one country it is a plain case-insensitive compare.
						if (!currentCriteriaMatch && term.StartsWith("Period:"))
						{
							if (a.ClassicalPeriods.ContainsIgnoreCase(MyMusic.ItemSeparator[0].ToString() + term.Replace("Period:", "") + MyMusic.ItemSeparator[0].ToString()))
							{
								currentCriteriaMatch = true;
							}
						}
						if (!currentCriteriaMatch && term.StartsWith("Country:"))
						{
							if (string.Compare(a.ClassicalCountries.Replace(MyMusic.ItemSeparator[0].ToString(), ""), term.Replace("Country:", ""), true) == 0)
							{
								currentCriteriaMatch = true;
							}
						}
						// A negated term that matches turns false and marks the alternative as
						// excluded.
						if (andCriterion.StartsWith("-"))
						{
							currentCriteriaMatch = !currentCriteriaMatch;
							excluded = excluded || !currentCriteriaMatch;
						}
						if (!currentCriteriaMatch)
						{
							andCriteriaMatch = false;
						}
					}
					isAMatch = andCriteriaMatch;
					if (!isAMatch && !excluded)
					{
						// DeepSearch is tried only when the album-level terms fail and the album
						// holds no excluded term, and it receives the raw terms, including any
						// leading '-'.
						isAMatch = a.DeepSearch(andCriteria);
					}
					if (isAMatch)
					{
						orCriteriaMatch = true;
						break;
					}
				}
				match = orCriteriaMatch;
			}

			// Tags are 64 bits in four banks of 16. Within a bank the album needs at least one of
			// the selected tags, and every bank with a selection must be met. With tags 3 and 5
			// selected in the first bank and 20 in the second, an album needs 3 or 5, and also 20.
			if (match && tags != null && !TagsAreAllOff(tags))
			{
				BitArray aTags = a.GetTags();
				BitArray aTags1 = new System.Collections.BitArray(16);
				BitArray aTags2 = new System.Collections.BitArray(16);
				BitArray aTags3 = new System.Collections.BitArray(16);
				BitArray aTags4 = new System.Collections.BitArray(16);
				for (int i = 0; i < 16; i++) { aTags1[i] = aTags[i]; }
				for (int i = 0; i < 16; i++) { aTags2[i] = aTags[i + 16]; }
				for (int i = 0; i < 16; i++) { aTags3[i] = aTags[i + 32]; }
				for (int i = 0; i < 16; i++) { aTags4[i] = aTags[i + 48]; }
				BitArray t1 = new System.Collections.BitArray(16);
				BitArray t2 = new System.Collections.BitArray(16);
				BitArray t3 = new System.Collections.BitArray(16);
				BitArray t4 = new System.Collections.BitArray(16);
				for (int i = 0; i < 16; i++) { t1[i] = tags[i]; }
				for (int i = 0; i < 16; i++) { t2[i] = tags[i + 16]; }
				for (int i = 0; i < 16; i++) { t3[i] = tags[i + 32]; }
				for (int i = 0; i < 16; i++) { t4[i] = tags[i + 48]; }
				if (!TagsAreAllOff(t1))
				{
					// And changes aTags1 in place, which is harmless because aTags1 is a local
					// copy.
					if (TagsAreAllOff(aTags1.And(t1))) { match = false; }
				}
				if (match && !TagsAreAllOff(t2))
				{
					if (TagsAreAllOff(aTags2.And(t2))) { match = false; }
				}
				if (match && !TagsAreAllOff(t3))
				{
					if (TagsAreAllOff(aTags3.And(t3))) { match = false; }
				}
				if (match && !TagsAreAllOff(t4))
				{
					if (TagsAreAllOff(aTags4.And(t4))) { match = false; }
				}
			}

			// The minimum rating is met when at least one track is rated that high, since
			// MaxRating is the highest track rating.
			if (match && (minRating > 0))
			{
				if (a.MaxRating < minRating) { match = false; }
			}

			return match;
		}

		/// <summary>
		/// Drops every double quote and turns spaces inside quotes into '~', so a quoted phrase
		/// stays one term when split on spaces; an unclosed quote runs to the end. For example, a
		/// "b c" d gives a b~c d.
		/// </summary>
		public static string processFilter(string filter)
		{
			string processed = "";
			bool quoted = false;
			foreach (char c in filter)
			{
				if (c == '"')
				{
					quoted = !quoted;
				} 
				else if (quoted && c == ' ')
				{
					processed += '~';
				}
				else
				{
					processed += c;
				}
			}
			return processed;
		}

		/// <summary>
		/// Uses the same filter syntax as AlbumFiltered, but over one track's own fields, including
		/// Custom1 to Custom10 and the album and disc subheaders. A negated term only inverts, and
		/// there is no DeepSearch fallback.
		/// </summary>
		public bool TrackFiltered(Track t, string filter, BitArray tags, int minRating)
		{
			bool match = false;
			// The mode is judged on the track's album, looked up by AlbumKey in MyMusic._albums,
			// so all tracks of one album pass or fail the mode together.
			bool modeMatch = ModeFiltered((Album)MyMusic._albums[t.AlbumKey]);
			if (!modeMatch) { return false; }
			if (String.IsNullOrEmpty(filter))
			{
				match = true;
			}
			else
			{
				string processedFilter = processFilter(filter);
				string[] orCriteria = processedFilter.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				bool orCriteriaMatch = false;
				foreach (string orCriterion in orCriteria)
				{
					bool isAMatch = false;
					string[] andCriteria = orCriterion.Split(new char[] { ' ', '+' }, StringSplitOptions.RemoveEmptyEntries);
					bool andCriteriaMatch = true;
					foreach (string andCriterion in andCriteria)
					{
						string term = andCriterion.TrimStart(new char[] { '-' });
						string searchText = term.Replace('~', ' ');
						// Here Genre: must equal the track's whole genre field with spaces
						// removed, and Country: must equal its country, both ignoring case.
						bool currentCriteriaMatch = (
						t.PrimaryAttribute.ContainsIgnoreCase(searchText) ||
						t.AlbumArtist.ContainsIgnoreCase(searchText) ||
						t.Name.ContainsIgnoreCase(searchText) ||
						t.Album.ContainsIgnoreCase(searchText) ||
						t.Genre.ContainsIgnoreCase(searchText) ||
						string.Compare("Year:" + t.Year.ToString(), searchText, true) == 0 ||
						string.Compare("Genre:" + t.Genre.Replace(" ", ""), searchText, true) == 0 ||
						t.SecondaryAttribute.ContainsIgnoreCase(searchText) ||
						t.Conductor.ContainsIgnoreCase(searchText) ||
						t.Band.ContainsIgnoreCase(searchText) ||
						t.Soloist.ContainsIgnoreCase(searchText) ||
						t.GroupHeader.ContainsIgnoreCase(searchText) ||
						t.Label.ContainsIgnoreCase(searchText) ||
						(!t.TrackRow.IsCustom1Null() && t.TrackRow.Custom1.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsCustom2Null() && t.TrackRow.Custom2.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsCustom3Null() && t.TrackRow.Custom3.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsCustom4Null() && t.TrackRow.Custom4.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsCustom5Null() && t.TrackRow.Custom5.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsCustom6Null() && t.TrackRow.Custom6.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsCustom7Null() && t.TrackRow.Custom7.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsCustom8Null() && t.TrackRow.Custom8.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsCustom9Null() && t.TrackRow.Custom9.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsCustom10Null() && t.TrackRow.Custom10.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsAlbumSubheaderNull() && t.TrackRow.AlbumSubheader.ContainsIgnoreCase(searchText)) ||
						(!t.TrackRow.IsDiskSubheaderNull() && t.TrackRow.DiskSubheader.ContainsIgnoreCase(searchText)) ||
						(string.Compare(string.Format("Decade:{0}'s", t.Year - (t.Year % 10)), searchText, true) == 0));
						if (!currentCriteriaMatch && term.StartsWith("Period:"))
						{
							if (t.ClassicalPeriods.ContainsIgnoreCase(MyMusic.ItemSeparator[0].ToString() + term.Replace("Period:", "") + MyMusic.ItemSeparator[0].ToString()))
							{
								currentCriteriaMatch = true;
							}
						}
						if (!currentCriteriaMatch && term.StartsWith("Country:"))
						{
							if (string.Compare(t.ClassicalCountry, term.Replace("Country:", ""), true) == 0)
							{
								currentCriteriaMatch = true;
							}
						}
						if (andCriterion.StartsWith("-"))
						{
							currentCriteriaMatch = !currentCriteriaMatch;
						}
						if (!currentCriteriaMatch)
						{
							andCriteriaMatch = false;
						}
					}
					isAMatch = andCriteriaMatch;
					if (isAMatch)
					{
						orCriteriaMatch = true;
						break;
					}
				}
				match = orCriteriaMatch;
			}

			// Applies the same four-bank tag test as for albums, using the track's own tags.
			if (match && tags != null && !TagsAreAllOff(tags))
			{
				BitArray aTags = t.GetTags();
				BitArray aTags1 = new System.Collections.BitArray(16);
				BitArray aTags2 = new System.Collections.BitArray(16);
				BitArray aTags3 = new System.Collections.BitArray(16);
				BitArray aTags4 = new System.Collections.BitArray(16);
				for (int i = 0; i < 16; i++) { aTags1[i] = aTags[i]; }
				for (int i = 0; i < 16; i++) { aTags2[i] = aTags[i + 16]; }
				for (int i = 0; i < 16; i++) { aTags3[i] = aTags[i + 32]; }
				for (int i = 0; i < 16; i++) { aTags4[i] = aTags[i + 48]; }
				BitArray t1 = new System.Collections.BitArray(16);
				BitArray t2 = new System.Collections.BitArray(16);
				BitArray t3 = new System.Collections.BitArray(16);
				BitArray t4 = new System.Collections.BitArray(16);
				for (int i = 0; i < 16; i++) { t1[i] = tags[i]; }
				for (int i = 0; i < 16; i++) { t2[i] = tags[i + 16]; }
				for (int i = 0; i < 16; i++) { t3[i] = tags[i + 32]; }
				for (int i = 0; i < 16; i++) { t4[i] = tags[i + 48]; }
				if (!TagsAreAllOff(t1))
				{
					if (TagsAreAllOff(aTags1.And(t1))) { match = false; }
				}
				if (match && !TagsAreAllOff(t2))
				{
					if (TagsAreAllOff(aTags2.And(t2))) { match = false; }
				}
				if (match && !TagsAreAllOff(t3))
				{
					if (TagsAreAllOff(aTags3.And(t3))) { match = false; }
				}
				if (match && !TagsAreAllOff(t4))
				{
					if (TagsAreAllOff(aTags4.And(t4))) { match = false; }
				}
			}

			// The track's own rating must reach minRating.
			if (match && (minRating > 0) && (t.Rating < minRating)) { match = false; }

			return match;
		}
	}
}
