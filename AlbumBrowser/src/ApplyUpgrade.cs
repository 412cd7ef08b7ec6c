using System;
using System.Windows.Forms;
using CustomFunctions;
using MP3db;

namespace AlbumBrowser
{
    /// <summary>
    /// Shown at the first start of a new version of muso: the album thumbnails are made again
    /// in the new version's style. The MP3db setting lastVersion holds the version of the last
    /// run (HTMLGenerator records the new version when the main window starts).
    /// </summary>
    public partial class ApplyUpgrade : Form
    {
        public ApplyUpgrade()
        {
            InitializeComponent();
            Icon = Properties.Resources.muso_icon;
        }

        /// <summary>
        /// True when an earlier version of muso ran here before (a new installation has no
        /// lastVersion yet and nothing to upgrade).
        /// </summary>
        public static bool NeedsUpgrade()
        {
            string lastVersion = MP3db.Properties.Settings.Default.lastVersion;
            return lastVersion != "0.0.0.0" && lastVersion != MyMusic.Version;
        }

        public void DoApplyUpgrade()
        {
            LogDebug.WriteLine("ApplyUpgrade from " + MP3db.Properties.Settings.Default.lastVersion + " to " + MyMusic.Version);
            status.Text = "Upgrading to muso " + MyMusic.Version + ": loading the library";
            Application.DoEvents();
            // the thumbnails are made from the library's albums, in the size and style of the settings
            BrowserForm.ApplySettings();
            BrowserForm.LoadLibrary();
            if (!MyMusic.InitAbort)
            {
                AlbumDataManager.RegenPercentCompleted += AlbumDataManager_RegenPercentCompleted;
                try
                {
                    AlbumDataManager.RegenerateAllThumbnails();
                }
                finally
                {
                    AlbumDataManager.RegenPercentCompleted -= AlbumDataManager_RegenPercentCompleted;
                }
                MyMusic.SaveReferenceDB();
            }
            Close();
        }

        private void AlbumDataManager_RegenPercentCompleted(object sender, ProgressEventArgs e)
        {
            progress.Value = Math.Max(0, Math.Min(100, e.percentComplete));
            status.Text = e.statusMsg;
            Application.DoEvents();
        }
    }
}
