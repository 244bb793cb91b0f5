namespace ES920LRx_SettingTool.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LRCurrentOwnId {
            get {
                return ((string)(this["ES920LRCurrentOwnId"]));
            }
            set {
                this["ES920LRCurrentOwnId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR2CurrentOwnId {
            get {
                return ((string)(this["ES920LR2CurrentOwnId"]));
            }
            set {
                this["ES920LR2CurrentOwnId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LREndOwnId {
            get {
                return ((string)(this["ES920LREndOwnId"]));
            }
            set {
                this["ES920LREndOwnId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR2EndOwnId {
            get {
                return ((string)(this["ES920LR2EndOwnId"]));
            }
            set {
                this["ES920LR2EndOwnId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LRWritingToolPath {
            get {
                return ((string)(this["ES920LRWritingToolPath"]));
            }
            set {
                this["ES920LRWritingToolPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LRSrecPath {
            get {
                return ((string)(this["ES920LRSrecPath"]));
            }
            set {
                this["ES920LRSrecPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR2HexPath {
            get {
                return ((string)(this["ES920LR2HexPath"]));
            }
            set {
                this["ES920LR2HexPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LRParamPath {
            get {
                return ((string)(this["ES920LRParamPath"]));
            }
            set {
                this["ES920LRParamPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR2ParamPath {
            get {
                return ((string)(this["ES920LR2ParamPath"]));
            }
            set {
                this["ES920LR2ParamPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ES920LRContinueMode {
            get {
                return ((int)(this["ES920LRContinueMode"]));
            }
            set {
                this["ES920LRContinueMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ES920LR2ContinueMode {
            get {
                return ((int)(this["ES920LR2ContinueMode"]));
            }
            set {
                this["ES920LR2ContinueMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR2WritingToolPath {
            get {
                return ((string)(this["ES920LR2WritingToolPath"]));
            }
            set {
                this["ES920LR2WritingToolPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LRFirstStartOwnId {
            get {
                return ((string)(this["ES920LRFirstStartOwnId"]));
            }
            set {
                this["ES920LRFirstStartOwnId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR2FirstStartOwnId {
            get {
                return ((string)(this["ES920LR2FirstStartOwnId"]));
            }
            set {
                this["ES920LR2FirstStartOwnId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ES920LR3ContinueMode {
            get {
                return ((int)(this["ES920LR3ContinueMode"]));
            }
            set {
                this["ES920LR3ContinueMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR3FirstStartOwnId {
            get {
                return ((string)(this["ES920LR3FirstStartOwnId"]));
            }
            set {
                this["ES920LR3FirstStartOwnId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR3HexPath {
            get {
                return ((string)(this["ES920LR3HexPath"]));
            }
            set {
                this["ES920LR3HexPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR3CurrentOwnId {
            get {
                return ((string)(this["ES920LR3CurrentOwnId"]));
            }
            set {
                this["ES920LR3CurrentOwnId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR3EndOwnId {
            get {
                return ((string)(this["ES920LR3EndOwnId"]));
            }
            set {
                this["ES920LR3EndOwnId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR3ParamPath {
            get {
                return ((string)(this["ES920LR3ParamPath"]));
            }
            set {
                this["ES920LR3ParamPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ES920LR3WritingToolPath {
            get {
                return ((string)(this["ES920LR3WritingToolPath"]));
            }
            set {
                this["ES920LR3WritingToolPath"] = value;
            }
        }
    }
}
