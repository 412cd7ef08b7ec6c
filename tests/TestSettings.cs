using System;
using System.IO;
using Xunit;

// MyMusic, HTMLGenerator and AlbumDataManager keep the library in static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    /// <summary>Marks the test run's module initializer (the attribute is not in .NET Framework 4.8).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
    /// <summary>
    /// The test run has its own music folder, so that nothing lands in the user's: the personal
    /// library, the shared folder by default and the SqueezeCenter playlists are all under it.
    /// </summary>
    static class TestMusicFolder
    {
        public static readonly string Music = AudioFiles.TempDir("music");

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            Environment.SetEnvironmentVariable("XDG_MUSIC_DIR", Music);
            MP3db.MyMusic.SharedMusoFolder = Path.Combine(Music, "muso");
        }
    }
}
