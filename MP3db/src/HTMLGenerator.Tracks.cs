/*
 * Builds the HTML fragments for an album's track listing in the embedded browser page. It produces
 * the tracks section with disc separators and work-group headers, single track rows, the footer
 * with play and enqueue controls, the album attribute and info lines, and lists of an artist's
 * other albums. MakeTracks walks the album's track array once and holds disc and group headers as
 * pending text that is emitted only before the next track that passes the artist filter. It hands
 * each row to MakeTrack, which in turn uses prefixTrackArtists, MakeTrackLink and MakeStars2.
 * Script handlers in the markup call window.external methods with album ids, disc numbers, group
 * names and track database ids. RegisterOtherArtwork sets the otherArtwork flag that decides
 * whether MakeOtherAlbums draws covers or a plain list.
 */
namespace MP3db {
    using CustomFunctions;
    using CustomControlLibrary;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Windows.Forms;
    using System.Text;
    using P = MP3db.Properties;
    using S = MP3db.Properties.Settings;
    using System.Linq;
    using System.Collections;


    public partial class HTMLGenerator
    {
        #region Make Tracks Page

        /// <summary>
        /// Renders an album's tracks section. An albumNo of 0 gives a single-album page with a
        /// heading and an optional tag toggle. Any other albumNo gives a collapsible section whose
        /// element ids carry that number, so several albums can share one page. A non-empty Artist
        /// filters which tracks are shown. Any exception is logged and an empty string is returned,
        /// so partial markup is never handed back.
        /// </summary>
        public string MakeTracks(Album p, string Artist, int albumNo) // t is the table of the tracksof the album
        {
            try
            {
                LogDebug.WriteLine("MAKETRACKS " + TagCount + " tags");
                // Sums TotalTime over every track of the album, whether shown or not. Once any
                // track has zero length the sum is pinned to Int32.MaxValue, which marks the total
                // as unknown and makes the footer leave out the duration.
                int NextTracksPlaylength = 0;
                // When true, the section starts hidden and its toggle shows the plus image.
                bool ote = MyMusic.OpenCollapsed;
                bool ismultidisk = (p.DiskCount > 1);
                StringBuilder sb = new StringBuilder();

                // Only the single-album page gets a plain subheading. Here the tag visibility link
                // appears only when tags are enabled and at least one tag is defined.
                if (albumNo == 0)
                {
                    if (MyMusic.UseTags && albumNo == 0 && TagCount > 0)
                    {
                        // The link label reflects the current S.Default.hidingTrackTags setting.
                        // The toggling itself happens on the host side through ToggleTrackTags.
                        string tp = "<a class='rightTagOption' href=\"#\" title='Click to toggle track tag visibility' onClick=\"window.external.ToggleTrackTags();\" >";
							   if (S.Default.hidingTrackTags)
                            tp+="Show Track Tags</a>";
                        else
                            tp+="Hide Track Tags</a>";
                            sb.AppendLine("<span class='subheading'><span class='leftTagOption'>Tracks</span>"+tp+"</span>");
                        }
                    else
                    {
                        sb.AppendLine("<span class='subheading'>Tracks</span>");
                    }

                }
                else
                {
                    // The toggle image id is toggle_{albumNo}, and ToggleTracks receives the same
                    // number so it can find the matching tracks_{albumNo} div.
                    string toggler = string.Format("<img class='tracksToggle' id='toggle_{0}' src=\"../themes/Light/images/{1}.gif\" title='Expand/Collapse Tracks' onClick=\"ToggleTracks('{0}');\" >", albumNo, ote ? "plus" : "minus");
                    string primaryArtists;
                    // Starts with the album's titled artists unless they key the same as the page
                    // artist. It then appends every other contributor that differs from the page
                    // artist, each preceded by the first separator character. For example, with
                    // page artist X, titled artists X and other contributor Y, the result is the
                    // separator followed by Y.
                    primaryArtists = MyMusic.ArtistKey(p.TitledArtists) != MyMusic.ArtistKey(Artist) ? p.TitledArtists : "";
                    foreach (string a in MyMusic.AllItems(p.OtherContributors))
                        if (MyMusic.ArtistKey(a) != MyMusic.ArtistKey(Artist))
                            primaryArtists += string.Format("{0}{1}", MyMusic.ItemSeparator[0], a);
                    // The toggle comes first in the title line, and the year appears in brackets
                    // only when it is positive.
                    sb.AppendFormat("<div class='albumTitle'>{3}{0}<span class='year'>{1}</span><span class='albumArtists'>{2}</span></div>",
                        MakeAlbumTitle(p), p.Year > 0 ? "(" + p.Year.ToString() + ")" : "", MakeArtist("composer", primaryArtists, "/"), toggler);

                    // This div is closed after the loop, and only for multi-album sections.
                    sb.AppendFormat("<div id='tracks_{0}' class='tracksSection' {1}>", albumNo, ote ? "style='display: none;'" : "");

                }
                // Track indexes from this array are passed to MakeTrack, which fetches
                // p.Tracks()[i] again, so both calls must return tracks in the same order.
                Track[] tl = p.Tracks(); //the track list

                // Starting at -1 makes the first disc of a multi-disc album always produce a
                // separator.
                int prevDisk=-1;

                // LastDiv and groupState hold a pending disc separator and group header. They are
                // written only before the next shown track and then cleared, so a later disc or
                // group overwrites them and a disc or group with no shown tracks leaves no header.
                // NextGroup collects the indexes of shown tracks between pipes, for example
                // "|0|2|5|".
                string LastDiv = "", LastGroup = "", NextGroup="|";
                string groupState="";
                int trackCount = 0;
                
                for (int i = 0; i < tl.Length; i++)
                {
                    //set duration
                    
                    if (tl[i].TotalTime == 0)
                        NextTracksPlaylength = Int32.MaxValue;
                    else if ( NextTracksPlaylength < Int32.MaxValue)
                        NextTracksPlaylength += tl[i].TotalTime;

                    // A separator is prepared whenever the disc number rises compared with the
                    // previous track in array order.
                    if (ismultidisk && tl[i].DiscNumber > prevDisk)
                    {
                        // The separator is built only on the single-album page or when the page
                        // artist's category for this album is 0 or SupportingArtist.
                        if (albumNo == 0 || p.CategoryFor(Artist) == 0 || p.CategoryFor(Artist) == Album.AlbumCategoryFor.SupportingArtist)   //only for grouping, not arists page
                        {
                            int discPlayLen = 0;  //set duration
                            // Scans forward from the current track while the disc number stays the
                            // same. Any zero-length track sets the total to 0, and then no disc
                            // duration is shown. For example, tracks of 200 and 300 seconds give
                            // 500, which display_time turns into "8:20".
                            for (int j = i; j < tl.Length; j++)
                            {
                                if (tl[i].DiscNumber != tl[j].DiscNumber)
                                    break;
                                if (tl[j].TotalTime == 0)
                                {
                                    discPlayLen = 0;
                                    break;
                                }
                                discPlayLen += tl[j].TotalTime;
                            }
                            string disclength = "";
                            if (discPlayLen > 0)
                            {
                                disclength = string.Format("<div class='duration totalduration'>[{0}]</div>", display_time(discPlayLen));
                            }

                            // PlayDisk receives the album id, the disc number and then 1 and 0,
                            // and hovering reports the disc number to the host. The disc subheader
                            // is HTML-encoded and is left out when it is null or empty.
                            LastDiv = string.Format("<div class='diskSeparator'><span title='Enqueue Disc' onClick='window.external.PlayDisk(\"{0}\",{1},1,0)' onmouseover='hiliteDiv(this);window.external.setDisk({1})' onmouseout='dehiliteDiv(this);window.external.unsetDisk()'><span class='diskNo'>Disc {1}</span>{3}</span>{2}</div>",
                                                                                  p.Id, tl[i].DiscNumber,
                                                                                  disclength, tl[i].TrackRow.IsDiskSubheaderNull() || tl[i].TrackRow.DiskSubheader=="" ? "" : String.Format("<span class='diskSubheader'>{0}</span>",WebUtility.HtmlEncode(tl[i].TrackRow.DiskSubheader)));
                        }
                    }

                    // The header is compared with the previous track's header in array order.
                    // LastGroup starts empty, so leading tracks without a group produce nothing,
                    // while an empty header following a named group produces the spacer div below.
                    if (tl[i].GroupHeader != LastGroup)
                    {
                        string Category = tl[i].PrimaryAttribute; //composer etc
                        string GroupFiller = "";
                        // Joins the secondary attribute (used only for classical albums),
                        // conductor, band and soloist with the first separator character. Empty
                        // fields still leave their separators in the string.
                        GroupFiller = string.Format("{0}{4}{1}{4}{2}{4}{3}", //attributes
                                                                     p.IsClassical ? tl[i].SecondaryAttribute : "", tl[i].Conductor, tl[i].Band, tl[i].Soloist, MyMusic.ItemSeparator[0]);

                        if (tl[i].GroupHeader == "")
                        {
                            groupState = "<div>&nbsp;</div>";
                        }
                        else
                        {
                            // Uses the same forward scan as the disc total, this time bounded by
                            // the group header, and any zero-length track again suppresses the
                            // duration.
                            int groupPlayLen = 0;  //set duration
                            for (int j = i; j < tl.Length; j++)
                            {
                                if (tl[i].GroupHeader != tl[j].GroupHeader)
                                    break;
                                if (tl[j].TotalTime == 0)
                                {
                                    groupPlayLen = 0;
                                    break;
                                }
                                groupPlayLen += tl[j].TotalTime;
                            }

                            string grouplength = "";
                            if (groupPlayLen > 0)
                            {
                                grouplength = string.Format("<div class='duration totalduration'>{0}</div>",display_time(groupPlayLen));    
                            }

                            double groupscore = 0;
                            
                            string artists = "";
                            int x = 0;
                            // Track artists are put into the group header only on the single-album
                            // page. They are joined with ", " and followed by three non-breaking
                            // spaces when there is at least one.
                            if (albumNo == 0)
                            {
                                foreach (string a in MyMusic.AllItems(prefixTrackArtists(p, tl[i], "")))
                                    artists+=(x++==0?"":", ")+ MakeArtist("trackArtist", a);
                                if (artists != "")
                                    artists += "&nbsp;&nbsp;&nbsp;";
                            }

                            string postfix = "";
                            x = 0;
                            // Lists the filler names that are not the album's titled artists or
                            // other contributors and that do not already appear in the artists
                            // markup just built.
                            foreach (string a in MyMusic.AllItems(GroupFiller))
                              if (!MyMusic.ArtistMatch(p.TitledArtists, a, false) && !artists.Contains(a) && !MyMusic.ArtistMatch(p.OtherContributors, a, true))
                                    postfix += (x++ == 0 ? "" : ", ") + MakeArtist("composer", a);
                            

                            // The group name passed to PlayTrackGroup and setGroup has its quotes
                            // stripped before encoding, so it fits inside the script string in a
                            // single-quoted attribute. The visible title keeps the quotes and is
                            // only HTML-encoded.
                            groupState = string.Format("<div class='trackGroupHeader'>{5}<span class='title' title='Enqueue Group{6}' onClick='window.external.PlayTrackGroup(\"{0}\",\"{1}\",1,0)' onmouseover='hiliteDiv(this);window.external.setGroup(\"{1}\")' onmouseout='dehiliteDiv(this);window.external.unsetGroup()' >{3}</span>{2}{4}</div>",
                                                                            p.Id, WebUtility.HtmlEncode(tl[i].GroupHeader.Replace("'", "").Replace("\"", "")),
                                                                            postfix, WebUtility.HtmlEncode(tl[i].GroupHeader),
                                                                            grouplength, artists, groupscore > 0 ? " (" + groupscore.ToString("0.00") + ")" : "");

                        }
                    }

                    //only add this track if artist has some part to play OR no artist (all-tracks)
                    if (Artist == "" || Artist == MyMusic.NoArtistGroupName || MyMusic.ArtistMatch(tl[i].PrimaryAttribute, Artist, true) 
                        || (!string.IsNullOrEmpty(tl[i].AlbumArtist) && MyMusic.ArtistMatch(tl[i].AlbumArtist, Artist, true))
                        || (!string.IsNullOrEmpty(tl[i].SecondaryAttribute) && MyMusic.ArtistMatch(tl[i].SecondaryAttribute, Artist, true) )
                        || (!string.IsNullOrEmpty(tl[i].Conductor) && MyMusic.ArtistMatch(tl[i].Conductor, Artist, true) )
                        || (!string.IsNullOrEmpty(tl[i].Band) && MyMusic.ArtistMatch(tl[i].Band, Artist, true) )
                        || (!string.IsNullOrEmpty(tl[i].Soloist) && MyMusic.ArtistMatch(tl[i].Soloist, Artist, true) )
                        )

                    {
                        // This point is reached only when there is no artist filter, when the page
                        // shows the no-artist group, or when the page artist matches one of the
                        // track's role fields. Pending headers are written first so they sit
                        // directly above the first shown track.
                        if (LastDiv != "")
                        {
                            sb.AppendLine(LastDiv);
                        }

                        if (groupState != "")
                        {
                            sb.Append(groupState);
                        }
                        
                        sb.AppendLine(MakeTrack(p, i, Artist, albumNo, false));

                        // On multi-album artist pages, each shown track is recorded under a key
                        // made from an eight-digit zero-padded counter, for example 7 becomes
                        // "00000007". String order of the keys therefore matches insertion order,
                        // and the counter continues across albums.
                        if (!string.IsNullOrEmpty(Artist) && albumNo > 0 && artistTracks != null)
                        {
                            artistTracks.Add((artistTrackNo++).ToString("00000000"), tl[i]);
                        }
                        LastDiv = "";
                        groupState = "";
                        trackCount++;
                        // Builds the list of shown track indexes that the footer passes to
                        // PlayAlbumTracks.
                        NextGroup += String.Format("{0}|", i);

                    }
                    // These are updated for every track, shown or not, so disc and group changes
                    // follow array order.
                    prevDisk = tl[i].DiscNumber;
                    LastGroup = tl[i].GroupHeader;
                }
                if (albumNo != 0)
                    sb.AppendLine("</div>");

                string poa = "", play_try="";
                // When only part of the album is shown, the footer says so and plays just those
                // tracks. For example, 3 of 10 shown gives " (of 10)" and
                // PlayAlbumTracks("|1|4|7|", id, mode). play_try ends with an open bracket or a
                // comma, so the album id and the mode (0 to play, 1 to enqueue) complete the call
                // in the handlers below.
                if (trackCount < p.TrackCount)            //if only some shown, show Play next some tracks
                {
                    poa = string.Format(" (of {0})",p.TrackCount);
                    play_try = "window.external.PlayAlbumTracks(\""+NextGroup+"\",";
                }
                else                        //if all shown, play album
                {
                    poa = "";
                    play_try = "window.external.PlayAlbum(";
                }

                
                //TRACK COUNT BIT AT BOTTOM OF PAGE
                sb.AppendLine("<div class='footer'>");
                // The total is shown only when every track's length is known and the sum is
                // positive.
                if (NextTracksPlaylength > 0 && NextTracksPlaylength < Int32.MaxValue)
                {
                    sb.AppendFormat("<span class='leftAlign'>{0} track{2}{3} [{1}]</span>", trackCount, display_time(NextTracksPlaylength), trackCount == 1 ? "" : "s", poa);
                }
                else
                {
                    sb.AppendFormat("<span class='leftAlign'>{0} track{1}{2}</span>", trackCount, trackCount == 1 ? "" : "s", poa);
                }
                sb.AppendLine("<span class='rightAlign'>");
                // Both branches wire up the same handlers and differ only in their labels.
                if (Artist == "" && p.Name != "")            //don't play album if we are on an artist page!
                {
                    sb.AppendLine("<span>Play Album Now</span>");
                    sb.AppendLine(string.Format("<img class='imgNoFocus' src=\"../themes/Light/images/play_16.png\" onClick='{1}\"{0}\",0)' onmouseover='imgOver(this)' onmouseout='imgOut(this)' />", p.Id, play_try));
                    sb.AppendLine("<span>Enqueue Album</span>");
                    sb.AppendLine(string.Format("<img class='imgNoFocus' src=\"../themes/Light/images/add_16.png\" onClick='{1}\"{0}\",1)' onmouseover='imgOver(this)' onmouseout='imgOut(this)' />", p.Id, play_try));
                }
                else
                {
                    sb.AppendLine("<span>Play Now</span>");
                    sb.AppendLine(string.Format("<img class='imgNoFocus' src=\"../themes/Light/images/play_16.png\" onClick='{1}\"{0}\",0)' onmouseover='imgOver(this)' onmouseout='imgOut(this)' />", p.Id, play_try));

                    sb.AppendLine("<span>Enqueue</span>");
                    sb.AppendLine(string.Format("<img class='imgNoFocus' src=\"../themes/Light/images/add_16.png\" onClick='{1}\"{0}\",1)' onmouseover='imgOver(this)' onmouseout='imgOut(this)' />", p.Id, play_try));
                }
                sb.AppendLine("</span></div>");

                return sb.ToString();
            }
            catch (Exception x)
            {
                LogDebug.WriteLine("EXC in WriteTracks:{0}", x.Message);
                return "";
            }
        }

