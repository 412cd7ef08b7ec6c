using System;
using System.Windows.Forms;
using System.IO;
using CustomFunctions;
using System.ComponentModel;
using MP3db;
using MySecurity;
using AlbumBrowser.Properties;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Reflection;

namespace AlbumBrowser {
    static class Program {
        public static DateTime Expiry = DateTime.MinValue;
        public static bool TrialMode = false;
        public static bool Licenced = false;
        public static string bannedList = "";
        /// <summary>
        /// Captured once at startup; every expiry comparison below uses this value rather than the
        /// live clock.
        /// </summary>
        public static DateTime Now = DateTime.Now;
        public static string LicenceKey;
        public static string MachineID;
        public static string Email;
        public static SplashScreen splash = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] argv) {
            if (argv.Length > 0 && argv[0].ToLower().StartsWith("/u=")) {
                // we come here if muso is not running
                // we are only here to uninstall the old version because of an upgrade
                string uninstallString = argv[0].Split('=')[1];
                
                string systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
                // msiexec /x removes the given product and /qr runs it with reduced UI; this
                // process exits at once without waiting for it.
                ProcessStartInfo si = new ProcessStartInfo(systemFolder + "\\msiexec.exe", "/x " + uninstallString + " /qr");
                System.Diagnostics.Process.Start(si);
                return;
            }
            // A "/restart" launch skips the single-copy check, so it carries on even while another
            // AlbumBrowser process still exists.
            if (! (argv.Length > 0 && argv[0] == "/restart")) {
                // GetProcessesByName includes this process, so a count above one means another
                // AlbumBrowser copy is already running.
                bool muso_already_running = (System.Diagnostics.Process.GetProcessesByName("AlbumBrowser").Length > 1);
                if (muso_already_running) {
                    LogDebug.WriteLine(". muso already open - EXIT");
                    return;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try {
                LogDebug.WriteLine("Check for Upgrade");
                // If this is the first time the newly installed application has run, do an update.
                if (Settings.Default.UpgradeSettings)
                {
                    LogDebug.WriteLine("Upgrade Settings");
                    // Upgrade pulls values from the previous version's settings. The flag is
                    // cleared and saved only after that succeeds, so a failed migration is
                    // attempted again on the next start.
                    Settings.Default.Upgrade();
                    Settings.Default.UpgradeSettings = false;
                    Settings.Default.Save();
                    LogDebug.WriteLine("Upgraded Settings");
                }
            } catch (Exception ex) {
                LogDebug.WriteLine("Exception in upgrading settings " + ex.Message);
                MessageBox.Show("There has been a problem in migrating your settings to the new version of muso (as detailed below). You may find you have to configure your options again - apologies for the inconvenience.\n\n" + ex.Message, "Upgrade alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (Settings.Default.showSplash) {
                LogDebug.WriteLine("Show Splash Screen");
                splash = new SplashScreen();
                splash.Show();
                splash.Focus();
            }
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            // check for availability of shared folder which will contain index and config
            // the shared folder is stored in muso.ini in the install folder
            IniReader iniReader = new IniReader(Path.Combine(Environment.CurrentDirectory, "muso.ini"));
            string sharedFolder = iniReader.ReadString("Settings", "sharedFolder", "");
            if (sharedFolder != "") {
                MyMusic.SharedMusoFolder = sharedFolder;
            }

            if (argv.Length > 0 && argv[0].ToLower() == "debug") {
                string dest = MyMusic.SharedMusoFolder;

                string logFile = Path.Combine(dest, "muso.log");
                // Mono cannot open a folder through the shell: the log is written all the same.
                try { Process.Start(dest); } catch (System.ComponentModel.Win32Exception) { }
                try {
                    LogDebug.ShowElapsed = true;

                    // start debug log file
                    LogDebug.TraceFileOn(logFile, false);
                } catch (Exception) {
                    logFile = Path.Combine(dest, "muso_" + Environment.UserName + ".log");
                    LogDebug.TraceFileOn(logFile, false);
                }
                LogDebug.WriteLine("muso version " + MyMusic.Version);
                LogDebug.WriteLine("Started " + Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString());
                SlimServer.SlimServerAPI.debugLevel = 3;
            }
            LogDebug.WriteLine("Licencing");

            // default to true
            Licenced = true;

            MachineID = Encryption.GetMachineID();
            LogDebug.WriteLine("Machine ID: " + MachineID);
            
            Email = Encryption.GetEmail();
            if (!String.IsNullOrEmpty(Email) && Email.Length > 5) {
                LogDebug.WriteLine("Email: " + Email.Substring(0, 2) + new string('*', Email.Length - 2));
            } else {
                LogDebug.WriteLine("Email: " + Email);
            }
            Expiry = Encryption.GetExpiry();
            LogDebug.WriteLine("Expiry: " + Expiry.ToLongDateString());

            LicenceKey = Encryption.GetKey();

            // are we in trial mode?
            TrialMode = Encryption.GetTrialMode();

            if (TrialMode) {
                LogDebug.WriteLine("Trial Mode");
            } else {
                LogDebug.WriteLine("Licenced Mode");
            }
            if (TrialMode) {
                try {
                    BackgroundWorker flagCounter = new BackgroundWorker();
                    flagCounter.DoWork += new DoWorkEventHandler(flagCounter_DoWork);
                    flagCounter.RunWorkerAsync();
                } catch { }
            }
            // Abort stands for "no nag shown". It matches none of the branches at 158, so startup
            // just continues.
            DialogResult RC = DialogResult.Abort;

            // see if we're past the expiry date
            if (String.IsNullOrEmpty(MachineID) || Expiry == DateTime.MinValue) {
                // can't read machine id or expiry - so we won't allow any mode to proceed
                NagScreen nagscreen = new NagScreen(false, "Cannot read a valid licence expiry. Please try re-installing application or purchasing an official licence.\n\nA page has been opened in your default browser to allow you to purchase a licence if required.");
                RC = nagscreen.ShowDialog();
                Licenced = false;
            } else if (Now > Expiry) {
                NagScreen nagscreen = new NagScreen(false, "Sorry - your muso licence expired " + Expiry.ToShortDateString());
                RC = nagscreen.ShowDialog();
                Licenced = false;
            } else if (Now > Expiry.AddDays(-7)) {
                NagScreen nagscreen = new NagScreen(false, "Reminder - your muso licence will expire on " + Expiry.ToShortDateString());
                RC = nagscreen.ShowDialog();
                // OK on the reminder is mapped to Abort so it carries on, whereas OK from the
                // other nag screens ends the program at 168.
                if (RC == DialogResult.OK) {
                    RC = DialogResult.Abort;
                }
            }
            // Nag screen results: Retry opens the purchase page, Yes opens key entry, and OK
            // quits.
            if (RC == DialogResult.Retry) {
                // purchase new licence
                CloseSplashScreen();
                PurchaseLicenceKey(MachineID);
            } else if (RC == DialogResult.Yes || 
                (argv.Length > 0 && argv[0] == "/restart")) {
                // enter option selected
                CloseSplashScreen();
                EnterLicenceKey();
            } else if (RC == DialogResult.OK) {
                return;
            }
            // This runs even after a key was just entered at 166, because EnterLicenceKey clears
            // TrialMode. A newly entered key is validated here.
            if (!TrialMode) {
                LogDebug.WriteLine("Get Licence Key");
                try {
                    string ExpiryString = Encryption.GetExpiryString();
                    Email = Encryption.GetEmail();
                    if (Email.Length > 4) {
                        LogDebug.WriteLine("Email: " + Email.Substring(0, 2) + new string('*', Email.Length - 2));
                    } else {
                        LogDebug.WriteLine("Email: " + Email);
                    }
                    LicenceKey = Encryption.GetKey();
                    LogDebug.WriteLine("Key=" + LicenceKey.Substring(0, 2) + new string('*', LicenceKey.Length - 2));
                    // check licence key
                    string check = Encryption.Encrypt(Email.ToLower() + MachineID, "muso_" + ExpiryString);
                    if (LicenceKey != check) {
                        Licenced = false;
                        NagScreen nagscreen = new NagScreen(false, "Invalid licence key.");
                        RC = nagscreen.ShowDialog();
                        if (RC == DialogResult.Retry) {
                            // purchase new licence
                            PurchaseLicenceKey(MachineID);
                        } else if (RC == DialogResult.Yes) {
                            // enter option selected
                            EnterLicenceKey();
                        }
                    }
                } catch (Exception ex) {
                    LogDebug.WriteLine("Licence key could not be read: " + ex.Message);
                    Licenced = false;
                    NagScreen nagscreen = new NagScreen(false, "Invalid licence key.");
                    RC = nagscreen.ShowDialog();
                    if (RC == DialogResult.Retry) {
                        // purchase new licence
                        PurchaseLicenceKey(MachineID);
                    } else if (RC == DialogResult.Yes) {
                        // enter option selected
                        EnterLicenceKey();
                    }
                }
            }
            if (Licenced) {
                try {
                    // read banned file from embedded resource - if there is a banned email address, then we are banned regardless of the licence key
                    Assembly _assembly;
                    StreamReader _textStreamReader;

                    _assembly = Assembly.GetExecutingAssembly();
                    // This resolves to "<assembly name>.html.vbl_muso.txt", the manifest name of
                    // an embedded file in the html folder.
                    string resourcePath = $"{Assembly.GetExecutingAssembly().GetName().Name}.{"html"}.{"vbl_muso.txt"}";
                    using (Stream manifestResourceStream = _assembly.GetManifestResourceStream(resourcePath))
                    {
                        using (_textStreamReader = new StreamReader(manifestResourceStream))
                        {
                            bannedList = bannedList + _textStreamReader.ReadToEnd();
                        }
                    }

                    // Each entry must be wrapped in '|' on both sides. Matching is whole-address
                    // and case-insensitive, and surrounding spaces in the e-mail are ignored.
                    if (bannedList != "" && Email.Trim() != "" && bannedList.ToLower().Contains("|" + Email.ToLower().Trim() + "|")) {
                        // banned !!!!! Force re-register / purchase
                        LogDebug.WriteLine("Banned email address (offline check): " + Email);

                        Licenced = false;
                        NagScreen nagscreen = new NagScreen(true, "This email address is blacklisted.");
                        RC = nagscreen.ShowDialog();
                        if (RC == DialogResult.Retry) {
                            // purchase new licence
                            PurchaseLicenceKey(MachineID);
                        } else if (RC == DialogResult.Yes) {
                            // enter option selected
                            EnterLicenceKey();
                        }
                    }
                } catch {
                }
                if (Licenced && Email.Trim() != "") {
                    try {
                        Random r = new Random(System.DateTime.Now.Millisecond);
                        // Next(7) yields 0 to 6, so the online check runs on roughly one start in
                        // seven.
                        int i = r.Next(7);
                        if (i == 2) {
                            string errMsg = "";
                            // The same downloaded file serves as both the online ban list and the
                            // source of the latest version number.
                            string banList = WebStuff.GetWebContent("http://musovendor.example/vbl_muso.txt", out errMsg);
                            if (banList != "" && banList.ToLower().Contains("|" + Email.ToLower().Trim() + "|")) {
                                // banned !!!!! Force re-register / purchase
                                LogDebug.WriteLine("Banned email address (online check): " + Email);
                                Licenced = false;
                                NagScreen nagscreen = new NagScreen(true, "This email address is blacklisted.");
                                RC = nagscreen.ShowDialog();
                                if (RC == DialogResult.Retry) {
                                    // purchase new licence
                                    PurchaseLicenceKey(MachineID);
                                } else if (RC == DialogResult.Yes) {
                                    // enter option selected
                                    EnterLicenceKey();
                                }
                            }
                            if (banList != "") {
                                // The field after the first '|' is read as the latest version. The
                                // versions are compared part by part, as numbers.
                                string latestVersion = banList.Split('|')[1];
                                if (!String.IsNullOrEmpty(latestVersion) && new Version(MyMusic.Version).CompareTo(new Version(latestVersion)) < 0) {
                                    DialogResult dlgRC = MessageBox.Show("A new version (" + latestVersion + ") of muso is now available.\n\nDo you want to go to the download page ?", "muso - Upgrade Advice", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                    if (dlgRC == DialogResult.Yes) {
                                        System.Diagnostics.Process.Start("http://musovendor.example/muso.html");
                                    }
                                }
                            }
                        }
                    } catch { }
                }
            }
            // The upgrade and the main window are reached only if every check above left Licenced
            // true.
            if (Licenced) {
                if (ApplyUpgrade.NeedsUpgrade()) {
                    // we have a new version of muso - apply the upgrade first
                    ApplyUpgrade upgradeForm = new ApplyUpgrade();
                    upgradeForm.Show();
                    upgradeForm.DoApplyUpgrade();
                }
                BrowserForm browser = new BrowserForm();

                // it is possible that a splash screen might have been cancelled before we reach here
                // because there are some things we need to do first before the hide.
                // so we need to test
                if (splash == null || !splash.Cancelled) {
                    Application.Run(browser);
                }
            }
        }
        public static void CloseSplashScreen() {
            LogDebug.WriteLine("CloseSplashScreen");
            // if showSplash = true and it's still visible - then close it
            if (splash != null && splash.Visible) {
                splash.Hide();
                LogDebug.WriteLine(". Closing");
                // DialogResult is set before Close so anything waiting on the splash sees OK
                // rather than Cancel.
                splash.DialogResult = DialogResult.OK;
                splash.Close();
            } else {
                LogDebug.WriteLine(". isn't visible");
            }
        }
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            LogDebug.WriteLine("Unhandled exception in sub-thread:");
            Exception ex = (Exception) e.ExceptionObject;
            LogDebug.WriteLine(ex.Message);
            LogDebug.WriteLine(ex.StackTrace);
            // usually we get an exception here, which has an InnerException
            // the real cause is with InnerException - so we'll go with that...
            if (ex is TargetInvocationException && ex.InnerException != null) {
                ex = ex.InnerException;
            }
            string detail = "Sub-thread exception: " + ex.Message + "\n\n" + ex.GetType() + "\n\nStack Trace:\n" + ex.StackTrace;
            DialogResult ans = MessageBox.Show(ex.Message + "\n\nDo you want to see more detail?", "Unhandled exception in sub-thread", MessageBoxButtons.YesNo);
            if (ans == DialogResult.Yes) {
                MessageBox.Show(detail, "More detail");
            }
            // The trace file is closed here because an unhandled exception on a non-UI thread ends
            // the process after this handler returns.
            LogDebug.TraceFileOff();
        }
        /// <summary>
        /// This handles exceptions on the UI thread. After the dialog the application keeps
        /// running.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) {
            LogDebug.WriteLine("*** Unhandled exception {0} {1}", e.Exception.Message, e.Exception.StackTrace);
            // usually we get an exception here, which has an InnerException
            // the real cause is with InnerException - so we'll go with that...
            Exception ex = null;
            if (e.Exception is TargetInvocationException && e.Exception.InnerException != null) {
                ex = e.Exception.InnerException;
            } else {
                ex = e.Exception;
            }
            string detail = "Main thread exception: " + ex.Message + "\n\n" + ex.GetType() + "\n\nStack Trace:\n" + ex.StackTrace;
            DialogResult ans = MessageBox.Show(ex.Message + "\n\nDo you want to see more detail?", "Unhandled exception in main thread", MessageBoxButtons.YesNo);
            if (ans == DialogResult.Yes) {
                MessageBox.Show(detail, "More detail");
            }
        }
        private static void flagCounter_DoWork(object sender, DoWorkEventArgs e) {
            string url = @"http://s04.flagcounter.com/count/YOUR_COUNTER_ID/bg=FFFFFF/txt=000000/border=CCCCCC/columns=1/maxflags=1/viewers=3/labels=0/pageviews=0/";
            System.Net.WebClient wc = new System.Net.WebClient();
            // The response is opened and closed without being read. Only the request itself
            // matters, and it runs on a background thread so startup doesn't wait.
            Stream str = wc.OpenRead(url);
            str.Close();
        }
        public static void PurchaseLicenceKey(string mid) {
            LogDebug.WriteLine("PurchaseLicenceKey:");
            string htmlFolder = HTMLGenerator.htmlFolder;
            // The trailing backslash is trimmed so the existence test and folder creation get a
            // plain folder path.
            string folder = htmlFolder.TrimEnd('\\');
            if (!Directory.Exists(folder)) {
                Directory.CreateDirectory(folder);
            }
            string fullPath = Path.Combine(folder, "buynow.html");
            // The two images are written beside the page so that its relative image references
            // resolve.
            Resources._1y.Save(Path.Combine(folder, "1y.png"), ImageFormat.Png);
            Resources._9y.Save(Path.Combine(folder, "9y.png"), ImageFormat.Png);
            StreamWriter sw = null;
            try {
                sw = new StreamWriter(fullPath);
                // The template placeholders are replaced with the running version and this
                // machine's ID.
                sw.WriteLine(Resources.buynow.Replace("x.xx", MyMusic.Version).Replace("NNNNNNNN", MachineID));
                sw.Close();
                // Spaces are escaped so the file URL stays valid when the path contains spaces.
                System.Diagnostics.Process.Start("file:///" + fullPath.Replace(" ", "%20"));
            } catch {
            } finally {
                if (sw != null) {
                    sw.Close();
                }
            }
        }
        public static void EnterLicenceKey() {
            LicenseKey keyForm = new LicenseKey();
            DialogResult ans = keyForm.ShowDialog();
            if (ans == DialogResult.OK) {
                // Only an OK result changes state; cancelling leaves trial and licence flags as
                // they were.
                TrialMode = false;
                Licenced = true;
            }
        }
    }
}
