/*
 * Event argument classes that carry data to handlers: a track's path with optional rating, length
 * and position; a playlist track; or a player exception. Nullable fields distinguish "not
 * supplied" from a real zero value.
 */
using System;

namespace MP3db
{
    #region //Event Args

    public class TrackEventArgs : System.EventArgs
    {
        // Members:
        public string Path;
        /// <summary>
        /// Each constructor that is not given a rating, length or position leaves that field null,
        /// so handlers must check HasValue rather than treat zero as absent.
        /// </summary>
        public Int32? RatingBase10; 
        public Int32? SongLength; 
        public Int32? SongPosition; 

        // Constructor
        public TrackEventArgs()
        {
            // Path starts as a non-null string, so handlers can call string methods on it without
            // a null check.
            Path = "";
            RatingBase10 = null;
            SongLength = null;
            SongPosition = null;
        }

        // Constructor
        public TrackEventArgs(string path)
        {
            Path = path;
            RatingBase10 = null;
            SongLength = null;
            SongPosition = null;
        }

        // Constructor
        public TrackEventArgs(string path, int? ratingBase10)
        {
            Path = path;
            RatingBase10 = ratingBase10;
            SongLength = null;
            SongPosition = null;
        }

        // Constructor
        public TrackEventArgs(string path, int? ratingBase10, int? songLength, int? songPosition)
        {
            Path = path;
            RatingBase10 = ratingBase10;
            SongLength = songLength;
            SongPosition = songPosition;
        }
    }

    public class PlaylistEventArgs : System.EventArgs
    {
        public Track Track;

        public PlaylistEventArgs(Track t)
        {
            this.Track = t;
        }
    }

    public class PlayerEventArgs : System.EventArgs
    {
        // Members:
        public System.Exception Exception;
       
        // Constructor
        public PlayerEventArgs(System.Exception e)
        {
            // The exception is stored without a check, so handlers should allow for null.
            Exception = e;
        }
    }

    #endregion
}
