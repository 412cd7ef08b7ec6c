/*
 * Loads files embedded in the assembly and hands them out as strings, byte arrays or bitmaps.
 * Every property calls one of three loaders, and each of those opens the named resource through
 * Open. Nothing is cached, so each property read loads the resource again and returns a new
 * object.
 */
using System.Drawing;
using System.IO;

namespace MP3db.Properties
{
    /// <summary>
    /// The page templates, style sheets, scripts and images that HTMLGenerator writes into the html
    /// folder, embedded from src/Resources (see MP3db.csproj). Templates point at themes/Light/,
    /// which HTMLGenerator.embedTheme rewrites for the current theme.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The file name is appended to a fixed prefix, so "skel.html" becomes
        /// "MP3db.Resources.skel.html". A name with no matching resource gives a null stream, and
        /// every caller then fails.
        /// </summary>
        private static Stream Open(string name)
        {
            return typeof(Resources).Assembly.GetManifestResourceStream("MP3db.Resources." + name);
        }

        /// <summary>
        /// Disposing the reader also closes the resource stream it wraps.
        /// </summary>
        private static string Text(string name)
        {
            using (StreamReader sr = new StreamReader(Open(name)))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// The data is copied into a MemoryStream so the resource stream can be closed as soon as
        /// the array is returned.
        /// </summary>
        private static byte[] Bytes(string name)
        {
            using (Stream s = Open(name))
            {
                MemoryStream ms = new MemoryStream();
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The stream is not disposed here, because a Bitmap built from a stream may keep reading
        /// it for as long as the bitmap lives.
        /// </summary>
        private static Bitmap Image(string name)
        {
            return new Bitmap(Open(name));
        }

        // pages
        internal static string skel_html { get { return Text("skel.html"); } }
        internal static string skel_hdr_html { get { return Text("skel_hdr.html"); } }
        internal static string stats_html { get { return Text("stats.html"); } }
        internal static string artist_html { get { return Text("artist.html"); } }
        internal static string track_html { get { return Text("track.html"); } }
        internal static string album_html { get { return Text("album.html"); } }
        internal static string wait_html { get { return Text("wait.html"); } }
        internal static string welcome_html { get { return Text("welcome.html"); } }

        // style sheets
        internal static string albums_css { get { return Text("albums.css"); } }
        internal static string album_css { get { return Text("album.css"); } }
        internal static string artist_css { get { return Text("artist.css"); } }
        internal static string track_css { get { return Text("track.css"); } }
        internal static string base_css { get { return Text("base.css"); } }
        internal static string welcome_css { get { return Text("welcome.css"); } }

        // scripts
        internal static string albums_js { get { return Text("albums.js"); } }
        internal static string album_js { get { return Text("album.js"); } }
        internal static string track_js { get { return Text("track.js"); } }
        internal static string cookies_js { get { return Text("cookies.js"); } }
        internal static string zoom_js { get { return Text("zoom.js"); } }
        /// <summary>
        /// jQuery 1.7.2 as the npm registry serves it (package jquery@1.7.2, its jquery.js: the
        /// package holds no minified file).
        /// </summary>
        internal static string jquery_1_7_2_min { get { return Text("jquery.js"); } }

        // cursor and images
        internal static byte[] zoom_cur { get { return Bytes("zoom.cur"); } }
        /// <summary>
        /// Each read returns a new Bitmap, which the caller owns and should dispose.
        /// </summary>
        internal static Bitmap muso { get { return Image("muso.png"); } }
        internal static Bitmap external { get { return Image("external.png"); } }
        internal static Bitmap c1 { get { return Image("c1.png"); } }
        internal static Bitmap c2 { get { return Image("c2.png"); } }
        internal static Bitmap c3 { get { return Image("c3.png"); } }
    }
}
