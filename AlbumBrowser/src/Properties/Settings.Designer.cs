namespace AlbumBrowser.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerato" +
        "r", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.SettingsBase.Synchronized(new Settings())));
        
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Point DataGridViewFormLocation
        {
            get
            {
                return ((global::System.Drawing.Point)(this["DataGridViewFormLocation"]));
            }
            set
            {
                this["DataGridViewFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Size DataGridViewFormSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["DataGridViewFormSize"]));
            }
            set
            {
                this["DataGridViewFormSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection DataGridViewFormColumns
        {
            get
            {
                return ((global::System.Collections.Specialized.StringCollection)(this["DataGridViewFormColumns"]));
            }
            set
            {
                this["DataGridViewFormColumns"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public int GroupBy
        {
            get
            {
                return ((int)(this["GroupBy"]));
            }
            set
            {
                this["GroupBy"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int CoverSize
        {
            get
            {
                return ((int)(this["CoverSize"]));
            }
            set
            {
                this["CoverSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int SortBy
        {
            get
            {
                return ((int)(this["SortBy"]));
            }
            set
            {
                this["SortBy"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Point BrowserFormLocation
        {
            get
            {
                return ((global::System.Drawing.Point)(this["BrowserFormLocation"]));
            }
            set
            {
                this["BrowserFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Size BrowserFormSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["BrowserFormSize"]));
            }
            set
            {
                this["BrowserFormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public int BrowserFormState
        {
            get
            {
                return ((int)(this["BrowserFormState"]));
            }
            set
            {
                this["BrowserFormState"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int AlbumsInSet
        {
            get
            {
                return ((int)(this["AlbumsInSet"]));
            }
            set
            {
                this["AlbumsInSet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int AlbumQualification
        {
            get
            {
                return ((int)(this["AlbumQualification"]));
            }
            set
            {
                this["AlbumQualification"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Effects
        {
            get
            {
                return ((bool)(this["Effects"]));
            }
            set
            {
                this["Effects"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string artistFont
        {
            get
            {
                return ((string)(this["artistFont"]));
            }
            set
            {
                this["artistFont"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public decimal artistFontSize
        {
            get
            {
                return ((decimal)(this["artistFontSize"]));
            }
            set
            {
                this["artistFontSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string albumFont
        {
            get
            {
                return ((string)(this["albumFont"]));
            }
            set
            {
                this["albumFont"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public decimal albumFontSize
        {
            get
            {
                return ((decimal)(this["albumFontSize"]));
            }
            set
            {
                this["albumFontSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string webFont
        {
            get
            {
                return ((string)(this["webFont"]));
            }
            set
            {
                this["webFont"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[01] Sample Web Text 13:57")]
        public string sampleWebText
        {
            get
            {
                return ((string)(this["sampleWebText"]));
            }
            set
            {
                this["sampleWebText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sample Artist Text")]
        public string sampleArtistText
        {
            get
            {
                return ((string)(this["sampleArtistText"]));
            }
            set
            {
                this["sampleArtistText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sample Album Text")]
        public string sampleAlbumText
        {
            get
            {
                return ((string)(this["sampleAlbumText"]));
            }
            set
            {
                this["sampleAlbumText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sample Heading Text")]
        public string sampleHeadingText
        {
            get
            {
                return ((string)(this["sampleHeadingText"]));
            }
            set
            {
                this["sampleHeadingText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string headingFont
        {
            get
            {
                return ((string)(this["headingFont"]));
            }
            set
            {
                this["headingFont"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public decimal headingFontSize
        {
            get
            {
                return ((decimal)(this["headingFontSize"]));
            }
            set
            {
                this["headingFontSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public decimal webFontSize
        {
            get
            {
                return ((decimal)(this["webFontSize"]));
            }
            set
            {
                this["webFontSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool playerWinamp
        {
            get
            {
                return ((bool)(this["playerWinamp"]));
            }
            set
            {
                this["playerWinamp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool playerItunes
        {
            get
            {
                return ((bool)(this["playerItunes"]));
            }
            set
            {
                this["playerItunes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool playerSS
        {
            get
            {
                return ((bool)(this["playerSS"]));
            }
            set
            {
                this["playerSS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string xmlPath
        {
            get
            {
                return ((string)(this["xmlPath"]));
            }
            set
            {
                this["xmlPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataGridViewSortColumn
        {
            get
            {
                return ((string)(this["DataGridViewSortColumn"]));
            }
            set
            {
                this["DataGridViewSortColumn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataGridViewSortOrder
        {
            get
            {
                return ((string)(this["DataGridViewSortOrder"]));
            }
            set
            {
                this["DataGridViewSortOrder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string ssHost
        {
            get
            {
                return ((string)(this["ssHost"]));
            }
            set
            {
                this["ssHost"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9090")]
        public int ssPort
        {
            get
            {
                return ((int)(this["ssPort"]));
            }
            set
            {
                this["ssPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ssPlayer
        {
            get
            {
                return ((string)(this["ssPlayer"]));
            }
            set
            {
                this["ssPlayer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Mixed")]
        public string albumCase
        {
            get
            {
                return ((string)(this["albumCase"]));
            }
            set
            {
                this["albumCase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Mixed")]
        public string artistCase
        {
            get
            {
                return ((string)(this["artistCase"]));
            }
            set
            {
                this["artistCase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Mixed")]
        public string headingCase
        {
            get
            {
                return ((string)(this["headingCase"]));
            }
            set
            {
                this["headingCase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9092")]
        public int msPort
        {
            get
            {
                return ((int)(this["msPort"]));
            }
            set
            {
                this["msPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("slimserver")]
        public string msUser
        {
            get
            {
                return ((string)(this["msUser"]));
            }
            set
            {
                this["msUser"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string msPass
        {
            get
            {
                return ((string)(this["msPass"]));
            }
            set
            {
                this["msPass"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("slimserver")]
        public string msDatabase
        {
            get
            {
                return ((string)(this["msDatabase"]));
            }
            set
            {
                this["msDatabase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".co.uk")]
        public string amazonServer
        {
            get
            {
                return ((string)(this["amazonServer"]));
            }
            set
            {
                this["amazonServer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int GroupSortBy
        {
            get
            {
                return ((int)(this["GroupSortBy"]));
            }
            set
            {
                this["GroupSortBy"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int LastImportType
        {
            get
            {
                return ((int)(this["LastImportType"]));
            }
            set
            {
                this["LastImportType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastImportLocation
        {
            get
            {
                return ((string)(this["LastImportLocation"]));
            }
            set
            {
                this["LastImportLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool openLog
        {
            get
            {
                return ((bool)(this["openLog"]));
            }
            set
            {
                this["openLog"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Dark")]
        public string Theme
        {
            get
            {
                return ((string)(this["Theme"]));
            }
            set
            {
                this["Theme"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool autoImportFolders
        {
            get
            {
                return ((bool)(this["autoImportFolders"]));
            }
            set
            {
                this["autoImportFolders"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WINAMP")]
        public string currentPlayer
        {
            get
            {
                return ((string)(this["currentPlayer"]));
            }
            set
            {
                this["currentPlayer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string currentPlayerName
        {
            get
            {
                return ((string)(this["currentPlayerName"]));
            }
            set
            {
                this["currentPlayerName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LicenceKey
        {
            get
            {
                return ((string)(this["LicenceKey"]));
            }
            set
            {
                this["LicenceKey"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string email
        {
            get
            {
                return ((string)(this["email"]));
            }
            set
            {
                this["email"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".mp3 .mp4 .m4a .flac .ogg .ape")]
        public string fileTypes
        {
            get
            {
                return ((string)(this["fileTypes"]));
            }
            set
            {
                this["fileTypes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkMetadataUpdate
        {
            get
            {
                return ((bool)(this["checkMetadataUpdate"]));
            }
            set
            {
                this["checkMetadataUpdate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool preserveSourceDate
        {
            get
            {
                return ((bool)(this["preserveSourceDate"]));
            }
            set
            {
                this["preserveSourceDate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("cover.* folder.* *front*.* *.png *.jpg")]
        public string fileSpec
        {
            get
            {
                return ((string)(this["fileSpec"]));
            }
            set
            {
                this["fileSpec"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool autoWeb
        {
            get
            {
                return ((bool)(this["autoWeb"]));
            }
            set
            {
                this["autoWeb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool pinned
        {
            get
            {
                return ((bool)(this["pinned"]));
            }
            set
            {
                this["pinned"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string scPrefix
        {
            get
            {
                return ((string)(this["scPrefix"]));
            }
            set
            {
                this["scPrefix"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string musoPrefix
        {
            get
            {
                return ((string)(this["musoPrefix"]));
            }
            set
            {
                this["musoPrefix"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(";/")]
        public string itemSeparator
        {
            get
            {
                return ((string)(this["itemSeparator"]));
            }
            set
            {
                this["itemSeparator"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool otherAlbumsArtwork
        {
            get
            {
                return ((bool)(this["otherAlbumsArtwork"]));
            }
            set
            {
                this["otherAlbumsArtwork"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("the el la los las le les")]
        public string ignorePrefix
        {
            get
            {
                return ((string)(this["ignorePrefix"]));
            }
            set
            {
                this["ignorePrefix"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\Program Files\\foobar2000\\foobar2000.exe")]
        public string foobarPath
        {
            get
            {
                return ((string)(this["foobarPath"]));
            }
            set
            {
                this["foobarPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool playerFoobar
        {
            get
            {
                return ((bool)(this["playerFoobar"]));
            }
            set
            {
                this["playerFoobar"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool privateDB
        {
            get
            {
                return ((bool)(this["privateDB"]));
            }
            set
            {
                this["privateDB"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool copyArt
        {
            get
            {
                return ((bool)(this["copyArt"]));
            }
            set
            {
                this["copyArt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool useTags
        {
            get
            {
                return ((bool)(this["useTags"]));
            }
            set
            {
                this["useTags"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool useRatings
        {
            get
            {
                return ((bool)(this["useRatings"]));
            }
            set
            {
                this["useRatings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("M")]
        public char mode
        {
            get
            {
                return ((char)(this["mode"]));
            }
            set
            {
                this["mode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool collateByFolder
        {
            get
            {
                return ((bool)(this["collateByFolder"]));
            }
            set
            {
                this["collateByFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool homeWelcome
        {
            get
            {
                return ((bool)(this["homeWelcome"]));
            }
            set
            {
                this["homeWelcome"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Windows")]
        public string ssPlatform
        {
            get
            {
                return ((string)(this["ssPlatform"]));
            }
            set
            {
                this["ssPlatform"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool classicalSpecialized
        {
            get
            {
                return ((bool)(this["classicalSpecialized"]));
            }
            set
            {
                this["classicalSpecialized"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeSettings
        {
            get
            {
                return ((bool)(this["UpgradeSettings"]));
            }
            set
            {
                this["UpgradeSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OpenCollapsed
        {
            get
            {
                return ((bool)(this["OpenCollapsed"]));
            }
            set
            {
                this["OpenCollapsed"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CloudExpand
        {
            get
            {
                return ((bool)(this["CloudExpand"]));
            }
            set
            {
                this["CloudExpand"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Trackstat
        {
            get
            {
                return ((bool)(this["Trackstat"]));
            }
            set
            {
                this["Trackstat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Reflection
        {
            get
            {
                return ((bool)(this["Reflection"]));
            }
            set
            {
                this["Reflection"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Shadow
        {
            get
            {
                return ((bool)(this["Shadow"]));
            }
            set
            {
                this["Shadow"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Rounded
        {
            get
            {
                return ((bool)(this["Rounded"]));
            }
            set
            {
                this["Rounded"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Glass
        {
            get
            {
                return ((bool)(this["Glass"]));
            }
            set
            {
                this["Glass"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReflectionThumb
        {
            get
            {
                return ((bool)(this["ReflectionThumb"]));
            }
            set
            {
                this["ReflectionThumb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShadowThumb
        {
            get
            {
                return ((bool)(this["ShadowThumb"]));
            }
            set
            {
                this["ShadowThumb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RoundedThumb
        {
            get
            {
                return ((bool)(this["RoundedThumb"]));
            }
            set
            {
                this["RoundedThumb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GlassThumb
        {
            get
            {
                return ((bool)(this["GlassThumb"]));
            }
            set
            {
                this["GlassThumb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TextThumb
        {
            get
            {
                return ((bool)(this["TextThumb"]));
            }
            set
            {
                this["TextThumb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TimeLine
        {
            get
            {
                return ((bool)(this["TimeLine"]));
            }
            set
            {
                this["TimeLine"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnimationEffects
        {
            get
            {
                return ((bool)(this["AnimationEffects"]));
            }
            set
            {
                this["AnimationEffects"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool sbsMaster
        {
            get
            {
                return ((bool)(this["sbsMaster"]));
            }
            set
            {
                this["sbsMaster"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        public int AlbumQualificationDuration
        {
            get
            {
                return ((int)(this["AlbumQualificationDuration"]));
            }
            set
            {
                this["AlbumQualificationDuration"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MySql")]
        public string DbType
        {
            get
            {
                return ((string)(this["DbType"]));
            }
            set
            {
                this["DbType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DbPath
        {
            get
            {
                return ((string)(this["DbPath"]));
            }
            set
            {
                this["DbPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string scPrefix2
        {
            get
            {
                return ((string)(this["scPrefix2"]));
            }
            set
            {
                this["scPrefix2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string scPrefix3
        {
            get
            {
                return ((string)(this["scPrefix3"]));
            }
            set
            {
                this["scPrefix3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string scPrefix4
        {
            get
            {
                return ((string)(this["scPrefix4"]));
            }
            set
            {
                this["scPrefix4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string musoPrefix2
        {
            get
            {
                return ((string)(this["musoPrefix2"]));
            }
            set
            {
                this["musoPrefix2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string musoPrefix3
        {
            get
            {
                return ((string)(this["musoPrefix3"]));
            }
            set
            {
                this["musoPrefix3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string musoPrefix4
        {
            get
            {
                return ((string)(this["musoPrefix4"]));
            }
            set
            {
                this["musoPrefix4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string catalogSettings
        {
            get
            {
                return ((string)(this["catalogSettings"]));
            }
            set
            {
                this["catalogSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string excludedFileTypes
        {
            get
            {
                return ((string)(this["excludedFileTypes"]));
            }
            set
            {
                this["excludedFileTypes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FullAlbums
        {
            get
            {
                return ((bool)(this["FullAlbums"]));
            }
            set
            {
                this["FullAlbums"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ssAutoSynch
        {
            get
            {
                return ((bool)(this["ssAutoSynch"]));
            }
            set
            {
                this["ssAutoSynch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string musoFolder
        {
            get
            {
                return ((string)(this["musoFolder"]));
            }
            set
            {
                this["musoFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string secUser
        {
            get
            {
                return ((string)(this["secUser"]));
            }
            set
            {
                this["secUser"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string secPass
        {
            get
            {
                return ((string)(this["secPass"]));
            }
            set
            {
                this["secPass"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool writeXiphDynamicTags
        {
            get
            {
                return ((bool)(this["writeXiphDynamicTags"]));
            }
            set
            {
                this["writeXiphDynamicTags"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9000")]
        public int wsPort
        {
            get
            {
                return ((int)(this["wsPort"]));
            }
            set
            {
                this["wsPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool customTags
        {
            get
            {
                return ((bool)(this["customTags"]));
            }
            set
            {
                this["customTags"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string hierarchyLevels
        {
            get
            {
                return ((string)(this["hierarchyLevels"]));
            }
            set
            {
                this["hierarchyLevels"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("245")]
        public int hierarchyTreeWidth
        {
            get
            {
                return ((int)(this["hierarchyTreeWidth"]));
            }
            set
            {
                this["hierarchyTreeWidth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int scoreBase
        {
            get
            {
                return ((int)(this["scoreBase"]));
            }
            set
            {
                this["scoreBase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::MP3db.BookmarkDB mru
        {
            get
            {
                return ((global::MP3db.BookmarkDB)(this["mru"]));
            }
            set
            {
                this["mru"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Various Artists")]
        public string NoArtistGroup
        {
            get
            {
                return ((string)(this["NoArtistGroup"]));
            }
            set
            {
                this["NoArtistGroup"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int magicNumber
        {
            get
            {
                return ((int)(this["magicNumber"]));
            }
            set
            {
                this["magicNumber"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NoArtistGroupShow
        {
            get
            {
                return ((bool)(this["NoArtistGroupShow"]));
            }
            set
            {
                this["NoArtistGroupShow"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TagsOpened
        {
            get
            {
                return ((bool)(this["TagsOpened"]));
            }
            set
            {
                this["TagsOpened"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CustomUpgraded
        {
            get
            {
                return ((bool)(this["CustomUpgraded"]));
            }
            set
            {
                this["CustomUpgraded"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool tagMaster
        {
            get
            {
                return ((bool)(this["tagMaster"]));
            }
            set
            {
                this["tagMaster"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int exploreCount
        {
            get
            {
                return ((int)(this["exploreCount"]));
            }
            set
            {
                this["exploreCount"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool showSplash
        {
            get
            {
                return ((bool)(this["showSplash"]));
            }
            set
            {
                this["showSplash"] = value;
            }
        }
    }
}
