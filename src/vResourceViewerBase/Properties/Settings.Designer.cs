namespace vResourceViewerBase.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color ColorThread_0 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_0"]));
            }
            set {
                this["ColorThread_0"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color ColorThread_1 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_1"]));
            }
            set {
                this["ColorThread_1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color ColorThread_2 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_2"]));
            }
            set {
                this["ColorThread_2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color ColorThread_3 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_3"]));
            }
            set {
                this["ColorThread_3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color ColorThread_4 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_4"]));
            }
            set {
                this["ColorThread_4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color ColorThread_5 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_5"]));
            }
            set {
                this["ColorThread_5"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color ColorThread_6 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_6"]));
            }
            set {
                this["ColorThread_6"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color ColorThread_7 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_7"]));
            }
            set {
                this["ColorThread_7"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color ColorThread_8 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_8"]));
            }
            set {
                this["ColorThread_8"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color ColorThread_9 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_9"]));
            }
            set {
                this["ColorThread_9"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color ColorThread_10 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_10"]));
            }
            set {
                this["ColorThread_10"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color ColorThread_11 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_11"]));
            }
            set {
                this["ColorThread_11"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color ColorThread_12 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_12"]));
            }
            set {
                this["ColorThread_12"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color ColorThread_13 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_13"]));
            }
            set {
                this["ColorThread_13"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color ColorThread_14 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_14"]));
            }
            set {
                this["ColorThread_14"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color ColorThread_15 {
            get {
                return ((global::System.Drawing.Color)(this["ColorThread_15"]));
            }
            set {
                this["ColorThread_15"] = value;
            }
        }
    }
}
