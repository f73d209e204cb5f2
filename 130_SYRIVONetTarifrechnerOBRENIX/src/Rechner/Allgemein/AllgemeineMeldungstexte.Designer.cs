namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein {
    /// <summary>
    /// Stark typisierter Zugriff auf die Meldungs- und Feldtexte (Ressourcendatei AllgemeineMeldungstexte.resx).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AllgemeineMeldungstexte {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AllgemeineMeldungstexte() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein.AllgemeineMeldungstexte", typeof(AllgemeineMeldungstexte).Assembly);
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
        
        internal static string AdditiverGesamtZuAbschlag {
            get {
                return ResourceManager.GetString("AdditiverGesamtZuAbschlag", resourceCulture);
            }
        }
        
        internal static string Aktionsnachlass {
            get {
                return ResourceManager.GetString("Aktionsnachlass", resourceCulture);
            }
        }
        
        internal static string Angebotsbezeichnung {
            get {
                return ResourceManager.GetString("Angebotsbezeichnung", resourceCulture);
            }
        }
        
        internal static string BeitragNachZahlweiseKonnteNichtErmitteltWerden {
            get {
                return ResourceManager.GetString("BeitragNachZahlweiseKonnteNichtErmitteltWerden", resourceCulture);
            }
        }
        
        internal static string BezeichnungserweiterungBeitragsfrei {
            get {
                return ResourceManager.GetString("BezeichnungserweiterungBeitragsfrei", resourceCulture);
            }
        }
        
        internal static string BruttobeitragMonatlich {
            get {
                return ResourceManager.GetString("BruttobeitragMonatlich", resourceCulture);
            }
        }
        
        internal static string Dauer {
            get {
                return ResourceManager.GetString("Dauer", resourceCulture);
            }
        }
        
        internal static string DeckungArtId {
            get {
                return ResourceManager.GetString("DeckungArtId", resourceCulture);
            }
        }
        
        internal static string Deckungsart {
            get {
                return ResourceManager.GetString("Deckungsart", resourceCulture);
            }
        }
        
        internal static string DeckungsartNichtErmittelt {
            get {
                return ResourceManager.GetString("DeckungsartNichtErmittelt", resourceCulture);
            }
        }
        
        internal static string DeckungsartNichtKorrekt {
            get {
                return ResourceManager.GetString("DeckungsartNichtKorrekt", resourceCulture);
            }
        }
        
        internal static string FAKeineUntergruppeFürDauer {
            get {
                return ResourceManager.GetString("FAKeineUntergruppeFürDauer", resourceCulture);
            }
        }
        
        internal static string FamilienSchutz {
            get {
                return ResourceManager.GetString("FamilienSchutz", resourceCulture);
            }
        }
        
        internal static string FehlendeInformationInBiPROModell {
            get {
                return ResourceManager.GetString("FehlendeInformationInBiPROModell", resourceCulture);
            }
        }
        
        internal static string FehlerBeimSchreibenInLoggingtabelle {
            get {
                return ResourceManager.GetString("FehlerBeimSchreibenInLoggingtabelle", resourceCulture);
            }
        }
        
        internal static string FreierEinschlussBeitragssatz {
            get {
                return ResourceManager.GetString("FreierEinschlussBeitragssatz", resourceCulture);
            }
        }
        
        internal static string FreierEinschlussBeitragssatzEinheit {
            get {
                return ResourceManager.GetString("FreierEinschlussBeitragssatzEinheit", resourceCulture);
            }
        }
        
        internal static string FreierEinschlussVersicherungssumme {
            get {
                return ResourceManager.GetString("FreierEinschlussVersicherungssumme", resourceCulture);
            }
        }
        
        internal static string Jahresnettobeitrag {
            get {
                return ResourceManager.GetString("Jahresnettobeitrag", resourceCulture);
            }
        }
        
        internal static string KategorieEinerKonditon {
            get {
                return ResourceManager.GetString("KategorieEinerKonditon", resourceCulture);
            }
        }
        
        internal static string KeinBeitragssetFürSparteGefunden {
            get {
                return ResourceManager.GetString("KeinBeitragssetFürSparteGefunden", resourceCulture);
            }
        }
        
        internal static string KeinBeitragssetFürSparteUndPaketGefunden {
            get {
                return ResourceManager.GetString("KeinBeitragssetFürSparteUndPaketGefunden", resourceCulture);
            }
        }
        
        internal static string KeinTarifrechnerFürPaket {
            get {
                return ResourceManager.GetString("KeinTarifrechnerFürPaket", resourceCulture);
            }
        }
        
        internal static string KeinTarifrechnerFürSparte {
            get {
                return ResourceManager.GetString("KeinTarifrechnerFürSparte", resourceCulture);
            }
        }
        
        internal static string KeinTarifrechnerFürTarifversion {
            get {
                return ResourceManager.GetString("KeinTarifrechnerFürTarifversion", resourceCulture);
            }
        }
        
        internal static string KeineBeitragsTabellenIDFürTarifvariante {
            get {
                return ResourceManager.GetString("KeineBeitragsTabellenIDFürTarifvariante", resourceCulture);
            }
        }
        
        internal static string KeineBerechnungFürBeitragssatzart {
            get {
                return ResourceManager.GetString("KeineBerechnungFürBeitragssatzart", resourceCulture);
            }
        }
        
        internal static string KeineDatenInBeitragstabelleGefunden {
            get {
                return ResourceManager.GetString("KeineDatenInBeitragstabelleGefunden", resourceCulture);
            }
        }
        
        internal static string KeineDatenInGrundbeitragstabelleGefunden {
            get {
                return ResourceManager.GetString("KeineDatenInGrundbeitragstabelleGefunden", resourceCulture);
            }
        }
        
        internal static string KeineDatenInLoggingtabelleGefunden {
            get {
                return ResourceManager.GetString("KeineDatenInLoggingtabelleGefunden", resourceCulture);
            }
        }
        
        internal static string KeineDatenInSteuerungstabelleGefunden {
            get {
                return ResourceManager.GetString("KeineDatenInSteuerungstabelleGefunden", resourceCulture);
            }
        }
        
        internal static string KeineElementIDZuZahlweiseGefunden {
            get {
                return ResourceManager.GetString("KeineElementIDZuZahlweiseGefunden", resourceCulture);
            }
        }
        
        internal static string Konzerngesellschaft {
            get {
                return ResourceManager.GetString("Konzerngesellschaft", resourceCulture);
            }
        }
        
        internal static string Paket {
            get {
                return ResourceManager.GetString("Paket", resourceCulture);
            }
        }
        
        internal static string ProduktSparte {
            get {
                return ResourceManager.GetString("ProduktSparte", resourceCulture);
            }
        }
        
        internal static string Produktliste {
            get {
                return ResourceManager.GetString("Produktliste", resourceCulture);
            }
        }
        
        internal static string RahmenvertragsNachlass {
            get {
                return ResourceManager.GetString("RahmenvertragsNachlass", resourceCulture);
            }
        }
        
        internal static string SonderZuAbschlag {
            get {
                return ResourceManager.GetString("SonderZuAbschlag", resourceCulture);
            }
        }
        
        internal static string Steuersatz {
            get {
                return ResourceManager.GetString("Steuersatz", resourceCulture);
            }
        }
        
        internal static string StringDarstellungVonNull {
            get {
                return ResourceManager.GetString("StringDarstellungVonNull", resourceCulture);
            }
        }
        
        internal static string StringKannNichtInIntGecastetWerden {
            get {
                return ResourceManager.GetString("StringKannNichtInIntGecastetWerden", resourceCulture);
            }
        }
        
        internal static string Tarifgeneration {
            get {
                return ResourceManager.GetString("Tarifgeneration", resourceCulture);
            }
        }
        
        internal static string Tarifgrundbeitrag {
            get {
                return ResourceManager.GetString("Tarifgrundbeitrag", resourceCulture);
            }
        }
        
        internal static string Tarifjahr {
            get {
                return ResourceManager.GetString("Tarifjahr", resourceCulture);
            }
        }
        
        internal static string Tarifjahresbeitrag {
            get {
                return ResourceManager.GetString("Tarifjahresbeitrag", resourceCulture);
            }
        }
        
        internal static string Tarifvariante {
            get {
                return ResourceManager.GetString("Tarifvariante", resourceCulture);
            }
        }
        
        internal static string UnbekannteRundungsArtAngefordert {
            get {
                return ResourceManager.GetString("UnbekannteRundungsArtAngefordert", resourceCulture);
            }
        }
        
        internal static string UntergruppeNichtErmittelt {
            get {
                return ResourceManager.GetString("UntergruppeNichtErmittelt", resourceCulture);
            }
        }
        
        internal static string UnzulässigeSteuer {
            get {
                return ResourceManager.GetString("UnzulässigeSteuer", resourceCulture);
            }
        }
        
        internal static string UnzulässigerBeitrag {
            get {
                return ResourceManager.GetString("UnzulässigerBeitrag", resourceCulture);
            }
        }
        
        internal static string VersicherungsBeginnVorErsterBekannterTarifVersion {
            get {
                return ResourceManager.GetString("VersicherungsBeginnVorErsterBekannterTarifVersion", resourceCulture);
            }
        }
        
        internal static string Versicherungssteuer {
            get {
                return ResourceManager.GetString("Versicherungssteuer", resourceCulture);
            }
        }
        
        internal static string Zahlweg {
            get {
                return ResourceManager.GetString("Zahlweg", resourceCulture);
            }
        }
        
        internal static string Zahlweise {
            get {
                return ResourceManager.GetString("Zahlweise", resourceCulture);
            }
        }
        
        internal static string ZahlweiseHalbjährlich {
            get {
                return ResourceManager.GetString("ZahlweiseHalbjährlich", resourceCulture);
            }
        }
        
        internal static string ZahlweiseJährlich {
            get {
                return ResourceManager.GetString("ZahlweiseJährlich", resourceCulture);
            }
        }
        
        internal static string ZahlweiseMonatlich {
            get {
                return ResourceManager.GetString("ZahlweiseMonatlich", resourceCulture);
            }
        }
        
        internal static string ZahlweiseVierteljährlich {
            get {
                return ResourceManager.GetString("ZahlweiseVierteljährlich", resourceCulture);
            }
        }
        
        internal static string resx {
            get {
                return ResourceManager.GetString("resx", resourceCulture);
            }
        }
    }
}