        /// <summary>
        /// Renders one track row as a div with id track{database id}. tno indexes p.Tracks(). An
        /// albumNo of 0 enables the tag column when tags are in use, defined, and not hidden.
        /// </summary>
        public string MakeTrack(Album p, int tno, string Artist, int albumNo, bool hilite)
        {
            LogDebug.WriteLine(". MAKETRACK " + tno + " " + TagCount + " tags");
            Track t = p.Tracks()[tno];
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<div class='track' id='track" + t.TrackDatabaseID + "'>");
            // Track numbers of 0 or less show as "-", and numbers above 99 get the wide class. The
            // hover and click handlers pass the database id.
            sb.AppendFormat("<span class='tracknum{1}' onmouseover='window.external.setTrackNum({2});showArrow(this);' onmouseout='window.external.unsetTrackNum();hideArrow(this);' onclick='window.external.clickTrackNum();'>{0}</span>",
                            t.TrackNumber > 0 ? t.TrackNumber.ToString() : "-", t.TrackNumber > 99 ? " widetracknum" : "",t.TrackDatabaseID);
            
            string slimviewwidth="";
            string tagwidth="";
            if (MyMusic.UseTags && TagCount > 0 && albumNo == 0 && !S.Default.hidingTrackTags)
            {
                
							   // The name column width starts at 375 px, loses 17 px per displayed
							   // tag and gains 90 px when ratings are off. For example, 5 tags
							   // with ratings on give 290 px. When TagCount exceeds
							   // maxTagsPerTrackLine, the tag span is fixed at that many tag
							   // widths, so further tags wrap.
							   int widwidth = 375;

                int tagcount=TagCount;
                if(tagcount>maxTagsPerTrackLine){
                    tagcount=maxTagsPerTrackLine;     //cap at 8 and overrun into next line
                    tagwidth = string.Format("style='width:{0}px;'",maxTagsPerTrackLine*17);
                }
               
                widwidth -=tagcount*17;   //each tag is 17 pixels

                if (!MyMusic.UseRatings)
                   widwidth+=90;              //get rid of 5 stars

             slimviewwidth=string.Format("style='width:{0}px;'",widwidth);

            }
                          
                     string trackclass="'trackname'";
             if (!MyMusic.UseRatings)
                 trackclass = "'tracknameNoRatings'";

           sb.AppendFormat("<span class={1} {0}>",slimviewwidth,trackclass);

            string groupdup = "";
            // Passing the page artist stops the row from repeating the artist the page is already
            // about.
            if (t.GroupHeader == "")            //if part of a group, the group artists will be shown already in the groups header
                groupdup = prefixTrackArtists(p, t, Artist);
            if (!string.IsNullOrEmpty(groupdup))
                sb.Append(MakeArtist("trackArtist", groupdup));
            sb.Append(MakeTrackLink(p, t));
            sb.Append("</span>");
         
         
         if (MyMusic.UseTags && TagCount > 0 && albumNo == 0 && !S.Default.hidingTrackTags ) //if on artist page don't show tags - confusing cos not exclusive to artist
          {

                // The loop below reads 48 positions, so both bit arrays must hold at least 48
                // bits. Only tags set on the album get an image, shown on or off according to the
                // track's bit.
                BitArray albumTags = p.GetTags();
                BitArray trackTags = t.GetTags();


             sb.AppendFormat("<span class='trackTags' {0}>",tagwidth);
              for (int i = 0; i < 48; i++)
                  if (albumTags[i])
                  {
                      string tagClass = "tagOff";
                      if (trackTags[i])
                          tagClass = "tagOn";
                      // Tag numbers are 1-based in the id and image name. The alt attribute
                      // carries the track database id. Apostrophes in the description become &#39;
                      // so the single-quoted title stays intact.
                      sb.AppendFormat("<img id='trackTag{0}' alt='{3}' class='{2}' src='tag{0}.gif' onClick='toggleTagTrack(this,1)' onMouseOver='hiliteTag(this)' onMouseOut='dehiliteTag(this)' title='{1}' />",
                                      i + 1, TagDescription((short)(i + 1)).Replace("'","&#39;"),tagClass,t.TrackDatabaseID);
                  }
              sb.AppendFormat("</span>");
         }

         if (MyMusic.UseRatings)
         {
             // The span id track{id}stars gives the rating markup a fixed handle in the page.
             sb.AppendLine("<span class='stars' id='track" + t.TrackDatabaseID + "stars'>");
             sb.Append(MakeStars2(t));
             sb.AppendLine("</span>");
         }
         // A zero length leaves the duration span empty.
         sb.AppendFormat("<span class='duration'>{0}</span>", t.TotalTime > 0 ? display_time(t.TotalTime) : "");
         sb.AppendLine("</div>");

            return sb.ToString();
        }

