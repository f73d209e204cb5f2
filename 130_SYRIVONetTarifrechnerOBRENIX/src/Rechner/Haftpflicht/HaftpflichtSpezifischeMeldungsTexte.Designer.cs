namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht {
    /// <summary>
    /// Stark typisierter Zugriff auf die Meldungs- und Feldtexte (Ressourcendatei HaftpflichtSpezifischeMeldungsTexte.resx).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class HaftpflichtSpezifischeMeldungsTexte {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal HaftpflichtSpezifischeMeldungsTexte() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.HaftpflichtSpezifischeMeldungsTexte", typeof(HaftpflichtSpezifischeMeldungsTexte).Assembly);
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
        
        internal static string DeckungBeitragsfrei {
            get {
                return ResourceManager.GetString("DeckungBeitragsfrei", resourceCulture);
            }
        }
        
        internal static string FAAnzahlHundeNichtZulässig {
            get {
                return ResourceManager.GetString("FAAnzahlHundeNichtZulässig", resourceCulture);
            }
        }
        
        internal static string FAHaushaltsgröße {
            get {
                return ResourceManager.GetString("FAHaushaltsgröße", resourceCulture);
            }
        }
        
        internal static string FAKeineGruppeFürPaketUndProdukt {
            get {
                return ResourceManager.GetString("FAKeineGruppeFürPaketUndProdukt", resourceCulture);
            }
        }
        
        internal static string FAKostenpflichtigePersonenanzahlSchlüsselverlustBeruf {
            get {
                return ResourceManager.GetString("FAKostenpflichtigePersonenanzahlSchlüsselverlustBeruf", resourceCulture);
            }
        }
        
        internal static string FAKostenpflichtigePersonenanzahlSchlüsselverlustEhrenamt {
            get {
                return ResourceManager.GetString("FAKostenpflichtigePersonenanzahlSchlüsselverlustEhrenamt", resourceCulture);
            }
        }
        
        internal static string FAKostenpflichtigePersonenanzahlSchlüsselverlustNichtZulässig {
            get {
                return ResourceManager.GetString("FAKostenpflichtigePersonenanzahlSchlüsselverlustNichtZulässig", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürAusrüstungDesArbeitgebers {
            get {
                return ResourceManager.GetString("KeineElementIdFürAusrüstungDesArbeitgebers", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürSelbstbehalt {
            get {
                return ResourceManager.GetString("KeineElementIdFürSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFürVersicherungssumme {
            get {
                return ResourceManager.GetString("KeineGruppeFürVersicherungssumme", resourceCulture);
            }
        }
        
        internal static string RisikoklasseDienstHaftpflicht {
            get {
                return ResourceManager.GetString("RisikoklasseDienstHaftpflicht", resourceCulture);
            }
        }
        
        internal static string Selbstbehalt {
            get {
                return ResourceManager.GetString("Selbstbehalt", resourceCulture);
            }
        }
        
        internal static string Versicherungssumme {
            get {
                return ResourceManager.GetString("Versicherungssumme", resourceCulture);
            }
        }
        
        internal static string WagnisMenge {
            get {
                return ResourceManager.GetString("WagnisMenge", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisGrundbeitragInklFreierEinschluss {
            get {
                return ResourceManager.GetString("ZwischenergebnisGrundbeitragInklFreierEinschluss", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisGrundbeitragNachDeckungserweiterung {
            get {
                return ResourceManager.GetString("ZwischenergebnisGrundbeitragNachDeckungserweiterung", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisGrundbeitragNachMengenachlass {
            get {
                return ResourceManager.GetString("ZwischenergebnisGrundbeitragNachMengenachlass", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisGrundbeitragNachSB {
            get {
                return ResourceManager.GetString("ZwischenergebnisGrundbeitragNachSB", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisJahresnettobeitrag {
            get {
                return ResourceManager.GetString("ZwischenergebnisJahresnettobeitrag", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachAktionsnachlass {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachAktionsnachlass", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachDauernachlass {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachDauernachlass", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachKombinachlass {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachKombinachlass", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachRahmenvertragsnachlass {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachRahmenvertragsnachlass", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachSonderZuAbschlag {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachSonderZuAbschlag", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachTreuebonus {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachTreuebonus", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachZuschlagZahlweg {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachZuschlagZahlweg", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisTarifgrundbeitrag {
            get {
                return ResourceManager.GetString("ZwischenergebnisTarifgrundbeitrag", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisTarifjahresbeitrag {
            get {
                return ResourceManager.GetString("ZwischenergebnisTarifjahresbeitrag", resourceCulture);
            }
        }
        
        internal static string resx {
            get {
                return ResourceManager.GetString("resx", resourceCulture);
            }
        }
    }
}
