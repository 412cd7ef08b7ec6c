// Stand-in for the iTunes application's COM library (iTunesLib), which drives a running iTunes.
// It has only the members the program calls. There is one application per process, as a COM client
// attaches to the one running iTunes: its playlists, folders and tracks are kept in memory for as
// long as the process runs.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace iTunesLib
{
    /// <summary>The application.</summary>
    public class iTunesAppClass
    {
        internal static readonly List<IITUserPlaylist> playlists = new List<IITUserPlaylist>();
        internal static readonly Dictionary<string, int> trackIds = new Dictionary<string, int>();
        /// <summary>The playlist playing, from its first track.</summary>
        internal static IITPlaylist playing;

        public IITSource LibrarySource
        {
            get { return new IITSource(); }
        }

        public IITPlaylist CreateFolder(string name)
        {
            return IITUserPlaylist.Create(null, name);
        }

        public IITPlaylist CreatePlaylist(string name)
        {
            return IITUserPlaylist.Create(null, name);
        }
    }

    /// <summary>The library source, holding every playlist and folder.</summary>
    public class IITSource
    {
        public IITPlaylistCollection Playlists
        {
            get { return new IITPlaylistCollection(); }
        }
    }

    public class IITPlaylistCollection : IEnumerable
    {
        /// <summary>The first playlist or folder of that name anywhere in the library, or null.</summary>
        public IITPlaylist get_ItemByName(string name)
        {
            lock (iTunesAppClass.playlists)
                return iTunesAppClass.playlists.Find(p => p.Name == name);
        }

        public IEnumerator GetEnumerator()
        {
            lock (iTunesAppClass.playlists)
                return iTunesAppClass.playlists.ToArray().GetEnumerator();
        }
    }

    public class IITPlaylist
    {
        internal readonly List<IITTrack> tracks = new List<IITTrack>();

        public string Name { get; internal set; }

        public IITTrackCollection Tracks
        {
            get { lock (tracks) return new IITTrackCollection(tracks.ToArray()); }
        }

        public void PlayFirstTrack()
        {
            iTunesAppClass.playing = this;
        }
    }

    /// <summary>A playlist or folder the user made.</summary>
    public class IITUserPlaylist : IITPlaylist
    {
        public IITUserPlaylist Parent { get; private set; }

        internal static IITUserPlaylist Create(IITUserPlaylist parent, string name)
        {
            IITUserPlaylist p = new IITUserPlaylist { Name = name, Parent = parent };
            lock (iTunesAppClass.playlists)
                iTunesAppClass.playlists.Add(p);
            return p;
        }

        public IITPlaylist CreateFolder(string name)
        {
            return Create(this, name);
        }

        public IITPlaylist CreatePlaylist(string name)
        {
            return Create(this, name);
        }

        /// <summary>Deletes the playlist, or the folder with everything in it.</summary>
        public void Delete()
        {
            lock (iTunesAppClass.playlists)
                iTunesAppClass.playlists.RemoveAll(p => p.Within(this));
            if (iTunesAppClass.playing != null && ((IITUserPlaylist)iTunesAppClass.playing).Within(this))
                iTunesAppClass.playing = null;
        }

        bool Within(IITUserPlaylist folder)
        {
            for (IITUserPlaylist p = this; p != null; p = p.Parent)
                if (p == folder)
                    return true;
            return false;
        }

        /// <summary>Adds the file as a track at the end; a file that cannot be read adds nothing.</summary>
        public IITOperationStatus AddFile(string path)
        {
            if (!File.Exists(path))
                return new IITOperationStatus(new IITTrack[0]);
            int id;
            lock (iTunesAppClass.trackIds)
                if (!iTunesAppClass.trackIds.TryGetValue(path, out id))
                    iTunesAppClass.trackIds.Add(path, id = iTunesAppClass.trackIds.Count + 1);
            IITFileOrCDTrack t = new IITFileOrCDTrack(this, path, id);
            lock (tracks)
                tracks.Add(t);
            return new IITOperationStatus(new IITTrack[] { t });
        }
    }

    public class IITOperationStatus
    {
        internal IITOperationStatus(IITTrack[] tracks)
        {
            Tracks = new IITTrackCollection(tracks);
        }

        public IITTrackCollection Tracks { get; private set; }
    }

    public class IITTrackCollection : IEnumerable
    {
        readonly IITTrack[] tracks;

        internal IITTrackCollection(IITTrack[] tracks)
        {
            this.tracks = tracks;
        }

        public int Count
        {
            get { return tracks.Length; }
        }

        /// <summary>Counted from 1.</summary>
        public IITTrack this[int index]
        {
            get { return tracks[index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return tracks.GetEnumerator();
        }
    }

    public class IITTrack
    {
        /// <summary>0 to 100 (20 a star).</summary>
        public int Rating { get; set; }
    }

    /// <summary>A track of a file, as one entry of a playlist.</summary>
    public class IITFileOrCDTrack : IITTrack
    {
        readonly IITPlaylist playlist;

        internal IITFileOrCDTrack(IITPlaylist playlist, string location, int id)
        {
            this.playlist = playlist;
            Location = location;
            TrackDatabaseID = id;
        }

        public string Location { get; private set; }

        public int TrackDatabaseID { get; private set; }

        /// <summary>Removes the track from the playlist it was got from.</summary>
        public void Delete()
        {
            lock (playlist.tracks)
                playlist.tracks.Remove(this);
        }
    }
}
