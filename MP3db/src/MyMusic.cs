/*
 * Holds the music library as process-wide static state. It loads a track dataset and a reference
 * dataset from XML files in a data folder, falling back to rolling backups when the main track
 * file cannot be read. It then collates the selected tracks into albums and into artist, genre,
 * composer, conductor, band, soloist, month-added and year groups. Import code feeds tracks
 * through AddUpdateTrack, which finds rows by folder and file name and merges fields under one of
 * three update rules, and SaveMusicDB batches the resulting writes and rotates the backups. Album
 * keys, built from album, artist and sometimes folder path, tie track rows to reference rows,
 * covers and thumbnails, so the key functions, rekeying and ChangedAlbumKey have to agree. InitDb
 * must run first, because most members read the datasets and paths it sets up, and CollateAlbums
 * must run again after track changes before the in-memory collections show them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CustomFunctions;
using System.Data.SqlClient;
using System.Threading;
using System.Xml.Serialization;

namespace MP3db
{
    // type information cached here is to reduce repeated queries to databases holding large songlists

    // it also holds static definitions

    public class MyMusic
    {

        #region Privates
        /// <summary>
        /// Track dataset, read from and written to xmlLocation. initDb creates or replaces it, and
        /// other code reaches it through the MusicDatabase property.
        /// </summary>
        private static MusicDB musicDatabase;
        /// <summary>
        /// Reference dataset holding album rows keyed by album key (cached web data, image URLs and
        /// local art paths), ASIN exclusions, artists, similar artists and the classical composer,
        /// period and genre tables. It is saved to cacheLocation and exposed as ReferenceDatabase.
        /// </summary>
        private static ReferenceDB cacheDatabase;
        /// <summary>
        /// Tag names and the tag category captions. getTags rebuilds this at the end of initDb, so
        /// it stays null until a database has been loaded.
        /// </summary>
        private static TagDB tagDatabase;
        /// <summary>
        /// Bookmarks dataset, replaced by getBookmarks during initDb and written back by
        /// SaveBookmarks.
        /// </summary>
        public static BookmarkDB bookmarkDatabase;

        /// <summary>
        /// Folder holding all the database files. initDb sets it either from an explicit location
        /// or from the private or shared choice, and builds the four file locations below from it.
        /// </summary>
        public static string dataFolder;
        public static string xmlLocation;
        public static string cacheLocation;
        public static string tagLocation;
        public static string bookmarkLocation;

        /// <summary>
        /// Minimum number of tracks an album needs to qualify in CollateAlbums. initDb and each
        /// CollateAlbums call set it.
        /// </summary>
        private static int AlbumQualification;
        /// <summary>
        /// Minimum total playing time in minutes for an album to qualify. CollateAlbums multiplies
        /// it by 60 to compare it with album time in seconds.
        /// </summary>
        private static int AlbumQualificationDuration;

        public static string Version = "1.5.29";
        /// <summary>
        /// File-existence helper used by rekeying and AddUpdateTrack. _exists_ below is a separate
        /// public instance for other callers.
        /// </summary>
        private static ExistsClass exists = new ExistsClass();
        public static ExistsClass _exists_ = new ExistsClass();


        /// <summary>
        /// Maps an artist key to an ArrayList of album keys. CollateAlbums builds it from six
        /// artist-like track fields, and no list holds the same album key twice.
        /// </summary>
        public static Hashtable _artistAlbumKeys;
        /// <summary>
        /// Reset to a new empty table by CollateAlbums and ClearDatabase.
        /// </summary>
        public static Hashtable _artistKeyNames;

        /// <summary>
        /// Maps an album key to its Album for every album built from included tracks in the last
        /// CollateAlbums, and is null before the first collation. The Albums property,
        /// GarbageCollection, ExcludeAlbum and RemoveAlbum all work on it.
        /// </summary>
        public static Hashtable _albums = null;
        /// <summary>
        /// Maps TrackDatabaseID to Track, for the tracks the last collation included.
        /// GetTagAndGenrePlaylists maps dataset rows to Track objects through it.
        /// </summary>
        public static Hashtable _tracks = null;
        public static long _size = 0; // total size of the loaded library
        /// <summary>
        /// Every collated album, whether it qualifies or not, in the order the second collation
        /// pass reached it.
        /// </summary>
        public static AlbumCollection _allAlbums = new AlbumCollection();
        /// <summary>
        /// Group collections rebuilt from scratch by CollateAlbums. Each group keeps qualifying
        /// albums in Albums and all others in OtherAlbums.
        /// </summary>
        public static GroupCollection _artistGroups = new GroupCollection(GroupCollection.GroupField.GroupbyArtist);
        public static GroupCollection _monthGroups = new GroupCollection(GroupCollection.GroupField.GroupbyMonthAdded);
        public static GroupCollection _genreGroups = new GroupCollection(GroupCollection.GroupField.GroupbyGenre);
        public static GroupCollection _composerGroups = new GroupCollection(GroupCollection.GroupField.GroupByComposer);
        public static GroupCollection _conductorGroups = new GroupCollection(GroupCollection.GroupField.GroupByConductor);
        public static GroupCollection _bandGroups = new GroupCollection(GroupCollection.GroupField.GroupByBand);
        public static GroupCollection _soloistGroups = new GroupCollection(GroupCollection.GroupField.GroupBySoloist);
        public static GroupCollection _yearGroups = new GroupCollection(GroupCollection.GroupField.GroupbyYear);

        public static string IgnorePrefixes = "the el la los las le les";

        public static bool CopyArt = false; // Copy muso-obtained art to the main folder of the album

        public static bool UseTags = true;
        public static bool UseRatings = true;

        public static char Mode = eMusicMode.Standard;  // one of eMusicMode's values (used in filtering and excluding Albums)

        // The values of Mode: all albums, classical albums only, non-classical albums only.
        public static class eMusicMode
        {
            public const char Standard = 'M';
            public const char Classical = 'C';
            public const char NonClassical = 'N';
        }

        public static bool updateMetadataOnImport = false;
        public static bool sbsMaster = false; // stop track update through pushing metadata back into file during import
        public static bool tagMaster = false; // stop track update through pushing metadata back into file during import

        public static bool collateByFolder = false; // to prevent keeping on re-collating because collatetype is missing

        #endregion Privates



        #region Statics

        /// <summary>
        /// Every character of this string splits a multi-value field in FirstItem and AllItems. An
        /// empty value switches splitting off, so a whole field counts as one item.
        /// </summary>
        public static string ItemSeparator = ";";
        /// <summary>
        /// While this is false, IsClassicalGenre always returns false, so album keys never use the
        /// classical ordering of composer before artist.
        /// </summary>
        public static bool ClassicalSpecialized = false;
        public static bool OpenCollapsed = false;

        public static bool CloudExpand = true;
        public static bool Trackstat = true;

        // these are webpage options that are not themselves implemented here but passed into HTMLGenerator

        public static bool Reflection = true;
        public static bool Shadow = false;
        public static bool Glass = false;
        public static bool Rounded = true;
        public static bool ReflectionThumb = false;
        public static bool ShadowThumb = true;
        public static bool TextThumb = true;
        public static bool RoundedThumb = true;
        public static bool TimeLine = false;
        public static bool TimeLineVisible = false;
        public static bool AnimationEffects = true;


        public static int ScoreBase = 5;

        /// <summary>
        /// Name of the artist group for albums with no usable artist. ArtistKey maps this name,
        /// like an empty name, to the key ~VA~.
        /// </summary>
        public static string NoArtistGroupName = "Various Artists";
        public static bool NoArtistShow = false;

        /// <summary>
        /// When set, NewAlbumKey rewrites some storage folder prefixes into a D: music path before
        /// hashing folders. Keys then match those built from the rewritten path.
        /// </summary>
        public static bool BralenixOnly = false;
        public static bool BralenixSlave = false;
        public static bool JeremyOnly = false;

        #endregion

        #region Init

        /// <summary>
        /// Replaces each control or non-ASCII character with '~', then collapses runs of '~' by
        /// calling Replace eight times. Each pass roughly halves a run, so runs of up to 256 end as
        /// one. Example: "Café Ölé" gives "Caf~ ~l~", and a run of five tildes goes 5, 3, 2, 1.
        /// Tildes already in the input join the same runs.
        /// </summary>
        private static string asciiPath(string orig)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in orig)
            {
                if (c < ' ' || c > 127)
                {
                    sb.Append('~');
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString().Replace("~~", "~").Replace("~~", "~").Replace("~~", "~").Replace("~~", "~").Replace("~~", "~").Replace("~~", "~").Replace("~~", "~").Replace("~~", "~");
        }

        private static string _sharedMusoFolder = "";

        /// <summary>
        /// An empty backing value means not yet resolved, so the getter then takes
        /// DefaultSharedMusoFolder. Setting the property to an empty string brings the default back
        /// on the next read.
        /// </summary>
        public static string SharedMusoFolder
        {
            get
            {
                if (_sharedMusoFolder == "")
                {
                    _sharedMusoFolder = DefaultSharedMusoFolder;
                }
                return _sharedMusoFolder;
            }

            set
            {
                _sharedMusoFolder = value;
            }
        }

        private static string _defaultSharedMusicFolder = "";

        /// <summary>
        /// Reads the CommonMusic value from the machine-wide Explorer Shell Folders key and appends
        /// muso. If that key or value is missing, it uses the current user's My Music folder
        /// instead. The path is cached, but the folder is checked, and created if missing, on every
        /// read.
        /// </summary>
        public static string DefaultSharedMusoFolder
        {
            get 
            {
                if (string.IsNullOrEmpty(_defaultSharedMusicFolder))
                {
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
                    // Registry.GetValue takes the full key name, and key.Name starts with the
                    // hive. It returns the "" default when the value is absent, so ToString below
                    // always has an object to work on.
                    Object commonMusicFolder = (key == null) ? "" : Microsoft.Win32.Registry.GetValue(key.Name, "CommonMusic", "");
                    if (commonMusicFolder.ToString() == "")
                    {
                        _defaultSharedMusicFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic), "muso");
                    }
                    else
                    {
                        _defaultSharedMusicFolder = Path.Combine(commonMusicFolder.ToString(), "muso");
                    }
                }

                if (!System.IO.Directory.Exists(_defaultSharedMusicFolder))
                {
                    System.IO.Directory.CreateDirectory(_defaultSharedMusicFolder);
                }
                return _defaultSharedMusicFolder;
            }
        }

        /// <summary>
        /// Progress text that initDb and CollateAlbums update, for the UI to show while InitDb
        /// pumps messages.
        /// </summary>
        public static string InitStatus = "";
        /// <summary>
        /// The UI sets this to stop InitDb from waiting; it does not stop the worker thread itself.
        /// </summary>
        public static bool InitAbort = false;

        /// <summary>
        /// Drive and file-type filters remembered from the last CollateAlbums call, so the
        /// two-argument overload can reuse them.
        /// </summary>
        private static ArrayList excluded_filetypes=null;
        private static ArrayList drives=null;

        /// <summary>
        /// Runs initDb on a worker thread and keeps the UI responsive while waiting. Every 250 ms
        /// it sleeps and then calls Application.DoEvents, until the worker ends or InitAbort is
        /// set. It passes an empty dbLocation, so the data folder always comes from the privateDB
        /// choice.
        /// </summary>
        public static void InitDb(int albumQualification, int albumQualificationDuration, bool privateDB, bool switchOffer, ArrayList _drives, ArrayList _filetypes)
        {

            Thread th = new Thread(delegate()
            {
                initDb(albumQualification, albumQualificationDuration, privateDB, switchOffer, "", _drives, _filetypes);
            }
            );

            LogDebug.WriteLine("wait for initDB");
            th.Start();
            do
            {
                Thread.Sleep(250);
                // DoEvents lets the form repaint and show InitStatus. It also lets other UI events
                // run while the datasets are only partly built.
                Application.DoEvents();
            }
            while (th.IsAlive && !InitAbort);
            // On abort this returns at once. The worker thread keeps running until initDb finishes
            // by itself.
            if (InitAbort)
            {
                LogDebug.WriteLine("initDb ABORTED");
                return;
            }
            LogDebug.WriteLine("initdb done");
        }

        /// <summary>
        /// Picks the data folder, loads or creates the track and reference datasets, seeds
        /// classical reference data, collates albums, and finally loads tags and bookmarks. When
        /// copyToNewFolder is set, the datasets already in memory are kept and written into the new
        /// folder instead of being replaced.
        /// </summary>
        private static void initDb(int albumQualification, int albumQualificationDuration, bool privateDB, bool switchOffer, string dbLocation, ArrayList _drives, ArrayList _filetypes)
        {
            bool copyToNewFolder = false;
            InitStatus = "Initialising database";

            if (!string.IsNullOrEmpty(dbLocation))
            {
                dataFolder = dbLocation;
            }

            else
            {
                if (privateDB)
                {
                    // Private store is <My Music>\muso\, shared store is <shared muso
                    // folder>\database\. Both end with a separator before the file names are
                    // combined.
                    dataFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic), "muso\\");
                }
                else
                {
                    dataFolder = SharedMusoFolder + "\\database\\";
                }
            }

            LogDebug.WriteLine("InitDb folder={0}", dataFolder);

            // The four files sit side by side. Backups of the track file are named by replacing
            // .xml with .bck1 and .bck2; see SaveMusicDB.
            xmlLocation = Path.Combine(dataFolder, "Music Library.xml");
            cacheLocation = Path.Combine(dataFolder, "Reference.xml");
            tagLocation = Path.Combine(dataFolder, "Tags.xml");
            bookmarkLocation = Path.Combine(dataFolder, "Bookmarks.xml");

            // The copy offer is made only when switching to a folder that does not exist yet while
            // the current track dataset has rows. In every other case a fresh dataset is used.
            if (switchOffer && musicDatabase != null && musicDatabase.Track.Rows.Count > 0 && (!System.IO.Directory.Exists(dataFolder)))  
                {
                // this can be switched off (set switchOffer=false) if the user has chosen the new database and comes straight here 
                string sh = privateDB ? "personal" : "shared";
                DialogResult dr = MessageBox.Show("Would you like to copy this database to the new " + sh + " database? (if you answer No it will start with a new empty database)", "New " + sh + " database", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    copyToNewFolder = true;
                }
            }

            LogDebug.WriteLine("InitDb start");
            // When copying, the loaded musicDatabase is kept, so the WriteXml in the first-run
            // branch stores its rows in the new folder.
            if (!copyToNewFolder)
            {
                musicDatabase = new MusicDB();
            }
            
            #region CheckTables for updates . . 
            LogDebug.WriteLine("InitDb 1");
            // Constraints stay enforced for the loads and edits that follow.
            musicDatabase.EnforceConstraints = true;

            if (!copyToNewFolder)
            {
                cacheDatabase = new ReferenceDB();
            }
            LogDebug.WriteLine("InitDb 2");

            cacheDatabase.EnforceConstraints = true;
            #endregion

            // Change handlers are detached while the datasets are loaded and rewritten.
            // ResumeUpdateID3 below attaches them again, and CollateAlbums detaches and reattaches
            // them itself as well.
            SuspendUpdateID3();
            AlbumQualification = albumQualification;
            AlbumQualificationDuration = albumQualificationDuration;

            // synchronise the database with the xml on load;

            LogDebug.WriteLine("InitDb 3");
            // First run for this folder: create it and write the datasets (empty, or copied) so
            // that later loads find files.
            if (!Directory.Exists(dataFolder))
            {
                InitStatus = "Creating database";
                LogDebug.WriteLine("Set up db folder forthe first time");
                // need to set up db folder for first time execution
                Directory.CreateDirectory(dataFolder);
                //initialise databases
                if (!copyToNewFolder)
                {
                    musicDatabase = new MusicDB();
                }
                musicDatabase.WriteXml(xmlLocation);

                if (!copyToNewFolder)
                {
                    cacheDatabase = new ReferenceDB();
                }
                cacheDatabase.WriteXml(cacheLocation);
            }
            else
            {
                InitStatus = (privateDB) ? "Loading personal database" : "Loading shared database";

                LogDebug.WriteLine("read db");
                // Load order is Music Library.xml, then the newest backup .bck1, then the older
                // .bck2. Each fallback starts from a new empty MusicDB, so rows from a failed
                // partial read are not mixed in. If all three fail, the last exception leaves
                // initDb and nothing after it runs.
                try
                {
                    if (File.Exists(xmlLocation))
                    {
                        musicDatabase.ReadXml(xmlLocation);
                    }
                    else
                    {
                        throw new Exception("No xml file");
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        musicDatabase = new MusicDB();
                        LogDebug.WriteLine("Error opening xml: " + ex.Message);
                        LogDebug.WriteLine("Open backup file instead");
                        if (File.Exists(xmlLocation.Replace(".xml", ".bck1")))
                        {
                            musicDatabase.ReadXml(xmlLocation.Replace(".xml", ".bck1"));
                        }
                        else
                        {
                            throw new Exception("No bck1 file");
                        }
                    }
                    catch (Exception ex1)
                    {
                        musicDatabase = new MusicDB();
                        LogDebug.WriteLine("Error opening backup file: " + ex1.Message);
                        LogDebug.WriteLine("Open older backup file instead");
                        if (File.Exists(xmlLocation.Replace(".xml", ".bck2")))
                        {
                            musicDatabase.ReadXml(xmlLocation.Replace(".xml", ".bck2"));
                        }
                        else
                        {
                            throw new Exception("Could not locate or read music database file");
                        }
                    }
                }
                LogDebug.WriteLine("done read Music db");
                // Reference data is optional. A missing or unreadable Reference.xml is ignored,
                // and the dataset keeps whatever rows it held or had read before the error.
                try
                {
                    if (File.Exists(cacheLocation))
                    {
                        ReferenceDatabase.ReadXml(cacheLocation);
                    }
                }
                catch { } // if error do not read referencedb

                LogDebug.WriteLine("done read Reference db");

            }

            //accept changes in both to force removal of all the "isnew" part of their TableAdapter
            musicDatabase.AcceptChanges();
            cacheDatabase.AcceptChanges();

           

            // Classical composers, periods and genres must be loaded before collation, because
            // NewAlbumKey calls IsClassicalGenre, which reads the ClassicalGenre table.
            LoadClassicalData();
                
            ResumeUpdateID3();

            LogDebug.WriteLine("Collate from initDB");

            // Builds albums and groups from the loaded rows. It may rewrite AlbumKey on rows and,
            // when the first included track has no CollateType, rekey reference rows and art
            // files.
            CollateAlbums(AlbumQualification, AlbumQualificationDuration, _drives, _filetypes);

            LogDebug.WriteLine("done collate");

            // Marks everything loaded or rewritten so far as unchanged, so SaveMusicDB and
            // SaveReferenceDB only react to later edits.
            musicDatabase.AcceptChanges();
            cacheDatabase.AcceptChanges();

            // Tags and bookmarks are loaded last; their file paths were set above.
            getTags();
            getBookmarks();

            LogDebug.WriteLine("InitDb end");

        }

        /// <summary>
        /// Empties the track rows and the album, similar-artist and artist reference rows, resets
        /// every in-memory collection, and forces both files to be written. Tag, bookmark,
        /// classical and ASIN exclusion data are kept.
        /// </summary>
        public static void ClearDatabase()
        {
            // removes all rows from the music database (and hence the library)
            // useful for security purposes, removing the library from a media device (e.g. a memory stick)

            musicDatabase.Track.Rows.Clear();
            cacheDatabase.Album.Rows.Clear();
            cacheDatabase.SimilarArtist.Rows.Clear();
            cacheDatabase.Artist.Rows.Clear();

            _albums = new Hashtable();
            _tracks = new Hashtable();
            _allAlbums = new AlbumCollection();
            _yearGroups = new GroupCollection(GroupCollection.GroupField.GroupbyYear);
            _artistGroups = new GroupCollection(GroupCollection.GroupField.GroupbyArtist);
            _monthGroups = new GroupCollection(GroupCollection.GroupField.GroupbyMonthAdded);
            _genreGroups = new GroupCollection(GroupCollection.GroupField.GroupbyGenre);
            _composerGroups = new GroupCollection(GroupCollection.GroupField.GroupByComposer);
            _conductorGroups = new GroupCollection(GroupCollection.GroupField.GroupByConductor);
            _bandGroups = new GroupCollection(GroupCollection.GroupField.GroupByBand);
            _soloistGroups = new GroupCollection(GroupCollection.GroupField.GroupBySoloist);

            _artistAlbumKeys = new Hashtable();
            _artistKeyNames = new Hashtable();

            // Force makes SaveMusicDB write even when change tracking finds nothing. The previous
            // track file is first copied to .bck2, so that backup still holds the library as it
            // was before the clear.
            SaveMusicDB(true,true);
            SaveReferenceDB(true);
        }
        /// <summary>
        /// Records, once only, that this ASIN must not be used for this album, then clears the
        /// album's cached Amazon data so the next lookup starts over. Image URLs and the
        /// CoverSearched flag are reset only when the small image URL contains "amazon", so art
        /// from other sources is left alone.
        /// </summary>
        public static void AddASINExclude(string AlbumKey, string ASIN)
        {
            ReferenceDB.AlbumASINExcludeRow r = cacheDatabase.AlbumASINExclude.FindByAlbumKeyExcludeASINExclude(AlbumKey ,ASIN);
            if (r==null)
            {
                r = cacheDatabase.AlbumASINExclude.NewAlbumASINExcludeRow();
                r.AlbumKeyExclude = AlbumKey;
                r.ASINExclude = ASIN;
                cacheDatabase.AlbumASINExclude.AddAlbumASINExcludeRow(r);
            }

            ReferenceDB.AlbumRow a = cacheDatabase.Album.FindByAlbumKey(AlbumKey);
            if (a!=null)
            {
                a.SetAmazonLastCheckedNull();
                a.SetAlbumASINNull();
                a.SetReviewsNull();
                a.SetLinksNull();
                a.SetTrackListingNull();
                if (!a.IssmallImageUrlNull() && a.smallImageUrl.Contains("amazon"))
                {
                    a.SetsmallImageUrlNull();
                    a.SetlargeImageUrlNull();
                    a.CoverSearched = false;
                }
            }
        }
        /// <summary>
        /// Clears the same cached Amazon data as AddASINExclude and also deletes every exclusion
        /// row linked to this album, so ASINs rejected earlier can be found again. Nothing happens
        /// when the album key has no reference row.
        /// </summary>
        public static void ResetAmazonCache(string AlbumKey)
        {
            ReferenceDB.AlbumRow a = cacheDatabase.Album.FindByAlbumKey(AlbumKey);
            if (a != null)
            {
                a.SetAmazonLastCheckedNull();
                a.SetAlbumASINNull();
                a.SetReviewsNull();
                a.SetLinksNull();
                a.SetTrackListingNull();
                if (!a.IssmallImageUrlNull() && a.smallImageUrl.Contains("amazon"))
                {
                    a.SetsmallImageUrlNull();
                    a.SetlargeImageUrlNull();
                    a.CoverSearched = false;
                }
                // clean up the exclude table too
                ReferenceDB.AlbumASINExcludeRow[] exs = a.GetAlbumASINExcludeRows();
                // GetAlbumASINExcludeRows returns an array, so deleting rows inside this loop does
                // not disturb the enumeration.
                foreach (ReferenceDB.AlbumASINExcludeRow e in exs)
                {
                    e.Delete();
                }
            }
        }

        /// <summary>
        /// True only for an exact AlbumKey and ASIN pair, as added by AddASINExclude.
        /// </summary>
        public static bool IsASINExcluded(string AlbumKey, string ASIN)
        {
            ReferenceDB.AlbumASINExcludeRow r = cacheDatabase.AlbumASINExclude.FindByAlbumKeyExcludeASINExclude(AlbumKey,ASIN);
            return (r != null);
        }

        /// <summary>
        /// Updates the row with this number in place, or adds a new row. The change stays in memory
        /// until SaveTags writes the file.
        /// </summary>
        public static void SetTag(short tagno, string tagname, bool inuse)
        {
            TagDB.TagsRow r = tagDatabase.Tags.FindByTagNo(tagno);
            if (r!=null)
            {
                r.TagNo = tagno;
                r.TagName = tagname;
                r.TagInUse = inuse;
            }
            else
            {
                tagDatabase.Tags.AddTagsRow(tagno, tagname, inuse);
            }

        }
        public static void SaveTags()
        {
            tagDatabase.WriteXml(tagLocation);
        }
        /// <summary>
        /// Seeds a default tag without overriding user choices. A missing number gets the default
        /// name and in-use flag. An existing row only takes the default name when its own name is
        /// null or empty, and its in-use flag is never touched.
        /// </summary>
        private static void newTag(short tagno, string tagname, bool inuse)
        {
            TagDB.TagsRow r = tagDatabase.Tags.FindByTagNo(tagno);
            if (r == null)
            {
                TagDB.TagsRow t = tagDatabase.Tags.NewTagsRow();
                t.TagNo = tagno;
                t.TagName = tagname;
                t.TagInUse = inuse;
                tagDatabase.Tags.AddTagsRow(t);
            }
            else
            {
                if (r.IsTagNameNull() || r.TagName == "")
                {
                    if (!string.IsNullOrEmpty(tagname))
                    {
                        r.TagName = tagname;
                    }
                }
            }
        }
        /// <summary>
        /// Loads Tags.xml if it exists, then adds any missing default tags from 1 to 47. Slots
        /// seeded with an empty name stay free for the user. The file is written whenever the
        /// dataset reports changes after seeding.
        /// </summary>
        private static void getTags()
        {
            tagDatabase = new TagDB();
            if (File.Exists(tagLocation))
            {
                tagDatabase.ReadXml(tagLocation);
            }
            newTag(1, "Cheerful", true);
            newTag(2, "Melancholy", true);
            newTag(3, "Angry", true);
            newTag(4, "Energetic", true);
            newTag(5, "Brooding", true);
            newTag(6, "Ethereal", true);
            newTag(7, "Hypnotic", true);
            newTag(8, "Mellow", true);
            newTag(9, "Nostalgic", false);
            newTag(10, "Quirky", false);
            newTag(11, "Sophisticated", false);
            newTag(12, "Plaintive", false);
            newTag(13, "Spiritual", false);
            newTag(14, "Eclectic", false);
            newTag(15, "Esoteric", false);
            newTag(16, "", false);
            newTag(17, "Personal", true);
            newTag(18, "To Share", true);
            newTag(19, "Party", true);
            newTag(20, "Dinner Party", true);
            newTag(21, "Children's Party", true);
            newTag(22, "Snooze", true);
            newTag(23, "Romantic", false);
            newTag(24, "Heartbreak", false);
            newTag(25, "Sunshine", false);
            newTag(26, "Night Music", false);
            newTag(27, "Morning Music", false);
            newTag(28, "Christmas", false);
            newTag(29, "Driving Music", false);
            newTag(30, "Music to Work To", false);
            newTag(31, "Exercise", false);
            newTag(32, "", false);
            newTag(33, "Love It!", true);
            newTag(34, "Hate It!", true);
            newTag(35, "For Review", true);
            newTag(36, "Gold Award", false);
            newTag(37, "Silver Award", false);
            newTag(38, "Bronze Award", false);
            newTag(39, "To Be Deleted", false);
            newTag(40, "Send to MP3 Player", false);
            newTag(41, "British", false);
            newTag(42, "European", false);
            newTag(43, "Americana", false);
            newTag(44, "Ethnic", false);
            newTag(45, "Red Flag", false);
            newTag(46, "Green Flag", false);
            newTag(47, "Singer/Songwriter", false);
            newTag(38, "", false);

            // One category row holds the three category captions. It is created only when the
            // table is empty.
            if (tagDatabase.TagCategory.Rows.Count == 0)
            {
                TagDB.TagCategoryRow t = tagDatabase.TagCategory.NewTagCategoryRow();
                t.Category1 = "Moods:";
                t.Category2 = "Scenarios:";
                t.Category3 = "General:";
                tagDatabase.TagCategory.AddTagCategoryRow(t);
            }

            if (tagDatabase.GetChanges() != null)
            {
                tagDatabase.AcceptChanges();
                tagDatabase.WriteXml(tagLocation);
            }
            
        }

        /// <summary>
        /// Loads Bookmarks.xml and accepts the loaded rows, so only the fills below count as
        /// changes. Each bookmark without a creation date gets the current time, and the file is
        /// saved only if such a fill happened.
        /// </summary>
        private static void getBookmarks()
        {
            bookmarkDatabase = new BookmarkDB();
            if (File.Exists(bookmarkLocation))
            {
                bookmarkDatabase.ReadXml(bookmarkLocation);
            }
            bookmarkDatabase.AcceptChanges();

            foreach (BookmarkDB.BookmarkRow b in bookmarkDatabase.Bookmark.Rows)
            {
                if (b.IsdateCreatedNull())
                {
                    b.dateCreated = DateTime.Now;
                }
            }

            if (bookmarkDatabase.HasChanges())
            {
                SaveBookmarks();
            }
        }

        /// <summary>
        /// Accepts pending edits and overwrites Bookmarks.xml with the whole dataset.
        /// </summary>
        public static void SaveBookmarks()
        {
            bookmarkDatabase.AcceptChanges();
            bookmarkDatabase.WriteXml(bookmarkLocation);
        }
        #endregion
 
        #region Database interface

        /// <summary>
        /// Collates again using the drive and file-type filters from the previous call. These are
        /// null before any call, which means no filtering.
        /// </summary>
        public static void CollateAlbums(int albumQualification, int albumQualificationDuration)
        {
            CollateAlbums(albumQualification, albumQualificationDuration, drives, excluded_filetypes);
        }
        /// <summary>
        /// Rebuilds the in-memory album and group collections from the track rows in two passes.
        /// The first pass groups included tracks into albums by NewAlbumKey. The second decides
        /// each album's category and files it into the artist, genre, composer, conductor, band,
        /// soloist, month and year groups. When the first included track has no CollateType, a
        /// rekeying pass then moves reference rows and image files from the old key format to the
        /// new one.
        /// </summary>
        public static void CollateAlbums(int albumQualification, int albumQualificationDuration, ArrayList _drives, ArrayList _excludedfiletypes)
        {
            // Becomes true once the first track is included, so only that track can switch
            // rekeying on.
            bool firstTimeThrough = false; // for this run

            bool rekey = false;


            // if this parameter "rekey" is set, run the rekeying routine to update Album names and images that used the old format.

            InitStatus = "Collating albums";

            // Remembered for the two-argument overload. A null or empty list switches that filter
            // off.
            drives = _drives;
            excluded_filetypes = _excludedfiletypes;

            LogDebug.WriteLine("CollateAlbums start");

            AlbumQualification = albumQualification;
            AlbumQualificationDuration = albumQualificationDuration;
            
            // Handlers stay detached for the whole rebuild, because the first pass writes AlbumKey
            // back into rows.
            SuspendUpdateID3();

            // Every collection is replaced with a new empty one before it is refilled. Code still
            // holding the old instances keeps their previous contents.
            _albums = new Hashtable();
            _tracks = new Hashtable();
            _allAlbums = new AlbumCollection();
            _yearGroups = new GroupCollection(GroupCollection.GroupField.GroupbyYear);
            _artistGroups = new GroupCollection(GroupCollection.GroupField.GroupbyArtist);
            _monthGroups = new GroupCollection(GroupCollection.GroupField.GroupbyMonthAdded);
            _genreGroups = new GroupCollection(GroupCollection.GroupField.GroupbyGenre);
            _composerGroups = new GroupCollection(GroupCollection.GroupField.GroupByComposer);
            _conductorGroups = new GroupCollection(GroupCollection.GroupField.GroupByConductor);
            _bandGroups = new GroupCollection(GroupCollection.GroupField.GroupByBand);
            _soloistGroups = new GroupCollection(GroupCollection.GroupField.GroupBySoloist);

            _artistAlbumKeys = new Hashtable();
            _artistKeyNames = new Hashtable();

           
            // empty the groups, then refill
            // could store these in a class and restore them at end of any database update to save reloading them each time?
            // this memory load is not trivial as its tracks in memory.

            _size = 0;
           
            bool includeTrack;
            string dr;
            int trackid;
            string albumname;
            Track t;
            string albumKey;

            foreach(MusicDB.TrackRow r in musicDatabase.Track.Rows)
            {
                includeTrack = true;
                // Drive filter: a UNC path gives its server name, so \\NAS\music\a.mp3 gives NAS;
                // any other path gives its first letter, such as D. The name is upper-cased before
                // the lookup, so the list must hold upper-case letters or names.
                if (drives != null && drives.Count > 0)
                {
                    if (r.FullPath.StartsWith("\\\\"))
                    {
                        dr = r.FullPath.Substring(2, r.FullPath.IndexOf('\\', 2) - 2);
                    }
                    else
                    {
                        dr = r.FullPath.Substring(0, 1);
                    }
                    if (!drives.Contains(dr.ToUpper()))
                    {
                        includeTrack = false;
                    }
                }
                // File-type filter: the extension runs from the last dot and includes it, for
                // example .flac, and is lower-cased. The excluded list must therefore hold
                // lower-case entries that start with the dot.
                if (includeTrack && excluded_filetypes!=null && excluded_filetypes.Count>0)
                {
                    string filetype = r.FullPath.Substring(r.FullPath.LastIndexOf('.')).Trim();
                    if (excluded_filetypes.Contains(filetype.ToLower()))
                    {
                        includeTrack = false;
                    }
                }
                // Deselected tracks, for example those hidden by ExcludeAlbum, never enter any
                // collection.
                if (includeTrack && !r.Selected)
                {
                    includeTrack = false;
                }
                if (includeTrack)
                {
                // A failure on one track is swallowed and that track is skipped; the loop carries
                // on with the rest.
                try
                {
                    trackid = r.TrackID;
                    albumname = r.Album;
                    t = new Track(trackid, r);
                    // A row that never got a collate type is treated as type 3 in memory only; the
                    // row itself stays null.
                    if (r.IsCollateTypeNull())
                    {
                        t.CollateType = 3;
                        if (!firstTimeThrough) { rekey = true; }
                    }

                    firstTimeThrough = true;
                    // The key is worked out again from the row on every collation. A changed key
                    // is written back and accepted at once, so it does not count as an unsaved
                    // edit.
                    albumKey = NewAlbumKey(r);
                        
                    if (r.IsAlbumKeyNull() || r.AlbumKey != albumKey)
                    {
                        r.AlbumKey = albumKey;
                        r.AcceptChanges();
                    }
                    if (_albums.Contains(albumKey))
                    {
                        ((Album)_albums[albumKey]).AddTrack(t);
                    }
                    else
                    {
                        // A track with an empty album name forms an artist-class album, whose key
                        // is the artist key (see NewAlbumKey).
                        Album.PlaylistClass thisPlaylistClass = Album.PlaylistClass.Album;

                        if (albumname == "")
                        {
                            thisPlaylistClass = Album.PlaylistClass.Artist;
                        }

                        Album newAlbum = new Album(albumKey, t.Album, thisPlaylistClass, new Track[] { t });
                        _albums.Add(albumKey, newAlbum);
                    }

                    _tracks.Add(t.TrackDatabaseID, t);
                    _size += t.Size;
                }
                catch (Exception)
                {
                }
                }

            }

            InitStatus = "Collating collections";
            LogDebug.WriteLine(". populate collections tot={0}", _albums.Count);
            // Second pass, one album at a time. The loop follows hashtable order, so albums are
            // added to groups in an order unrelated to the track rows.
            foreach (DictionaryEntry de in _albums)
            {
                Album a = (Album)de.Value;

                // artist collections

                foreach (Track tr in a.Tracks())
                {
                    // Indexes every artist-like field of every track. Each name from album artist,
                    // primary and secondary attributes, conductor, band and soloist is keyed by
                    // ArtistKey and linked to this album's key.
                    if (!string.IsNullOrEmpty(tr.AlbumArtist))
                    {
                        foreach (string artist in AllItems(tr.AlbumArtist))
                        {
                            addAlbumForArtist(ArtistKey(artist), de.Key.ToString());
                        }
                    }

                    if (!string.IsNullOrEmpty(tr.PrimaryAttribute))
                    {
                        foreach (string artist in AllItems(tr.PrimaryAttribute))
                        {
                            addAlbumForArtist(ArtistKey(artist), de.Key.ToString());
                        }
                    }
                    if (!string.IsNullOrEmpty(tr.SecondaryAttribute))
                    {
                        foreach (string artist in AllItems(tr.SecondaryAttribute))
                        {
                            addAlbumForArtist(ArtistKey(artist), de.Key.ToString());
                        }
                    }
                    if (!string.IsNullOrEmpty(tr.Conductor))
                    {
                        foreach (string artist in AllItems(tr.Conductor))
                        {
                            addAlbumForArtist(ArtistKey(artist), de.Key.ToString());
                        }
                    }
                    if (!string.IsNullOrEmpty(tr.Band))
                    {
                        foreach (string artist in AllItems(tr.Band))
                        {
                            addAlbumForArtist(ArtistKey(artist), de.Key.ToString());
                        }
                    }
                    if (!string.IsNullOrEmpty(tr.Soloist))
                    {
                        foreach (string artist in AllItems(tr.Soloist))
                        {
                            addAlbumForArtist(ArtistKey(artist), de.Key.ToString());
                        }
                    }
                }

                // An album qualifies if it has at least AlbumQualification tracks, lasts at least
                // AlbumQualificationDuration minutes, has no known duration, or has a TrackCount
                // equal to a non-zero MaxTracks. It must also have a name. Because && binds
                // tighter than ||, MaxTracks > 0 only guards the last test. Example with limits of
                // 5 tracks and 20 minutes: 3 tracks lasting 25 minutes qualify (1500 >= 1200 s),
                // while 3 tracks lasting 9 minutes qualify only if MaxTracks is 3.
                bool qualifies = false;
                int dur = a.TotalTime;
                if (a.TrackCount >= AlbumQualification || dur >= AlbumQualificationDuration * 60 || dur == 0 || a.TrackCount==a.MaxTracks && a.MaxTracks>0)
                {
                    if (a.Name != "")
                    {
                        qualifies = true; // qualified and is not a loose track
                    }
                }

                // Every album goes into _allAlbums, whether it qualifies or not.
                _allAlbums.Add(a);

                string titledArtists = a.TitledArtists;

                // Category rules: a qualifying album is a Compilation when its titled artist is
                // empty or equals the no-artist group name, and a FullAlbum otherwise. A
                // non-qualifying album is a NonAlbum when it has no name, and a NonQualifyingAlbum
                // otherwise.
                if (qualifies)
                {
                    if (titledArtists == NoArtistGroupName || titledArtists=="")
                    {
                        a._albumCategory = Album.AlbumCategory.Compilation;
                    }
                    else
                    {
                        a._albumCategory = Album.AlbumCategory.FullAlbum;
                    }
                }
                else if (string.IsNullOrEmpty(a.Name))
                    a._albumCategory = Album.AlbumCategory.NonAlbum;
                else
                    a._albumCategory = Album.AlbumCategory.NonQualifyingAlbum;

                // Artist groups use OnlyArtists. When that is empty, classical albums fall back to
                // TitledArtists, and anything still empty goes to the NoArtistGroupName group.
                string art = a.OnlyArtists;

                // treat all these as Compilation artist entries

                if (string.IsNullOrEmpty(art))
                {
                    {
                        if (a.IsClassical)
                        {
                            art = a.TitledArtists;
                        }
                        if (string.IsNullOrEmpty(art))
                        {
                            art = NoArtistGroupName;
                        }
                    }
                }

                // Each artist in a multi-value string gets its own group, found by ArtistKey, so
                // "The Walkers" and "Walkers" share one group. The group's display name is
                // whichever spelling created it first.
                string[] arttitles = AllItems(art);
                foreach (string artt in arttitles)
                {
                        string artistKey = ArtistKey(artt);
                        Group artg = _artistGroups.FindGroup(artistKey);
                        if (artg == null)
                        {
                            artg = new Group(GroupCollection.GroupField.GroupbyArtist, artt, artistKey);
                            _artistGroups.Add(artg);
                        }
                        if (qualifies)
                        {
                            artg.Albums.Add(a);
                        }
                        else
                        {
                            artg.OtherAlbums.Add(a);
                        }
                }


                // An artist credited on the album who matches neither a titled artist (each part
                // checked) nor the whole OnlyArtists string is listed under AlsoContributedTo.
                // This keeps main artists from appearing twice in their own group.
                string[] allartists = a.AllArtists(true);
                foreach (string ala in allartists)
                {
                    if (!ArtistMatch(titledArtists, ala,true) && !ArtistMatch(art, ala,false))
                    {
                        string artistKey = ArtistKey(ala);
                        Group artg = _artistGroups.FindGroup(artistKey);
                        if (artg == null)
                        {
                            artg = new Group(GroupCollection.GroupField.GroupbyArtist, ala, artistKey);
                            _artistGroups.Add(artg);
                        }
                        artg.AlsoContributedTo.Add(a);
                    }
                }


                // full list of genres
                string[] genres = a.GenresArray;
                // Genre groups are keyed by the upper-cased name, not by ArtistKey. So "Rock" and
                // "ROCK" merge, but "Hip-Hop" and "Hip Hop" stay apart.
                if (genres.Length > 0)
                {
                    foreach (string sgenres in genres)
                    {
                        string[] agenres = AllItems(sgenres);
                        foreach (string genre in agenres)
                        {

                            Group genreg = _genreGroups.FindGroup(genre.ToUpper());
                            if (genreg == null)
                            {
                                genreg = new Group(GroupCollection.GroupField.GroupbyGenre, genre, genre.ToUpper());
                                _genreGroups.Add(genreg);
                            }
                            if (qualifies)
                            {
                                genreg.Albums.Add(a);
                            }
                            else
                            {
                                genreg.OtherAlbums.Add(a);
                            }
                        }
                    }
                }

                // composer, conductor, band, soloist, year
                string[] composers = a.Composers;
                // Composers are keyed with ArtistKey, unlike conductors, bands and soloists below.
                // So only for composers are a leading "The", punctuation and accents ignored.
                if (composers.Length > 0)
                {
                    foreach (string scomposers in composers)
                    {
                        string[] acomposers = AllItems(scomposers);
                        foreach (string composer in acomposers)
                        {

                            string composerKey = ArtistKey(composer);
                            Group composerg = _composerGroups.FindGroup(composerKey);
                            if (composerg == null)
                            {
                                composerg = new Group(GroupCollection.GroupField.GroupByComposer, composer, composerKey);
                                _composerGroups.Add(composerg);
                            }
                            if (qualifies)
                            {
                                composerg.Albums.Add(a);
                            }
                            else
                            {
                                composerg.OtherAlbums.Add(a);
                            }
                        }
                    }
                }

                // Conductor groups use the upper-cased name as their key, so "A. Smith" and "A
                // Smith" stay separate groups.
                string[] conductors = a.Conductors;
                if (conductors.Length > 0)
                {
                    foreach (string sconductors in conductors)
                    {
                        string[] aconductors = AllItems(sconductors);
                        foreach (string conductor in aconductors)
                        {

                            Group conductorg = _conductorGroups.FindGroup(conductor.ToUpper());
                            if (conductorg == null)
                            {
                                conductorg = new Group(GroupCollection.GroupField.GroupByConductor, conductor, conductor.ToUpper());
                                _conductorGroups.Add(conductorg);
                            }
                            if (qualifies)
                            {
                                conductorg.Albums.Add(a);
                            }
                            else
                            {
                                conductorg.OtherAlbums.Add(a);
                            }
                        }
                    }
                }

                // Band groups also key on the upper-cased name, so "The Band X" and "Band X" form
                // two groups.
                string[] bands = a.Bands;
                if (bands.Length > 0)
                {
                    foreach (string sbands in bands)
                    {
                        string[] abands = AllItems(sbands);
                        foreach (string band in abands)
                        {

                            Group bandg = _bandGroups.FindGroup(band.ToUpper());
                            if (bandg == null)
                            {
                                bandg = new Group(GroupCollection.GroupField.GroupByBand, band, band.ToUpper());
                                _bandGroups.Add(bandg);
                            }
                            if (qualifies)
                            {
                                bandg.Albums.Add(a);
                            }
                            else
                            {
                                bandg.OtherAlbums.Add(a);
                            }
                        }
                    }
                }

                // Soloist groups follow the same upper-case keying as conductors and bands.
                string[] soloists = a.Soloists;
                if (soloists.Length > 0)
                {
                    foreach (string ssoloists in soloists)
                    {
                        string[] asoloists = AllItems(ssoloists);
                        foreach (string soloist in asoloists)
                        {

                            Group soloistg = _soloistGroups.FindGroup(soloist.ToUpper());
                            if (soloistg == null)
                            {
                                soloistg = new Group(GroupCollection.GroupField.GroupBySoloist, soloist, soloist.ToUpper());
                                _soloistGroups.Add(soloistg);
                            }
                            if (qualifies)
                            {
                                soloistg.Albums.Add(a);
                            }
                            else
                            {
                                soloistg.OtherAlbums.Add(a);
                            }
                        }
                    }
                }

                // Month groups are keyed by year * 100 + month of the album's Added date: four
                // year digits followed by two month digits. The key therefore sorts in time order
                // as a plain integer.
                DateTime ad = a.Added;
                int monthkey = ad.Year * 100 + ad.Month;
                Group monthg = _monthGroups.FindGroup(monthkey);
                if (monthg == null)
                {
                    monthg = new Group(GroupCollection.GroupField.GroupbyMonthAdded, ad.ToString("MMMMM yyyy"), monthkey);
                    _monthGroups.Add(monthg);
                }
                if (qualifies)
                {
                    monthg.Albums.Add(a);
                }
                else
                {
                    monthg.OtherAlbums.Add(a);
                }

                // Year groups accept years from 1801 up to two years after the current year. Zero,
                // 1800 and earlier, and later years are left out of year grouping.
                int[] years = a.Years;
                foreach (int year in years)
                {
                    if (year > 1800 && year <= DateTime.Now.Year + 2)
                    {
                        Group yearg = _yearGroups.FindGroup(year);
                        if (yearg == null)
                        {
                            yearg = new Group(GroupCollection.GroupField.GroupbyYear, year.ToString(), year);
                            _yearGroups.Add(yearg);
                        }
                        if (qualifies)
                        {
                            yearg.Albums.Add(a);
                        }
                        else
                        {
                            yearg.OtherAlbums.Add(a);
                        }
                    }
                }
            }

            // Rekeying moves reference rows and art files from the old key format to NewAlbumKey's
            // format. Trace output goes to muso_rekey.log in the shared muso folder and is
            // switched off again after the loop.
            if (rekey)
            {
                InitStatus = "Rekeying";
                string home = SharedMusoFolder;
                string logfile = System.IO.Path.Combine(home, "muso_rekey.log");
                LogDebug.TraceFileOn(logfile,false);
                LogDebug.WriteLine("REKEY____________________________________________________________");

                // These two lists only drive log lines. A repeated old key marks an album the new
                // scheme splits apart; a repeated new key marks two albums that now share a key.
                ArrayList alreadyMapped = new ArrayList();
                ArrayList alreadyMapped2 = new ArrayList();


                // nb enumerating a hashtable is a bit dodgy

                foreach (DictionaryEntry de in _albums)
                {

                    Album a = (Album)de.Value;
                    try
                    {
                        if (!string.IsNullOrEmpty(a.Name))
                        {
                            // The old key used the first track's first non-empty field among
                            // AlbumArtist, primary attribute, secondary attribute and band, and no
                            // artist when all are empty.
                            Track firstTrack = a.Tracks()[0];
                            string artist = "";
                            if (!string.IsNullOrEmpty(firstTrack.AlbumArtist))
                            {
                                artist = firstTrack.AlbumArtist;
                            }
                            else if (!string.IsNullOrEmpty(firstTrack.PrimaryAttribute))
                            {
                                artist = firstTrack.PrimaryAttribute;
                            }
                            else if (!string.IsNullOrEmpty(firstTrack.SecondaryAttribute))
                            {
                                artist = firstTrack.SecondaryAttribute;
                            }
                            else if (!string.IsNullOrEmpty(firstTrack.Band))
                            {
                                artist = firstTrack.Band;
                            }

                            string oldkey = OldAlbumKey(artist, firstTrack.Album, firstTrack.Compilation);
                            string newkey = NewAlbumKey(a);

                            LogDebug.WriteLine(a.TitledArtists + "/" + a.Name);

                            if (alreadyMapped2.Contains(newkey))
                            {
                                LogDebug.WriteLine("** NEW KEY " + newkey + " ALREADY EXISTS");
                            }
                            else
                            {
                                alreadyMapped2.Add(newkey);
                            }
                            if (alreadyMapped.Contains(oldkey))
                            {
                                LogDebug.WriteLine("** OLD KEY " + oldkey + " ALREADY MAPPED (incicates split album)");
                            }
                            else
                            {
                                alreadyMapped.Add(oldkey);
                            }


                            // Three outcomes, each logged: the keys are already equal, the old row
                            // is found and renamed in place, or there is no old row to rename.
                            ReferenceDB.AlbumRow aa = ReferenceDatabase.Album.FindByAlbumKey(oldkey); // may not exist
                            if (newkey == oldkey)
                            {
                                LogDebug.WriteLine(". " + newkey + " Album entry doesnt need updating");
                            }
                            else if (aa != null)
                            {
                                LogDebug.WriteLine(string.Format(". Rekey Album entry {0} -> {1}", oldkey, newkey));
                                aa.AlbumKey = newkey;
                                aa.AcceptChanges();
                            }
                            else
                            {
                                LogDebug.WriteLine(string.Format("* Cannot rekey {0} -> {1}, old Album entry doesnt exist", oldkey, newkey));
                            }
                            // move image and thumbnails
                            string od = AlbumDataManager.OldThumbnailName(a.TitledArtists, a.Name, HTMLGenerator.thumbSize);
                            string nw = a.NewThumbnailFileName(HTMLGenerator.thumbSize);
                            // Thumbnail and cover files are moved, not copied, and only when the
                            // old file exists and the new one does not. Names that differ only in
                            // letter case count as the same file. The new paths are stored on the
                            // reference row when there is one.
                            if (od.ToUpper() == nw.ToUpper())
                            {
                                LogDebug.WriteLine(". " + od + " thumbnail doesnt need copying");
                            }
                            else if (exists.FileExists(od) && !exists.FileExists(nw))
                            {
                                LogDebug.WriteLine(string.Format(". Copy {0} -> {1}", od, nw));
                                System.IO.File.Move(od, nw);
                                if (aa != null)
                                {
                                    aa.LocalThumbnailPath = nw;
                                }
                            }


                            od = AlbumDataManager.OldCoverFileName(a.TitledArtists, a.Name);
                            nw = a.NewCoverFileName();
                            if (od.ToUpper() == nw.ToUpper())
                            {
                                LogDebug.WriteLine(". " + od + " cover doesnt need copying");
                            }
                            else if (exists.FileExists(od) && !exists.FileExists(nw))
                            {
                                LogDebug.WriteLine(string.Format(". Copy {0} -> {1}", od, nw));
                                System.IO.File.Move(od, nw);
                                if (aa != null)
                                {
                                    aa.LocalImagePath = nw;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure on one album is traced, and the loop moves on to the next
                        // album.
                        System.Diagnostics.Trace.WriteLine("** EXCEPTION:" + e.Message);
                    }
                }
                LogDebug.TraceFileOff();
                SaveMusicDB(true);
                SaveReferenceDB();
 
            }

            // Attaches the handlers again that were detached at the start of the rebuild.
            ResumeUpdateID3();

            LogDebug.WriteLine("CollateAlbums end");
        }


        /// <summary>
        /// Appends the album key to the artist's list, creating the list on first use and ignoring
        /// a key that is already present.
        /// </summary>
        private static void addAlbumForArtist(string artistKey, string albumKey)
        {
            if (_artistAlbumKeys.ContainsKey(artistKey))
            {
                ArrayList a = (ArrayList)_artistAlbumKeys[artistKey];
                if (!a.Contains(albumKey))
                {
                    a.Add(albumKey);
                }
            }
            else
            {
                ArrayList a = new ArrayList();
                a.Add(albumKey);
                _artistAlbumKeys.Add(artistKey, a);
            }
        }

        /// <summary>
        /// The key format used before the current scheme, kept for rekeying. It is the upper-cased
        /// album with quote marks removed and trimmed, followed by a space and the artist key
        /// unless the album is a compilation. Example: "Blue Skies" by "The Walkers" gives "BLUE
        /// SKIES WALKERS", and with no album the key is just "WALKERS".
        /// </summary>
        public static string OldAlbumKey(string artist, string album, bool compilation)
        {
            string artkey = ArtistKey(artist);
            if (string.IsNullOrEmpty(album))
            {
                return artkey;
            }
            if (compilation || string.IsNullOrEmpty(artkey))
            {
                string st = album.ToUpper().Replace("\"","").Replace("'","").TrimStart(new char[]{' '});
                return st.TrimEnd(new char[] { ' ' });
            }
            else
            {
                string st = album.ToUpper().Replace("\"", "").Replace("'", "").TrimStart(new char[] { ' ' });
                return (st.TrimEnd(new char[] { ' ' }) + " " + artkey);
            }
        }
        /// <summary>
        /// An artist is chosen only when the key will not come from the folder (collate type null,
        /// 3, or 0 without folder collation) or when the album is empty. The order is album artist,
        /// track artist, then composer; for classical genres the composer comes before the track
        /// artist. A null collate type is passed on as 0.
        /// </summary>
        public static string NewAlbumKey(MusicDB.TrackRow r)
        {
            string artist = "";

            if (r.IsCollateTypeNull() || r.CollateType == 3 || r.IsAlbumNull() || string.IsNullOrEmpty(r.Album) || r.CollateType == 0 && !collateByFolder)
            {
                bool isClassical = IsClassicalGenre(r.Genre);

                if (!r.IsAlbumArtistNull() && !string.IsNullOrEmpty(r.AlbumArtist))
                {
                    artist = r.AlbumArtist;
                }
                else if (!isClassical && !r.IsArtistNull() && !string.IsNullOrEmpty(r.Artist))
                {
                    artist = r.Artist;
                }
                else if (!r.IsComposerNull() && !string.IsNullOrEmpty(r.Composer))
                {
                    artist = r.Composer;
                }
                else if (isClassical && !r.IsArtistNull() && !string.IsNullOrEmpty(r.Artist))
                {
                    artist = r.Artist;
                }
            }

            return NewAlbumKey(artist, r.Album, r.Compilation, r.FullPath, r.IsCollateTypeNull() ? (short)0 : r.CollateType);
        }

        /// <summary>
        /// Same choice as the row overload, but from a Track: after the album artist it tries the
        /// primary and then the secondary attribute, and there is no classical ordering. Rekeying
        /// builds new keys through this overload.
        /// </summary>
        public static string NewAlbumKey(Track t)
        {
            string artist = "";

            // artist 

            if (t.CollateType == 3 || string.IsNullOrEmpty(t.Album) || t.CollateType == 0 && !collateByFolder)
            {
                if (!string.IsNullOrEmpty(t.AlbumArtist))
                {
                    artist = t.AlbumArtist;
                }
                else if (!string.IsNullOrEmpty(t.PrimaryAttribute))
                {
                    artist = t.PrimaryAttribute;
                }
                else if (!string.IsNullOrEmpty(t.SecondaryAttribute))
                {
                    artist = t.SecondaryAttribute;
                }
            }

            return NewAlbumKey(artist, t.Album, t.Compilation, t.FullPath, t.CollateType);
        }

        /// <summary>
        /// Keys an album by its first track.
        /// </summary>
        public static string NewAlbumKey(Album a)
        {
            Track t = a.Tracks()[0];
            return NewAlbumKey(t);
        }
        /// <summary>
        /// Builds a key in one of three ways. Folder keys (type 1, or type 0 when collating by
        /// folder) and disc-folder keys (type 2) join the cleaned album name with a hash of the
        /// track's folder, or of that folder's parent, so same-named albums in different folders
        /// stay apart. Otherwise the key is album plus artist key, the album alone for
        /// compilations, or the artist key alone when there is no album. Every result goes through
        /// AlbumDataManager.tofilename.
        /// </summary>
        public static string NewAlbumKey(string artist, string album, bool compilation, string fullPath, short collateType)
        {
            // decompose features used in calculation

            string st = "";

            // Type 1 with an empty album falls through to the artist-based key further down.
            if (collateType == 1 || collateType == 0 && collateByFolder)
            {

                if (!string.IsNullOrEmpty(album))
                {
                    string dirname = Path.GetDirectoryName(fullPath);


                    // force these keys to be the same as would have been hand-chosen before server built
                    if (MyMusic.BralenixOnly)
                    {
                        dirname = dirname.Replace("\\storage\\music\\flac\\", "D:\\music\\");
                    }
                    
                    // Path.GetDirectoryName of C:\Music\A\01.mp3 gives C:\Music\A. Any "D:" or
                    // "d:" in it becomes "c:" before hashing. The key holds string.GetHashCode of
                    // that path, so it depends on how the runtime hashes strings.
                    st = string.Format("{0} {1}", 
                        AlbumDataManager.tofilename(RemoveAccents(album.ToUpper())), dirname.Replace("D:", "c:").Replace("d:", "c:").GetHashCode());
                  
                    return AlbumDataManager.tofilename(st);
                }
            }

            // Type 2 tracks sit in a disc subfolder such as "CD 1". Hashing the parent folder
            // gives every disc of one album the same key.
            if (collateType == 2 && !string.IsNullOrEmpty(album))
            {
                string dirname = Path.GetDirectoryName(fullPath);
                DirectoryInfo dri = new DirectoryInfo(dirname);

                dirname = dri.Parent.FullName;
                if (MyMusic.BralenixOnly)
                {
                    dirname = dirname.Replace("C:\\storage\\music\\flac\\", "D:\\music\\").Replace("D:\\storage\\music\\flac\\", "D:\\music\\").Replace("\\storage\\music\\flac\\", "D:\\music\\");
                }

                st = string.Format("{0} {1}",
                    AlbumDataManager.tofilename(RemoveAccents(album.ToUpper())), dirname.Replace("D:", "c:").Replace("d:", "c:").GetHashCode());
            }
            else
            {

                // Artist-based key. Example: album "Blue Skies" by "The Walkers", not a
                // compilation, gives "BLUE SKIES WALKERS" before tofilename. An empty artist gives
                // "BLUE SKIES ~VA~", because ArtistKey maps "" to ~VA~.
                string artistKey = ArtistKey(artist);

                if (string.IsNullOrEmpty(album))
                {
                    st = artistKey;
                }
                else
                {
                    if (compilation || string.IsNullOrEmpty(artistKey))
                    {
                        st = album.ToUpper().Replace("\"", "").Replace("'", "").Trim();
                    }
                    else
                    {
                        st = album.ToUpper().Replace("\"", "").Replace("'", "").Trim() + " " + artistKey;
                    }
                }
            }
            return AlbumDataManager.tofilename(st);
        }

        /// <summary>
        /// Worked example: "The Walkers &amp; Friends" becomes "THE WALKERS AND FRIENDS", then
        /// loses the leading "THE ", and filtering leaves "WALKERSANDFRIENDS". "Zoë" becomes "ZOE"
        /// through RemoveAccents. When no character survives the filter, as with a name in a
        /// non-Latin script, the whole name upper-cased becomes the key.
        /// </summary>
        public static string ArtistKey(string artist)
        {
            // makes a unique key based on artist's name - ignores case and punctuation (other than apos and quote) and leading "the" and spaces

            string key = "";

            if (artist == "" || artist == NoArtistGroupName)
            {
                key = "~VA~";
            }
            else
            {
                string st = artist.ToUpper().Replace("\"", "").Replace("'", "").TrimStart(new char[] { ' ' });
                string st2 = st.TrimEnd(new char[] { ' ' });

                // collapse different spellings of "and"
                if (st2.Contains(" & "))
                {
                    st2 = st2.Replace(" & ", " AND ");
                }

                // Only a leading "THE " followed by a space is removed; "THEM" or a "the" later in
                // the name stays.
                if (st2.ToUpper().StartsWith("THE "))
                {
                    st2 = st2.Substring(4);
                }

                st2 = RemoveAccents(st2);

                foreach (char c in st2)
                {
                    int x = c;

                    // Keeps '@' (64), A-Z and the digits 0-9; all other characters are dropped,
                    // so "Maroon 5" gives "MAROON5" and "Blink 182" gives "BLINK182".
                    if ((x >= 64 && x <= 90) || (x >= 48 && x <= 57))
                    {
                        key += c;
                    }
                }
            }
            if (key == "") { key = artist.ToUpper(); }
            return key;
        }

        /// <summary>
        /// Matches when the strings are equal, when their whole-string keys agree, or, with
        /// checkMultiple, when any part of the multi-value string has the same key as the single
        /// artist. Example: "A;B" against "b" matches only when checkMultiple is true.
        /// </summary>
        public static bool ArtistMatch(string multipleArtists, string singleArtist, bool checkMultiple)
        {
            if (multipleArtists == singleArtist)
            {
                return true;
            }

            if (ArtistKey(multipleArtists) == ArtistKey(singleArtist))
            {
                return true;
            }

            if (checkMultiple)
            {
                string[] artists = AllItems(multipleArtists);
                foreach (string artist in artists)
                {
                    if (ArtistKey(artist) == ArtistKey(singleArtist))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Requires the same number of parts, with equal keys position by position, so "A;B" does
        /// not match "B;A".
        /// </summary>
        public static bool ArtistsAllMatch(string multipleArtists1, string multipleArtists2)
        {
            // a strict matching of all artists in the same order
            string[] artists1 = AllItems(multipleArtists1);
            string[] artists2 = AllItems(multipleArtists2);
            if (artists1.Length != artists2.Length)
            {
                return false;
            }
            bool rtn = true;
            for (int i = 0; i < artists1.Length; i++)
            {
                if (ArtistKey(artists1[i]) != ArtistKey(artists2[i]))
                {
                    rtn = false;
                }
            }
            return rtn;
        }


        /// <summary>
        /// FormKD splits accented letters into a base letter plus combining marks and turns
        /// compatibility forms into plain ones. Encoding to ASCII with an empty replacement then
        /// drops everything that is not ASCII. Example: "Dvořák" gives "Dvorak", while "Øre" gives
        /// "re", because Ø has no decomposition.
        /// </summary>
        public static string RemoveAccents(string input)
        {
            string x = input.Normalize(System.Text.NormalizationForm.FormKD);
            System.Text.Encoding removal = System.Text.Encoding.GetEncoding(
                System.Text.Encoding.ASCII.CodePage,
                new System.Text.EncoderReplacementFallback(string.Empty),
                new System.Text.DecoderReplacementFallback(string.Empty));

            byte[] bytes = removal.GetBytes(x);
            return System.Text.Encoding.ASCII.GetString(bytes);
        }


        /// <summary>
        /// Detaches the Track change handlers. Removing a handler that is not attached does
        /// nothing, but each Resume adds another subscription, so calls should stay paired.
        /// </summary>
        public static void SuspendUpdateID3()
        {
            musicDatabase.Track.ColumnChanged -= Track_ColumnChanged;
            musicDatabase.Track.RowChanged -= Track_RowChanged;
        }

        public static void ResumeUpdateID3()
        {
            musicDatabase.Track.ColumnChanged += Track_ColumnChanged;
            musicDatabase.Track.RowChanged += Track_RowChanged;
        }

        private static void Track_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            ;
        }

        private static void Track_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
        }

        #endregion

        #region Public Properties

        public static MusicDB MusicDatabase
        {
            get { return musicDatabase; }
        }
        public static ReferenceDB ReferenceDatabase
        {
            get { return cacheDatabase; }
        }
        public static TagDB TagDatabase
        {
            get { return tagDatabase; }
        }
        #endregion


        #region Database Updates

        /// <summary>
        /// Counts modified, added and deleted rows seen by SaveMusicDB calls that did not write the
        /// file. A write resets it to zero.
        /// </summary>
        public static int unsavedRows = 0;
        public static int SongsAdded = 0;
        public static int SongsNotAdded = 0;
        public static int SongsUpdated = 0;
        public static int SongsNotUpdated = 0;
        public static int SongsScanned = 0;
        public static int SongsErrors = 0;
        public static int Duplicates = 0;
        /// <summary>
        /// Set when the user cancels a rating question in AddUpdateTrack. It suppresses further
        /// questions until ResetStats.
        /// </summary>
        private static bool ignoreRatingDifferences = false;

        public static void SaveMusicDB(bool full)
        {
            SaveMusicDB(full, false);
        }

        /// <summary>
        /// Counts row changes, stamps modified rows with the current time, and writes the file only
        /// when it is worth it: when forced, when full and anything is pending, or when more than
        /// ten changed rows have built up over several calls. Example: three non-full calls with
        /// four modified rows each give 4, 8 and 12 pending rows, and only the third call writes.
        /// </summary>
        public static void SaveMusicDB(bool full, bool force)
        {
            try
            {
                LogDebug.WriteLine("SaveMusicDB start");
                if (full)
                {
                    LogDebug.WriteLine(". full");
                }
                if (force)
                {
                    LogDebug.WriteLine(". force");
                }
                bool hasChanges = musicDatabase.HasChanges();
                if (hasChanges)
                {
                    int updated = 0;
                    int added = 0;
                    int deleted = 0;
                    foreach (DataRow r in musicDatabase.Track.Rows)
                    {
                        // Modified rows are accepted right after their Updated stamp, so the stamp
                        // does not leave them modified again. Added and deleted rows are only
                        // counted here.
                        if (r.RowState == DataRowState.Modified)
                        {
                            r["Updated"] = DateTime.Now;
                            updated++;
                            r.AcceptChanges();
                        }
                        else if (r.RowState == DataRowState.Deleted)
                        {
                            deleted++;
                        }
                        else if (r.RowState == DataRowState.Added)
                        {
                            added++;
                        }
                    }
                    LogDebug.WriteLine(". updated {0}, added {1}, deleted {2}", updated, added, deleted);
                    unsavedRows += updated + added + deleted;
                }
                else
                {
                    LogDebug.WriteLine(". no changes");
                }

                // Changes to the custom tag or artist sort tables always force a write, because
                // unsavedRows does not count them.
                if (musicDatabase.CustomTags.GetChanges() != null || musicDatabase.ArtistSort.GetChanges() != null)
                {
                    force = true;
                }

                if (force || (full && (hasChanges || unsavedRows > 0) || unsavedRows > 10))
                {
                    // Backup rotation: the file about to be replaced is copied to .bck2, and the
                    // newly written file is copied to .bck1. When loading fails, initDb reads
                    // .xml, then .bck1, then .bck2.
                    try
                    {
                        LogDebug.WriteLine(". copy opriginal");
                        if (File.Exists(xmlLocation))
                        {
                            File.Copy(xmlLocation, xmlLocation.Replace(".xml", ".bck2"), true);
                        }
                        LogDebug.WriteLine(". copied original to bck2");
                    }
                    catch (Exception ex)
                    {
                        LogDebug.WriteLine(". exception copying original to bck2: " + ex.Message);
                    }
                    LogDebug.WriteLine(". now save current xml");
                    musicDatabase.WriteXml(xmlLocation);
                    LogDebug.WriteLine(". current xml saved");
                    LogDebug.WriteLine("SaveMusicDB end");
                    LogDebug.WriteLine(". copy new to bck1");
                    File.Copy(xmlLocation, xmlLocation.Replace(".xml", ".bck1"), true);
                    LogDebug.WriteLine(". copied new to bck1");
                    unsavedRows = 0;
                }
                // Remaining added and deleted rows are accepted whether or not the file was
                // written; unsavedRows still counts them for the next save.
                musicDatabase.AcceptChanges();
                LogDebug.WriteLine(". acceptedChanges");
            }
            catch (Exception e)
            {
                LogDebug.WriteLine(". Exception Saving db: " + e.Message);
                // After any failure the changes are still accepted and unsavedRows keeps its
                // value; only a successful write resets it.
                musicDatabase.AcceptChanges();
            }
        }

        /// <summary>
        /// True while the dataset has unaccepted changes or counted changes are still waiting for a
        /// write.
        /// </summary>
        public static bool MusicDatabaseChanged()
        {
            bool hasChanges = musicDatabase.HasChanges();
            return hasChanges || unsavedRows > 0;
        }

        public static void SaveReferenceDB()
        {
            SaveReferenceDB(false);
        }

        /// <summary>
        /// Writes Reference.xml when forced or when the dataset has changes, then accepts them.
        /// Errors are only logged, and because a failed write skips AcceptChanges, the changes stay
        /// pending for the next call.
        /// </summary>
        public static void SaveReferenceDB(bool force)
        {
            try
            {
                if (force || cacheDatabase.GetChanges() != null)
                {
                    LogDebug.WriteLine("SaveReferenceDB start");
                    cacheDatabase.WriteXml(cacheLocation);
                    cacheDatabase.AcceptChanges();
                    LogDebug.WriteLine("SavereferenceDB end");
                }
                else
                {
                    LogDebug.WriteLine("SavereferenceDB : no changes");
                }
            }
            catch (Exception e)
            {
                LogDebug.WriteLine("SavereferenceDB : Exception " + e.Message);
            }
        }

        /// <summary>
        /// Import counters build up across AddUpdateTrack calls until this resets them; it also
        /// turns the rating question back on.
        /// </summary>
        public static void ResetStats()
        {
            SongsAdded = 0;
            SongsNotAdded = 0;
            SongsUpdated = 0;
            SongsNotUpdated = 0;
            SongsScanned = 0;
            SongsErrors = 0;
            Duplicates = 0;
            ignoreRatingDifferences = false; 
        }
        /// <summary>
        /// Writes to the caller's import log when one was given.
        /// </summary>
        private static void addLog(StreamWriter log, string str)
        {
            if (log != null)
            {
                log.WriteLine(str);
            }
        }

        /// <summary>
        /// Adds a track, or merges imported values into the existing row found by last folder name
        /// and file name rather than full path. A file moved to a new parent folder is therefore
        /// recognised. A different path with the same folder and file name is reported as a
        /// duplicate, unless the stored file has gone and the new one exists. Returns either a
        /// rating the caller should write back to its source, or 0; dbRow gives the found or added
        /// row, or null.
        /// </summary>
        public static short AddUpdateTrack(string FullPath, string DirName, string FileName, string Artist, string AlbumArtist, string Album, string SongTitle, string Genre, string Comments,
            short? DiskNumber, short? TotalDisks, short? TrackNum, short? TrackCount, short? Year, TimeSpan? Duration, bool? Compilation, short? Stars, DateTime? DateAdded, bool forceDateAdded, int? PlayCount, DateTime? LastPlayed, bool? Selected, 
            string Composer, string Conductor, string Band, string Soloist, string Label, string GroupHeader, string AlbumSubheader, string DiskSubheader,
            string[] CustomColumns, string Lyrics,
            long filesize, int bitrate, int samplerate, int samplesize, bool? Bonus, int ExternalTrackId, int updateType, ImportActions ia, bool skipCheckMusoAccessToFile, StreamWriter log, out MusicDB.TrackRow dbRow)
        // the updateTypes are  1 = update if null/0, 2 = force all update, 0 = dont update fields other than new ones, add if it is there but not in LMS
        // returns rating in case of differences
        {
            short returnvalue = 0;

            dbRow = null;
            SongsScanned += 1;
            LogDebug.WriteLine(". . AddUpdateTrack {0}|{1}|{2}", FullPath, DirName, FileName);
            MusicDB.TrackRow r = musicDatabase.Track.FindByLastFolderFileName(DirName, FileName);

            dbRow = r;
            if (r == null)
            {
                LogDebug.WriteLine(". . not in DB");
                try
                {
                    // A new row is added only if the file can be reached under its own path or
                    // through HTMLGenerator.musoPath, unless the caller waives this check.
                    if (skipCheckMusoAccessToFile || exists.FileExists(FullPath) || exists.FileExists(HTMLGenerator.musoPath(FullPath)))
                    {
                        if (!skipCheckMusoAccessToFile)
                        {
                            LogDebug.WriteLine(". . file exists");
                        }
                        r = musicDatabase.Track.NewTrackRow();
                        // Text fields are stored as "" rather than null when the import has no
                        // value.
                        r.Album = Album == null ? "" : Album;
                        r.Artist = Artist == null ? "" : Artist;
                        r.AlbumArtist = AlbumArtist == null ? "" : AlbumArtist;
                        r.Title = SongTitle == null ? "" : SongTitle;
                        if (Duration.HasValue) {r.Duration = Duration.Value;}
                        r.FullPath = FullPath;
                        r.LastFolder = DirName;
                        r.FileName = FileName;
                        r.Composer = Composer == null ? "" : Composer;
                        r.Conductor = Conductor == null ? "" : Conductor;
                        r.Band = Band == null ? "" : Band;
                        r.Soloist = Soloist == null ? "" : Soloist;
                        r.Label = Label == null ? "" : Label;
                        r.GroupHeader = GroupHeader == null ? "" : GroupHeader;
                        r.AlbumSubheader = AlbumSubheader == null ? "" : AlbumSubheader;
                        r.DiskSubheader = DiskSubheader == null ? "" : DiskSubheader; 
                        r.Lyrics = Lyrics == null ? "" : Lyrics;
                        r.external_trackid = ExternalTrackId;
                        // Up to ten custom values go into Custom1..Custom10, and missing or null
                        // entries become "". A null array fails the add, which is counted in
                        // SongsNotAdded.
                        r.Custom1 = CustomColumns.Length > 0 ? (CustomColumns[0] == null ? "" : CustomColumns[0]) : "";
                        r.Custom2 = CustomColumns.Length > 1 ? (CustomColumns[1] == null ? "" : CustomColumns[1]) : "";
                        r.Custom3 = CustomColumns.Length > 2 ? (CustomColumns[2] == null ? "" : CustomColumns[2]) : "";
                        r.Custom4 = CustomColumns.Length > 3 ? (CustomColumns[3] == null ? "" : CustomColumns[3]) : "";
                        r.Custom5 = CustomColumns.Length > 4 ? (CustomColumns[4] == null ? "" : CustomColumns[4]) : "";
                        r.Custom6 = CustomColumns.Length > 5 ? (CustomColumns[5] == null ? "" : CustomColumns[5]) : "";
                        r.Custom7 = CustomColumns.Length > 6 ? (CustomColumns[6] == null ? "" : CustomColumns[6]) : "";
                        r.Custom8 = CustomColumns.Length > 7 ? (CustomColumns[7] == null ? "" : CustomColumns[7]) : "";
                        r.Custom9 = CustomColumns.Length > 8 ? (CustomColumns[8] == null ? "" : CustomColumns[8]) : "";
                        r.Custom10 = CustomColumns.Length > 9 ? (CustomColumns[9] == null ? "" : CustomColumns[9]) : "";

                        if (Comments != null)
                        {
                            r.Comment = Comments.Replace("\0", ""); // some iTunes lists have chr(0) in comments so stop it going into database as it cannot be read back
                        }
                        // Numeric fields are stored only when positive, and a year only when it is
                        // above 999. Otherwise the column stays null.
                        if (DiskNumber != null && DiskNumber > 0) { r.DiskNumber = DiskNumber.Value; }
                        if (TotalDisks != null && TotalDisks > 0) { r.TotalDisks = TotalDisks.Value; }
                        if (TrackNum != null && TrackNum > 0) { r.TrackNumber = TrackNum.Value; }
                        if (TrackCount != null && TrackCount > 0) { r.TotalTracks = TrackCount.Value; }
                        r.Genre = Genre == null ? "" : Genre;
                        if (Year != null && Year > 999) { r.Year = Year.Value; }
                        if (Compilation != null)
                        {
                            r.Compilation = Compilation.Value;
                        }
                        else
                        {
                            r.Compilation = false;
                        }
                        if (Stars != null)
                        {
                            r.Rating = Stars.Value;
                        }
                        else
                        {
                            r.Rating = 0;
                        }
                        // A missing date or DateTime.MinValue means unknown, so the row gets the
                        // current time instead.
                        if (DateAdded != null && DateAdded != DateTime.MinValue)
                        {
                            r.DateAdded = DateAdded.Value;
                        }
                        else
                        {
                            r.DateAdded = DateTime.Now;
                        }

                        // PlayCount is a short column, so the cast expects counts up to 32767.
                        if (PlayCount != null)
                        {
                            r.PlayCount = (short)PlayCount;
                        }
                        else
                        {
                            r.PlayCount = 0;
                        }
                        if (LastPlayed != null && LastPlayed != DateTime.MinValue)
                        {
                            r.LastPlayed = LastPlayed.Value;
                        }
                        // New rows are selected by default, so they appear in the next collation.
                        if (Selected != null)
                        {
                            r.Selected = Selected.Value;
                        }
                        else
                        {
                            r.Selected = true;
                        }
                        if (Bonus != null)
                        {
                            r.Bonus = Bonus.Value;
                        }
                        else
                        {
                            r.Bonus = false;
                        }
                        r.Size = filesize;
                        if (bitrate != 0)
                        {
                            r.Bitrate = bitrate;
                        }
                        // A sample rate of 44100 and a sample size of 16 are left null, and only
                        // other values are stored. The update branch follows the same rule.
                        if (samplerate > 0 && samplerate!=44100)
                        {
                            r.Samplerate = samplerate;
                        }
                        if (samplesize > 0 && samplesize != 16)
                        {
                            r.Samplesize = samplesize;
                        }

                        // Sets CollateType from the folder name before the disc number is guessed
                        // from the path.
                        DeduceCollateType(r);

                        r.Updated = DateTime.Now;

                        // When the tags give no disc number, the path is searched with spaces
                        // removed for CD1..CD5 or DISK1..DISK5. For example, "...\Album CD
                        // 2\01.mp3" gives 2. Checks run from 1 upward, and the first match wins.
                        if (r.IsDiskNumberNull() || r.DiskNumber == 0)
                        {
                            if (r.FullPath.ToUpper().Replace(" ", "").Contains("CD1") || r.FullPath.ToUpper().Replace(" ","").Contains("DISK1"))
                            {
                                r.DiskNumber = 1;
                            }
                            else if (r.FullPath.ToUpper().Replace(" ", "").Contains("CD2") || r.FullPath.ToUpper().Replace(" ","").Contains("DISK2"))
                            {
                                r.DiskNumber = 2;
                            }
                            else if (r.FullPath.ToUpper().Replace(" ", "").Contains("CD3") || r.FullPath.ToUpper().Replace(" ","").Contains("DISK3"))
                            {
                                r.DiskNumber = 3;
                            }
                            else if (r.FullPath.ToUpper().Replace(" ", "").Contains("CD4") || r.FullPath.ToUpper().Replace(" ","").Contains("DISK4"))
                            {
                                r.DiskNumber = 4;
                            }
                            else if (r.FullPath.ToUpper().Replace(" ", "").Contains("CD5") || r.FullPath.ToUpper().Replace(" ","").Contains("DISK5"))
                            {
                                r.DiskNumber = 5;
                            }
                        }
                        // Adding the row assigns its TrackID. A failure here, such as a constraint
                        // clash, lands in the catch and is counted in SongsNotAdded.
                        musicDatabase.Track.AddTrackRow(r);
                        dbRow = r;
                        addLog(log, ". Added " + r.Artist + "/" + r.Album + "/" + r.Title);
                        LogDebug.WriteLine(". . Added " + r.Artist + "/" + r.Album + "/" + r.Title);
                        int i = r.TrackID;
                        ++SongsAdded;
                    }
                    else
                    {
                        // A file that cannot be found is counted in SongsErrors, and nothing is
                        // added.
                        addLog(log, ". file registered in LMS not found: " + HTMLGenerator.musoPath(FullPath));
                        LogDebug.WriteLine(". . file registered in LMS not found: " + HTMLGenerator.musoPath(FullPath));
                        ++SongsErrors;
                    }
                }
                catch (Exception e)
                {
                    LogDebug.WriteLine(". . EXC:" + e.Message);
                    addLog(log, ". Error Adding Song: " + e.Message);
                    ++SongsNotAdded;
                }
            }
            else
            {
                // Existing row: oldKey names the track in the log as it was before any change.
                string oldKey = r.Artist + "/" + r.Album + "/" + r.Title;
                LogDebug.WriteLine(". . in DB");
                try
                {
                    string upd = "";
                    // An empty FullPath skips the path check. Paths are compared through musoPath
                    // in lower case, so a difference in letter case alone does not count as a
                    // move.
                    if (FullPath != "")
                    {
                        if (r.IsFullPathNull() || HTMLGenerator.musoPath(r.FullPath.ToLower()) != HTMLGenerator.musoPath(FullPath.ToLower()))
                        {
                            if (!r.IsFullPathNull())
                            {
                                // Treated as a move when the stored file is gone and the new one
                                // exists. The path is updated and a deselected track is selected
                                // again; for one particular Windows user name, DateAdded is also
                                // reset.
                                if (!exists.FileExists(HTMLGenerator.musoPath(r.FullPath)) && exists.FileExists(HTMLGenerator.musoPath(FullPath)))
                                {
                                    upd += " path=" + FullPath + " from " + r.FullPath;
                                    r.FullPath = FullPath;
                                    if (!r.Selected)
                                    {
                                        if (GenericFunctions.WindowsUsername() == "sampleuser")
                                        {
                                            r.DateAdded = DateTime.Now;
                                        }
                                        r.Selected = true;
                                    }
                                }
                                else if (HTMLGenerator.musoPath(r.FullPath) != HTMLGenerator.musoPath(FullPath))
                                {
                                    // Any other path difference is a duplicate. It is counted and
                                    // logged, and the method returns 0 at once, leaving every
                                    // other field untouched.
                                    ++Duplicates;
                                    LogDebug.WriteLine(". . Duplicate file #" + Duplicates.ToString() + " ? ");
                                    LogDebug.WriteLine(". . . In Db:     " + r.FullPath);
                                    LogDebug.WriteLine(". . . In Source: " + FullPath);
                                    addLog(log, ". Duplicate file path " + FullPath + " - already in " + r.FullPath);
                                    return 0;
                                }
                            }
                            else
                            {
                               upd += " path=" + FullPath;
                               r.FullPath = FullPath;
                            }
                        }
                    }
                    // Update type 0 stops here, after the path handling. Type 1 fills null or
                    // empty fields and also overwrites fields that the import action maps
                    // (ia.FieldMapped). Type 2 overwrites every field that differs. Each change is
                    // appended to upd for the log line.
                    if (updateType > 0)
                    {
                        if ((r.IsAlbumNull() ? "" : r.Album) != Album)
                        {
                            if (updateType == 2 || r.IsAlbumNull() || r.Album == "")
                            {
                                upd += " album=" + Album;
                                r.Album = Album;
                            }
                        }
                        // Placeholder artist names from the import never overwrite the stored
                        // artist.
                        if (Artist != "Downloads" && Artist != "Unknown Artist")  // this stops downloaded flac loose track (which might include all sorts of other old artists) masking a properly artist-labelled file in the database.
                        {
                            if ((r.IsArtistNull() ? "" : r.Artist) != Artist)
                            {
                                if (updateType == 2 || r.IsArtistNull() || r.Artist == "")
                                {
                                    upd += " artist=" + Artist;
                                    r.Artist = Artist;
                                }
                            }
                        }
                        // A placeholder album artist from the import is likewise never written
                        // over the stored value.
                        if (AlbumArtist != "Unknown TitledArtists")
                        {
                            if ((r.IsAlbumArtistNull() ? "" : r.AlbumArtist) != AlbumArtist)
                            {
                                if (updateType == 2 || r.IsAlbumArtistNull() || r.AlbumArtist == "" || ia!=null && ia.FieldMapped("AlbumArtist"))
                                {
                                    upd += " albumArtist=" + AlbumArtist;
                                    r.AlbumArtist = AlbumArtist;
                                }
                            }
                        }
                        if ((r.IsComposerNull() ? "" : r.Composer) != Composer)
                        {
                            if (updateType == 2 || r.IsComposerNull() || r.Composer == "" || ia != null && ia.FieldMapped("Composer"))
                            {
                                upd += " composer=" + Composer;
                                r.Composer = Composer;
                            }
                        }
                        if ((r.IsConductorNull() ? "" : r.Conductor) != Conductor)
                        {
                            if (updateType == 2 || r.IsConductorNull() || r.Conductor == "" || ia != null && ia.FieldMapped("Conductor"))
                            {
                                upd += " conductor=" + Conductor;
                                r.Conductor = Conductor;
                            }
                        }
                        if ((r.IsBandNull() ? "" : r.Band) != Band)
                        {
                            if (updateType == 2 || r.IsBandNull() || r.Band == "" || ia != null && ia.FieldMapped("Band"))
                            {
                                upd += " band=" + Band;
                                r.Band = Band;
                            }
                        }
                        if ((r.IsSoloistNull() ? "" : r.Soloist) != Soloist)
                        {
                            if (updateType == 2 || r.IsSoloistNull() || r.Soloist == "" || ia != null && ia.FieldMapped("Performer"))
                            {
                                upd += " soloist=" + Soloist;
                                r.Soloist = Soloist;
                            }
                        }
                        if ((r.IsTitleNull() ? "" : r.Title) != SongTitle)
                        {
                            if (updateType == 2 || r.IsTitleNull() || r.Title == "" || ia != null && ia.FieldMapped("Title"))
                            {
                                upd += " title=" + SongTitle;
                                r.Title = SongTitle;
                            }
                        }
                        // A null Comments is treated as an empty string.
                        if ((r.IsCommentNull() ? "" : r.Comment) != (Comments == null ? "" : Comments.Replace("\0","").Trim())) // some iTunes lists have chr(0) in comments so stop it going into database as it cannot be read back
                        {
                            if (updateType == 2 || r.IsCommentNull() || r.Comment == "" || ia != null && ia.FieldMapped("Comment"))
                            {
                                upd += " comments=...";
                                r.Comment = Comments == null ? "" : Comments.Replace("\0","").Trim();
                            }
                        }
                        // The disc number only moves downward or into an empty slot: stored 2 with
                        // imported 1 becomes 1, while stored 1 with imported 2 stays 1. Under type
                        // 2, a missing imported number clears the column.
                        if (DiskNumber != null && DiskNumber > 0 && (r.IsDiskNumberNull() || r.DiskNumber == 0 || DiskNumber < r.DiskNumber) )
                        {
                            upd += " diskNum=" + DiskNumber;
                            r.DiskNumber = DiskNumber.Value;
                        }
                        else if (DiskNumber == null && !r.IsDiskNumberNull() && updateType==2)
                        {
                            upd += " diskNum=";
                            r.SetDiskNumberNull();
                        }
                        // Total disks, and the track number below, follow any positive imported
                        // value that differs, whatever the update type.
                        if (TotalDisks != null && TotalDisks > 0 && (r.IsTotalDisksNull() || r.TotalDisks == 0 || TotalDisks!=r.TotalDisks))
                        {
                            upd += " disks=" + TotalDisks;
                            r.TotalDisks = TotalDisks.Value;
                        }
                        else if (TotalDisks == null && !r.IsTotalDisksNull() && updateType == 2)
                        {
                            upd += " disks=";
                            r.SetTotalDisksNull();
                        }
                        if (TrackNum != null && TrackNum > 0 && (r.IsTrackNumberNull() || r.TrackNumber == 0 || r.TrackNumber != TrackNum))
                        {
                            upd += " trackNum=" + TrackNum;
                            r.TrackNumber = TrackNum.Value;
                        }
                        else if (TrackNum == null && !r.IsTrackNumberNull() && updateType == 2)
                        {
                            upd += " trackNum=";
                            r.SetTrackNumberNull();
                        }
                        // Total tracks is only filled when empty, or overwritten under type 2.
                        if (TrackCount != null && TrackCount > 0 && (r.IsTotalTracksNull() || r.TotalTracks == 0 || (updateType==2 && r.TotalTracks != TrackCount)))
                        {
                            upd += " tracks=" + TrackCount;
                            r.TotalTracks = TrackCount.Value;
                        }
                        else if (TrackCount == null && !r.IsTotalTracksNull() && updateType == 2)
                        {
                            upd += " tracks=";
                            r.SetTotalTracksNull();
                        }
                        if ((r.IsGenreNull() ? "" : r.Genre) != Genre)
                        {
                            if (updateType == 2 || r.IsGenreNull() || r.Genre == "" || ia != null && ia.FieldMapped("Genre"))
                            {
                                upd += " genre=" + Genre;
                                r.Genre = Genre;
                            }
                        }
                        // The year is replaced when it is missing, below 999, or different under
                        // type 2. Imported years must be above 999 to be used.
                        if (Year != null && Year > 999 && (r.IsYearNull() || (r.Year < 999) || (r.Year != Year && updateType == 2)))
                        {
                            upd += " year=" + Year;
                            r.Year = Year.Value;
                        }
                        else if (Year == null && !r.IsYearNull() && updateType == 2)
                        {
                            upd += " year=";
                            r.SetYearNull();
                        }
                        // Compilation is set when it is null, or changed under type 2.
                        if (Compilation != null)
                        {
                            if (r.IsCompilationNull() || (r.Compilation != Compilation && updateType == 2))
                            {
                                upd += " compilation=" + Compilation;
                                r.Compilation = Compilation.Value;
                            }
                        }

                        if ((r.IsLabelNull() ? "" : r.Label) != Label)
                        {
                            if (updateType == 2 || r.IsLabelNull() || r.Label == "" || ia != null && ia.FieldMapped("label"))
                            {
                                upd += " label=" + Label;
                                r.Label = Label;
                            }
                        }
                        if ((r.IsGroupHeaderNull() ? "" : r.GroupHeader) != GroupHeader)
                        {
                            if (updateType == 2 || r.IsGroupHeaderNull() || r.GroupHeader == "" || ia != null && ia.FieldMapped("GroupHeading"))
                            {
                                upd += " groupHeader=" + GroupHeader;
                                r.GroupHeader = GroupHeader;
                            }
                        }
                        if ((r.IsAlbumSubheaderNull() ? "" : r.AlbumSubheader) != AlbumSubheader)
                        {
                            if (updateType == 2 || r.IsAlbumSubheaderNull() || r.AlbumSubheader == "" || ia != null && ia.FieldMapped("AlbumSubheader"))
                            {
                                upd += " albumSubheader=" + AlbumSubheader;
                                r.AlbumSubheader = AlbumSubheader;
                            }
                        }
                        if ((r.IsDiskSubheaderNull() ? "" : r.DiskSubheader) != DiskSubheader)
                        {
                            if (updateType == 2 || r.IsDiskSubheaderNull() || r.DiskSubheader == "" || ia != null && ia.FieldMapped("DiscSubheader"))
                            {
                                upd += " diskSubheader=" + DiskSubheader;
                                r.DiskSubheader = DiskSubheader;
                            }
                        }
                        if ((r.IsLyricsNull() ? "" : r.Lyrics) != Lyrics)
                        {
                            if (updateType == 2 || r.IsLyricsNull() || r.Lyrics == "")
                            {
                                upd += " lyrics=...";
                                r.Lyrics = Lyrics;
                            }
                        }
                        if (ExternalTrackId > 0)
                        {
                            if (r.Isexternal_trackidNull() || r.external_trackid <= 0 || r.external_trackid != ExternalTrackId)
                            {
                                upd += " trackid=" + ExternalTrackId.ToString();
                                r.external_trackid = ExternalTrackId;
                            }
                        }
                        // Type 1 only fills a missing duration. Type 2 replaces a different one
                        // unless the difference is under one second.
                        if (Duration != null)
                        {
                            if (r.IsDurationNull() || (updateType == 2 && r.Duration != Duration.Value))
                            {
                                if (!r.IsDurationNull() && Math.Abs((Duration.Value - r.Duration).TotalSeconds) < 1)
                                {
                                    // allow a 1 second discrepancy due to rounding errors caused by iTunes
                                }
                                else 
                                {
                                    upd += " duration=" + Duration.ToString();
                                    r.Duration = Duration.Value;
                                }
                            }
                        }


                        // Custom values are matched by position to Custom1, Custom2 and so on. A
                        // column mapped by the import action is overwritten even under type 1.
                        for (int i = 0; i < CustomColumns.Length; i++)
                        {
                            string colname = "Custom" + (i + 1).ToString();
                            if ((r.IsNull(colname) ? "" : r[colname].ToString()) != CustomColumns[i])
                            {
                                if (updateType == 2 || r.IsNull(colname) || r[colname].ToString() == "" || ia != null && ia.FieldMapped(colname))
                                {
                                    upd += " " + colname + "=" + CustomColumns[i];
                                    r[colname] = CustomColumns[i];
                                }
                            }
                        }

                        // Size changes under 1% of the new size are ignored, using integer
                        // percent. Stored 5,000,000 with new 5,030,000 gives 0, so the size is
                        // kept; 5,100,000 gives 1, so it is written.
                        if (filesize > 0)
                        {
                            if (r.IsSizeNull() || r.Size != filesize)
                            {
                                if (r.IsSizeNull() || (Math.Abs(filesize - r.Size) * 100 / filesize >= 1)) // allow 1% change for different tags sizes
                                {
                                    upd += " size=" + filesize.ToString();
                                    r.Size = filesize;
                                }
                            }
                        }
                        // Bitrate follows any positive imported value that differs.
                        if (bitrate > 0)
                        {
                            if (r.IsBitrateNull() || r.Bitrate != bitrate)
                            {
                                upd += " bitrate=" + bitrate.ToString();
                                r.Bitrate = bitrate;
                            }
                        }
                        if (samplerate > 0 && samplerate!=44100)
                        {
                            if (r.IsSamplerateNull() || r.Samplerate != samplerate)
                            {
                                upd += " samplerate=" + samplerate.ToString();
                                r.Samplerate = samplerate;
                            }  
                        }
                        if (samplesize > 0 && samplesize!=16)
                        {
                            if (r.IsSamplesizeNull() || r.Samplesize != samplesize)
                            {
                                upd += " samplesize=" + samplesize.ToString();
                                r.Samplesize = samplesize;
                            }
                        }

                        if (Bonus != null)
                        {
                            if (r.IsBonusNull() || (r.Bonus != Bonus && updateType == 2))
                            {
                                upd += " bonus=" + Bonus;
                                r.Bonus = Bonus.Value;
                            }
                        }
                        // A non-zero imported rating fills a missing or zero rating, or replaces a
                        // different one under type 2.
                        if (Stars != null && Stars != 0)
                        {
                            if (r.IsRatingNull() || r.Rating == 0 || (updateType == 2 && r.Rating != Stars))
                            {
                                upd += " rating=" + Stars;
                                r.Rating = Stars.Value;
                            }
                        }
                        // Type 1 rating conflicts compare the imported LastPlayed with the row's
                        // Updated time. TimeSpan.Days counts whole days, so only gaps of two days
                        // or more decide the case: a newer import takes the imported rating, a
                        // newer stored value returns the stored rating to the caller, and anything
                        // closer asks the user. Example: a gap of 36 hours gives Days = 1 and
                        // leads to the question.
                        if (updateType == 1 && !ignoreRatingDifferences)
                        {
                            if (Stars != null && Stars != 0 && !r.IsRatingNull() && r.Rating != Stars)
                            {
                                // if they differ test their dates
                                DateTime updatedDate = LastPlayed == null ? DateTime.MinValue : LastPlayed.Value;
                                DateTime recordedDate = r.IsUpdatedNull() ? DateTime.MinValue : r.Updated;

                                TimeSpan ageDiff = updatedDate.Subtract(recordedDate);
                                if (ageDiff.Days > 1)
                                {
                                    upd += " rating=" + Stars + " (from " + r.Rating + ")";
                                    r.Rating = Stars.Value;
                                }
                                else
                                {
                                    ageDiff = recordedDate.Subtract(updatedDate);
                                    if (ageDiff.Days > 1)
                                    {
                                        returnvalue = r.Rating;
                                    }
                                    else
                                    {
                                        string msg = "Rating in muso = " + r.Rating + " (" + recordedDate.ToString("dd-MM-yyyy HH:mm:ss") + "), imported = " + Stars + " (" + updatedDate.ToString("dd-MM-yyyy HH:mm:ss") + "). Should it be updated to " + Stars + "?";
                                        // Yes takes the imported rating. No returns the stored one
                                        // for writing back. Cancel keeps the stored rating and
                                        // stops asking for the rest of the run.
                                        DialogResult dr = MessageBox.Show(msg, r.Artist + " / " + r.Album + " / " + SongTitle, MessageBoxButtons.YesNoCancel);
                                        if (dr == DialogResult.Cancel)
                                        {
                                            ignoreRatingDifferences = true;
                                        }
                                        else if (dr == DialogResult.Yes)
                                        {
                                            upd += " rating=" + Stars + " (from " + r.Rating + ")";
                                            r.Rating = Stars.Value;
                                        }
                                        else
                                        {
                                            returnvalue = r.Rating;
                                        }
                                    }
                                }
                            }
                        }

                        // With forceDateAdded, any different date replaces the stored one. Without
                        // it, the date only fills an empty column.
                        if (DateAdded != null && DateAdded != DateTime.MinValue)
                        {
                            if (forceDateAdded)
                            {
                                if (r.IsDateAddedNull() || r.DateAdded != DateAdded)
                                {
                                    upd += " added=" + DateAdded.ToString();
                                    r.DateAdded = DateAdded.Value;
                                }
                            }
                            else
                            {
                                if (r.IsDateAddedNull())
                                {
                                    upd += " added=" + DateAdded.ToString();
                                    r.DateAdded = DateAdded.Value;
                                }
                            }
                        }
                        if (Selected != null)
                        {
                            if (r.IsSelectedNull() || r.Selected != Selected.Value)
                            {
                                upd += " selected=" + Selected;
                                r.Selected = Selected.Value;
                            }
                        }
                        // When the import has no rating, a stored positive rating is returned so
                        // the caller can write it back.
                        if (Stars == null || Stars==0)
                        {                  
                            if (!r.IsRatingNull() && r.Rating > 0) { returnvalue = r.Rating; } // tell calling routine that the muso rating is more up to date and to update the output file
                        }
                        int trackId = r.TrackID;
                        // Updated and SongsUpdated change only when the row state is Modified. A
                        // row added earlier and not yet accepted stays Added, so it logs "Nothing
                        // changed". Play count and last played are handled after this check, so
                        // changes to them alone neither refresh Updated nor count as an update.
                        if (r.RowState == DataRowState.Modified)
                        {
                            r.Updated = DateTime.Now;
                            ++SongsUpdated;
                            addLog(log, ". Updated " + oldKey + " :" + upd);
                            LogDebug.WriteLine(". . Updated " + oldKey + " :" + upd);
                        }
                        else
                        {
                            LogDebug.WriteLine(". . Nothing changed");
                        }
                        if (PlayCount != null)
                        {
                            // Play count only rises, except under type 2, which sets any different
                            // non-zero value.
                            if (PlayCount != 0 && (r.IsPlayCountNull() || r.PlayCount < (short)PlayCount || (updateType == 2 && PlayCount != r.PlayCount)))
                            {
                                LogDebug.WriteLine(". . Updated " + oldKey + " : . . plays=" + PlayCount);
                                r.PlayCount = (short)PlayCount;
                            }
                        }
                        if (LastPlayed != null && LastPlayed != DateTime.MinValue)
                        {
                            // Last played only moves later, except under type 2, which sets any
                            // different value.
                            if (r.IsLastPlayedNull() || r.LastPlayed < LastPlayed || (updateType == 2 && r.LastPlayed != LastPlayed))
                            {
                                LogDebug.WriteLine(". . Updated " + oldKey + " : . . lastPlayed=" + LastPlayed);
                                r.LastPlayed = LastPlayed.Value;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any error during the update is counted in SongsNotUpdated. Changes already
                    // made before the error stay on the row.
                    LogDebug.WriteLine(". . " + e.Message);
                    addLog(log, ". Error Updating Song: " + e.Message);
                    ++SongsNotUpdated;
                }
            }
            return returnvalue;
        }

        /// <summary>
        /// Sets CollateType only when it is null, so a value set earlier is kept. With folder
        /// collation, a last folder whose lower-cased name starts with disk, disc, cd or vol
        /// followed by a space or a digit marks a disc subfolder (2). For example, "CD 1" and
        /// "Disc2" give 2, while "Volume 2" gives 0. Without folder collation, every new row gets
        /// 0.
        /// </summary>
        public static void DeduceCollateType(MusicDB.TrackRow r)
        {         
            if (r.IsCollateTypeNull())
            {
                // 0=Disk check, 1= top-level folder, 2=Disc sub folder (e.g. muso, 3=no help
                if (MyMusic.collateByFolder)
                {
                    string lastFolder = r.LastFolder.ToLower();
                    if (lastFolder.StartsWith("disk ") || lastFolder.StartsWith("disc ") || lastFolder.StartsWith("cd ") || lastFolder.StartsWith("vol ") ||
                        lastFolder.StartsWith("disk0") || lastFolder.StartsWith("disc0") || lastFolder.StartsWith("cd0") || lastFolder.StartsWith("vol0")
                         || lastFolder.StartsWith("disk1") || lastFolder.StartsWith("disc1") || lastFolder.StartsWith("cd1") || lastFolder.StartsWith("vol1")
                        || lastFolder.StartsWith("disk2") || lastFolder.StartsWith("disc2") || lastFolder.StartsWith("cd2") || lastFolder.StartsWith("vol2")
                        || lastFolder.StartsWith("disk3") || lastFolder.StartsWith("disc3") || lastFolder.StartsWith("cd3") || lastFolder.StartsWith("vol3")
                        || lastFolder.StartsWith("disk4") || lastFolder.StartsWith("disc4") || lastFolder.StartsWith("cd4") || lastFolder.StartsWith("vol4")
                        || lastFolder.StartsWith("disk5") || lastFolder.StartsWith("disc5") || lastFolder.StartsWith("cd5") || lastFolder.StartsWith("vol5")
                        || lastFolder.StartsWith("disk6") || lastFolder.StartsWith("disc6") || lastFolder.StartsWith("cd6") || lastFolder.StartsWith("vol6")
                        || lastFolder.StartsWith("disk7") || lastFolder.StartsWith("disc7") || lastFolder.StartsWith("cd7") || lastFolder.StartsWith("vol7")
                        || lastFolder.StartsWith("disk8") || lastFolder.StartsWith("disc8") || lastFolder.StartsWith("cd8") || lastFolder.StartsWith("vol8")
                        || lastFolder.StartsWith("disk9") || lastFolder.StartsWith("disc9") || lastFolder.StartsWith("cd9") || lastFolder.StartsWith("vol9"))
                    {
                        r.CollateType = 2;
                    }
                    else
                    {
                        r.CollateType = 0;
                    }
                }
                else
                {
                    r.CollateType = 0;
                }
            }       
        }

        #endregion


        #region Playlists

        /// <summary>
        /// Copies the current albums into a new array in hashtable order. Later changes to _albums
        /// do not affect the returned array.
        /// </summary>
        public static Album[] Albums
        {
            get 
            {
                Album[] albums = new Album[_albums.Count];
                _albums.Values.CopyTo(albums, 0);
                return albums;
            }
        }

        /// <summary>
        /// Returns the reference row for an album key, or null when there is none.
        /// </summary>
        public static ReferenceDB.AlbumRow GetAlbumRow(string albumKey)
        {
            return cacheDatabase.Album.FindByAlbumKey(albumKey);
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Returns the first non-empty item, trimmed; every character of ItemSeparator acts as a
        /// separator. Example: "Bach; Handel" gives "Bach". With an empty separator the input comes
        /// back unchanged.
        /// </summary>
        public static string FirstItem(string items)
        {
            if (string.IsNullOrEmpty(ItemSeparator)){return items;}

            if (string.IsNullOrEmpty(items))
            {
                return "";
            }
            char[] cc = new char[ItemSeparator.Length];
            ItemSeparator.CopyTo(0, cc, 0, ItemSeparator.Length);
            string[] ss = items.Split(cc, StringSplitOptions.RemoveEmptyEntries);

            if (ss.Length == 0){return "";}
            return ss[0].Trim();
        }
        /// <summary>
        /// Splits on every character of ItemSeparator, drops empty pieces, then trims each piece.
        /// Because trimming comes after the empty check, "A; ;B" gives "A", "" and "B". Null or
        /// empty input gives an empty array.
        /// </summary>
        public static string[] AllItems(string items)
        {
            if (string.IsNullOrEmpty(items)) {return new string[0];}
            if (string.IsNullOrEmpty(ItemSeparator)){return new string[] {items};}

            char[] cc = new char[ItemSeparator.Length];
            ItemSeparator.CopyTo(0, cc, 0, ItemSeparator.Length);
            string[] ss = items.Split(cc, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < ss.Length; i++) { ss[i] = ss[i].Trim(); }
            return ss;
        }
        /// <summary>
        /// True only when items holds two or more values and one of them equals item ignoring case
        /// or has the same ArtistKey. A single value never matches, even when it is identical.
        /// </summary>
        public static bool ItemInItems(string item, string items)
        {
            if (string.IsNullOrEmpty(item))
            {
                return false;
            }
            string[] its = AllItems(items);
            if (its.Length < 2)
            {
                return false; // test only relevant for multiple values
            }

            bool isInIt = false;
            foreach (string it in its)
            {
                if (item.ToUpper().Trim() == it.ToUpper() || ArtistKey(item) == ArtistKey(it))
                {
                    isInIt = true;
                }
            }
            return isInIt;
        }
        /// <summary>
        /// Copies the old key's thumbnail and cover to the new key's file names when those are
        /// missing. It then clones the old reference row under the new key if no row exists there
        /// yet. The old files and row stay in place, and failed file copies are ignored.
        /// </summary>
        public static void ChangedAlbumKey(string oldKey, string newKey)
        {
            // Called when album key changed for user edit. Handles little bits to be moved.

            // move images over from old to new

            string od, nw;

            // Thumbnail names carry the size unless it is 120: key.jpg at size 120, keyx200.jpg at
            // size 200.
            if (HTMLGenerator.thumbSize == 120)
            {
                od = string.Format("{0}{1}.jpg", AlbumDataManager.thumbnailFolder, AlbumDataManager.tofilename(oldKey));
                nw = string.Format("{0}{1}.jpg", AlbumDataManager.thumbnailFolder, AlbumDataManager.tofilename(newKey));
            }
            else
            {
                od = string.Format("{0}{1}x{2}.jpg", AlbumDataManager.thumbnailFolder, AlbumDataManager.tofilename(oldKey), HTMLGenerator.thumbSize);
                nw = string.Format("{0}{1}x{2}.jpg", AlbumDataManager.thumbnailFolder, AlbumDataManager.tofilename(newKey), HTMLGenerator.thumbSize);
            }

            string ov = string.Format("{0}{1}.jpg", AlbumDataManager.coverFolder, AlbumDataManager.tofilename(oldKey));
            string nv = string.Format("{0}{1}.jpg", AlbumDataManager.coverFolder, AlbumDataManager.tofilename(newKey));

            try
            {
                if (File.Exists(od) && !File.Exists(nw))
                {
                    File.Copy(od, nw);
                }
                if (File.Exists(ov) && !File.Exists(nv))
                {
                    File.Copy(ov, nv);
                }
            }
            catch { }


            ReferenceDB.AlbumRow ao = ReferenceDatabase.Album.FindByAlbumKey(oldKey);
            ReferenceDB.AlbumRow an = ReferenceDatabase.Album.FindByAlbumKey(newKey);

            if (ao != null && an == null) // should never be true
            {
                an = ReferenceDatabase.Album.NewAlbumRow();

                if (!ao.IsAlbumASINNull()) { an.AlbumASIN = ao.AlbumASIN; }
                if (!ao.IsAlbumInfoNull()) { an.AlbumInfo = ao.AlbumInfo; }
                an.AlbumKey = newKey;
                if (!ao.IsAlbumSummaryNull()) { an.AlbumSummary = ao.AlbumSummary; }
                if (!ao.IsAmazonLastCheckedNull()) { an.AmazonLastChecked = ao.AmazonLastChecked; }
                if (!ao.IsCoverSearchedNull()) { an.CoverSearched = ao.CoverSearched; }
                if (!ao.IslargeImageUrlNull()) { an.largeImageUrl = ao.largeImageUrl; }
                if (!ao.IsLastFMLastCheckedNull()) { an.LastFMLastChecked = ao.LastFMLastChecked; }
                if (!ao.IsLinksNull()) { an.Links = ao.Links; }
                // The cloned row points at the new cover and thumbnail paths rather than the old
                // ones, and AvaxInfo is not carried over.
                if (!ao.IsLocalImagePathNull()) { an.LocalImagePath = nv; }
                if (!ao.IsLocalThumbnailPathNull()) { an.LocalThumbnailPath = nw; }
                if (!ao.IsReviewsNull()) { an.Reviews = ao.Reviews; }
                if (!ao.IssmallImageUrlNull()) { an.smallImageUrl = ao.smallImageUrl; }
                if (!ao.IsTrackListingNull()) { an.TrackListing = ao.TrackListing; }
                an.SetAvaxInfoNull();
                ReferenceDatabase.Album.AddAlbumRow(an);
            }
        }

        /// <summary>
        /// Hides an album. It is removed from _albums and _allAlbums, its reference row is deleted,
        /// and its tracks are deselected so the next CollateAlbums leaves them out. Groups from the
        /// last collation still hold the album until then.
        /// </summary>
        public static void ExcludeAlbum(Album p)
        {
            //  most muso queries are based on _Albums so remvoing it from there is enough to stop it showing

            // (added the Allalbums removal as well for completeness only)

            _allAlbums.Remove(p);
            // p.Id is used as the album key, both for _albums and for the reference table.
            _albums.Remove(p.Id);

            ReferenceDB.AlbumRow arow = ReferenceDatabase.Album.FindByAlbumKey(p.Id);

            if (arow != null)
            {
                arow.Delete();
            }

            foreach (Track t1 in p.Tracks())
            {
                // Deselecting changes the row, so the next SaveMusicDB that writes stores the
                // hidden state.
                t1.TrackRow.Selected = false;
            }
        }
        /// <summary>
        /// Works like ExcludeAlbum, but deletes the track rows instead of deselecting them. The
        /// next SaveMusicDB that writes leaves them out of the file.
        /// </summary>
        public static void RemoveAlbum(Album p)
        {
            //  most muso queries are based on _Albums so remvoing it from there is enough to stop it showing

            // (added the Allalbums removal as well for completeness only)

            _allAlbums.Remove(p);
            _albums.Remove(p.Id);

            ReferenceDB.AlbumRow arow = ReferenceDatabase.Album.FindByAlbumKey(p.Id);

            if (arow != null)
            {
                arow.Delete();
            }

            foreach (Track t1 in p.Tracks())
            {
                t1.TrackRow.Delete();
            }
        }

        #endregion

        #region META Classical Data
        /// <summary>
        /// Looks the genre up by exact name in the ClassicalGenre table. Empty genres always give
        /// false, and so does everything while ClassicalSpecialized is off.
        /// </summary>
        public static bool IsClassicalGenre(string genre)
        {
            // users who were confused by the info appearing in library due to tag setting in file altering genre in database and thereby changing album key
            // Will disable classical info entirely...
            if (!ClassicalSpecialized || string.IsNullOrEmpty(genre))
            {
                return false;
            }
            return (ReferenceDatabase.ClassicalGenre.FindByName(genre) != null);
        }

        /// <summary>
        /// Merges the built-in composer list into the reference data, seeds periods and genres only
        /// into empty tables, and saves the reference file. Any exception that reaches this level
        /// is logged and thrown again, which stops initDb before collation.
        /// </summary>
        private static void LoadClassicalData()
        {
            try
            {
                // resolve classical meta data to be included (hard - coded into classical data which are not really dependent on the music in the database)

                addComposer("Adolphe ADAM", "ADAM A", 1803, 1856, "FRA");
                addComposer("John ADAMS", "ADAMS J", 1947, null, "USA");
                addComposer("John Luther ADAMS", "ADAMS JL", 1953, null, "USA");
                addComposer("Richard ADDINSELL", "ADDINSELL R", 1904, null, "ENG");
                addComposer("Kalevi AHO", "AHO K", 1949, null, "FIN");
                addComposer("Isaac ALBÉNIZ", "ALBENIZ I", 1860, 1909, "ESP");
                addComposer("Tomaso ALBINONI", "ALBINONI T", 1671, 1751, "ITA");
                addComposer("Hugo ALFVÉN", "ALFVÉN H", 1872, 1960, "SWE");
                addComposer("William ALWYN", "ALWYN W", 1905, 1985, "ENG");
                addComposer("Yasushi AKUTAGAWA", "AKUTAGAWA Y", 1925, 1989, "JAP");
                addComposer("Anton ARENSKY", "ARENSKY A", 1861, 1906, "SWE");
                addComposer("Thomas Augustine ARNE", "ARNE TA", 1710, 1778, "ENG");
                addComposer("Gregorio ALLEGRI", "ALLEGRI G", 1582, 1652, "ITA");
                addComposer("Malcolm ARNOLD", "ARNOLD M", 1921, 2006, "ENG");
                addComposer("Daniel François AUBER", "AUBER DF", 1782, 1871, "FRA");
                addComposer("Louis AUBERT", "AUBERT L", 1877, 1968, "");
                addComposer("Georges AURIC", "AURIC G", 1899, 1983, "FRA");
                // The row under the other spelling is deleted before the current spelling is
                // added, because composer rows are found by exact name.
                deleteComposer("Johann Sebastien BACH");
                addComposer("Johann Sebastian BACH", "BACH JS", 1685, 1750, "GER");
                addComposer("Johann Christian BACH", "BACH JC", 1735, 1782, "GER");
                addComposer("Carl Philipp Emanuel BACH", "BACH CPE", 1714, 1788, "GER");
                addComposer("Grazyna BACEWICZ", "BACEWICZ G", 1909, 1969, "POL");
                addComposer("Mily BALAKIREV", "BALAKIREV M", 1837, 1910, "RUS");
                addComposer("Sir Granville BANTOCK", "BANTOCK G", 1868, 1946, "ENG");
                addComposer("Samuel BARBER", "BARBER S", 1910, 1981, "USA");
                addComposer("Béla BARTÓK", "BARTOK B", 1881, 1945, "HUN");
                addComposer("Arnold BAX", "BAX A", 1883, 1953, "ENG");
                addComposer("Ludwig van BEETHOVEN", "BEETHOVEN Lv", 1770, 1827, "GER");
                addComposer("Vincenzo BELLINI", "BELLINI V", 1801, 1835, "ITA");
                addComposer("George BENJAMIN", "BENJAMIN G", 1960, null, "ENG");
                addComposer("Alban BERG", "BERG A", 1885, 1935, "AUT");
                addComposer("Luciano BERIO", "BERIO L", 1925, 2003, "ITA");
                addComposer("Hector BERLIOZ", "BERLIOZ H", 1803, 1869, "FRA");
                addComposer("Leonard BERNSTEIN", "BERNSTEIN L", 1918, 1990, "USA");
                addComposer("Heinrich BIBER", "BIBER H", 1644, 1704, "AUT");
                addComposer("Harrison BIRTWISTLE", "BIRTWISTLE H", 1934, null, "ENG");
                addComposer("Georges BIZET", "BIZET G", 1838, 1875, "FRA");
                addComposer("Sir Arthur BLISS", "BLISS A", 1891, 1975, "ENG");
                addComposer("Ernest BLOCH", "BLOCH E", 1883, 1959, "USA");
                addComposer("Luigi BOCCHERINI", "BOCCHERINI L", 1743, 1805, "ITA");
                addComposer("William BOLCOM", "BOLCOM W", 1938, null, "USA");
                addComposer("Alexander BORODIN", "BORODIN A", 1833, 1887, "RUS");
                addComposer("Lili BOULANGER", "BOULANGER L", 1893, 1918, "FRA");
                addComposer("Pierre BOULEZ", "BOULEZ P", 1925, null, "FRA");
                addComposer("William BOYCE", "BOYCE W", 1711, 1779, "ENG");
                addComposer("Johannes BRAHMS", "BRAHMS J", 1833, 1897, "GER");
                addComposer("Havergal BRIAN", "BRIAN H", 1876, 1972, "ENG");
                addComposer("Benjamin BRITTEN", "BRITTEN B", 1913, 1976, "ENG");
                addComposer("Max BRUCH", "BRUCH M", 1838, 1920, "GER");
                addComposer("Anton BRUCKNER", "BRUCKNER A", 1824, 1896, "AUT");
                addComposer("Gavin BRYARS", "BRYARS G", 1943, null, "ENG");
                addComposer("Ole BULL", "BULL O", 1810, 1880, "NOR");
                addComposer("John BULL", "BULL J", 1563, 1628, "");
                addComposer("Ferruccio BUSONI", "BUSONI F", 1866, 1924, "ITA");
                addComposer("George BUTTERWORTH", "BUTTERWORTH G", 1885, 1916, "");
                addComposer("Dietrich BUXTEHUDE", "BUXTEHUDE D", 1637, 1707, "DEN");
                addComposer("William BYRD", "BYRD W", 1537, 1623, "ENG");
                addComposer("John CAGE", "CAGE J", 1912, 1992, "USA");
                addComposer("Joseph CANTELOUBE", "CANTELOUBE J", 1879, 1957, "FRA");
                addComposer("Elliott CARTER", "CARTER E", 1908, null, "USA");
                addComposer("Emmanuel CHABRIER", "CHABRIER E", 1841, 1894, "ESP");
                addComposer("Maria Luigi CHERUBINI", "CHERUBINI ML", 1760, 1842, "ITA");
                addComposer("Frédéric CHOPIN", "CHOPIN F", 1810, 1849, "POL");
                addComposer("Frederic CLIFFE", "CLIFFE F", 1857, 1931, "ENG");
                addComposer("Eric COATES", "COATES E", 1886, 1957, "ENG");
                addComposer("Aaron COPLAND", "COPLAND A", 1900, 1990, "USA");
                addComposer("Arcangelo CORELLI", "CORELLI A", 1653, 1713, "ITA");
                addComposer("François COUPERIN", "COUPERIN F", 1668, 1733, "FRA");
                addComposer("Bernhard Henrik CRUSELL", "CRUSELL BH", 1775, 1838, "FIN");
                addComposer("César CUI", "CUI C", 1835, 1918, "RUS");
                addComposer("Claude DEBUSSY", "DEBUSSY C", 1862, 1918, "FRA");
                addComposer("Léo DELIBES", "DELIBES L", 1836, 1891, "FRA");
                addComposer("Frederick DELIUS", "DELIUS F", 1862, 1934, "ENG");
                addComposer("David DIAMOND", "DIAMOND D", 1915, 2005, "USA");
                addComposer("Carl Ditters von DITTERSDORF", "DITTERSDORF CDv", 1739, 1799, "AUT");
                addComposer("Ernő DOHNÁNYI", "DOHNANYI E", 1877, 1960, "HUN");
                addComposer("Gaetano DONIZETTI", "DONIZETTI G", 1797, 1849, "ITA");
                addComposer("John DOWNLAND", "DOWLAND J", 1563, 1626, "ENG");
                addComposer("Guillaume DUFAY", "DUFAY G", 1400, 1474, "FRA");
                addComposer("Paul DUKAS", "DUKAS P", 1865, 1935, "FRA");
                addComposer("John DUNSTABLE", "DUNSTABLE J", 1390, 1453, "ENG");
                addComposer("Henri DUPARC", "DUPARC H", 1848, 1933, "FRA");
                addComposer("Maurice DURUFLÉ", "DURUFLE M", 1902, 1986, "FRA");
                addComposer("Henri DUTILLEUX", "DUTILLEUX", 1916, null, "FRA");
                addComposer("Antonin DVOŘÁK", "DVORAK A", 1841, 1904, "CZ");
                addComposer("George DYSON", "DYSON G", 1883, 1964, "ENG");
                addComposer("Hans EISLER", "EISLER H", 1898, 1962, "GER");
                addComposer("Sir Edward ELGAR", "ELGAR E", 1857, 1934, "ENG");
                addComposer("George ENESCU", "ENESCU G", 1881, 1955, "ROM");
                addComposer("Gabriel FAURÉ", "FAURE G", 1845, 1924, "FRA");
                addComposer("Manuel de FALLA", "FALLA, M de", 1876, 1946, "ESP");
                addComposer("Paul FETLER", "FETLER P", null, null, "");
                addComposer("Zdeněk FIBICH", "FIBICH Z", 1850, 1900, "CZ");
                addComposer("John FIELD", "FIELD J", 1782, 1837, "IRE");
                addComposer("Josef Bohuslav FOERSTER", "FOERSTER JB", 1859, 1951, "CZ");
                addComposer("John FOULDS", "FOULDS J", 1880, 1939, "ENG");
                addComposer("Jean FRANÇAIX", "FRANCAIX J", 1912, 1997, "FRA");
                addComposer("César FRANCK", "FRANCK C", 1822, 1890, "BEL");
                addComposer("Julius FUČIK", "FUCIK J", 1872, 1916, "CZ");
                addComposer("Giovanni GABRIELI", "GABRIELI G", 1553, 1612, "ITA");
                addComposer("George GERSHWIN", "GERSHWIN G", 1898, 1937, "USA");
                addComposer("Orlando GIBBONS", "GIBBONS O", 1583, 1625, "ENG");
                addComposer("Umberto GIORDANO", "GIORDANO U", 1867, 1948, "ITA");
                addComposer("Alberto GINASTERA", "GINASTERA A", 1916, 1983, "ARG");
                addComposer("Philip GLASS", "GLASS", 1937, null, "USA");
                addComposer("Alexander GLAZUNOV", "GLAZUNOV A", 1865, 1936, "RUS");
                addComposer("Reinhold GLIÈRE", "GLIERE R", 1875, 1956, "RUS");
                addComposer("Michael GLINKA", "GLINKA M", 1804, 1867, "RUS");
                addComposer("Christoph Willibald GLUCK", "GLUCK CW", 1714, 1787, "GER");
                addComposer("Ron GOODWIN", "GOODWIN R", 1925, 2003, "ENG");
                addComposer("Eugene GOOSSENS", "GOOSSENS E", 1893, 1962, "ENG");
                addComposer("Henryk GÓRECKI", "GORECKI H", 1933, null, "POL");
                addComposer("Charles François GOUNOD", "GOUNOD CF", 1818, 1893, "FRA");
                addComposer("Percy GRAINGER", "GRAINGER P", 1882, 1961, "AUS");
                addComposer("Enrique GRANADOS", "GRANADOS E", 1867, 1916, "ESP");
                addComposer("Edvard GRIEG", "GRIEG E", 1843, 1907, "NOR");
                addComposer("Ferde GROFÉ", "GROFE F", 1892, 1972, "USA");
                addComposer("Sofia GUBAIDULINA", "GUBAIDULINA S", 1931, null, "RUS");
                addComposer("Johan HALVORSEN", "HALVORSEN J", 1864, 1935, "NOR");
                addComposer("George Frederic HANDEL", "HANDEL GF", 1685, 1759, "GER");
                addComposer("Howard HANSON", "HANSON H", 1896, 1981, "USA");
                addComposer("Franz Joseph HAYDN", "HAYDN FJ", 1732, 1809, "AUT");
                addComposer("Hans Werner HENZE", "HENZE HW", 1926, null, "GER");
                addComposer("Ferdinand HÉROLD", "HEROLD F", 1791, 1833, "FRA");
                addComposer("HILDEGARD of BINGEN", "HILDEGARD", 1098, 1179, "GER");
                addComposer("Paul HINDEMITH", "HINDEMITH", 1895, 1963, "GER");
                addComposer("Gustav HOLST", "HOLST G", 1874, 1934, "ENG");
                addComposer("Arthur HONEGGER", "HONEGGER A", 1892, 1955, "SWI");
                addComposer("Alan HOVHANESS", "HOVHANESS A", 1911, 2000, "USA");
                addComposer("Herbert HOWELLS", "HOWELLS H", 1892, 1983, "ENG");
                addComposer("Johann Nepomuck HUMMEL", "HUMMEL JN", 1778, 1837, "AUT");
                addComposer("Engelbert HUMPERDINCK", "HUMPERDINCK E", 1854, 1921, "GER");
                addComposer("Jacques IBERT", "IBERT J", 1890, 1962, "FRA");
                addComposer("Akira IFUKUBE", "IFUKUBE A", 1914, 2006, "JAP");
                addComposer("Vincent d'INDY", "INDY V", 1851, 1931, "FRA");
                addComposer("Mikhail IPPOLITOV-IVANOV", "IPPOLITOV", 1859, 1935, "RUS");
                addComposer("John IRELAND", "IRELAND J", 1879, 1962, "ENG");
                addComposer("Charles IVES", "IVES C", 1874, 1954, "USA");
                addComposer("Leoš JANÁČEK", "JANACEK L", 1854, 1928, "CZ");
                addComposer("Armas JÄRNEFELT", "JARNEFELT A", 1869, 1958, "SWE");
                addComposer("Maurice JARRE", "JARRE M", 1924, 2009, "FRA");
                addComposer("Joseph JONGEN", "JONGEN J", 1873, 1953, "BEL");
                addComposer("Dmitri KABALEVSKY", "KABALEVSKY D", 1904, 1987, "RUS");
                addComposer("Mieczysław KARLOWICZ", "KARLOWICZ M", 1876, 1909, "POL");
                addComposer("Aram KHACHATURIAN", "KHACHATURIAN A", 1903, 1978, "RUS");
                addComposer("Oliver KNUSSEN", "KNUSSEN O", 1952, null, "ENG");
                addComposer("Wojciech KILAR", "KILAR W", 1932, null, "POL");
                addComposer("Zoltán KODÁLY", "KODALY Z", 1882, 1967, "HUN");
                addComposer("Erich Wolfgang KORNGOLD", "KORNGOLD EW", 1897, 1957, "AUT");
                addComposer("Kiyoshige KOYAMA", "KOYAMA K", 1914, null, "JAP");
                addComposer("Fritz KREISLER", "KREISLER F", 1875, 1962, "AUT");
                addComposer("Édouard LALO", "LALO E", 1823, 1892, "FRA");
                addComposer("Rued LANGGAARD", "LANGGAARD R", 1893, 1952, "DEN");
                addComposer("Lars Erik LARSSON", "LARSSON LE", 1908, 1986, "SWE");
                addComposer("Ernesto LECUONA", "LECUONA E", 1896, 1963, "CUB");
                addComposer("Franz LEHÁR", "LEHAR F", 1870, 1948, "HUN");
                addComposer("Jón LEIFS", "LEIFS J", 1899, 1968, "ICE");
                addComposer("Jacques LEMMENS", "LEMMENS J", 1823, 1881, "BEL");
                addComposer("Ruggero LEONCAVALLO", "LEONCAVALLO R", 1857, 1919, "ITA");
                addComposer("Anatoly LYADOV", "LYADOV A", 1855, 1914, "RUS");
                addComposer("György LIGETI", "LIGETI G", 1923, 2006, "ROM");
                addComposer("Franz LISZT", "LISZT F", 1811, 1886, "HUN");
                addComposer("Henri LITOLFF", "LITOLFF H", 1818, 1891, "");
                addComposer("Alexandre LUIGINI", "LUIGINI A", 1850, 1906, "FRA");
                addComposer("Jean-Baptiste LULLY", "LULLY JB", 1632, 1687, "FRA");
                addComposer("Hans Christian LUMBYE", "LUMBYE HC", 1810, 1874, "DAN");
                addComposer("Witold LUTOSTAWSKI", "LUTOSTAWSKI W", 1913, 1994, "POL");
                addComposer("Hamish MacCUNN", "MacCUNN H", 1868, 1916, "SCO");
                addComposer("James MacMILLAN", "MacMILLAN J", 1959, null, "SCO");
                addComposer("Guillaume de MARCHAUT", "MARCHAUT Gd", 1300, 1377, "FRA");
                addComposer("Gustav MAHLER", "MAHLER G", 1860, 1911, "AUT");
                addComposer("Frank MARTIN", "MARTIN F", 1890, 1974, "");
                addComposer("Bohuslav MARTINŮ", "MARTINU B", 1890, 1959, "CZ");
                addComposer("Pietro MASCAGNI", "MASCAGNI P", 1863, 1945, "ITA");
                addComposer("Jules MASSANET", "MASSANET J", 1842, 1912, "FRA");
                addComposer("Peter MAXWELL DAVIES", "MAXWELL", 1934, null, "ENG");
                addComposer("Nikolai MEDTNER", "MEDTNER N", 1880, 1951, "RUS");
                addComposer("Felix MENDELSSOHN", "MENDELSSOHN F", 1809, 1847, "GER");
                addComposer("Gian Carlo MENOTTI", "MENOTTI GC", 1911, 2007, "ITA");
                addComposer("Erkki MELARTIN", "MELARTIN E", 1875, 1937, "FIN");
                addComposer("Oliver MESSIAEN", "MESSIAEN O", 1908, 1992, "FRA");
                addComposer("Giacomo MEYERBEER", "MEYERBEER G", 1791, 1864, "GER");
                addComposer("Darius MILHAUD", "MILHAUD D", 1892, 1974, "FRA");
                addComposer("Ludwig MINKUS", "MINKUS L", 1826, 1917, "AUT");
                addComposer("Emil MLYNARSKI", "MLYNARSKI E", 1870, 1935, "POL");
                addComposer("Ernest John MOERAN", "MOERAN EJ", 1894, 1950, "ENG");
                addComposer("Claudio MONTEVERDI", "MONTEVERDI C", 1567, 1643, "ITA");
                addComposer("Wolfgang Amadeus MOZART", "MOZART WA", 1756, 1791, "AUT");
                addComposer("Leopold MOZART", "MOZART L", 1719, 1787, "AUT");
                addComposer("Modest MUSSORGSKY", "MUSSORGSKY M", 1839, 1881, "RUS");
                addComposer("Nikolai MYASKOVSKY", "MIASKOVSKY N", 1881, 1950, "RUS");
                addComposer("Conlon NANCARROW", "NANCARROW C", 1912, 1997, "MEX");
                addComposer("Otto NICOLAI", "NICOLAI O", 1810, 1849, "GER");
                addComposer("Carl NIELSEN", "NIELSEN C", 1865, 1931, "DEN");
                addComposer("Jan NOVÁK", "NOVAK J", 1921, 1984, "CZ");
                addComposer("Vítězslav NOVÁK", "NOVAK V", 1870, 1949, "CZ");
                addComposer("Jacques OFFENBACH", "OFFENBACH J", 1819, 1880, "FRA");
                addComposer("Hiroshi OHGURI", "OHGURI H", 1918, 1982, "JAP");
                addComposer("Carl ORFF", "ORFF C", 1895, 1982, "GER");
                addComposer("Otakar OSTRČIL", "OSTRCIL O", 1879, 1935, "CZ");
                addComposer("Johann PACHELBEL", "PACHELBEL J", 1653, 1706, "GER");
                addComposer("Niccolò PAGANINI", "PAGANINI N", 1782, 1840, "ITA");
                addComposer("Paul PARAY", "PARAY P", 1886, 1979, "FRA");
                addComposer("Sir Hubert PARRY", "PARRY H", 1848, 1918, "ENG");
                addComposer("Arvo PÄRT", "PART A", 1935, null, "EST");
                addComposer("Krzysztof PENDERECKI", "PENDERECKI K", 1933, null, "POL");
                addComposer("Giovanni Battista PERGOLESI", "PERGOLESI G", 1710, 1736, "ITA");
                addComposer("Walter PISTON", "PISTON W", 1894, 1976, "USA");
                addComposer("Amilcare PONCHIELLI", "PONCHIELLI A", 1834, 1886, "ITA");
                addComposer("Manuel PONCE", "PONCE M", 1882, 1948, "MEX");
                addComposer("David POPPER", "POPPER D", 1843, 1913, "CZ");
                addComposer("Francis POULENC", "POULENC F", 1899, 1963, "FRA");
                addComposer("Sergei PROKOFIEV", "PROKOFIEV S", 1891, 1953, "RUS");
                addComposer("Giacomo PUCCINI", "PUCCINI G", 1858, 1924, "ITA");
                addComposer("Henry PURCELL", "PURCELL H", 1659, 1695, "ENG");
                addComposer("Roger QUILTER", "QUILTER R", 1877, 1953, "ENG");
                addComposer("Sergei RACHMANINOV", "RACHMANINOV S", 1873, 1943, "RUS");
                addComposer("Jean Phillipe RAMEAU", "RAMEAU JP", 1683, 1764, "FRA");
                addComposer("Einojuhani RAUTAVAARA", "RAUTUVAARA E", 1928, null, "FIN");
                addComposer("Maurice RAVEL", "RAVEL M", 1875, 1937, "FRA");
                addComposer("Max REGER", "REGER M", 1873, 1916, "GER");
                addComposer("Steve REICH", "REICH S", 1936, null, "USA");
                addComposer("Josef REJCHA", "REJCHA J", 1752, 1795, "CZ");
                addComposer("Ottorino RESPIGHI", "RESPIGHI O", 1879, 1936, "ITA");
                addComposer("Silvestre REVUELTAS", "REVUELTAS S", 1899, 1940, "MEX");
                addComposer("Emil von REZNICEK", "REZNICEK Ev", 1860, 1945, "AUT");
                addComposer("František Xaver RICHTER", "RICHTER FX", 1709, 1789, "CZ");
                addComposer("Nikolai RIMSKY-KORSAKOV", "RIMSKY-KORSAKOV N", 1844, 1908, "RUS");
                addComposer("Joaquín RODRIGO", "RODRIGO J", 1902, 1999, "ESP");
                addComposer("Gioacchino ROSSINI", "ROSSINI G", 1792, 1868, "ITA");
                addComposer("Miklós RÓZSA", "ROZSA M", 1907, 1995, "HUN");
                addComposer("Albert ROUSSEL", "ROUSSEL A", 1869, 1937, "FRA");
                addComposer("Edmund RUBBRA", "RUBBRA E", 1901, 1986, "ENG");
                addComposer("Anton RUBINSTEIN", "RUBINSTEIN A", 1829, 1894, "RUS");
                addComposer("Jakub Jan RYBA", "RYBA JJ", 1765, 1815, "CZ");
                addComposer("Camille SAINT-SAËNS", "SAINT SAENS C", 1835, 1921, "FRA");
                addComposer("Antonio SALIERI", "SALIERI A", 1750, 1825, "ITA");
                addComposer("Pablo SARASATE", "SARASATE P", 1844, 1908, "ESP");
                addComposer("Erik SATIE", "SATIE E", 1866, 1925, "FRA");
                addComposer("Robert SAXTON", "SAXTON R", 1953, null, "ENG");
                addComposer("Alessandro SCARLATTI", "SCARLATTI A", 1660, 1725, "ITA");
                addComposer("Domenico SCARLATTI", "SCARLATTI D", 1685, 1757, "ITA");
                addComposer("Giacinto SCELSI", "SCELSI G", 1905, 1988, "ITA");
                addComposer("Franz SCHMIDT", "SCHMIDT F", 1874, 1939, "AUT");
                addComposer("Alfred SCHNITTKE", "SCHNITTKE A", 1934, 1998, "RUS");
                addComposer("Arnold SCHOENBERG", "SCOENBERG A", 1874, 1951, "AUT");
                addComposer("Franz SCHUBERT", "SCHUBERT F", 1797, 1828, "AUT");
                addComposer("Robert SCHUMANN", "SCHUMANN R", 1810, 1856, "GER");
                addComposer("Stephen SCOTT", "SCOTT S", 1944, null, "USA");
                addComposer("Alexander SCRIABIN", "SCRIABIN A", 1872, 1915, "RUS");
                addComposer("Peter SCULTHORPE", "SCULTHORPE P", 1929, null, "AUS");
                addComposer("Dmitri SHOSTAKOVICH", "SHOSTAKOVICH D", 1906, 1975, "RUS");
                addComposer("Jean SIBELIUS", "SIBELIUS J", 1865, 1957, "FIN");
                addComposer("Robert SIMPSON", "SIMPSON R", 1921, 1997, "ENG");
                addComposer("František ŠKROUP", "SKROUP F", 1801, 1862, "CZ");
                addComposer("Bedřich SMETANA", "SMETANA B", 1824, 1884, "CZ");
                addComposer("Louis SPOHR", "SPOHR L", 1784, 1859, "GER");
                addComposer("Karl STAMITZ", "STAMITZ K", 1745, 1801, "CZ");
                addComposer("Wilhelm STENHAMMAR", "STENHAMMAR W", 1871, 1927, "SWE");
                addComposer("Karlheinz STOCKHAUSEN", "STOCKHAUSEN K", 1928, 2007, "GER");
                addComposer("Johann STRAUSS (jr)", "STRAUSS J(jr)", 1825, 1899, "AUT");
                addComposer("Johann STRAUSS (sr)", "STRAUSS J(sr)", 1804, 1849, "AUT");
                addComposer("Josef STRAUSS", "STRAUSS J", 1827, 1870, "AUT");
                addComposer("Richard STRAUSS", "STRAUSS R", 1864, 1949, "GER");
                addComposer("Igor STRAVINSKY", "STRAVINSKY I", 1882, 1971, "RUS");
                addComposer("Josef SUK", "SUK J", 1874, 1935, "CZ");
                addComposer("Stjepan ŠULEK", "SULEK S", 1914, 1986, "CRO");
                addComposer("Lepo SUMERA", "SUMERA S", 1950, 2000, "EST");
                addComposer("Franz von SUPPÉ", "SUPPE Fv", 1819, 1895, "AUT");
                addComposer("Karol SZYMANOWSKI", "SZYMANOWSKI K", 1883, 1937, "POL");
                addComposer("Tōru TAKEMITSU", "TAKEMITSU T", 1930, 1996, "JAP");
                addComposer("Guiseppe TARTINI", "TARTINI G", 1692, 1770, "ITA");
                addComposer("Peter Ilyich TCHAIKOVSKY", "TCHAIKOVSKY PI", 1840, 1893, "RUS");
                addComposer("Georg Philipp TELEMANN", "TELEMANN GP", 1681, 1767, "GER");
                addComposer("Virgil THOMSON", "THOMSON V", 1896, 1989, "USA");
                addComposer("Michael TIPPETT", "TIPPETT M", 1905, 1998, "ENG");
                addComposer("Yuzo TOYAMA", "TOYAMA Y", 1931, null, "JAP");
                addComposer("Václav TROJAN", "TROJAN V", 1907, 1983, "CZ");
                addComposer("Joaquin TURINA", "TURINA J", 1882, 1949, "ESP");
                addComposer("Ralph VAUGHAN-WILLIAMS", "VAUGHAN-WILLIAMS R", 1872, 1958, "ENG");
                addComposer("Edgar VARÉSE", "VARESE E", 1883, 1965, "USA");
                addComposer("Guiseppe VERDI", "VERDI G", 1813, 1901, "ITA");
                addComposer("Louis VIERNE", "VIERNE L", 1870, 1937, "FRA");
                addComposer("Henri VIEUXTEMPS", "VIEUXTEMPS H", 1820, 1881, "BEL");
                addComposer("Hector VILLA-LOBOS", "VILLA-LOBOS H", 1887, 1959, "BRZ");
                addComposer("Carl VINE", "VINE C", 1954, null, "AUS");
                addComposer("Antonio VIVALDI", "VIVALDI A", 1675, 1741, "ITA");
                addComposer("Pavel VRANICKÝ", "VRANICKY P", 1756, 1808, "CZ");
                addComposer("Richard WAGNER", "WAGNER R", 1813, 1883, "GER");
                addComposer("William WALTON", "WALTON W", 1902, 1983, "ENG");
                addComposer("Carl Maria von WEBER", "WEBER CMv", 1786, 1826, "GER");
                addComposer("Anton WEBERN", "WEBERN A", 1883, 1945, "AUT");
                addComposer("Kurt WEILL", "WEILL K", 1900, 1950, "GER");
                addComposer("Jaromir WEINBERGER", "WEINBERGER J", 1896, 1967, "CZ");
                addComposer("Karel WEISS", "WEISS K", 1862, 1944, "CZ");
                addComposer("Charles-Marie WIDOR", "WIDOR CM", 1844, 1937, "FRA");
                addComposer("Alberto WILLIAMS", "WILLIAMS A", 1862, 1952, "ARG");
                addComposer("John WILLIAMS", "WILLIAMS J", 1932, null, "USA");
                addComposer("Dag WIRÉN", "WIREN D", 1905, 1986, "SWE");
                addComposer("Hugo WOLF", "WOLF H", 1860, 1903, "AUT");
                addComposer("Ermanno WOLF-FERRARI", "WOLF-FERRARI", 1876, 1948, "ITA");
                addComposer("Iannis XENAKIS", "XENAKIS I", 1922, 2001, "GRE");
                addComposer("Takashi YOSHIMATSU", "YOSHIMATSU T", 1953, null, "JAP");
                addComposer("Alexander ZEMLINSKY", "ZEMLINSKY A", 1871, 1942, "AUT");
                addComposer("Efrem ZIMBALIST", "ZIMBALIST E", 1889, 1985, "RUS");

                // Adjacent periods share boundary years (Baroque ends where Classical starts), and
                // a null year leaves that end open. Periods are added only when the table is
                // empty, so user edits are kept.
                if (ReferenceDatabase.ClassicalPeriod.Rows.Count == 0)
                {
                    addPeriod("Early", null, 800);
                    addPeriod("Medieval", 800, 1400);
                    addPeriod("Renaissance", 1400, 1600);
                    addPeriod("Baroque", 1600, 1750);
                    addPeriod("Classical", 1750, 1820);
                    addPeriod("Early Romantic", 1820, 1850);
                    addPeriod("Late Romantic", 1850, 1910);
                    addPeriod("20th Century", 1910, 1975);
                    addPeriod("Contemporary", 1975, null);
                }

                // Genres are seeded only into an empty table. IsClassicalGenre treats every name
                // here as classical.
                if (ReferenceDatabase.ClassicalGenre.Rows.Count == 0)
                {
                    addGenre("Medieval");
                    addGenre("Renaissance");
                    addGenre("Baroque");
                    addGenre("Classical");
                    addGenre("Neo-Classical");
                    addGenre("Romantic");
                    addGenre("Impressionist");
                    addGenre("Modern");
                    addGenre("Post-Modern");
                    addGenre("20th Century");
                    addGenre("Ballet");
                    addGenre("Opera");
                    addGenre("Symphony");
                    addGenre("Chamber");
                    addGenre("Orchestral");
                    addGenre("Concerto");
                    addGenre("Sonata");
                    addGenre("Choral");
                    addGenre("Oratorio");
                    addGenre("Avant-garde");
                }

                // Writes Reference.xml only if the merges above changed anything.
                SaveReferenceDB();

                ConvertComposers();
            }
            catch (Exception e)
            {
                LogDebug.WriteLine("EXCEPTION in InitDb: {0}", e.Message);
                throw (e);
            }
        }

        /// <summary>
        /// Deletes the composer row with this exact name if it exists. Errors are only logged.
        /// </summary>
        private static void deleteComposer(string name)
        {
            try
            {

                ReferenceDB.ComposerRow cr = ReferenceDatabase.Composer.FindByName(name);
                if (cr != null)
                {
                    cr.Delete();
                }
            }
            catch (Exception e)
            {
                LogDebug.WriteLine("Exception deleting composer " + name + " : " + e.Message);
            }
        }
        /// <summary>
        /// Adds a composer with Core set, or updates an existing row by filling a missing birth or
        /// death year and setting Core. The sort name and country of an existing row are left
        /// alone. The object array follows the table's column order: name, sort name, birth, death,
        /// country, core.
        /// </summary>
        private static void addComposer(string name, string sort, short? birth, short? death, string ctry)
        {
            try
            {
                ReferenceDB.ComposerRow cr = ReferenceDatabase.Composer.FindByName(name);

                if (cr == null)
                {
                    ReferenceDatabase.Composer.Rows.Add(new object[] { name, sort, birth, death, ctry, true});
                }
                else
                {
                    if (cr.IsBirthNull() && birth != null)
                    {
                        cr.Birth = birth.Value;
                    }
                    if (cr.IsDeathNull() && death != null)
                    {
                        cr.Death = death.Value;
                    }
                    if (cr.IsCoreNull() || !cr.Core)
                    {
                        cr.Core = true;
                    }
                }
            }
            catch (Exception e)
            {
                LogDebug.WriteLine("Exception loading composer " + name + " : " + e.Message);
            }
        }

        /// <summary>
        /// Adds a period by name if it is absent. Null years stay null in the row.
        /// </summary>
        private static void addPeriod(string name, short? startYear, short?  endYear)
        {
            try
            {
                if (ReferenceDatabase.ClassicalPeriod.FindByName(name) == null)
                {
                    ReferenceDatabase.ClassicalPeriod.Rows.Add(new object[] { name, startYear, endYear }); ;
                }
            }
            catch (Exception e)
            {
                LogDebug.WriteLine("Exception loading period " + name + " : " + e.Message);
            }
        }

        /// <summary>
        /// Adds a genre by name if it is absent. Errors are only logged.
        /// </summary>
        private static void addGenre(string name)
        {
            try
            {
                if (ReferenceDatabase.ClassicalGenre.FindByName(name) == null)
                {
                    ReferenceDatabase.ClassicalGenre.Rows.Add(new object[] { name }); ;
                }
            }
            catch (Exception e)
            {
                LogDebug.WriteLine("Exception loading genre " + name + " : " + e.Message);
            }
        }

        private static void ConvertComposers()
        {
        }
        #endregion

        #region Garbage Collection
         /// <summary>
         /// Deletes reference rows whose album key is not in _albums. Because _albums holds only
         /// albums built from included tracks, running this while drive or file-type filters are
         /// active also removes reference data for the filtered albums. The deletions are not saved
         /// here.
         /// </summary>
         public static void GarbageCollection()
         {
             // deletes album reference data for albums that no longer exist - e.g. because their artist key changed, or because they are no longer qualifying albums

             try
             {

                 LogDebug.WriteLine("GarbageCollection::");
                 int ctr = 0;
                 ArrayList deletelist = new ArrayList();
                 // random iteration can cause errors inside iterated routine, so build an array of keys and then iterate over that
                 foreach (ReferenceDB.AlbumRow r in ReferenceDatabase.Album.Rows)
                 {
                     if (!_albums.ContainsKey(r.AlbumKey))
                     {
                         LogDebug.WriteLine(". delete album entry " + r.AlbumKey);
                         deletelist.Add(r);
                     }
                 }
                 foreach (Object o in deletelist)
                 {
                     ((ReferenceDB.AlbumRow)o).Delete();
                     ctr++;
                 }
                 LogDebug.WriteLine(ctr.ToString() + " redundant album entries deleted from reference data");

             }
             catch (Exception e)
             {
                 LogDebug.WriteLine("Exception in GarbageCollection: " + e.Message);
             }
         }
        #endregion

        #region Misc
        // composers are weird - the case has to be preserved or parts in multi-piece cds revert to regular
        public static string ComposerName(string cname)
        {
            // Scans every composer row for an exact, case-sensitive match. A match returns the
            // name passed through GenericFunctions.InitCap; any other name comes back unchanged.
            if (string.IsNullOrEmpty(cname))
            {
                return "";
            }
            foreach (ReferenceDB.ComposerRow crow in ReferenceDatabase.Composer.Rows)
            {
                if (crow.Name == cname)
                {
                    return GenericFunctions.InitCap(cname);
                }
            }
            return cname;
        }

        #endregion

        #region TagAndGenrePlaylists

        /// <summary>
        /// Builds playlists keyed "#" plus tag name for tags and "$" plus genre for genres, each an
        /// ArrayList of Track taken from _tracks. A track passes when its rating reaches the
        /// minimum, or when its rating is 0 and unrated tracks are allowed. Groups with fewer than
        /// minTracks tracks are merged into "#OTHERS" or "$OTHERS".
        /// </summary>
        public static Hashtable GetTagAndGenrePlaylists(bool tags, bool genres, int minRatingTags, bool unratedTags, int minRatingGenres, bool unratedGenres, int minTracks)
        {
            // used to be static, but it is not used much so it allocated memory for nothinbg often
            // changed to dynamic as user now requires many variations depending on selected tags/genres and mix of ratings/unrated
            /// also allow minimum minimum size (5 as at 15 Mar 12 because genre names in last.fm are too cryptic, esp those with "general" follow)

            Hashtable tagPlaylist = new Hashtable();

            try
            {
                int count = 0;
                foreach (MusicDB.TrackRow t in MusicDatabase.Track.Rows)
                {
                    count++;
                    try
                    {
                        if (tags)
                        {
                            // && binds tighter than ||, so this reads: rating at least the
                            // minimum, or rating 0 with unrated tracks allowed.
                            if (t.Rating >= minRatingTags || t.Rating == 0 && unratedTags != false)
                            {
                                if (!t.IsTags1Null() && t.Tags1 + t.Tags2 != 0)
                                {
                                    // The two 32-bit tag words form 64 flags: Tags1 fills bits
                                    // 0-31 and Tags2 bits 32-63. Bit i names the Tags row at
                                    // position i, not TagNo i. With rows in TagNo order, Tags1 = 5
                                    // sets bits 0 and 2, which gives tags 1 and 3.
                                    BitArray ls = new BitArray(new int[] { t.Tags1, t.Tags2 });

                                    for (int i = 0; i < ls.Length; i++)
                                    {
                                        if (ls[i])
                                        {
                                            MP3db.TagDB.TagsRow r = TagDatabase.Tags[i];
                                            string key = "#" + r.TagName.Trim();

                                            if (!tagPlaylist.ContainsKey(key))
                                            {
                                                tagPlaylist.Add(key, new ArrayList());
                                            }
                                            // _tracks only holds tracks included by the last
                                            // CollateAlbums. For any other row this lookup gives
                                            // null, and null is what is added to the list.
                                            Track tr = (Track)_tracks[t.TrackID];
                                            ((ArrayList)(tagPlaylist[key])).Add(tr);
                                        }
                                    }
                                }
                            }
                        }
                        if (genres)
                        {
                            if (t.Rating >= minRatingGenres || t.Rating == 0 && unratedGenres != false)
                            {
                                if (!t.IsGenreNull() && t.Genre.Trim() != "")
                                {
                                    string[] genreItems = AllItems(t.Genre);
                                    foreach (string g in genreItems)
                                    {
                                        // Genre keys drop "General " and "Alt ", so "Alt Rock" and
                                        // "Rock" share "$Rock". The key keeps its letter case, so
                                        // "rock" stays separate.
                                        string key = "$" + g.Replace("General ", "").Replace("Alt ", "").Trim();
                                        if (!tagPlaylist.ContainsKey(key))
                                        {
                                            tagPlaylist.Add(key, new ArrayList());
                                        }
                                        Track tr = (Track)_tracks[t.TrackID];
                                        ((ArrayList)(tagPlaylist[key])).Add(tr);

                                    }
                                }
                                else
                                {
                                    // Tracks with no genre go to "$NO GENRE", as long as they pass
                                    // the rating filter.
                                    string key = "$NO GENRE";
                                    if (!tagPlaylist.ContainsKey(key))
                                    {
                                        tagPlaylist.Add(key, new ArrayList());
                                    }
                                    Track tr = (Track)_tracks[t.TrackID];
                                    ((ArrayList)(tagPlaylist[key])).Add(tr);
                                }
                            }
                        }
                    }
                    catch (Exception ies)
                    {
                        LogDebug.WriteLine(ies.Message);
                    }
                }

                // put little ones into N/A

                string[] keys = new string[tagPlaylist.Keys.Count];
                // Keys are copied first because the loop adds and removes entries. Example with
                // minTracks 5: "$Polka" with 2 tracks moves into "$OTHERS", and its own key is
                // removed.
                tagPlaylist.Keys.CopyTo(keys, 0);
                foreach (string g in keys)
                {

                    ArrayList bgenre = (ArrayList)(tagPlaylist[g]);

                    if (bgenre.Count < minTracks)
                    {
                        string cat = g.StartsWith("$") ? "$OTHERS" : "#OTHERS";
                        if (!tagPlaylist.ContainsKey(cat))
                        {
                            tagPlaylist.Add(cat, new ArrayList());
                        }
                        foreach (Object o in bgenre)
                        {
                            ((ArrayList)(tagPlaylist[cat])).Add(o);
                        }
                        tagPlaylist.Remove(g);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors outside the per-track catch go on to the caller; per-track errors are
                // only logged.
                throw e;
            }
            return tagPlaylist;
        }
        #endregion


    }
}
