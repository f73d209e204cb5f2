namespace SYRIVO.Net.BL.KrankenDruck.Properties {
    /// <summary>
    ///   Stark typisierte Ressourcenklasse zu Gesundheitsfragen.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Gesundheitsfragen {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Gesundheitsfragen() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.KrankenDruck.Properties.Gesundheitsfragen", typeof(Gesundheitsfragen).Assembly);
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

        public static string AlternativFrage01 {
            get {
                return ResourceManager.GetString("AlternativFrage01", resourceCulture);
            }
        }

        public static string AlternativFrage02 {
            get {
                return ResourceManager.GetString("AlternativFrage02", resourceCulture);
            }
        }

        public static string InFormFrage01 {
            get {
                return ResourceManager.GetString("InFormFrage01", resourceCulture);
            }
        }

        public static string InFormFrage02 {
            get {
                return ResourceManager.GetString("InFormFrage02", resourceCulture);
            }
        }

        public static string PflegeFrage01 {
            get {
                return ResourceManager.GetString("PflegeFrage01", resourceCulture);
            }
        }

        public static string PflegeFrage02 {
            get {
                return ResourceManager.GetString("PflegeFrage02", resourceCulture);
            }
        }

        public static string PflegeFrage03 {
            get {
                return ResourceManager.GetString("PflegeFrage03", resourceCulture);
            }
        }

        public static string VollFrage01 {
            get {
                return ResourceManager.GetString("VollFrage01", resourceCulture);
            }
        }

        public static string VollFrage02 {
            get {
                return ResourceManager.GetString("VollFrage02", resourceCulture);
            }
        }

        public static string VollFrage03 {
            get {
                return ResourceManager.GetString("VollFrage03", resourceCulture);
            }
        }

        public static string VollFrage04 {
            get {
                return ResourceManager.GetString("VollFrage04", resourceCulture);
            }
        }

        public static string VollFrage05 {
            get {
                return ResourceManager.GetString("VollFrage05", resourceCulture);
            }
        }

        public static string VollFrage06 {
            get {
                return ResourceManager.GetString("VollFrage06", resourceCulture);
            }
        }

        public static string VollFrage07 {
            get {
                return ResourceManager.GetString("VollFrage07", resourceCulture);
            }
        }

        public static string VollFrage08 {
            get {
                return ResourceManager.GetString("VollFrage08", resourceCulture);
            }
        }

        public static string VollFrage09 {
            get {
                return ResourceManager.GetString("VollFrage09", resourceCulture);
            }
        }

        public static string VollFrage10 {
            get {
                return ResourceManager.GetString("VollFrage10", resourceCulture);
            }
        }

        public static string VollFrage11 {
            get {
                return ResourceManager.GetString("VollFrage11", resourceCulture);
            }
        }

        public static string VollZahnFrage12 {
            get {
                return ResourceManager.GetString("VollZahnFrage12", resourceCulture);
            }
        }

        public static string VollZahnFrage13 {
            get {
                return ResourceManager.GetString("VollZahnFrage13", resourceCulture);
            }
        }

        public static string VollZahnFrage14 {
            get {
                return ResourceManager.GetString("VollZahnFrage14", resourceCulture);
            }
        }

        public static string VollZahnFrage15 {
            get {
                return ResourceManager.GetString("VollZahnFrage15", resourceCulture);
            }
        }

        public static string ZahnFrage01 {
            get {
                return ResourceManager.GetString("ZahnFrage01", resourceCulture);
            }
        }

        public static string ZahnFrage02 {
            get {
                return ResourceManager.GetString("ZahnFrage02", resourceCulture);
            }
        }

        public static string ZahnFrage03 {
            get {
                return ResourceManager.GetString("ZahnFrage03", resourceCulture);
            }
        }

        public static string ZahnFrage04 {
            get {
                return ResourceManager.GetString("ZahnFrage04", resourceCulture);
            }
        }

        public static string ZahnFrage05 {
            get {
                return ResourceManager.GetString("ZahnFrage05", resourceCulture);
            }
        }

        public static string ZusatzFrage01 {
            get {
                return ResourceManager.GetString("ZusatzFrage01", resourceCulture);
            }
        }

        public static string ZusatzFrage02 {
            get {
                return ResourceManager.GetString("ZusatzFrage02", resourceCulture);
            }
        }

        public static string ZusatzFrage03 {
            get {
                return ResourceManager.GetString("ZusatzFrage03", resourceCulture);
            }
        }
    }
}
