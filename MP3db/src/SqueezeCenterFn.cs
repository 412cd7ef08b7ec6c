/*
 * Builds M3U playlist files from the music database, one per tag and one per genre, and keeps a
 * music server's playlist list in step through its command-line interface. A run opens a
 * timestamped log, deletes earlier generated files and server playlists, then scans every track
 * row. Each track that passes the rating filters is grouped under a "#tag" or "$genre" key. Groups
 * with at least minTracks tracks become files, and smaller ones are pooled into "$OTHERS" and
 * "#OTHERS". Finally, if the connection worked, server entries with the generated prefixes are
 * deleted again and a playlist rescan is requested.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MP3db
{
    public static class SqueezeCenterFn
    {
        /// <summary>
        /// The two rating and unrated pairs filter tag and genre playlists separately, and
        /// minTracks is the smallest group written as its own file.
        /// </summary>
        public static void ExportPlaylists(bool openLog,
                                           int minRatingTags, bool unratedTags,
                                           int minRatingGenres, bool unratedGenres,
                                           int minTracks,
                                           string serverIP, int cliPort,
                                           string secUser, string secPass)
        {
            DateTime Start = DateTime.Now;

            // create log
            string folder = Path.Combine(MyMusic.SharedMusoFolder, @"logs\");
            Directory.CreateDirectory(folder);
            // The name is unique only to the second, and because the writer below opens with
            // append set to false, two runs in the same second share one log.
            string filename = folder + @"lmsPlaylistExport_" + DateTime.Now.ToString("yyMMdd_HHmmss") + @".log";
            StreamWriter sw = new StreamWriter(filename, false, Encoding.Default);

            // Counts written playlist files, including the two pooled OTHERS files.
            int count = 0;
            // Maps a prefixed playlist name to an ArrayList of Track objects; Hashtable order is
            // unspecified, so files are not written in sorted order.
            Hashtable masterList = new Hashtable();

            try
            {
                sw.WriteLine(@"LMS.ExportPlaylists");
                sw.WriteLine(@"-------------------------");
                sw.WriteLine(DateTime.Now.ToLongTimeString());

                // delete previously generated playlist files
                string pathOut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), @"Playlists\");
                DirectoryInfo di = new DirectoryInfo(pathOut);
                di.Create();
                // Only files whose names start with "$" or "#" are generated ones, so any other
                // playlists in the folder are kept.
                foreach (FileInfo fi in di.GetFiles("$*.m3u"))
                    fi.Delete();
                foreach (FileInfo fi in di.GetFiles("#*.m3u"))
                    fi.Delete();

                // delete generated playlists on the server
                SlimServer.SlimServerAPI cli = new SlimServer.SlimServerAPI(serverIP, cliPort);
                // When this fails, every server step is skipped and the log tells the user to
                // rescan from the web interface.
                bool cliConnected = cli.Connect(secUser, secPass);
                if (cliConnected)
                {
                    // The reply echoes the command and then lists URL-encoded pairs; %3A is a
                    // colon, %24 is "$" and %23 is "#".
                    string result = cli.SendRaw(@"playlists 0 9999").Replace(@"playlists 0 9999 ", @"");
                    string[] ar = result.Split(' ');
                    // Tokens are read as id and name pairs, and an odd trailing token is ignored;
                    // for example, "id%3A5 playlist%3A%24Rock" gives id "5" and name "%24Rock",
                    // which is deleted.
                    for (int i = 0; i < ar.Length - 1; i += 2)
                    {
                        string id = ar[i].Replace(@"id%3A", @"");
                        string name = ar[i + 1].Replace(@"playlist%3A", @"");
                        if (name.StartsWith(@"%24")
                            || name.StartsWith(@"%23"))

                            cli.Send(@"playlists delete playlist_id:" + id);
                    }
                }

                // create m3u files for every option/value combination
                sw.WriteLine(@"Scan {0} Tracks", MyMusic.MusicDatabase.Track.Rows.Count);
                // The inner try means a failing row is logged and skipped without stopping the
                // scan.
                foreach (MusicDB.TrackRow oTrack in MyMusic.MusicDatabase.Track.Rows)
                {
                    try
                    {
                        // tags
                        if (oTrack.Rating >= minRatingTags
                            || (oTrack.Rating == 0 && unratedTags))
                        {
                            // Rows are skipped when the sum of the two tag fields is zero; only
                            // Tags1 is checked for null.
                            if (!oTrack.IsTags1Null() && (oTrack.Tags1 + oTrack.Tags2) != 0)
                            {
                                // The two ints form a 64-bit mask: bits of Tags1 are indexes 0 to
                                // 31 and bits of Tags2 are 32 to 63, and index i selects row i of
                                // the Tags table; for example, Tags1 = 5 sets bits 0 and 2.
                                BitArray ba = new BitArray(new int[] { oTrack.Tags1, oTrack.Tags2 });
                                for (int i = 0; i < ba.Length; i++)
                                {
                                    if (ba[i])
                                    {
                                        TagDB.TagsRow oTag = MyMusic.TagDatabase.Tags[i];
                                        string tagName = "#" + oTag.TagName.Trim();
                                        if (!masterList.ContainsKey(tagName))
                                            masterList.Add(tagName, new ArrayList());
                                        // A track with several tags is added to several lists.
                                        Track ot = (Track)MyMusic._tracks[oTrack.TrackID];
                                        ((ArrayList)masterList[tagName]).Add(ot);
                                    }
                                }
                            }
                        }

                        // genres
                        if (oTrack.Rating >= minRatingGenres
                            || (oTrack.Rating == 0 && unratedGenres))
                        {
                            if (!oTrack.IsGenreNull() && oTrack.Genre.Trim() != "")
                            {
                                // Each genre from the field gets its own list, so one track can
                                // land in several genre playlists.
                                foreach (string genre in MyMusic.AllItems(oTrack.Genre))
                                {
                                    // Removing "General " and "Alt " merges variants; for example,
                                    // "Alt Rock" and "Rock" both become "$Rock".
                                    string genre2 = "$" + genre.Replace("General ", "").Replace("Alt ", "").Trim();
                                    if (!masterList.ContainsKey(genre2))
                                        masterList.Add(genre2, new ArrayList());
                                    Track ot = (Track)MyMusic._tracks[oTrack.TrackID];
                                    ((ArrayList)masterList[genre2]).Add(ot);
                                }
                            }
                            else
                            {
                                // Tracks that pass the genre rating filter but have no genre are
                                // still listed, under this name.
                                string genre2 = "$NO GENRE";
                                if (!masterList.ContainsKey(genre2))
                                    masterList.Add(genre2, new ArrayList());
                                Track ot = (Track)MyMusic._tracks[oTrack.TrackID];
                                ((ArrayList)masterList[genre2]).Add(ot);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // The logged message has no track identifier.
                        sw.WriteLine(@". -> " + exc.Message);
                    }
                }

                // write playlists
                ArrayList combineGenre = new ArrayList();
                ArrayList combineTags = new ArrayList();
                foreach (DictionaryEntry de in masterList)
                {
                    string name = de.Key.ToString();
                    ArrayList playlist = (ArrayList)de.Value;

                    // Smaller groups are not dropped but pooled by prefix, with "$" going to
                    // genres and anything else to tags.
                    if (playlist.Count >= minTracks)
                    {
                        sw.WriteLine(@"* {0}: {1} tracks", name, playlist.Count);
                        // Slashes become spaces so the name cannot form a path, and the count is
                        // appended; for example, "#Chill" with 12 tracks gives "#Chill (12).m3u",
                        // whose prefix matches the delete patterns on the next run.
                        StreamWriter sw2 = new StreamWriter(Path.Combine(pathOut, string.Format(@"{0} ({1}).m3u", name.Replace(@"/", @" ").Replace(@"\", @" "), playlist.Count)));
                        sw2.WriteLine(@"#EXTM3U");
                        foreach (Track ot in playlist)
                        {
                            // Argument order differs from placeholder order: the duration goes
                            // first, then the rating in brackets, then PrimaryAttribute and Name,
                            // as in "[4] A - B".
                            sw2.WriteLine(string.Format(@"#EXTINF:{0},[{3}] {1} - {2}",
                                                        ot.TotalTime, ot.PrimaryAttribute, ot.Name, ot.Rating));
                            sw2.WriteLine(ot.FullPath);
                        }
                        sw2.Close();
                        ++count;
                    }
                    else
                        foreach (Track ot in playlist)
                            if (name.StartsWith(@"$"))
                                combineGenre.Add(ot);
                            else
                                combineTags.Add(ot);
                }

                // genre playlists with less than minTracks
                if (combineGenre.Count >= minTracks)
                {
                    string name = @"$OTHERS";
                    sw.WriteLine(@"* {0}: {1} tracks", name, combineGenre.Count);
                    StreamWriter sw2 = new StreamWriter(Path.Combine(pathOut, string.Format(@"{0} ({1}).m3u", name.Replace(@"/", @" ").Replace(@"\", @" "), combineGenre.Count)));
                    sw2.WriteLine(@"#EXTM3U");
                    foreach (Track ot in combineGenre)
                    {
                        sw2.WriteLine(string.Format(@"#EXTINF:{0},[{3}] {1} - {2}",
                                                    ot.TotalTime, ot.PrimaryAttribute, ot.Name, ot.Rating));
                        sw2.WriteLine(ot.FullPath);
                    }
                    sw2.Close();
                    ++count;
                }
                // tags playlists with less than minTracks
                if (combineTags.Count >= minTracks)
                {
                    string name = @"#OTHERS";
                    sw.WriteLine(@"* {0}: {1} tracks", name, combineTags.Count);
                    StreamWriter sw2 = new StreamWriter(Path.Combine(pathOut, string.Format(@"{0} ({1}).m3u", name.Replace(@"/", @" ").Replace(@"\", @" "), combineTags.Count)));
                    sw2.WriteLine(@"#EXTM3U");
                    foreach (Track ot in combineTags)
                    {
                        sw2.WriteLine(string.Format(@"#EXTINF:{0},[{3}] {1} - {2}",
                                                    ot.TotalTime, ot.PrimaryAttribute, ot.Name, ot.Rating));
                        sw2.WriteLine(ot.FullPath);
                    }
                    sw2.Close();
                    ++count;
                }

                // This repeats the earlier deletion after the new files are written, just before
                // the rescan request.
                if (cliConnected)
                {
                    // delete generic playlists
                    string result = cli.SendRaw(@"playlists 0 9999").Replace(@"playlists 0 9999 ", @"");
                    string[] ar = result.Split(' ');
                    for (int i = 0; i < ar.Length - 1; i += 2)
                    {
                        string id = ar[i].Replace(@"id%3A", @"");
                        string name = ar[i + 1].Replace(@"playlist%3A", @"");
                        if (name.StartsWith(@"%24")
                            || name.StartsWith(@"%23"))

                            cli.Send(@"playlists delete playlist_id:" + id);
                    }

                    // rescan playlist
                    string result2 = cli.Send(@"rescan playlists");
                    // The rescan reply is overwritten, so the log records the reply to the status
                    // query.
                    result2 = cli.Send(@"rescan ?");
                    sw.WriteLine(@"CLI:rescan playlists: " + result2);
                    sw.WriteLine(@"");
                    cli.Disconnect();
                }
                else
                    sw.WriteLine(@"Connection to CLI failed: invoke rescan of playlists via web interface.");


                sw.WriteLine(DateTime.Now.ToLongTimeString());
                // The elapsed time is written as a TimeSpan.
                sw.WriteLine(@"{0} playlists created, in {1}", count, DateTime.Now.Subtract(Start));
            }
            catch (Exception exc)
            {
                // Any failure outside the per-track try ends the remaining steps, with the message
                // and stack trace logged.
                sw.WriteLine(@"Abort {0} {1}", exc.Message, exc.StackTrace);
            }
            finally
            {
                // The log is closed whether or not the run succeeded, so it is complete before the
                // optional open below.
                sw.Close();
            }

            // Process.Start with a file path opens the log in the application associated with .log
            // files.
            if (openLog)
                Process.Start(filename);
        }
    }
}
