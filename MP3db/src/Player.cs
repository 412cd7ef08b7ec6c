using System;
using System.Collections.Generic;
using System.Diagnostics;
using CustomFunctions;
using iTunesLib;

namespace MP3db
{
    /// <summary>
    /// Plays and queues tracks on the player chosen in the settings. currentPlayer names it as the
    /// Player menu does (the settings playerWinamp, playerItunes, playerSS and playerFoobar say which
    /// are offered): "WINAMP" (the default), "ITUNES", "SQUEEZEBOX" (a player of the SqueezeCenter
    /// server at ssHost:ssPort; ssPlayer is its id or name, empty for the first) or "FOOBAR"
    /// (foobar2000 at foobarPath).
    /// Tracks are handed over one at a time by playTrack, which the ProducerConsumerQueue also calls:
    /// enqueue false plays the track at once in place of what plays; enqueue true adds it, at the end
    /// for position 99999, else as the position-th track after the current one (Squeezebox only: the
    /// other players add at the end).
    /// </summary>
    public class Player
    {
        public const string WINAMP = "WINAMP";
        public const string ITUNES = "ITUNES";
        public const string SQUEEZEBOX = "SQUEEZEBOX";
        public const string FOOBAR = "FOOBAR";

        /// <summary>The position that adds at the end of the playlist.</summary>
        public const int AtEnd = 99999;

        /// <summary>Winamp's program, found where it is registered or on the PATH.</summary>
        const string winampProgram = "winamp.exe";
        /// <summary>The iTunes playlist of what is played from here.</summary>
        const string itunesPlaylist = "muso";
        /// <summary>A running Winamp or foobar2000 takes the file from the new process, which then
        /// ends; waiting for that keeps the files in order (bounded, for a player just started).</summary>
        const int handOverMsecs = 5000;

        string currentPlayer;
        string foobarPath;
        string ssHost;
        int ssPort;
        string ssPlayer;

        SlimServer.SlimServerAPI slimServer;
        iTunesAppClass iTunesApp;
        Random random = new Random();

        /// <summary>A track was handed to the player.</summary>
        public event EventHandler<PlaylistEventArgs> TrackAdded;
        /// <summary>The player could not be reached or refused a track.</summary>
        public event EventHandler<PlayerEventArgs> PlayerError;

        public Player(string currentPlayer, string foobarPath, string ssHost, int ssPort, string ssPlayer)
        {
            this.currentPlayer = (currentPlayer ?? "").ToUpper();
            this.foobarPath = foobarPath;
            this.ssHost = ssHost;
            this.ssPort = ssPort;
            this.ssPlayer = ssPlayer ?? "";
        }

        /// <summary>
        /// The album's tracks in disc and track order, or shuffled when not inOrder; when queued,
        /// at the end or else just after the current track.
        /// </summary>
        public void PlayAlbum(string albumId, bool enqueue, bool inOrder, bool atEnd)
        {
            Album a = MyMusic._albums[albumId] as Album;
            if (a != null)
                PlayTracks(a.Tracks(), enqueue, !inOrder, !atEnd);
        }

        /// <summary>
        /// The album's tracks under the group header (pages give it without quotes).
        /// </summary>
        public void PlayTrackGroup(string albumId, string groupHeader, bool enqueue, bool shuffle, bool next)
        {
            Album a = MyMusic._albums[albumId] as Album;
            if (a == null)
                return;
            List<Track> tracks = new List<Track>();
            foreach (Track t in a.Tracks())
                if (t.GroupHeader != null && t.GroupHeader.Replace("'", "").Replace("\"", "") == groupHeader.Replace("'", "").Replace("\"", ""))
                    tracks.Add(t);
            PlayTracks(tracks, enqueue, shuffle, next);
        }

        public void PlayTrack(Track t, bool enqueue, bool atEnd)
        {
            if (t != null)
                PlayTracks(new Track[] { t }, enqueue, false, !atEnd);
        }

