/*
 * Checks that tag values set through TagWrapper survive a save and a fresh read of the same MP3.
 * It also checks that duplicate user text frames do not break reading an extended tag. Each test
 * writes its own file with AudioFiles.MakeMp3 into a temporary folder.
 */
using System.IO;
using TagLibWrapper;
using Xunit;

namespace Tests
{
    public class TagWrapperTests
    {
        [Fact]
        public void WrittenTagsReadBack()
        {
            string file = AudioFiles.MakeMp3(Path.Combine(AudioFiles.TempDir("tagw"), "01 Song.mp3"), "Artist", "Album", "Song", 1);
            TagWrapper w = new TagWrapper(file);
            Assert.Equal("Album", w.Album);
            Assert.Equal(1, w.TrackNumber);
            w.Title = "New Title";
            w.Label = "Blue Note";
            w.RatingBase100 = 80;
            w.PlayCount = 3;
            w.LastPlayed = new System.DateTime(2024, 5, 6, 7, 8, 9);
            w.SetExtendedTag("BAND", "The Band");
            // Setting properties marks the wrapper changed. A wrapper newly opened on the saved
            // file must start unchanged.
            Assert.True(w.IsChanged);
            w.Save();

            TagWrapper r = new TagWrapper(file);
            Assert.Equal("New Title", r.Title);
            Assert.Equal("Blue Note", r.Label);
            Assert.Equal(80, r.RatingBase100);
            Assert.Equal(3, r.PlayCount);
            Assert.Equal(new System.DateTime(2024, 5, 6, 7, 8, 9), r.LastPlayed);
            Assert.Equal("The Band", r.GetExtendedTag("BAND"));
            Assert.False(r.IsChanged);
        }

        [Fact]
        public void TwoFramesWithOneDescriptionDoNotStopReading()
        {
            string file = AudioFiles.MakeMp3(Path.Combine(AudioFiles.TempDir("tagw"), "02 Song.mp3"), "Artist", "Album", "Song", 2);
            using (TagLib.File f = TagLib.File.Create(file))
            {
                var tag = (TagLib.Id3v2.Tag)f.GetTag(TagLib.TagTypes.Id3v2);
                // Two user text frames with the same LABEL description are written directly
                // through TagLib. Reading that description through the wrapper must give the later
                // frame's value rather than fail.
                tag.AddFrame(new TagLib.Id3v2.UserTextInformationFrame("LABEL") { Text = new[] { "One" } });
                tag.AddFrame(new TagLib.Id3v2.UserTextInformationFrame("LABEL") { Text = new[] { "Two" } });
                f.Save();
            }
            Assert.Equal("Two", new TagWrapper(file).GetExtendedTag("LABEL"));
        }
    }
}
