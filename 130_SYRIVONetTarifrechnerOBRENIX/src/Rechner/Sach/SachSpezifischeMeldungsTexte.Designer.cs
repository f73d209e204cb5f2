namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach {
    /// <summary>
    /// Stark typisierter Zugriff auf die Meldungs- und Feldtexte (Ressourcendatei SachSpezifischeMeldungsTexte.resx).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SachSpezifischeMeldungsTexte {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SachSpezifischeMeldungsTexte() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.SachSpezifischeMeldungsTexte", typeof(SachSpezifischeMeldungsTexte).Assembly);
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
        
        internal static string Erdbebenzone {
            get {
                return ResourceManager.GetString("Erdbebenzone", resourceCulture);
            }
        }
        
        internal static string Gebäudeteil {
            get {
                return ResourceManager.GetString("Gebäudeteil", resourceCulture);
            }
        }
        
        internal static string Nutzungsart {
            get {
                return ResourceManager.GetString("Nutzungsart", resourceCulture);
            }
        }
        
        internal static string SelbstbehaltArt {
            get {
                return ResourceManager.GetString("SelbstbehaltArt", resourceCulture);
            }
        }
        
        internal static string SelbstbehaltMaximum {
            get {
                return ResourceManager.GetString("SelbstbehaltMaximum", resourceCulture);
            }
        }
        
        internal static string SelbstbehaltMinimum {
            get {
                return ResourceManager.GetString("SelbstbehaltMinimum", resourceCulture);
            }
        }
        
        internal static string SelbstbehaltWert {
            get {
                return ResourceManager.GetString("SelbstbehaltWert", resourceCulture);
            }
        }
        
        internal static string SummeDerEinschlüsse {
            get {
                return ResourceManager.GetString("SummeDerEinschlüsse", resourceCulture);
            }
        }
        
        internal static string Tarifzone {
            get {
                return ResourceManager.GetString("Tarifzone", resourceCulture);
            }
        }
        
        internal static string ZulässigeWerteErdbebenzone {
            get {
                return ResourceManager.GetString("ZulässigeWerteErdbebenzone", resourceCulture);
            }
        }
        
        internal static string ZulässigeWerteSelbstbehalt {
            get {
                return ResourceManager.GetString("ZulässigeWerteSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string ZulässigeWerteTarifzone {
            get {
                return ResourceManager.GetString("ZulässigeWerteTarifzone", resourceCulture);
            }
        }
        
        internal static string ZulässigeWerteZürsÜberschwemmungszone {
            get {
                return ResourceManager.GetString("ZulässigeWerteZürsÜberschwemmungszone", resourceCulture);
            }
        }
        
        internal static string ZürsÜberschwemmungszone {
            get {
                return ResourceManager.GetString("ZürsÜberschwemmungszone", resourceCulture);
            }
        }
        
        internal static string resx {
            get {
                return ResourceManager.GetString("resx", resourceCulture);
            }
        }
    }
}
