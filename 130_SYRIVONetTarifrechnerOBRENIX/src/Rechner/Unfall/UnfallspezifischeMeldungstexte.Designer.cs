namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall {
    /// <summary>
    /// Stark typisierter Zugriff auf die Meldungs- und Feldtexte (Ressourcendatei UnfallspezifischeMeldungstexte.resx).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UnfallspezifischeMeldungstexte {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UnfallspezifischeMeldungstexte() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallspezifischeMeldungstexte", typeof(UnfallspezifischeMeldungstexte).Assembly);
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
        
        internal static string AlterVersichertePerson {
            get {
                return ResourceManager.GetString("AlterVersichertePerson", resourceCulture);
            }
        }
        
        internal static string DeckungFamilienSchutzbrief {
            get {
                return ResourceManager.GetString("DeckungFamilienSchutzbrief", resourceCulture);
            }
        }
        
        internal static string DeckungNichtVerfügbar {
            get {
                return ResourceManager.GetString("DeckungNichtVerfügbar", resourceCulture);
            }
        }
        
        internal static string EindeutigeIdDesVersichertenObjektes {
            get {
                return ResourceManager.GetString("EindeutigeIdDesVersichertenObjektes", resourceCulture);
            }
        }
        
        internal static string ElementarProduktIstKeineDeckung {
            get {
                return ResourceManager.GetString("ElementarProduktIstKeineDeckung", resourceCulture);
            }
        }
        
        internal static string FAKeineRehaPlusElementId {
            get {
                return ResourceManager.GetString("FAKeineRehaPlusElementId", resourceCulture);
            }
        }
        
        internal static string Gefahrengruppe {
            get {
                return ResourceManager.GetString("Gefahrengruppe", resourceCulture);
            }
        }
        
        internal static string KarenzzeitUnfallTagegeld {
            get {
                return ResourceManager.GetString("KarenzzeitUnfallTagegeld", resourceCulture);
            }
        }
        
        internal static string KeinZuschlagHeilberufeOhneInvaliditätsleistung {
            get {
                return ResourceManager.GetString("KeinZuschlagHeilberufeOhneInvaliditätsleistung", resourceCulture);
            }
        }
        
        internal static string KeineAltersklasseFürKonzerngesellschaft {
            get {
                return ResourceManager.GetString("KeineAltersklasseFürKonzerngesellschaft", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürAktivSchadenhilfe {
            get {
                return ResourceManager.GetString("KeineElementIdFürAktivSchadenhilfe", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürDeckungsArt {
            get {
                return ResourceManager.GetString("KeineElementIdFürDeckungsArt", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürKarenzzeitTagegeld {
            get {
                return ResourceManager.GetString("KeineElementIdFürKarenzzeitTagegeld", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürKosmetischeOperationen {
            get {
                return ResourceManager.GetString("KeineElementIdFürKosmetischeOperationen", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürProgression {
            get {
                return ResourceManager.GetString("KeineElementIdFürProgression", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürRehaPlus {
            get {
                return ResourceManager.GetString("KeineElementIdFürRehaPlus", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürUnfallRente {
            get {
                return ResourceManager.GetString("KeineElementIdFürUnfallRente", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürUnfallSchutzbrief {
            get {
                return ResourceManager.GetString("KeineElementIdFürUnfallSchutzbrief", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürVersicherungssummeUnfallRente {
            get {
                return ResourceManager.GetString("KeineElementIdFürVersicherungssummeUnfallRente", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFürAlter {
            get {
                return ResourceManager.GetString("KeineGruppeFürAlter", resourceCulture);
            }
        }
        
        internal static string KeineGuppeReitsportUnfall {
            get {
                return ResourceManager.GetString("KeineGuppeReitsportUnfall", resourceCulture);
            }
        }
        
        internal static string KeineUntergruppeFürAlter {
            get {
                return ResourceManager.GetString("KeineUntergruppeFürAlter", resourceCulture);
            }
        }
        
        internal static string KeineUntergruppeFürGefahrengruppe {
            get {
                return ResourceManager.GetString("KeineUntergruppeFürGefahrengruppe", resourceCulture);
            }
        }
        
        internal static string KrankenhaustagegeldPlus {
            get {
                return ResourceManager.GetString("KrankenhaustagegeldPlus", resourceCulture);
            }
        }
        
        internal static string ProduktKinderInvaliditätsschutz {
            get {
                return ResourceManager.GetString("ProduktKinderInvaliditätsschutz", resourceCulture);
            }
        }
        
        internal static string ProduktUnfallSchutzTorrania {
            get {
                return ResourceManager.GetString("ProduktUnfallSchutzTorrania", resourceCulture);
            }
        }
        
        internal static string Progression {
            get {
                return ResourceManager.GetString("Progression", resourceCulture);
            }
        }
        
        internal static string Reiterzuschlag {
            get {
                return ResourceManager.GetString("Reiterzuschlag", resourceCulture);
            }
        }
        
        internal static string Risikozuschlag {
            get {
                return ResourceManager.GetString("Risikozuschlag", resourceCulture);
            }
        }
        
        internal static string UnfallRentenInvaliditätsgrad {
            get {
                return ResourceManager.GetString("UnfallRentenInvaliditätsgrad", resourceCulture);
            }
        }
        
        internal static string VersichertePerson {
            get {
                return ResourceManager.GetString("VersichertePerson", resourceCulture);
            }
        }
        
        internal static string VersichertesObjekt {
            get {
                return ResourceManager.GetString("VersichertesObjekt", resourceCulture);
            }
        }
        
        internal static string VersicherungssummeAktivSchadenhilfe {
            get {
                return ResourceManager.GetString("VersicherungssummeAktivSchadenhilfe", resourceCulture);
            }
        }
        
        internal static string VersicherungssummeKosmetischeOperationen {
            get {
                return ResourceManager.GetString("VersicherungssummeKosmetischeOperationen", resourceCulture);
            }
        }
        
        internal static string VersicherungssummeUnfallRente {
            get {
                return ResourceManager.GetString("VersicherungssummeUnfallRente", resourceCulture);
            }
        }
        
        internal static string VersicherungssummeUnfallSchutzbrief {
            get {
                return ResourceManager.GetString("VersicherungssummeUnfallSchutzbrief", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisAlleVersichertenPersonen {
            get {
                return ResourceManager.GetString("ZwischenergebnisAlleVersichertenPersonen", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisBerechnungFürPerson {
            get {
                return ResourceManager.GetString("ZwischenergebnisBerechnungFürPerson", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachAktionsnachlass {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachAktionsnachlass", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachBeitragsaufteilungZahlweise {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachBeitragsaufteilungZahlweise", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachDauernachlass {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachDauernachlass", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachDeckungen {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachDeckungen", resourceCulture);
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
        
        internal static string ZwischenergebnisNachReiterzuschlagUndHeilberuf {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachReiterzuschlagUndHeilberuf", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachRisikozuschlag {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachRisikozuschlag", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachSonderZuAbschlag {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachSonderZuAbschlag", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachTarifniveaufaktor {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachTarifniveaufaktor", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachTreuebonus {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachTreuebonus", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachVersicherungssteuer {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachVersicherungssteuer", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachZuschlagZahlweg {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachZuschlagZahlweg", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNachZuschlagZahlweise {
            get {
                return ResourceManager.GetString("ZwischenergebnisNachZuschlagZahlweise", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisNettobeitragProVersicherterPerson {
            get {
                return ResourceManager.GetString("ZwischenergebnisNettobeitragProVersicherterPerson", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisSummeAllerVersichertenPersonen {
            get {
                return ResourceManager.GetString("ZwischenergebnisSummeAllerVersichertenPersonen", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisTarifgrundbeitragFürPerson {
            get {
                return ResourceManager.GetString("ZwischenergebnisTarifgrundbeitragFürPerson", resourceCulture);
            }
        }
        
        internal static string ZwischenergebnisÜberschriftProduktberechnung {
            get {
                return ResourceManager.GetString("ZwischenergebnisÜberschriftProduktberechnung", resourceCulture);
            }
        }
        
        internal static string resx {
            get {
                return ResourceManager.GetString("resx", resourceCulture);
            }
        }
    }
}