        /// <summary>
        /// Renders a wide row for a track shown apart from its album, with the album name link when
        /// there is one. MakeTrackLink is called without an album, so the group header is prefixed
        /// in bold and the classical artist suffix is left out.
        /// </summary>
        public string MakeTrack2(Track t, bool hilite) //for work page
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<div class='widetrack' id='track" + t.TrackDatabaseID + "' >");
            string dinfo = "";
            if (t.Album != "")
                dinfo = string.Format(" <span class='albumname'>{0}</span>", MakeAlbumLink(t.Album, t.AlbumKey));

            string trackclass="'trackname'";
             if (!MyMusic.UseRatings)
                 trackclass = "'tracknameNoRatings'";

            sb.Append(string.Format("<span class={2}>{0}{1}</span>", MakeTrackLink(null, t), dinfo,trackclass));

            if (MyMusic.UseRatings)
            {
                sb.AppendLine("<span class='stars' id='track" + t.TrackDatabaseID + "stars' >");
                sb.Append(MakeStars2(t));
                sb.AppendLine("</span>");
            }

            sb.AppendFormat("<span class='duration'>{0}</span>", t.TotalTime > 0 ? display_time(t.TotalTime) : "");
            sb.AppendLine("</div>");
    
            return sb.ToString();
        }

