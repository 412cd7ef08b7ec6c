/*
 * Imports audio files into the music database. Each file is chosen by extension, its tags are read
 * through TagLibWrapper, and it goes to MyMusic.AddUpdateTrack, with each run writing a
 * timestamped log file. ScanFolders walks the watch folders, which are loaded lazily from a
 * per-user XML file, and Scan1Folder handles one path. Each resets the counters, opens the log,
 * suspends ID3 updates, calls sScanFolder, then resumes, logs totals and can save the database and
 * open the log. sScanFolder also recurses and, per folder, flags albums whose tracks carry
 * different artists as compilations. It relies on the Extensions and log fields that only the
 * public methods set, so it must run inside one of them.
 */
namespace MP3db
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	using System.Diagnostics;
	using System.Windows.Forms;
	using CustomFunctions;

	public class MP3Scanner
	{
		/// <summary>
		/// MethodImplOptions.Synchronized locks the instance for add and remove, so concurrent
		/// subscriptions do not lose handlers. Raising the event reads the field without that lock.
		/// </summary>
		public event ScanPercentCompletedHandler ScanPercentCompleted
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				scanPercentCompleted += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				scanPercentCompleted -= value;
			}
		}

		private ScanPercentCompletedHandler scanPercentCompleted;
		private MusicDB mdb;

		/// <summary>
		/// Ends with a backslash because file names are appended by string formatting rather than
		/// Path.Combine.
		/// </summary>
		static string fxmlDir = Path.Combine(MyMusic.SharedMusoFolder, @"xml\");
		/// <summary>
		/// Filled from the space-separated fileTypes string. Empty entries from doubled spaces are
		/// skipped when matching.
		/// </summary>
		string[] Extensions;		
		/// <summary>
		/// Incremented before each matched file is processed, so files that fail still count.
		/// </summary>
		public int TotalScanned;
		public int TotalFoldersScanned;
		public int CompilationFlagsSet;
		/// <summary>
		/// Open only during a public scan call. sScanFolder and AddUpdateTrack write to it.
		/// </summary>
		StreamWriter log;

		public MP3Scanner()
		{
			this.mdb = MyMusic.MusicDatabase;

			if(!Directory.Exists(fxmlDir))
			{
				Directory.CreateDirectory(fxmlDir);
			}
			TagLibWrapper.TagWrapper.Separators	= MyMusic.ItemSeparator;
		}

		
		/// <summary>
		/// Passed to ImportActions.ProcessActions with the TagWrapper as context. Any other context
		/// object makes the cast throw InvalidCastException.
		/// </summary>
		Func<object /*context*/, string /*tagid*/, string /*value*/> GetTag = (object context, string tagid)  =>
			{
				return ((TagLibWrapper.TagWrapper)context).GetExtendedTag(tagid);
			};
		
		/// <summary>
		/// Returns "" on success or an error message, and never throws. With QuickScan, only watch
		/// folders marked QuickCheck are scanned. Each folder's Include flag decides whether its
		/// subfolders are walked.
		/// </summary>
		public string ScanFolders(bool QuickScan, bool commit, bool openLog, string fileTypes, bool doUpdate, bool preserveSourceDate, ImportActions ia)
		{
			try
			{
				Extensions = fileTypes.Split(' ');
				CompilationFlagsSet = 0;
				DateTime startScan = DateTime.Now;
				TotalScanned = 0;
				TotalFoldersScanned = 0;

				string logDir = Path.Combine(MyMusic.SharedMusoFolder, @"logs\");
				Directory.CreateDirectory(logDir);
				// The name is stamped to the second. Two scans started in the same second share a
				// file, and the later one overwrites it because append is false.
				string logFile = logDir + @"folderImport_" + DateTime.Now.ToString("yyMMdd_HHmmss") + @".log";
				log = new System.IO.StreamWriter(logFile, false, Encoding.UTF8);
				log.WriteLine("FOLDER IMPORT LOG");
				log.WriteLine();
				log.WriteLine("FileTypes: " + fileTypes);
				ia.LogActions(log);
				MyMusic.ResetStats();
				// Paired with ResumeUpdateID3 after the folder loop.
				MyMusic.SuspendUpdateID3();


				if(scanPercentCompleted != null)
					scanPercentCompleted.Invoke(this, new ProgressEventArgs(0, "Starting Scan"));

				foreach(Watches.WatchFoldersRow fo in MusicFolders.WatchFolders.Rows )
				{
					if(!QuickScan || fo.QuickCheck)
					{						
						log.WriteLine("Folder: " + fo.Folder);
						sScanFolder(fo.Folder, fo.Include, doUpdate, preserveSourceDate, ia);
					}
				}


				MyMusic.ResumeUpdateID3();
				log.WriteLine(TotalScanned + " songs parsed");
				log.WriteLine(MyMusic.SongsAdded + " new songs added");
				log.WriteLine(MyMusic.SongsUpdated + " songs updated");
				if(CompilationFlagsSet > 0)
					log.WriteLine(CompilationFlagsSet + " albums marked as compilations");
				// Errors are tracks that could be neither added nor updated.
				log.WriteLine((MyMusic.SongsNotAdded + MyMusic.SongsNotUpdated) + " errors");

				TimeSpan ts = DateTime.Now - startScan;
				log.WriteLine(TotalScanned + " files scanned in " + ts);
				log.Close();

				if(commit)
					MyMusic.SaveMusicDB(true);

				// The log is opened only if something changed. Process.Start on a file path opens
				// it with the program associated with .log files.
				if(openLog && (MyMusic.SongsAdded + MyMusic.SongsUpdated + MyMusic.SongsNotAdded + MyMusic.SongsNotUpdated + CompilationFlagsSet) > 0)
					Process.Start(logFile);

				return "";
			}
			catch(Exception exp)
			{
				return "Could not scan folders: " + exp.Message;
			}
		}



		/// <summary>
		/// Follows ScanFolders for a single path. Its log uses StreamWriter's default UTF-8 without
		/// a byte-order mark, and it logs the compilation count even when that count is zero.
		/// </summary>
		public string Scan1Folder(string folderPath, bool subFolders, bool commit, bool openLog, string fileTypes, bool doUpdate, bool preserveSourceDate, ImportActions ia)
		{
			try
			{
				Extensions = fileTypes.Split(' ');
				CompilationFlagsSet = 0;
				DateTime startScan = DateTime.Now;
				TotalScanned = 0;
				TotalFoldersScanned = 0;

				string logDir = Path.Combine(MyMusic.SharedMusoFolder, @"logs\");
				Directory.CreateDirectory(logDir);
				string logFile = logDir + @"folderImport_" + DateTime.Now.ToString("yyMMdd_HHmmss") + @".log";
				log = new StreamWriter(logFile);
				log.WriteLine("FOLDER IMPORT LOG");
				log.WriteLine();
				log.WriteLine("FileTypes: " + fileTypes);
				ia.LogActions(log);
				MyMusic.ResetStats();

				MyMusic.SuspendUpdateID3();

				if(scanPercentCompleted != null)
					scanPercentCompleted.Invoke(this, new ProgressEventArgs(0, "Starting Scan"));

				sScanFolder(folderPath, subFolders, doUpdate, preserveSourceDate, ia);


				MyMusic.ResumeUpdateID3();
				log.WriteLine(TotalScanned + " songs parsed");
				log.WriteLine(MyMusic.SongsAdded + " new songs added");
				log.WriteLine(MyMusic.SongsUpdated + " songs updated");
				log.WriteLine(CompilationFlagsSet + " albums marked as compilations");
				log.WriteLine((MyMusic.SongsNotAdded + MyMusic.SongsNotUpdated) + " errors");

				TimeSpan ts = DateTime.Now - startScan;
				log.WriteLine(TotalScanned + " files scanned in " + ts);
				log.Close();


				if(commit)
					MyMusic.SaveMusicDB(true);

				if(openLog && (MyMusic.SongsAdded + MyMusic.SongsUpdated + MyMusic.SongsNotAdded + MyMusic.SongsNotUpdated + CompilationFlagsSet) > 0)
					Process.Start(logFile);

				return "";
			}
			catch(Exception exp)
			{
				return "Could not scan folder: " + exp.Message;
			}
		}
		/// <summary>
		/// Counts descendant folders, not the folder itself. For example, a root with two children,
		/// one of which has three children, gives 2 + 3 = 5 when subfolders is true and 2
		/// otherwise. An unreadable subtree contributes 0.
		/// </summary>
		private int GetTotalFolders(System.IO.DirectoryInfo folder, bool subfolders)
		{
			#region process

			try
			{
				int totalFolders = folder.GetDirectories().Length;
				if(subfolders)
				{
					foreach(DirectoryInfo dir in folder.GetDirectories())
					{                        
						totalFolders += GetTotalFolders(dir, subfolders);
					}
				}
				return totalFolders;

			}
			catch
			{
				
			}
			return 0;
			#endregion
		}


		/// <summary>
		/// The whole body sits in a try that returns silently, so a folder that cannot be listed is
		/// skipped together with all its subfolders.
		/// </summary>
		private void sScanFolder(string root, bool subfolders, bool doUpdate, bool preserveSourceDate, ImportActions ia)
		{
			try
			{
				if (!Directory.Exists(root)) return;

				Hashtable folderList = new Hashtable();
				LogDebug.WriteLine("------------------------");
				LogDebug.WriteLine(root);
				DirectoryInfo di = new DirectoryInfo(root);
				List<FileInfo> files = new List<FileInfo>();

				// Extensions match in any case (".MP3" as ".mp3"), also where file names are
				// case-sensitive.
				FileInfo[] allFiles = di.GetFiles();
				// A file matching two entries, such as "mp3" and ".mp3", is added twice and
				// scanned twice.
				foreach(string ext in Extensions)
				{
					if(ext != "")
						files.AddRange(Array.FindAll(allFiles, f => f.Name.EndsWith(ext, StringComparison.OrdinalIgnoreCase)));
				}

				FileInfo[] fiList = files.ToArray();

				foreach (FileInfo fi in fiList)
				{
					string fp = fi.FullName;
					TotalScanned++;
                    
					try
					{
						string folder = fi.Directory.Name;
						string fileName = fi.Name;

						// The lookup key is the parent folder name plus the file name, not the
						// full path.
						MusicDB.TrackRow tr = MyMusic.MusicDatabase.Track.FindByLastFolderFileName(folder, fileName);
						// New files, or every file when doUpdate is set, get a full tag read.
						// Known files are only checked for a changed path.
						if(doUpdate || tr == null)
						{
							string artist = "";
							string albumArtist = "";
							string comments = "";
							string title = "";
							string composer = "";
							string conductor = "";
							string band = "";
							string soloist = "";
							string label = "";
							string fullpath = fp;
							short rating = 0;

							string album = "";
							string genre = "";
							TimeSpan? length=null;
							
							DateTime source_time = DateTime.Now;

							short track = 0;
							short trackCount = 0;
							short discNumber = 0;
							short discCount = 0;
							short year = 0;
							bool compilation = false;
							short playCount = 0;
							string lyrics = "";
							long bytes = 0;
							bool? bonus = null;

							string groupHeader = "";
							string albumSubheader = "";
							string diskSubheader = "";
							string[] customtags = new string[0];
							// Ten slots are allocated only when custom tags are registered;
							// otherwise the array stays empty.
							if(ia.customTagsRegistered)
								customtags = new string[] { "", "", "", "", "", "", "", "", "", ""};
							// If reading tags fails, the error is logged and the track is still
							// added with the defaults above. Those defaults are an empty title and
							// album, the current time, and 0 bytes, with no title or album
							// fallback applied.
							try
							{
								TagLibWrapper.TagWrapper taglibInfo = new TagLibWrapper.TagWrapper(fp);

								title = taglibInfo.Title;
								artist = taglibInfo.Artists;
								albumArtist = taglibInfo.AlbumArtists;
								comments = taglibInfo.Comments;
								composer = taglibInfo.Composers;
								conductor	= taglibInfo.Conductor;
								band		= taglibInfo.Band;
								soloist	= taglibInfo.Performers;
								label		= taglibInfo.Label;
								fullpath = fp;
								rating = taglibInfo.RatingBase100;
								album = taglibInfo.Album;
								genre = taglibInfo.Genres;

								length = taglibInfo.Duration;
								source_time = DateTime.Now;
								track = taglibInfo.TrackNumber;
								trackCount = taglibInfo.TrackCount;
								discNumber = taglibInfo.DiscNumber;
								discCount = taglibInfo.DiscCount;
								year = taglibInfo.Year;
								compilation = taglibInfo.Compilation;
								// Play counts above 32767 wrap when cast to short.
								playCount = (short)taglibInfo.PlayCount;

								lyrics = taglibInfo.Lyrics;
								bytes = fi.Length;

								// CUSTOM TAG IMPORTER
								if(string.IsNullOrEmpty(title))
									title = fi.Name.Replace(".mp3", "").Replace(".mp4", "").Replace(".m4a", "").Replace(".flac", "").Replace(".ogg", "").Replace(".ape", "");
								// An empty album tag falls back to the parent folder name. The
								// title fallback above strips only lowercase extensions, so
								// "Song.MP3" keeps its extension.
								if(string.IsNullOrEmpty(album))
									album = folder;

								// Runs after the fallbacks, so the actions see the derived title
								// and album and may change any ref field.
								ia.ProcessActions(GetTag, taglibInfo, ref customtags, ref title, ref artist, ref albumArtist, ref comments, ref composer, ref conductor, ref band, ref soloist, ref label, ref album, ref genre, ref lyrics, ref bonus, ref groupHeader, ref albumSubheader, ref diskSubheader);
							}
							catch(Exception exp)
							{
								LogDebug.WriteLine("Exception reading via TagLibWrapper: {0}", exp.Message);
								LogDebug.WriteLine(exp.StackTrace);
							}

							// Uses the file's creation time instead of the scan time.
							if(preserveSourceDate)
								source_time = fi.CreationTime;

							// The base-100 rating is reduced by integer division, so 85 becomes 8.
							// Afterwards tr holds the row returned through out, replacing the
							// earlier lookup result.
							MyMusic.AddUpdateTrack(fullpath, folder, fileName, artist, albumArtist, album, title, genre,
							comments, discNumber, discCount, track, trackCount, year, length, compilation, (short)(rating / 10),
							source_time, preserveSourceDate, playCount, null, null, composer, conductor, band, soloist, label,
							groupHeader, albumSubheader, diskSubheader, customtags, lyrics, bytes, 0, 0, 0, bonus, -1, (MyMusic.tagMaster) ? 2 : 1, ia, false, log, out tr);

							// Only non-compilation, non-classical tracks with an album join the
							// grouping.
							if(tr != null && album != "" && !tr.Compilation && !MyMusic.IsClassicalGenre(tr.Genre))
							{
								// Make album tag for comparison
								string a = album.ToUpper().Replace("\"","").Replace("'", "").TrimStart(' ').TrimEnd(' ');

								// folderList is local to this call, so albums are grouped within a
								// single folder only.
								if(folderList.Contains(a))
								{
										ArrayList albumRows = (ArrayList)folderList[a];
										albumRows.Add(tr);
								}
								else
								{
									ArrayList albumRows = new ArrayList();
									albumRows.Add(tr);
									folderList.Add(a, albumRows);
								}

							}
						}
						else if(tr.FullPath != fp)
						{
							// Same folder name and file name at a different path is treated as a
							// move. The row is re-added from its stored artist, album and credit
							// fields, with empty or null values for the rest.
							LogDebug.WriteLine(tr.FullPath + @" moved to " + fp);
							MyMusic.AddUpdateTrack(fp, folder, fileName, tr.Artist, tr.AlbumArtist,
								tr.Album, tr.Title, "", "", null, null, null, null, null, null, null, null,
								null, false, null, null, null, tr.Composer, tr.Conductor, tr.Band, tr.Soloist, tr.Label,
								"", "", "",  new string[0], "", 0, 0, 0, 0, null, 0, 1, null, false, log, out tr);
						}
					}
					catch (Exception exp)
					{
						// A failing file is logged and the loop moves on to the next one.
						LogDebug.WriteLine(fp + @" : " + exp.Message);
					}
				}
                LogDebug.WriteLine(@"Consider Compilations in folder:");
				foreach(DictionaryEntry fe in folderList)
				{
					ArrayList filesInfo = ((ArrayList)fe.Value);
					string oartist = "";
					bool foundDifferent = false;
					foreach(Object ao in filesInfo)
					{
						// A row with an album artist stops the comparison for this album. A
						// difference already found before that row still counts.
						MusicDB.TrackRow row = (MusicDB.TrackRow)ao;
						//if there is an album artist... dont compare it
						if(!string.IsNullOrEmpty(row.AlbumArtist))
							break;
						// Make artist tag for comparison
						string artist = row.Artist.ToUpper().Replace("\"","").Replace("'", "").TrimStart(' ').TrimEnd(' ');
						// The first non-empty artist becomes the reference. For example, artists
						// "", "X", "Y" make X the reference, then Y differs and the album is
						// flagged. Rows already marked as compilations never trigger the flag.
						if(!foundDifferent && oartist != "" && artist != oartist && !row.Compilation)
						{
							foundDifferent = true;
						}
						if(oartist == "")
							oartist = artist;
					}
					// Sets Compilation on every row of the album in memory. It is stored only if
					// the caller commits.
					if(foundDifferent)
					{
						CompilationFlagsSet++;
						LogDebug.WriteLine(". Mark Album {0} as Compilation", fe.Key);
						log.WriteLine(string.Format(". Mark Album {0} as Compilation", fe.Key));
						foreach(Object ao in filesInfo)
						{
							MusicDB.TrackRow row = (MusicDB.TrackRow)ao;
							if(row.Compilation == false)
							{
								row.Compilation = true;
								LogDebug.WriteLine(". . compilation SET on {0}", row.FullPath);
							}
						}
					}
				}

				LogDebug.WriteLine(TotalScanned.ToString() + " scanned");
                // Counted after the folder's files are done. The progress event always reports 50
                // along with the running folder count.
                TotalFoldersScanned++;

				if(scanPercentCompleted != null)
				{
					scanPercentCompleted.Invoke(this, new ProgressEventArgs(50, TotalFoldersScanned.ToString() + " Folders Scanned."));
				}

				// Subfolders are scanned depth-first after the current folder, and the flags are
				// passed on unchanged.
				if (subfolders)
				{
					foreach(DirectoryInfo subDir in di.GetDirectories())
					{
						sScanFolder(subDir.FullName, subfolders, doUpdate, preserveSourceDate, ia);
					}
				}
			}
			catch
			{
				return;
			}
		}

		/// <summary>
		/// Returns the run of letters after the first '#' and stops at the first non-letter. For
		/// example, "x #TITLE2" gives "TITLE", and a string without '#' gives "".
		/// </summary>
		public static string getTagID(string val)
		{
			int i = val.IndexOf("#");
			if(i == -1)
				return "";
			string tagid = "";
			for(int j = i+1; j < val.Length; j ++)
			{
				if(!Char.IsLetter(val[j]))
					break;
				tagid += val[j];
			}
			return tagid;
		}
		#region Settings - Music Folders

		static private Watches _watchFolders;

		/// <summary>
		/// Reads "&lt;user&gt;_Watch.xml" from fxmlDir. A missing file or a read error leaves an
		/// empty Watches set.
		/// </summary>
		static private void GetMusicFolders()
		{
			_watchFolders = new Watches();

			try
			{
				string xmlFile = string.Format(@"{0}{1}_Watch.xml", fxmlDir, Environment.UserName);
				if(File.Exists(xmlFile))
				{
					StreamReader reader = new StreamReader(xmlFile);
					_watchFolders.ReadXml(reader);
					reader.Close();
				}

			}
			catch
			{
			}
		}

		/// <summary>
		/// Overwrites the per-user file and swallows any error. It expects _watchFolders to have
		/// been loaded or set through MusicFolders.
		/// </summary>
		static public void SaveWatchFolders()
		{
			try
			{
				string xmlFile = string.Format(@"{0}{1}_Watch.xml", fxmlDir, Environment.UserName);
				StreamWriter writer = new StreamWriter(xmlFile);

				_watchFolders.WriteXml(writer);
				writer.Flush();
				writer.Close();

			}
			catch
			{
			}
		}

		/// <summary>
		/// Loads on first read. The setter replaces the set without saving it.
		/// </summary>
		static public Watches MusicFolders
		{
			get
			{
				if(_watchFolders == null)
					GetMusicFolders();

				return _watchFolders;
			}
			set
			{
				_watchFolders = value;
			}
		}
		#endregion
	}
}
