namespace SYRIVO.Net.BL.Druckausgabesteuerung.Properties {
    /// <summary>
    ///   Stark typisierte Ressourcenklasse zu Resources.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.Druckausgabesteuerung.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string FehlerAVBsNichtErstellt {
            get {
                return ResourceManager.GetString("FehlerAVBsNichtErstellt", resourceCulture);
            }
        }

        internal static string FehlerDateiLoeschen {
            get {
                return ResourceManager.GetString("FehlerDateiLoeschen", resourceCulture);
            }
        }

        internal static string FehlerKeineDokumentanforderungen {
            get {
                return ResourceManager.GetString("FehlerKeineDokumentanforderungen", resourceCulture);
            }
        }

        internal static string FehlerKeinGültigesVerzeichnisbzwDatei {
            get {
                return ResourceManager.GetString("FehlerKeinGültigesVerzeichnisbzwDatei", resourceCulture);
            }
        }

        internal static string FehlerZielPDFDateinameNichtGesetzt {
            get {
                return ResourceManager.GetString("FehlerZielPDFDateinameNichtGesetzt", resourceCulture);
            }
        }

        internal static byte[] RENVAREX_eSO_Analyse {
            get {
                object obj = ResourceManager.GetObject("RENVAREX_eSO_Analyse", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] RENVAREX_eSO_scs {
            get {
                object obj = ResourceManager.GetObject("RENVAREX_eSO_scs", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