        /// <summary>
        /// Returns the clickable track name, which enqueues by database id, followed by extra
        /// artist names. With an album, classical tracks outside a group list roles not already
        /// credited to the album. Popular tracks always list composers in brackets.
        /// </summary>
        public string MakeTrackLink(Album a, Track t)
        {
            string trackdesc = t.Name;
            // Removes the group header from the name and trims leading punctuation and spaces. For
            // example, header "Symphony No. 5" and name "Symphony No. 5: I. Allegro" become "I.
            // Allegro".
            if (!string.IsNullOrEmpty(t.GroupHeader) && trackdesc.StartsWith(t.GroupHeader))
                trackdesc = trackdesc.Replace(t.GroupHeader, "").TrimStart(' ', '.', ',', '"', '\'', '!', '£', '$', '%', '^', '&', '*', '(', ')', '[', '{', ':', ';', '<', '>', '#', '@');
            trackdesc = WebUtility.HtmlEncode(trackdesc);
            if (a == null && !string.IsNullOrEmpty(t.GroupHeader))      //only if not on an album page
                trackdesc = "<b>" + WebUtility.HtmlEncode(t.GroupHeader) + "</b>: " + trackdesc;   //shows which work on widetracks
            
            // sb is a plain string here and grows by concatenation.
            string sb = string.Format("<span class='trackLink' title='Enqueue Track' onClick='window.external.PlayTrack2({0})' onmouseover='hiliteDiv(this); window.external.setTrack({0});' onmouseout='dehiliteDiv(this); window.external.unsetTrack();'>{1}</span>", t.TrackDatabaseID, trackdesc);
            
            if (t.IsClassical)
            {
                //dont show any of these items if their are the same as the album/artist - unless part of a group where they mostly are
                if (a != null  && string.IsNullOrEmpty(t.GroupHeader))
                {
                    // One counter is shared by all four lists, so ", " separates names across the
                    // secondary attribute, conductor, band and soloist alike.
                    int x = 0;
                    // A secondary name is kept when it is not among the album's titled artists, or
                    // when it equals the row's Composer exactly. In either case it must also be
                    // absent from the album's other contributors.
                    foreach (string a0 in MyMusic.AllItems(t.SecondaryAttribute))
                           if (!MyMusic.ArtistMatch(a.TitledArtists, a0, true) || t.TrackRow.Composer == a0)
                    if ( !MyMusic.ArtistMatch(a.OtherContributors, a0, true))
                                    
                            sb += (x++ == 0 ? "" : ", ") + MakeArtist("composer", a0);
                    foreach (string a0 in MyMusic.AllItems(t.Conductor))
                        if (!MyMusic.ArtistMatch(a.TitledArtists, a0, false) && !MyMusic.ArtistMatch(a.OtherContributors, a0, true))
                            sb += (x++ == 0 ? "" : ", ") + MakeArtist("composer", a0);
                    // Band and soloist names are also dropped when they match the track's primary
                    // attribute.
                    foreach (string a0 in MyMusic.AllItems(t.Band))
                        if (!MyMusic.ArtistMatch(a.TitledArtists, a0, false) && !MyMusic.ArtistMatch(a.OtherContributors, a0, true) && !MyMusic.ArtistMatch(t.PrimaryAttribute, a0, false))
                            sb += (x++ == 0 ? "" : ", ") + MakeArtist("composer", a0);
                    foreach (string a0 in MyMusic.AllItems(t.Soloist))
                        if (!MyMusic.ArtistMatch(a.TitledArtists, a0, false) && !MyMusic.ArtistMatch(a.OtherContributors, a0, true) && !MyMusic.ArtistMatch(t.PrimaryAttribute, a0, false))
                            sb += (x++ == 0 ? "" : ", ") + MakeArtist("composer", a0);
                }
              }
            else               //popular
            {
                // For non-classical tracks this runs whether or not an album is given.
                if (!string.IsNullOrEmpty(t.SecondaryAttribute))        //FOR NON-CLASSICAL, COMPOSER GROUPED AND IN BRACKETS
                {
                    int x = 0;
                    sb += "<span class='composer nopad'>(";
                    foreach (string a0 in MyMusic.AllItems(t.SecondaryAttribute))
                        sb += (x++ == 0 ? "" : ", ") + MakeArtist("composer nopad", a0);
                    sb += ")</span>";
                }
            }
            return sb;
        }

