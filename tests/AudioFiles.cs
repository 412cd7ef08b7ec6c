/*
 * Builds throwaway test input: a unique temp folder, and short MP3 files made of repeated silent
 * frames, then tagged through TagLib.
 */
using System;
using System.IO;

namespace Tests
{
    /// <summary>Makes small MP3 files (silent MPEG-1 Layer III frames) with an ID3v2 tag, for the tests.</summary>
    public static class AudioFiles
    {
        public static string TempDir(string prefix)
        {
            // The GUID suffix gives every call its own folder, so tests never share files.
            string d = Path.Combine(Path.GetTempPath(), prefix + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>Writes seconds of silent 128 kbit/s 44.1 kHz frames to path and tags it.</summary>
        public static string MakeMp3(string path, string artist, string album, string title, uint track, uint year = 2000, string genre = "Rock", double seconds = 2)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // With the default 2 seconds, 2 * 44100 / 1152 is 76.56, truncated to 76, plus one
            // gives 77 frames, so the file is never shorter than asked.
            int frames = (int)(seconds * 44100 / 1152) + 1;
            using (FileStream fs = File.Create(path))
            {
                byte[] frame = new byte[417];
                frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x64;
                for (int i = 0; i < frames; i++) fs.Write(frame, 0, frame.Length);
            }
            using (TagLib.File f = TagLib.File.Create(path))
            {
                // Passing true makes TagLib create an ID3v2 tag when the file has none, so the
                // setters below have a tag to write into.
                f.GetTag(TagLib.TagTypes.Id3v2, true);
                f.Tag.Performers = new[] { artist };
                f.Tag.AlbumArtists = new[] { artist };
                f.Tag.Album = album;
                f.Tag.Title = title;
                f.Tag.Track = track;
                f.Tag.Year = year;
                f.Tag.Genres = new[] { genre };
                f.Save();
            }
            return path;
        }
    }
}
