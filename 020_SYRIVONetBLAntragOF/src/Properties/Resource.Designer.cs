namespace SYRIVO.Net.BL.AntragOF.Properties {
    /// <summary>
    ///   Stark typisierte Ressourcenklasse zu Resource.resx (Meldungstexte der Antragserfassung).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.AntragOF.Properties.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string FehlerAntragsdatumNichtInVergangenheit {
            get {
                return ResourceManager.GetString("FehlerAntragsdatumNichtInVergangenheit", resourceCulture);
            }
        }

        public static string FehlerAntragsdatumNichtInZukunft {
            get {
                return ResourceManager.GetString("FehlerAntragsdatumNichtInZukunft", resourceCulture);
            }
        }

        public static string FehlerFilialnummerUnbekannt {
            get {
                return ResourceManager.GetString("FehlerFilialnummerUnbekannt", resourceCulture);
            }
        }

        public static string FehlerMaxFilialnummer {
            get {
                return ResourceManager.GetString("FehlerMaxFilialnummer", resourceCulture);
            }
        }

        public static string HinweisAbschlussNichtMoeglich {
            get {
                return ResourceManager.GetString("HinweisAbschlussNichtMoeglich", resourceCulture);
            }
        }

        public static string HinweisPolicierungImAntragsmodellNichMöglich {
            get {
                return ResourceManager.GetString("HinweisPolicierungImAntragsmodellNichMöglich", resourceCulture);
            }
        }
    }
}
