namespace MP3db.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://soap.amazon.co.uk/onca/soap?Service=AWSECommerceService")]
        public string MP3db_AmazonWebService_AWSECommerceService {
            get {
                return ((string)(this["MP3db_AmazonWebService_AWSECommerceService"]));
            }
            set {
                this["MP3db_AmazonWebService_AWSECommerceService"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.0.0.0")]
        public string lastVersion {
            get {
                return ((string)(this["lastVersion"]));
            }
            set {
                this["lastVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool hidingTrackTags {
            get {
                return ((bool)(this["hidingTrackTags"]));
            }
            set {
                this["hidingTrackTags"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://webservices.amazon.com/onca/soap?Service=AWSECommerceService")]
        public string NewWebServiceURL {
            get {
                return ((string)(this["NewWebServiceURL"]));
            }
            set {
                this["NewWebServiceURL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public string EvenNewerURL {
            get {
                return ((string)(this["EvenNewerURL"]));
            }
            set {
                this["EvenNewerURL"] = value;
            }
        }
    }
}
