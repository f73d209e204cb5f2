namespace EVNENEX.Kommunikation.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""ISO-8859-1"" standalone=""yes""?> <DOPE-DIALOG version=""1.0"" xmlns=""http://www.icongmbh.de"">
  <request dopeUser=""ADMIN"" dopeModelUsr=""ADMIN"" from=""HOST"" id=""1234567890"">
    <app mode=""INTERN"" function=""KILL"">
    </app>
  </request>
</DOPE-DIALOG>")]
        public string StopDopeXml {
            get {
                return ((string)(this["StopDopeXml"]));
            }
        }
    }
}
