using System;
using System.Diagnostics;
using System.IO;
using SlimServer;
using Xunit;

namespace Tests
{
    /// <summary>The stand-in SqueezeCenter server (stubs/squeezecenter) on 127.0.0.1, a free port.</summary>
    public sealed class SqueezeCenterStandIn : IDisposable
    {
        readonly Process process;
        public readonly int Port;

        public SqueezeCenterStandIn(string playlistsFolder)
        {
            ProcessStartInfo psi = new ProcessStartInfo("python3")
            {
                Arguments = "\"" + Path.Combine(RepoRoot(), "stubs", "squeezecenter", "squeezecenter.py") + "\" 0 \"" + playlistsFolder + "\"",
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            process = Process.Start(psi);
            // first line: "listening on <port>"
            var line = process.StandardOutput.ReadLineAsync();
            if (!line.Wait(10000) || line.Result == null)
            {
                Dispose();
                throw new Exception("the SqueezeCenter stand-in did not start");
            }
            Port = int.Parse(line.Result.Substring("listening on ".Length));
        }

        public static string RepoRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (d != null && !Directory.Exists(Path.Combine(d, "stubs")))
                d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            return d;
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit(5000);
        }
    }

    public class SlimServerTests
    {
        const string A = "/music/Abba/Gold/01 Dancing Queen.mp3", B = "/music/Abba/Gold/02 SOS.mp3", C = "/music/Abba/Gold/03 Mamma Mia.mp3";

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
                string[][] players = api.getPlayers();
                Assert.Equal(2, players.Length);
                Assert.Equal("Living Room", players[1][1]);
                api.selectPlayer(players[1][0]);

                // queued on a stopped, empty player: it starts
                api.EnqueueSong(A);
                Assert.Equal("play", api.Send(api.currentPlayer + " mode ?"));
                api.EnqueueSong(C);
                // after the current track
                api.PlaySongAfter(B, api.playlistIndex());
                Assert.Equal(new[] { A, B, C }, api.getPlaylist("[p]"));
                Assert.Equal(1, api.playlistIndex());

                api.PlaySongNow(C);
                Assert.Equal(new[] { C }, api.getPlaylist("[p]"));
                Assert.Equal("03 Mamma Mia", api.getCurrentSongInfo("[t]"));
                // the other player was not touched
                api.selectPlayer(players[0][0]);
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
                Assert.InRange(api.SongTime(), 30, 31);
                api.jump(-10);
                Assert.InRange(api.getTime(), 20, 21);

                Assert.True(api.setMixerValue(SlimServerAPI.CHAN_VOLUME, 40));
                Assert.Equal(40, api.getMixerValue(SlimServerAPI.CHAN_VOLUME));
                api.setMixerValue(SlimServerAPI.CHAN_BALANCE, -20);
                Assert.Equal(-20, api.getMixerValue(SlimServerAPI.CHAN_BALANCE));

                Assert.True(api.UpdateRating(0, A, 80));
            }
        }

        [Fact]
        public void ConnectsAgainAfterDisconnect()
        {
            using (SqueezeCenterStandIn sc = new SqueezeCenterStandIn(AudioFiles.TempDir("sc")))
            {
                SlimServerAPI api = Connect(sc);
                api.Disconnect();
                Assert.True(api.Connect("", ""));
                Assert.Equal(2, api.getNumPlayers());
            }
        }
    }
}
