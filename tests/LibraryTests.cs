/*
 * Exercises the static MyMusic library. NewLibrary points it at a fresh temp folder and
 * reinitialises it. Tracks then enter either by scanning real MP3 files that AudioFiles writes, or
 * directly through Add, which calls AddUpdateTrack. CollateAlbums, or InitDb which reloads the
 * saved data and collates, builds the albums, their categories and the artist, role, genre, year
 * and month groups that the assertions read. Because the state is static, every test starts with
 * NewLibrary. Tests that flip static switches such as ClassicalSpecialized or ReverseOrder set
 * them back in a finally block.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using MP3db;
using TagLibWrapper;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Scanning, loading and collating a music library, writing tags back, changing and removing
    /// albums; then the album rules: qualification and categories, keys, grouping, sort orders
    /// and filters. MyMusic is static, so these run in the one "MyMusic" collection.
    /// </summary>
    [Collection("MyMusic")]
    public class LibraryTests
    {
        static string NewLibrary()
        {
            string root = AudioFiles.TempDir("muso");
            // The shared folder is set before InitDb so the database, the logs read later under
            // root/logs, and the cover files all land in the temp root.
            MyMusic.SharedMusoFolder = root;
            MyMusic.InitDb(1, 0, false, false, null, null);
            return root;
        }

        static MP3Scanner Scan(string folder)
        {
            MP3Scanner scanner = new MP3Scanner();
            // Scan1Folder returns an empty string on success; asserting against "" puts any error
            // text into the failure message.
            Assert.Equal("", scanner.Scan1Folder(folder, true, true, false, ".mp3", false, false, new ImportActions()));
            return scanner;
        }

        /// <summary>A track row as an import adds it, for a file that need not exist.</summary>
        static MusicDB.TrackRow Add(string folder, string file, string artist, string album, string albumArtist = "",
            string genre = "Rock", short track = 1, short totalTracks = 0, short year = 2000, int seconds = 200,
            string composer = "", string band = "", string conductor = "", string soloist = "", bool compilation = false,
            short rating = 0, int plays = 0, long size = 1000, DateTime? added = null)
        {
            MusicDB.TrackRow r;
            // The path is made up from folder and file, and folder becomes the last-folder value
            // that FindByLastFolderFileName looks up. The file name is also passed where the title
            // goes. A seconds value of 0 or less passes a null duration, meaning unknown length.
            MyMusic.AddUpdateTrack("/music/" + folder + "/" + file, folder, file, artist, albumArtist, album, file, genre, "",
                1, 1, track, totalTracks, year, seconds > 0 ? TimeSpan.FromSeconds(seconds) : (TimeSpan?)null, compilation,
                rating, added, false, plays, null, null, composer, conductor, band, soloist, "", "", "", "",
                new string[0], "", size, 0, 0, 0, null, -1, 1, new ImportActions(), true, null, out r);
            return r;
        }

        static Album AlbumOf(MusicDB.TrackRow r)
        {
            // Looks the album up by the row's AlbumKey, so it only works after CollateAlbums or
            // InitDb has filled _albums.
            return (Album)MyMusic._albums[r.AlbumKey];
        }

        static void SetAlbumArtist(string file, string albumArtist)
        {
            using (TagLib.File f = TagLib.File.Create(file))
            {
                // An empty array clears the album-artist tag, so the three Mix files carry
                // different artists and no album artist.
                f.Tag.AlbumArtists = albumArtist == "" ? new string[0] : new[] { albumArtist };
                f.Save();
            }
        }

        static string[] Names(AlbumCollection albums)
        {
            return albums.Select(a => a.Name).ToArray();
        }

        [Fact]
        public void ScanningAddsTracksSavesTheLibraryAndWritesTheImportLog()
        {
            string root = NewLibrary();
            string one = Path.Combine(root, "music", "One");
            AudioFiles.MakeMp3(Path.Combine(one, "01 First.mp3"), "Alpha", "One", "First", 1, 1999, "Jazz");
            AudioFiles.MakeMp3(Path.Combine(one, "02 Second.mp3"), "Alpha", "One", "Second", 2, 1999, "Jazz");
            string watched = Path.Combine(root, "music", "Watched");
            // The Disc subfolder is reached only because the watched folder below is added with
            // subfolders included.
            AudioFiles.MakeMp3(Path.Combine(watched, "Disc", "01 Third.mp3"), "Beta", "Two", "Third", 1);

            MP3Scanner scanner = Scan(one);
            // Only the two files in One are counted; the Watched folder is not scanned yet.
            Assert.Equal(2, scanner.TotalScanned);
            MusicDB.TrackRow r = MyMusic.MusicDatabase.Track.FindByLastFolderFileName("One", "02 Second.mp3");
            Assert.Equal("Alpha", r.Artist);
            Assert.Equal("One", r.Album);
            Assert.Equal("Second", r.Title);
            Assert.Equal(2, r.TrackNumber);
            Assert.Equal(1999, r.Year);
            Assert.Equal("Jazz", r.Genre);
            Assert.True(r.Duration.TotalSeconds >= 1);
            Assert.Equal(new FileInfo(Path.Combine(one, "02 Second.mp3")).Length, r.Size);

            // A watched folder with subfolders included is scanned through ScanFolders.
            MP3Scanner.MusicFolders = new Watches();
            MP3Scanner.MusicFolders.WatchFolders.AddWatchFoldersRow(watched, true, false);
            Assert.Equal("", scanner.ScanFolders(false, true, false, ".mp3", false, false, new ImportActions()));
            Assert.NotNull(MyMusic.MusicDatabase.Track.FindByLastFolderFileName("Disc", "01 Third.mp3"));

            // Reading the saved XML back shows the scans wrote the library to disk: 2 tracks from
            // One plus 1 from Disc make 3 rows.
            MusicDB saved = new MusicDB();
            saved.ReadXml(MyMusic.xmlLocation);
            Assert.Equal(3, saved.Track.Rows.Count);
            // The newest log is taken by file-name order; the second scan added only the one new
            // track, from Disc.
            string log = Directory.GetFiles(Path.Combine(root, "logs"), "folderImport_*.log").OrderBy(f => f).Last();
            Assert.Contains("1 new songs added", File.ReadAllText(log));
        }

        [Fact]
        public void LoadingTheSavedLibraryCollatesAlbumsGroupsAndCategories()
        {
            string root = NewLibrary();
            string music = Path.Combine(root, "music");
            // The data is laid out as follows. Full has 3 tracks from one artist in 1999 Rock.
            // Single has 1 track in 2001 Pop. Mix has 3 tracks by different guests in 2005 Pop.
            for (uint i = 1; i <= 3; i++)
                AudioFiles.MakeMp3(Path.Combine(music, "Full", i + ".mp3"), "The Band", "Full", "Song " + i, i, 1999, "Rock");
            AudioFiles.MakeMp3(Path.Combine(music, "Single", "1.mp3"), "The Band", "Single", "Single", 1, 2001, "Pop");
            string[] guests = { "Xavier", "Yvonne", "Zed" };
            for (uint i = 1; i <= 3; i++)
                SetAlbumArtist(AudioFiles.MakeMp3(Path.Combine(music, "Mix", i + ".mp3"), guests[i - 1], "Mix", "Hit " + i, i, 2005, "Pop"), "");

            MP3Scanner scanner = Scan(music);
            // The scanner marks an album of one folder with several artists as a compilation.
            Assert.Equal(1, scanner.CompilationFlagsSet);

            // Reloading with InitDb(3, 40) makes 3 tracks the bar: Full's 3 tracks qualify as a
            // FullAlbum, and Single's 1 track does not.
            MyMusic.InitDb(3, 40, false, false, null, null);
            Assert.Equal(3, MyMusic._albums.Count);
            Assert.Equal(3, MyMusic._allAlbums.Count);
            Assert.Equal(7, MyMusic._tracks.Count);
            Album full = MyMusic._allAlbums.Single(a => a.Name == "Full");
            Album single = MyMusic._allAlbums.Single(a => a.Name == "Single");
            Album mix = MyMusic._allAlbums.Single(a => a.Name == "Mix");
            Assert.Equal(Album.AlbumCategory.FullAlbum, full._albumCategory);
            Assert.Equal(Album.AlbumCategory.NonQualifyingAlbum, single._albumCategory);
            Assert.Equal(Album.AlbumCategory.Compilation, mix._albumCategory);
            Assert.Equal("The Band", full.TitledArtists);
            Assert.Equal("", mix.TitledArtists);
            Assert.Equal(new short[] { 1, 2, 3 }, full.Tracks().Select(t => t.TrackNumber).ToArray());

            // Artist groups are found by ArtistKey. The compilation is filed under the "~VA~"
            // group, while each guest lists it under AlsoContributedTo.
            Group band = MyMusic._artistGroups.FindGroup(MyMusic.ArtistKey("The Band"));
            Assert.Equal(new[] { "Full" }, Names(band.Albums));
            Assert.Equal(new[] { "Single" }, Names(band.OtherAlbums));
            Assert.Equal(new[] { "Mix" }, Names(MyMusic._artistGroups.FindGroup("~VA~").Albums));
            Assert.Equal(new[] { "Mix" }, Names(MyMusic._artistGroups.FindGroup(MyMusic.ArtistKey("Yvonne")).AlsoContributedTo));
            Assert.Equal(new[] { "Full" }, Names(MyMusic._genreGroups.FindGroup("ROCK").Albums));
            // Both Pop albums, Single and Mix, are counted in the POP group, whichever of its two
            // lists holds them.
            Assert.Equal(2, MyMusic._genreGroups.FindGroup("POP").Albums.Count + MyMusic._genreGroups.FindGroup("POP").OtherAlbums.Count);
            Assert.Equal(new[] { "Full" }, Names(MyMusic._yearGroups.FindGroup(1999).Albums));
            // _artistAlbumKeys holds both of The Band's album keys, the qualifying one and the
            // non-qualifying one.
            Assert.Equal(2, ((ArrayList)MyMusic._artistAlbumKeys[MyMusic.ArtistKey("The Band")]).Count);
            // Month groups are keyed as year times 100 plus month. The tracks here were scanned in
            // the current month, so that month's group exists.
            Assert.NotNull(MyMusic._monthGroups.FindGroup(DateTime.Now.Year * 100 + DateTime.Now.Month));
        }

        [Fact]
        public void ATracksChangedTagsAreWrittenToItsFile()
        {
            string root = NewLibrary();
            string dir = Path.Combine(root, "music", "Album");
            string file = AudioFiles.MakeMp3(Path.Combine(dir, "01 Song.mp3"), "Artist", "Album", "Song", 1);
            Scan(dir);
            DateTime written = new DateTime(2001, 2, 3, 4, 5, 6);
            // A fixed last-write time is set so the test can check afterwards that WriteTags
            // leaves it unchanged.
            File.SetLastWriteTime(file, written);

            MusicDB.TrackRow r = MyMusic.MusicDatabase.Track.FindByLastFolderFileName("Album", "01 Song.mp3");
            r.Title = "Renamed";
            r.Band = "The Players";
            // A rating of 8 is written to the file as 80 on the tag's 0–100 scale, ten times the
            // stored value.
            r.Rating = 8;
            r.PlayCount = 5;
            bool changed;
            string error;
            new Track(r.TrackID, r).WriteTags(true, true, out changed, out error);
            Assert.Equal("", error);
            Assert.True(changed);

            TagWrapper w = new TagWrapper(file);
            Assert.Equal("Renamed", w.Title);
            Assert.Equal("The Players", w.Band);
            Assert.Equal(80, w.RatingBase100);
            Assert.Equal(5, w.PlayCount);
            // The album is checked to show that fields which were not edited are written back
            // unchanged.
            Assert.Equal("Album", w.Album);
            // The file keeps its time, so it does not look newly modified.
            Assert.True(Math.Abs((File.GetLastWriteTime(file) - written).TotalSeconds) < 1);
        }

        [Fact]
        public void AChangedAlbumKeyCarriesItsCoverThumbnailAndReferenceData()
        {
            NewLibrary();
            Add("A", "1.mp3", "Artist", "Old Name");
            // Collating first gives the album an Id, from which its cover and thumbnail file names
            // are derived.
            MyMusic.CollateAlbums(1, 0, null, null);
            Album a = MyMusic._albums.Values.Cast<Album>().Single();
            Directory.CreateDirectory(AlbumDataManager.coverFolder);
            Directory.CreateDirectory(AlbumDataManager.thumbnailFolder);
            // The cover and thumbnail are written under the old key's names, and the reference row
            // is keyed to the old key. After the key changes, all three must be found under the
            // new key.
            File.WriteAllText(a.NewCoverFileName(), "cover");
            File.WriteAllText(a.NewThumbnailFileName(HTMLGenerator.thumbSize), "thumb");
            ReferenceDB.AlbumRow old = MyMusic.ReferenceDatabase.Album.NewAlbumRow();
            old.AlbumKey = a.Id;
            old.AlbumASIN = "B00TEST";
            old.LocalImagePath = a.NewCoverFileName();
            MyMusic.ReferenceDatabase.Album.AddAlbumRow(old);

            MusicDB.TrackRow r = MyMusic.MusicDatabase.Track[0];
            r.Album = "New Name";
            // The new key is computed from the edited row. ChangedAlbumKey moves the files and the
            // reference data before re-collation builds the renamed album.
            string newKey = MyMusic.NewAlbumKey(r);
            MyMusic.ChangedAlbumKey(a.Id, newKey);
            MyMusic.CollateAlbums(1, 0, null, null);

            Album renamed = (Album)MyMusic._albums[newKey];
            Assert.Equal("cover", File.ReadAllText(renamed.NewCoverFileName()));
            Assert.Equal("thumb", File.ReadAllText(renamed.NewThumbnailFileName(HTMLGenerator.thumbSize)));
            ReferenceDB.AlbumRow moved = MyMusic.GetAlbumRow(newKey);
            Assert.Equal("B00TEST", moved.AlbumASIN);
            Assert.Equal(renamed.NewCoverFileName(), moved.LocalImagePath);
            Assert.Equal(1, AlbumDataManager.CoverCached(renamed));
        }

        [Fact]
        public void ExcludedRemovedAndClearedAlbumsLeaveTheLibrary()
        {
            NewLibrary();
            MusicDB.TrackRow kept = Add("K", "1.mp3", "Artist", "Kept");
            MusicDB.TrackRow excluded = Add("E", "1.mp3", "Artist", "Excluded");
            MusicDB.TrackRow removed = Add("R", "1.mp3", "Artist", "Removed");
            MyMusic.CollateAlbums(1, 0, null, null);
            // The excluded album is given a reference row, so the test can check that ExcludeAlbum
            // deletes it.
            ReferenceDB.AlbumRow info = MyMusic.ReferenceDatabase.Album.NewAlbumRow();
            info.AlbumKey = excluded.AlbumKey;
            MyMusic.ReferenceDatabase.Album.AddAlbumRow(info);

            MyMusic.ExcludeAlbum(AlbumOf(excluded));
            MyMusic.RemoveAlbum(AlbumOf(removed));
            Assert.Equal(new[] { "Kept" }, Names(MyMusic._allAlbums));
            Assert.Null(MyMusic.GetAlbumRow(excluded.AlbumKey));
            // Both databases are saved so that InitDb below reloads the changed state from disk.
            MyMusic.SaveMusicDB(true);
            MyMusic.SaveReferenceDB();

            // After a reload the excluded album's tracks stay in the library but out of the
            // albums; the removed album's tracks are gone.
            MyMusic.InitDb(1, 0, false, false, null, null);
            // Two rows remain, Kept and Excluded; the removed album's track is gone.
            Assert.Equal(2, MyMusic.MusicDatabase.Track.Rows.Count);
            Assert.False(MyMusic.MusicDatabase.Track.FindByLastFolderFileName("E", "1.mp3").Selected);
            Assert.Equal(new[] { "Kept" }, MyMusic._albums.Values.Cast<Album>().Select(a => a.Name).ToArray());

            // ClearDatabase empties the saved data as well as the in-memory lists, since the
            // InitDb after it finds no tracks.
            MyMusic.ClearDatabase();
            Assert.Empty(MyMusic._albums);
            Assert.Empty(MyMusic._allAlbums);
            MyMusic.InitDb(1, 0, false, false, null, null);
            Assert.Equal(0, MyMusic.MusicDatabase.Track.Rows.Count);
        }

        [Fact]
        public void AlbumsQualifyOnTracksMinutesUnknownLengthOrACompleteSet()
        {
            NewLibrary();
            // Four has 4 tracks of the default 200 s, 800 s in all. That is under 40 minutes, but
            // 4 tracks is enough to qualify.
            for (short i = 1; i <= 4; i++) Add("Four", i + ".mp3", "Alpha", "Four", track: i);
            // Long has 2 tracks of 1300 s, 2600 s in all, which is about 43 minutes and so over
            // the 40-minute bar.
            for (short i = 1; i <= 2; i++) Add("Long", i + ".mp3", "Alpha", "Long", track: i, seconds: 1300);
            // Pair has only 2 tracks, but they are 2 of a stated total of 2, a complete set.
            for (short i = 1; i <= 2; i++) Add("Pair", i + ".mp3", "Alpha", "Pair", track: i, totalTracks: 2);
            Add("Unknown", "1.mp3", "Alpha", "Unknown", seconds: 0);
            // Short has 2 of 9 tracks and 400 s, which meets no rule, so it is NonQualifyingAlbum.
            for (short i = 1; i <= 2; i++) Add("Short", i + ".mp3", "Alpha", "Short", track: i, totalTracks: 9);
            // A track with an empty album name makes a NonAlbum.
            MusicDB.TrackRow loose = Add("Loose", "1.mp3", "Alpha", "");
            string[] artists = { "Ann", "Bob", "Cy", "Di" };
            // Hits has four track artists under the album artist "Various Artists"; Mixed has the
            // same artists with the compilation flag instead.
            for (short i = 1; i <= 4; i++) Add("Hits", i + ".mp3", artists[i - 1], "Hits", "Various Artists", track: i);
            for (short i = 1; i <= 4; i++) Add("Mixed", i + ".mp3", artists[i - 1], "Mixed", track: i, compilation: true);

            // Four tracks or 40 minutes qualify.
            MyMusic.CollateAlbums(4, 40, null, null);
            Func<string, Album.AlbumCategory> cat = n => MyMusic._allAlbums.Single(a => a.Name == n)._albumCategory;
            Assert.Equal(Album.AlbumCategory.FullAlbum, cat("Four"));
            Assert.Equal(Album.AlbumCategory.FullAlbum, cat("Long"));
            Assert.Equal(Album.AlbumCategory.FullAlbum, cat("Pair"));
            Assert.Equal(Album.AlbumCategory.FullAlbum, cat("Unknown"));
            Assert.Equal(Album.AlbumCategory.NonQualifyingAlbum, cat("Short"));
            Assert.Equal(Album.AlbumCategory.NonAlbum, AlbumOf(loose)._albumCategory);
            Assert.Equal(Album.AlbumCategory.Compilation, cat("Hits"));
            Assert.Equal(Album.AlbumCategory.Compilation, cat("Mixed"));

            // Group keys are upper case. ALPHA's four qualifying albums are Four, Long, Pair and
            // Unknown; Short and Loose make up the other two.
            Group alpha = MyMusic._artistGroups.FindGroup("ALPHA");
            Assert.Equal(4, alpha.Albums.Count);
            Assert.Equal(2, alpha.OtherAlbums.Count);
            Group va = MyMusic._artistGroups.FindGroup("~VA~");
            Assert.Equal(new[] { "Hits", "Mixed" }, Names(va.Albums).OrderBy(n => n).ToArray());
            Album hits = va.Albums.Cast<Album>().Single(a => a.Name == "Hits");
            // CategoryFor gives a name's role on an album. Bob is a track artist on Hits, Alpha is
            // the titled artist of her albums, and Bob has no role on Alpha's albums.
            Assert.Equal(Album.AlbumCategoryFor.TrackArtist, hits.CategoryFor("Bob"));
            Assert.Equal(Album.AlbumCategoryFor.TitledArtist, alpha.Albums[0].CategoryFor("Alpha"));
            Assert.Equal(Album.AlbumCategoryFor.None, alpha.Albums[0].CategoryFor("Bob"));
        }

        [Fact]
        public void AlbumKeysJoinTracksByAlbumArtistCompilationOrComposer()
        {
            NewLibrary();
            // The same album name by different artists gives two keys.
            MusicDB.TrackRow a1 = Add("A", "1.mp3", "Alpha", "Greatest Hits");
            MusicDB.TrackRow b1 = Add("B", "1.mp3", "Beta", "Greatest Hits");
            // "The Gamma" and "Gamma" share one key.
            MusicDB.TrackRow the = Add("C", "1.mp3", "The Gamma", "Live", track: 1);
            MusicDB.TrackRow noThe = Add("C", "2.mp3", "Gamma", "Live", track: 2);
            // A shared album artist joins tracks whose artist strings differ, and becomes the
            // titled artist.
            MusicDB.TrackRow duet1 = Add("D", "1.mp3", "Delta & Friend", "Duets", "Delta", track: 1);
            MusicDB.TrackRow duet2 = Add("D", "2.mp3", "Delta; Other", "Duets", "Delta", track: 2);
            // The compilation flag joins tracks across folders E and F into one album with no
            // titled artist.
            MusicDB.TrackRow comp1 = Add("E", "1.mp3", "One", "Various", compilation: true);
            MusicDB.TrackRow comp2 = Add("F", "1.mp3", "Two", "Various", compilation: true);
            MyMusic.CollateAlbums(1, 0, null, null);

            Assert.NotEqual(a1.AlbumKey, b1.AlbumKey);
            Assert.Equal(the.AlbumKey, noThe.AlbumKey);
            Assert.Equal(duet1.AlbumKey, duet2.AlbumKey);
            Assert.Equal("Delta", AlbumOf(duet1).TitledArtists);
            Assert.Equal(comp1.AlbumKey, comp2.AlbumKey);
            Assert.Equal("", AlbumOf(comp1).TitledArtists);
            Assert.Equal(2, AlbumOf(comp1).TrackCount);

            // With classical genres on, a classical album is keyed and titled by its composer,
            // and its performers are its artists.
            MyMusic.ClassicalSpecialized = true;
            try
            {
                MusicDB.TrackRow c1 = Add("G", "1.mp3", "Karl Player", "Suites", genre: "Baroque", composer: "Johann Sebastian BACH", conductor: "Con Ductor", track: 1);
                MusicDB.TrackRow c2 = Add("H", "1.mp3", "Karl Player", "Suites", genre: "Baroque", composer: "Johann Sebastian BACH", conductor: "Con Ductor", track: 2);
                MyMusic.CollateAlbums(1, 0, null, null);
                Album suites = AlbumOf(c1);
                Assert.Equal(c1.AlbumKey, c2.AlbumKey);
                Assert.True(suites.IsClassical);
                // The composer's capitalised surname BACH comes out as Bach in the titled artist.
                Assert.Equal("Johann Sebastian Bach", suites.TitledArtists);
                Assert.Equal("Karl Player", suites.OnlyArtists);
                Assert.Equal(new[] { "Karl Player", "Con Ductor" }, MyMusic.AllItems(suites.OtherContributors));
                // Periods and countries are stored ';'-delimited: the Baroque period from the
                // genre, and GER from the composer.
                Assert.Equal(";Baroque;", suites.ClassicalPeriods);
                Assert.Equal(";GER;", suites.ClassicalCountries);
                // A leading '-' excludes the period or country, for an album and for its tracks.
                Assert.True(HTMLGenerator.AlbumFiltered(suites, "Period:Baroque", null, 0));
                Assert.False(HTMLGenerator.AlbumFiltered(suites, "-Period:Baroque", null, 0));
                Assert.False(HTMLGenerator.AlbumFiltered(suites, "-Country:GER", null, 0));
                Track fugue = (Track)MyMusic._tracks[c1.TrackID];
                Assert.False(new HTMLGenerator("Light").TrackFiltered(fugue, "-Period:Baroque", null, 0));
                Assert.False(new HTMLGenerator("Light").TrackFiltered(fugue, "-Country:GER", null, 0));
                Assert.Equal(new[] { "Suites" }, Names(MyMusic._artistGroups.FindGroup(MyMusic.ArtistKey("Karl Player")).Albums));
                Assert.Equal(new[] { "Suites" }, Names(MyMusic._composerGroups.FindGroup(MyMusic.ArtistKey("Johann Sebastian Bach")).Albums));
            }
            finally
            {
                MyMusic.ClassicalSpecialized = false;
            }
        }

        [Fact]
        public void AlbumsAreGroupedByEveryArtistRoleGenreAndYear()
        {
            NewLibrary();
            // Artist and genre hold several values split on ';'; the first track also fills every
            // role field, so it lands in each role group.
            MusicDB.TrackRow r = Add("A", "1.mp3", "Ann; Bob", "Shared", genre: "Rock; Folk", year: 1971, composer: "Writer",
                band: "The Backing", conductor: "Maestro", soloist: "Fiddler", track: 1);
            Add("A", "2.mp3", "Ann; Bob", "Shared", genre: "Rock", year: 1972, track: 2);
            Add("Old", "1.mp3", "Ann", "Ancient", year: 1700);
            MyMusic.CollateAlbums(1, 0, null, null);

            Func<GroupCollection, object, string[]> albums = (gc, key) => Names(gc.FindGroup(key).Albums);
            Assert.Equal(new[] { "Shared", "Ancient" }.OrderBy(n => n), albums(MyMusic._artistGroups, "ANN").OrderBy(n => n));
            Assert.Equal(new[] { "Shared" }, albums(MyMusic._artistGroups, "BOB"));
            // A songwriter of a track is listed under contributions, not titled albums.
            Assert.Equal(new[] { "Shared" }, Names(MyMusic._artistGroups.FindGroup("WRITER").AlsoContributedTo));
            Assert.Equal(new[] { "Shared" }, albums(MyMusic._genreGroups, "FOLK"));
            Assert.Equal(2, MyMusic._genreGroups.FindGroup("ROCK").Albums.Count);
            Assert.Equal(new[] { "Shared" }, albums(MyMusic._composerGroups, "WRITER"));
            Assert.Equal(new[] { "Shared" }, albums(MyMusic._bandGroups, "THE BACKING"));
            Assert.Equal(new[] { "Shared" }, albums(MyMusic._conductorGroups, "MAESTRO"));
            Assert.Equal(new[] { "Shared" }, albums(MyMusic._soloistGroups, "FIDDLER"));
            // Shared spans tracks from two years, so it appears in both year groups, while its own
            // Year is 1971.
            Assert.Equal(new[] { "Shared" }, albums(MyMusic._yearGroups, 1971));
            Assert.Equal(new[] { "Shared" }, albums(MyMusic._yearGroups, 1972));
            Assert.Null(MyMusic._yearGroups.FindGroup(1700));
            Assert.Equal(1971, AlbumOf(r).Year);
            Assert.Equal("Rock", AlbumOf(r).MainGenre);
            // Genres is '|'-delimited in the order met, and MainGenre is the first of them.
            Assert.Equal("|Rock|Folk|", AlbumOf(r).Genres);
        }

        [Fact]
        public void SortOrdersFollowTheirFieldAndReverseOrderTurnsThemRound()
        {
            NewLibrary();
            Add("1", "1.mp3", "The Zeds", "Apple", year: 1990, rating: 4, plays: 1, size: 300, added: new DateTime(2010, 1, 1));
            Add("2", "1.mp3", "Able", "The Orange", year: 2005, rating: 9, plays: 7, size: 100, added: new DateTime(2012, 1, 1));
            Add("3", "1.mp3", "Mid", "Banana", year: 0, rating: 6, plays: 3, size: 200, added: new DateTime(2011, 1, 1));
            Add("4", "1.mp3", "Ann", "Pear", year: 1980, compilation: true);
            // The ArtistSort row gives "Mid" the sort name "Aaa Mid", so Banana comes first by
            // artist.
            MyMusic.MusicDatabase.ArtistSort.AddArtistSortRow("Mid", "Aaa Mid", false, true);
            MyMusic.CollateAlbums(1, 0, null, null);
            AlbumCollection c = MyMusic._allAlbums;

            // These pin the enum: SortbySize has the value 8, and Score is another name for
            // SortbyRating.
            Assert.Equal(8, (int)AlbumCollection.SortField.SortbySize);
            Assert.Equal(AlbumCollection.SortField.SortbyRating, AlbumCollection.SortField.Score);
            try
            {
                c.Sort(AlbumCollection.SortField.SortbyAlbumName);
                // By album name, "The Orange" files under Orange, between Banana and Pear.
                Assert.Equal(new[] { "Apple", "Banana", "The Orange", "Pear" }, Names(c));
                // The ArtistSort table wins; "The" goes to the end; compilations come last.
                c.Sort(AlbumCollection.SortField.SortbyArtist);
                // The artist sort keys are Aaa Mid, Able and Zeds, The, followed by the
                // compilation Pear.
                Assert.Equal(new[] { "Banana", "The Orange", "Apple", "Pear" }, Names(c));
                c.Sort(AlbumCollection.SortField.SortbyDateAdded);
                // Albums are ordered most recently added first, and Pear, added without a date,
                // comes before them all.
                Assert.Equal(new[] { "Pear", "The Orange", "Banana", "Apple" }, Names(c));
                c.Sort(AlbumCollection.SortField.Score);
                // Highest rating first: 9, 6, 4, then the unrated Pear.
                Assert.Equal(new[] { "The Orange", "Banana", "Apple", "Pear" }, Names(c));
                c.Sort(AlbumCollection.SortField.SortbyYear);
                // Newest year first: 2005, 1990, 1980, then Banana, whose year is 0, last.
                Assert.Equal(new[] { "The Orange", "Apple", "Pear", "Banana" }, Names(c));
                c.Sort(AlbumCollection.SortField.SortbySize);
                // Largest first: Pear's default 1000, then 300, 200 and 100.
                Assert.Equal(new[] { "Pear", "Apple", "Banana", "The Orange" }, Names(c));
                c.Sort(AlbumCollection.SortField.Plays);
                // Most plays first: 7, 3, 1, then Pear with 0.
                Assert.Equal(new[] { "The Orange", "Banana", "Apple", "Pear" }, Names(c));
                // The PivotViewer's artist bands put albums without a titled artist first.
                c.Sort(AlbumCollection.SortField.Bands);
                Assert.Equal("Pear", c[0].Name);
                // ReverseOrder is static and turns every sort round, so the ratings now run 0, 4,
                // 6, 9; it is reset in finally.
                AlbumCollection.ReverseOrder = true;
                c.Sort(AlbumCollection.SortField.Score);
                Assert.Equal(new[] { "Pear", "Apple", "Banana", "The Orange" }, Names(c));
                // With ReverseOrder still set, sorting by Free gives the same order as the
                // previous sort.
                c.Sort(AlbumCollection.SortField.Free);
                Assert.Equal(new[] { "Pear", "Apple", "Banana", "The Orange" }, Names(c));
            }
            finally
            {
                AlbumCollection.ReverseOrder = false;
            }
            // A leading "The" moves to the end after a comma. With the second argument true, the
            // last word comes first; without it, a person's name is left unchanged.
            Assert.Equal("Beatles, The", AlbumCollection.getNameSort("The Beatles"));
            Assert.Equal("Bach, Johann Sebastian", AlbumCollection.getNameSort("Johann Sebastian Bach", true));
            Assert.Equal("Johann Sebastian Bach", AlbumCollection.getNameSort("Johann Sebastian Bach"));
        }

        [Fact]
        public void TheVariousArtistsPageMergesIntoANewListAndLeavesTheGroupAsItWas()
        {
            NewLibrary();
            // One has 2 tracks and meets the 2-track bar, so it goes in Albums; Two has 1 track
            // and goes in OtherAlbums.
            Add("1", "1.mp3", "Ann", "One", "Various Artists", track: 1);
            Add("1", "2.mp3", "Bob", "One", "Various Artists", track: 2);
            Add("2", "1.mp3", "Cy", "Two", "Various Artists");
            MyMusic.CollateAlbums(2, 40, null, null);
            Group va = MyMusic._artistGroups.FindGroup("~VA~");

            HTMLGenerator gen = new HTMLGenerator("Light");
            // The page is built twice and the group is checked afterwards, so a page build that
            // changed va.Albums or va.OtherAlbums in place would fail here.
            gen.ArtistHTML(MyMusic.NoArtistGroupName, 1);
            string page = File.ReadAllText(gen.ArtistHTML(MyMusic.NoArtistGroupName, 1));
            Assert.Equal(new[] { "One" }, Names(va.Albums));
            Assert.Equal(new[] { "Two" }, Names(va.OtherAlbums));
            // Both albums are on the page, their category in the cover's class.
            Assert.Contains("cover Compilation", page);
            Assert.Contains("cover NonQualifyingAlbum", page);

            // Remove leaves an absent album alone, as an album page removes before it adds.
            AlbumCollection merged = va.Albums.Merge(va.OtherAlbums);
            merged.Remove(va.Albums[0]);
            merged.Remove(va.Albums[0]);
            Assert.Equal(new[] { "Two" }, Names(merged));
        }

        [Fact]
        public void FiltersMatchTextGenreYearTracksTagsAndRating()
        {
            NewLibrary();
            // The file name doubles as the track title, so "Quiet Song" and "Loud Song" are
            // searchable track text.
            MusicDB.TrackRow r = Add("A", "Quiet Song.mp3", "Alpha", "Night", genre: "Jazz", year: 1984, rating: 6, track: 1);
            Add("A", "Loud Song.mp3", "Alpha", "Night", genre: "Jazz", year: 1984, rating: 2, track: 2);
            MyMusic.CollateAlbums(1, 0, null, null);
            Track t = (Track)MyMusic._tracks[r.TrackID];
            t.SetTagNo(3, true);
            t.SetTagNo(20, true);
            Album a = AlbumOf(r);
            Func<string, bool> f = text => HTMLGenerator.AlbumFiltered(a, text, null, 0);

            // Text terms are matched case-insensitively. A leading '-' negates a term, '|' means
            // either term, and a space means both terms.
            Assert.True(f("alpha"));
            Assert.True(f("Genre:Jazz"));
            Assert.True(f("Year:1984"));
            Assert.True(f("Decade:1980's"));
            Assert.False(f("-alpha"));
            Assert.True(f("beta|night"));
            Assert.False(f("alpha beta"));
            // Terms the album does not hold are looked for in its tracks.
            Assert.True(f("quiet"));
            Assert.True(f("\"loud song\""));
            Assert.False(f("nowhere"));

            BitArray tags = new BitArray(64);
            // Bit 2 matches the track's tag 3, so a bit index is one less than its tag number.
            // Setting bit 40 as well, which no track carries, fails the filter, so every set bit
            // must match.
            tags[2] = true;
            Assert.True(HTMLGenerator.AlbumFiltered(a, "", tags, 0));
            tags[40] = true;
            Assert.False(HTMLGenerator.AlbumFiltered(a, "", tags, 0));
            // The album's Rating is 4, the mean of 6 and 2, yet a minimum of 6 passes and 7 fails.
            // So this filter is met by the best track's 6, not by the album's Rating.
            Assert.True(HTMLGenerator.AlbumFiltered(a, "", null, 6));
            Assert.False(HTMLGenerator.AlbumFiltered(a, "", null, 7));
            Assert.Equal(4, a.Rating);
            Assert.Equal(2, a.TracksRated(true));
        }
    }
}