        /// <summary>
        /// Returns the performer names to show before a track. It is empty when the primary
        /// attribute all-matches the album's titled artists or the page artist. Classical albums
        /// keep each primary name not credited to the album and not the page artist, each preceded
        /// by a separator, so a non-empty result starts with one. Other albums keep the whole
        /// primary attribute unless it all-matches the album's contributors or titled artists.
        /// </summary>
        public string prefixTrackArtists(Album p, Track t, string ArtistPageArtist)  //show artist data if not the same as the album/artist pages display - assume all same for a given artist page
        {
            string groupdup = "";
            if (!MyMusic.ArtistsAllMatch(p.TitledArtists, t.PrimaryAttribute)
                && !MyMusic.ArtistsAllMatch(ArtistPageArtist, t.PrimaryAttribute)
                )
                                         //haven't already shown track as a (other) contributor for the album or artist (for part songs e.g. 2 chorus named under track artist)
                                         //part songs: don't know why this needs ArtistsAllMatch, but ArtistMatch doesn't match a choir called 'Wells Cathedral Choir' against a track artist 'Wells Cathedral Choir, David Goode'
            {
                if (p.IsClassical)
                {
                    foreach (string a in MyMusic.AllItems(t.PrimaryAttribute))         //for classical perfors items only (for covers too, catch forms of "Rolling Stones, The", "Band", "& David")
                    {
                        if (!string.IsNullOrEmpty(a) && !MyMusic.ArtistMatch(p.TitledArtists, a, false)
                            && !MyMusic.ArtistMatch(p.OtherContributors, a, true))
                        {
                            if (string.IsNullOrEmpty(ArtistPageArtist) || !MyMusic.ArtistsAllMatch(ArtistPageArtist, a))
                            {
                                groupdup += string.Format("{0}{1}", MyMusic.ItemSeparator[0], a);   //".. Artist1<separator>Artist2" . Foreach adds the sep.
                            }
                        }
                    }
                }
                else
                {
                    if (!MyMusic.ArtistsAllMatch(t.PrimaryAttribute, p.OtherContributors) && !MyMusic.ArtistsAllMatch(t.PrimaryAttribute, p.TitledArtists) )
                        groupdup = t.PrimaryAttribute;
                }
            }
            return groupdup;
        }


