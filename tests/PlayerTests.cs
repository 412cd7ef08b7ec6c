/*
 * Checks SlimServerAPI against a SqueezeCenter server process and against a small hand-made TCP
 * server. It then drives Player, ProducerConsumerQueue, the iTunes import and export, and the
 * SqueezeCenter playlist export over a four-track library. Every PlayerTests test first calls
 * NewAlbum, which points MyMusic at a new temporary folder and rebuilds the static database, so no
 * test relies on another's tracks. Rig hides how each player kind is started and how its playlist
 * is read back, so one theory compares the same expected path lists on all four kinds.
 * XDG_MUSIC_DIR, where a test changes it, is set back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using iTunesLib;
using MP3db;
using SlimServer;
using Xunit;

namespace Tests
{
    /// <summary>The stand-in SqueezeCenter server (stubs/squeezecenter) on 127.0.0.1, a free port.</summary>
    public sealed class SqueezeCenterStandIn : StandInProcess
    {
        /// <summary>
        /// The server script gets 0 and the playlists folder. The folder is quoted so that a path
        /// with spaces stays one argument, and tests then connect on sc.Port.
        /// </summary>
        public SqueezeCenterStandIn(string playlistsFolder)
            : base("SqueezeCenter", Path.Combine("squeezecenter", "squeezecenter.py"), "0 \"" + playlistsFolder + "\"")
        {
        }
    }

    /// <summary>
    /// Works on the server protocol alone, with no MyMusic library. Each test starts its own server
    /// process inside a using block, so players and their playlists do not carry over between
    /// tests.
    /// </summary>
    public class SlimServerTests
    {
        /// <summary>
        /// These paths are only passed to the server. getCurrentSongInfo("[t]") is expected to give
        /// the file name without folder or extension, so C reads as 03 Mamma Mia.
        /// </summary>
        const string A = "/music/Abba/Gold/01 Dancing Queen.mp3", B = "/music/Abba/Gold/02 SOS.mp3", C = "/music/Abba/Gold/03 Mamma Mia.mp3";

        /// <summary>
        /// Connects with an empty user name and password. Asserting the result makes a refused
        /// connection fail here rather than at the first command.
        /// </summary>
        static SlimServerAPI Connect(SqueezeCenterStandIn sc)
        {
            SlimServerAPI api = new SlimServerAPI("127.0.0.1", sc.Port);
            Assert.True(api.Connect("", ""));
            return api;
        }

        [Fact]
        public void PlayerList_PlayAndQueue()
        {
            using (SqueezeCenterStandIn sc = new SqueezeCenterStandIn(AudioFiles.TempDir("sc")))
            {
                SlimServerAPI api = Connect(sc);
                // Each entry holds one player's fields: [0] is the id that selectPlayer takes and
                // [1] is the name. The second player is Living Room, the same name Rig later gives
                // Player.
                string[][] players = api.getPlayers();
                Assert.Equal(2, players.Length);
                Assert.Equal("Living Room", players[1][1]);
                api.selectPlayer(players[1][0]);

                // queued on a stopped, empty player: it starts
                api.EnqueueSong(A);
                // A query's reply is the value alone, without the echoed command, so mode ? reads
                // back as play.
                Assert.Equal("play", api.Send(api.currentPlayer + " mode ?"));
                api.EnqueueSong(C);
                // after the current track
                api.PlaySongAfter(B, api.playlistIndex());
                // Trace: A then C give [A, C] with A current at index 0. PlaySongAfter(B, 0)
                // inserts B at index 1, giving [A, B, C], and the next check shows that play has
                // moved to B.
                Assert.Equal(new[] { A, B, C }, api.getPlaylist("[p]"));
                Assert.Equal(1, api.playlistIndex());

                // PlaySongNow replaces the whole playlist instead of inserting, so [A, B, C]
                // becomes [C].
                api.PlaySongNow(C);
                Assert.Equal(new[] { C }, api.getPlaylist("[p]"));
                Assert.Equal("03 Mamma Mia", api.getCurrentSongInfo("[t]"));
                // a stream has no duration
                api.EnqueueSong("http://radio.example/live");
                // Index 1 is the stream, queued after C at index 0. Its duration reads 0.
                Assert.Equal(0, api.getPlaylist()[1].duration);
                // the other player was not touched
                api.selectPlayer(players[0][0]);
                // Player 0 is selected by the id from the earlier getPlayers reply. It is still
                // empty, because every command above went to the selected player.
                Assert.Equal(0, api.getPlaylistLength());
            }
        }

        [Fact]
        public void TimeVolumeAndRating()
        {
            using (SqueezeCenterStandIn sc = new SqueezeCenterStandIn(AudioFiles.TempDir("sc")))
            {
                SlimServerAPI api = Connect(sc);
                api.selectPlayer(api.getPlayerID(0));
                api.PlaySongNow(A);

                // the server gives fractions of a second
                api.jumpTo(30);
                // The check uses a range, not an exact value: the reply can be a fraction such as
                // 30.4, and the track keeps playing between the jump and the query.
                Assert.InRange(api.SongTime(), 30, 31);
                // jump is relative to the current time, so from about 30, a jump of -10 lands at
                // about 20.
                api.jump(-10);
                Assert.InRange(api.getTime(), 20, 21);

                // setMixerValue reports success, and the value read back must equal the value set.
                Assert.True(api.setMixerValue(SlimServerAPI.CHAN_VOLUME, 40));
                Assert.Equal(40, api.getMixerValue(SlimServerAPI.CHAN_VOLUME));
                // Balance accepts a negative value and reads it back unchanged.
                api.setMixerValue(SlimServerAPI.CHAN_BALANCE, -20);
                Assert.Equal(-20, api.getMixerValue(SlimServerAPI.CHAN_BALANCE));

                Assert.True(api.UpdateRating(0, A, 80));
            }
        }

        [Fact]
        public void AReplyInSeveralPacketsIsReadWhole()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint
            // below.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // a server that sends each reply in two packets
            Thread server = new Thread(() =>
            {
                // Serves a single connection only. The thread ends when the client closes it,
                // because ReadLine then returns null.
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream);
                    for (string line; (line = reader.ReadLine()) != null; )
                    {
                        // The reply echoes the command with ? replaced by the value, so p1 mode ?
                        // becomes p1 mode play plus a newline. Its first three bytes (p1 and a
                        // space) are sent alone, and the rest follows 200 ms later.
                        byte[] reply = System.Text.Encoding.ASCII.GetBytes(line.Replace("?", "play") + "\n");
                        stream.Write(reply, 0, 3);
                        Thread.Sleep(200);
                        stream.Write(reply, 3, reply.Length - 3);
                    }
                }
            }) { IsBackground = true };
            // IsBackground lets the test process exit even if this thread is still blocked in
            // AcceptTcpClient or ReadLine.
            server.Start();
            SlimServerAPI api = new SlimServerAPI("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            Assert.True(api.Connect("", ""));
            // Send has to wait for the newline and strip the echoed command. A client that
            // returned after the first packet would get only p1 and a space.
            Assert.Equal("play", api.Send("p1 mode ?"));
            // A second command checks that nothing of the first reply is left over and read as
            // this one.
            Assert.Equal("play", api.Send("p2 mode ?"));
            // Disconnect closes the socket, which ends the server thread's read loop before the
            // listener is stopped.
            api.Disconnect();
            listener.Stop();
        }

        [Fact]
        public void ConnectsAgainAfterDisconnect()
        {
            using (SqueezeCenterStandIn sc = new SqueezeCenterStandIn(AudioFiles.TempDir("sc")))
            {
                SlimServerAPI api = Connect(sc);
                api.Disconnect();
                // The same SlimServerAPI object connects again after Disconnect, and getNumPlayers
                // shows that commands work on the new connection.
                Assert.True(api.Connect("", ""));
                Assert.Equal(2, api.getNumPlayers());
            }
        }
    }

    /// <summary>
    /// The Player on each player's stand-in, the queue that feeds it, the iTunes import and
    /// export, and the SqueezeCenter playlist export. MyMusic is static, so these run in the one
    /// "MyMusic" collection.
    /// </summary>
    [Collection("MyMusic")]
    public class PlayerTests
    {
        /// <summary>
        /// A new library of one album "Gold" by Abba: disc 1 Intro, Song; disc 2 Part One, Part Two
        /// under the group header Suite "Gold". Ratings 8, 10, 6, 0.
        /// </summary>
        static Track[] NewAlbum(out string root)
        {
            // SharedMusoFolder is set before InitDb so that the database is built for this test's
            // own temporary folder.
            root = AudioFiles.TempDir("player");
            MyMusic.SharedMusoFolder = root;
            MyMusic.InitDb(1, 0, false, false, null, null);
            string[] titles = { "Intro", "Song", "Part One", "Part Two" };
            short[] ratings = { 8, 10, 6, 0 };
            // Trace for i = 2: the file is 3 Part One.mp3, the disc is i / 2 + 1 = 2, the track is
            // i % 2 + 1 = 1, the rating is 6, and the group header Suite "Gold" goes to i = 2 and
            // 3 only.
            for (int i = 0; i < 4; i++)
            {
                string file = AudioFiles.MakeMp3(Path.Combine(root, "music", "Gold", (i + 1) + " " + titles[i] + ".mp3"), "Abba", "Gold", titles[i], (uint)(i % 2 + 1));
                MusicDB.TrackRow r;
                MyMusic.AddUpdateTrack(file, "Gold", Path.GetFileName(file), "Abba", "", "Gold", titles[i], "Pop", "",
                    (short)(i / 2 + 1), 2, (short)(i % 2 + 1), 2, 2000, TimeSpan.FromSeconds(200), false, ratings[i], null, false, 0, null, null,
                    "", "", "", "", "", i >= 2 ? "Suite \"Gold\"" : "", "", "", new string[0], "", 1000, 0, 0, 0, null, -1, 1, null, true, null, out r);
            }
            // Albums are collated only after all four tracks are in, so _albums holds the one
            // album. Its key is taken from the first track row.
            MyMusic.CollateAlbums(1, 0);
            return ((Album)MyMusic._albums[MyMusic.MusicDatabase.Track[0].AlbumKey]).Tracks();
        }

        /// <summary>The user's music folder, where the SqueezeCenter export writes Playlists.</summary>
        static string MusicFolder(string root)
        {
            string music = Path.Combine(root, "My Music");
            // The export code finds the user's music folder through this variable. The tests that
            // call this set it back to the run's own folder in finally.
            Environment.SetEnvironmentVariable("XDG_MUSIC_DIR", music);
            return music;
        }

        /// <summary>
        /// Binds port 0 to learn a free port, then stops listening. A connection to that port is
        /// then refused, so it acts as a server that cannot be reached.
        /// </summary>
        static int ClosedPort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>A Player on a player's stand-in, and the stand-in's current playlist.</summary>
        sealed class Rig : IDisposable
        {
            public Player Player;
            public Func<string[]> Playlist;
            /// <summary>
            /// Collects every exception raised through PlayerError; the tests expect the list to
            /// stay empty.
            /// </summary>
            public List<Exception> Errors = new List<Exception>();
            /// <summary>
            /// Only the Squeezebox kind starts a server; the others leave this null. Dispose and
            /// the port passed to Player both go by it.
            /// </summary>
            SqueezeCenterStandIn server;
            readonly string name;

            /// <summary>
            /// Each kind gets its own temporary folder. Playlist is a function rather than a value,
            /// so it reads the player's playlist afresh each time a test asks.
            /// </summary>
            public Rig(string name)
            {
                this.name = name;
                string dir = AudioFiles.TempDir("players");
                string stubs = Path.Combine(StandInProcess.RepoRoot(), "stubs", "players");
                // winamp.exe is copied in and its folder is put first on PATH, so Player finds it
                // by name. Its playlist is read from winamp.m3u in that folder.
                if (name == Player.WINAMP)
                {
                    File.Copy(Path.Combine(stubs, "winamp.exe"), Path.Combine(dir, "winamp.exe"));
                    Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
                    Playlist = () => File.ReadAllLines(Path.Combine(dir, "winamp.m3u"));
                }
                else if (name == Player.FOOBAR)
                {
                    // foobar2000.exe is not put on PATH; its full path is the second argument to
                    // Player below.
                    File.Copy(Path.Combine(stubs, "foobar2000.exe"), Path.Combine(dir, "foobar2000.exe"));
                    Playlist = () => File.ReadAllLines(Path.Combine(dir, "foobar2000.m3u"));
                }
                else if (name == Player.ITUNES)
                    Playlist = () => new iTunesAppClass().LibrarySource.Playlists.get_ItemByName("muso").Tracks
                        .Cast<IITFileOrCDTrack>().Select(t => t.Location).ToArray();
                else
                {
                    // Any other name starts a SqueezeCenter server over the folder and selects
                    // player 1, Living Room, the same name Player is given below.
                    server = new SqueezeCenterStandIn(dir);
                    SlimServerAPI api = new SlimServerAPI("127.0.0.1", server.Port);
                    api.Connect("", "");
                    api.selectPlayer(api.getPlayerID(1));
                    Playlist = () => api.getPlaylist("[p]");
                }
                // Every kind gets the foobar2000.exe path, the server address and Living Room.
                // Only Squeezebox gets a real port; the others get 0.
                Player = new Player(name, Path.Combine(dir, "foobar2000.exe"), "127.0.0.1", server != null ? server.Port : 0, "Living Room");
                Player.PlayerError += (s, e) => Errors.Add(e.Exception);
            }

            /// <summary>The tracks as this player is given them.</summary>
            public string[] Paths(params Track[] tracks)
            {
                // Squeezebox is given the library's full paths as they are, while the other
                // players get them through HTMLGenerator.musoPath. Expected lists must be mapped
                // the same way to compare.
                return tracks.Select(t => name == Player.SQUEEZEBOX ? t.FullPath : HTMLGenerator.musoPath(t.FullPath)).ToArray();
            }

            public void Dispose()
            {
                // Disposes only the server process started in the constructor.
                if (server != null)
                    server.Dispose();
            }
        }

        [Theory]
        [InlineData(Player.WINAMP)]
        [InlineData(Player.FOOBAR)]
        [InlineData(Player.ITUNES)]
        [InlineData(Player.SQUEEZEBOX)]
        public void PlaysAndQueuesAnAlbumATrackGroupAndATrack(string name)
        {
            string root;
            Track[] t = NewAlbum(out root);
            using (Rig rig = new Rig(name))
            {
                // Starts the playlist with the whole album, four tracks in disc order: t[0] to
                // t[3].
                rig.Player.PlayAlbum(t[0].AlbumKey, false, true, true);
                // pages give the group header without quotes
                rig.Player.PlayTrackGroup(t[0].AlbumKey, "Suite Gold", true, false, false);
                // With its first flag true the track is added at the end. After the group it gives
                // t[0] to t[3], then t[2], t[3], t[1].
                rig.Player.PlayTrack(t[1], true, true);
                Assert.Equal(rig.Paths(t[0], t[1], t[2], t[3], t[2], t[3], t[1]), rig.Playlist());

                // With that flag false the playlist is replaced, which leaves t[3] alone.
                rig.Player.PlayTrack(t[3], false, true);
                Assert.Equal(rig.Paths(t[3]), rig.Playlist());
                // None of the calls above may have raised PlayerError.
                Assert.Empty(rig.Errors);
            }
        }

        [Fact]
        public void Squeezebox_QueuedNextGoesAfterTheCurrentTrackInOrder()
        {
            string root;
            Track[] t = NewAlbum(out root);
            using (Rig rig = new Rig(Player.SQUEEZEBOX))
            {
                // The album gives [t0, t1, t2, t3], with t0 current.
                rig.Player.PlayAlbum(t[0].AlbumKey, false, true, true);
                // With the last flag true the group goes right after the current track, in its own
                // order. Inserting t2 and t3 at index 1 gives [t0, t2, t3, t1, t2, t3]. Here the
                // header is given with its quotes.
                rig.Player.PlayTrackGroup(t[0].AlbumKey, "Suite \"Gold\"", true, false, true);
                Assert.Equal(rig.Paths(t[0], t[2], t[3], t[1], t[2], t[3]), rig.Playlist());
            }
        }

        [Fact]
        public void APlayerThatCannotBeReachedReportsAnError()
        {
            string root;
            Track[] t = NewAlbum(out root);
            // A Squeezebox player on a port where nothing listens, with no Rig and no server.
            Player p = new Player(Player.SQUEEZEBOX, "", "127.0.0.1", ClosedPort(), "");
            List<Exception> errors = new List<Exception>();
            p.PlayerError += (s, e) => errors.Add(e.Exception);
            p.PlayTrack(t[0], false, true);
            // The one attempt raises exactly one PlayerError, and PlayTrack returns without
            // throwing.
            Assert.Single(errors);
        }

        [Fact]
        public void Queue_HandsTracksOverInOrder()
        {
            string root;
            Track[] t = NewAlbum(out root);
            using (Rig rig = new Rig(Player.WINAMP))
            {
                // The queue hands each entry on to this Player.
                ProducerConsumerQueue q = new ProducerConsumerQueue(rig.Player);
                // The first entry is false, so it replaces the playlist. The next two are true and
                // are appended, giving [t2, t0, t3].
                q.EnqueueTask(new QueueEntry(t[2], false));
                q.EnqueueTask(new QueueEntry(t[0], true));
                q.EnqueueTask(new QueueEntry(t[3], true));
                // Dispose returns only once the queued entries have reached the player, which is
                // why the playlist can be checked straight after it.
                q.Dispose();
                Assert.Equal(rig.Paths(t[2], t[0], t[3]), rig.Playlist());
            }
        }

        [Fact]
        public void Queue_ClearDropsWaitingTracks_StopStillPlaysThoseQueuedBefore()
        {
            string root;
            Track[] t = NewAlbum(out root);
            using (Rig rig = new Rig(Player.ITUNES))
            {
                ManualResetEvent first = new ManualResetEvent(false), release = new ManualResetEvent(false);
                // Blocks the consumer while it handles t[0]: the handler signals first, then waits
                // for release. The 10 s timeout makes a stuck queue fail the test instead of
                // hanging it.
                rig.Player.TrackAdded += (s, e) => { if (e.Track == t[0]) { first.Set(); release.WaitOne(10000); } };
                ProducerConsumerQueue q = new ProducerConsumerQueue(rig.Player);
                q.EnqueueTask(new QueueEntry(t[0], false));
                // From here on the consumer is busy, so the entries that follow wait in the queue.
                Assert.True(first.WaitOne(10000));
                q.EnqueueTask(new QueueEntry(t[1], true));
                q.EnqueueTask(new QueueEntry(t[2], true));
                // Clear drops t[1] and t[2], which are still waiting.
                q.Clear();
                // an entry without a track is skipped, it does not stop the queue
                q.EnqueueTask(new QueueEntry(null, true));
                q.EnqueueTask(new QueueEntry(t[3], true));
                // Releasing the consumer lets it finish t[0] and go on to t[3].
                release.Set();
                // Dispose still lets t[3], queued before it, be played, and the queue ends idle.
                q.Dispose();
                Assert.True(q.IsIdle());
                // The result is [t0, t3]: t0 was already added, and t3 was queued after Clear.
                Assert.Equal(rig.Paths(t[0], t[3]), rig.Playlist());
            }
        }

        [Fact]
        public void ImportsAnITunesLibraryFile()
        {
            string root;
            NewAlbum(out root);
            string gold = Path.Combine(root, "music", "Gold");
            // These files are named as in the library file, but their own tags say x. The asserts
            // therefore show that the values come from the library file, not from the tags.
            AudioFiles.MakeMp3(Path.Combine(gold, "Dancing Queen.mp3"), "x", "x", "x", 1);
            AudioFiles.MakeMp3(Path.Combine(gold, "Off.mp3"), "x", "x", "x", 2);
            Func<string, string, string> entry = (file, extra) => "<dict><key>Name</key><string>" + Path.GetFileNameWithoutExtension(file) +
                "</string><key>Artist</key><string>ABBA</string><key>Album</key><string>Gold Hits</string><key>Genre</key><string>Disco</string>" +
                "<key>Total Time</key><integer>231000</integer><key>Track Number</key><integer>3</integer><key>Rating</key><integer>80</integer>" +
                "<key>Location</key><string>file://localhost/" + Uri.EscapeUriString(Path.Combine(gold, file)) + "</string>" + extra + "</dict>";
            string xml = Path.Combine(root, "iTunes Music Library.xml");
            // The Music Folder key points at the library's music folder. Track 1 is enabled, and
            // track 2 carries Disabled.
            File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><plist version=\"1.0\"><dict>" +
                "<key>Music Folder</key><string>file://localhost/" + Uri.EscapeUriString(root) + "/music/</string><key>Tracks</key><dict>" +
                "<key>1</key>" + entry("Dancing Queen.mp3", "") + "<key>2</key>" + entry("Off.mp3", "<key>Disabled</key><true/>") + "</dict></dict></plist>");

            // MergeItunesIntoDB must return an empty string here.
            Assert.Equal("", new iTunes(xml).MergeItunesIntoDB(false, false, ".mp3", false));
            MusicDB.TrackRow r = MyMusic.MusicDatabase.Track.FindByLastFolderFileName("Gold", "Dancing Queen.mp3");
            Assert.Equal("Dancing Queen", r.Title);
            Assert.Equal("ABBA", r.Artist);
            Assert.Equal("Gold Hits", r.Album);
            Assert.Equal(3, r.TrackNumber);
            // The file's rating of 80 is stored as 8: the file uses 0 to 100 and the database uses
            // 0 to 10.
            Assert.Equal(8, r.Rating);
            // Total Time is in milliseconds, so 231000 becomes 231 s.
            Assert.Equal(231, (int)r.Duration.TotalSeconds);
            // The disabled track is not imported.
            Assert.Null(MyMusic.MusicDatabase.Track.FindByLastFolderFileName("Gold", "Off.mp3"));
        }

        static string[] Locations(IITPlaylist p)
        {
            return p.Tracks.Cast<IITFileOrCDTrack>().Select(t => t.Location).ToArray();
        }

        [Fact]
        public void ExportsTagAndStarPlaylistsToITunes()
        {
            string root;
            Track[] t = NewAlbum(out root);
            // Tag 1 is set on Intro and Part One; the export names that tag's playlist Cheerful.
            t[0].SetTagNo(1, true);
            t[2].SetTagNo(1, true);
            // iTunesAppClass keeps its library in static fields, so this instance sees everything
            // the export creates through its own instance.
            iTunesAppClass app = new iTunesAppClass();
            // An existing muso playlists folder with the playlist Old in it. Old must be gone
            // after the export.
            IITUserPlaylist old = (IITUserPlaylist)app.CreateFolder("muso playlists");
            old.CreatePlaylist("Old");

            new iTunes("").ExportPlaylists("*", "tag", false, false);

            IITPlaylistCollection lists = app.LibrarySource.Playlists;
            Assert.Null(lists.get_ItemByName("Old"));
            IITUserPlaylist cheerful = (IITUserPlaylist)lists.get_ItemByName("Cheerful");
            Assert.Equal("muso playlists", cheerful.Parent.Name);
            Func<Track[], string[]> paths = ts => ts.Select(x => HTMLGenerator.musoPath(x.FullPath)).ToArray();
            Assert.Equal(paths(new[] { t[0], t[2] }), Locations(cheerful));
            // Tracks counts from 1. The first track, Intro, is rated 8 in the database and gets 80
            // in iTunes.
            Assert.Equal(80, cheerful.Tracks[1].Rating);
            // Each star list holds the tracks rated at least that many stars, at 2 per star. 3.5
            // stars means 7 and up, giving Intro (8) and Song (10). 4 stars means 8 and up, giving
            // the same two. 5 stars means 10, giving only Song. Part One (6) is in none of them.
            Assert.Equal(paths(new[] { t[0], t[1] }), Locations(lists.get_ItemByName("3.5 stars")));
            Assert.Equal(paths(new[] { t[0], t[1] }), Locations(lists.get_ItemByName("4 stars")));
            Assert.Equal(paths(new[] { t[1] }), Locations(lists.get_ItemByName("5 stars")));
        }

        static string[] M3uPaths(string file)
        {
            // Drops the # lines (the header and the EXTINF entries) and sorts the rest, so
            // comparisons ignore the order the export writes in.
            return File.ReadAllLines(file).Where(l => !l.StartsWith("#")).OrderBy(l => l).ToArray();
        }

        [Fact]
        public void ExportsTagAndGenrePlaylistsToTheSqueezeCenterServer()
        {
            string root;
            Track[] t = NewAlbum(out root);
            t[0].SetTagNo(1, true);
            t[2].SetTagNo(1, true);
            // The genres are now Pop for Intro and Song, Alt Rock for Part One, and none for Part
            // Two.
            t[2].TrackRow.Genre = "Alt Rock";
            t[3].TrackRow.Genre = "";
            string folder = Path.Combine(MusicFolder(root), "Playlists");
            Directory.CreateDirectory(folder);
            // One file is named like a generated playlist (a # prefix and a count), and one, Mine,
            // is named freely.
            File.WriteAllText(Path.Combine(folder, "#Old (1).m3u"), "#EXTM3U\n/music/old.mp3\n");
            File.WriteAllText(Path.Combine(folder, "Mine.m3u"), "#EXTM3U\n/music/mine.mp3\n");
            try
            {
                using (SqueezeCenterStandIn sc = new SqueezeCenterStandIn(folder))
                {
                    SqueezeCenterFn.ExportPlaylists(false, 0, true, 0, true, 1, "127.0.0.1", sc.Port, "", "");

                    // The numbers in brackets are track counts. Pop has Intro and Song, Alt Rock's
                    // track goes into $Rock, and the empty genre goes into $NO GENRE. #Old is gone
                    // and Mine is kept. Ordinal order puts # before $ and $ before letters.
                    string[] expected = { "#Cheerful (2)", "$NO GENRE (1)", "$Pop (2)", "$Rock (1)", "Mine" };
                    Assert.Equal(expected, Directory.GetFiles(folder).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal).ToArray());
                    Assert.Equal(new[] { t[0].FullPath, t[2].FullPath }.OrderBy(p => p), M3uPaths(Path.Combine(folder, "#Cheerful (2).m3u")));
                    // The EXTINF line gives the length in seconds (200) and the title as [rating]
                    // artist - title, with Song rated 10.
                    Assert.Contains("#EXTINF:200,[10] Abba - Song", File.ReadAllLines(Path.Combine(folder, "$Pop (2).m3u")));

                    // the old generated playlist deleted on the server, the new ones found by its rescan
                    SlimServerAPI api = new SlimServerAPI("127.0.0.1", sc.Port);
                    api.Connect("", "");
                    // The server's playlists reply lists words carrying a prefix. Each word has
                    // the prefix cut off and is URL-decoded, so it can be compared with the file
                    // names.
                    string[] names = api.SendRaw("playlists 0 9999").Split(' ').Where(w => w.StartsWith("playlist%3A"))
                        .Select(w => CustomFunctions.myFormatting.urlDecode(w.Substring("playlist%3A".Length))).OrderBy(n => n, StringComparer.Ordinal).ToArray();
                    Assert.Equal(expected, names);
                }
            }
            finally
            {
                // Sets the variable back to the run's own music folder so that later tests do not
                // write into this test's temporary one.
                Environment.SetEnvironmentVariable("XDG_MUSIC_DIR", TestMusicFolder.Music);
            }
        }

        [Fact]
        public void SqueezeCenterExport_RatingFiltersAndSmallListsGoIntoOthers()
        {
            string root;
            Track[] t = NewAlbum(out root);
            t[0].SetTagNo(1, true);
            t[2].SetTagNo(1, true);
            // One track per genre: Pop, Jazz, Alt Rock and none.
            t[1].TrackRow.Genre = "Jazz";
            t[2].TrackRow.Genre = "Alt Rock";
            t[3].TrackRow.Genre = "";
            string folder = Path.Combine(MusicFolder(root), "Playlists");

            // tags: rated 7 and up only (Intro alone: below 2 tracks, and so are its others);
            // genres: every track, one a genre, so all four go into $OTHERS; no server
            try
            {
                // The port is closed, so no server answers, and the playlist files still have to
                // be written.
                SqueezeCenterFn.ExportPlaylists(false, 7, false, 0, true, 2, "127.0.0.1", ClosedPort(), "", "");
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_MUSIC_DIR", TestMusicFolder.Music);
            }

            // The only file written is the pooled one, holding all four tracks; no # tag list is
            // written.
            Assert.Equal(new[] { "$OTHERS (4).m3u" }, Directory.GetFiles(folder).Select(Path.GetFileName).ToArray());
            Assert.Equal(t.Select(x => x.FullPath).OrderBy(p => p), M3uPaths(Path.Combine(folder, "$OTHERS (4).m3u")));
        }
    }
}
