/*
 * Builds a real library on disk and checks that the data layer saves it and reads it back: tag
 * names and bits, bookmarks, per-album exclusion lists, watch folders with their quick-check flag,
 * and custom tags read from ID3v2 frames during a scan. Each test first sets a new shared folder
 * and loads the databases; then it changes rows through MyMusic or MP3Scanner, saves, and calls
 * Reload to read the saved files back. Because MyMusic and MP3Scanner keep their state in static
 * members, every step acts on one shared set of tables.
 */
using System;
using System.IO;
using MP3db;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tags, bookmarks, ASIN exclusions, watch folders and custom-tag import actions, each on a
    /// library that MyMusic.InitDb creates in a fresh shared folder. MyMusic is static, so these
    /// tests run in one collection.
    /// </summary>
    [Collection("MyMusic")]
    public class DataLayerTests
    {
        static string NewLibrary()
        {
            // The shared folder must be set before Reload, because InitDb loads its databases from
            // that folder.
            string root = AudioFiles.TempDir("muso");
            MyMusic.SharedMusoFolder = root;
            Reload();
            return root;
        }

        static void Reload()
        {
            // Calling InitDb again discards the tables in memory and reads them back from the
            // shared folder, which is how each test checks what was saved.
            MyMusic.InitDb(1, 0, false, false, null, null);
        }

        static void AddTxxx(string file, string description, string text)
        {
            using (TagLib.File f = TagLib.File.Create(file))
            {
                // A user text frame carries a free description plus a value; the scan later finds
                // these by their description.
                var tag = (TagLib.Id3v2.Tag)f.GetTag(TagLib.TagTypes.Id3v2);
                tag.AddFrame(new TagLib.Id3v2.UserTextInformationFrame(description) { Text = new[] { text } });
                f.Save();
            }
        }

        [Fact]
        public void TagsAreSeededSavedAndReadBackInTagNoOrder()
        {
            NewLibrary();
            // A new library is seeded with 47 tags, and the first category is "Moods:".
            Assert.Equal(47, MyMusic.TagDatabase.Tags.Count);
            Assert.Equal("Moods:", MyMusic.TagDatabase.TagCategory.Rows[0][0].ToString());

            MyMusic.SetTag(5, "Dark", false);
            // Tag 49 is set before tag 48 on purpose; after the reload the rows must still come
            // back ordered by tag number.
            MyMusic.SetTag(49, "Vinyl", true);
            MyMusic.SetTag(48, "Tape", true);
            MyMusic.SaveTags();
            Reload();

            // A user's name survives the default seeding, and bit n stays row n.
            TagDB.TagsRow dark = MyMusic.TagDatabase.Tags.FindByTagNo(5);
            Assert.Equal("Dark", dark.TagName);
            Assert.False(dark.TagInUse);
            for (int i = 0; i < MyMusic.TagDatabase.Tags.Count; i++)
            {
                // Row i holds tag number i + 1, so a 1-based tag number maps to a 0-based index.
                Assert.Equal(i + 1, MyMusic.TagDatabase.Tags[i].TagNo);
            }

            MusicDB.TrackRow row = MyMusic.MusicDatabase.Track.NewTrackRow();
            row.LastFolder = "Album";
            row.FileName = "01 Song.mp3";
            MyMusic.MusicDatabase.Track.AddTrackRow(row);
            Track t = new Track(row.TrackID, row);
            t.SetTagNo(33, true);
            t.SetTagNo(48, true);
            // Tag numbers are 1-based and GetTags is 0-based: tag 33 appears at index 32 and tag
            // 48 at index 47.
            Assert.True(t.GetTags()[32]);
            Assert.True(t.GetTags()[47]);
            Assert.False(t.GetTags()[0]);
            Assert.Equal("Love It!", MyMusic.TagDatabase.Tags[32].TagName);
            Assert.Equal("Tape", MyMusic.TagDatabase.Tags[47].TagName);
        }

        [Fact]
        public void BookmarksAreSavedAndLoadedWithACreationDate()
        {
            NewLibrary();
            BookmarkDB.BookmarkRow b = MyMusic.bookmarkDatabase.Bookmark.NewBookmarkRow();
            b.label = "Jazz";
            b.url = "albums_genre.html#Jazz";
            MyMusic.bookmarkDatabase.Bookmark.AddBookmarkRow(b);
            MyMusic.SaveBookmarks();
            Reload();

            Assert.Equal(1, MyMusic.bookmarkDatabase.Bookmark.Count);
            BookmarkDB.BookmarkRow r = MyMusic.bookmarkDatabase.Bookmark[0];
            Assert.Equal("Jazz", r.label);
            Assert.Equal("albums_genre.html#Jazz", r.url);
            // A bookmark stored without a date gets one on load, and that is saved.
            Assert.False(r.IsdateCreatedNull());
            DateTime created = r.dateCreated;
            // A second reload returns the same date, which shows that the date set on the first
            // load was saved.
            Reload();
            Assert.Equal(created, MyMusic.bookmarkDatabase.Bookmark[0].dateCreated);
        }

        [Fact]
        public void AsinExclusionsPersistAndResetClearsThem()
        {
            NewLibrary();
            ReferenceDB.AlbumRow a = MyMusic.ReferenceDatabase.Album.NewAlbumRow();
            a.AlbumKey = "KEY1";
            a.AlbumASIN = "B001";
            a.smallImageUrl = "http://images.amazon.example/s.jpg";
            a.largeImageUrl = "http://images.amazon.example/l.jpg";
            a.CoverSearched = true;
            MyMusic.ReferenceDatabase.Album.AddAlbumRow(a);
            ReferenceDB.AlbumRow b = MyMusic.ReferenceDatabase.Album.NewAlbumRow();
            b.AlbumKey = "KEY2";
            b.smallImageUrl = "http://lastfm.example/s.jpg";
            b.CoverSearched = true;
            MyMusic.ReferenceDatabase.Album.AddAlbumRow(b);

            // Excluding an ASIN clears that album's fetched data: the ASIN, the image URLs and the
            // searched flag.
            MyMusic.AddASINExclude("KEY1", "B001");
            MyMusic.AddASINExclude("KEY1", "B002");
            // Exclusions are kept per album key, so B003 counts as excluded for KEY2 only.
            MyMusic.AddASINExclude("KEY2", "B003");
            // Fetched Amazon data goes; an image found elsewhere stays.
            Assert.True(a.IsAlbumASINNull());
            Assert.True(a.IssmallImageUrlNull());
            Assert.False(a.CoverSearched);
            Assert.Equal("http://lastfm.example/s.jpg", b.smallImageUrl);
            Assert.True(b.CoverSearched);

            MyMusic.SaveReferenceDB();
            Reload();
            Assert.True(MyMusic.IsASINExcluded("KEY1", "B001"));
            Assert.True(MyMusic.IsASINExcluded("KEY1", "B002"));
            Assert.False(MyMusic.IsASINExcluded("KEY1", "B003"));

            // Resetting clears only KEY1's exclusions; KEY2's entry stays.
            MyMusic.ResetAmazonCache("KEY1");
            Assert.False(MyMusic.IsASINExcluded("KEY1", "B001"));
            Assert.False(MyMusic.IsASINExcluded("KEY1", "B002"));
            Assert.True(MyMusic.IsASINExcluded("KEY2", "B003"));
        }

        [Fact]
        public void WatchFoldersAreSavedLoadedAndQuickScanVisitsOnlyQuickCheckFolders()
        {
            string root = NewLibrary();
            string quick = Path.Combine(root, "music", "Quick");
            string slow = Path.Combine(root, "music", "Slow");
            AudioFiles.MakeMp3(Path.Combine(quick, "01 One.mp3"), "Artist", "Quick", "One", 1);
            AudioFiles.MakeMp3(Path.Combine(quick, "02 Two.MP3"), "Artist", "Quick", "Two", 2);
            AudioFiles.MakeMp3(Path.Combine(slow, "01 Three.mp3"), "Artist", "Slow", "Three", 1);

            // The scanner makes the xml folder the watch list is saved in.
            MP3Scanner scanner = new MP3Scanner();
            MP3Scanner.MusicFolders = new Watches();
            // The third argument is the quick-check flag, true for the quick folder and false for
            // the slow one.
            MP3Scanner.MusicFolders.WatchFolders.AddWatchFoldersRow(quick, false, true);
            MP3Scanner.MusicFolders.WatchFolders.AddWatchFoldersRow(slow, false, false);
            MP3Scanner.SaveWatchFolders();
            // Once the list is set to null, the next read of MusicFolders returns the two saved
            // folders in the order they were added.
            MP3Scanner.MusicFolders = null;
            Assert.Equal(2, MP3Scanner.MusicFolders.WatchFolders.Count);
            Assert.True(MP3Scanner.MusicFolders.WatchFolders[0].QuickCheck);
            Assert.Equal(slow, MP3Scanner.MusicFolders.WatchFolders[1].Folder);

            // With the first argument true only quick-check folders are scanned, and an empty
            // return string means the scan raised no errors.
            Assert.Equal("", scanner.ScanFolders(true, false, false, ".mp3", true, false, new ImportActions()));
            // Both files of the quick folder, the upper-case extension included, and none of the
            // other folder.
            Assert.Equal(2, scanner.TotalScanned);
            Assert.NotNull(MyMusic.MusicDatabase.Track.FindByLastFolderFileName("Quick", "02 Two.MP3"));
            Assert.Null(MyMusic.MusicDatabase.Track.FindByLastFolderFileName("Slow", "01 Three.mp3"));
        }

        [Fact]
        public void ImportActionsFillTheMappedFields()
        {
            string root = NewLibrary();
            string dir = Path.Combine(root, "music", "Opera");
            string file = AudioFiles.MakeMp3(Path.Combine(dir, "01 Aria.mp3"), "Artist", "Opera", "Aria", 1);
            AddTxxx(file, "PERFORMER", "Tag Soloist");
            AddTxxx(file, "MOOD", "Calm");
            AddTxxx(file, "ACT", "One");
            AddTxxx(file, "SOLO", "Mapped Soloist");

            MP3Scanner scanner = new MP3Scanner();
            // With an empty ImportActions, the scan fills Soloist from the PERFORMER frame by
            // itself.
            scanner.Scan1Folder(dir, false, false, false, ".mp3", true, false, new ImportActions());
            Assert.Equal("Tag Soloist", MyMusic.MusicDatabase.Track.FindByLastFolderFileName("Opera", "01 Aria.mp3").Soloist);

            // Each row maps one frame to a track field: a template in which "#NAME" is replaced by
            // the frame text, and a flag that, for rows 3 and 4, makes the frame required.
            MyMusic.MusicDatabase.CustomTags.AddCustomTagsRow(1, "Custom1", "#MOOD", "Mood", false, "MOOD");
            MyMusic.MusicDatabase.CustomTags.AddCustomTagsRow(2, "GroupHeading", "Act #ACT", "Act", false, "ACT");
            MyMusic.MusicDatabase.CustomTags.AddCustomTagsRow(3, "Soloist", "#SOLO", "Soloist", true, "SOLO");
            MyMusic.MusicDatabase.CustomTags.AddCustomTagsRow(4, "Custom2", "none #ABSENT", "Absent", true, "ABSENT");
            ImportActions ia = new ImportActions();
            ia.RegisterCustomTags();
            // After registering the custom tags, the importer reports the Performer field as
            // mapped.
            Assert.True(ia.FieldMapped("Performer"));

            scanner.Scan1Folder(dir, false, false, false, ".mp3", true, false, ia);
            MusicDB.TrackRow r = MyMusic.MusicDatabase.Track.FindByLastFolderFileName("Opera", "01 Aria.mp3");
            Assert.Equal("Calm", r.Custom1);
            // The template "Act #ACT" with the frame value "One" gives "Act One".
            Assert.Equal("Act One", r.GroupHeader);
            // A mapped field replaces the value already stored; a missing tag that must exist
            // changes nothing.
            Assert.Equal("Mapped Soloist", r.Soloist);
            Assert.Equal("", r.Custom2);
        }

        [Fact]
        public void ArtistKeysKeepEveryDigit()
        {
            // The key is upper case with the space removed and every digit kept.
            Assert.Equal("BLINK182", MyMusic.ArtistKey("Blink 182"));
            // Because no digit is dropped, 192 and 12 give different keys.
            Assert.NotEqual(MyMusic.ArtistKey("Blink 192"), MyMusic.ArtistKey("Blink 12"));
        }
    }
}
