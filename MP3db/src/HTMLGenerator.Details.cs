/*
 * Builds the HTML fragments for the album and artist detail panes on BackgroundWorker threads.
 * Album work takes the arguments [albumId, trackId, dataId]. It reports each piece (tracks, cover,
 * other albums, last.fm and Amazon data, lyrics, similar artists, Wikipedia links) as [tag, html,
 * trackId, albumId]. Its ProgressChanged handler raises DivContentFetched so the page can fill the
 * div the tag names. GetArtistDetail starts a fresh artistWorker, whose fragments carry only [tag,
 * html] and reach ArtistDivContentFetched. Both workers finish with a DONE report, which carries
 * the exception message on failure.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Text;

using CustomControlLibrary;
using CustomFunctions;

namespace MP3db
{
    public partial class HTMLGenerator
    {
        /// <summary>
        /// Cancellation is only requested, not awaited, so the old worker may still run while the
        /// new one starts. Its late reports are dropped because artistWorker_ProgressChanged
        /// compares the sender with this field.
        /// </summary>
        public void GetArtistDetail(string artistName)
        {
            LogDebug.WriteLine("*** GET ARTIST DETAIL " + artistName);
            if (artistWorker != null && artistWorker.IsBusy)
            {
                LogDebug.WriteLine("*** WORKER ALREADY RUNNING SO CANCEL");
                artistWorker.CancelAsync();
            }

            artistWorker = new BackgroundWorker();
            artistWorker.WorkerSupportsCancellation = true;
            artistWorker.WorkerReportsProgress = true;
            // On a newly created worker the removals find nothing, so each handler ends up
            // attached once.
            artistWorker.DoWork -= new DoWorkEventHandler(artistWorker_DoWork);
            artistWorker.DoWork += new DoWorkEventHandler(artistWorker_DoWork);
            artistWorker.ProgressChanged -= new ProgressChangedEventHandler(artistWorker_ProgressChanged);
            artistWorker.ProgressChanged += new ProgressChangedEventHandler(artistWorker_ProgressChanged);
            artistWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(artistWorker_RunWorkerCompleted);
            artistWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(artistWorker_RunWorkerCompleted);
            LogDebug.WriteLine(". RUN WORKER " + artistName);
            // DoWork reads the artist name from args[0]; artistLoading is set only after the start
            // call.
            artistWorker.RunWorkerAsync(new object[] { artistName });
            artistLoading = artistName;

        }

        private void albumWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            LogDebug.WriteLine("albumWorker_DoWork ");

            // Cancellation is checked only here at the start; once past this point every lookup
            // runs to the end.
            if (albumWorker.CancellationPending)
            {
                LogDebug.WriteLine(". cancellation pending ");
                e.Cancel = true;
                return;
            }

            // Declared outside the try so the catch can include it in its report.
            int trackId = 0;
            try
            {
                object[] args = e.Argument as object[];
                // The arguments are logged one by one only when more than one trace listener is
                // registered.
                if (Trace.Listeners.Count > 1)
                {
                    LogDebug.WriteLine(". args " + args.Length);
                    for (int i = 0; i < args.Length; i++)
                    {
                        LogDebug.WriteLine(". . " + args[i].ToString());
                    }
                }

                string albumId = args[0].ToString();
                // An empty album id returns without any report, so no DONE is sent for it.
                if (albumId == "")
                {
                    return;
                }
                // A non-numeric trackId or dataId throws FormatException, and the catch turns it
                // into a DONE report carrying the message.
                trackId = int.Parse(args[1].ToString());
                int dataId = int.Parse(args[2].ToString());

                LogDebug.WriteLine(". *** Load Page for " + albumId);
                // An unknown id gives null here, and the first member access then throws into the
                // same catch.
                Album p = MyMusic._albums[albumId] as Album;

                // The track list is sent only when trackId is -1. The same -1 matches no track in
                // the lyrics step and leaves T null for the Wikipedia step.
                if (trackId == -1)
                {
                    albumWorker.ReportProgress(30, new object[] { "tracks", embedTheme(MakeTracks(p)), trackId, albumId });
                }
                if (AlbumDataManager.CoverCached(p) > 0) // allow for cover page to be out of date and not ready to display new one
                {
                    albumWorker.ReportProgress(40, new object[] { "cover", MakeCover(p), trackId, albumId });
                }

                string artistAlbums = MakeOtherAlbums(p.TitledArtists, p.Name, false);
                if (artistAlbums != "")
                {
                    albumWorker.ReportProgress(45, new object[] { "otherAlbums", embedTheme(string.Format("<span class='subheading'>More By This Artist<span class='wiz' title='Queue 10 from this Artist' onClick=\"window.external.wizArtist();\"> </span></span>{0}", artistAlbums)), trackId, albumId });
                }

                if (p.TitledArtists != "" && p.Name != "")
                {
                    LogDebug.WriteLine(". lastfm album data");
                    string albumWiki = "";
                    string albumInfo = "";
                    string smallImageUrl = "";
                    string largeImageUrl = "";

                    AlbumDataManager.GetLastFMAlbumData(p.TitledArtists, p.Name, p.Id, out albumInfo, out albumWiki, out smallImageUrl, out largeImageUrl, 30);
                    albumInfo = albumInfo.Replace("<a ", "<a onClick=\"ClickLink(this)\"");
                    // dataId 1 shows the wiki text with line breaks turned into <br>, and dataId 2
                    // shows the summary. Either is skipped when albumInfo is empty, even for
                    // dataId 1, which shows albumWiki.
                    if (dataId == 1 && albumInfo != "")
                    {
                        // The last.fm link swaps spaces for + and drops quotes so it fits inside
                        // the quoted script call: "Don't Stop" becomes Dont+Stop.
                        albumWorker.ReportProgress(50, new object[] { "albumInfo", embedTheme(string.Format("<span class='subheading subheadingNopad'><span class='leftTitle'>Album Information</span>  <span class='rightlogo'> <img src='../themes/Light/images/lastfm.gif' onClick=\"return window.external.ClickLinkExternal('{0}{1}/{2}')\" border='0' /></span></span>{3}", "http://last.fm/music/", p.TitledArtists.Replace(" ", "+").Replace("'", "").Replace("\"", ""), p.Name.Replace(" ", "+").Replace("'", "").Replace("\"", ""), MakeParas(albumWiki))), trackId, albumId });
                    }
                    else if (dataId == 2 && albumInfo != "")
                    {
                        albumWorker.ReportProgress(50, new object[] { "albumInfo", embedTheme(string.Format("<span class='subheading subheadingNopad'><span class='leftTitle'>Album Summary</span> <span class='rightlogo'> <img src='../themes/Light/images/lastfm.gif' onClick=\"return window.external.ClickLinkExternal('{0}{1}/{2}')\" border='0' /></span></span>{3}", "http://last.fm/music/", p.TitledArtists.Replace(" ", "+").Replace("'", "").Replace("\"", ""), p.Name.Replace(" ", "+").Replace("'", "").Replace("\"", ""), albumInfo)), trackId, albumId });
                    }
                }


                // amazon

                if (p.Name != "")
                {
                    LogDebug.WriteLine(". amazon album data");

                    string albumReview = "";
                    string amazonLinks = "";
                    string amazonTracks = "";

                    AlbumDataManager.GetAmazonAlbumData(p.TitledArtists, p.Name, p.Id, out albumReview, out amazonLinks, out amazonTracks, 7);

                    // The image query also drops &, which would otherwise split the query string.
                    // Artist "Rock & Roll" with album "Live" gives q=Rock++Roll+Live.
                    string imageQuery = "http://images.google.co.uk/images?q=" + p.TitledArtists.Replace(" ", "+").Replace("'", "").Replace("\"", "").Replace("&", "") + "+" + p.Name.Replace(" ", "+").Replace("'", "").Replace("\"", "").Replace("&", "");
                    // Each other contributor is appended with the same cleaning.
                    foreach (string item in MyMusic.AllItems(p.OtherContributors))
                    {
                        imageQuery += "+" + item.Replace(" ", "+").Replace("'", "").Replace("\"", "").Replace("&", "");
                    }
                    // The cache-clear button is added only if the fetched links do not already
                    // carry it.
                    if (!amazonLinks.Contains("clearAmazonCache"))
                    {
                        amazonLinks += string.Format("<span id='clearAmazonCache' title='Clear/Refresh Amazon Data for this Album' onClick=\"return window.external.ResetAmazonCache('{0}')\"> </span>", p.Id);
                    }
                    amazonLinks += string.Format("<div class='linesep'><a href=\"#\" class='externalLink' onClick=\"return window.external.ClickLinkExternal('{0}')\">{1}</a><br>(drag any image to this page to set artwork)</div>", imageQuery, "Google Image Search");

                    // The default Amazon site, replaced below by the address of a Buy link when
                    // the links contain one.
                    string amazonWebSite = "http://amazon" + AlbumDataManager.AmazonServer;
                    if (amazonLinks != "")
                    {
                        
                        // The marker is 20 characters long, so i + 21 also skips the opening
                        // quote, and the value runs to the next quote. A missing closing quote
                        // makes Substring throw into the catch.
                        int i = amazonLinks.IndexOf("<div>Buy on <a href=");
                        if (i > -1)
                        {
                            string a = amazonLinks.Substring(i + 21);
                            int j = a.IndexOf("\"");
                            amazonWebSite = a.Substring(0, j);
                        }

                    }

                    if (albumReview != "")
                    {
                        string reviewLinks = "";
                        // A second review means there are several. The loop scans review30 down to
                        // review1 and keeps the highest id found, so review1 to review5 gives "#1
                        // of 5"; reviews past 30 are not counted.
                        if (albumReview.Contains("id='review2'"))
                        {
                            int noReviews = 0;
                            for (int j = 30; j > 0; j--)
                            {
                                if (noReviews == 0 && albumReview.Contains(string.Format("id='review{0}'", j)))
                                {
                                    noReviews = j;
                                }
                            }
                            reviewLinks = string.Format("<span id='reviewLinks'> <span id='prevReview' title=\"Previous Review\" onClick='prevReview({0});'></span> <span id='reviewNo'>#1 of {0}</span> <span id='nextReview' title=\"Next Review\" onClick='nextReview({0});'></span> </span>", noReviews);

                        }
                        string amazonTemp = embedTheme(string.Format("<span class='subheading subheadingNopad'><span class='leftTitle'>Album Reviews</span> <span class='rightlogo'> <img src='../themes/Light/images/amazon.gif' onClick=\"return window.external.ClickLinkExternal('{0}')\" border='0' /></span></span>{1}",  amazonWebSite , albumReview));
                        albumWorker.ReportProgress(50, new object[] { "reviews", amazonTemp + reviewLinks, trackId, albumId });
                    }

                    if (amazonLinks != "")
                    {
                        albumWorker.ReportProgress(60, new object[] { "links", amazonLinks, trackId, albumId });
                    }

                    if (amazonTracks != "")
                    {
                        // n tracks marked with '[' split into n + 1 parts, the first being any
                        // text before the first mark. A 12-track album therefore offers Use only
                        // when there are 13 parts.
                        string[] tracklists = amazonTracks.Split('[');
                        string useTracks = "";
                        if (tracklists.Length == p.TrackCount + 1)
                        {
                            useTracks = "<a href='#' title='Use this track listing in muso (takes you to album edit window with opportunity to edit/cancel)' onClick=\"return window.external.UseTracks();\"> &gt;&gt;Use</a>";
                        }
                        albumWorker.ReportProgress(70, new object[] { "amazonTracks", embedTheme(string.Format("<span class='subheading subheadingNopad'><span class='leftTitle'>Track Listing</span> <span class='rightlogo'> <img src='../themes/Light/images/amazon.gif' onClick=\"return window.external.ClickLinkExternal('{0}')\" border='0' /></span></span>{1}{2}",  amazonWebSite ,amazonTracks, useTracks)), trackId, albumId });
                    }

                }
                else
                {
                    // With no album name, only the Google image search link is offered.
                    string imageQuery = "http://images.google.co.uk/images?q=" + p.TitledArtists.Replace(" ", "+").Replace("'", "").Replace("\"", "").Replace("&", "") + "+" + p.Name.Replace(" ", "+").Replace("'", "").Replace("\"", "").Replace("&", "");
                    string amazonLinks = string.Format("<div><a href=\"#\" class='externalLink' onClick=\"return window.external.ClickLinkExternal('{0}')\">{1}</a> (drag any image to this page to set artwork)</div>", imageQuery, "Google Image Search");
                    if (amazonLinks != "")
                    {
                        albumWorker.ReportProgress(60, new object[] { "links", amazonLinks, trackId, albumId });
                    }
                }


                // lyrdb

                LogDebug.WriteLine(". lyrics data");

                Track T = null;
                string lyrics = "";
                // Lyrics are sought only for a known track that is not classical.
                if (trackId > -1 && MyMusic._tracks.ContainsKey(trackId))
                {
                    T = MyMusic._tracks[trackId] as Track;
                    if (!T.IsClassical)
                    {
                        lyrics = T.Lyrics;
                        if (string.IsNullOrEmpty(lyrics))
                        {
                            // Fetched lyrics have CRLF turned into <br> before they are stored on
                            // the track, so the stored copy is already HTML.
                            lyrics = GetLyrics(T.PrimaryAttribute, T.Name).Replace("\r\n", "<br>");
                            if (lyrics != "")
                            {
                                T.Lyrics = lyrics;
                            }
                        }
                        else
                        {
                            // Stored lyrics lose trailing line breaks and tabs, then each
                            // remaining newline becomes <br>.
                            lyrics = lyrics.TrimEnd('\n', '\t', '\r');
                            lyrics = lyrics.Replace("\n", "<br>");
                        }
                        // After this placeholder lyrics is never empty, so the lyrics fragment is
                        // always sent for such a track.
                        if (lyrics == "")
                        {
                            lyrics = "<span class='loading' title='Sorry - No lyrics found on lyrdb.com for this track.'>None Found</span>";
                        }

                        if (lyrics != "")
                        {
                            albumWorker.ReportProgress(80, new object[] { "lyrics", "<span class='subheading'>Song Lyrics</span><div class='lyricsText'>" + lyrics + "</div>", trackId, albumId });
                        }
                    }
                }

                // similar artists
                if (p.TitledArtists != "" && !p.TitledArtists.ToUpper().StartsWith("VARIOUS"))
                {
                    // This block runs only for a titled artist whose name does not start with
                    // VARIOUS in any case. It asks for 70 similar artists, or 80 for classical
                    // albums.
                    int limit = 70;
                    if (p.IsClassical)
                    {
                        limit = 80;
                    }
                    LogDebug.WriteLine(". similar artists");
                    StringBuilder otherAlbums = new StringBuilder();
                    StringBuilder otherArtists = new StringBuilder();
                    // Only the first titled artist is looked up.
                    string itemToUse = MyMusic.FirstItem(p.TitledArtists);
                    SortedList similarArtists = AlbumDataManager.GetLastFMSimilarArtists(itemToUse, limit, 7);
                    if (similarArtists.Count > 0)
                    {
                        // Names are compared as ArtistKey values so the album's own artist is left
                        // out of its list.
                        string w = MyMusic.ArtistKey(itemToUse);

                        foreach (object a in similarArtists.Values)
                        {
                            string b = MyMusic.ArtistKey(a.ToString());
                            if (b != w)
                            {
                                // Artists with no artist or composer group in the library become
                                // "You might also like" links. Those in the library contribute
                                // their albums through MakeOtherAlbums.
                                if (MyMusic._artistGroups.FindGroup(b) == null && MyMusic._composerGroups.FindGroup(b) == null)
                                {
                                    // The {2} placeholder puts ",&nbsp;" before every link but the
                                    // first.
                                    otherArtists.AppendFormat("{2}<a href='http://www.last.fm/music/{1}/+wiki' onClick='ClickLink(this)' >{0}</a>", a.ToString(), a.ToString().Replace(" ", "+").Replace("'", "").Replace("\"", ""), otherArtists.ToString() == "" ? "" : ",&nbsp;");
                                }
                                else
                                {
                                    otherAlbums.AppendLine(MakeOtherAlbums(a.ToString(), p.Name, true));
                                }
                            }
                        }
                    }

                    string otherAlbumsOne = otherAlbums.ToString();
                    // AppendLine adds a line break even for an empty MakeOtherAlbums result, so
                    // text made only of line breaks means no albums.
                    if (otherAlbumsOne.Trim(new char[] { '\n', '\r' }) != "")
                    {
                        otherAlbumsOne = string.Format("<span class='subheading'>By Similar Artists<span class='wiz' title='Queue 10 from these Artists' onclick=\"window.external.wizSimilar('{0}');\"> </span></span>{1}", MyMusic.ArtistKey(p.TitledArtists), otherAlbumsOne);
                    }


                    if (otherArtists.ToString() != "")
                    {
                        otherAlbumsOne += string.Format("<div class='also'><span class='subheading'>You might also like</span>{0}</div>", otherArtists);
                    }
                    if (otherAlbumsOne.Trim(new char[] { '\n', '\r' }) != "")
                    {
                        // Reported under its own tag, otherAlbums2, with the same 45 as the first
                        // other-albums fragment. The handler ignores the percentage, so the tag
                        // alone decides the target.
                        albumWorker.ReportProgress(45, new object[] { "otherAlbums2", embedTheme(otherAlbumsOne), trackId, albumId });
                    }

                    // artist
                    string artistWiki = "";
                    // These out values are overwritten by each person's lookup in the loop below.
                    string artistBio = "";
                    string artistSmallImage = "";
                    string artistImage = "";
                    string artistImageSrc = "";
                    StringBuilder sb = new StringBuilder();
                    // Titled artists and other contributors are joined with the first item
                    // separator and split again by AllItems, giving one summary per person.
                    foreach (string aitem in MyMusic.AllItems(p.TitledArtists + MyMusic.ItemSeparator[0] + p.OtherContributors))
                    {
                        LogDebug.WriteLine(". lastfm artist data");
                        AlbumDataManager.GetLastFMArtistData(aitem, out artistBio, out artistWiki, out artistSmallImage, out artistImage, 30);
                        artistBio = artistBio.Replace("<a ", "<a onClick=\"ClickLink(this)\"");
                        // The small image is preferred here, unlike the artist page, which prefers
                        // the large one.
                        if (artistSmallImage != "")
                        {
                            artistImageSrc = string.Format("<img class='artistImage' src='{0}'/>", artistSmallImage);
                        }
                        else if (artistImage != "")
                        {
                            artistImageSrc = string.Format("<img class='artistImage' src='{0}'/>", artistImage);
                        }

                        if (artistBio != "")
                        {
                            // For a classical track the fuller wiki text is shown as paragraphs.
                            // Otherwise, including when no track is chosen, the short biography is
                            // shown.
                            if (T != null && T.IsClassical)
                            {
                                sb.Append(embedTheme(string.Format("<span class='subheading subheadingNopad'><span class='leftTitle'>{4} - Artist Information</span><span class='rightlogo'> <img src='../themes/Light/images/lastfm.gif' onClick=\"return window.external.ClickLinkExternal('{0}{1}')\" border='0' /></span></span>{2}{3}", "http://last.fm/music/", aitem.Replace(" ", "+").Replace("'", "").Replace("\"", ""), artistImageSrc, MakeParas(artistWiki), aitem)));
                            }
                            else
                            {
                                sb.Append(embedTheme(string.Format("<span class='subheading subheadingNopad'><span class='leftTitle'>{4} - Artist Summary</span><span class='rightlogo'> <img src='../themes/Light/images/lastfm.gif' onClick=\"return window.external.ClickLinkExternal('{0}{1}')\" border='0' /></span></span>{2}{3}", "http://last.fm/music/", aitem.Replace(" ", "+").Replace("'", "").Replace("\"", ""), artistImageSrc, artistBio, aitem)));
                            }
                        }
                    }
                    // All the artist summaries go out together as one artistInfo fragment.
                    if (sb.ToString() != "")
                    {
                        albumWorker.ReportProgress(50, new object[] { "artistInfo", sb.ToString(), trackId, albumId });
                    }
                }

                string wikiItemToUse = MyMusic.FirstItem(p.TitledArtists);
                // For a classical album, a name of exactly two words has them swapped for the
                // Wikipedia search, so "Beta Alpha" becomes "Alpha Beta"; other word counts stay
                // as they are.
                if (p.IsClassical && wikiItemToUse.Contains(" "))
                {
                    if (wikiItemToUse.Split(' ').Length == 2)
                    {
                        wikiItemToUse = wikiItemToUse.Split(' ')[1] + " " + wikiItemToUse.Split(' ')[0];
                    }
                }
               
                WikiPageCollection wikiPages;
                // The search term is the album name when there is no track, the track's group
                // header when it has one, and otherwise the track name.
                if (T == null)
                {
                    wikiPages = WikiLookup.PageLinks(wikiItemToUse, p.Name);
                }
                else if (T.GroupHeader != "")
                {
                    wikiPages = WikiLookup.PageLinks(wikiItemToUse, T.GroupHeader);
                }
                else
                {
                    wikiPages = WikiLookup.PageLinks(wikiItemToUse, T.Name);
                }

                if (wikiPages.Count > 0)
                {
                    StringBuilder wikiLinks = new StringBuilder();
                    int li = 0;
                    foreach (WikiPage page in wikiPages)
                    {
                        wikiLinks.AppendFormat("<div id='wikiLinks'>", new object[] { });
                        // li numbers the link, snippet and [More] ids (wl0, wls0 and wlc0 for the
                        // first page) so the page scripts can pair them.
                        wikiLinks.AppendFormat("<a href='#' class='wikiLink' onClick='wikiClick(this);' id='wl{1}'>{0}</a>", page.PageTitle, li);
                        wikiLinks.AppendFormat("<span class='wikiSnippet' id='wls{1}'>{0} <a href='#' onClick='wikiNav(this);' id='wlc{1}'>[More]</a></span></div>", page.Snippet, li);
                        li++;
                    }

                    albumWorker.ReportProgress(95, new object[] { "wiki", "<span class='subheading'>Wikipedia Pages</span><div class='otherAlbums'>" + wikiLinks.ToString() + "</div>", trackId, albumId });
                }

                // Sent last on success; the DONE tag at 100 marks the end of the album's
                // fragments.
                albumWorker.ReportProgress(100, new object[] { "DONE", "Done.", trackId, albumId });
            }
            catch (Exception ex)
            {
                LogDebug.WriteLine( ". exception " + ex.Message);
                try
                {
                    // The error report goes out only while the worker is still busy, and a failure
                    // of the report itself is ignored.
                    if (albumWorker.IsBusy)
                    {
                        // The album id is left empty in an error report.
                        albumWorker.ReportProgress(100, new object[] { "DONE",ex.Message, trackId, "" });
                    }
                }
                catch { } // await xfr of ex to main thread
            }
        }
        /// <summary>
        /// BackgroundWorker raises this on the synchronization context that started it, so
        /// DivContentFetched subscribers run there. Unlike the artist handler, it makes no sender
        /// check, so every album report is forwarded.
        /// </summary>
        private void albumWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            LogDebug.WriteLine(". albumworker progress " + e.ProgressPercentage + "%");
            int a = e.ProgressPercentage;
            object[] args = e.UserState as object[];

            DivContentEventArgs r = new DivContentEventArgs();
            r.htmlTag = args[0].ToString();
            r.htmContent = args[1].ToString();
            // The trackId makes a round trip through its string form.
            r.trackId = int.Parse(args[2].ToString());
            r.albumId = args[3].ToString();
            
            if (DivContentFetched != null) { DivContentFetched(this, r); }

        }
        private void albumWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LogDebug.WriteLine( ". worker completed");
        }

        private void artistWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            LogDebug.WriteLine("artistWorker_DoWork ");
            // The local shadows the field, so this run checks and reports through its own worker
            // even after GetArtistDetail has replaced the field.
            BackgroundWorker artistWorker = (BackgroundWorker)sender;

            if (artistWorker.CancellationPending)
            {
                LogDebug.WriteLine(". cancellation pending ");
                e.Cancel = true;
                return;
            }

            try
            {
                object[] args = e.Argument as object[];
                string artistId = args[0].ToString();

                System.Console.WriteLine(". *** Load Page for " + artistId);

                // For an empty artist, or one starting with VARIOUS, only the DONE report is sent.
                if (artistId != "" && !artistId.ToUpper().StartsWith("VARIOUS"))
                {
                    LogDebug.WriteLine(". lastfm artist data");
                    string wiki = "";
                    string bio = "";
                    string smallImage = "";
                    string image = "";
                    // A link to the full last.fm biography, appended after the wiki text.
                    string more = "<div><a class='bioLink' href='http://www.last.fm/music/" + artistId.Replace(" ", "+").Replace("'", "").Replace("\"", "") + "/+wiki' onClick='ClickLink(this)' >Full last.fm Biography</a></div>";
                    AlbumDataManager.GetLastFMArtistData(artistId, out bio, out wiki, out smallImage, out image, 30);
                    wiki = wiki.Replace("<a ", "<a onClick=\"ClickLink(this)\"");
                    // The large image is preferred here, with the small one only as a fallback.
                    if (image != "")
                    {
                        image = string.Format("<img class='artistImage' src='{0}'/>", image);
                    }
                    else if (smallImage != "")
                    {
                        image = string.Format("<img class='artistImage' src='{0}'/>", smallImage);
                    }

                    if (wiki != "")
                    {
                        artistWorker.ReportProgress(50, new object[] { "artistInfo", embedTheme(string.Format("<span class='subheading subheadingNopad'><span class='leftTitle'>Artist Information</span><span class='rightlogo'><img src='../themes/Light/images/lastfm.gif' onClick=\"return window.external.ClickLinkExternal('{0}{1}')\" border='0' /></span></span>{2}{3}{4}", "http://last.fm/music/", artistId.Replace(" ", "+").Replace("'", "").Replace("\"", ""), image, MakeParas(wiki), more)) });
                    }


                    LogDebug.WriteLine(". similar artist data");
                    // 50 similar artists are requested for the artist page.
                    SortedList similarArtists = AlbumDataManager.GetLastFMSimilarArtists(artistId, 50, 7);
                    string w = MyMusic.ArtistKey(artistId);
                    if (similarArtists.Count > 0)
                    {
                        StringBuilder otherAlbums = new StringBuilder();
                        StringBuilder otherArtists = new StringBuilder();

                        foreach (object a in similarArtists.Values)
                        {
                            string b = MyMusic.ArtistKey(a.ToString());
                            if (b != w)
                            {
                                if (MyMusic._artistGroups.FindGroup(b) == null && MyMusic._composerGroups.FindGroup(b) == null)
                                {
                                    otherArtists.AppendFormat("{2}<a href='http://www.last.fm/music/{1}/+wiki' onClick='ClickLink(this)' >{0}</a>", a.ToString(), a.ToString().Replace(" ", "+").Replace("'", "").Replace("\"", ""), otherArtists.ToString() == "" ? "" : ",&nbsp;");
                                }
                                else
                                {
                                    // No album title is passed here, unlike the album pane, and
                                    // empty results are skipped so no bare line breaks are added.
                                    string y = MakeOtherAlbums(a.ToString(), "", true);
                                    if (y != "")
                                    {
                                        otherAlbums.AppendLine(y);
                                    }
                                }
                            }
                        }

                        string otherAlbumsOne = otherAlbums.ToString();
                        if (otherAlbumsOne.Trim(new char[] { '\n', '\r' }) != "")
                        {
                            otherAlbumsOne = string.Format("<span class='subheading'>By Similar Artists<span class='wiz' title='Queue 10 from these Artists' onClick=\"window.external.wizSimilar('{0}');\"> </span></span>{1}", MyMusic.ArtistKey(artistId), otherAlbumsOne);
                        }


                        if (otherArtists.ToString() != "")
                        {
                            otherAlbumsOne += string.Format("<div class='also'><span class='subheading'>You might also like</span>{0}</div>", otherArtists);
                        }
                        if (otherAlbumsOne.Trim(new char[] { '\n', '\r' }) != "")
                        {
                            artistWorker.ReportProgress(45, new object[] { "otherAlbums2", embedTheme(otherAlbumsOne) });
                        }
                    }
                }

                // Artist reports carry only the tag and the html, which is all
                // artistWorker_ProgressChanged reads.
                artistWorker.ReportProgress(100, new object[] { "DONE", "Done." });
            }
            catch (Exception ex)
            {
                LogDebug.WriteLine( ". exception " + ex.Message);
                try
                {
                    if (artistWorker.IsBusy)
                    {
                        artistWorker.ReportProgress(100, new object[] { "DONE", ex.Message });
                    }
                }
                catch { } // await xfr of ex to main thread
            }

        }

        private void artistWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            LogDebug.WriteLine(". artistWorker progress " + e.ProgressPercentage + "%");
            // Reports from a replaced worker, or from one asked to cancel, are dropped so that a
            // slower earlier artist cannot overwrite the page now loading.
            if (sender != artistWorker || ((BackgroundWorker)sender).CancellationPending)
            {
                return;
            }
            object[] args = e.UserState as object[];

            ArtistDivContentEventArgs r = new ArtistDivContentEventArgs();
            r.htmlTag = args[0].ToString();
            r.htmContent = args[1].ToString();

            if (ArtistDivContentFetched != null) { ArtistDivContentFetched(this, r); }
        }
        private void artistWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LogDebug.WriteLine( ". artistWorker completed");
        }

        private string MakeParas(string content)
        {
            // Each \r and each \n becomes its own <br>, so "a\r\nb" gives "a<br><br>b".
            return content.Replace("\n", "<br>").Replace("\r", "<br>");
        }

        public void SetNumberOfTags(int tagCount)
        {
            // With tags turned off the count is zero, whatever is passed in.
            TagCount = MyMusic.UseTags ? tagCount : 0;
        }
        public void IncNumberOfTags(bool tagOn)
        {
            // Adjusts the count by one either way with no bound, so it can go below zero.
            TagCount += tagOn ? 1 : -1;
        }

        private string MakeArtist(string className, string artist)
        {
            return MakeArtist(className, artist,", ");
        }
        /// <summary>
        /// Each artist from AllItems becomes a clickable span, and the spans are joined by the
        /// separator. An empty name returns "" without splitting; two artists with the default form
        /// give span, ", ", span.
        /// </summary>
        private string MakeArtist(string className, string artist, string SeparatorIfMultiple)
        {
            if (artist == "")
            {
                return "";
            }
            else
            {
                string[] artists = MyMusic.AllItems(artist);
                StringBuilder sb = new StringBuilder();
                foreach (string a in artists)
                {
                    sb.AppendFormat("{0}{1}", sb.ToString() != "" ? SeparatorIfMultiple : "", string.Format("<span class='{0}' id={2} title='Artist Page' onclick='clickArtist(this);' onmouseover='hiliteDiv(this);' onmouseout='dehiliteDiv(this);'>{1}</span>", className, EscapeQuotes(a), MakeId(a)));
                }
                return sb.ToString();
            }
        }
        private string MakeComposer()
        {
            // Always returns "".
            return "";
        }

        private string MakeAlbumTitle(Album p)
        {
            string name = p.Name == "" ? noalbumText : p.Name;
            // Reads the first track's row, so the album must have at least one track. The
            // subheader is appended only when it is set and not empty.
            MusicDB.TrackRow trow = p.Tracks()[0].TrackRow;
            if (!trow.IsAlbumSubheaderNull() && trow.AlbumSubheader != "")
            {
                name += string.Format("<span class='albumSubheader'>{0}</span>", trow.AlbumSubheader);
            }
            return name;
        }

        private string MakeAlbumLink(string albumName, string albumKey)
        {
            if (albumName == "")
            {
                return noalbumText;
            }
            else
            {
                // The album key is placed inside a single-quoted script string.
                return "<span class='albumLink' title='Album Page' onclick=\"window.external.GoAlbum('" + albumKey + "');\" onmouseover='hiliteDiv(this);' onmouseout='dehiliteDiv(this);'>" + albumName + "</span>";
            }
        }

        public void RegisterFileSpec(string fs)
        {
            // MakeCover passes fileSpec on to GetCover.
            fileSpec = fs;
        }

        private string MakeCover(Album p)
        {
            bool fullsize = false;
            Image bitmap = AlbumDataManager.GetCover(p , true, false,true, fileSpec, true);
            Image imageThumb;
            if (bitmap != null)
            {
                // The thumbnail is 256 wide, with its height kept in ratio by integer division: a
                // 500 x 400 cover gives 256 x 204.
                imageThumb = Imaging.GenerateThumbnail(bitmap, new Size(256, (256 * bitmap.Height) / bitmap.Width), false, Color.FromArgb(227, 233, 220), Color.FromArgb(150, 177, 177, 177), MyMusic.Rounded ? 0 : 1 );
                // The hover preview is offered only when both sides exceed 256.
                fullsize = (bitmap.Width > 256) && (bitmap.Height > 256);
            }
            else if (AlbumDataManager.CoverCached(p) == 2)
            {
                // When CoverCached gives 2, the cover is loaded from CoverFile through
                // GetImageFromURL at a fixed 256 x 256; otherwise the blank disc image stands in.
                imageThumb = Imaging.GenerateThumbnail(Imaging.GetImageFromURL(p.CoverFile), new Size(256, 256), false, Color.FromArgb(227, 233, 220), Color.FromArgb(150, 177, 177, 177),MyMusic.Rounded ? 0 : 1);
            }
            else
            {
                imageThumb = Imaging.ApplyRoundedCorners(largeBlankCD, 0, Color.FromArgb(150, 177, 177, 177));
            }
            // The Rounded setting passes 0 to the thumbnail steps above and 8 to this step.
            if (MyMusic.Rounded)
            {
                imageThumb = Imaging.ApplyRoundedCorners(imageThumb, 8, Color.FromArgb(150, 177, 177, 177));

            }
            if (MyMusic.Shadow)
            {
                imageThumb = Imaging.ApplyShadow(imageThumb, -1, -1, 5, Color.FromArgb(177, 173, 170),true);                
            }

            // The file names are fixed, so each call overwrites orig.png and reflection.png in
            // htmlFolder and the pane shows the last cover made.
            CopyUtility.CopyImageToFolder(htmlFolder,imageThumb, "orig.png",true);
            if (MyMusic.Reflection)
            {
                Image reflection = Imaging.GenerateReflection(imageThumb, 44, 4, 120);
                CopyUtility.CopyImageToFolder(htmlFolder, reflection, "reflection.png",true);
            }

            // lowsrc carries the full cover path for the hover script.
            string onmouse = fullsize ? "lowsrc=\"" + p.CoverFile + "\" onmouseover='showFullCover(this,500);' onmouseout='cancelFullCover();' " : "";
            if (MyMusic.Reflection)
            {
                return string.Format("<img {0} src='orig.png'><div class='reflection'><img src='reflection.png'></div>", onmouse);
            }
            else
            {
                return string.Format("<img {0} src='orig.png'>", onmouse);
            }
        }

         public string MakeTracks(Album p)
        {
            // Forwards to the three-argument overload with "" and 0.
            return MakeTracks(p, "", 0);
        }

    }
}
