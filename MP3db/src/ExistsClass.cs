using System.IO;

namespace MP3db
{
    /// <summary>
    /// File existence check used by MyMusic before a track row is added or an image moved.
    /// </summary>
    public class ExistsClass
    {
        public bool FileExists(string path)
        {
            return File.Exists(path);
        }
    }
}
