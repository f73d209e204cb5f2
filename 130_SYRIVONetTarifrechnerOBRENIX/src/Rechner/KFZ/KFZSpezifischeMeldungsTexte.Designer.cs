namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ {
    /// <summary>
    /// Stark typisierter Zugriff auf die Meldungs- und Feldtexte (Ressourcendatei KFZSpezifischeMeldungsTexte.resx).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class KFZSpezifischeMeldungsTexte {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal KFZSpezifischeMeldungsTexte() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.KFZSpezifischeMeldungsTexte", typeof(KFZSpezifischeMeldungsTexte).Assembly);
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
        
        internal static string AlterJüngsterNutzer {
            get {
                return ResourceManager.GetString("AlterJüngsterNutzer", resourceCulture);
            }
        }
        
        internal static string AltersklasseFahrzeug {
            get {
                return ResourceManager.GetString("AltersklasseFahrzeug", resourceCulture);
            }
        }
        
        internal static string AlterÄltesterNutzer {
            get {
                return ResourceManager.GetString("AlterÄltesterNutzer", resourceCulture);
            }
        }
        
        internal static string AnzahlPlätze {
            get {
                return ResourceManager.GetString("AnzahlPlätze", resourceCulture);
            }
        }
        
        internal static string Aufbauart {
            get {
                return ResourceManager.GetString("Aufbauart", resourceCulture);
            }
        }
        
        internal static string BegleitetesFahren {
            get {
                return ResourceManager.GetString("BegleitetesFahren", resourceCulture);
            }
        }
        
        internal static string Endkundentarif {
            get {
                return ResourceManager.GetString("Endkundentarif", resourceCulture);
            }
        }
        
        internal static string FahrzeugGesamtNeuwert {
            get {
                return ResourceManager.GetString("FahrzeugGesamtNeuwert", resourceCulture);
            }
        }
        
        internal static string FahrzeugIstZweitwagen {
            get {
                return ResourceManager.GetString("FahrzeugIstZweitwagen", resourceCulture);
            }
        }
        
        internal static string Fahrzeugart {
            get {
                return ResourceManager.GetString("Fahrzeugart", resourceCulture);
            }
        }
        
        internal static string FahrzeugartKonnteNichtBestimmtWerden {
            get {
                return ResourceManager.GetString("FahrzeugartKonnteNichtBestimmtWerden", resourceCulture);
            }
        }
        
        internal static string Fahrzeugverwendung {
            get {
                return ResourceManager.GetString("Fahrzeugverwendung", resourceCulture);
            }
        }
        
        internal static string FaktorBeitragssatz {
            get {
                return ResourceManager.GetString("FaktorBeitragssatz", resourceCulture);
            }
        }
        
        internal static string FalscheAufbauart {
            get {
                return ResourceManager.GetString("FalscheAufbauart", resourceCulture);
            }
        }
        
        internal static string GAPDeckungWirdAbgeschlossen {
            get {
                return ResourceManager.GetString("GAPDeckungWirdAbgeschlossen", resourceCulture);
            }
        }
        
        internal static string GetTarifGruppeErweitertDesVersicherungsnehmers {
            get {
                return ResourceManager.GetString("GetTarifGruppeErweitertDesVersicherungsnehmers", resourceCulture);
            }
        }
        
        internal static string HalterBezugZuVN {
            get {
                return ResourceManager.GetString("HalterBezugZuVN", resourceCulture);
            }
        }
        
        internal static string KaskoPlus {
            get {
                return ResourceManager.GetString("KaskoPlus", resourceCulture);
            }
        }
        
        internal static string KaskoPlusWirdAbgeschlossen {
            get {
                return ResourceManager.GetString("KaskoPlusWirdAbgeschlossen", resourceCulture);
            }
        }
        
        internal static string KeinGAPÜberBeitragsTabelle {
            get {
                return ResourceManager.GetString("KeinGAPÜberBeitragsTabelle", resourceCulture);
            }
        }
        
        internal static string KeinGrenzAlterFürSparte {
            get {
                return ResourceManager.GetString("KeinGrenzAlterFürSparte", resourceCulture);
            }
        }
        
        internal static string KeinGrenzAlterFürWagniskennziffer {
            get {
                return ResourceManager.GetString("KeinGrenzAlterFürWagniskennziffer", resourceCulture);
            }
        }
        
        internal static string KeinMaximalNachlassFürMVNDeckelID {
            get {
                return ResourceManager.GetString("KeinMaximalNachlassFürMVNDeckelID", resourceCulture);
            }
        }
        
        internal static string KeinRabattSchutzMindestzuschlagFürSparte {
            get {
                return ResourceManager.GetString("KeinRabattSchutzMindestzuschlagFürSparte", resourceCulture);
            }
        }
        
        internal static string KeineElementIdRabattSchutzFürSparte {
            get {
                return ResourceManager.GetString("KeineElementIdRabattSchutzFürSparte", resourceCulture);
            }
        }
        
        internal static string KeineKilometerlklasseFürGrundbeitragsErmittlungsArt {
            get {
                return ResourceManager.GetString("KeineKilometerlklasseFürGrundbeitragsErmittlungsArt", resourceCulture);
            }
        }
        
        internal static string KeineRegionalklasseFürGrundbeitragsErmittlungsArt {
            get {
                return ResourceManager.GetString("KeineRegionalklasseFürGrundbeitragsErmittlungsArt", resourceCulture);
            }
        }
        
        internal static string KeineStärkeFürGrundbeitragsErmittlungsArt {
            get {
                return ResourceManager.GetString("KeineStärkeFürGrundbeitragsErmittlungsArt", resourceCulture);
            }
        }
        
        internal static string Kennzeichenart {
            get {
                return ResourceManager.GetString("Kennzeichenart", resourceCulture);
            }
        }
        
        internal static string Kilometerklasse {
            get {
                return ResourceManager.GetString("Kilometerklasse", resourceCulture);
            }
        }
        
        internal static string LaufzeitInMonaten {
            get {
                return ResourceManager.GetString("LaufzeitInMonaten", resourceCulture);
            }
        }
        
        internal static string LeistungKW {
            get {
                return ResourceManager.GetString("LeistungKW", resourceCulture);
            }
        }
        
        internal static string MAIDAbschlag {
            get {
                return ResourceManager.GetString("MAIDAbschlag", resourceCulture);
            }
        }
        
        internal static string MehrVertragsNachlassDeckelId {
            get {
                return ResourceManager.GetString("MehrVertragsNachlassDeckelId", resourceCulture);
            }
        }
        
        internal static string Nutzerkreis {
            get {
                return ResourceManager.GetString("Nutzerkreis", resourceCulture);
            }
        }
        
        internal static string Nutzlast {
            get {
                return ResourceManager.GetString("Nutzlast", resourceCulture);
            }
        }
        
        internal static string ProzentSatzMehrVertragsNachlass {
            get {
                return ResourceManager.GetString("ProzentSatzMehrVertragsNachlass", resourceCulture);
            }
        }
        
        internal static string RabattSchutzVereinbart {
            get {
                return ResourceManager.GetString("RabattSchutzVereinbart", resourceCulture);
            }
        }
        
        internal static string Rahmennummer {
            get {
                return ResourceManager.GetString("Rahmennummer", resourceCulture);
            }
        }
        
        internal static string Regionalklasse {
            get {
                return ResourceManager.GetString("Regionalklasse", resourceCulture);
            }
        }
        
        internal static string SFKlasseHaftpflicht {
            get {
                return ResourceManager.GetString("SFKlasseHaftpflicht", resourceCulture);
            }
        }
        
        internal static string SFKlasseVollkasko {
            get {
                return ResourceManager.GetString("SFKlasseVollkasko", resourceCulture);
            }
        }
        
        internal static string SaisonKennzeichenBis {
            get {
                return ResourceManager.GetString("SaisonKennzeichenBis", resourceCulture);
            }
        }
        
        internal static string SaisonKennzeichenVon {
            get {
                return ResourceManager.GetString("SaisonKennzeichenVon", resourceCulture);
            }
        }
        
        internal static string Sammelnummer {
            get {
                return ResourceManager.GetString("Sammelnummer", resourceCulture);
            }
        }
        
        internal static string SchutzBriefWirdAbgeschlossen {
            get {
                return ResourceManager.GetString("SchutzBriefWirdAbgeschlossen", resourceCulture);
            }
        }
        
        internal static string SummeSonderausstattung {
            get {
                return ResourceManager.GetString("SummeSonderausstattung", resourceCulture);
            }
        }
        
        internal static string TarifStufenZuAbschlagNichtZulässig {
            get {
                return ResourceManager.GetString("TarifStufenZuAbschlagNichtZulässig", resourceCulture);
            }
        }
        
        internal static string Tarifstufe {
            get {
                return ResourceManager.GetString("Tarifstufe", resourceCulture);
            }
        }
        
        internal static string Typklasse {
            get {
                return ResourceManager.GetString("Typklasse", resourceCulture);
            }
        }
        
        internal static string VNHatWohneigentum {
            get {
                return ResourceManager.GetString("VNHatWohneigentum", resourceCulture);
            }
        }
        
        internal static string Wagniskennziffer {
            get {
                return ResourceManager.GetString("Wagniskennziffer", resourceCulture);
            }
        }
        
        internal static string WagniskennzifferKannNichtNachIntGecastetWerden {
            get {
                return ResourceManager.GetString("WagniskennzifferKannNichtNachIntGecastetWerden", resourceCulture);
            }
        }
        
        internal static string WerkstattPlusWirdAbgeschlossen {
            get {
                return ResourceManager.GetString("WerkstattPlusWirdAbgeschlossen", resourceCulture);
            }
        }
        
        internal static string WillkommensBonusWirdGewährt {
            get {
                return ResourceManager.GetString("WillkommensBonusWirdGewährt", resourceCulture);
            }
        }
        
        internal static string ZuAbschlagElementIdNutzerFürSparteNichtGefunden {
            get {
                return ResourceManager.GetString("ZuAbschlagElementIdNutzerFürSparteNichtGefunden", resourceCulture);
            }
        }
        
        internal static string ZuAbschlagTarifgruppeBCDEFHFürKGNichtZulässig {
            get {
                return ResourceManager.GetString("ZuAbschlagTarifgruppeBCDEFHFürKGNichtZulässig", resourceCulture);
            }
        }
        
        internal static string ZuAbschlagTarifgruppeBCDEFHFürTarifgruppeNichtGefunden {
            get {
                return ResourceManager.GetString("ZuAbschlagTarifgruppeBCDEFHFürTarifgruppeNichtGefunden", resourceCulture);
            }
        }
        
        internal static string ZulässigesGesamtgewichtInTonnen {
            get {
                return ResourceManager.GetString("ZulässigesGesamtgewichtInTonnen", resourceCulture);
            }
        }
        
        internal static string ZuschlagWertgutachtenInProzent {
            get {
                return ResourceManager.GetString("ZuschlagWertgutachtenInProzent", resourceCulture);
            }
        }
        
        internal static string resx {
            get {
                return ResourceManager.GetString("resx", resourceCulture);
            }
        }
    }
}