        void PlayTracks(IList<Track> tracks, bool enqueue, bool shuffle, bool next)
        {
            List<Track> list = new List<Track>(tracks);
            if (shuffle)
                for (int i = list.Count - 1; i > 0; i--)
                {
                    int j = random.Next(i + 1);
                    Track t = list[i];
                    list[i] = list[j];
                    list[j] = t;
                }

            // Played now, the first track starts a new playlist and the rest follow it.
            for (int i = 0; i < list.Count; i++)
                playTrack(list[i], enqueue || i > 0, !(enqueue || i > 0) ? 0 : (enqueue && next ? i + 1 : AtEnd));
        }

        /// <summary>
        /// Hands one track to the player (see the class summary for enqueue and position).
        /// </summary>
        public void playTrack(Track t, bool enqueue, int position)
        {
            try
            {
                LogDebug.WriteLine("Player {0}: {1} {2} {3}", currentPlayer, enqueue ? "queue" : "play", position, t.FullPath);
                switch (currentPlayer)
                {
                    case SQUEEZEBOX:
                        playSqueezebox(t.FullPath, enqueue, position);
                        break;
                    case ITUNES:
                        playItunes(HTMLGenerator.musoPath(t.FullPath), enqueue);
                        break;
                    case FOOBAR:
                        start(foobarPath, enqueue ? "/add" : null, HTMLGenerator.musoPath(t.FullPath));
                        break;
                    default:
                        start(winampProgram, enqueue ? "/ADD" : null, HTMLGenerator.musoPath(t.FullPath));
                        break;
                }
                if (TrackAdded != null)
                    TrackAdded(this, new PlaylistEventArgs(t));
            }
            catch (Exception e)
            {
                LogDebug.WriteLine("Player error: {0}", e.Message);
                if (PlayerError != null)
                    PlayerError(this, new PlayerEventArgs(e));
            }
        }

        /// <summary>
        /// The server's own paths (the library's), sent to the chosen player on its first use.
        /// </summary>
        void playSqueezebox(string path, bool enqueue, int position)
        {
            if (slimServer == null)
            {
                SlimServer.SlimServerAPI api = new SlimServer.SlimServerAPI(ssHost, ssPort);
                if (!api.Connect("", ""))
                    throw new Exception("Cannot connect to the SqueezeCenter server at " + ssHost + ":" + ssPort);
                foreach (string[] p in api.getPlayers())
                    if (ssPlayer == "" || myFormatting.urlDecode(p[0]) == ssPlayer || p[1] == ssPlayer)
                    {
                        api.selectPlayer(p[0]);
                        break;
                    }
                if (api.currentPlayer == "")
                {
                    api.Disconnect();
                    throw new Exception("No player " + ssPlayer + " on the SqueezeCenter server");
                }
                slimServer = api;
            }

            if (!enqueue)
                slimServer.PlaySongNow(path);
            else if (position >= AtEnd)
                slimServer.EnqueueSong(path);
            else
                // playlistIndex counts from 1, the server's positions from 0
                slimServer.PlaySongAfter(path, slimServer.playlistIndex() - 1 + position);
        }

        /// <summary>
        /// Played now, the track starts the muso playlist anew; queued, it goes at its end.
        /// </summary>
        void playItunes(string path, bool enqueue)
        {
            if (iTunesApp == null)
                iTunesApp = new iTunesAppClass();
            IITUserPlaylist pl = (IITUserPlaylist)iTunesApp.LibrarySource.Playlists.get_ItemByName(itunesPlaylist);
            if (pl != null && !enqueue)
            {
                pl.Delete();
                pl = null;
            }
            if (pl == null)
                pl = (IITUserPlaylist)iTunesApp.CreatePlaylist(itunesPlaylist);

            IITOperationStatus status = pl.AddFile(path);
            if (status == null || status.Tracks == null || status.Tracks.Count == 0)
                throw new Exception("iTunes could not add " + path);
            if (!enqueue)
                pl.PlayFirstTrack();
        }

        /// <summary>
        /// Starts the player's program with the file, after the command if any.
        /// </summary>
        static void start(string program, string command, string path)
        {
            using (Process p = Process.Start(program, (command == null ? "" : command + " ") + "\"" + path + "\""))
                p.WaitForExit(handOverMsecs);
        }
    }
}
