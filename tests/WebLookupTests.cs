/*
 * Runs the library's web lookups against a local web services process whose data decides every
 * expected string. The lookups cover covers, Last.fm album and artist data, similar artists,
 * Amazon matches and the HTML detail pages. One WebServicesStandIn serves the whole class as an
 * xUnit class fixture. It becomes the process-wide proxy and, through a settings value that is put
 * back straight away, AlbumDataManager's Amazon endpoint. The test class constructor runs before
 * each test: it points MyMusic and the cover and HTML folders at a new temporary folder and writes
 * the MP3s, and each test then calls Load to scan them. InOrderReports makes background progress
 * reports arrive in the order they are posted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using MP3db;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The web services stand-in (stubs/webservices) on 127.0.0.1, a free port: the process's web
    /// proxy while it runs, and the Amazon endpoint (the MP3db setting NewWebServiceURL).
    /// Its https certificate must be trusted first: stubs/webservices/setup-cert.sh (.ci/run does it).
    /// </summary>
    public sealed class WebServicesStandIn : StandInProcess
    {
        /// <summary>
        /// The proxy in force before this one; Dispose puts it back.
        /// </summary>
        readonly IWebProxy oldProxy;

        public WebServicesStandIn()
            : base("web services", Path.Combine("webservices", "standin.py"), "--port 0")
        {
            oldProxy = WebRequest.DefaultWebProxy;
            // The second argument, true, bypasses the proxy for local addresses. The Amazon
            // endpoint on localhost is therefore reached directly, while requests to other hosts
            // go through the process.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port, true);
        }

        /// <summary>
        /// Points AlbumDataManager's Amazon endpoint at the stand-in through the setting, which is
        /// put back at once so that no settings file keeps this port.
        /// </summary>
        public void InitAlbumDataManager()
        {
            // InitAlbumDataManager reads the setting during the call, and afterwards the old value
            // is restored. The .co.uk argument matches the store links and pound prices that the
            // album detail test expects.
            string old = AmazonUrl;
            AmazonUrl = "https://localhost:" + Port + "/onca/soap?Service=AWSECommerceService";
            AlbumDataManager.InitAlbumDataManager(".co.uk");
            AmazonUrl = old;
        }

        /// <summary>The internal MP3db setting NewWebServiceURL.</summary>
        static string AmazonUrl
        {
            get { return (string)Setting.GetValue(Settings); }
            set { Setting.SetValue(Settings, value); }
        }

        static System.Reflection.PropertyInfo Setting
        {
            // The property is looked up by name. If no property has that name, GetProperty returns
            // null and both accessors throw.
            get { return Settings.GetType().GetProperty("NewWebServiceURL"); }
        }

        static object Settings
        {
            // MP3db's settings class is reached by reflection through its assembly. Default is
            // static, hence GetValue(null).
            get { return typeof(AlbumDataManager).Assembly.GetType("MP3db.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        public override void Dispose()
        {
            if (Port > 0)
                WebRequest.DefaultWebProxy = oldProxy;
            base.Dispose();
        }
    }

    /// <summary>
    /// Makes background workers started while it is current report their progress in the order
    /// they make it, as the form's message loop would; without a context the reports reach the
    /// thread pool in any order, and DONE may overtake the last fragment.
    /// </summary>
    public sealed class InOrderReports : SynchronizationContext, IDisposable
    {
        /// <summary>
        /// Read when the object is built, before the constructor makes this the current context.
        /// </summary>
        readonly SynchronizationContext old = Current;

        public InOrderReports()
        {
            SetSynchronizationContext(this);
        }

        /// <summary>
        /// Runs the callback at once on the posting thread instead of queuing it, so reports are
        /// handled in the order they are posted.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            d(state);
        }

        /// <summary>
        /// Restores the context that was current before, which is what a using block around this
        /// relies on.
        /// </summary>
        public void Dispose()
        {
            SetSynchronizationContext(old);
        }
    }

    /// <summary>
    /// Covers, album and artist details, Amazon matches and their caches, looked up on the
    /// stand-in's data (stubs/webservices/data.json) for a library of its albums.
    /// </summary>
    [Collection("MyMusic")]
    public class WebLookupTests : IClassFixture<WebServicesStandIn>
    {
        /// <summary>
        /// Each row holds the artist, the album and then the tracks. A track's number is its place
        /// after the first two fields, so Northern Coast gets 1 Tide Tables.mp3 to 3 Northern
        /// Coast.mp3. Nowhere by Nobody Known is the album the tests expect to find nowhere.
        /// </summary>
        static readonly string[][] Library =
        {
            new[] { "Harbour Lights", "Northern Coast", "Tide Tables", "Lighthouse Keeper", "Northern Coast" },
            new[] { "Harbour Lights", "Tidewater", "Slack Water", "Gulls", "Ebb" },
            new[] { "Velvet Orchard", "Slow Bloom", "Apple Blossom", "Greenhouse", "Seeds" },
            new[] { "Glass Meridian", "Prism Years", "Refraction", "Spectrum", "Lens" },
            new[] { "Nobody Known", "Nowhere", "One", "Two", "Three" },
        };

        string root, music;

        /// <summary>
        /// xUnit builds this class afresh for each test, so every test gets a new folder and
        /// library while sharing the one fixture process.
        /// </summary>
        public WebLookupTests(WebServicesStandIn standIn)
        {
            root = AudioFiles.TempDir("muso");
            music = Path.Combine(root, "music");
            MyMusic.SharedMusoFolder = root;
            // The thumbnail and HTML folders are the same folder, which is where ClearThumbnails
            // later has to leave star5.png in place.
            AlbumDataManager.coverFolder = Path.Combine(root, "covers") + Path.DirectorySeparatorChar;
            AlbumDataManager.thumbnailFolder = HTMLGenerator.htmlFolder = Path.Combine(root, "html") + Path.DirectorySeparatorChar;
            // Art is not copied into album folders unless a test turns it on.
            MyMusic.CopyArt = false;
            MyMusic.InitDb(1, 0, false, false, null, null);
            foreach (string[] a in Library)
            {
                // The loop starts at 2 to skip the artist and album, giving track numbers 1 to 3
                // and the year 2004 on every file.
                for (int i = 2; i < a.Length; i++)
                    AudioFiles.MakeMp3(Path.Combine(music, a[0], a[1], (i - 1) + " " + a[i] + ".mp3"), a[0], a[1], a[i], (uint)(i - 1), 2004);
            }
            // Every test points AlbumDataManager at the fixture's port again, after its folders
            // have been replaced.
            standIn.InitAlbumDataManager();
        }

        /// <summary>Scans and collates the library's files.</summary>
        void Load()
        {
            // Scans the files and requires an empty result. InitDb runs again afterwards, and from
            // then on _allAlbums holds the scanned albums.
            Assert.Equal("", new MP3Scanner().Scan1Folder(music, true, true, false, ".mp3", false, false, new ImportActions()));
            MyMusic.InitDb(3, 40, false, false, null, null);
        }

        static Album A(string name)
        {
            // Single fails the test if the name matches no album or more than one.
            return MyMusic._allAlbums.Single(a => a.Name == name);
        }

        static Color Colour(string file)
        {
            // Samples the centre pixel, away from any edge.
            using (Bitmap b = new Bitmap(file))
                return b.GetPixel(b.Width / 2, b.Height / 2);
        }

        static void AssertNear(Color expected, Color actual)
        {
            // Passes when the summed channel differences are under 30; for example, 255,0,0
            // against 250,8,3 gives 16 and passes.
            Assert.True(Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B) < 30, expected + " / " + actual);
        }

        static string Amazon(Album a)
        {
            string reviews, links, tracks;
            // Only the links part of the reply is used; the reviews and tracks are discarded.
            AlbumDataManager.GetAmazonAlbumData(a.TitledArtists, a.Name, a.Id, out reviews, out links, out tracks, 7);
            return links;
        }

        [Fact]
        public void GetCoverFindsArtOnLastFmAndCachesCoverAndThumbnail()
        {
            Load();
            Album a = A("Slow Bloom");
            // 0 means nothing is cached yet.
            Assert.Equal(0, AlbumDataManager.CoverCached(a));

            using (Image cover = AlbumDataManager.GetCover(a, true, false, true, "folder.*", true))
            {
                // The cover is 300 wide, the size of the Last.fm image in the data.
                Assert.Equal(300, cover.Width);
            }
            // 1 means a cover file is now cached, and a thumbnail has been made from it.
            Assert.Equal(1, AlbumDataManager.CoverCached(a));
            Assert.True(File.Exists(a.NewThumbnailFileName(HTMLGenerator.thumbSize)));
            ReferenceDB.AlbumRow r = MyMusic.GetAlbumRow(a.Id);
            // Both image addresses and the local file go into the album's reference row, and the
            // row is marked as searched.
            Assert.Equal("http://userserve-ak.last.fm/serve/300x300/velvet-orchard-slow-bloom.png", r.largeImageUrl);
            Assert.Equal("http://userserve-ak.last.fm/serve/126/velvet-orchard-slow-bloom.png", r.smallImageUrl);
            Assert.Equal(a.NewCoverFileName(), r.LocalImagePath);
            Assert.True(r.CoverSearched);
        }

        [Fact]
        public void GetCoverTakesFolderArtThenTheTagsThenLastFmThenAmazonAndRemembersNotFound()
        {
            // Northern Coast has a folder image and Tidewater an embedded one; Last.fm has both.
            using (Bitmap b = new Bitmap(40, 40))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.Blue);
                // A blue folder.jpg placed next to Northern Coast's files.
                b.Save(Path.Combine(music, "Harbour Lights", "Northern Coast", "folder.jpg"), ImageFormat.Jpeg);
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.Red);
                MemoryStream png = new MemoryStream();
                b.Save(png, ImageFormat.Png);
                using (TagLib.File f = TagLib.File.Create(Path.Combine(music, "Harbour Lights", "Tidewater", "1 Slack Water.mp3")))
                {
                    // The same bitmap, turned red, is embedded as a PNG front cover in Tidewater's
                    // first file.
                    f.Tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(png.ToArray())) { Type = TagLib.PictureType.FrontCover, MimeType = "image/png" } };
                    f.Save();
                }
            }
            // The scan runs after the art is in place, so the tags are read with the picture in
            // them.
            Load();

            Album folder = A("Northern Coast"), tag = A("Tidewater"), amazon = A("Prism Years"), none = A("Nowhere");
            AlbumDataManager.GetCover(folder, true, false, true, "cover.* folder.*", true);
            // The folder image is taken ahead of Last.fm and is copied byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(music, "Harbour Lights", "Northern Coast", "folder.jpg")), File.ReadAllBytes(folder.NewCoverFileName()));
            AlbumDataManager.GetCover(tag, true, false, true, "cover.* folder.*", true);
            // The embedded picture is taken ahead of Last.fm. It is checked by colour, since the
            // cached cover need not have the same bytes.
            AssertNear(Color.Red, Colour(tag.NewCoverFileName()));

            // Last.fm has no art for Prism Years: Amazon's image addresses are cached, not the image.
            Assert.Null(AlbumDataManager.GetCover(amazon, true, false, true, "folder.*", true));
            // 2 means only Amazon's image addresses are cached, so GetCover returns null.
            Assert.Equal(2, AlbumDataManager.CoverCached(amazon));
            Assert.Equal("http://ecx.images-amazon.com/images/I/B00GM00001._SL500_.png", amazon.CoverFile);
            // Amazon's smaller image address is stored as the album row's smallImageUrl.
            Assert.Equal("http://ecx.images-amazon.com/images/I/B00GM00001._SL160_.png", MyMusic.GetAlbumRow(amazon.Id).smallImageUrl);

            // Found nowhere: searched, and not searched again unless asked to retry.
            Assert.Null(AlbumDataManager.GetCover(none, true, false, true, "folder.*", true));
            // -1 means the album was searched for and found nowhere.
            Assert.Equal(-1, AlbumDataManager.CoverCached(none));
            // A second call with the same arguments still returns null and leaves largeImageUrl
            // empty.
            Assert.Null(AlbumDataManager.GetCover(none, true, false, true, "folder.*", true));
            Assert.Equal("", MyMusic.GetAlbumRow(none.Id).largeImageUrl);
        }

        [Fact]
        public void CachedArtIsCopiedToTheAlbumFolderRegeneratedAndCleared()
        {
            Load();
            // From here on, covers are also copied into each album's root folder as musoCover.jpg.
            MyMusic.CopyArt = true;
            Album lastfm = A("Slow Bloom"), amazon = A("Prism Years");
            AlbumDataManager.GetCover(lastfm, true, false, true, "folder.*", true);
            AlbumDataManager.GetCover(amazon, true, false, true, "folder.*", true);
            string copied = Path.Combine(lastfm.RootFolder(), "musoCover.jpg");
            // The copy matches the cached cover exactly.
            Assert.Equal(File.ReadAllBytes(lastfm.NewCoverFileName()), File.ReadAllBytes(copied));
            File.Delete(copied);
            // CopyCachedArtwork restores the copy that was just deleted.
            AlbumDataManager.CopyCachedArtwork();
            Assert.True(File.Exists(copied));

            // Thumbnails again from the cached cover and from Amazon's image address.
            File.WriteAllText(Path.Combine(HTMLGenerator.htmlFolder, "star5.png"), "");
            // Collects the progress events. The handler is removed in finally because
            // RegenPercentCompleted is static.
            List<int> percent = new List<int>();
            RegenPercentCompletedHandler progress = (s, e) => percent.Add(e.percentComplete);
            AlbumDataManager.RegenPercentCompleted += progress;
            try { AlbumDataManager.RegenerateAllThumbnails(); }
            finally { AlbumDataManager.RegenPercentCompleted -= progress; }
            // Progress starts at 0.
            Assert.Equal(0, percent.First());
            Assert.True(File.Exists(lastfm.NewThumbnailFileName(HTMLGenerator.thumbSize)));
            Assert.True(File.Exists(amazon.NewThumbnailFileName(HTMLGenerator.thumbSize)));
            // The Amazon album's thumbnail is made from its image address and recorded in its row.
            Assert.Equal(amazon.NewThumbnailFileName(HTMLGenerator.thumbSize), MyMusic.GetAlbumRow(amazon.Id).LocalThumbnailPath);

            AlbumDataManager.ClearThumbnails();
            // ClearThumbnails removes the thumbnails and leaves star5.png.
            Assert.Equal(new[] { "star5.png" }, Directory.GetFiles(HTMLGenerator.htmlFolder).Select(Path.GetFileName).ToArray());

            // For one album, the cached cover, its copy in the album folder and its cached state
            // all go, back to 0.
            AlbumDataManager.ClearArtwork(lastfm.Id);
            Assert.False(File.Exists(lastfm.NewCoverFileName()));
            Assert.False(File.Exists(copied));
            Assert.Equal(0, AlbumDataManager.CoverCached(lastfm));

            // Without an id every album is cleared: the Amazon one returns to 0 and the cover
            // folder ends up empty.
            AlbumDataManager.ClearArtwork();
            Assert.Equal(0, AlbumDataManager.CoverCached(amazon));
            Assert.Empty(Directory.GetFiles(AlbumDataManager.coverFolder));
        }

        [Fact]
        public void AlbumDetailShowsLastFmInfoAmazonReviewsLinksTracksLyricsSimilarArtistsAndWikiPages()
        {
            Load();
            Album a = A("Northern Coast");
            Track t = a.Tracks().Single(x => x.Name == "Tide Tables");
            HTMLGenerator gen = new HTMLGenerator("Light");
            var divs = new Dictionary<string, string>();
            // The handler keeps the latest content for each div. DONE is the last report, and it
            // sets the event.
            using (var done = new ManualResetEventSlim())
            {
                // Locked because the handler can be called from worker threads.
                gen.DivContentFetched += (s, e) => { lock (divs) divs[e.htmlTag] = e.htmContent; if (e.htmlTag == "DONE") done.Set(); };
                // Reports made during this call run in the order they are posted, so DONE cannot
                // overtake a fragment.
                using (new InOrderReports())
                    gen.GetAlbumDetail(a.Id, t.TrackDatabaseID, 1);
                // Allows up to 60 s for all the lookups to finish.
                Assert.True(done.Wait(60000));
            }
            Assert.Equal("Done.", divs["DONE"]);
            Assert.Contains("recorded in a church hall over one winter", divs["albumInfo"]);
            Assert.Contains("A quiet, salt-stained debut.", divs["reviews"]);
            Assert.Contains("Every song is a small story.", divs["reviews"]);
            Assert.Contains("#1 of 3", divs["reviews"]);
            Assert.Contains("Buy on <a href=\"http://www.amazon.co.uk/dp/B00HL00001\"", divs["links"]);
            Assert.Contains("£9.99 (£6.50)", divs["links"]);
            Assert.Contains("Velvet Orchard: <a href=\"http://www.amazon.co.uk/dp/B00VO00001\"", divs["links"]);
            // Amazon's track list comes in order, together with a UseTracks control.
            Assert.Contains("[1] Tide Tables [2] Lighthouse Keeper [3] Northern Coast", divs["amazonTracks"]);
            Assert.Contains("UseTracks", divs["amazonTracks"]);
            Assert.Contains("The tide comes in<br>The tide goes out", divs["lyrics"]);
            // The track stores the whole lyrics, with <br> between lines.
            Assert.Equal("The tide comes in<br>The tide goes out<br>We wait on the shore", t.Lyrics);
            // Similar artists in the library show their albums, the others a Last.fm link; below 70% none.
            Assert.Contains("By Similar Artists", divs["otherAlbums2"]);
            Assert.Contains("Lantern Street</a>", divs["otherAlbums2"]);
            Assert.DoesNotContain("Quiet Engines", divs["otherAlbums2"]);
            Assert.Contains("Harbour Lights are a four-piece folk band", divs["artistInfo"]);
            Assert.Contains(">Northern Coast (album)</a>", divs["wiki"]);
            // avaxsearch's page gives its text, not its markup
            Assert.StartsWith("Harbour Lights - Northern Coast (2004)", AlbumDataManager.GetAvaxInfo(a));
        }

        [Fact]
        public void ArtistDetailShowsLastFmBiographyAndSimilarArtists()
        {
            Load();
            HTMLGenerator gen = new HTMLGenerator("Light");
            var divs = new Dictionary<string, string>();
            using (var done = new ManualResetEventSlim())
            {
                // Collects the divs the same way as the album page, through
                // ArtistDivContentFetched.
                gen.ArtistDivContentFetched += (s, e) => { lock (divs) divs[e.htmlTag] = e.htmContent; if (e.htmlTag == "DONE") done.Set(); };
                using (new InOrderReports())
                    gen.GetArtistDetail("Harbour Lights");
                Assert.True(done.Wait(60000));
            }
            Assert.Contains("They formed in 2001", divs["artistInfo"]);
            Assert.Contains("http://userserve-ak.last.fm/serve/126/harbour-lights.png", divs["artistInfo"]);
            // Lantern Street is included, while Quiet Engines, below the match floor, is left out.
            Assert.Contains("Lantern Street</a>", divs["otherAlbums2"]);
            Assert.DoesNotContain("Quiet Engines", divs["otherAlbums2"]);
        }

        [Fact]
        public void AWrongAmazonMatchIsExcludedUntilTheAmazonCacheIsReset()
        {
            Load();
            Album a = A("Northern Coast");
            // the album page first looks the album up on Last.fm, which makes its cache row
            string summary, info, small, large;
            AlbumDataManager.GetLastFMAlbumData(a.TitledArtists, a.Name, a.Id, out summary, out info, out small, out large, 30);
            // The first Amazon match is offered with a WrongAlbum call carrying the album id and
            // its ASIN.
            Assert.Contains("WrongAlbum('" + a.Id + "','B00HL00001')", Amazon(a));

            // Excluding that ASIN makes the lookup offer the next match, with its own price.
            MyMusic.AddASINExclude(a.Id, "B00HL00001");
            string links = Amazon(a);
            Assert.Contains("WrongAlbum('" + a.Id + "','B00HL00002')", links);
            Assert.Contains("£14.99", links);

            // The cover search skips it too, and excluding the next forgets Amazon's cover.
            Album cover = A("Prism Years");
            // Caches Amazon's cover addresses, state 2 as in the cover test.
            AlbumDataManager.GetCover(cover, true, false, true, "folder.*", true);
            MyMusic.AddASINExclude(cover.Id, "B00GM00001");
            // Excluding the ASIN of the cached cover resets the album's state to 0.
            Assert.Equal(0, AlbumDataManager.CoverCached(cover));
            AlbumDataManager.GetCover(cover, true, false, true, "folder.*", true);
            // A new search skips the excluded ASIN and finds nothing, giving -1.
            Assert.Equal(-1, AlbumDataManager.CoverCached(cover));

            // Resetting the album's Amazon cache brings the first match back.
            MyMusic.ResetAmazonCache(a.Id);
            Assert.Contains("WrongAlbum('" + a.Id + "','B00HL00001')", Amazon(a));
        }

        [Fact]
        public void LastFmRepliesAreCachedForTheGivenDaysAndNoMatchGivesNothing()
        {
            Load();
            Album a = A("Tidewater");
            string summary, info, small, large;
            // The last argument is the number of days a cached reply stays fresh; here it is 30.
            AlbumDataManager.GetLastFMAlbumData(a.TitledArtists, a.Name, a.Id, out summary, out info, out small, out large, 30);
            Assert.Equal("Tidewater is the second album by Harbour Lights.", summary);
            Assert.Equal("http://userserve-ak.last.fm/serve/300x300/harbour-lights-tidewater.png", large);

            // Fresh enough: the cache; 999 days: the cache only; older: asked again.
            ReferenceDB.AlbumRow r = MyMusic.GetAlbumRow(a.Id);
            // Marks the row so that a reply read from the cache can be told apart from a fetched
            // one.
            r.AlbumSummary = "cached";
            AlbumDataManager.GetLastFMAlbumData(a.TitledArtists, a.Name, a.Id, out summary, out info, out small, out large, 30);
            Assert.Equal("cached", summary);
            // At 31 days old, the row is fresh under a 999-day limit and stale under a 30-day one.
            r.LastFMLastChecked = DateTime.Now.AddDays(-31);
            AlbumDataManager.GetLastFMAlbumData(a.TitledArtists, a.Name, a.Id, out summary, out info, out small, out large, 999);
            Assert.Equal("cached", summary);
            AlbumDataManager.GetLastFMAlbumData(a.TitledArtists, a.Name, a.Id, out summary, out info, out small, out large, 30);
            Assert.Equal("Tidewater is the second album by Harbour Lights.", summary);
            // The refetch stamps the row with the current time.
            Assert.True(r.LastFMLastChecked > DateTime.Now.AddMinutes(-1));

            // Similar artists: the match limit, then the cached list.
            SortedList similar = AlbumDataManager.GetLastFMSimilarArtists("Harbour Lights", 70, 7);
            Assert.Equal(new[] { "Velvet Orchard", "Glass Meridian", "Lantern Street" }, similar.Values.Cast<string>().ToArray());
            // Deleting a cached row shows that the next call within 7 days reads the cache, which
            // now holds 2.
            MyMusic.ReferenceDatabase.SimilarArtist.FindByArtistKeySimilarArtistName(MyMusic.ArtistKey("Harbour Lights"), "Lantern Street").Delete();
            Assert.Equal(2, AlbumDataManager.GetLastFMSimilarArtists("Harbour Lights", 70, 7).Count);
            // refreshed into the existing row: the names and matches as Last.fm gives them
            Assert.Equal(3, AlbumDataManager.GetLastFMSimilarArtists("Harbour Lights", 70, 0).Count);
            similar = AlbumDataManager.GetLastFMSimilarArtists("Harbour Lights", 70, 7);
            Assert.Equal(new[] { "Velvet Orchard", "Glass Meridian", "Lantern Street" }, similar.Values.Cast<string>().ToArray());
            // a failed refresh keeps the cached list
            MyMusic.ReferenceDatabase.Artist.FindByArtistKey(MyMusic.ArtistKey("Harbour Lights")).SimilarArtistsLastChecked = DateTime.Now.AddDays(-8);
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1", true);
            try
            {
                // The failed refresh returns an empty list.
                Assert.Empty(AlbumDataManager.GetLastFMSimilarArtists("Harbour Lights", 70, 7));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
            // Once the proxy is restored, the three names are still there.
            Assert.Equal(3, AlbumDataManager.GetLastFMSimilarArtists("Harbour Lights", 70, 7).Count);

            // Names with '/', '&' and the like reach Last.fm whole.
            Assert.Equal("Harbour Lights", AlbumDataManager.GetLastFMSimilarArtists("Salt/Cedar & Co", 70, 7).GetByIndex(0));
            AlbumDataManager.GetLastFMAlbumData("Salt/Cedar & Co", "Rope & Sail", "salt", out summary, out info, out small, out large, 30);
            Assert.Equal("Rope & Sail is the first album by Salt/Cedar & Co.", summary);
            AlbumDataManager.GetLastFMArtistData("Salt/Cedar & Co", out summary, out info, out small, out large, 30);
            Assert.Equal("Salt/Cedar & Co are a duo who sing sea shanties.", summary);

            // An artist tagged under a wrong name follows Last.fm's pointer to the right one.
            AlbumDataManager.GetLastFMArtistData("Harbor Lights", out summary, out info, out small, out large, 30);
            Assert.Equal("Harbour Lights are a four-piece folk band from a small fishing town.", summary);
            // For this artist, the 126 image comes back in the last out parameter.
            Assert.Equal("http://userserve-ak.last.fm/serve/126/harbour-lights.png", large);

            // No match anywhere: nothing, but the check is remembered.
            Album none = A("Nowhere");
            AlbumDataManager.GetLastFMAlbumData(none.TitledArtists, none.Name, none.Id, out summary, out info, out small, out large, 30);
            // All four outputs are empty.
            Assert.Equal("", summary + info + small + large);
            // The check date is set even when nothing matches, so the lookup is remembered.
            Assert.False(MyMusic.GetAlbumRow(none.Id).IsLastFMLastCheckedNull());
            // No similar artists are returned, even with a match floor of 0.
            Assert.Equal(0, AlbumDataManager.GetLastFMSimilarArtists("Nobody Known", 0, 7).Count);
            // There are no Amazon links either.
            Assert.Equal("", Amazon(none));
        }
    }
}