        /// e.g. <img src='star3.gif'/> then we set the onClick event handler
        /// in the tracks page
        public string MakeStars2( Track t)
        {

             // The star image is chosen by rating number, as in star{rating}.png, and bonus tracks
             // get the bonusRating class. setRating handles the click.
             if (t.BonusTrack)
             {
                 return string.Format("<img src='star{0}.png' class='bonusRating' onClick='setRating(this)'/>", t.Rating);
             }
             else
             {
                 return string.Format("<img src='star{0}.png' onClick='setRating(this)'/>", t.Rating);
             }

        }

        /// <summary>
        /// Writes a labelled run of names for each attribute type common to the album: primary,
        /// secondary, band, conductor and soloist, followed by the label. Primary means composers
        /// on classical albums and artists otherwise, and secondary is the reverse. Primary,
        /// secondary and soloist labels turn plural when there is more than one name.
        /// </summary>
        public string MakeAttribs(Album p)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                int x = 0;
                string[] att = p.CommonAttributes(Album.AttributeType.Primary);
                string pat = att.Length > 1 ? (p.IsClassical ? "Composers:" : "Artists:") : (p.IsClassical ? "Composer:" : "Artist:");

                // Arguments are evaluated left to right, so x is already 1 when the class is
                // chosen for the first name. That gives the label and the intro class to the first
                // name, and ", " with the separator class to every later one.
                foreach (string a in att)
                    sb.AppendFormat("<span class='filler {2}'>{0}</span>{1}", x++ == 0 ? pat : ", ",
                        MakeArtist("albumAttribute", a), x == 1 ? "intro" : "separator");

                x = 0;
                att = p.CommonAttributes(Album.AttributeType.Secondary);


	         pat = p.IsClassical? (att.Length > 1 ? "Artists:" : "Artist:") : (att.Length > 1 ? "Composers:" : "Composer:");

                foreach (string a in att)
                    sb.AppendFormat("<span class='filler {2}'>{0}</span>{1}", x++ == 0 ? pat : ", ",
                        MakeArtist("albumAttribute", a), x == 1 ? "intro" : "separator");
             
                x = 0;
                // Band and conductor labels stay singular whatever the count.
                string bpat = p.IsClassical ? "Ensemble:" : "Band:";
                foreach (string a in p.CommonAttributes(Album.AttributeType.Band))
                    sb.AppendFormat("<span class='filler {2}'>{0}</span>{1}", x++ == 0 ? bpat : ", ",
                        MakeArtist("albumAttribute", a), x == 1 ? "intro" : "separator");

                x = 0;
                foreach (string a in p.CommonAttributes(Album.AttributeType.Conductor))
                    sb.AppendFormat("<span class='filler {2}'>{0}</span>{1}", x++ == 0 ? "Conductor:" : ", ",
                        MakeArtist("albumAttribute", a), x == 1 ? "intro" : "separator");


                x = 0;
                att = p.CommonAttributes(Album.AttributeType.Soloist);
                pat = att.Length > 1 ? "Performers:" : "Performer:";
                foreach (string a in att)
                    sb.AppendFormat("<span class='filler {2}'>{0}</span>{1}", x++ == 0 ? pat : ", ",
                        MakeArtist("albumAttribute", a), x == 1 ? "intro" : "separator");



                // The label is HTML-encoded and is left out when it is empty.
                if (p.Label != "")
                    sb.AppendFormat("<span class='filler {2}'>{0}</span>{1}", "Label:", WebUtility.HtmlEncode(p.Label), "intro");

