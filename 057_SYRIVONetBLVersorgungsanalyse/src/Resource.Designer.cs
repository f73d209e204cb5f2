namespace SYRIVO.Net.BL.Versorgungsanalyse {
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
                    resourceMan = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.Versorgungsanalyse.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static string FehlerVersorgung {
            get { return ResourceManager.GetString("FehlerVersorgung", resourceCulture); }
        }
        
        internal static string WarnungKindergeldUeber25 {
            get { return ResourceManager.GetString("WarnungKindergeldUeber25", resourceCulture); }
        }
        
        internal static string WarnungKontaktdatenFehlen {
            get { return ResourceManager.GetString("WarnungKontaktdatenFehlen", resourceCulture); }
        }
    }
}
