namespace SYRIVO.Net.BL.KrankenBasis.Properties {
    /// <summary>
    ///   Stark typisierte Ressourcenklasse zu Resources.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.KrankenBasis.Properties.Resources", typeof(Resources).Assembly);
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

        public static string FehlerBerufNichtErlaubtNeugruendung {
            get {
                return ResourceManager.GetString("FehlerBerufNichtErlaubtNeugruendung", resourceCulture);
            }
        }

        public static string FehlerBerufNichtGefunden {
            get {
                return ResourceManager.GetString("FehlerBerufNichtGefunden", resourceCulture);
            }
        }

        public static string FehlerBerufNichtVersicherbarNeugruendungVollVersicherung {
            get {
                return ResourceManager.GetString("FehlerBerufNichtVersicherbarNeugruendungVollVersicherung", resourceCulture);
            }
        }

        public static byte[] GruppenvertragspartnerCSV {
            get {
                object obj = ResourceManager.GetObject("GruppenvertragspartnerCSV", resourceCulture);
                return ((byte[])(obj));
            }
        }

        public static string HinweisBerufNurNPV {
            get {
                return ResourceManager.GetString("HinweisBerufNurNPV", resourceCulture);
            }
        }

        public static byte[] KVBerufe {
            get {
                object obj = ResourceManager.GetObject("KVBerufe", resourceCulture);
                return ((byte[])(obj));
            }
        }

        public static byte[] KVBerufsbezeichnungen {
            get {
                object obj = ResourceManager.GetObject("KVBerufsbezeichnungen", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
