/*
 * Moves data both ways between an iTunes library and the music database. MergeItunesIntoDB reads
 * the library's plist XML. ParseLibrary finds the music folder there and hands each track dict to
 * parseTrack, which turns its key/value pairs into fields and passes matching files to
 * MyMusic.AddUpdateTrack. ExportPlaylists goes the other way through the iTunes COM application:
 * it fills playlists under one root folder from each track's tag bits and rating, and in
 * incremental mode removes entries no longer wanted. Both operations write a timestamped log
 * through the shared log field, which the helpers also use, so the log must be open before they
 * run.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Data;
using System.Data.SqlClient;
using iTunesLib;
using System.Collections;

namespace MP3db
{
	public class iTunes
	{
		/// <summary>
		/// Set once by the constructor; ParseLibrary reopens the file on every merge.
		/// </summary>
		private FileInfo xmlFile;

		/// <summary>
		/// _musicFolder holds the decoded local form, while _originalMusicFolder keeps the raw URL
		/// text so parseTrack can compare it against raw Location values before they are decoded.
		/// </summary>
		private string _musicFolder;				// music folder parsed from XML
		private string _originalMusicFolder;			// from XML

		private MusicDB mdb;
		
		/// <summary>
		/// Multicast delegate behind PercentCompleted; it stays null until a handler subscribes,
		/// which is why ParseLibrary checks it before raising.
		/// </summary>
		private PercentCompletedHandler percentCompletedHandler = null;
		public event PercentCompletedHandler PercentCompleted
		{
 			// Add and remove lock on the instance so that two concurrent subscriptions cannot lose
 			// a handler while combining delegates.
 			add { lock(this) { percentCompletedHandler = (PercentCompletedHandler) System.Delegate.Combine(percentCompletedHandler, value); } }
 			remove { lock(this) { percentCompletedHandler = (PercentCompletedHandler) System.Delegate.Remove(percentCompletedHandler, value); }  }
		}

		/// <summary>
		/// Counts tracks handed to AddUpdateTrack in the current merge; it is reset at the start of
		/// each merge and logged as files scanned.
		/// </summary>
		int tot;
		private StreamWriter log;
		/// <summary>
		/// Filled from the space-separated fileTypes on each merge and matched in parseTrack as
		/// case-insensitive file-name suffixes.
		/// </summary>
		private string[] Extensions;
		private bool PreserveSourceDate;
		/// <summary>
		/// Incremented by parseTrack and not reset by MergeItunesIntoDB, so on a reused instance it
		/// keeps counting across merges.
		/// </summary>
		private int index;
		/// <summary>
		/// Created on the first export and then reused; GetFolderOrPlaylist reads it, so it must be
		/// set before that method is called.
		/// </summary>
		private iTunesAppClass iTunesApp;
		
		/// <summary>
		/// Uses xmlLocation only when it is non-empty and names an existing file; otherwise,
		/// including null or a missing file, it falls back to the default library file under the
		/// user's My Music folder.
		/// </summary>
		public iTunes(string xmlLocation)
		{
			string xmlPath;

			// NB XML Fileinfo contains a path that always ends in "/"!!!

			if (xmlLocation != "" && File.Exists(xmlLocation))
				xmlPath = xmlLocation;
			else
				xmlPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), @"iTunes\iTunes Music Library.xml");

			xmlFile = new FileInfo(xmlPath);
		}

		/// <summary>
		/// Returns an empty string on success or an error message, so exceptions never escape.
		/// commit saves the database afterwards, and openLog opens the log only if something was
		/// added, updated or failed. preserveSourceDate makes parseTrack keep each track's iTunes
		/// Date Added.
		/// </summary>
		public string MergeItunesIntoDB(bool commit, bool openLog, string fileTypes, bool preserveSourceDate)
		{
			DateTime	startTime;
            string logFolder, logPath;
            string retVal;

			try
			{
				// Splitting on single spaces turns ".mp3 .m4a" into two suffixes; an empty
				// fileTypes, or two spaces in a row, yields an empty entry, and every file name
				// ends with that, so every file passes the filter.
				Extensions = fileTypes.Split(' ');
				startTime = DateTime.Now;

				PreserveSourceDate = preserveSourceDate;

				tot = 0;
                logFolder = Path.Combine(MyMusic.SharedMusoFolder, @"logs\");
                Directory.CreateDirectory(logFolder);			
				// The start time in the name gives each run its own file; CreateDirectory above
				// does nothing when the folder already exists.
				logPath = logFolder + @"itunesImport_" + DateTime.Now.ToString("yyMMdd_HHmmss") + ".log";
				log = new StreamWriter(logPath, false, Encoding.Default);
				log.WriteLine("ITUNES IMPORT LOG");
				log.WriteLine();
				log.WriteLine("FileTypes: " + fileTypes);
				mdb = MyMusic.MusicDatabase;
				// Counters are zeroed first so the totals written below cover only this import.
				MyMusic.ResetStats();
				// Tag writing is suspended during the bulk import and resumed afterwards, even
				// when ParseLibrary throws.
				MyMusic.SuspendUpdateID3();
				try { ParseLibrary(); }
				finally { MyMusic.ResumeUpdateID3(); }
				log.WriteLine(string.Format("{0} songs parsed", MyMusic.SongsScanned));
				log.WriteLine(string.Format("{0} new songs added", MyMusic.SongsAdded));
				log.WriteLine(string.Format("{0} songs updated", MyMusic.SongsUpdated));
				log.WriteLine(string.Format("{0} errors", MyMusic.SongsNotAdded + MyMusic.SongsNotUpdated));
				var elapsed = DateTime.Now - startTime;
				
				// tot counts only files that passed the extension filter, so it can be lower than
				// the parsed count above.
				log.WriteLine(tot + " files scanned in " + elapsed);
				
				log.Close();
				// Saving happens after the log is closed, so a save failure shows up only in the
				// returned message.
				if (commit)
					MyMusic.SaveMusicDB(true);

				if (openLog && (MyMusic.SongsAdded + MyMusic.SongsUpdated + MyMusic.SongsNotAdded + MyMusic.SongsNotUpdated) > 0)
					System.Diagnostics.Process.Start(logPath);

				retVal = "";
			}
			catch (Exception ex )
			{
				retVal = "Could not scan iTunes XML: " + ex.Message;
			}

            return retVal;
		}

		/// <summary>
		/// Loads the whole plist into an XPathDocument, takes the Music Folder value from the
		/// top-level dict, then feeds each track dict to parseTrack while raising progress events.
		/// </summary>
		private void ParseLibrary()
		{
			XmlTextReader xmlReader = new XmlTextReader(xmlFile.FullName);
			// With no resolver the reader does not fetch external resources such as the DTD named
			// in the plist's DOCTYPE.
			xmlReader.XmlResolver = null;
			XPathDocument xp = new XPathDocument(xmlReader);
			XPathNavigator nav = xp.CreateNavigator();
			XPathNodeIterator nodeIterator = nav.Select("/plist/dict");

			nodeIterator.MoveNext();
			// In a plist dict, keys and values alternate as sibling nodes, so each value is read
			// by one extra MoveNext after its key.
			nodeIterator = nodeIterator.Current.SelectChildren(XPathNodeType.All);

			CustomFunctions.LogDebug.WriteLine("Parsing " + xmlFile.FullName);

			//////////////////////////
			//[ PARSE GLOBAL PARAMS ]//
			//////////////////////////

			//move through children to get the folder containing the songs
			while (nodeIterator.MoveNext())
			{
				if (nodeIterator.Current.Value.Equals("Music Folder"))
				{
					if (nodeIterator.MoveNext())
					{
						_originalMusicFolder = nodeIterator.Current.Value;
						_musicFolder = _originalMusicFolder.Replace("file://localhost//", "//");
						_musicFolder = _musicFolder.Replace("file://localhost/", string.Empty);
						_musicFolder = System.Web.HttpUtility.UrlDecode(_musicFolder);
						_musicFolder = _musicFolder.Replace('/', Path.DirectorySeparatorChar);
						break;
					}
				}
			}

			// _originalMusicFolder is set together with _musicFolder, so passing this check also
			// guarantees that parseTrack's IndexOf gets a non-null argument.
			if (_musicFolder == null)
				throw new Exception("Unable to parse Music Library element from iTunes Music Library");

			//really dodgy way to get the tracks
			nodeIterator = nav.Select("/plist/dict/dict/dict");

			// Each dict matched by the path above is treated as one track.
			int newP;
			int oldP = 0;
			while (nodeIterator.MoveNext())
			{
				// CurrentPosition is 1-based after MoveNext, so with 250 tracks the third gives
				// 300/250 = 1 and the last gives 100; an empty selection skips the loop, so Count
				// is never zero here.
				newP = (nodeIterator.CurrentPosition * 100) / nodeIterator.Count;
				parseTrack(nodeIterator.Current.SelectChildren(XPathNodeType.All));
				// Events fire only when the whole-number percentage changes, so at most 100 are
				// raised per parse, whatever the track count.
				if (newP != oldP)
				{
					if (percentCompletedHandler != null) percentCompletedHandler(this, new ProgressEventArgs(newP, newP.ToString() + "% Complete"));
					oldP = newP;
				}
			}

			CustomFunctions.LogDebug.WriteLine("End ParseLibrary, " + index + " tracks parsed");
		}

		/// <summary>
		/// Reads one track dict into locals and, if the track has a name and a location, is not
		/// disabled and matches an allowed extension, passes it to AddUpdateTrack. Any exception,
		/// such as a failed number parse, drops only this track and is written to the debug log, so
		/// one bad entry does not stop the import.
		/// </summary>
		private void parseTrack(XPathNodeIterator nodeIterator)
		{
			try
			{
				System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-GB");	// en-GB puts Day before Month
	
				// name and trackPath start null so that a track lacking either key is skipped
				// below; the other text fields default to empty strings and the numbers to zero.
				var name = null as string;
				var artist = "";
				var albumArtist = "";
				var composer = "";
				var comment = "";
				var trackPath = null as string;
				var rating = (short)0;
				var album = "";
				var genre = "";
				var grouping = "";
				var trackLength = 0;
				var added = DateTime.MinValue;
				var trackNum = (short)0;
				var totTracks = (short)0;
				var discNum = (short)0;
				var totDiscs = (short)0;
				var year = (short)0;
				var isCompilation = false;
				var disabled = false;
				var playCount = (short)0;
				var dateLastPlayed = DateTime.MinValue;

				while (nodeIterator.MoveNext())
				{
					string value = nodeIterator.Current.Value;

					if (value.Equals("Track ID"))
					{
						if (nodeIterator.MoveNext())
						{
							int ID = int.Parse(nodeIterator.Current.Value);
						}
					}
					else if (value.Equals("Name"))
					{
						if (nodeIterator.MoveNext())
						{
							name = nodeIterator.Current.Value;
						}
					}
					else if (value.Equals("Album Artist"))
					{
						if (nodeIterator.MoveNext())
						{
							if (nodeIterator.Current.Value != "")
								albumArtist = nodeIterator.Current.Value;
						}
					}
					else if (value.Equals("Artist"))
					{
						if (nodeIterator.MoveNext())
						{
							artist = nodeIterator.Current.Value;
						}
					}
					else if (value.Equals("Location"))
					{
						if (nodeIterator.MoveNext())
						{
							trackPath = nodeIterator.Current.Value;

							int songIndex = trackPath.IndexOf(_originalMusicFolder);

							trackPath = trackPath.Replace("file://localhost//", "//");
							trackPath = trackPath.Replace("file://localhost/", string.Empty);
							trackPath = trackPath.Replace("+", "<PLUS>");

							trackPath = System.Web.HttpUtility.UrlDecode(trackPath);
							// The trailing slash is dropped so that the last segment is the file
							// name when the path is split below.
							if (trackPath.Length > 0 && trackPath[trackPath.Length - 1] == '/')
							{
								trackPath = trackPath.Substring(0, trackPath.Length - 1);
							}
							trackPath = trackPath.Replace('/', Path.DirectorySeparatorChar);


							trackPath = trackPath.Replace("<PLUS>", "+");
						}
					}
					else if (value.Equals("Rating"))
					{
						if (nodeIterator.MoveNext())
						{
							// Rating is on a 0-100 scale here; the AddUpdateTrack call divides it
							// by 10, so 80 is stored as 8.
							rating = short.Parse(nodeIterator.Current.Value);
						}
					}
					else if (value.Equals("Total Time"))
					{
						if (nodeIterator.MoveNext())
						{
							// Total Time is in milliseconds and integer division truncates, so
							// 245678 becomes 245 seconds.
							trackLength = int.Parse(nodeIterator.Current.Value) / 1000;
						}
					}
					else if (value.Equals("Genre"))
					{
						if (nodeIterator.MoveNext())
						{
							genre = nodeIterator.Current.Value;
						}
					}
					else if (value.Equals("Grouping"))
					{
						if (nodeIterator.MoveNext())
						{
							grouping = nodeIterator.Current.Value;
						}
					}
					else if (value.Equals("Comments"))
					{
						if (nodeIterator.MoveNext())
						{
							comment = nodeIterator.Current.Value;
						}
					}
					else if (value.Equals("Album"))
					{
						if (nodeIterator.MoveNext())
						{
							album = nodeIterator.Current.Value;
						}
					}
					else if (value.Equals("Composer"))
					{
						if (nodeIterator.MoveNext())
						{
							composer = nodeIterator.Current.Value;
						}
					}
					else if (value.Equals("Track Number"))
					{
						if (nodeIterator.MoveNext())
						{
							trackNum = short.Parse(nodeIterator.Current.Value);
						}
					}
					else if (value.Equals("Track Count"))
					{
						if (nodeIterator.MoveNext())
						{
							totTracks = short.Parse(nodeIterator.Current.Value);
						}
					}
					else if (value.Equals("Disc Number"))
					{
						if (nodeIterator.MoveNext())
						{
							discNum = short.Parse(nodeIterator.Current.Value);
						}
					}
					else if (value.Equals("Disc Count"))
					{
						if (nodeIterator.MoveNext())
						{
							totDiscs = short.Parse(nodeIterator.Current.Value);
						}
					}
					else if (value.Equals("Year"))
					{
						if (nodeIterator.MoveNext())
						{
							year = short.Parse(nodeIterator.Current.Value);
						}
					}
					else if (value.Equals("Date Added"))
					{
						// When source dates are not preserved, the value node is not consumed: the
						// next pass reads it as a key, it matches no name, and it is skipped.
						if (PreserveSourceDate)
						{
							if (nodeIterator.MoveNext())
							{
								try
								{
									// A failed parse is logged and leaves added at
									// DateTime.MinValue; the track is still added.
									added = DateTime.Parse(nodeIterator.Current.Value, culture.DateTimeFormat);
								}
								catch (Exception ex)
								{
					                CustomFunctions.LogDebug.WriteLine("ERROR on decoding date added: " + ex.Message);
								}
							}
						}
					}
					else if (value.Equals("Compilation"))
					{
						if (nodeIterator.MoveNext())
						{
							try
							{
								// Plist booleans are empty true or false elements, so the answer
								// is in the element name, not its text; anything bool.Parse
								// rejects falls back to false.
								isCompilation = bool.Parse(nodeIterator.Current.Name);
							}
							catch
							{
					            isCompilation = false;
							}
						}
					}
					else if (value.Equals("Disabled"))
					{
						if (nodeIterator.MoveNext())
						{
							try
							{
								disabled = bool.Parse(nodeIterator.Current.Name);
							}
							catch
							{
					            disabled = false;
							}
						}
					}
					else if (value.Equals("Play Count"))
					{
						if (nodeIterator.MoveNext())
						{
							// short.Parse throws on counts above 32767, and the outer catch then
							// drops the whole track.
							playCount = short.Parse(nodeIterator.Current.Value);
						}
					}
					else if (value.Equals("Play Date UTC"))
						if (nodeIterator.MoveNext())
						{
							try
							{
								// A failed parse keeps DateTime.MinValue, and the track is still
								// added.
								dateLastPlayed = DateTime.Parse(nodeIterator.Current.Value, culture.DateTimeFormat);
							}
							catch (Exception ex)
							{
					            CustomFunctions.LogDebug.WriteLine("ERROR on decoding date added: " + ex.Message);
							}
						}
				}

				index++;

				//Add item to the database.
				if (name != null && trackPath != null && !disabled)
				{
					// Splits the path into folder and file name, e.g. C:\Music\Abba\Gold\01.mp3
					// gives fileName 01.mp3 and path Gold; the separators are the system's since
					// the location was read.
					int i = trackPath.LastIndexOf(Path.DirectorySeparatorChar);
					// If the path held no separator, i is -1 and Substring throws, so the outer
					// catch drops the track.
					string dirName = trackPath.Substring(0, i);
					string fileName = trackPath.Substring(i + 1);
					i = dirName.LastIndexOf(Path.DirectorySeparatorChar);
					string path = dirName.Substring(i + 1);

					bool ok = false;
					// The suffix match ignores case, so .mp3 accepts Song.MP3; further matches
					// after the first leave ok unchanged.
					foreach (string extension in Extensions)
					{
						if (fileName.ToLower().EndsWith(extension.ToLower()))
						{
							ok = true;
						}
					}

					if (ok)
					{
						tot++;
						MusicDB.TrackRow track;
						// Length becomes a TimeSpan of whole seconds and the rating is rescaled to
						// 0-10; the open import log is passed along with the fixed trailing
						// arguments.
						MyMusic.AddUpdateTrack(trackPath, path,
															fileName, artist, albumArtist,
															album, name, genre, comment,
															discNum, totDiscs, trackNum, totTracks, year,
															new TimeSpan(0, 0, trackLength),
															isCompilation, (short)(rating / 10),
															added, PreserveSourceDate,
															playCount, dateLastPlayed,
															!disabled, composer,
															"", "", "", "", grouping, "",
															"", new string[0], "",
															0, 0, 0, 0, false,
															-2, 1, null, false, log, out track);
					}
				}
			}
			catch (Exception ex)
			{
				// Logging is wrapped in its own try so that a failure while writing the debug log
				// cannot escape parseTrack and stop ParseLibrary.
				try
				{
					CustomFunctions.LogDebug.WriteLine("ERROR on track: " + ex.Message);
					CustomFunctions.LogDebug.WriteLine(". TRACE:" + ex.StackTrace);
				}
				catch {}
			}

		}

		/// <summary>
		/// pname picks one playlist by name, or "*" for every tag playlist plus the three rating
		/// playlists, all under one root folder; ttype "tag" lets a single named playlist be filled
		/// from tag bits. Non-incremental runs delete and rebuild; incremental runs keep existing
		/// entries, add missing ones and remove orphans at the end. Errors go to the log rather
		/// than being thrown.
		/// </summary>
		public void ExportPlaylists(string pname, string ttype, bool incremental, bool openLog)
		{
			var startTime = System.DateTime.Now;
			IITUserPlaylist folder, pl;

            string logFolder;
            logFolder = Path.Combine(MyMusic.SharedMusoFolder, @"logs\");
            Directory.CreateDirectory(logFolder);			
			var logFile = logFolder + @"itunesExport_" + DateTime.Now.ToString("yyMMdd_HHmmss") + ".log";
			log = new StreamWriter(logFile, false, Encoding.Default);
			int addCount = 0;

			try
			{
				Hashtable songLookup1, songLookupAll;

				log.WriteLine("iTunes.ExportPlaylists " + pname + " " + ttype);
				log.WriteLine("-------------------------");
				log.WriteLine(System.DateTime.Now.ToLongTimeString());
				
				songLookup1 = new Hashtable();
				songLookupAll = new Hashtable();

				if (iTunesApp == null)
					iTunesApp = new iTunesAppClass();

				pl = null;

				//delete all
				if (pname == "*")
				{
					// A full non-incremental export removes the root folder so that it is created
					// again just below.
					if (!incremental)
					{
						folder = GetFolderOrPlaylist(null, "muso playlists", true, false);
						if (folder != null)
						{
							log.WriteLine("delete root folder (muso playlists)");
							folder.Delete();
							log.WriteLine(System.DateTime.Now.ToLongTimeString());
						}
					}

					bool created = false;
					folder = GetFolderOrPlaylist(null, "muso playlists", true, true, out created);

					//building song lookup (if folder was not created - i.e. did not already exist)
					if (incremental == true && created == false)
					{
						foreach (IITPlaylist p in iTunesApp.LibrarySource.Playlists)
						{
							if (p is IITUserPlaylist)
							{
								var up = (IITUserPlaylist) p;

								if (up.Parent != null && up.Parent.Name == folder.Name)
								{
									var songlist = buildPlaylistLookup(p);
									songLookupAll.Add(p.Name, songlist);
								}
							}
						}
					}
				}
				else
				{
					folder = GetFolderOrPlaylist(null, "muso playlists", true, true);

					if (!incremental)
					{
						//delete if it exists, then create it
						pl = GetFolderOrPlaylist(folder, pname, false, false);
						if (pl != null)
						{
							log.WriteLine("delete playlist ({0})", pname);
							pl.Delete();
							log.WriteLine(System.DateTime.Now.ToLongTimeString());
						}
					}

					bool created = false;
					pl = GetFolderOrPlaylist(folder, pname, false, true, out created);

					//building song lookup (if playlist was not created - i.e. did not already exist)
					if (incremental == true && created == false)
					{
						// songLookup1 stays an empty table when the playlist is new or the run is
						// not incremental, so the orphan pass then finds nothing.
						songLookup1 = buildPlaylistLookup(pl);
					}
				}

				log.WriteLine(System.DateTime.Now.ToLongTimeString());
				log.WriteLine("Scan {0} Tracks", MyMusic.MusicDatabase.Track.Rows.Count);
				var filesProcessed = 0;
				//scan through each track in the databas
				foreach (MusicDB.TrackRow track in MyMusic.MusicDatabase.Track.Rows)
				{
					filesProcessed++;
					var changedFile = 0;

					try
					{
						// Only these three extensions are exported, compared without regard to
						// case.
						if (track.FullPath.ToLower().EndsWith(".mp3") ||
							track.FullPath.ToLower().EndsWith(".m4a") ||
							track.FullPath.ToLower().EndsWith(".mp4"))
						{

							if (ttype == "tag" || pname == "*")
							{
								// The check skips tracks whose first tag value is null or whose
								// two tag values sum to zero.
								if (!track.IsTags1Null() && track.Tags1 + track.Tags2 !=0)	//prevent problems when export all
								{
									// When the MyMusic option flag tested here is set, only tracks
									// rated 0 or above 4 go into tag playlists.
									if (!MyMusic.JeremyOnly || track.Rating == 0 || track.Rating > 4)
									{
										// BitArray takes bits 0-31 from Tags1, lowest bit first,
										// and bits 32-63 from Tags2; each set bit's index selects
										// a tag table row, so Tags1 = 5 selects rows 0 and 2.
										BitArray tagBits = new BitArray(new int[] { track.Tags1, track.Tags2 });
										for (var tagNum = 0; tagNum < tagBits.Length; tagNum++)
										{
											if (tagBits[tagNum])
											{
												TagDB.TagsRow dbrow = MyMusic.TagDatabase.Tags[tagNum];
												if (dbrow.TagInUse)
												{
													// One fixed tag name is left out of an all-playlists
													// export and is exported only when requested by its
													// own name.
													if (((dbrow.TagName != "FOR ANNA") || (pname != "*")))
													{
														if (pname == "*" || pname == dbrow.TagName)
														{
															// Tags with a fixed name prefix leave out tracks
															// rated 5; the same flag is reused below to mean the
															// track is already in the playlist.
															var isCarter = dbrow.TagName.StartsWith("IPOD J") && track.Rating == 5;
															if (!isCarter)
															{																
																// changedFile makes the track's path header appear
																// once in the log, before its first playlist line.
																if (changedFile++ == 0)
																	log.WriteLine(". [{0}] {1}", filesProcessed, track.FullPath);

																log.Write(". . -> {0} ", dbrow.TagName);

																// For "*" the target playlist switches whenever the
																// tag differs from the current one; in incremental
																// mode its lookup then comes from songLookupAll and
																// is null for a playlist created in this run, so
																// every track is added to it.
																if (pl == null || ((pname == "*") && (pl.Name != dbrow.TagName)))
																{
																	pl = GetFolderOrPlaylist(folder, dbrow.TagName, false, true);
																	if (incremental)
																		songLookup1 = (Hashtable)songLookupAll[pl.Name];
																}

																// Lookup keys are lowercase file locations, so this
																// match ignores case.
																if (incremental && !isCarter && songLookup1 != null && songLookup1.Count > 0 && songLookup1.Contains(track.FullPath.ToLower()))
                                                                {
                                                                    log.WriteLine("(exists)");
                                                                    isCarter = true;
																}

                                                                if(!isCarter)
                                                                {
                                                                    IITOperationStatus trackOS = pl.AddFile(HTMLGenerator.musoPath(track.FullPath));

                                                                    // A successful add returns exactly one track; COM
                                                                    // collections are 1-based, so Tracks[1] is that
                                                                    // track. The database rating goes back to the iTunes
                                                                    // 0-100 scale, so 8 becomes 80.
                                                                    if (trackOS != null && trackOS.Tracks != null && trackOS.Tracks.Count == 1)
                                                                    {
                                                                        if (track.Rating > 0)
                                                                        {
                                                                            trackOS.Tracks[1].Rating = track.Rating * 10;
                                                                            log.WriteLine("added with rating {0}", track.Rating * 10);
                                                                        }
                                                                        else
                                                                            log.WriteLine("added");

                                                                        addCount++;
                                                                    }
                                                                    else
                                                                        log.WriteLine("could not be added");

                                                                }

																//remove from lookup
																if (incremental && songLookup1 != null && songLookup1.ContainsKey(track.FullPath.ToLower()))
																{
																	// Removing each matched entry leaves in the lookup
																	// only the tracks no longer wanted, which the orphan
																	// pass deletes.
																	songLookup1.Remove(track.FullPath.ToLower());
																}

																
															}
														}
													}
												}
											}
										}
									}
								}
							}

							//ratings
							if (pname == "3.5 stars" || pname == "*")
							{
								// Rating playlists overlap: a track rated 8 goes into both 3.5
								// stars and 4 stars, and one rated 10 goes into all three.
								if (track.Rating >= 7)
								{
									if (pl == null || ((pname == "*") && (pl.Name != pname)))
									{
										pl = GetFolderOrPlaylist(folder, "3.5 stars", false, true);
										if (incremental)
											songLookup1 = (Hashtable)songLookupAll[pl.Name];
									}
									if (changedFile++ == 0)
										log.WriteLine(". [{0}] {1}", filesProcessed, track.FullPath);
									log.Write(". . -> 3.5 stars ");
									bool skip = false;

									if (incremental && songLookup1 != null && songLookup1.Count > 0 && songLookup1.Contains(track.FullPath.ToLower()))
									{
										skip = true;
										log.WriteLine("(exists)");
									}

									if (!skip)
									{
										IITOperationStatus trackOS = pl.AddFile(HTMLGenerator.musoPath(track.FullPath));
										if (trackOS != null && trackOS.Tracks != null && trackOS.Tracks.Count == 1)
										{
											if (track.Rating > 0)
											{
												trackOS.Tracks[1].Rating = track.Rating * 10;
												log.WriteLine("added with rating {0}", track.Rating * 10);
											}
											else
												log.WriteLine("added");

											addCount++;
										}
										else
											log.WriteLine("could not be added");

									}

									//remove from lookup
									if (incremental && songLookup1 != null && songLookup1.ContainsKey(track.FullPath.ToLower()))
									{
										songLookup1.Remove(track.FullPath.ToLower());
									}
								}
							}
							if (pname == "4 stars" || pname == "*")
							{
								if (track.Rating >= 8)
								{
									if (pl == null || ((pname == "*") && (pl.Name != pname)))
									{
										pl = GetFolderOrPlaylist(folder, "4 stars", false, true);
										if (incremental)
											songLookup1 = (Hashtable)songLookupAll[pl.Name];
									}
									if (changedFile++ == 0)
										log.WriteLine(". [{0}] {1}", filesProcessed, track.FullPath);
									log.Write(". . -> 4 stars ");
									bool skip = false;

									if (incremental && songLookup1 != null && songLookup1.Count > 0 && songLookup1.Contains(track.FullPath.ToLower()))
									{
										skip = true;
										log.WriteLine("(exists)");
									}

									if (!skip)
									{
										IITOperationStatus trackOS = pl.AddFile(HTMLGenerator.musoPath(track.FullPath));
										if (trackOS != null && trackOS.Tracks != null && trackOS.Tracks.Count == 1)
										{
											if (track.Rating > 0)
											{
												trackOS.Tracks[1].Rating = track.Rating * 10;
												log.WriteLine("added with rating {0}", track.Rating * 10);
											}
											else
												log.WriteLine("added");

                                            addCount++;
										}
										else
											log.WriteLine("could not be added");

									}

									//remove from lookup
									if (incremental && songLookup1 != null && songLookup1.ContainsKey(track.FullPath.ToLower()))
									{
										songLookup1.Remove(track.FullPath.ToLower());
									}
								}
							}
							if (pname == "5 stars" || pname == "*")
							{
								if (track.Rating == 10)
								{
									if (pl == null || ((pname == "*") && (pl.Name != pname)))
									{
										pl = GetFolderOrPlaylist(folder, "5 stars", false, true);
                                        if (incremental)
                                            songLookup1 = (Hashtable)songLookupAll[pl.Name];
									}
									if (changedFile++ == 0)
										log.WriteLine(". [{0}] {1}", filesProcessed, track.FullPath);
									log.Write(". . -> 5 stars ");
									bool skip = false;

									if (incremental && songLookup1 != null && songLookup1.Count > 0 && songLookup1.Contains(track.FullPath.ToLower()))
									{
										skip = true;
										log.WriteLine("(exists)");
									}

									if (!skip)
									{
										IITOperationStatus trackOS = pl.AddFile(HTMLGenerator.musoPath(track.FullPath));
										if (trackOS != null && trackOS.Tracks != null && trackOS.Tracks.Count == 1)
										{
											if (track.Rating > 0)
											{
												trackOS.Tracks[1].Rating = track.Rating * 10;
												log.WriteLine("added with rating {0}", track.Rating * 10);
											}
											else
												log.WriteLine("added");

                                            addCount++;
										}
										else
											log.WriteLine("could not be added");

									}

									//remove from lookup
									if (incremental && songLookup1 != null && songLookup1.ContainsKey(track.FullPath.ToLower()))
									{
										songLookup1.Remove(track.FullPath.ToLower());
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						log.WriteLine(". . ERROR: {0} {1}", ex.Message, ex.StackTrace);
					}
				}


				var deleteCount = 0;
				//Delete orphans
				if (incremental == true)
				{
					// Entries still in a lookup after every track was processed are orphans; each
					// remaining track object, taken from that playlist's own Tracks, is deleted
					// and counted.
					if (pname == "*")
					{
						foreach (DictionaryEntry de in songLookupAll)
						{
							songLookup1 = (Hashtable)de.Value;

							if (songLookup1.Count > 0)
							{
								log.WriteLine("Delete " + de.Key + " orphans");

								foreach (DictionaryEntry de2 in songLookup1)
								{
                                    IITFileOrCDTrack fileTrack = (IITFileOrCDTrack)de2.Value;
                                    log.WriteLine(". {0} {1}", de2.Key, fileTrack.TrackDatabaseID);
                                    fileTrack.Delete();
									deleteCount++;
								}
							}
						}
					}
					else if (songLookup1.Count > 0)
					{
						log.WriteLine("Delete orphans");

						foreach (DictionaryEntry de2 in songLookup1)
						{
                            IITFileOrCDTrack fileTrack = (IITFileOrCDTrack)de2.Value;
                            log.WriteLine(". {0} {1}", de2.Key, fileTrack.TrackDatabaseID);
                            fileTrack.Delete();
							deleteCount++;
						}
					}
				}

				
				log.WriteLine(System.DateTime.Now.ToLongTimeString());

				log.WriteLine("{0} added, {1} removed, in {2}", addCount, deleteCount, System.DateTime.Now.Subtract(startTime));
			}
			catch (Exception ex)
			{
				// An abort still reaches the finally, so the log is closed and can be opened
				// below.
				log.WriteLine("Abort {0} {1}", ex.Message, ex.StackTrace);
			}
			finally
			{
				log.Close();
			}

			if (openLog)
				System.Diagnostics.Process.Start(logFile);

		}

		/// <summary>
		/// Maps each file track in pl by its lowercase location, skipping other kinds of track and
		/// keeping the first of duplicate locations. It writes to the log field, so it must run
		/// inside ExportPlaylists after the log is opened.
		/// </summary>
		private Hashtable buildPlaylistLookup(IITPlaylist pl)
		{
			Hashtable lookup = new Hashtable();
			log.WriteLine("Build songlist for playlist " + pl.Name);

			foreach (IITTrack track in pl.Tracks)
			{
				if (track is IITFileOrCDTrack)
				{
					IITFileOrCDTrack fileTrack = (IITFileOrCDTrack)track;

					string lookupPath = fileTrack.Location.ToLower();
					if (!lookup.Contains(lookupPath))
						lookup.Add(lookupPath, fileTrack);				//info is part of the lookup, not worth storing separately
				}
			}

			log.WriteLine(". built {0} songs", lookup.Count);
			return lookup;
		}

		/// <summary>
		/// Left-pads the string to 16 hex digits and splits it into two 32-bit halves, so 1A2B
		/// gives hi 0 and lo 6699. A half of 80000000 or more comes back negative, as
		/// Convert.ToInt32 reads base 16 as two's complement; digits after the sixteenth are
		/// ignored.
		/// </summary>
		public static void SplitHex(string hex16, out int hi, out int lo)
		{
			if (hex16.Length < 16)
				hex16 = new String('0', 16 - hex16.Length) + hex16;

			hi = Convert.ToInt32(hex16.Substring(0, 8), 16);
			lo = Convert.ToInt32(hex16.Substring(8, 8), 16);

		}

		/// <summary>
		/// Overload for callers that do not need to know whether the folder or playlist was
		/// created.
		/// </summary>
		private IITUserPlaylist GetFolderOrPlaylist(IITUserPlaylist parentFolder, string fpName, bool isFolder, bool createIfNotExists)
		{
			bool created;
			return GetFolderOrPlaylist(parentFolder, fpName, isFolder, createIfNotExists, out created);
		}

		/// <summary>
		/// Lookup is by name; when parentFolder is given, only a playlist whose parent has that
		/// folder's name is returned. Any COM error yields null with created false.
		/// </summary>
		private IITUserPlaylist GetFolderOrPlaylist(IITUserPlaylist parentFolder, string fpName, bool isFolder, bool createIfNotExists, out bool created)
		{
			created = false;
			//there is no function to check for the existence of playlist
			//so we'll attach to the errors instead
			try
			{
				// The cast throws when the name belongs to a playlist that is not a user playlist,
				// and the catch below then returns null.
				IITUserPlaylist outPl = (IITUserPlaylist)iTunesApp.LibrarySource.Playlists.get_ItemByName(fpName);
				// When a parent is required and the first name match sits elsewhere, every library
				// playlist is scanned for one with that name under a parent of the same name;
				// parents are compared by name only.
				if (outPl != null && parentFolder != null && (outPl.Parent == null || outPl.Parent.Name != parentFolder.Name))
				{
					outPl = null;
					foreach (IITPlaylist p in iTunesApp.LibrarySource.Playlists)
					{
						IITUserPlaylist up = p as IITUserPlaylist;
						if (up != null && up.Name == fpName && up.Parent != null && up.Parent.Name == parentFolder.Name)
						{
							outPl = up;
							break;
						}
					}
				}
				if (outPl != null)
					return outPl;

				// Names are trimmed on creation, so an fpName with surrounding spaces creates a
				// playlist whose name differs from it.
				if (createIfNotExists)
				{
					if (parentFolder == null)
					{
						if (isFolder)
							outPl = (IITUserPlaylist)iTunesApp.CreateFolder(fpName.Trim());
						else
							outPl = (IITUserPlaylist)iTunesApp.CreatePlaylist(fpName.Trim());
					}
					else
					{
						if (isFolder)
							outPl = (IITUserPlaylist)parentFolder.CreateFolder(fpName.Trim());
						else
							outPl = (IITUserPlaylist)parentFolder.CreatePlaylist(fpName.Trim());
					}

					created = true;
					return outPl;
				}
			}
			catch (Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// Walks the parents upward, prefixing each one, so 4 stars inside muso playlists gives
		/// "muso playlists \ 4 stars".
		/// </summary>
		private string playlistPath(IITUserPlaylist p)
		{
			CustomFunctions.LogDebug.WriteLine(". get playlistPath");
			var retPath = p.Name;

			for (var pTemp = p.Parent; pTemp != null; pTemp = pTemp.Parent)
				retPath = pTemp.Name + " \\ " + retPath;

			CustomFunctions.LogDebug.WriteLine(". got playlistPath {0}", retPath);
			return retPath;
		}

	}
}
