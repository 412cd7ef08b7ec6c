using System.Linq;
using MP3db;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The album wall's filter rules that need no WPF: each album carries one flag per filter
    /// group, is shown when all hold, and counts for a group's boxes when all the other groups hold.
    /// </summary>
    [Collection("MyMusic")]
    public class PivotViewerTests
    {
        [Fact]
        public void AlbumVisibilityFollowsEveryFilterGroupButTheOneCounted()
        {
            MyMusic.SharedMusoFolder = AudioFiles.TempDir("pivot");
            MyMusic.InitDb(1, 0, false, false, null, null);
            MusicDB.TrackRow r;
            MyMusic.AddUpdateTrack("/music/A/1.mp3", "A", "1.mp3", "Artist", "", "Album", "Song", "Rock", "",
                1, 1, 1, 1, 2000, System.TimeSpan.FromSeconds(200), false, 0, null, false, 0, null, null, "", "", "", "", "", "", "", "",
                new string[0], "", 1000, 0, 0, 0, null, -1, 1, new ImportActions(), true, null, out r);
            MyMusic.CollateAlbums(1, 0);
            Album a = (Album)MyMusic._albums[r.AlbumKey];

            // ratings, album names, artists, genres, years, labels, search
            a.SetVisibilityMatrix(Enumerable.Repeat(true, 7).ToArray());
            Assert.True(a.VisibleForAll());
            a.SetVisibilityMatrix(new[] { true, true, false, true, true, true, true });
            Assert.False(a.VisibleForAll());
            Assert.True(a.VisibleForAllExcept(2));
            Assert.False(a.VisibleForAllExcept(3));
        }
    }
}
