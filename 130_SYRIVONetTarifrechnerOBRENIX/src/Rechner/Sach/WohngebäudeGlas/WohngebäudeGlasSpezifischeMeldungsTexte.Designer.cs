namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.WohngebäudeGlas {
    /// <summary>
    /// Stark typisierter Zugriff auf die Meldungs- und Feldtexte (Ressourcendatei WohngebäudeGlasSpezifischeMeldungsTexte.resx).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class WohngebäudeGlasSpezifischeMeldungsTexte {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WohngebäudeGlasSpezifischeMeldungsTexte() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.WohngebäudeGlas.WohngebäudeGlasSpezifischeMeldungsTexte", typeof(WohngebäudeGlasSpezifischeMeldungsTexte).Assembly);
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
        
        internal static string FreibetragSonderkostenGlas {
            get {
                return ResourceManager.GetString("FreibetragSonderkostenGlas", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFürWohngebäudeGlas {
            get {
                return ResourceManager.GetString("KeineGruppeFürWohngebäudeGlas", resourceCulture);
            }
        }
        
        internal static string Versicherungssumme {
            get {
                return ResourceManager.GetString("Versicherungssumme", resourceCulture);
            }
        }
        
        internal static string resx {
            get {
                return ResourceManager.GetString("resx", resourceCulture);
            }
        }
    }
}
