namespace SYRIVO.Net.BL.VorsorgeInfoOF {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen (Resource.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resource() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.VorsorgeInfoOF.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static string FehlerMinGebDat {
            get { return ResourceManager.GetString("FehlerMinGebDat", resourceCulture); }
        }
        
        internal static string FehlerMaxGebDat {
            get { return ResourceManager.GetString("FehlerMaxGebDat", resourceCulture); }
        }
        
        internal static string FehlerMinAnzahlKinder {
            get { return ResourceManager.GetString("FehlerMinAnzahlKinder", resourceCulture); }
        }
        
        internal static string FehlerMaxAnzahlKinder {
            get { return ResourceManager.GetString("FehlerMaxAnzahlKinder", resourceCulture); }
        }
        
        internal static string FehlerMinMtlBrutto {
            get { return ResourceManager.GetString("FehlerMinMtlBrutto", resourceCulture); }
        }
        
        internal static string FehlerMaxMtlBrutto {
            get { return ResourceManager.GetString("FehlerMaxMtlBrutto", resourceCulture); }
        }
        
        internal static string FehlerLohnsteuerklasseNichtErlaubt {
            get { return ResourceManager.GetString("FehlerLohnsteuerklasseNichtErlaubt", resourceCulture); }
        }
    }
}
