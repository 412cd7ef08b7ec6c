/*
 * Each instance prepares the shared catalogue and theme folders and refreshes the standard themes,
 * so construction does file I/O. ProcessXml needs the catalogue XML at XmlPath to exist already.
 * It picks a theme, falling back to the first one GetThemes lists, and copies its files beside the
 * page. It then walks the Artist elements once, building the letter index and the body together,
 * and wraps both in the page head. MakeTracks renders each album's track groupings. Text reads
 * absent children as "", so missing elements drop out instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using CustomFunctions;
using CustomControlLibrary;
using MP3db;

namespace CatGen
{
    /// <summary>
    /// The music catalogue: HTMLGenerator.WriteXml writes the catalogue XML to XmlPath, and
    /// ProcessXml turns it into catalog.html in CatalagFolder (the catalogue folder under the
    /// shared data folder). The page takes its look from a theme: a folder of catalog_themes
    /// (beside the catalogue folder) holding catalog.css and any images it uses, copied into the
    /// catalogue folder with the page. The standard themes ship beside the program in
    /// catalog_themes and are copied over the shared ones when the program's copy is newer.
    /// The XML's text is already prepared for HTML (WriteXml's htEncode) and is written as it is.
    /// </summary>
    public class GenerateCatalog
    {
        /// <summary>
        /// Used in the XML file name and in the generator meta tag.
        /// </summary>
        string app;
        bool copyImages;
        bool verbose;
        /// <summary>
        /// When set, nl is empty and the whole page is written on one line.
        /// </summary>
        bool optimiseForWeb;
        string catalogFolder;
        string themesFolder;

        public GenerateCatalog(string app, bool copyImages, bool verbose, bool optimiseForWeb)
        {
            this.app = app;
            this.copyImages = copyImages;
            this.verbose = verbose;
            this.optimiseForWeb = optimiseForWeb;
            // Both folders sit under the shared data folder; CreateDirectory does nothing when
            // they already exist.
            catalogFolder = Path.Combine(MyMusic.SharedMusoFolder, "catalog");
            themesFolder = Path.Combine(MyMusic.SharedMusoFolder, "catalog_themes");
            Directory.CreateDirectory(catalogFolder);
            Directory.CreateDirectory(themesFolder);
            // The program's own copy lives under the executable's base folder, and InstallThemes
            // returns at once when it is missing.
            InstallThemes(new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog_themes")), new DirectoryInfo(themesFolder));
        }

        public string CatalagFolder
        {
            get { return catalogFolder; }
        }

        public string XmlPath
        {
            // For app "muso" this is muso_catalog.xml inside the catalogue folder.
            get { return Path.Combine(catalogFolder, app + "_catalog.xml"); }
        }

        /// <summary>
        /// The names of the themes in catalog_themes (one folder each).
        /// </summary>
        public List<string> GetThemes()
        {
            List<string> themes = new List<string>();
            foreach (DirectoryInfo di in new DirectoryInfo(themesFolder).GetDirectories())
            {
                // Only folders holding catalog.css count as themes. The culture-ordered sort
                // decides which one is themes[0], the fallback ProcessXml uses.
                if (File.Exists(Path.Combine(di.FullName, "catalog.css")))
                    themes.Add(di.Name);
            }
            themes.Sort();
            return themes;
        }

        /// <summary>
        /// The address the catalogue uses for an image: a web address as it is; a local file copied
        /// into the catalogue's images folder when images are copied, else its file address.
        /// </summary>
        public string imgUrl(string pathOrUrl)
        {
            if (pathOrUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || pathOrUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return pathOrUrl;
            if (!copyImages)
                return new Uri(Path.GetFullPath(pathOrUrl)).AbsoluteUri;
            string imagesFolder = Path.Combine(catalogFolder, "images");
            Directory.CreateDirectory(imagesFolder);
            // Only the file name is kept, so images with the same name from different folders
            // share one target and the last copy wins.
            string name = Path.GetFileName(pathOrUrl);
            try
            {
                File.Copy(pathOrUrl, Path.Combine(imagesFolder, name), true);
            }
            catch (Exception ex)
            {
                // A failed copy is only logged; the relative address is still returned, so the
                // page may point at a file that is not there.
                LogDebug.WriteLine("Catalog image {0}: {1}", pathOrUrl, ex.Message);
            }
            // The name is percent-escaped for the address: "my cover.jpg" gives
            // images/my%20cover.jpg.
            return "images/" + Uri.EscapeDataString(name);
        }

        /// <summary>
        /// Writes catalog.html from the catalogue XML with the parts chosen (an existing page is
        /// kept unless overwrite is set). With jsIndex the letter index shows one letter's artists
        /// at a time, otherwise it links to the first artist of each letter; optimised for the web,
        /// the page is written without line breaks.
        /// </summary>
        public void ProcessXml(bool classical, bool jsIndex, bool artistImage, bool albumInfo, bool covers, bool tracks,
            bool ratings, bool oneTrackPerLine, bool shorterInfo, string title, string theme, bool overwrite)
        {
            string htmlPath = Path.Combine(catalogFolder, "catalog.html");
            // Checked before the XML is read, so an existing page with overwrite off costs no
            // parsing.
            if (File.Exists(htmlPath) && !overwrite)
                return;
            XmlDocument doc = new XmlDocument();
            // Load throws if the catalogue XML has not been written yet, and nothing here catches
            // it.
            doc.Load(XmlPath);

            // the theme's files go with the page
            DirectoryInfo themeDir = new DirectoryInfo(Path.Combine(themesFolder, theme ?? ""));
            // The theme ?? "" above keeps Path.Combine from failing on null. An unknown or empty
            // name falls back to the first theme, and with no themes at all the page still links
            // catalog.css though none is copied.
            if (string.IsNullOrEmpty(theme) || !themeDir.Exists)
            {
                List<string> themes = GetThemes();
                themeDir = themes.Count > 0 ? new DirectoryInfo(Path.Combine(themesFolder, themes[0])) : null;
            }
            if (themeDir != null)
                CopyUtility.CopyAllFiles(themeDir, new DirectoryInfo(catalogFolder), true);

            string nl = optimiseForWeb ? "" : "\n";
            StringBuilder index = new StringBuilder();
            StringBuilder body = new StringBuilder();
            // The letters list keeps groups in first-seen order, which becomes the order of the
            // index links.
            List<string> letters = new List<string>();
            int artists = 0;
            foreach (XmlElement artist in doc.SelectNodes("/Catalog/Artist"))
            {
                artists++;
                // An index link and anchor are made only the first time a group is seen, so the
                // XML must list each group's artists together for the anchor to lead to the whole
                // group.
                string letter = artist.GetAttribute("group");
                // The group_ class is what the showGroup script matches to hide or show artists.
                body.AppendFormat("<div class='artist group_{0}' id='{1}'>", letter, artist.GetAttribute("id"));
                if (!letters.Contains(letter))
                {
                    letters.Add(letter);
                    if (jsIndex)
                        index.AppendFormat("<a href='#' onclick=\"return showGroup('{0}');\">{0}</a> ", letter);
                    else
                    {
                        index.AppendFormat("<a href='#group_{0}'>{0}</a> ", letter);
                        // Without the script, the anchor is placed inside the group's first artist
                        // div for the index link to jump to.
                        body.AppendFormat("<a name='group_{0}'></a>", letter);
                    }
                }
                body.Append(nl);

                // A classical example: birth 1685, death 1750 and country Germany give "
                // (1685-1750, Germany)". With only a country the result is " (Germany)", and with
                // none of the three the span is left out.
                string dates = "";
                if (classical)
                {
                    dates = artist.GetAttribute("birth");
                    if (artist.GetAttribute("death") != "")
                        dates += "-" + artist.GetAttribute("death");
                    if (artist.GetAttribute("country") != "")
                        dates += (dates != "" ? ", " : "") + artist.GetAttribute("country");
                    if (dates != "")
                        dates = string.Format(" <span class='dates'>({0})</span>", dates);
                }
                body.AppendFormat("<h2 class='artistName'>{0}{1}</h2>{2}", Text(artist, "Name"), dates, nl);
                if (artistImage && Text(artist, "Image") != "")
                    body.AppendFormat("<img class='artistImage' src='{0}' alt=''>{1}", Text(artist, "Image"), nl);
                // The full biography is used unless shorter info is asked for or the full text is
                // empty; album summaries below follow the same rule.
                string bio = shorterInfo || Text(artist, "FullBio") == "" ? Text(artist, "Bio") : Text(artist, "FullBio");
                if (bio != "")
                    body.AppendFormat("<div class='bio'>{0}</div>{1}", bio, nl);

                foreach (XmlElement album in artist.SelectNodes("Album"))
                {
                    body.AppendFormat("<div class='album {0} {1}'>{2}", album.GetAttribute("albumCategory"), album.GetAttribute("categoryForArtist"), nl);
                    if (covers && Text(album, "Image") != "")
                        body.AppendFormat("<img class='cover' src='{0}' alt=''>{1}", Text(album, "Image"), nl);
                    body.AppendFormat("<div class='albumTitle'><span class='albumName'>{0}</span>", Text(album, "Name"));
                    if (Text(album, "Year") != "")
                        body.AppendFormat(" <span class='year'>({0})</span>", Text(album, "Year"));
                    if (Text(album, "AlbumContributors") != "")
                        body.AppendFormat(" <span class='contributors'>{0}</span>", Text(album, "AlbumContributors"));
                    body.Append("</div>" + nl);
                    if (albumInfo)
                    {
                        string info = shorterInfo || Text(album, "FullSummary") == "" ? Text(album, "Summary") : Text(album, "FullSummary");
                        if (info != "")
                            body.AppendFormat("<div class='summary'>{0}</div>{1}", info, nl);
                    }
                    if (tracks)
                        body.Append(MakeTracks(album, ratings, oneTrackPerLine, nl));
                    body.Append("</div>" + nl);
                }
                body.Append("</div>" + nl);
            }
            // The All link calls showGroup with an empty group, which shows every artist.
            if (jsIndex)
                index.Append("<a href='#' onclick=\"return showGroup('');\">All</a>");

            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html>" + nl + "<html>" + nl + "<head>" + nl);
            html.Append("<meta http-equiv='Content-Type' content='text/html; charset=utf-8'>" + nl);
            html.AppendFormat("<meta name='generator' content='{0}'>{1}", app, nl);
            html.AppendFormat("<title>{0}</title>{1}", title, nl);
            html.Append("<link rel='stylesheet' type='text/css' href='catalog.css'>" + nl);
            if (jsIndex)
            {
                html.Append("<script type='text/javascript'>" + nl);
                // The script pads className with spaces so group_A does not match group_AB. It
                // returns false so the '#' href is not followed.
                html.Append("function showGroup(g) { var d = document.getElementsByTagName('div'); " +
                    "for (var i = 0; i < d.length; i++) if ((' ' + d[i].className + ' ').indexOf(' artist ') > -1) " +
                    "d[i].style.display = (g == '' || (' ' + d[i].className + ' ').indexOf(' group_' + g + ' ') > -1) ? '' : 'none'; return false; }" + nl);
                html.Append("</script>" + nl);
            }
            html.Append("</head>" + nl + "<body>" + nl);
            html.AppendFormat("<h1 id='catalogTitle'>{0}</h1>{1}", title, nl);
            html.AppendFormat("<div id='index'>{0}</div>{1}", index, nl);
            // In this format {0} is nl and {1} is the body, so the catalog div opens and closes on
            // its own lines when line breaks are used.
            html.AppendFormat("<div id='catalog'>{0}{1}</div>{0}", nl, body);
            html.Append("</body>" + nl + "</html>" + nl);
            File.WriteAllText(htmlPath, html.ToString(), Encoding.UTF8);
            if (verbose)
                LogDebug.WriteLine("Catalog {0}: {1} artists from {2}", htmlPath, artists, XmlPath);
        }

        /// <summary>
        /// Builds one grouping div per Tracks/Grouping element, with an optional disc label and
        /// header. Its tracks follow either as one div each or as inline spans separated by "; ".
        /// </summary>
        private string MakeTracks(XmlElement album, bool ratings, bool oneTrackPerLine, string nl)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<div class='tracks'>" + nl);
            foreach (XmlElement grouping in album.SelectNodes("Tracks/Grouping"))
            {
                sb.Append("<div class='grouping'>");
                if (grouping.GetAttribute("disc") != "")
                    sb.AppendFormat("<div class='disc'>Disc {0}</div>", grouping.GetAttribute("disc"));
                if (grouping.GetAttribute("header") != "")
                    sb.AppendFormat("<div class='groupHeader'>{0}</div>", grouping.GetAttribute("header"));
                sb.Append(nl);
                int n = 0;
                foreach (XmlElement track in grouping.SelectNodes("Track"))
                {
                    // The test n++ > 0 is false only for the first track, so three tracks give "A;
                    // B; C".
                    if (!oneTrackPerLine && n++ > 0)
                        sb.Append("; ");
                    sb.Append(oneTrackPerLine ? "<div class='track'>" : "<span class='track'>");
                    if (Text(track, "TrackNumber") != "")
                        sb.AppendFormat("<span class='trackNumber'>{0}</span> ", Text(track, "TrackNumber"));
                    if (Text(track, "Contributor") != "")
                        sb.AppendFormat("<span class='contributor'>{0}</span>: ", Text(track, "Contributor"));
                    sb.AppendFormat("<span class='trackName'>{0}</span>", Text(track, "Name"));
                    if (ratings && Text(track, "Rating") != "")
                        sb.AppendFormat(" <span class='rating'>{0}</span>", Text(track, "Rating"));
                    sb.Append(oneTrackPerLine ? "</div>" + nl : "</span>");
                }
                // In inline mode the line break is added once, after the last track and before the
                // grouping closes.
                sb.Append((oneTrackPerLine ? "" : nl) + "</div>" + nl);
            }
            sb.Append("</div>" + nl);
            return sb.ToString();
        }

        private static string Text(XmlElement e, string child)
        {
            // SelectSingleNode treats child as an XPath relative to e, and InnerText joins all the
            // text below the node it finds.
            XmlNode n = e.SelectSingleNode(child);
            return n == null ? "" : n.InnerText;
        }

        /// <summary>
        /// Copies the standard themes shipped with the program where the shared copy is missing
        /// or older.
        /// </summary>
        private static void InstallThemes(DirectoryInfo from, DirectoryInfo to)
        {
            // Nothing is installed when the program ships no themes.
            if (!from.Exists)
                return;
            to.Create();
            foreach (FileInfo fi in from.GetFiles())
            {
                FileInfo dest = new FileInfo(Path.Combine(to.FullName, fi.Name));
                // Times are compared in UTC. A missing file, or one older than the program's copy,
                // is replaced. A shared file with the same time or a newer one is kept, so later
                // edits there survive until the program's copy changes.
                if (!dest.Exists || dest.LastWriteTimeUtc < fi.LastWriteTimeUtc)
                    fi.CopyTo(dest.FullName, true);
            }
            // The recursion carries subfolders too, such as a theme's image folder.
            foreach (DirectoryInfo di in from.GetDirectories())
                InstallThemes(di, new DirectoryInfo(Path.Combine(to.FullName, di.Name)));
        }
    }
}
