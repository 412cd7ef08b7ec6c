using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Windows.Forms;
using System.IO;

using MP3db;

namespace AlbumBrowser
{
    /// <summary>
    /// RunInstaller(true) lets the installation tools find and run this class during setup; without
    /// it the shared folder is never recorded.
    /// </summary>
    [RunInstaller(true)]
    public class InstallMe : System.Configuration.Install.Installer
    {
        private System.ComponentModel.Container components = null;

        public InstallMe()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }

        public override void Install(IDictionary stateSaver)
        {
            // This code is run when (and only when) the user installs the Muso plugin
            try
            {   // records the shared music folder in muso.ini beside the installed assembly
                // FileInfo - DirectoryName is the parent folder
                FileInfo inf = new FileInfo(Context.Parameters["assemblypath"]);

                // The ini file sits beside the installed assembly, so the path comes from the
                // "assemblypath" parameter the installer passes in.
                CustomFunctions.IniReader ir = new
                    CustomFunctions.IniReader(Path.Combine(inf.DirectoryName, "muso.ini"));

                // An existing non-empty value is left untouched, so reinstalling keeps the user's
                // chosen folder; only a missing or empty entry gets the default.
                if (ir.ReadString("Settings", "sharedFolder", "") == "")
                {
                    // use the default shared folder
                    ir.Write("Settings", "sharedFolder", MyMusic.DefaultSharedMusoFolder);
                }
            }
            catch (Exception ex)
            {
                // log this error
                CustomFunctions.LogDebug.WriteLine("Install fail: " + ex.Message);

                // user needs to know there's a problem and *not* continue with installation
                throw new Exception("Sorry, the installation failed: " + ex.Message);
            }

            // This is reached only when the settings step succeeded, since the catch rethrows and
            // stops the installation first.
            base.Install(stateSaver);
        }

        public override void Uninstall(IDictionary savedState)
        {
            // This code is run only when the user uninstalls your application

            base.Uninstall(savedState);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
