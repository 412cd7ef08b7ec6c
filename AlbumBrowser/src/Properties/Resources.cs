using System.Drawing;
using System.IO;

namespace AlbumBrowser.Properties
{
    /// <summary>
    /// The program's images and texts, embedded from src/Resources (see AlbumBrowser.csproj).
    /// Each call returns a new object.
    /// </summary>
    internal static class Resources
    {
        private static Stream Open(string name)
        {
            return typeof(Resources).Assembly.GetManifestResourceStream("AlbumBrowser.Resources." + name);
        }

        private static Bitmap LoadImage(string name)
        {
            return new Bitmap(Open(name));
        }

        /// <summary>
        /// The purchase button for a one year licence (written beside buynow.html as 1y.png).
        /// </summary>
        internal static Bitmap _1y { get { return LoadImage("1y.png"); } }

        /// <summary>
        /// The purchase button for a nine year licence (written beside buynow.html as 9y.png).
        /// </summary>
        internal static Bitmap _9y { get { return LoadImage("9y.png"); } }

        /// <summary>
        /// The purchase page: x.xx stands for the version and NNNNNNNN for the machine id.
        /// </summary>
        internal static string buynow
        {
            get
            {
                using (StreamReader sr = new StreamReader(Open("buynow.html")))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// The splash screen's picture.
        /// </summary>
        internal static Bitmap muso { get { return LoadImage("muso.png"); } }

        /// <summary>
        /// The icon of the program's windows.
        /// </summary>
        internal static Icon muso_icon { get { return new Icon(Open("muso.ico")); } }

        internal static Bitmap tag8 { get { return LoadImage("tag8.png"); } }

        internal static Bitmap tag17 { get { return LoadImage("tag17.png"); } }
    }
}
