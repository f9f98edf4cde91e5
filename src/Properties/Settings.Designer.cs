namespace UniversalInstaller.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://universal.example/Logging.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string UniversalInstaller_com_garnevo_universal_Logging {
            get {
                return ((string)(this["UniversalInstaller_com_garnevo_universal_Logging"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<RSAKeyValue><Modulus>t9HSBfdLmwYsaq14Jn+TSHxpaa9vP8XIjrwF3yZ+2sVSyvSdPM3JMy5HMwDCsTD8ZWcrJCwlNL8yRkYSe6Ienfk3gjyQ3a9cictq0UODv55mvDpg0a3ge7RwiKZcc6/uSN/+uWtvOEwAJYGxOfsxx9iGSfcRRRPdxTYW8PtZ2CU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string RsaPublicKey {
            get {
                return ((string)(this["RsaPublicKey"]));
            }
        }
    }
}
