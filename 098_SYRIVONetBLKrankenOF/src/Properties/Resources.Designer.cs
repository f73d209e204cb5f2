namespace SYRIVO.Net.BL.KrankenOF.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.KrankenOF.Properties.Resources", typeof(Resources).Assembly);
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

        public static string AnschreibenIndividuellStandardText {
            get {
                return ResourceManager.GetString("AnschreibenIndividuellStandardText", resourceCulture);
            }
        }

        public static string BETHinweis {
            get {
                return ResourceManager.GetString("BETHinweis", resourceCulture);
            }
        }

        public static string FehlerAlleUnterlagenZurVerfuegungStellen {
            get {
                return ResourceManager.GetString("FehlerAlleUnterlagenZurVerfuegungStellen", resourceCulture);
            }
        }

        public static string FehlerFlyerZurVerfuegungStellen {
            get {
                return ResourceManager.GetString("FehlerFlyerZurVerfuegungStellen", resourceCulture);
            }
        }
    }
}
