/*
 * Drives the album browser end to end on a real library built from generated MP3 files. NewLibrary
 * points the static folder and settings of MyMusic, HTMLGenerator and AlbumDataManager at a fresh
 * temp folder, scans two three-track albums, and only then is a BrowserForm created. Each test
 * then calls the form and its external object as the page scripts would, and checks the HTML file
 * named by currentPage. Because so much state is static, the tests share one xUnit collection,
 * which runs them one at a time, and they reset the settings they change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AlbumBrowser;
using MP3db;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's start and main window: BrowserForm and the licence screens are created
    /// directly (behind the licence check), on a library in a fresh shared folder.
    /// </summary>
    [Collection("MyMusic")]
    public class BrowserTests
    {
        /// <summary>
        /// A fresh shared folder holding a library scanned from two albums; the classes that keep
        /// their folders in statics are pointed at it.
        /// </summary>
        internal static string NewLibrary(out string music)
        {
            // Every call makes a new root, so one test's library and pages never leak into the
            // next.
            string root = AudioFiles.TempDir("browser");
            MyMusic.SharedMusoFolder = root;
            // with the platform's separator, as the program sets them
            HTMLGenerator.musoFolder = root + Path.DirectorySeparatorChar;
            HTMLGenerator.htmlFolder = Path.Combine(root, "html") + Path.DirectorySeparatorChar;
            HTMLGenerator.themesFolder = Path.Combine(root, "themes") + Path.DirectorySeparatorChar;
            AlbumDataManager.coverFolder = Path.Combine(root, "covers") + Path.DirectorySeparatorChar;
            // Thumbnails go into the html folder itself, which is where the generated pages look
            // for them.
            AlbumDataManager.thumbnailFolder = HTMLGenerator.htmlFolder;
            // the themes the program installs beside itself
            CopyFolder(Path.Combine(Path.GetDirectoryName(new Uri(typeof(BrowserTests).Assembly.CodeBase).LocalPath), "themes"), Path.Combine(root, "themes"));
            AlbumBrowser.Properties.Settings s = AlbumBrowser.Properties.Settings.Default;
            s.privateDB = false;
            s.AlbumQualification = 2;
            s.AlbumQualificationDuration = 0;
            s.homeWelcome = false;

            music = Path.Combine(root, "music");
            // Three tracks per album: "First Light" by Alpha Band (1999, Rock) and "Night Songs"
            // by Beta Singer (2005, Jazz). Later tests rely on these years, genres and titles.
            for (int i = 1; i <= 3; i++)
            {
                AudioFiles.MakeMp3(Path.Combine(music, "Alpha", "First Light", i + ".mp3"), "Alpha Band", "First Light", "Dawn " + i, (uint)i, 1999, "Rock");
                AudioFiles.MakeMp3(Path.Combine(music, "Beta", "Night Songs", i + ".mp3"), "Beta Singer", "Night Songs", "Dusk " + i, (uint)i, 2005, "Jazz");
            }
            // The library is loaded from the new shared folder before the scan, so the scan adds
            // to this empty library and not to one left over from a previous test.
            BrowserForm.LoadLibrary();
            new MP3Scanner().Scan1Folder(music, true, true, false, s.fileTypes, true, false, new ImportActions());
            return root;
        }

        /// <summary>
        /// Copies files and then recurses into each subfolder, rebuilding the tree under the
        /// target.
        /// </summary>
        static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
            {
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            }
            foreach (string d in Directory.GetDirectories(from))
            {
                CopyFolder(d, Path.Combine(to, Path.GetFileName(d)));
            }
        }

        /// <summary>
        /// The form writes each view to a file and keeps its path in currentPage, so a test reads
        /// that file to see what is shown.
        /// </summary>
        static string Page(BrowserForm f)
        {
            return File.ReadAllText(f.currentPage);
        }

        /// <summary>
        /// Runs the message loop until done() holds, waiting at most 600 * 50 ms, about 30 seconds.
        /// It gives up silently, so the following asserts report the failure.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void Start_LoadsTheLibraryAndShowsEachGroupingSortAndPage()
        {
            string music;
            NewLibrary(out music);
            using (BrowserForm f = new BrowserForm())
            {
                // The form opens on the albums page, which already lists both scanned albums.
                Assert.EndsWith("albums.html", f.currentPage);
                Assert.Contains("First Light", Page(f));
                Assert.Contains("Night Songs", Page(f));

                foreach (GroupCollection.GroupField g in new[] { GroupCollection.GroupField.GroupbyArtist, GroupCollection.GroupField.GroupbyGenre,
                    GroupCollection.GroupField.GroupbyYear, GroupCollection.GroupField.GroupbyMonthAdded })
                {
                    f.groupBy = g;
                    f.ShowAlbums();
                    // Each grouping must put its own title on the page, as HTMLGenerator.GetTitle
                    // gives it.
                    Assert.Contains(f.hgen.GetTitle(g), Page(f));
                }
                f.groupBy = GroupCollection.GroupField.GroupbyGenre;
                f.ShowAlbums();
                Assert.Contains("Jazz", Page(f));
                // Both genre groups are joined, so the check holds whichever group index holds
                // Jazz.
                string grp = f.external.ExpandGroup(1) + f.external.ExpandGroup(2);
                Assert.Contains("Night Songs", grp);

                f.groupBy = GroupCollection.GroupField.NoGrouping;
                // The first pick by year puts the newer Night Songs (2005) ahead of First Light
                // (1999). Picking the same sort again sets ReverseOrder and flips that order.
                f.external.PickSort((int)AlbumCollection.SortField.SortbyYear);
                Assert.True(Page(f).IndexOf("Night Songs") < Page(f).IndexOf("First Light"));
                f.external.PickSort((int)AlbumCollection.SortField.SortbyYear);
                Assert.True(AlbumCollection.ReverseOrder);
                Assert.True(Page(f).IndexOf("First Light") < Page(f).IndexOf("Night Songs"));
                // ReverseOrder is static and would carry into later tests if left set.
                AlbumCollection.ReverseOrder = false;

                // filter text and paging
                f.filter = "dusk";
                f.ShowAlbums();
                Assert.Contains("Night Songs", Page(f));
                Assert.DoesNotContain("First Light", Page(f));
                f.filter = "";
                // With one album per set, the two albums fill two sets, and the page for set 2
                // must link back to set 1.
                AlbumBrowser.Properties.Settings.Default.AlbumsInSet = 1;
                f.external.ShowSet(2);
                Assert.Contains("ShowSet(1)", Page(f));
                AlbumBrowser.Properties.Settings.Default.AlbumsInSet = 100;
            }
        }

        [Fact]
        public void Hierarchy_TreeOfTheLevelsShowsTheAlbumsOfANode()
        {
            string music;
            NewLibrary(out music);
            // Levels are read when the tree is built: genre nodes at the top, with artist nodes
            // under them.
            AlbumBrowser.Properties.Settings.Default.hierarchyLevels = "Genre,Artist";
            using (BrowserForm f = new BrowserForm())
            {
                f.groupBy = GroupCollection.GroupField.Hierarchical;
                f.BuildHierarchyTree();
                TreeView tree = f.Controls.Find("hierarchyTree", true).OfType<TreeView>().Single();
                TreeNode jazz = tree.Nodes.Cast<TreeNode>().Single(n => n.Name == "Jazz");
                Assert.Equal("Beta Singer", jazz.Nodes[0].Name);
                // Picking the Beta Singer node under Jazz shows only that artist's album, and the
                // heading names the genre level.
                f.SelectHierarchyNode(jazz.Nodes[0]);
                Assert.Contains("Night Songs", Page(f));
                Assert.DoesNotContain("First Light", Page(f));
                Assert.Contains("Genre: Jazz", Page(f));
            }
            // This reset sits outside any finally block, so a failed assert above leaves the
            // levels set.
            AlbumBrowser.Properties.Settings.Default.hierarchyLevels = "";
        }

        [Fact]
        public void AlbumPage_GoAlbumShowsTheAlbumAndItsTracksFragment()
        {
            string music;
            NewLibrary(out music);
            using (BrowserForm f = new BrowserForm())
            {
                Album a = MyMusic._albums.Values.Cast<Album>().Single(x => x.Name == "First Light");
                List<string> divs = new List<string>();
                // Fragments arrive through an event, possibly after GoAlbum returns, so only those
                // for this album are collected and polled for below.
                f.hgen.DivContentFetched += (s, e) => { if (e.albumId == a.Id) divs.Add(e.htmlTag + ":" + e.htmContent); };
                using (System.Drawing.Bitmap art = new System.Drawing.Bitmap(40, 40))
                {
                    // The cover image is placed in the album's folder before the album is opened,
                    // so the cover lookup finds it.
                    art.Save(Path.Combine(music, "Alpha", "First Light", "folder.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                f.external.GoAlbum(a.Id);
                Assert.EndsWith("album.html", f.currentPage);
                Assert.Contains("First Light", Page(f));
                // Waits until both the track list and the cover fragments have been delivered.
                Pump(() => divs.Any(d => d.StartsWith("tracks:")) && divs.Any(d => d.StartsWith("cover:")));
                Assert.Contains(divs, d => d.StartsWith("tracks:") && d.Contains("Dawn 2"));
                // the cover is looked up in the album's folder and cached with its thumbnail
                Assert.True(File.Exists(a.NewCoverFileName()));
                Assert.True(File.Exists(a.NewThumbnailFileName(HTMLGenerator.thumbSize)));

                // the track number opens the track's page
                Track t = a.Tracks()[1];
                // The track number is set first, then clicked, as the page does. The click opens
                // the now-playing page.
                f.external.setTrackNum(t.TrackDatabaseID);
                f.external.clickTrackNum();
                Assert.EndsWith("np.html", f.currentPage);
                Assert.Contains("Dawn 2", Page(f));
            }
        }

        [Fact]
        public void Rating_AStarClickRatesTheTrackUnderTheMouse_TheFilterAndTheNextStartSeeIt()
        {
            string music;
            NewLibrary(out music);
            using (BrowserForm f = new BrowserForm())
            {
                Album a = MyMusic._albums.Values.Cast<Album>().Single(x => x.Name == "First Light");
                f.ShowAlbum(a.Id);
                // The rating goes to the track set as under the mouse. It is the first track only,
                // yet the album then passes a minimum rating of 10.
                f.external.setTrack(a.Tracks()[0].TrackDatabaseID);
                f.external.clickRating(10);
                f.minRating = 10;
                f.ShowAlbums();
                Assert.Contains("First Light", Page(f));
                Assert.DoesNotContain("Night Songs", Page(f));

                // Reloading the library from disk shows that the rating was saved and not only
                // held in memory.
                BrowserForm.LoadLibrary();
                Assert.Equal(10, MyMusic._tracks.Values.Cast<Track>().Single(t => t.Name == "Dawn 1").Rating);
            }
        }

        [Fact]
        public void Tags_AlbumPageTagTagsEveryTrack_ATrackTagOnlyTheTrackUnderTheMouse_TheFilterAndTheNextStartSeeThem()
        {
            string music;
            NewLibrary(out music);
            using (BrowserForm f = new BrowserForm())
            {
                Album a = MyMusic._albums.Values.Cast<Album>().Single(x => x.Name == "First Light");
                f.ShowAlbum(a.Id);
                // On the album page a tag click sets that tag bit on every track. Arguments (2, 1)
                // turn into the page id tag2 and bit index 1 of GetTags.
                f.external.clickTag(2, 1);
                Assert.All(a.Tracks(), t => Assert.True(t.GetTags()[1]));
                f.ShowAlbum(a.Id);
                Assert.Contains("id='tag2' class='tagOn'", Page(f));
                f.external.setTrack(a.Tracks()[0].TrackDatabaseID);
                // A track tag click clears bit 1 for the track under the mouse only, so "Dawn 1"
                // loses it and "Dawn 2" keeps it.
                f.external.clickTrackTag(2, 0);
                // Filtering on tag bit 1 still shows First Light, because some of its tracks keep
                // the tag.
                f.tags[1] = true;
                f.ShowAlbums();
                Assert.Contains("First Light", Page(f));
                Assert.DoesNotContain("Night Songs", Page(f));

                BrowserForm.LoadLibrary();
                Assert.False(MyMusic._tracks.Values.Cast<Track>().Single(t => t.Name == "Dawn 1").GetTags()[1]);
                Assert.True(MyMusic._tracks.Values.Cast<Track>().Single(t => t.Name == "Dawn 2").GetTags()[1]);
            }
        }

        [Fact]
        public void Play_AlbumDiscTrackAndArtistQueueReachThePlayer()
        {
            string music;
            NewLibrary(out music);
            AlbumBrowser.Properties.Settings s = AlbumBrowser.Properties.Settings.Default;
            // foobar2000 stands here for a player program that takes each file
            s.currentPlayer = "FOOBAR";
            s.foobarPath = "/bin/true";
            try
            {
                using (BrowserForm f = new BrowserForm())
                {
                    List<string> played = new List<string>();
                    // TrackAdded may fire off the test thread, so every access to played takes its
                    // lock.
                    f.player.TrackAdded += (o, e) => { lock (played) played.Add(e.Track.Name); };
                    Album a = MyMusic._albums.Values.Cast<Album>().Single(x => x.Name == "First Light");

                    f.external.PlayAlbum(a.Id, 1);
                    Assert.Equal(new[] { "Dawn 1", "Dawn 2", "Dawn 3" }, played);
                    f.external.PlayTrack2(a.Tracks()[2].TrackDatabaseID);
                    f.external.PlayDisk(a.Id, a.Tracks()[0].DiscNumber, 1, 0);
                    // 7 is 3 from the album, 1 from the single track and 3 from the disc, since
                    // all three files share one disc number.
                    Assert.Equal(7, played.Count);

                    played.Clear();
                    f.external.GoAlbum(a.Id);
                    f.external.wizArtist();
                    // The artist queue fills in the background. The wait pumps messages until all
                    // three tracks arrive, and the names are sorted because arrival order is not
                    // fixed.
                    Pump(() => { lock (played) return played.Count == 3; });
                    lock (played) Assert.Equal(new[] { "Dawn 1", "Dawn 2", "Dawn 3" }, played.OrderBy(n => n));
                }
            }
            finally
            {
                // Restored in finally so a failed assert does not leave the fake player selected
                // for other tests.
                s.currentPlayer = "WINAMP";
            }
        }

        [Fact]
        public void Commands_ScanStatisticsAndItunesImport()
        {
            string music;
            string root = NewLibrary(out music);
            using (BrowserForm f = new BrowserForm())
            {
                string more = Path.Combine(root, "more");
                for (int i = 1; i <= 2; i++)
                {
                    AudioFiles.MakeMp3(Path.Combine(more, "Gamma", i + ".mp3"), "Gamma", "Third Way", "Way " + i, (uint)i);
                }
                // An empty string from ScanFolder means success. The new album is then in the
                // library and on the page that is shown.
                Assert.Equal("", f.ScanFolder(more));
                Assert.Contains(MyMusic._albums.Values.Cast<Album>(), a => a.Name == "Third Way");
                Assert.Contains("Third Way", Page(f));

                f.ShowStatistics();
                // The library now holds 3 + 3 + 2 = 8 tracks, which the statistics page must show.
                Assert.Contains("8", Page(f));

                // The song is placed under root/itunes/Delta, so the library's Music Folder, two
                // levels up from the song, is root/itunes.
                string song = AudioFiles.MakeMp3(Path.Combine(root, "itunes", "Delta", "1.mp3"), "Delta", "Fourth", "Four", 1);
                string xml = Path.Combine(root, "iTunes Music Library.xml");
                File.WriteAllText(xml, ItunesLibrary(song));
                Assert.Equal("", f.ImportItunes(xml));
                Assert.Contains(MyMusic._tracks.Values.Cast<Track>(), t => t.Name == "Four");
                // A successful import also remembers the XML path as LastImportLocation.
                Assert.Equal(xml, AlbumBrowser.Properties.Settings.Default.LastImportLocation);
            }
        }

        static string ItunesLibrary(string song)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><plist version=\"1.0\"><dict>" +
                "<key>Music Folder</key><string>file://localhost/" + Uri.EscapeUriString(Path.GetDirectoryName(Path.GetDirectoryName(song))) + "/</string>" +
                "<key>Tracks</key><dict><key>1</key><dict><key>Name</key><string>Four</string><key>Artist</key><string>Delta</string>" +
                "<key>Album</key><string>Fourth</string><key>Track Number</key><integer>1</integer>" +
                "<key>Location</key><string>file://localhost/" + Uri.EscapeUriString(song) + "</string></dict></dict></dict></plist>";
        }

        [Fact]
        public void Commands_SqueezeCenterExportAsksTheServerToRescanPlaylists()
        {
            string music;
            NewLibrary(out music);
            // Port 0 lets the system pick a free port, which is read back and handed to the
            // settings.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            List<string> commands = new List<string>();
            Thread t = new Thread(() =>
            {
                try
                {
                    using (TcpClient c = server.AcceptTcpClient())
                    using (StreamReader r = new StreamReader(c.GetStream(), Encoding.ASCII))
                    {
                        NetworkStream ns = c.GetStream();
                        string line;
                        while ((line = r.ReadLine()) != null)
                        {
                            lock (commands) commands.Add(line);
                            // Each command line is echoed back percent-encoded with spaces left
                            // plain. The "playlists 0" query also gets a zero count, so the export
                            // sees no playlists on the server.
                            string reply = Uri.EscapeDataString(line).Replace("%20", " ") + (line.StartsWith("playlists 0") ? " count%3A0" : "") + "\n";
                            byte[] b = Encoding.ASCII.GetBytes(reply);
                            ns.Write(b, 0, b.Length);
                        }
                    }
                }
                catch (Exception) { }
            });
            // A background thread cannot keep the test process alive if the client never
            // disconnects.
            t.IsBackground = true;
            t.Start();
            AlbumBrowser.Properties.Settings.Default.ssHost = "127.0.0.1";
            AlbumBrowser.Properties.Settings.Default.ssPort = port;
            try
            {
                using (BrowserForm f = new BrowserForm())
                {
                    f.ExportSqueezeCenterPlaylists();
                }
                // The check runs after the form is disposed and asserts that the export ends by
                // asking the server to rescan its playlists.
                lock (commands) Assert.Contains(commands, c => c.StartsWith("rescan playlists"));
            }
            finally
            {
                server.Stop();
                // The server settings are set back to localhost and 9090 even when the export
                // fails.
                AlbumBrowser.Properties.Settings.Default.ssHost = "localhost";
                AlbumBrowser.Properties.Settings.Default.ssPort = 9090;
            }
        }

        [Fact]
        public void NagScreen_AnswersBuyEnterKeyAndQuit()
        {
            using (NagScreen n = new NagScreen(true, "This email address is blacklisted."))
            {
                // Buttons are keyed by caption, so each answer maps to the DialogResult the caller
                // acts on.
                Dictionary<string, DialogResult> answers = n.Controls.OfType<Button>().ToDictionary(b => b.Text, b => b.DialogResult);
                Assert.Equal(DialogResult.Retry, answers["Buy a Licence"]);
                Assert.Equal(DialogResult.Yes, answers["Enter Key"]);
                Assert.Equal(DialogResult.OK, answers["OK"]);
                // The message passed to the constructor must reach the screen's single label.
                Assert.Contains("blacklisted", n.Controls.OfType<Label>().Single().Text);
            }
        }

        [Fact]
        public void LicenseKey_RefusesAKeyThatFailsTheCheck()
        {
            // Install runs first so a stored key exists to compare against.
            new MySecurity.InstallMe().Install(new System.Collections.Hashtable());
            string stored = MySecurity.Encryption.GetKey();
            Assert.False(LicenseKey.KeyIsValid("someone@example.com", "ABCDE-FGHIJ-KLMNO-PQRST"));
            Assert.False(LicenseKey.KeyIsValid("", ""));
            // The refused keys must leave the stored key as it was.
            Assert.Equal(stored, MySecurity.Encryption.GetKey());
        }

        [Fact]
        public void Purchase_WritesTheBuyPageWithVersionAndMachineId()
        {
            string root = AudioFiles.TempDir("buy");
            // This folder uses a literal backslash, so the trailing one is trimmed below before
            // file names are joined to it.
            HTMLGenerator.htmlFolder = Path.Combine(root, @"html\");
            // Program is reached by reflection. MachineID is set before PurchaseLicenceKey runs,
            // and the page must then show that id.
            Type program = typeof(BrowserForm).Assembly.GetType("AlbumBrowser.Program");
            program.GetField("MachineID").SetValue(null, "MID12345");
            program.GetMethod("PurchaseLicenceKey").Invoke(null, new object[] { "MID12345" });
            string folder = HTMLGenerator.htmlFolder.TrimEnd('\\');
            string page = File.ReadAllText(Path.Combine(folder, "buynow.html"));
            Assert.Contains(MyMusic.Version, page);
            Assert.Contains("MID12345", page);
            Assert.DoesNotContain("NNNNNNNN", page);
            Assert.True(File.Exists(Path.Combine(folder, "1y.png")) && File.Exists(Path.Combine(folder, "9y.png")));

            // the ban list Program reads: "|latestVersion|e-mail|..."
            using (Stream st = typeof(BrowserForm).Assembly.GetManifestResourceStream("AlbumBrowser.html.vbl_muso.txt"))
            {
                Assert.StartsWith("|" + MyMusic.Version + "|", new StreamReader(st).ReadToEnd());
            }
        }

        [Fact]
        public void Upgrade_OnlyAfterAnEarlierVersionAndRemakesTheThumbnails()
        {
            string music;
            NewLibrary(out music);
            MP3db.Properties.Settings mp = MP3db.Properties.Settings.Default;
            string last = mp.lastVersion;
            try
            {
                mp.lastVersion = "0.0.0.0";
                Assert.False(ApplyUpgrade.NeedsUpgrade());
                mp.lastVersion = MyMusic.Version;
                Assert.False(ApplyUpgrade.NeedsUpgrade());
                mp.lastVersion = "1.0.0";
                Assert.True(ApplyUpgrade.NeedsUpgrade());

                List<int> progress = new List<int>();
                RegenPercentCompletedHandler h = (s, e) => progress.Add(e.percentComplete);
                // The handler goes on a static event and is removed after use, so later tests do
                // not keep adding to this list.
                AlbumDataManager.RegenPercentCompleted += h;
                using (ApplyUpgrade u = new ApplyUpgrade())
                {
                    u.DoApplyUpgrade();
                }
                AlbumDataManager.RegenPercentCompleted -= h;
                // Remaking the thumbnails must report progress at least once, starting from 0
                // percent.
                Assert.Contains(0, progress);
            }
            finally
            {
                // The saved lastVersion is put back in finally so other tests see the value they
                // started with.
                mp.lastVersion = last;
            }
        }
    }
}
