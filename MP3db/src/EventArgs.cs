using System;
namespace MP3db
{
    /// <summary>
    /// Event for passing div content in JavaScript
    /// </summary>
    public class DivContentEventArgs : EventArgs
    {
        /// <summary>
        /// Public fields with no constructor; any left unset stay null, and trackId stays zero.
        /// </summary>
        public string htmlTag;
        public string htmContent;
        public int trackId;
        public string albumId;
    }
    /// <summary>
    /// Event for passing div content in JavaScript
    /// </summary>
    public class ArtistDivContentEventArgs : EventArgs
    {
        /// <summary>
        /// Same pair as DivContentEventArgs, without the track and album ids.
        /// </summary>
        public string htmlTag;
        public string htmContent;
    }
}
