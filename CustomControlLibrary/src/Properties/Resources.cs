/*
 * Loads the library's PNG images from the assembly's manifest resources, one property per image,
 * reading the stream afresh on every access.
 */
using System.Drawing;

namespace CustomControlLibrary.Properties
{
    /// <summary>
    /// The library's bitmaps, embedded from src/Properties/Images (see CustomControlLibrary.csproj).
    /// Each call returns a new Bitmap.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Load(string name)
        {
            // The resource name is "CustomControlLibrary.Images." + name + ".png". An unknown name
            // yields no stream, and constructing the Bitmap then throws. The stream is left open,
            // as GDI+ needs for a bitmap built from a stream.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("CustomControlLibrary.Images." + name + ".png"));
        }

        internal static Bitmap minus { get { return Load("minus"); } }
        internal static Bitmap plus { get { return Load("plus"); } }
        internal static Bitmap full_star { get { return Load("full_star"); } }
        internal static Bitmap half_star { get { return Load("half_star"); } }
        internal static Bitmap empty_star { get { return Load("empty_star"); } }
        internal static Bitmap ptr { get { return Load("ptr"); } }
    }
}