                return sb.ToString();
            }
            catch (Exception x)
            {
                LogDebug.WriteLine("EXC in MakAttribs:{0}", x.Message);
                return "";
            }
        }

        /// <summary>
        /// Builds the info line, such as "Score: s, 12 tracks (of 14) [52:10], 30 plays", followed
        /// by file type badges and the total size in Mb. The score appears only when ratings are on
        /// and positive.
        /// </summary>
        public string MakeInfo(Album p)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                
                int playLength = p.TotalTime;

                if (MyMusic.UseRatings && p.Rating > 0)
                {
                    sb.AppendFormat("Score: {0}, ", formatScore(p.Rating));
                }

                int absTracks = p.AbsoluteMaxTracks;
            
                sb.AppendFormat("{0} tracks", p.TrackCount.ToString() );
                // The "(of M)" note appears only when AbsoluteMaxTracks exceeds the album's own
                // track count.
                if (absTracks > p.TrackCount)
                {
                    sb.AppendFormat(" (of {0})", absTracks);
                }
                if (playLength > 0)
                {
                    sb.AppendFormat(" [{0}]", display_time(playLength));
                }

                if (p.TrackPlayCount > 0)
                {
                    sb.AppendFormat(", {0} plays", p.TrackPlayCount);
                }

                // Duplicates are detected by extension alone, so the bitrate and sample details
                // shown come from the first track with each extension.
                ArrayList uniqFileTypes = new ArrayList(); //of the type ftype+bitrate+samplerate+samplesize
                ArrayList fTypeStrings=new ArrayList();

                foreach (Track t in p.Tracks())
                {
                    
				   // The upper-cased text after the last dot is used. A path with no dot yields
				   // the whole path, because LastIndexOf gives -1.
				   string ftype=t.FullPath.Substring(t.FullPath.LastIndexOf(".")+1).ToUpper();
                    if (!uniqFileTypes.Contains(ftype))
                    {
                        uniqFileTypes.Add(ftype);
                        string ftypestring=ftype;

                        // Bitrate is converted to whole kbps, for example 320000 gives "320 kbps".
                        // Sample rate is shown only when it is not 44100, in whole kHz, so 96000
                        // gives "96KHz". Sample size is shown only when it is not 16, giving
                        // something like "FLAC 900 kbps 96KHz/24bit".
                        if (!t.TrackRow.IsBitrateNull()) ftypestring+=string.Format(" {0} kbps",t.TrackRow.Bitrate/1000);
                        if (!t.TrackRow.IsSamplerateNull() && t.TrackRow.Samplerate!=44100) ftypestring+=string.Format(" {0}KHz",t.TrackRow.Samplerate/1000);
                        if (!t.TrackRow.IsSamplesizeNull() && t.TrackRow.Samplesize!=16) ftypestring+=string.Format("/{0}bit",t.TrackRow.Samplesize);
                       
                        fTypeStrings.Add(ftypestring);
                    }
                   
                }
                sb.Append("&nbsp;");
                foreach (object ftt in fTypeStrings)
                {
                    string fts=(string)ftt;
                    sb.AppendFormat("<span class='ftype'>{0}</span>",fts);
                }
                
                // Bytes are divided by 1048576, rounded and grouped in thousands. For example,
                // 524288000 bytes gives "500 Mb".
                if (p.TotalSize>0)
                    sb.AppendFormat(" {0} Mb", Math.Round(p.TotalSize / 1048576.0).ToString("###,##0"));

                return sb.ToString();
            }
            catch (Exception x)
            {
                LogDebug.WriteLine("EXC in MakInfo:{0}", x.Message);
                return "";
            }

        }

        /// <summary>
        /// Sets the flag that MakeOtherAlbums reads to choose covers with hover previews (true) or
        /// a plain highlighted list (false).
        /// </summary>
        public void RegisterOtherArtwork(bool oa)
        {
            otherArtwork=oa;    //set a lock for use by making the WHOLE page - used to avoid making but not displaying lots of scores which makes app very slow
        }
        /// <summary>
        /// Returns markup for the artist's other albums. The list form, used in attribute popups,
        /// follows the first artist only and keeps FullAlbum entries sorted by artist. The gallery
        /// form follows every artist item and sorts by album category. Logs and returns an empty
        /// string on exceptions.
        /// </summary>
        private string MakeOtherAlbums(string Artist, string thisAlbumName, bool otherArtists)    //'this' album needed for recursive sub albums
        //returns list of albums by this artist put into available categories
        {
            try
            {
                string cssClass = "otherAlbum";
                // The template holds a literal {0} that is filled with string.Replace rather than
                // Format, because the template is itself passed as an argument to another format
                // string.
                string imgopts = "onmouseover='hoverAlbum(this);window.external.setAlbum3(\"{0}\");' onmouseout='unhoverAlbum();window.external.unsetAlbum();' onmousemove='hoverMove();'";
                if (!otherArtwork)
                {
                    cssClass = "otherAlbumList";
                    imgopts = "onmouseover='hiliteDiv(this);window.external.setAlbum3(\"{0}\");' onmouseout='dehiliteDiv(this);window.external.unsetAlbum();' ";
                }
                StringBuilder sb=new StringBuilder();

            if (otherArtists)           //show in list form, only in the attribs popups
            {
                string primaryArtist = MyMusic.FirstItem(Artist);
                // Albums are found through the artist key index, then resolved through the album
                // index. Ids missing from the album index are skipped.
                string key = MyMusic.ArtistKey(primaryArtist);         //if "J,B" want"B,J"
                if (MyMusic._artistAlbumKeys.ContainsKey(key))  //also need in artist albut key list - we only reference from attribs TO albums, not the other way
                {
                    AlbumCollection p = new AlbumCollection();
                    ArrayList l = (ArrayList)MyMusic._artistAlbumKeys[key];
                    foreach (object o in l)
                    {
                        string id = o.ToString();
                        if (MyMusic._albums.ContainsKey(id))
                        {
                            Album a = (Album)MyMusic._albums[id];
                            // An album is left out only when both its name and its titled artists
                            // equal the current ones.
                            if (a.Name != thisAlbumName || a.TitledArtists != Artist)                        //only other albums!
                            {
                                if (a._albumCategory == Album.AlbumCategory.FullAlbum && MyMusic.ArtistMatch(a.TitledArtists, primaryArtist, true))           //main/studio sort key, only other ones (e.g. studio versions of sub-albums)
                                    p.Add(a);                            //list sorted later
                            }
                        }
                    }
                    p.Sort(AlbumCollection.SortField.SortbyArtist);
                    //here we have list of albums in catalogue by this artists

                    foreach (Album a in p)
                    {
                        string akey = a.Id;
                        // Apostrophes are removed from the id so it fits the single-quoted script
                        // string inside the double-quoted onclick.
                        sb.AppendFormat("<div class='{1}' id='{0}' {2} onclick=\"window.external.GoAlbum('{0}');\">", a.Id.Replace("'",""), cssClass, 
                    imgopts.Replace("{0}",a.Id.Replace("'","")));
                        if (otherArtwork)
                        {
                            // A positive CoverCached result selects the thumbnail file; otherwise
                            // a blank CD image is used.
                            if (AlbumDataManager.CoverCached(a) > 0)
                            {
                                sb.AppendFormat("<img class='morecover' src=\"{0}\">", a.ThumbFile);
                            }
                            else
                            {
                                sb.AppendFormat("<img class='morecover' src=\"../themes/Light/images/blankcd_small.gif\">");
                            }
                        }
                        sb.AppendFormat("<div class='othertitle'><span class='otherArtist'>{0}</span> {1} {2}</div></div>",
                                        WebUtility.HtmlEncode(a.TitledArtists), WebUtility.HtmlEncode(a.Name), a.Year > 0 ? "(" + a.Year.ToString() + ")" : "");  
                    }
                }
            }
            else                            //show in gallery/category form - the main 'Other Albums' page header/footer
            {
                if (Artist != "")
                {
                    AlbumCollection p = new AlbumCollection();

                    // Each artist item is looked up separately, and only albums whose titled
                    // artists match that item are kept. Each album is removed before it is added,
                    // so one reached through several items is listed once.
                    foreach (string key in MyMusic.AllItems(Artist))      //allitems to get array so we can 'if accantmatch' compare to Artist, not the whole string
                    {
                        string mkey = MyMusic.ArtistKey(key);
                        if (MyMusic._artistAlbumKeys.ContainsKey(mkey))  //also need in artist albut key list - we only reference from attribs TO albums, not the other way
                        {
                            ArrayList l = (ArrayList)MyMusic._artistAlbumKeys[mkey];
                            foreach (object o in l)
                            {
                                string id = o.ToString();
                                if (MyMusic._albums.ContainsKey(id))
                                {
                                    Album a = (Album)MyMusic._albums[id];
                                    if (a.Name != thisAlbumName || a.TitledArtists != Artist)                        //only other albums
                                    {
                                        if (MyMusic.ArtistMatch(a.TitledArtists, key, true))
                                        {
                                            p.Remove(a);
                                            p.Add(a);                            //list sorted later
                                        }
                                    }
                                }
                            }
                        }
                    }
                    p.Sort(AlbumCollection.SortField.SortbyAlbumCategory);
                    
                    //here we have list of albums in catalogue by THIS artists

                    foreach (Album a in p)
                    {
                        string akey = a.Id;
                        // The album category becomes an extra CSS class next to the gallery or
                        // list class.
                        sb.AppendFormat("<div class='{2} {1}' id='{0}' {3} onclick=\"window.external.GoAlbum('{0}');\">", a.Id.Replace("'", ""),a._albumCategory, 
                    cssClass, imgopts.Replace("{0}",a.Id.Replace("'","")));
						      if (otherArtwork)
                        {
                            if (AlbumDataManager.CoverCached(a) > 0)
                            {
                                sb.AppendFormat("<img class='morecover' src=\"{0}\">", a.ThumbFile);
                            }
                            else
                            {
                                sb.AppendFormat("<img class='morecover' src=\"../themes/Light/images/blankcd_small.gif\">");
                            }
                        }
                        // An unnamed album shows noalbumText instead of its name.
                        sb.AppendFormat("<div class='othertitle'>{0} {1}</div></div>",
                                        a.Name == ""? noalbumText : WebUtility.HtmlEncode(a.Name), a.Year > 0 ? "(" + a.Year.ToString() + ")" : "");  
                    }

                    

                }
            }

                string res=sb.ToString().TrimEnd('\r');
                string res2 = res.TrimEnd('\n');
    
                return res2;

            
            }
            catch (Exception x)
            {
                LogDebug.WriteLine(". EXC in otherAlbums: "+x.Message);
                return "";
            }
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// Replaces every UTF-16 character above 127 with a decimal character reference, for
        /// example é (233) becomes "&amp;#233;". ASCII, including &lt; and &amp;, passes through
        /// unchanged.
        /// </summary>
        public string HTMLEncodeSpecialChars(string text)
        {  
            StringBuilder sb = new StringBuilder();  

            foreach (char c in text) {  
                if (c > 127)  
                {  
                    sb.Append("&#" + ((int)c) + ";");  
                }  
                else  
                {  
                    sb.Append(c);  
                }  
            }  

            return sb.ToString();      
        }  

        /// <summary>
        /// Formats seconds as m:ss, or as h:mm:ss above one hour. For example, 125 gives "2:05" and
        /// 3725 gives "1:02:05". For negatives, -75 gives "-1:15", while -15 first gives "0:15" and
        /// then gets a leading "-".
        /// </summary>
        public static string display_time(int secs)
        {
            string res = "";
            // The test is strictly greater, so exactly 3600 seconds comes out as "60:00".
            if (secs > 3600)
            {
                res = string.Format("{0}:", (secs / 3600));
                secs %= 3600;
                res += string.Format("{0}:{1}", (secs / 60).ToString("00"), Math.Abs(secs % 60).ToString("00"));
            }
            else
                res += string.Format("{0}:{1}", (secs / 60), Math.Abs(secs % 60).ToString("00"));

            if (secs < 0 && secs / 60 == 0)	//if -15 secs, div is 0, which is stupid
                res = string.Format("-{0}", res);

            return res;
        }






        #endregion

    }

}
