/*
 * Builds one small scanned library of mp3 files in a temp folder, loads it as the program does,
 * and checks the HTML, CSS, images and catalogue files the page generator writes from it, then the
 * generator's filter, grouping, paging and sort rules. Load makes and scans the files only on its
 * first call, but on every call points the shared folders back at this library, reinitialises it
 * and resets the appearance. Albums writes the list header and the album page together and returns
 * the page text, which AlbumNames and GroupTitles cut into names with regular expressions.
 * Fragments collects the detail pieces the generator's background workers raise as events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Regex = System.Text.RegularExpressions.Regex;
using Match = System.Text.RegularExpressions.Match;
using System.Threading;
using System.Xml;
using MP3db;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The pages HTMLGenerator writes (album list, album, artist, track and statistics pages,
    /// thumbnails, appearance, catalogue) for a small scanned library; then the generator's filter,
    /// grouping, paging and sort rules. MyMusic is static, so these run in the "MyMusic" collection.
    /// </summary>
    [Collection("MyMusic")]
    public class PagesTests
    {
        /// <summary>
        /// Set on the first Load and kept for the whole run, so the mp3 files are made and scanned
        /// only once.
        /// </summary>
        static string root;
        /// <summary>
        /// One generator shared by every test; Fragments removes its own event handlers after each
        /// use.
        /// </summary>
        static HTMLGenerator hgen;

        /// <summary>
        /// The library (made once): full albums "Full One" (The Band, rock, 1999) and "Second"
        /// (Another Artist, jazz, 2005), the single "Single" (The Band, 1975) and the compilation
        /// "Mix" (three artists, pop, 2010); loaded as the program loads it, theme Dark.
        /// </summary>
        static HTMLGenerator Load()
        {
            if (root == null)
            {
                root = AudioFiles.TempDir("pages");
                string music = Path.Combine(root, "music");
                // The two full albums and the compilation get three tracks each, and i doubles as
                // the track number.
                for (uint i = 1; i <= 3; i++)
                {
                    AudioFiles.MakeMp3(Path.Combine(music, "Full", i + ".mp3"), "The Band", "Full One", "Song " + i, i, 1999, "Rock");
                    AudioFiles.MakeMp3(Path.Combine(music, "Second", i + ".mp3"), "Another Artist", "Second", "Tune " + i, i, 2005, "Jazz");
                    // Track i takes artist i - 1 from the array, so the album has three artists;
                    // the album artist tag is then cleared so that no single artist names the
                    // album.
                    string mix = AudioFiles.MakeMp3(Path.Combine(music, "Mix", i + ".mp3"), new[] { "Xavier", "Yvonne", "Zed" }[i - 1], "Mix", "Hit " + i, i, 2010, "Pop");
                    using (TagLib.File f = TagLib.File.Create(mix))
                    {
                        f.Tag.AlbumArtists = new string[0];
                        f.Save();
                    }
                }
                // A one-track album by the same artist as the first full album; the statistics
                // test counts it among all albums but not among full albums and compilations.
                AudioFiles.MakeMp3(Path.Combine(music, "Single", "1.mp3"), "The Band", "Single", "Lonely", 1, 1975, "Rock");
                UseFolder(root);
                MyMusic.InitDb(3, 40, false, false, null, null);
                new MP3Scanner().Scan1Folder(music, true, true, false, ".mp3", false, false, new ImportActions());
            }
            // Every call points the folders back at this library and reinitialises it, because
            // other classes in the collection move the shared folder.
            UseFolder(root);
            MyMusic.InitDb(3, 40, false, false, null, null);
            AlbumDataManager.InitAlbumDataManager(".co.uk");
            if (hgen == null)
                hgen = new HTMLGenerator("Dark");
            hgen.RegisterFileSpec("cover.* folder.* *front*.* *.png *.jpg");     // the setting fileSpec
            // Resets the appearance to theme Dark with default fonts and 100% sizes, undoing
            // whatever appearance an earlier test set.
            hgen.SetAppearance("Dark", "", 100, "", 100, "", "", 100, "", "", 100, "");
            return hgen;
        }

        /// <summary>
        /// The folders the generator and the album data take from MyMusic.SharedMusoFolder when
        /// first used (another test class may have used them with its own library first), here
        /// with this system's separator.
        /// </summary>
        static void UseFolder(string folder)
        {
            string sep = Path.DirectorySeparatorChar.ToString();
            MyMusic.SharedMusoFolder = folder;
            HTMLGenerator.musoFolder = folder + sep;
            // Pages and thumbnails share the html folder. Each folder ends with the separator
            // because file names are appended to it directly, as htmlFolder + "tag2.gif" does.
            HTMLGenerator.htmlFolder = AlbumDataManager.thumbnailFolder = Path.Combine(folder, "html") + sep;
            HTMLGenerator.themesFolder = Path.Combine(folder, "themes") + sep;
            AlbumDataManager.coverFolder = Path.Combine(folder, "covers") + sep;
        }

        /// <summary>
        /// Single throws when no album or more than one album has the name, so a missing or
        /// duplicated album fails the test.
        /// </summary>
        static Album Named(string name)
        {
            return MyMusic._allAlbums.Cast<Album>().Single(a => a.Name == name);
        }

        static string Html(string file)
        {
            return File.ReadAllText(Path.Combine(HTMLGenerator.htmlFolder, file));
        }

        static string Albums(GroupCollection.GroupField groupBy, AlbumCollection.SortField sortBy = AlbumCollection.SortField.SortbyAlbumName,
            string filter = "", int pageNo = 0, int perPage = 0, BitArray tags = null, int minRating = 0, Group hierarchyGroup = null,
            List<string> hierValues = null, ArrayList indexes = null)
        {
            List<string> levels = new List<string> { "Genre" };
            hierValues = hierValues ?? new List<string>();
            // The header is generated first and must always be written to albums_hdr.html in the
            // html folder; Genre is the only hierarchy level.
            Assert.Equal(Path.Combine(HTMLGenerator.htmlFolder, "albums_hdr.html"), hgen.GenerateHeader(groupBy, sortBy, sortBy, filter, false, levels, hierValues));
            // The 120 shows up in the page as OnLoad(120,... and in albums.js as ChangeSize(120).
            // The indexes default to an empty list.
            string path = hgen.GenerateHTML(120, filter, groupBy, AlbumCollection.SortField.SortbyAlbumName, sortBy, pageNo, perPage, tags, minRating,
                indexes ?? new ArrayList(), -1, false, levels, hierValues, hierarchyGroup, false);
            return File.ReadAllText(path);
        }

        static string[] AlbumNames(string html)
        {
            // Captures the text after each albumName div up to the next tag, in page order.
            return Regex.Matches(html, "<div class=\"albumName\">([^<]*)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        static string[] GroupTitles(string html)
        {
            // Takes the span text inside each group header, whose class attribute may carry
            // further class names.
            return Regex.Matches(html, "class='groupHeader[^']*'><span>([^<]*)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void TheAlbumListIsWrittenWithItsScriptsIndexAndThemeImages()
        {
            Load();
            string html = Albums(GroupCollection.GroupField.NoGrouping);
            // With no grouping and the default name sort, all four albums appear in name order.
            Assert.Equal(new[] { "Full One", "Mix", "Second", "Single" }, AlbumNames(html));
            Assert.Contains("OnLoad(120,0,0,0,0,", html);
            Assert.Contains("src=\"../themes/Dark/images/add_20.png\"", html);
            Assert.Contains(">F</div>", html);
            // No template placeholder may remain once the content is filled in.
            Assert.DoesNotContain("[CONTENT]", html);
            Assert.Contains("ChangeSize(120)", Html("albums.js"));
            string header = Html("albums_hdr.html");
            Assert.Contains("<div id=\"title\">Albums</div>", header);
            Assert.Contains("Please Wait", header);
            // Every local script the page references by a lower-case .js name must have been
            // written beside it.
            foreach (string script in Regex.Matches(html, "src=\"([a-z]+\\.js)\"").Cast<Match>().Select(m => m.Groups[1].Value))
                Assert.True(File.Exists(Path.Combine(HTMLGenerator.htmlFolder, script)), script);
            Assert.True(File.Exists(Path.Combine(HTMLGenerator.themesFolder, "Dark", "images", "add_20.png")));
            Assert.Contains("jQuery JavaScript Library v1.7.2", Html("jquery.js"));
        }

        [Fact]
        public void EachGroupingListsItsGroupsAndAGroupExpandsToItsAlbums()
        {
            Load();
            string artists = Albums(GroupCollection.GroupField.GroupbyArtist);
            Assert.Contains("<div id=\"title\">Artists</div>", artists);
            Assert.Contains("The Band", GroupTitles(artists));
            Assert.Contains("Another Artist", GroupTitles(artists));
            Assert.Contains("id='Xavier'", artists);          // in Other Artists
            // The numeric part of the header id whose title is the band is the group index that
            // ExpandGroup takes; expanding it lists just that artist's two albums.
            string band = Regex.Match(artists, "id='groupHeader_(\\d+)'[^>]*title='The Band'").Groups[1].Value;
            Assert.Equal(new[] { "Full One", "Single" }, AlbumNames(hgen.ExpandGroup(GroupCollection.GroupField.GroupbyArtist, int.Parse(band), "")));

            // Genre titles are compared upper-cased and sorted, so neither their case nor their
            // order on the page is asserted.
            Assert.Equal(new[] { "JAZZ", "POP", "ROCK" }, GroupTitles(Albums(GroupCollection.GroupField.GroupbyGenre)).Select(g => g.ToUpper()).OrderBy(g => g).ToArray());
            Assert.Equal(new[] { "1999", "2005", "2010" }, GroupTitles(Albums(GroupCollection.GroupField.GroupbyYear)).OrderBy(g => g));    // the single alone makes no group
            Assert.Contains("Months Added", Albums(GroupCollection.GroupField.GroupbyMonthAdded));
            // Each person grouping titles its page with what GetTitle returns for that grouping.
            foreach (GroupCollection.GroupField person in new[] { GroupCollection.GroupField.GroupByComposer, GroupCollection.GroupField.GroupByBand,
                GroupCollection.GroupField.GroupByConductor, GroupCollection.GroupField.GroupBySoloist })
                Assert.Contains("<div id=\"title\">" + hgen.GetTitle(person) + "</div>", Albums(person));

            // Hierarchical mode pages one group found in the genre groups, and the level values
            // make the header text Genre: Rock.
            Group rock = MyMusic._genreGroups.FindGroup("ROCK");
            string hier = Albums(GroupCollection.GroupField.Hierarchical, hierarchyGroup: rock, hierValues: new List<string> { "Rock" });
            Assert.Contains("<div id=\"headerText\">Genre: Rock</div>", hier);
            Assert.Equal(new[] { "Full One", "Single" }, AlbumNames(hier));
        }

        /// <summary>Runs a detail worker and collects the fragments it raises until DONE.</summary>
        static Dictionary<string, string> Fragments(Action start)
        {
            // The workers raise events on other threads, so every write locks the dictionary; a
            // later fragment with the same tag replaces the earlier one.
            Dictionary<string, string> got = new Dictionary<string, string>();
            // Set when the DONE fragment arrives, which ends the wait.
            ManualResetEvent done = new ManualResetEvent(false);
            Action<string, string> add = (tag, html) => { lock (got) got[tag] = html; if (tag == "DONE") done.Set(); };
            DivContentHandler album = (s, e) => add(e.htmlTag, e.htmContent);
            ArtistDivContentHandler other = (s, e) => add(e.htmlTag, e.htmContent);
            // Album and artist fragment events feed the same collector, and both handlers are
            // removed before returning so they do not fire in later tests.
            hgen.DivContentFetched += album;
            hgen.ArtistDivContentFetched += other;
            using (new WebServicesStandIn())
            {
                using (new InOrderReports())
                    start();
                // The wait for DONE stays inside the outer using block, so the workers finish
                // before that object is disposed; with no DONE within 60 seconds the test fails.
                Assert.True(done.WaitOne(60000));
            }
            hgen.DivContentFetched -= album;
            hgen.ArtistDivContentFetched -= other;
            return got;
        }

        [Fact]
        public void TheAlbumPageAndItsDetailFragments()
        {
            Load();
            Album full = Named("Full One");
            // AlbumHTML returns the path of the page it wrote; the page holds a div for each
            // detail, and the fragments raised later carry the same ids as tags.
            string page = File.ReadAllText(hgen.AlbumHTML(full.Id));
            Assert.Contains("id=\"album\">Full One <span class=\"year\">(1999)</span>", page);
            Assert.Contains("onclick='clickArtist(this);'", page);
            Assert.Contains("3 tracks", page);
            Assert.Contains("OnLoad(\"" + full.Id + "\",1)", page);
            foreach (string div in new[] { "tracks", "cover", "otherAlbums", "albumInfo", "reviews", "links", "amazonTracks", "lyrics", "otherAlbums2", "artistInfo", "wiki" })
                Assert.Contains("id=\"" + div + "\"", page);

            // GetAlbumDetail raises one fragment per detail div, keyed by the div id, and ends
            // with DONE.
            Dictionary<string, string> got = Fragments(() => hgen.GetAlbumDetail(full.Id, -1, 1));
            Assert.Contains("Song 2", got["tracks"]);
            Assert.Contains("window.external.PlayAlbum(\"" + full.Id + "\",1)", got["tracks"]);
            // The other albums fragment lists the artist's single.
            Assert.Contains("Single", got["otherAlbums"]);
            Assert.Contains("Google Image Search", got["links"]);
            Assert.Equal("Done.", got["DONE"]);
        }

        [Fact]
        public void TheArtistPageInEachSortAndItsDetail()
        {
            Load();
            // The second argument picks one of the three artist page sorts; 1 is written into the
            // page as artistSort = 1.
            string covers = File.ReadAllText(hgen.ArtistHTML("The Band", 0));
            Assert.Contains("All Tracks", covers);
            // The artist has four tracks: three on the full album and one on the single.
            Assert.Contains("Total of 4 Tracks", covers);
            string byName = File.ReadAllText(hgen.ArtistHTML("The Band", 1));
            Assert.Contains("As Titled Artist", byName);
            Assert.Contains("var artistSort = 1;", byName);
            Assert.True(byName.IndexOf("Full One") < byName.IndexOf(">Single<"));
            string byYear = File.ReadAllText(hgen.ArtistHTML("The Band", 2));
            Assert.True(byYear.IndexOf("Full One") < byYear.IndexOf(">Single<"));     // newest first
            // ReverseArtistSort is static, so it is cleared right after the page is written and
            // before any assert could fail and leave it set.
            HTMLGenerator.ReverseArtistSort = true;
            byYear = File.ReadAllText(hgen.ArtistHTML("The Band", 2));
            HTMLGenerator.ReverseArtistSort = false;
            Assert.True(byYear.IndexOf("Full One") > byYear.IndexOf(">Single<"));
            // The reversed page passes the reversal to its script as ordReverse.
            Assert.Contains("var ordReverse = 1;", byYear);

            Assert.Equal("Done.", Fragments(() => hgen.GetArtistDetail("The Band"))["DONE"]);
        }

        [Fact]
        public void TheTrackPageAndTheStatisticsPage()
        {
            Load();
            Track[] tracks = Named("Full One").Tracks();
            // Ratings are set on two tracks; the page shows a star image named after the rating,
            // so 7 gives star7.png.
            tracks[0].Rating = 10;
            tracks[1].Rating = 7;
            string np = File.ReadAllText(hgen.TrackHTML(tracks[1]));
            Assert.Contains("id=\"track\">Song 2 <span class=\"year\">(1999)</span>", np);
            Assert.Contains("<img src='star7.png'", np);
            Assert.Contains("from the album<div id='albumTitle'><span class='albumLink'", np);
            Assert.Contains("<div id='lyrics'>", np);
            // The star image is written into the html folder beside the page.
            Assert.True(File.Exists(Path.Combine(HTMLGenerator.htmlFolder, "star7.png")));

            string stats = File.ReadAllText(hgen.StatsHTML());
            // Reads the number in the count cell that follows a given row label; thousands
            // separators are allowed.
            Func<string, string> count = label => Regex.Match(stats, ">" + Regex.Escape(label) + "</td><td class='count'>\\s*([\\d,]+)<").Groups[1].Value;
            // Ten tracks: three each on the two full albums and the compilation, plus the single.
            Assert.Equal("10", count("Tracks"));
            Assert.Equal("2", count("Rated tracks"));
            // The two full albums and the compilation make three; the single counts only among all
            // four albums.
            Assert.Equal("3", count("Albums (full albums and compilations)"));
            // Only the first full album has rated tracks, and not all three of them, so it is the
            // one partly rated album.
            Assert.Equal("1", count("Partly rated albums"));
            Assert.Equal("1", count("Compilations"));
            Assert.Equal("4", count("All albums"));
            Assert.Contains("style='width:20%'", stats);      // 2 of 10 tracks rated
            // No template brace may remain unfilled.
            Assert.DoesNotContain("{", stats);
        }

        [Fact]
        public void ThumbnailsAreDrawnOnceForEachSize()
        {
            Load();
            // The thumbnail size is a generator setting, so it is set to 64 here and set back to
            // 48 in finally whatever the asserts do.
            hgen.RegisterThumbSize(64);
            try
            {
                // The generic thumbnail's file name carries the theme and the size.
                string blank = HTMLGenerator.GenericThumbnail();
                Assert.EndsWith("blankCDDark64.png", blank);
                // The text thumbnail is saved under the album's own thumbnail name for size 64; it
                // has the blank one's pixel size but different content.
                string text = HTMLGenerator.GenerateTextThumbnail(Named("Second"));
                Assert.Equal(Named("Second").NewThumbnailFileName(64), text);
                using (Image b = Image.FromFile(blank))
                using (Image t = Image.FromFile(text))
                {
                    Assert.Equal(b.Size, t.Size);
                }
                Assert.NotEqual(File.ReadAllBytes(blank), File.ReadAllBytes(text));
                // After a short pause, a second call must return the same path without rewriting
                // the file; the 20 ms sleep makes any rewrite show up as a later write time.
                DateTime written = File.GetLastWriteTimeUtc(text);
                Thread.Sleep(20);
                Assert.Equal(text, HTMLGenerator.GenerateTextThumbnail(Named("Second")));
                Assert.Equal(written, File.GetLastWriteTimeUtc(text));
            }
            finally
            {
                hgen.RegisterThumbSize(48);
            }
        }

        [Fact]
        public void AppearanceWritesTheStyleSheetsAndStarImages()
        {
            Load();
            // Each font, size and case argument ends up as its own rule in albums.css, which the
            // asserts below look for.
            hgen.SetAppearance("Dark", "Verdana", 120, "Arial", 100, "UPPER", "Tahoma", 150, "lower", "", 100, "");
            string albums = Html("albums.css");
            Assert.Contains(".artistName { display: block; font-size: 100%; font-size: 150%; }", albums);
            Assert.Contains("font-family:Tahoma;", albums);
            Assert.Contains("text-transform:lowercase;", albums);
            Assert.Contains("font-family:Arial;", albums);
            Assert.Contains("text-transform:uppercase;", albums);
            Assert.Contains("/*ALBUMFONT*/", albums);
            // The body size of 120 is written as 96%, not 120%.
            Assert.Contains("body { font-family:Verdana; font-size: 96%; }", albums);
            Assert.Contains("font-size: 225%;", Html("album.css"));          // artist 150 x 150%
            // The star image for rating 10 is 80 by 16.
            using (Image star = Image.FromFile(Path.Combine(HTMLGenerator.htmlFolder, "star10.png")))
                Assert.Equal(new Size(80, 16), star.Size);
            Assert.True(File.Exists(Path.Combine(HTMLGenerator.htmlFolder, "zoom.cur")));

            // a background image for the theme, with its opacity, replaces the page-enter effect
            File.WriteAllBytes(Path.Combine(HTMLGenerator.htmlFolder, "bg_Dark.png"), File.ReadAllBytes(Path.Combine(HTMLGenerator.htmlFolder, "star0.png")));
            File.WriteAllText(Path.Combine(HTMLGenerator.htmlFolder, "bg_Dark.txt"), "40");
            try
            {
                hgen.SetAppearance("Dark", "", 100, "", 100, "", "", 100, "", "", 100, "");
                Assert.Contains("background-image: url('bg_Dark.png');", Html("base.css"));
                Assert.Contains("opacity:0.4;", Html("base.css"));
                Assert.DoesNotContain("Page-Enter", Albums(GroupCollection.GroupField.NoGrouping));
            }
            finally
            {
                // Both files are removed and the appearance is written again, so the pages get the
                // page-enter effect back for the last assert and later tests.
                File.Delete(Path.Combine(HTMLGenerator.htmlFolder, "bg_Dark.png"));
                File.Delete(Path.Combine(HTMLGenerator.htmlFolder, "bg_Dark.txt"));
                hgen.SetAppearance("Dark", "", 100, "", 100, "", "", 100, "", "", 100, "");
            }
            Assert.Contains("Page-Enter", Albums(GroupCollection.GroupField.NoGrouping));
        }

        /// <summary>
        /// With html false, WriteXml writes only the XML catalogue; with true it also writes the
        /// HTML page. With cancel set, the handler sets CatalogGenerationCancel at the first report
        /// of 5% or more, which aborts the run.
        /// </summary>
        static List<ProgressEventArgs> Catalog(bool html, bool cancel = false)
        {
            List<ProgressEventArgs> progress = new List<ProgressEventArgs>();
            CatalogPercentCompletedHandler h = (s, e) => { progress.Add(e); if (cancel && e.percentComplete >= 5) hgen.CatalogGenerationCancel = true; };
            hgen.CatalogPercentCompleted += h;
            hgen.WriteXml(html, "", null, 0, true, false, false, false, false, true, false, false, false, true, true, true, true, false, true, false, "My Music", "Default");
            hgen.CatalogPercentCompleted -= h;
            return progress;
        }

        [Fact]
        public void TheCatalogueInXmlAndHtmlWithProgressAndCancel()
        {
            Load();
            Named("Full One").Tracks()[0].Rating = 9;
            // The catalogue generator is used only for its folder, theme list and XML path.
            CatGen.GenerateCatalog gc = new CatGen.GenerateCatalog("muso", false, false, false);
            Assert.Equal(new List<string> { "Default" }, gc.GetThemes());
            string page = Path.Combine(gc.CatalagFolder, "catalog.html");
            // The old page is deleted first, so its absence after the XML-only run and its
            // presence after the HTML run both carry meaning.
            File.Delete(page);

            List<ProgressEventArgs> progress = Catalog(false);
            Assert.Equal("Completed", progress.Last().statusMsg);
            Assert.Equal(100, progress.Last().percentComplete);
            // Progress never goes down: the reported percentages equal the same sequence sorted.
            Assert.Equal(progress.Select(p => p.percentComplete).OrderBy(p => p), progress.Select(p => p.percentComplete));
            XmlDocument xml = new XmlDocument();
            xml.Load(gc.XmlPath);
            Assert.Equal("My Music", xml.SelectSingleNode("/Catalog/@title").Value);
            XmlNode full = xml.SelectSingleNode("/Catalog/Artist[Name='The Band']/Album[Name='Full One']");
            Assert.Equal("1999", full.SelectSingleNode("Year").InnerText);
            Assert.Equal("FullAlbum", full.SelectSingleNode("@albumCategory").Value);
            Assert.Equal("Song 1", full.SelectSingleNode("Tracks/Grouping/Track[TrackNumber='1']/Name").InnerText);
            // A rating of 9 is written as four and a half stars, one star for every two rating
            // points.
            Assert.Equal("****½", full.SelectSingleNode("Tracks/Grouping/Track[1]/Rating").InnerText);
            Assert.NotNull(full.SelectSingleNode("Image"));
            Assert.False(File.Exists(page));

            Catalog(true);
            string html = File.ReadAllText(page);
            Assert.Contains("<h1 id='catalogTitle'>My Music</h1>", html);
            Assert.Contains("onclick=\"return showGroup('B');\">B</a>", html);
            Assert.Contains("<span class='albumName'>Full One</span> <span class='year'>(1999)</span>", html);
            // In HTML the half star is written as the entity &#189;.
            Assert.Contains("<div class='track'><span class='trackNumber'>1</span> <span class='trackName'>Song 1</span> <span class='rating'>****&#189;</span></div>", html);
            Assert.Contains("<span class='contributor'>Yvonne</span>: <span class='trackName'>Hit 2</span>", html);
            Assert.True(File.Exists(Path.Combine(gc.CatalagFolder, "catalog.css")));
            // The cover path in the page is URL-escaped, so it is unescaped before checking that
            // the copied image exists.
            string cover = Regex.Match(html, "<img class='cover' src='(images/[^']+)'").Groups[1].Value;
            Assert.True(File.Exists(Path.Combine(gc.CatalagFolder, Uri.UnescapeDataString(cover))), cover);

            File.Delete(page);
            // The cancelled HTML run ends with Aborted and leaves no page behind.
            progress = Catalog(true, true);
            Assert.Equal("Aborted", progress.Last().statusMsg);
            Assert.False(File.Exists(page));
        }

        [Fact]
        public void FilterTermsCombineAsOrAndNotPhrasesAndFields()
        {
            Load();
            // An album matches when AlbumFiltered is true for the filter text with no tags and no
            // minimum rating; names are sorted so that order plays no part.
            Func<string, string[]> match = filter => MyMusic._allAlbums.Cast<Album>().Where(a => HTMLGenerator.AlbumFiltered(a, filter, null, 0)).Select(a => a.Name).OrderBy(n => n).ToArray();
            // A plain word matches part of the artist name regardless of case.
            Assert.Equal(new[] { "Full One", "Single" }, match("band"));
            // A leading minus excludes the albums that match the word.
            Assert.Equal(new[] { "Full One", "Mix", "Single" }, match("-another"));
            // A bar between terms matches either one.
            Assert.Equal(new[] { "Mix", "Second" }, match("Second|Mix"));
            // Quotes make the two words one phrase.
            Assert.Equal(new[] { "Second" }, match("\"Another Artist\""));
            // Two bare words must both match one album, and none has both.
            Assert.Empty(match("Another Band"));
            Assert.Equal(new[] { "Second" }, match("Year:2005"));
            Assert.Equal(new[] { "Mix" }, match("Genre:Pop"));
            Assert.Equal(new[] { "Single" }, match("Decade:1970's"));
            Assert.Equal(new[] { "Second" }, match("Tune"));            // a track's name

            // tags: any tag of a group of 16, every group set; ratings: the album's best track
            Named("Second").Tracks()[0].SetTagNo(1, true);
            Named("Mix").Tracks()[0].SetTagNo(2, true);
            Named("Mix").Tracks()[1].SetTagNo(17, true);
            Named("Full One").Tracks()[2].Rating = 8;
            // Bit i of the array stands for tag i + 1: bits 0 and 1 ask for tags 1 and 2, both in
            // the first group of 16, so an album with either of them matches.
            BitArray tags = new BitArray(64);
            tags[0] = tags[1] = true;
            Assert.Equal(new[] { "Mix", "Second" }, MyMusic._allAlbums.Cast<Album>().Where(a => HTMLGenerator.AlbumFiltered(a, "", tags, 0)).Select(a => a.Name).OrderBy(n => n));
            // Bit 16 is tag 17, in the second group, and every group asked for must be met; only
            // the compilation has both tag 2 and tag 17.
            tags[16] = true;
            Assert.Equal(new[] { "Mix" }, MyMusic._allAlbums.Cast<Album>().Where(a => HTMLGenerator.AlbumFiltered(a, "", tags, 0)).Select(a => a.Name));
            // A minimum rating of 8 leaves only the album whose best track is rated 8.
            Assert.Equal(new[] { "Full One" }, MyMusic._allAlbums.Cast<Album>().Where(a => HTMLGenerator.AlbumFiltered(a, "", null, 8)).Select(a => a.Name));

            // Filter and rating apply together; the subtitle shows the minimum of 7 halved, as 3.5
            // stars.
            string html = Albums(GroupCollection.GroupField.NoGrouping, filter: "band", minRating: 7);
            Assert.Equal(new[] { "Full One" }, AlbumNames(html));
            Assert.Contains("<div id=\"subtitle\"> sorted by Name, filtered by &quot;band&quot; (3.5 stars)</div>", html);
            // A filter matching a track name keeps only the artist group that holds that album.
            Assert.Equal(new[] { "Another Artist" }, GroupTitles(Albums(GroupCollection.GroupField.GroupbyArtist, filter: "tune")));
        }

        [Fact]
        public void PagingShowsOnePageWithLinksToTheOthers()
        {
            Load();
            // At one album per page, in name order Full One, Mix, Second, Single, page 2 holds
            // just the second album.
            string html = Albums(GroupCollection.GroupField.NoGrouping, pageNo: 2, perPage: 1);
            Assert.Equal(new[] { "Mix" }, AlbumNames(html));
            Assert.Contains("<span class='radio_selected' title='Page 2 (albums 2 to 2)'>2</span>", html);
            // Four albums at one per page give four page links.
            Assert.Contains("onclick='ShowSet(4)'>4</span>", html);
            Assert.Contains("onclick='ShowSet(1)' title='Previous Page'", html);
            Assert.Contains("onclick='ShowSet(3)' title='Next Page'", html);
            Assert.Contains("title='Show All 4 Albums on one scrolling Page'", html);
            // The last page has no next link, and neither page 0 nor a grouped list shows a pager.
            Assert.DoesNotContain("Next Page", Albums(GroupCollection.GroupField.NoGrouping, pageNo: 4, perPage: 1));
            Assert.DoesNotContain("Page:", Albums(GroupCollection.GroupField.NoGrouping, pageNo: 0, perPage: 1));
            Assert.DoesNotContain("Page:", Albums(GroupCollection.GroupField.GroupbyArtist, pageNo: 1, perPage: 1));
        }

        [Fact]
        public void SortOrdersOrderTheAlbumsAndLabelTheIndex()
        {
            Load();
            string byYear = Albums(GroupCollection.GroupField.NoGrouping, AlbumCollection.SortField.SortbyYear);
            Assert.Contains("<div id=\"subtitle\"> sorted by Year</div>", byYear);
            // Sorted by year, the index shows decades with a title and years with their own title.
            Assert.Contains("title='Decade 1970s'>70&#39;s</div>", byYear);
            Assert.Contains("title='Year 2010'>2010</div>", byYear);
            string byArtist = Albums(GroupCollection.GroupField.NoGrouping, AlbumCollection.SortField.SortbyArtist);
            // Sorted by artist, the compilation's index entry is an asterisk and the compilation
            // sorts last.
            Assert.Contains("title='Compilations'>*</div>", byArtist);
            Assert.Equal("Mix", AlbumNames(byArtist).Last());
            // An index list limits the page to the albums under that entry; here only the single
            // is left.
            string[] names = AlbumNames(Albums(GroupCollection.GroupField.NoGrouping, AlbumCollection.SortField.SortbyYear, indexes: new ArrayList { "b0102" }));
            Assert.Equal(new[] { "Single" }, names);
            // ReverseOrder is static, so it is cleared in finally whatever the asserts do.
            AlbumCollection.ReverseOrder = true;
            try
            {
                string reversed = Albums(GroupCollection.GroupField.NoGrouping);
                Assert.Equal(new[] { "Single", "Second", "Mix", "Full One" }, AlbumNames(reversed));
                // The index letters reverse along with the albums.
                Assert.True(reversed.IndexOf(">S</div>") < reversed.IndexOf(">F</div>"));
            }
            finally
            {
                AlbumCollection.ReverseOrder = false;
            }
        }
    }
}
