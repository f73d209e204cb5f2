namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Altersgruppenumstellung {
    /// <summary>
    /// Stark typisierter Zugriff auf die Meldungs- und Feldtexte (Ressourcendatei AltersgruppenumstellungsspezifischeMeldungstexte.resx).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AltersgruppenumstellungsspezifischeMeldungstexte {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AltersgruppenumstellungsspezifischeMeldungstexte() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Altersgruppenumstellung.AltersgruppenumstellungsspezifischeMeldungstexte", typeof(AltersgruppenumstellungsspezifischeMeldungstexte).Assembly);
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
        
        internal static string AltersklasseAktuell {
            get {
                return ResourceManager.GetString("AltersklasseAktuell", resourceCulture);
            }
        }
        
        internal static string AltersklasseEintritt {
            get {
                return ResourceManager.GetString("AltersklasseEintritt", resourceCulture);
            }
        }
        
        internal static string AltersklasseVorUmstellung {
            get {
                return ResourceManager.GetString("AltersklasseVorUmstellung", resourceCulture);
            }
        }
        
        internal static string KeinAlterZuAltersgruppeGefunden {
            get {
                return ResourceManager.GetString("KeinAlterZuAltersgruppeGefunden", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFestgelegt {
            get {
                return ResourceManager.GetString("KeineElementIdFestgelegt", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFestgelegt {
            get {
                return ResourceManager.GetString("KeineGruppeFestgelegt", resourceCulture);
            }
        }
        
        internal static string KeineProdukteZurUmstellungGefunden {
            get {
                return ResourceManager.GetString("KeineProdukteZurUmstellungGefunden", resourceCulture);
            }
        }
        
        internal static string KeineUntergruppeFestgelegt {
            get {
                return ResourceManager.GetString("KeineUntergruppeFestgelegt", resourceCulture);
            }
        }
        
        internal static string KeineZugriffsdatenFürDeckungErmittelt {
            get {
                return ResourceManager.GetString("KeineZugriffsdatenFürDeckungErmittelt", resourceCulture);
            }
        }
        
        internal static string resx {
            get {
                return ResourceManager.GetString("resx", resourceCulture);
            }
        }
    }
}
