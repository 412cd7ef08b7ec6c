/*
 * Finds, caches and clears album cover art and album or artist text for the music library. It
 * draws on local folders, embedded tags, last.fm, the Amazon product service and a web search
 * page. Everything is static: InitAlbumDataManager sets the service URL and creates the folders.
 * Results are kept as files (covers in the covers folder, thumbnails in the html folder, an
 * optional musoCover.jpg in each album folder) and as rows of MyMusic.ReferenceDatabase. GetCover
 * checks CoverCached, then the album folder, the first tracks' tags, last.fm and Amazon in turn,
 * and passes any image to CacheImage, which writes the cover, builds a thumbnail with
 * GenerateMusoThumbnail and calls CheckCacheCopied. The public last.fm look-ups share one cache
 * rule keyed on a day count: 999 or more means cache only, and zero or less means always go to the
 * web.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using System.Net;
using System.Xml;
using System.Data;

using System.Drawing;
using System.Drawing.Imaging;

using MP3db.AmazonWebService;
using CustomFunctions;
using System.ServiceModel;

namespace MP3db
{

    /// <summary>
    /// All members are static, so the folder paths, service URL and server suffix are process-wide
    /// state shared by every caller.
    /// </summary>
    public class AlbumDataManager
    {
        /// <summary>
        /// Full-size cached covers live here. The path ends with a separator so a file name can be
        /// appended, as OldCoverFileName does by plain concatenation.
        /// </summary>
        public static string coverFolder = Path.Combine(MyMusic.SharedMusoFolder, "covers" + Path.DirectorySeparatorChar);
        /// <summary>
        /// Thumbnail paths of the older naming scheme are built under this folder, which ends with
        /// a separator for the same reason.
        /// </summary>
        public static string thumbnailFolder = Path.Combine(MyMusic.SharedMusoFolder, "html" + Path.DirectorySeparatorChar);
        /// <summary>
        /// Holds the configured URL unchanged until InitAlbumDataManager swaps its ".com" for
        /// AmazonServer, so Amazon calls made before then use the unaltered address.
        /// </summary>
        private static string webServiceUrl = Properties.Settings.Default.NewWebServiceURL;
        /// <summary>
        /// Domain suffix that replaces ".com" in the service URL; InitAlbumDataManager overwrites
        /// this default.
        /// </summary>
        public static string AmazonServer = ".co.uk";
        /// <summary>
        /// InitAlbumDataManager makes sure this folder exists; no other member of this class reads
        /// it.
        /// </summary>
        private static string xmlFolder = Path.Combine(MyMusic.SharedMusoFolder, "xml\\");

        /// <summary>
        /// Grey at alpha 33 of 255, passed by GenerateMusoThumbnail to GenerateThumbnail.
        /// </summary>
        public static Color ThumbnailFiller = Color.FromArgb(33, Color.Gray);


        #region Account Data

        /// <summary>
        /// The key id and secret go to the signing behaviour added to each Amazon client, and the
        /// key id and tag are also set on each request.
        /// </summary>
        private const string accessKeyId = "YOUR_AWS_ACCESS_KEY_ID";
        private const string secretKey = "YOUR_AWS_SECRET_KEY"; 
        private const string associateTag = "YOUR_ASSOCIATE_TAG";

        /// <summary>
        /// Sent as api_key on the artist.getsimilar and album.getinfo URLs; the artist info URL
        /// does not carry it.
        /// </summary>
        private const string api_key = "YOUR_LASTFM_API_KEY"; // from last.FM

        // note: AWSAccessKeyId is now a required element for all Item Operation requests.


        #endregion

        #region Initialise
        public static void InitAlbumDataManager(string amazonServer)
        {
            // Call this first to point Amazon look-ups at the chosen regional site. It also
            // creates the three cache folders if they are missing, so later file writes don't fail
            // on an absent directory.
            LogDebug.WriteLine("InitAlbumDataManager " + amazonServer);
            AmazonServer = amazonServer;
            // Every ".com" in the configured URL is replaced; for example, a host ending in
            // amazon.com becomes amazon.co.uk with the default suffix.
            webServiceUrl = Properties.Settings.Default.NewWebServiceURL.Replace(".com", AmazonServer);
            if (!Directory.Exists(coverFolder))
            {
                Directory.CreateDirectory(coverFolder);
            }
            if (!Directory.Exists(thumbnailFolder))
            {
                Directory.CreateDirectory(thumbnailFolder);
            }
            if (!Directory.Exists(xmlFolder))
            {
                Directory.CreateDirectory(xmlFolder);
            }
        }
        #endregion

        #region Clear Folders
        // clears out all from the html folder that are jpgs and pngs
        public static void ClearThumbnails()
        {
            // Removes generated images from HTMLGenerator.htmlFolder: every .jpg, and every .png
            // except those whose name begins with "star". A file that can't be deleted is logged
            // and skipped, so one locked file doesn't stop the rest, and the logged count covers
            // only the files actually removed.
            LogDebug.WriteLine("ClearThumbnails");
            int nDeleted = 0;
            DirectoryInfo di0 = new DirectoryInfo(HTMLGenerator.htmlFolder);
            foreach (FileInfo fi in di0.GetFiles("*.jpg"))
            {
                try { fi.Delete(); nDeleted++; }
                catch (Exception ex) { LogDebug.WriteLine(". cannot delete {0} : {1}", fi.Name, ex.Message); }
            }
            foreach (FileInfo fi in di0.GetFiles("*.png"))
            {
                // StartsWith is case sensitive here, so only names beginning with lower-case
                // "star" are kept.
                if (!fi.Name.StartsWith("star"))
                {
                    try { fi.Delete(); nDeleted++; }
                    catch (Exception ex) { LogDebug.WriteLine(". cannot delete {0} : {1}", fi.Name, ex.Message); }
                }
            }
            LogDebug.WriteLine("Cleared {0} thumbnails", nDeleted);
        }

        /// <summary>
        /// Wipes every cached cover and thumbnail and resets the art fields of every album row.
        /// With no file, no URL and CoverSearched false, CoverCached then returns 0 and GetCover
        /// searches again.
        /// </summary>
        public static void ClearArtwork()
        {
            // all art is considered user added so clear all
            Directory.Delete(coverFolder, true);
            // The folder is recreated straight away so later cover writes find it.
            // Directory.Delete throws if the folder is already missing, and that exception leaves
            // this method before anything else runs.
            Directory.CreateDirectory(coverFolder);
            ClearThumbnails();
            // zero our db cache
            foreach (ReferenceDB.AlbumRow row in MyMusic.ReferenceDatabase.Album.Rows)
            {
                // An error on one row is swallowed so the reset carries on through the rest of the
                // table.
                try
                {
                    row.CoverSearched = false;
                    row.SetlargeImageUrlNull();
                    row.SetsmallImageUrlNull();
                    // The local paths are only set null when they currently hold a value.
                    if (!row.IsLocalImagePathNull()) row.SetLocalImagePathNull();
                    if (!row.IsLocalThumbnailPathNull()) row.SetLocalThumbnailPathNull();
                    row.SetLastFMLastCheckedNull();
                    row.SetAmazonLastCheckedNull();
                }
                catch { }
            }
            // Unlike the single-album overload, this one writes the reset to disk.
            MyMusic.SaveReferenceDB();
        }

        public static void ClearArtwork(string albumKey)
        {
            // Resets one album. Its reference row, if any, loses its URLs, local paths, check
            // dates and searched flag. When the album is loaded, its cover cache file, every
            // html-folder .jpg whose name starts with the key and the musoCover.jpg in its root
            // folder are deleted. SaveReferenceDB is not called here.
            Album a = (Album)MyMusic._albums[albumKey];
            // zero the db cache for this album
            ReferenceDB.AlbumRow row = MyMusic.ReferenceDatabase.Album.FindByAlbumKey(albumKey);
            if (row != null)
            {
                row.CoverSearched = false;
                row.SetlargeImageUrlNull();
                row.SetsmallImageUrlNull();
                row.SetLocalImagePathNull();
                row.SetLocalThumbnailPathNull();
                row.SetLastFMLastCheckedNull();
                row.SetAmazonLastCheckedNull();
            }
            if (a != null)
            {
                string coverFile = a.NewCoverFileName();
                if (File.Exists(coverFile)) File.Delete(coverFile);
                DirectoryInfo di0 = new DirectoryInfo(HTMLGenerator.htmlFolder);
                foreach (FileInfo fi in di0.GetFiles(albumKey + "*.jpg"))
                {
                    fi.Delete();
                }
                string folderCover = Path.Combine(a.RootFolder(), "musoCover.jpg");
                if (File.Exists(folderCover)) File.Delete(folderCover);
            }
        }
        #endregion

        #region LastFM
        public static SortedList GetLastFMSimilarArtists(string artistName, int pcMatch, int getFromCacheIfLessThanNDaysOld)
        {
            // Returns similar artists as a SortedList keyed by inverted match score plus sort
            // name, with the display name as value, so the best matches come first. The day count
            // picks the source. Above zero, a cached list younger than that many days, or of any
            // age at 999 and up, is returned at once. Below 999, last.fm is queried and the cache
            // refreshed. At 999 or more with nothing cached, an empty list comes back.
            string artistKey = MyMusic.ArtistKey(artistName);
            SortedList sa = new SortedList();
            LogDebug.WriteLine("Get last.FM Similar Artist Data for " + artistName + " days=" + getFromCacheIfLessThanNDaysOld);
            // just use dataset artist or name, artists mostly pain
            ReferenceDB.ArtistRow r = MyMusic.ReferenceDatabase.Artist.FindByArtistKey(artistKey);
            if (getFromCacheIfLessThanNDaysOld > 0)
            {
                // get from local db
                // get similar
                if (r != null && !r.IsSimilarArtistsLastCheckedNull())
                {
                    // With 30 days, a list checked 10 days ago is used; one checked 40 days ago
                    // falls through to the web.
                    if (getFromCacheIfLessThanNDaysOld >= 999 || r.SimilarArtistsLastChecked > DateTime.Now.AddDays(-getFromCacheIfLessThanNDaysOld))
                    {
                        DataRow[] dra = r.GetChildRows("Artist_SimilarArtist");
                        foreach (DataRow dr in dra)
                        {
                            // Rebuilds the same key form the web path uses, for example "013 Abba"
                            // for an 87% match: 100 minus the match, padded to three digits, then
                            // the sort name. The pcMatch threshold is not applied to cached rows.
                            sa.Add(string.Format("{0:000} {1}", 100 - int.Parse(dr["pcMatch"].ToString()), AlbumCollection.getNameSort(dr["SimilarArtistName"].ToString())), dr["SimilarArtistName"].ToString());
                        }
                        LogDebug.WriteLine(". used cached data, {0} rows", sa.Count);
                        return sa;
                    }
                }
                
            }
            // 999 and above means the web is never contacted.
            if (getFromCacheIfLessThanNDaysOld < 999)
            {
                LogDebug.WriteLine(". last.fm lookup");
                try
                {
                    sa = GetLastFMSimilarArtists(artistName, pcMatch);
                    LogDebug.WriteLine(". got {0} rows", sa.Count);
                }
                catch (System.Threading.ThreadAbortException eta) { throw eta; }
                catch (Exception ex)
                {
                    LogDebug.WriteLine("GetLastFMSimilarArtists EXCEPTION: " + ex.Message);
                    // keep the cached rows and their date for the next look-up
                    if (r != null) return sa;
                }
                if (r!=null)
                {
                    // update
                    LogDebug.WriteLine(". update the cached row");
                    // The check date moves to now, so a fresh list is not fetched again until the
                    // day count passes.
                    r.SimilarArtistsLastChecked = DateTime.Now;
                    // Every current similar row for this artist is marked deleted before the fresh
                    // set is written.
                    foreach (ReferenceDB.SimilarArtistRow row in r.GetSimilarArtistRows())
	                {
		                // delete all fresh from last.FM
                        row.Delete();
	                }
                    foreach(DictionaryEntry de in sa)
                    {
                        int i1=0;
                        string s1 = de.Value.ToString();
                        // Reads the three-digit inverted score back from the key: "013 Abba" gives
                        // 13, stored as pcMatch 87. TryParse leaves 0 on failure, which stores
                        // 100.
                        int.TryParse(de.Key.ToString().Substring(0,3), out i1);
                        ReferenceDB.SimilarArtistRow r2 = MyMusic.ReferenceDatabase.SimilarArtist.FindByArtistKeySimilarArtistName(artistKey,s1);
                        if (r2 == null)
                        {
                            ReferenceDB.SimilarArtistRow newrow = MyMusic.ReferenceDatabase.SimilarArtist.NewSimilarArtistRow();
                            newrow.ArtistKey = artistKey;
                            newrow.SimilarArtistName = s1;
                            newrow.pcMatch = 100 - i1;
                            MyMusic.ReferenceDatabase.SimilarArtist.AddSimilarArtistRow(newrow);
                        }
                        else
                        {
                            // An inverted score of 0 (a 100% match) never rewrites an existing
                            // row's pcMatch.
                            if (i1 > 0 && r2.pcMatch != (100 - i1))
                            {
                                r2.pcMatch = 100 - i1;
                            }
                        }
                    }
                }
                else try
                {
                    // insert new
                    LogDebug.WriteLine(". insert new cache row");
                    // New similar rows made on this path get no pcMatch value, unlike the update
                    // path above.
                    ReferenceDB.ArtistRow newrow = MyMusic.ReferenceDatabase.Artist.NewArtistRow();
                    newrow.ArtistKey = artistKey;
                    newrow.ArtistName = artistName;
                    newrow.SimilarArtistsLastChecked = DateTime.Now;
                    MyMusic.ReferenceDatabase.Artist.AddArtistRow(newrow);
                    foreach (string s in sa.Values)
                    {
                        if (MyMusic.ReferenceDatabase.SimilarArtist.FindByArtistKeySimilarArtistName(artistKey, s) == null)
                        {
                            ReferenceDB.SimilarArtistRow newSimilarArtistRow = MyMusic.ReferenceDatabase.SimilarArtist.NewSimilarArtistRow();
                            newSimilarArtistRow.ArtistKey = artistKey;
                            newSimilarArtistRow.SimilarArtistName = s;
                            MyMusic.ReferenceDatabase.SimilarArtist.AddSimilarArtistRow(newSimilarArtistRow);
                        }
                    }
                }
                catch (Exception ex) { LogDebug.WriteLine("Error trying to write row: " + ex.Message); }
            }
            return sa;
        }

        private static SortedList GetLastFMSimilarArtists(string artistName, int pcMatch)
        {
            // Calls last.fm artist.getsimilar and keeps each artist whose match, scaled from the 0
            // to 1 value to a whole percentage, is at least pcMatch. Name and match are read by
            // child position (first and third child nodes), not by tag name. A node whose match
            // can't be read gets 0 and is kept only when pcMatch is 0 or less and a name was read.
            string url = string.Format("http://ws.audioscrobbler.com/2.0/?method=artist.getsimilar&artist={0}&api_key={1}",
                Uri.EscapeDataString(artistName), api_key);
            string xml=WebStuff.GetWebContent(url);
            SortedList sa = new SortedList();
            // dig out the artist names
            XmlDataDocument doc = new XmlDataDocument();
            // With no resolver, the parser does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            doc.LoadXml(xml); //an exception will be thrown if xml document is not valid
            XmlNodeList nodes = doc.GetElementsByTagName("artist");
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                string sName = "";
                int iMatch = 0;
                try
                {
                    sName = node.ChildNodes[0].InnerText.Trim();
                    // For example, "0.873" times 100 is 87.3, and the cast truncates it to 87.
                    iMatch= (int)(Single.Parse(node.ChildNodes[2].InnerText.Trim()) * 100);
                }
                catch { }
                if (iMatch >= pcMatch && sName!="")
                    sa.Add(string.Format("{0:000} {1}", 100-iMatch, AlbumCollection.getNameSort(sName)), sName);
            }
            return sa;
        }

        public static string OldThumbnailName(string Artist, string Album)
        {
            // Uses HTMLGenerator.thumbSize as the size.
            return OldThumbnailName(Artist, Album, HTMLGenerator.thumbSize);
        }

        public static string OldThumbnailName(string Artist, string Album, int size)
        {
            // Builds a thumbnail path in the older naming scheme. Artist and album are joined by "
            // - ", or whichever one is present is used. The result is made file-safe, spaces are
            // removed and it is upper-cased. Size 120 gets no suffix and other sizes add x and the
            // size, so "Abba", "Gold", 200 gives ABBA-GOLDx200.jpg under thumbnailFolder.
            string fileName;
            string sArtist = Artist;
            if (string.IsNullOrEmpty(sArtist)) fileName = tofilename(Album);
            else if (string.IsNullOrEmpty(Album)) fileName = tofilename(sArtist);
            else fileName = tofilename(sArtist + " - " + Album);
          
            // Size 120 is the one size whose name carries no size suffix.
            if (size==120)
                return string.Format("{0}{1}.jpg", thumbnailFolder, fileName.Replace(" ", "").ToUpper());

            return string.Format("{0}{1}x{2}.jpg", thumbnailFolder, fileName.Replace(" ", "").ToUpper(), size);
        }

        public static string OldCoverFileName(string Artist, string Album)
        {
            // Builds an older-style cover path with the same joining as the thumbnail name, but
            // case and spaces are kept and ".jpg" is added before tofilename runs. "Abba", "Gold"
            // gives "Abba - Gold.jpg" in coverFolder.
            string fileName;
            string sArtist = Artist;
            if (string.IsNullOrEmpty(sArtist)) fileName = coverFolder + tofilename(Album + ".jpg");
            else if (string.IsNullOrEmpty(Album)) fileName = coverFolder + tofilename(sArtist + ".jpg");
            else fileName = coverFolder + tofilename(sArtist + " - " + Album + ".jpg");

            return fileName;
        }

        public static string tofilename(string fromFile)
        {
            // Replaces each character Windows forbids in file names, plus the apostrophe and #,
            // with an underscore, then drops NUL characters and trims. "AC/DC: Live?" becomes
            // "AC_DC_ Live_". A null argument throws.
            string f1 = fromFile.Replace('\\', '_').Replace('/', '_').Replace(':', '_').Replace('*', '_').Replace('?', '_').Replace('"', '_').Replace('<', '_').Replace('>', '_').Replace('|', '_').Replace('\'', '_').Replace('#', '_').Replace("\x00", "").Trim();
            return f1;
        }
        #endregion

        #region Cached Artwork
        public static void CopyCachedArtwork()
        {
            // Walks every album, and where a cached cover file exists, copies it into the album
            // folder only if that folder has no musoCover.jpg yet (force is false).
            foreach (Album a in MyMusic.Albums)
            {
                string fileName = a.NewCoverFileName();
                if (File.Exists(fileName))
                {
                    // if don't have folder art, copy cached art to album folder
                    CheckCacheCopied(fileName, a, false);
                }
            }
        }

        public static int CoverCached(Album a)
        {
            // -1 cache has been searched
            //  0 no cache, hasn't been searched
            //  1 cache with local file
            //  2 cache with URLs

            // is there local cache of art?
            string fileName = a.NewCoverFileName();
            // The order of checks sets the precedence: a local cover file wins even if the row
            // says otherwise, then stored image URLs, then the searched flag.
            if (File.Exists(fileName)) return 1;

            // is there a record in cache with searched=true
            ReferenceDB.AlbumRow r = MyMusic.GetAlbumRow(a.Id);
            // An empty URL string counts as no URL.
            if (r != null && !r.IslargeImageUrlNull() && r.largeImageUrl != "") return 2;
            if (r != null && !r.IsCoverSearchedNull() && r.CoverSearched) return -1;

            return 0;
        }

        // backwardscompatible
        public static Image GetCover(Album a)
        {
            // With lookupArt false, this returns the locally cached cover or null, and never
            // searches or writes a row.
            return GetCover(a, false, false, false, "", false);
        }
        

        public static System.Drawing.Image GetCover(Album a, bool lookupArt, bool retryIfPreviouslyNotFound, bool LookInSongFolder, string fileSpec,bool webSearch)
        {
            // explicitly set all returns to smallImageURL and largeImageURL so gets cached locally
            string largeImageURL = "";
            string smallImageURL = "";
            string outPutFile = "";
            string thumbOutputFile = "";
            string fromPath = "";

            // Returns the album's cover, or null. lookupArt allows any search;
            // retryIfPreviouslyNotFound repeats a search that found nothing before.
            // LookInSongFolder with a non-empty fileSpec scans the album folder, and webSearch
            // allows last.fm, then Amazon. A found image is cached through CacheImage and the
            // reference row is created or filled in and marked searched. Any exception other than
            // a thread abort is logged and gives null.
            if (a == null) return null;

            LogDebug.WriteLine("GetCover " + a.TitledArtists + " - " + a.Name);
            Image ii = null;
            try
            {
                // searchForArt decides whether the search block below runs. It starts true so an
                // album with no cache (code 0) is searched.
                bool searchForArt = true;
                int coverCached = CoverCached(a);

                // Code 1 means the cached file is loaded and returned even when lookupArt is
                // false.
                if (coverCached == 1)
                {
                    ii = CustomControlLibrary.Imaging.FromFile(a.NewCoverFileName());
                    searchForArt = false; 
                    LogDebug.WriteLine(". local jpg exists");
                }
                else if (coverCached == -1)
                {
                    // Code -1 means an earlier search found nothing, so searching again is left to
                    // the caller's flag.
                    searchForArt = retryIfPreviouslyNotFound;
                }
                else if (coverCached == 2)
                {
                    // Code 2 means URLs are cached but there is no file. No search runs, and
                    // nothing here loads from those URLs, so null is returned.
                    searchForArt = false;
                }

                // Without lookupArt nothing below runs, so no row is written.
                if (lookupArt)
                {
                    if (searchForArt)
                    {
                        LogDebug.WriteLine(". DO SEARCH");
                        // first search in album folder for a cover file
                        if (LookInSongFolder && ii == null && a.Name != "" && fileSpec != "")
                        {
                            try
                            {
                                string albumFolder = a.RootFolder();
                                LogDebug.WriteLine(". LOOK IN SONG FOLDER {0}", albumFolder);
                                DirectoryInfo di = new DirectoryInfo(albumFolder);
                                FileInfo coverFile = scanForCover(di, fileSpec, true);
                                if (coverFile != null)
                                {
                                    try
                                    {
                                        // If the file is not a readable image, ii goes back to
                                        // null and the tag search below takes over.
                                        ii = CustomControlLibrary.Imaging.FromFile(coverFile.FullName);
                                        // fromPath lets CacheImage copy a .jpg file as it is
                                        // instead of re-encoding it.
                                        fromPath = coverFile.FullName;
                                        LogDebug.WriteLine("* got from file in song folder " + coverFile.FullName);
                                    }
                                    catch { ii = null; }
                                }
                            }
                            catch (Exception ex) { LogDebug.WriteLine(". GetCover file search error: " + ex.Message); }
                        }
                        if (ii == null)
                        {
                            if (searchForArt)
                            {
                                // look for embedded album image in first few files
                                try
                                {
                                    LogDebug.WriteLine(". LOOK IN TAGS:");
                                    // Only the first three tracks are tried, stopping early at the
                                    // album's track count or at the first track with a front
                                    // cover. A two-track album checks tracks 0 and 1.
                                    for (int ff = 0; ff < 3; ff++)
                                    {
                                        if (ff >= a.TrackCount || ii != null) break;
                                        Track t = a.Tracks()[ff];
                                        LogDebug.WriteLine(". . track#{0}: {1}", ii, t.FullPath);
                                        TagLibWrapper.TagWrapper tagWrapper = new TagLibWrapper.TagWrapper(HTMLGenerator.musoPath(t.FullPath));
                                        ii = tagWrapper.FrontCover;
                                        if (ii != null) LogDebug.WriteLine(". * got pic from tag");
                                    }
                                }
                                catch (Exception ex) { LogDebug.WriteLine(". . exception getting pic from tags : {0}", ex.Message); }
                            }
                        }
                        if (webSearch)
                        {
                            if (ii == null)
                            {
                                if (smallImageURL == "" || largeImageURL == "")
                                {
                                    if (searchForArt)
                                    {
                                        LogDebug.WriteLine(". LAST.FM WEB SEARCH");
                                        string artistSummary, artistInfo, lastFMSmallURL, lastFMLargeURL;
                                        // An album with an empty name is treated as artist-only
                                        // and gets the artist's last.fm images. Both calls use the
                                        // web overloads directly, bypassing the day-count cache.
                                        if (a.Name == "") GetLastFMArtistData(a.TitledArtists, out artistSummary, out artistInfo, out lastFMSmallURL, out lastFMLargeURL);
                                        else GetLastFMAlbumData(a.TitledArtists, a.Name, out artistSummary, out artistInfo, out lastFMSmallURL, out lastFMLargeURL);
                                        // Both URLs must be present. The large image is downloaded
                                        // and both URLs are kept for the row; a failed download
                                        // throws into the outer catch, and GetCover returns null.
                                        if (!string.IsNullOrEmpty(lastFMSmallURL) && !string.IsNullOrEmpty(lastFMLargeURL))
                                        {
                                            ii = GetImageFromURL(lastFMLargeURL);

                                            LogDebug.WriteLine("* cached images & urls from last.FM: " + lastFMSmallURL + " & " + lastFMLargeURL);
                                            largeImageURL = lastFMLargeURL;
                                            smallImageURL = lastFMSmallURL;
                                        }
                                    }
                                }
                            }
                        }
                        if (webSearch)
                        {
                            if (searchForArt)
                            {
                                if (ii == null)
                                {
                                    // Amazon is asked only when last.fm supplied no URLs.
                                    if (smallImageURL == "" && largeImageURL == "")
                                    {
                                        LogDebug.WriteLine(". AMAZON WEB SEARCH");
                                        try
                                        {
                                            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                                            binding.MaxReceivedMessageSize = int.MaxValue;
                                            // The client is disposed when the using block ends,
                                            // including when the goto below leaves it.
                                            using (AWSECommerceServicePortTypeClient client = new AWSECommerceServicePortTypeClient(binding, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                                            {
                                                // add the signing behaviour to the endpoint
                                                client.ChannelFactory.Endpoint.Behaviors.Add(new Async.AmazonSigningEndpointBehavior(accessKeyId, secretKey));

                                                // Prepare a request
                                                ItemSearch request = new ItemSearch();
                                                ItemSearchRequest search = new ItemSearchRequest();
                                                // Fill request
                                                request.AWSAccessKeyId = accessKeyId;
                                                request.AssociateTag = associateTag;
                                                search.ResponseGroup = new[] { "Images" }; // No enum, because it uses strings
                                                search.SearchIndex = "Music";

                                                // Artist and title go through normalise, and the
                                                // title first goes through StripTrailingBrackets.
                                                search.Artist = normalise(a.TitledArtists);
                                                search.Title = normalise(a.Name.StripTrailingBrackets());

                                                wait1Second();
                                                request.Request = new[] { search };

                                                // Perform Search request
                                                ItemSearchResponse response = client.ItemSearch(request);

                                                // Process response
                                                if (response == null)
                                                    throw new Exception("Server Error - no response recieved!");

                                                // A missing response or item array, or an error
                                                // reported on the first request, becomes an
                                                // exception that the catch below only logs.
                                                Items[] array = response.Items;
                                                if (array == null)
                                                    throw new Exception("Server Error - empty response!");

                                                if (array[0].Request.Errors != null)
                                                    throw new Exception(array[0].Request.Errors[0].Message);

                                                if (array != null)
                                                {
                                                    // Only the first item group is examined: the break
                                                    // after the inner loop ends the scan, and a null
                                                    // group or item array ends it too.
                                                    foreach (Items items in array)
                                                    {
                                                        if (items == null) break;
                                                        Item[] itemz = items.Item;
                                                        if (itemz == null) break;
                                                        foreach (Item item in itemz)
                                                        {
                                                            // skip if this ASIN is excluded
                                                            if (MyMusic.IsASINExcluded(a.Id, item.ASIN)) continue;
                                                            // Only URLs are taken here; no image is downloaded,
                                                            // so ii stays null and the row written below
                                                            // receives the URLs.
                                                            largeImageURL = item.LargeImage.URL;
                                                            smallImageURL = item.MediumImage.URL;

                                                            LogDebug.WriteLine("* cached URLs from Amazon: " + smallImageURL + " & " + largeImageURL);
                                                            // The first item whose ASIN is not excluded for this
                                                            // album wins, and the goto skips the rest of the
                                                            // scan.
                                                            goto ContinueSearch;
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex) { LogDebug.WriteLine(". exception in GetCover amazon search: {0}", ex.Message);
                                            LogDebug.WriteLine(ex.StackTrace);
                                        }
                                    }
                                }

                            }

                        }
                        // Every search path reaches this point, whether or not it found anything.
                        ContinueSearch:
                        if (ii != null)
                        {
                            LogDebug.WriteLine("cache found image");
                            // Local paths are recorded only when an image was found; otherwise
                            // they stay empty strings.
                            thumbOutputFile = a.NewThumbnailFileName(HTMLGenerator.thumbSize);
                            outPutFile = a.NewCoverFileName();
                            // save and cache image
                            CacheImage(a, ii, fromPath, false);
                        }

                        {
                            // Every search ends here, so CoverSearched becomes true and later
                            // calls report -1 or better instead of searching again. The change
                            // stays in the in-memory dataset; this method does not call
                            // SaveReferenceDB.
                            ReferenceDB.AlbumRow r = MyMusic.GetAlbumRow(a.Id);
                            if (r == null)
                            {
                                try
                                {
                                    // insert new
                                    LogDebug.WriteLine(". insert new cache row");
                                    ReferenceDB.AlbumRow newrow = MyMusic.ReferenceDatabase.Album.NewAlbumRow();
                                    newrow.AlbumKey = a.Id;
                                    newrow.smallImageUrl = smallImageURL;
                                    newrow.largeImageUrl = largeImageURL;
                                    newrow.LocalThumbnailPath = thumbOutputFile;
                                    newrow.LocalImagePath = outPutFile;
                                    newrow.CoverSearched = true;
                                    MyMusic.ReferenceDatabase.Album.AddAlbumRow(newrow);
                                }
                                catch (Exception ex) { LogDebug.WriteLine("Error trying to write row: " + ex.Message); }
                            }
                            else
                            {
                                LogDebug.WriteLine(". update the cached row");
                                // If either URL is missing, both are replaced with this search's
                                // values, which may be empty; otherwise the stored URLs are kept.
                                // The local paths follow the same rule below.
                                if (r.IssmallImageUrlNull() || r.IslargeImageUrlNull() || r.smallImageUrl == "" || r.largeImageUrl == "")
                                {
                                    r.smallImageUrl = smallImageURL;
                                    r.largeImageUrl = largeImageURL;
                                }
                                if (r.IsLocalImagePathNull() || r.IsLocalThumbnailPathNull() || r.LocalImagePath == "" || r.LocalThumbnailPath == "")
                                {
                                    r.LocalThumbnailPath = thumbOutputFile; r.LocalImagePath = outPutFile;
                                }
                                r.CoverSearched = true;
                            }
                        }
                    }
                }
                LogDebug.WriteLine("GetCover end");
                return ii;
            }
            catch (System.Threading.ThreadAbortException eta)
            {
                LogDebug.WriteLine("GetCover ThreadAbortException");
                // Thread aborts are rethrown so the general catch below does not turn them into a
                // null result.
                throw eta;
            }
            catch (Exception ex)
            {
                LogDebug.WriteLine("GetCover EXCEPTION: " + ex.Message);
                LogDebug.WriteLine(ex.StackTrace);
                return null;
            }
        }

        public static void CacheImage(Album a, Image ii, string imgLocation, bool thumbOnly)
        {
            try
            {
                // Writes the full cover to the album's cover cache file unless thumbOnly is set,
                // then a PNG thumbnail. Unless thumbOnly, it then copies the cover into the album
                // folder with force true. A null image does nothing. Failures are logged, and none
                // reach the caller.
                LogDebug.WriteLine("CacheImage");
                string cvname = a.NewCoverFileName();

                if (ii != null)
                {
                    if (!thumbOnly)
                    {
                        LogDebug.WriteLine(". cache to " + cvname);
                        try
                        {
                            // The old file is removed first so the copy or save replaces it
                            // completely.
                            if (File.Exists(cvname)) 
                            {
                                LogDebug.WriteLine(". delete cache first");
                                File.Delete(cvname); 
                                LogDebug.WriteLine(". deleted"); 
                            }
                            // A source path ending in ".jpg" (case-sensitive) is copied byte for
                            // byte, keeping its original quality. Anything else, such as a PNG, a
                            // tag image or a web image, is re-encoded as JPEG from the in-memory
                            // image.
                            if (!string.IsNullOrEmpty(imgLocation) && imgLocation.EndsWith(".jpg"))
                            {
                                LogDebug.WriteLine("COPY image " + imgLocation+" to " + cvname);

                                File.Copy(imgLocation, cvname,true);

                            }
                            else
                            {
                                LogDebug.WriteLine("Save image to " + cvname);
                                ii.Save(cvname, ImageFormat.Jpeg);
                            }
                        }
                        // save, close file, save again if error (file in use)
                        catch (Exception ex)
                        {
                            LogDebug.WriteLine(". exception caching, " + ex.Message);
                            LogDebug.WriteLine(ex.StackTrace);
                            LogDebug.WriteLine(". try again using filestream");
                            // The second attempt writes through an explicit stream. If it also
                            // throws, the outer catch takes it and the thumbnail step is skipped.
                            using (FileStream fs1 = new FileStream(cvname, FileMode.OpenOrCreate))
                            {
                                ii.Save(fs1, ImageFormat.Jpeg);
                                fs1.Close();
                            }
                            LogDebug.WriteLine(". ok!");
                        }
                    }

                    // The thumbnail is built from the in-memory image, not from the saved file,
                    // and is always saved as PNG under the name NewThumbnailFileName gives.
                    string thOut = a.NewThumbnailFileName(HTMLGenerator.thumbSize);
                    LogDebug.WriteLine(". cache thumbnail to {0}", thOut);
                    Image thThumbnail = GenerateMusoThumbnail(ii);
                    try
                    {
                        if (File.Exists(thOut)) { LogDebug.WriteLine(". delete thumbnail first"); File.Delete(thOut); LogDebug.WriteLine(". deleted"); }
                        thThumbnail.Save(thOut, ImageFormat.Png);
                        thThumbnail.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LogDebug.WriteLine(". exception caching thumb, " + ex.Message);
                        LogDebug.WriteLine(ex.StackTrace);
                        LogDebug.WriteLine(". try again using filestream");
                        using (FileStream fs2 = new FileStream(thOut, FileMode.OpenOrCreate))
                        {
                            thThumbnail.Save(fs2, ImageFormat.Png);
                            thThumbnail.Dispose();
                            fs2.Close();
                        }
                        LogDebug.WriteLine(". ok!");
                    }

                    // save copy in album folder
                    if (!thumbOnly)
                    {
                        // force is true, so a newly cached cover always overwrites the copy in the
                        // album folder.
                        CheckCacheCopied(cvname, a, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogDebug.WriteLine(". exception caching, " + ex.Message);
                LogDebug.WriteLine(ex.StackTrace);
            }
        }
        #endregion


        /// <summary>
        /// Raised by RegenerateAllThumbnails with a null sender and the whole-number percentage
        /// done.
        /// </summary>
        public static event RegenPercentCompletedHandler RegenPercentCompleted;
        public static void RegenerateAllThumbnails()
        {
            // Deletes the html-folder images, then rebuilds the thumbnail of every compilation or
            // full album that has a cached cover or cached URLs, recording the path in its row.
            // Per-album errors are logged and counted. The tenth error is rethrown, which ends the
            // run, and the outer catch logs it as an abort.
            int nErrors = 0;
            int nMade = 0;
            try
            {

                ClearThumbnails();

                LogDebug.WriteLine("Re-Generate Thumbnails");
                AlbumCollection aList = new AlbumCollection();
                // ! can't treat as normal folders or won't get done for Photos or Phone!
                foreach (Album a in MyMusic._allAlbums)
                {
                    // _allAlbums is walked so albums outside the normal folders are included, and
                    // only the two categories are kept.
                    if (a._albumCategory == Album.AlbumCategory.Compilation || a._albumCategory == Album.AlbumCategory.FullAlbum) aList.Add(a);
                }
                int iTot = aList.Count;
                int iComp=0;
                int iCompLast = -1;
                int n1 = 0;
                
                foreach (Album a in aList)
                {
                    try
                    {
                        // The percentage is computed before the increment. With 250 albums, albums
                        // 0 to 2 report 0 and album 3 reports 1. An event fires only when the
                        // value changes, so there is at most one per percent and 100 is never
                        // reported. With zero albums the loop never runs, so there is no division
                        // by zero.
                        iComp = (n1++ * 100) / iTot;
                        if (iComp != iCompLast)
                        {
                            if (RegenPercentCompleted != null) RegenPercentCompleted(null, new ProgressEventArgs(iComp, "Regenerating Thumbnails"));
                        }
                        iCompLast = iComp;
                        // Above 0 covers both a local file (1) and stored URLs (2); a.CoverFile is
                        // loaded through Imaging.GetImageFromURL in either case.
                        if (CoverCached(a) > 0)
                        {
                            Image original = CustomControlLibrary.Imaging.GetImageFromURL(a.CoverFile);
                            string tOut = a.NewThumbnailFileName(HTMLGenerator.thumbSize);
                            Image tn = GenerateMusoThumbnail(original);
                            if (File.Exists(tOut)) File.Delete(tOut);
                            tn.Save(tOut, ImageFormat.Png);
                            tn.Dispose();
                            nMade++;
                            // update db
                            ReferenceDB.AlbumRow r = MyMusic.ReferenceDatabase.Album.FindByAlbumKey(a.Id);
                            if (r == null)
                            {
                                // A new row claims a local image and the searched flag only when
                                // the cover is a local file.
                                ReferenceDB.AlbumRow newrow = MyMusic.ReferenceDatabase.Album.NewAlbumRow();
                                newrow.AlbumKey = a.Id;
                                newrow.LocalThumbnailPath = tOut;
                                if (CoverCached(a) == 1)
                                {
                                    newrow.LocalImagePath = a.CoverFile;
                                    newrow.CoverSearched = true;
                                }
                                MyMusic.ReferenceDatabase.Album.AddAlbumRow(newrow);
                            }
                            else
                            {
                                r.LocalThumbnailPath = tOut;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogDebug.WriteLine(". error generating thumbnail for " + a.Name + " : " + ex.Message);
                        nErrors++;
                        // nErrors above 9 means the tenth failure aborts the whole run.
                        if (nErrors > 9) throw ex;
                    }
                    
                }
                LogDebug.WriteLine("Finished re-generating {0} thumbnails, {1} errors", nMade, nErrors);
            }
            catch (Exception ex) { LogDebug.WriteLine("Abort after {0} errors re-generating {1} thumbnails: {2}", nErrors, nMade, ex.Message); }

        }
        
        public static System.Drawing.Image GenerateMusoThumbnail(System.Drawing.Image original)
        {
            // Builds the thumbnail in up to three passes. GenerateThumbnail makes a thumbSize
            // square, then ApplyRoundedCorners and ApplyShadow each take the previous result when
            // their setting is on. With rounded corners, the grey goes to the corner pass and the
            // first pass gets Color.Transparent in its place.
            Image thumbNail = CustomControlLibrary.Imaging.GenerateThumbnail(original,
                new Size(HTMLGenerator.thumbSize, HTMLGenerator.thumbSize),
                true, ThumbnailFiller, MyMusic.RoundedThumb ? Color.Transparent : Color.FromArgb(150, 177, 177, 177), 1, null);
            if (MyMusic.RoundedThumb)
            {
                thumbNail = CustomControlLibrary.Imaging.ApplyRoundedCorners(thumbNail, 7, Color.FromArgb(150, 177, 177, 177));
            }
            if (MyMusic.ShadowThumb)
            {
                thumbNail = CustomControlLibrary.Imaging.ApplyShadow(thumbNail, -1, -1, 3, Color.FromArgb(128, 128, 128), true);
            }
            return thumbNail;

        }

        private static FileInfo scanForCover(DirectoryInfo di, string fileSpec, bool allSubFolders)
        {
            // Returns the first file matching any space-separated pattern in fileSpec. With
            // allSubFolders false, it tries five folders in order: the folder itself, its scans
            // and covers subfolders, then scans and covers under its parent. With allSubFolders
            // true, only the folder itself is tried, then every subfolder recursively, depth
            // first, returning the first hit.
            int nSearchFolders = 5;
            if (allSubFolders) nSearchFolders = 1;

            for (int ii = 0; ii < nSearchFolders; ii++)
            {
                DirectoryInfo dix;

                string[] af;
                if (ii == 0) dix = di;
                else if (ii == 1) dix = new DirectoryInfo(Path.Combine(di.FullName, @"scans"));
                else if (ii == 2) dix = new DirectoryInfo(Path.Combine(di.FullName, @"covers"));
                else if (ii == 3) dix = new DirectoryInfo(Path.Combine(di.Parent.FullName, @"scans"));
                else dix = new DirectoryInfo(Path.Combine(di.Parent.FullName, @"covers"));

                // Folders that DirectoryExistsTimeout does not confirm, given 500 as its timeout,
                // are skipped.
                if (!CustomFunctions.GenericFunctions.DirectoryExistsTimeout(dix.FullName, 500)) continue;

                // Patterns are tried in fileSpec order within each folder. "folder.* cover.*"
                // finds folder.png before cover.jpg in the same folder, but a match in an earlier
                // folder wins over both.
                af = fileSpec.Split(' ');
                FileInfo rf;
                foreach (string s in af)
                {

                    if (!String.IsNullOrEmpty(s.Trim()))
                    {
                        rf = firstImageFile(dix, s.Trim());
                        if (rf != null) { return rf; }
                    }
                }
            }
            // check other folders
            if (allSubFolders)
            {
                FileInfo fc;
                // GetDirectories can throw, for example when access is denied; from GetCover that
                // lands in the folder-search catch.
                foreach (DirectoryInfo di0 in di.GetDirectories())
                {
                    fc = scanForCover(di0, fileSpec, true);
                    if (fc != null) { return fc; }
                }
                
            }

            return null;
        }

        private static FileInfo firstImageFile(DirectoryInfo di, string searchPattern)
        {
            // Returns the first file matching the pattern in this folder only, or null. A pattern
            // ending in ".*" is expanded to png, jpg, jpeg and gif in that order, so "cover.*"
            // prefers cover.png over cover.jpg. Among several files matching one expansion,
            // whichever GetFiles lists first is returned.
            if (!di.Exists) { return null; }
            if (searchPattern.EndsWith(".*"))
            {
                FileInfo[] fi1;
                // PNG first
                fi1 = di.GetFiles(searchPattern.Replace(".*", ".png"), SearchOption.TopDirectoryOnly);
                if (fi1.Length > 0) { return fi1[0]; }

                // jpg next
                fi1 = di.GetFiles(searchPattern.Replace(".*", ".jpg"), SearchOption.TopDirectoryOnly);
                if (fi1.Length > 0) { return fi1[0]; }

                // jpeg next
                fi1 = di.GetFiles(searchPattern.Replace(".*", ".jpeg"), SearchOption.TopDirectoryOnly);
                if (fi1.Length > 0) { return fi1[0]; }

                // gif last
                fi1 = di.GetFiles(searchPattern.Replace(".*", ".gif"), SearchOption.TopDirectoryOnly);
                if (fi1.Length > 0) { return fi1[0]; }

                return null;
            }
            FileInfo[] fi;
            fi = di.GetFiles(searchPattern, SearchOption.TopDirectoryOnly);
            if (fi.Length > 0) { return fi[0]; }
            return null;
        }



        private static string makeListLinks(string asin)
        {
            // Asks Amazon's SimilarityLookup for items like the given ASIN and renders each as an
            // HTML list item, "artist: linked title", with the link routed through the page's
            // ClickLink handler. Null groups, items and attributes are skipped. Any failure is
            // logged and whatever was appended before it is returned, so the result may be partial
            // or empty.
            StringBuilder sb = new StringBuilder();
            try
            {

                BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                binding.MaxReceivedMessageSize = int.MaxValue;
                
                using (AWSECommerceServicePortTypeClient client = new AWSECommerceServicePortTypeClient(binding, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                {
                    // do it in a blocking way:
                    // add the signing behaviour to the endpoint
                    client.ChannelFactory.Endpoint.Behaviors.Add(new Async.AmazonSigningEndpointBehavior(accessKeyId, secretKey));
                    // Prepare a request
                    SimilarityLookup request = new SimilarityLookup();
                    SimilarityLookupRequest search = new SimilarityLookupRequest();
                    // Fill request
                    request.AWSAccessKeyId = accessKeyId;
                    request.AssociateTag = associateTag;
                    search.ResponseGroup = new[] { "Small" };
                    search.ItemId = new[] { asin };
                    request.Request = new[] { search };

                    // Perform Search request
                    SimilarityLookupResponse response = client.SimilarityLookup(request);

                    // Process response
                    if (response == null)
                        throw new Exception("Server Error - no response recieved!");

                    Items[] array = response.Items;
                    if (array == null)
                        throw new Exception("Server Error - empty response!");

                    if (array[0].Request.Errors != null)
                        throw new Exception(array[0].Request.Errors[0].Message);

                    if (array != null)
                    {
                        foreach (Items items in array)
                        {
                            if (items == null) continue;
                            Item[] itemz = items.Item;
                            if (itemz == null) continue;
                            foreach (Item item in itemz)
                            {
                                if (item == null) continue;
                                ItemAttributes itemA = item.ItemAttributes;
                                if (itemA == null) continue;
                                // Only the first listed artist is shown; an item with no artist
                                // array throws and ends the list at that point.
                                sb.AppendFormat("<li>{0}: <a href=\"{1}\" onClick=\"ClickLink(this)\">{2}</a></li>",
                                    item.ItemAttributes.Artist[0],
                                    item.DetailPageURL, item.ItemAttributes.Title);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogDebug.WriteLine("Error in Amazon makeLinkLists: {0}", ex.Message);
                LogDebug.WriteLine(ex.StackTrace);
            }

            return sb.ToString();
        }


        // GetAlbumData uses a single SOAP request. Uses Similarities and Review Response Groups.
        public static void GetAmazonAlbumData(
            string Artist, string Album, string AlbumKey,
            out string reviewtext, out string links, out string trackListing,
            int getFromCacheIfLessThanNDaysOld)
        {
            // Performs one ItemSearch for the album and renders the first non-excluded match as
            // three HTML fragments: reviews, purchase and peer links, and a track list. The
            // outputs are assigned from the builders after the inner catch, so an exception
            // partway through still returns whatever was built up to then.
            StringBuilder sbR = new StringBuilder(); // review text
            StringBuilder sbL = new StringBuilder(); // links
            StringBuilder sbT = new StringBuilder(); // tracklist
            int nRev=0;
            reviewtext = "";
            links = "";
            trackListing="";
            LogDebug.WriteLine("GetAmazonAlbumData " + Artist + "/" + Album + " days=" + getFromCacheIfLessThanNDaysOld);
            LogDebug.WriteLine(". amazon lookup");
            try
            {
                try
                {
                    // lookup our stuff

                    // Prepare a binding instance
                    // Be sure to always choose the smallest possible payload!
                    BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                    binding.MaxReceivedMessageSize = int.MaxValue;

                    using (AWSECommerceServicePortTypeClient client = new AWSECommerceServicePortTypeClient(binding, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                    {
                        // do it in a blocking way:
                        // add the signing behaviour to the endpoint
                        client.ChannelFactory.Endpoint.Behaviors.Add(new Async.AmazonSigningEndpointBehavior(accessKeyId, secretKey));
                        // Prepare a request
                        ItemSearch request = new ItemSearch();
                        ItemSearchRequest search = new ItemSearchRequest();
                        // Fill request
                        request.AWSAccessKeyId = accessKeyId;
                        request.AssociateTag = associateTag;
                        // These response groups decide which item sections come back: reviews,
                        // tracks, similar products and prices are all read below.
                        search.ResponseGroup = new[] { "Medium", "Reviews", "Tracks", "Similarities" }; // No enum, because it uses strings
                        search.SearchIndex = "Music";

                        search.Artist = normalise(Artist);
                        search.Title = normalise(Album.StripTrailingBrackets());

                        LogDebug.WriteLine(". Searching for " + Artist + " / " + Album + " extra info ...");
                        wait1Second();
                        request.Request = new[] { search };

                        // Perform Search request
                        ItemSearchResponse response = client.ItemSearch(request);

                        // Process response
                        if (response == null)
                            throw new Exception("Server Error - no response recieved!");

                        Items[] array = response.Items;
                        if (array == null)
                            throw new Exception("Server Error - empty response!");

                        if (array[0].Request.Errors != null)
                            throw new Exception(array[0].Request.Errors[0].Message);

                        if (array != null)
                        {
                            // As in GetCover, only the first item group is read, and within it
                            // only the first item not excluded for AlbumKey.
                            foreach (Items items in array)
                            {
                                if (items == null) break;
                                Item[] itemz = items.Item;
                                if (itemz == null) break;
                                foreach (Item item in itemz)
                                {
                                    // skip if this ASIN is excluded
                                    if (MyMusic.IsASINExcluded(AlbumKey, item.ASIN)) continue;

                                    // links to similar
                                    SimilarProductsSimilarProduct[] similarProducts = item.SimilarProducts;
                                    if (similarProducts != null)
                                    {
                                        sbL.AppendLine("<div class=grp><b>Peers:</b>\n<ul>");
                                        // Each item with similar products costs a second Amazon
                                        // call, through makeListLinks.
                                        sbL.AppendLine(makeListLinks(item.ASIN));
                                        sbL.AppendLine("</ul>\n</div>");
                                    }

                                    // tracklist
                                    TracksDisc[] tds = item.Tracks;
                                    if (tds != null)
                                    {
                                        foreach (TracksDisc td in tds)
                                        {
                                            if (td == null) continue;
                                            TracksDiscTrack[] tts = td.Track;
                                            if (tts == null) continue;
                                            foreach (TracksDiscTrack tt in tts)
                                            {
                                                if (tt == null) continue;
                                                // Tracks from every disc run together on one line as
                                                // "[n] title ", for example "[1] Intro [2] Song ".
                                                sbT.AppendFormat("[{0}] {1} ", tt.Number, tt.Value);
                                            }
                                        }
                                    }
                                    // reviews
                                    // editorial
                                    EditorialReview[] edr = item.EditorialReviews;
                                    if (edr != null)
                                    {
                                        foreach (EditorialReview r in edr)
                                        {
                                            if (r == null) continue;
                                            try
                                            {
                                                // Review numbering runs across editorial and
                                                // customer reviews. Arguments are evaluated left to
                                                // right, so ++nRev happens before the nRev == 1
                                                // test: only review1 is visible and the rest get
                                                // display:none.
                                                sbR.AppendFormat("<div id='review{2}' class='review' {3}><b>{0}</b><br>{1}</div>",
                                                    r.Source, r.Content, ++nRev, nRev == 1 ? "" : "style=\"display:none\"");
                                            }
                                            catch { }
                                        }
                                    }

                                    // customer
                                    CustomerReviews cr = item.CustomerReviews;
                                    if (cr != null)
                                    {
                                        if (cr.Review != null)
                                        {
                                            int n = 0;
                                            foreach (Review r in cr.Review)
                                            {
                                                if (r == null) continue; n++;
                                                try
                                                {
                                                    sbR.AppendFormat("<div id='review{0}' class='review' {1}>", ++nRev, nRev == 1 ? "" : "style=\"display:none\"");
                                                    // One star image per rating point, so a rating of 4
                                                    // gives four stars.
                                                    for (int n1=0;n1< r.Rating;n1++)
                                                    {
                                                        sbR.AppendLine("<img src='../themes/Light/images/fullstar.png'>");
                                                    }
                                                    sbR.AppendFormat("<b>{0}</b><br>{1}</div>", r.Summary, r.Content);
                                                }
                                                catch { }
                                            }
                                        }
                                        // The average line is written even when the review array
                                        // is null.
                                        sbR.AppendFormat("<span id='avgeReview'><i>Average Customer Rating : {0}</i></span>", cr.AverageRating);
                                    }

                                    // aquire
                                    if (item.DetailPageURL == "") break;// didn't work

                                    // link only
                                    if (item.SmallImage != null && !string.IsNullOrEmpty(item.SmallImage.URL))
                                    {
                                        sbL.AppendFormat("<img style=\"float:left; height:30px; width:30px;\" src='{0}'/>", item.SmallImage.URL);
                                    }
                                    // A null ListPrice or OfferSummary throws into the catch,
                                    // leaving the links fragment without this purchase line.
                                    sbL.AppendFormat("<div>Buy on <a href=\"{0}\" onClick=\"ClickLink(this)\">Amazon</a> for {1}",
                                            item.DetailPageURL, item.ItemAttributes.ListPrice.FormattedPrice);
                                    if (item.OfferSummary.LowestNewPrice != null
                                     && item.OfferSummary.LowestNewPrice.FormattedPrice != "")
                                        sbL.AppendFormat(" ({0})", item.OfferSummary.LowestNewPrice.FormattedPrice);

                                    sbL.AppendLine("</div>");
                                    // Both spans call back into the hosting window through
                                    // window.external with the album key; the wrong-album span
                                    // also passes the ASIN.
                                    sbL.AppendFormat("<span id='clearAmazonCache' title='Clear/Refresh Amazon Data for this Album' onClick=\"return window.external.ResetAmazonCache('{0}')\"> </span>", AlbumKey);
                                    sbL.AppendFormat("<span id='wrongAlbum' title='This is not the correct album, suggest another' onClick=\"return window.external.WrongAlbum('{0}','{1}')\"> </span>", AlbumKey, item.ASIN);
                                    // as soon as we get one, drop out
                                    break;
                                }
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    LogDebug.WriteLine("Exception in GetAmazonAlbumData: "+ex.Message);
                    LogDebug.WriteLine(ex.StackTrace);
                }

                reviewtext = sbR.ToString();
                links = sbL.ToString();
                trackListing = sbT.ToString();
                LogDebug.WriteLine(". got amazon data lengths {0} {1} {2}", reviewtext.Length, links.Length, trackListing.Length);
            }
            catch (System.Threading.ThreadAbortException eta) { throw eta; }
            catch (Exception ex)
            {
                LogDebug.WriteLine("GetAlbumData EXCEPTION: " + ex.Message);
            }
        }


        public static void GetLastFMAlbumData(string Artist, string Album, string AlbumKey,
            out string summary, out string info, out string smallImageUrl, out string largeImageUrl,
            int getFromCacheIfLessThanNDaysOld)
        {
            // Applies the same day-count rule as GetLastFMSimilarArtists. Above zero, a
            // fresh-enough row, or any row at 999 and up, is returned. Below 999, last.fm is
            // called and the row is updated or created; otherwise the outputs stay empty. Every
            // path ends at donelastfm, so cached and fresh text are trimmed the same way.
            summary = "";
            info = "";
            smallImageUrl = "";
            largeImageUrl = "";
            LogDebug.WriteLine("GetLastFMAlbumData for " + Artist + "/" + Album + " days=" + getFromCacheIfLessThanNDaysOld);
            if (getFromCacheIfLessThanNDaysOld > 0)
            {
                //get from local db
                ReferenceDB.AlbumRow r = MyMusic.GetAlbumRow(AlbumKey);
                if (r != null && !r.IsLastFMLastCheckedNull())
                {
                    if (getFromCacheIfLessThanNDaysOld >= 999
                     || r.LastFMLastChecked > DateTime.Now.AddDays(-getFromCacheIfLessThanNDaysOld))
                    {
                        summary = r.IsAlbumSummaryNull() ? "" : r.AlbumSummary;
                        info = r.IsAlbumInfoNull() ? "" : r.AlbumInfo;
                        smallImageUrl = r.IssmallImageUrlNull() ? "" : r.smallImageUrl;
                        largeImageUrl = r.IslargeImageUrlNull() ? "" : r.largeImageUrl;
                        LogDebug.WriteLine(". used cached data lengths {0},{1},{2},{3}", summary.Length, info.Length, smallImageUrl.Length, largeImageUrl.Length);
                        // Jumps past both the web look-up and the cache write.
                        goto donelastfm;
                    }
                }
            }

            if (getFromCacheIfLessThanNDaysOld < 999)
            {
                LogDebug.WriteLine(". last.fm lookup");
                try
                {
                    GetLastFMAlbumData(Artist, Album, out summary, out info, out smallImageUrl, out largeImageUrl);
                    LogDebug.WriteLine(". got last.fm data lengths {0},{1},{2},{3}", summary.Length, info.Length, smallImageUrl.Length, largeImageUrl.Length);
                }
                catch (System.Threading.ThreadAbortException eta) { throw eta; }
                catch (Exception ex)
                {
                    LogDebug.WriteLine("GetAlbumData EXCEPTION: " + ex.Message);
                }

                // update stale or create new
                ReferenceDB.AlbumRow r = MyMusic.GetAlbumRow(AlbumKey);
                if (r != null)
                {
                    // update
                    LogDebug.WriteLine(". update the cached row");
                    // don't write if null - if subsequently we pick up the last.fm data, won't get flushed out
                    if (summary != "") r.AlbumSummary = summary;
                    if (info != "") r.AlbumInfo = info;
                    if (smallImageUrl != "") r.smallImageUrl = smallImageUrl;
                    if (largeImageUrl != "") r.largeImageUrl = largeImageUrl;
                    // The check date moves forward even when the look-up failed, so a failed album
                    // is not retried until the day count passes.
                    r.LastFMLastChecked = DateTime.Now;
                }
                else
                {
                    try
                    {
                        // insert new
                        LogDebug.WriteLine(". insert new cache row");
                        // A new row stores whatever came back, empty strings included.
                        ReferenceDB.AlbumRow newrow = MyMusic.ReferenceDatabase.Album.NewAlbumRow();
                        newrow.AlbumKey=AlbumKey;
                        newrow.AlbumSummary = summary;
                        newrow.AlbumInfo = info;
                        newrow.smallImageUrl = smallImageUrl;
                        newrow.largeImageUrl = largeImageUrl;
                        newrow.LastFMLastChecked = DateTime.Now;
                        MyMusic.ReferenceDatabase.Album.AddAlbumRow(newrow);
                    }
                    catch (Exception ex) { LogDebug.WriteLine("Error trying to write row: " + ex.Message); }
                }
            }

            donelastfm:
            summary = trimEnd(summary);
            info = trimEnd(info);
        }

        private static void GetLastFMAlbumData(
            string artistName,
            string albumName,
            out string albumSummary,
            out string albumInfo, out string smallImageUrl, out string largeImageUrl)
        {
            // Calls album.getinfo with the album name after StripTrailingBrackets. An empty reply
            // leaves all four outputs empty, and a reply that isn't valid XML throws to the
            // caller. Summary and content come from the first elements with those names anywhere
            // in the document.
            string url = string.Format("http://ws.audioscrobbler.com/2.0/?method=album.getinfo&artist={0}&album={1}&api_key={2}",
                Uri.EscapeDataString(artistName), Uri.EscapeDataString(albumName.StripTrailingBrackets()), api_key);
            string xml=WebStuff.GetWebContent(url);
            
            albumInfo = "";
            albumSummary = "";
            smallImageUrl = "";
            largeImageUrl = "";
            if (xml != "")
            {
                XmlDataDocument doc = new XmlDataDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml); //an exception will be thrown if xml document is not valid
                XmlNodeList nodes = doc.GetElementsByTagName("summary");
                if (nodes.Count > 0) albumSummary = nodes[0].InnerText;
                nodes = doc.GetElementsByTagName("content");
                if (nodes.Count > 0) albumInfo = nodes[0].InnerText;

                nodes = doc.GetElementsByTagName("image");
                // Images are picked by position among all image elements in document order: the
                // third as small and the fourth as large. Fewer than four leaves both empty.
                if (nodes.Count > 3)
                {
                    smallImageUrl = nodes[2].InnerText;
                    largeImageUrl = nodes[3].InnerText;
                }
            }
            albumInfo = trimEnd(albumInfo);
            albumSummary = trimEnd(albumSummary);
        }



        public static void GetLastFMArtistData(
            string artistName,
            out string summary, out string info, 
            out string smallImageUrl, out string largeImageUrl,
            int getFromCacheIfLessThanNDaysOld)
        {
            // Artist version of the same cache rule, keyed by MyMusic.ArtistKey in the Artist
            // table and storing summary, info and both image URLs on the artist row.
            string artistKey = MyMusic.ArtistKey(artistName);
            summary = "";
            info = "";
            smallImageUrl = "";
            largeImageUrl = "";
            LogDebug.WriteLine("GetLastFMArtistData for " + artistName + " days=" + getFromCacheIfLessThanNDaysOld);
            if (getFromCacheIfLessThanNDaysOld > 0)
            {
                //get from local db
                ReferenceDB.ArtistRow r = MyMusic.ReferenceDatabase.Artist.FindByArtistKey(artistKey);
                if (r != null && !r.IsLastFMLastCheckedNull())
                {
                    if (getFromCacheIfLessThanNDaysOld >= 999
                     || r.LastFMLastChecked > DateTime.Now.AddDays(-getFromCacheIfLessThanNDaysOld))
                    {
                        summary = r.IsArtistSummaryNull() ? "" : r.ArtistSummary;
                        info = r.IsArtistInfoNull() ? "" : r.ArtistInfo;
                        smallImageUrl = r.IssmallImageUrlNull() ? "" : r.smallImageUrl;
                        largeImageUrl = r.IslargeImageUrlNull() ? "" : r.largeImageUrl;
                        LogDebug.WriteLine(". used cached data lengths {0},{1},{2},{3}", summary.Length, info.Length, smallImageUrl.Length, largeImageUrl.Length);
                        goto donelastfm;
                    }
                }
            }

            if (getFromCacheIfLessThanNDaysOld < 999)
            {
                LogDebug.WriteLine(". last.fm lookup");
                try
                {
                    GetLastFMArtistData(artistName, out summary, out info, out smallImageUrl, out largeImageUrl);
                    LogDebug.WriteLine(". got last.fm data lengths {0},{1},{2},{3}", summary.Length, info.Length, smallImageUrl.Length, largeImageUrl.Length);
                }
                catch (System.Threading.ThreadAbortException eta) { throw eta; }
                catch (Exception ex)
                {
                    LogDebug.WriteLine("GetArtistData EXCEPTION: " + ex.Message);
                }

                // update stale or create new
                ReferenceDB.ArtistRow r = MyMusic.ReferenceDatabase.Artist.FindByArtistKey(artistKey);
                if (r != null)
                {
                    // update
                    LogDebug.WriteLine(". update the cached row");
                    if (summary != "") r.ArtistSummary = summary;
                    if (info != "") r.ArtistInfo = info;
                    if (smallImageUrl != "") r.smallImageUrl = smallImageUrl;
                    if (largeImageUrl != "") r.largeImageUrl = largeImageUrl;
                    // As for albums, the date moves forward even after a failed look-up.
                    r.LastFMLastChecked = DateTime.Now;
                }
                else
                {
                    try
                    {
                        // insert new
                        LogDebug.WriteLine(". insert new cache row");
                        ReferenceDB.ArtistRow newrow = MyMusic.ReferenceDatabase.Artist.NewArtistRow();
                        newrow.ArtistKey = artistKey;
                        // A new artist row also records the name exactly as given.
                        newrow.ArtistName = artistName;
                        newrow.ArtistSummary = summary;
                        newrow.ArtistInfo = info;
                        newrow.smallImageUrl = smallImageUrl;
                        newrow.largeImageUrl = largeImageUrl;
                        newrow.LastFMLastChecked = DateTime.Now;
                        MyMusic.ReferenceDatabase.Artist.AddArtistRow(newrow);
                    }
                    catch (Exception ex) { LogDebug.WriteLine("Error trying to write row: " + ex.Message); }
                }
            }

            donelastfm:
            summary = trimEnd(summary);
            info = trimEnd(info);
        }



        //old-last.fm guff at end of artist info
        private static string trimEnd(string info)
        {
            // Cuts everything from the last "User-contributed text " onward, then trailing spaces
            // and line breaks. "Bio text.\n\nUser-contributed text is available" becomes "Bio
            // text.". A null input throws.
            string s1 = info;
            int oldGuff = s1.LastIndexOf("User-contributed text ");
            if (oldGuff > -1) s1=s1.Substring(0, oldGuff);
            s1 = s1.TrimEnd(' ', '\n', '\r');
            return s1;
        }

        private static void GetLastFMArtistData(
            string artistName,
            out string artistSummary,
            out string artistInfo, out string smallImageUrl, out string largeImageUrl)
        {
            // The name goes into the URL path, with ampersands rewritten before escaping. " & "
            // becomes " and ", any other & becomes +, and the escaped %2B is turned back into +.
            // "Simon & Garfunkel" gives Simon%20and%20Garfunkel, and "A&B" gives A+B.
            string url = string.Format("http://ws.audioscrobbler.com/2.0/artist/{0}/info.xml",
                Uri.EscapeDataString(artistName.Replace(" & ", " and ").Replace("&", "+")).Replace("%2B", "+"));
            string artistRedirectLink = "";
            string xml=WebStuff.GetWebContent(url);
            
            artistInfo = "";
            artistSummary = "";
            smallImageUrl = "";
            largeImageUrl = "";
            if (xml!="")
            {
                XmlDataDocument doc = new XmlDataDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml); //an exception will be thrown if xml document is not valid
                XmlNodeList nodes = doc.GetElementsByTagName("summary");
                if (nodes.Count > 0) artistSummary = nodes[0].InnerText;
                nodes = doc.GetElementsByTagName("content");
                if (nodes.Count > 0) artistInfo = nodes[0].InnerText;

                // A summary that says the tag is incorrect and holds a link is treated as a
                // redirect. The last path segment of the link, unescaped, becomes the new artist
                // name, and the whole look-up repeats for it, replacing all four outputs.
                if (artistSummary.ToUpper().Contains("INCORRECT TAG") && artistSummary.Contains("<a href=\""))
                {
                    int iLink = artistSummary.IndexOf("<a href=\"");
                    int iLink2 = artistSummary.Substring(iLink+10).IndexOf("\"");
                    if (iLink2 > 1)
                    {
                        string[] sa = artistSummary.Substring(iLink+10, iLink2).Split('/');
                        artistRedirectLink = Uri.UnescapeDataString(sa[sa.Length-1]);
                    }
                }
                if (!String.IsNullOrEmpty(artistRedirectLink))
                {
                    GetLastFMArtistData(artistRedirectLink, out artistSummary, out artistInfo, out smallImageUrl, out largeImageUrl);
                }
                else
                {
                    nodes = doc.GetElementsByTagName("image");
                    // Artist images use the second and third image elements, one position earlier
                    // than the album look-up.
                    if (nodes.Count > 2)
                    {
                        smallImageUrl = nodes[1].InnerText;
                        largeImageUrl = nodes[2].InnerText;
                    }
                }
            }
            artistSummary = trimEnd(artistSummary);
            artistInfo = trimEnd(artistInfo);
        }



        public static string GetAvaxInfo(Album alb)
        {
            try
            {
                // Returns HTML text for the album taken from a web search page and cached in the
                // row's AvaxInfo. A row whose AvaxInfo is set, even to an empty string, is
                // answered without any web request. Any exception gives an empty string.
                string albumKey = alb.Id;
                LogDebug.WriteLine("GetAvaxInfo for " + albumKey);

                ReferenceDB.AlbumRow r = MyMusic.ReferenceDatabase.Album.FindByAlbumKey(albumKey);
                if (r != null && !r.IsAvaxInfoNull()) { return r.AvaxInfo; }

                // not cached, do web lookup
                string avaxA = "";

                StringBuilder searchTerms = new StringBuilder();
                // Artist names have the item separator and spaces turned into + for the query
                // string. The other contributors are appended straight after them.
                searchTerms.Append(alb.TitledArtists.Replace(MyMusic.ItemSeparator[0].ToString(), "+").Replace(" ", "+"));
                searchTerms.Append(alb.OtherContributors.Replace(MyMusic.ItemSeparator[0].ToString(), "+").Replace(" ", "+"));

                // first try titled artists and other contributors, then titled artists only
                string searchStr = string.Format("http://avaxsearch.com/avaxhome_search?q={0}&commit=Go", searchTerms.ToString().TrimStart('+')+"+"+ alb.Name.Replace(" ", "+"));
                string searchPage = WebStuff.GetWebContent(searchStr);
                int ir = searchPage.IndexOf("class=\"details\">Details</a>");
                // A second, artists-only query is made only when the first finds no result and
                // other contributors were included.
                if (ir == -1 && !string.IsNullOrEmpty(alb.OtherContributors)) // try titled artists only
                {
                    searchTerms.Clear();
                    searchTerms.Append(alb.TitledArtists.Replace(MyMusic.ItemSeparator[0].ToString(), "+").Replace(" ", "+"));

                    searchStr = string.Format("http://avaxsearch.com/avaxhome_search?q={0}&commit=Go", searchTerms.ToString().TrimStart('+') + "+" + alb.Name.Replace(" ", "+"));
                    searchPage = WebStuff.GetWebContent(searchStr);
                    ir = searchPage.IndexOf("class=\"details\">Details</a>");
                }
                // ir above 1 requires the marker to be found past the first two characters of the
                // page.
                if (ir > 1)
                {
                    // The detail link is the last href= before the Details marker. The slice
                    // starts after href=" (six characters) and ends two characters before the
                    // marker.
                    int ia = searchPage.Substring(0, ir).LastIndexOf("href=");
                    if (ia > 1 && ia < ir)
                    {
                        string linkA = searchPage.Substring(ia + 6, ir - ia - 8);

                        string detailPage = WebStuff.GetWebContent(linkA);
                        ia = detailPage.IndexOf("<div class='title'");
                        // Both offsets are relative to the title div, so they double as the length
                        // of the slice taken below. The spoiler div is used when there is no
                        // actions div or when the spoiler comes first.
                        int actionsIndex = detailPage.Substring(ia).IndexOf("<div class='actions");
                        int spoilerIndex = detailPage.Substring(ia).IndexOf("<div class=\"spoiler"); // extra stuff check here if not found other div
                        if (actionsIndex == -1 || (spoilerIndex < actionsIndex && spoilerIndex != -1)) actionsIndex = spoilerIndex;
                        if (ia > 0 && actionsIndex > 0)
                        {
                            // Tags are stripped from the slice, and a link to the detail page,
                            // routed through ClickLinkExternal, is appended.
                            avaxA = HtmlRemoval.StripTagsRegexCompiled(detailPage.Substring(ia, actionsIndex)) + "<a onClick=\"ClickLinkExternal(this)\" class='externalLink' href='" + linkA + "'>AvaxHome Page</a>";
                        }
                    }
                }
                // The result is stored only on an existing row; with no row nothing is cached, and
                // each call searches again.
                if (r != null)
                {
                    // update
                    LogDebug.WriteLine(". update the cached row");
                    r.AvaxInfo = avaxA;
                }
                return avaxA;
            }
            catch{}

            return "";
        }

        static string normalise(string x)
        {
            try
            {
                // Reduces text to ASCII for the Amazon query: it is encoded with code page 1251
                // and decoded as ASCII, so ASCII characters come back unchanged and every byte
                // above 127 becomes '?'. Null or empty gives an empty string, and if the code page
                // can't be obtained the input is returned unchanged.
                if (String.IsNullOrEmpty(x)) return "";
                byte[] b = Encoding.GetEncoding(1251).GetBytes(x);
                string t = Encoding.ASCII.GetString(b);

                return t;
            }
            catch { return x; }
        }

        static Image GetImageFromURL(string url)
        {
            // Downloads the URL synchronously and decodes it as a bitmap. Network or image errors
            // throw to the caller, which in GetCover means a null cover.
            WebClient client = new WebClient();
            System.IO.Stream httpStream = client.OpenRead(url);

            // the bitmap reads its stream for as long as it lives, so it gets a copy in memory
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            httpStream.CopyTo(memoryStream);
            Bitmap bitmap = new Bitmap(memoryStream);

            // Only the network stream is closed here.
            httpStream.Close();
            return bitmap;

        }

        static DateTime lastLookup = DateTime.Now.Subtract(new TimeSpan(0, 0, 2));

        public static void CheckCacheCopied(string cvname, Album a, bool force)
        {
            try
            {
                // Copies a cached cover to musoCover.jpg in the album's root folder, and only when
                // the CopyArt setting is on. Without force, an existing folder copy is left alone;
                // with force it is overwritten. Albums with neither artist nor name get no copy.
                // Errors, such as a read-only folder, are swallowed.
                if (MyMusic.CopyArt)
                {
                    string rootFolder = a.RootFolder();
                    string folderCoverPath = Path.Combine(rootFolder, "musoCover.jpg");
                    // hack for idls
                    if (string.IsNullOrEmpty(a.TitledArtists) && string.IsNullOrEmpty(a.Name)) folderCoverPath = "";
                    if (folderCoverPath != "")
                    {
                        if (force || !File.Exists(folderCoverPath)) File.Copy(cvname, folderCoverPath, true);
                    }
                }
            }
            catch { }

        }

        private static void wait1Second()
        {
        }



    }
}
