namespace SYRIVO.Net.BL.KrankenBasis.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.KrankenBasis.Properties.Resources", typeof(Resources).Assembly);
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

        public static string FehlerBerufNichtErlaubtNeugruendung {
            get {
                return ResourceManager.GetString("FehlerBerufNichtErlaubtNeugruendung", resourceCulture);
            }
        }

        public static string FehlerBerufNichtGefunden {
            get {
                return ResourceManager.GetString("FehlerBerufNichtGefunden", resourceCulture);
            }
        }

        public static string FehlerEintrittsalterZuHoch {
            get {
                return ResourceManager.GetString("FehlerEintrittsalterZuHoch", resourceCulture);
            }
        }

        public static string FehlerBerufNichtVersicherbarNeugruendungVollVersicherung {
            get {
                return ResourceManager.GetString("FehlerBerufNichtVersicherbarNeugruendungVollVersicherung", resourceCulture);
            }
        }

        public static byte[] GruppenvertragspartnerCSV {
            get {
                object obj = ResourceManager.GetObject("GruppenvertragspartnerCSV", resourceCulture);
                return ((byte[])(obj));
            }
        }

        public static string HinweisBerufNurNPV {
            get {
                return ResourceManager.GetString("HinweisBerufNurNPV", resourceCulture);
            }
        }

        public static byte[] KVBerufe {
            get {
                object obj = ResourceManager.GetObject("KVBerufe", resourceCulture);
                return ((byte[])(obj));
            }
        }

        public static byte[] KVBerufsbezeichnungen {
            get {
                object obj = ResourceManager.GetObject("KVBerufsbezeichnungen", resourceCulture);
                return ((byte[])(obj));
            }
        }

        public static string FehlerAnwartschaftMitTarif {
            get {
                return ResourceManager.GetString("FehlerAnwartschaftMitTarif", resourceCulture);
            }
        }

        public static string FehlerAwvUnterschiedlich {
            get {
                return ResourceManager.GetString("FehlerAwvUnterschiedlich", resourceCulture);
            }
        }

        public static string FehlerBasisTarifFuerPerson {
            get {
                return ResourceManager.GetString("FehlerBasisTarifFuerPerson", resourceCulture);
            }
        }

        public static string FehlerBerechnungsgrundlageNichtBelegt {
            get {
                return ResourceManager.GetString("FehlerBerechnungsgrundlageNichtBelegt", resourceCulture);
            }
        }

        public static string FehlerErgaenzungsTarifFuerPerson {
            get {
                return ResourceManager.GetString("FehlerErgaenzungsTarifFuerPerson", resourceCulture);
            }
        }

        public static string FehlerGebDatNichtInZukunft {
            get {
                return ResourceManager.GetString("FehlerGebDatNichtInZukunft", resourceCulture);
            }
        }

        public static string FehlerGruppenvertragspartnerUnbekannt {
            get {
                return ResourceManager.GetString("FehlerGruppenvertragspartnerUnbekannt", resourceCulture);
            }
        }

        public static string FehlerGueltigesKrankenproduktErfassen {
            get {
                return ResourceManager.GetString("FehlerGueltigesKrankenproduktErfassen", resourceCulture);
            }
        }

        public static string FehlerKeinRisikozuschlagFuerTarif {
            get {
                return ResourceManager.GetString("FehlerKeinRisikozuschlagFuerTarif", resourceCulture);
            }
        }

        public static string FehlerKeinTarifGewaehlt {
            get {
                return ResourceManager.GetString("FehlerKeinTarifGewaehlt", resourceCulture);
            }
        }

        public static string FehlerKombinationAuslandsreise {
            get {
                return ResourceManager.GetString("FehlerKombinationAuslandsreise", resourceCulture);
            }
        }

        public static string FehlerKonzerngesellschaftNichtBelegt {
            get {
                return ResourceManager.GetString("FehlerKonzerngesellschaftNichtBelegt", resourceCulture);
            }
        }

        public static string FehlerKrankenTarifLeer {
            get {
                return ResourceManager.GetString("FehlerKrankenTarifLeer", resourceCulture);
            }
        }

        public static string FehlerMaxRisikozuschlagProzent {
            get {
                return ResourceManager.GetString("FehlerMaxRisikozuschlagProzent", resourceCulture);
            }
        }

        public static string FehlerMaxSummeBeiKombiUeberschritten {
            get {
                return ResourceManager.GetString("FehlerMaxSummeBeiKombiUeberschritten", resourceCulture);
            }
        }

        public static string FehlerMinBeitragsentlastungBET {
            get {
                return ResourceManager.GetString("FehlerMinBeitragsentlastungBET", resourceCulture);
            }
        }

        public static string FehlerMinRisikozuschlagProzent {
            get {
                return ResourceManager.GetString("FehlerMinRisikozuschlagProzent", resourceCulture);
            }
        }

        public static string FehlerNPVTagessatzZuNiedrig {
            get {
                return ResourceManager.GetString("FehlerNPVTagessatzZuNiedrig", resourceCulture);
            }
        }

        public static string FehlerPVBBeitragsbegrenzungFuerPersonFehlt {
            get {
                return ResourceManager.GetString("FehlerPVBBeitragsbegrenzungFuerPersonFehlt", resourceCulture);
            }
        }

        public static string FehlerPflegeTagessatzZuHoch {
            get {
                return ResourceManager.GetString("FehlerPflegeTagessatzZuHoch", resourceCulture);
            }
        }

        public static string FehlerPflegeTagessatzZuNiedrigPTF {
            get {
                return ResourceManager.GetString("FehlerPflegeTagessatzZuNiedrigPTF", resourceCulture);
            }
        }

        public static string FehlerPflegeTagessatzZuNiedrigPTS {
            get {
                return ResourceManager.GetString("FehlerPflegeTagessatzZuNiedrigPTS", resourceCulture);
            }
        }

        public static string FehlerRabattstufeLeer {
            get {
                return ResourceManager.GetString("FehlerRabattstufeLeer", resourceCulture);
            }
        }

        public static string FehlerRabattstufeUngueltig {
            get {
                return ResourceManager.GetString("FehlerRabattstufeUngueltig", resourceCulture);
            }
        }

        public static string FehlerRueckdatierungBis {
            get {
                return ResourceManager.GetString("FehlerRueckdatierungBis", resourceCulture);
            }
        }

        public static string FehlerStationaererTarifFuerPerson {
            get {
                return ResourceManager.GetString("FehlerStationaererTarifFuerPerson", resourceCulture);
            }
        }

        public static string FehlerTFTSFuerBerufNeugruendungNichtVersicherbar {
            get {
                return ResourceManager.GetString("FehlerTFTSFuerBerufNeugruendungNichtVersicherbar", resourceCulture);
            }
        }

        public static string FehlerTagegeldHoechstsatz {
            get {
                return ResourceManager.GetString("FehlerTagegeldHoechstsatz", resourceCulture);
            }
        }

        public static string FehlerTagegeldMindestsatz {
            get {
                return ResourceManager.GetString("FehlerTagegeldMindestsatz", resourceCulture);
            }
        }

        public static string FehlerTagessatzDurchFuenfTeilbar {
            get {
                return ResourceManager.GetString("FehlerTagessatzDurchFuenfTeilbar", resourceCulture);
            }
        }

        public static string FehlerTagessatzNichtBelegt {
            get {
                return ResourceManager.GetString("FehlerTagessatzNichtBelegt", resourceCulture);
            }
        }

        public static string FehlerTagessatzZuGross {
            get {
                return ResourceManager.GetString("FehlerTagessatzZuGross", resourceCulture);
            }
        }

        public static string FehlerTagessatzZuKlein {
            get {
                return ResourceManager.GetString("FehlerTagessatzZuKlein", resourceCulture);
            }
        }

        public static string FehlerTarifDoppelt {
            get {
                return ResourceManager.GetString("FehlerTarifDoppelt", resourceCulture);
            }
        }

        public static string FehlerTarifIDNichtBekannt {
            get {
                return ResourceManager.GetString("FehlerTarifIDNichtBekannt", resourceCulture);
            }
        }

        public static string FehlerTarifIDNichtBelegt {
            get {
                return ResourceManager.GetString("FehlerTarifIDNichtBelegt", resourceCulture);
            }
        }

        public static string FehlerTarifNichtAlleinVersicherbarBeruf {
            get {
                return ResourceManager.GetString("FehlerTarifNichtAlleinVersicherbarBeruf", resourceCulture);
            }
        }

        public static string FehlerTarifNichtAusBeihilfe {
            get {
                return ResourceManager.GetString("FehlerTarifNichtAusBeihilfe", resourceCulture);
            }
        }

        public static string FehlerTarifNichtVersicherbarBeruf {
            get {
                return ResourceManager.GetString("FehlerTarifNichtVersicherbarBeruf", resourceCulture);
            }
        }

        public static string FehlerTarifNurGruppeOderNetto {
            get {
                return ResourceManager.GetString("FehlerTarifNurGruppeOderNetto", resourceCulture);
            }
        }

        public static string FehlerTarifNurInKombi {
            get {
                return ResourceManager.GetString("FehlerTarifNurInKombi", resourceCulture);
            }
        }

        public static string FehlerTarifNurInKombiMitLV {
            get {
                return ResourceManager.GetString("FehlerTarifNurInKombiMitLV", resourceCulture);
            }
        }

        public static string FehlerTarifeNichtKombinierbar {
            get {
                return ResourceManager.GetString("FehlerTarifeNichtKombinierbar", resourceCulture);
            }
        }

        public static string FehlerVersicherungsBeginnFehlt {
            get {
                return ResourceManager.GetString("FehlerVersicherungsBeginnFehlt", resourceCulture);
            }
        }

        public static string FehlerVersicherungsBeginnStimmtNichtUeberein {
            get {
                return ResourceManager.GetString("FehlerVersicherungsBeginnStimmtNichtUeberein", resourceCulture);
            }
        }

        public static string FehlerVersicherungsbeginnNichtVor {
            get {
                return ResourceManager.GetString("FehlerVersicherungsbeginnNichtVor", resourceCulture);
            }
        }

        public static string FehlerVersicherungsbeginnTarifNichtVor {
            get {
                return ResourceManager.GetString("FehlerVersicherungsbeginnTarifNichtVor", resourceCulture);
            }
        }

        public static string FehlerVordatierungBis {
            get {
                return ResourceManager.GetString("FehlerVordatierungBis", resourceCulture);
            }
        }

        public static string HinweisAbTagessatzZuHochGehaltsnachweis {
            get {
                return ResourceManager.GetString("HinweisAbTagessatzZuHochGehaltsnachweis", resourceCulture);
            }
        }

        public static string HinweisAnfrageErforderlich {
            get {
                return ResourceManager.GetString("HinweisAnfrageErforderlich", resourceCulture);
            }
        }

        public static string HinweisAuswahllisteEingeschraenktAlter {
            get {
                return ResourceManager.GetString("HinweisAuswahllisteEingeschraenktAlter", resourceCulture);
            }
        }

        public static string HinweisAuswahllisteEingeschraenktWegenBeruf {
            get {
                return ResourceManager.GetString("HinweisAuswahllisteEingeschraenktWegenBeruf", resourceCulture);
            }
        }

        public static string HinweisBerufNeugruendungPrivatVollKeinVertragMoeglich {
            get {
                return ResourceManager.GetString("HinweisBerufNeugruendungPrivatVollKeinVertragMoeglich", resourceCulture);
            }
        }

        public static string HinweisEintrittsalterZuKlein {
            get {
                return ResourceManager.GetString("HinweisEintrittsalterZuKlein", resourceCulture);
            }
        }

        public static string HinweisGruppenvertragspartnerUndEinzeltarif {
            get {
                return ResourceManager.GetString("HinweisGruppenvertragspartnerUndEinzeltarif", resourceCulture);
            }
        }

        public static string HinweisKeineVollversicherungFuerNeugruender {
            get {
                return ResourceManager.GetString("HinweisKeineVollversicherungFuerNeugruender", resourceCulture);
            }
        }

        public static string HinweisNurVollversicherungenFuerGop {
            get {
                return ResourceManager.GetString("HinweisNurVollversicherungenFuerGop", resourceCulture);
            }
        }

        public static string HinweisTagessaetzeAnpassen {
            get {
                return ResourceManager.GetString("HinweisTagessaetzeAnpassen", resourceCulture);
            }
        }

        public static string HinweisTagessatzAnpassen {
            get {
                return ResourceManager.GetString("HinweisTagessatzAnpassen", resourceCulture);
            }
        }

        public static string HinweisTagessatzZuHochGehaltsnachweis {
            get {
                return ResourceManager.GetString("HinweisTagessatzZuHochGehaltsnachweis", resourceCulture);
            }
        }

        public static string HinweisTarifXnurBeiZahlweiseY {
            get {
                return ResourceManager.GetString("HinweisTarifXnurBeiZahlweiseY", resourceCulture);
            }
        }

        public static string HinweisUntersuchungBeihilfe {
            get {
                return ResourceManager.GetString("HinweisUntersuchungBeihilfe", resourceCulture);
            }
        }

        public static string HinweisUntersuchungBeihilfeversicherung {
            get {
                return ResourceManager.GetString("HinweisUntersuchungBeihilfeversicherung", resourceCulture);
            }
        }

        public static string HinweisUntersuchungVollversicherung {
            get {
                return ResourceManager.GetString("HinweisUntersuchungVollversicherung", resourceCulture);
            }
        }

        public static string HinweisUntersuchungZusatzversicherung {
            get {
                return ResourceManager.GetString("HinweisUntersuchungZusatzversicherung", resourceCulture);
            }
        }

        public static string FehlerAlterVNZuHoch {
            get {
                return ResourceManager.GetString("FehlerAlterVNZuHoch", resourceCulture);
            }
        }

        public static string FehlerAlterVNZuNiedrig {
            get {
                return ResourceManager.GetString("FehlerAlterVNZuNiedrig", resourceCulture);
            }
        }

        public static string FehlerBeginn {
            get {
                return ResourceManager.GetString("FehlerBeginn", resourceCulture);
            }
        }

        public static string FehlerBeihilfeRestdienstzeit {
            get {
                return ResourceManager.GetString("FehlerBeihilfeRestdienstzeit", resourceCulture);
            }
        }

        public static string FehlerBeihilfeVersicherungsanspruch {
            get {
                return ResourceManager.GetString("FehlerBeihilfeVersicherungsanspruch", resourceCulture);
            }
        }

        public static string FehlerDatumNichtInZukunft {
            get {
                return ResourceManager.GetString("FehlerDatumNichtInZukunft", resourceCulture);
            }
        }

        public static string FehlerDatumNichtPlausibel {
            get {
                return ResourceManager.GetString("FehlerDatumNichtPlausibel", resourceCulture);
            }
        }

        public static string FehlerDatumZuWeitInVergangenheit {
            get {
                return ResourceManager.GetString("FehlerDatumZuWeitInVergangenheit", resourceCulture);
            }
        }

        public static string FehlerEndkundeEintrittsalterZuHoch {
            get {
                return ResourceManager.GetString("FehlerEndkundeEintrittsalterZuHoch", resourceCulture);
            }
        }

        public static string FehlerKeinPflegeTarifGewaehlt {
            get {
                return ResourceManager.GetString("FehlerKeinPflegeTarifGewaehlt", resourceCulture);
            }
        }

        public static string FehlerKompassKeineVarianteGewuenscht {
            get {
                return ResourceManager.GetString("FehlerKompassKeineVarianteGewuenscht", resourceCulture);
            }
        }

        public static string FehlerMaxAnzahlKinder {
            get {
                return ResourceManager.GetString("FehlerMaxAnzahlKinder", resourceCulture);
            }
        }

        public static string FehlerMaxBeitragsentlastungBET {
            get {
                return ResourceManager.GetString("FehlerMaxBeitragsentlastungBET", resourceCulture);
            }
        }

        public static string FehlerMaxTAAusEinkuenfte {
            get {
                return ResourceManager.GetString("FehlerMaxTAAusEinkuenfte", resourceCulture);
            }
        }

        public static string FehlerMaxTAUeber75 {
            get {
                return ResourceManager.GetString("FehlerMaxTAUeber75", resourceCulture);
            }
        }

        public static string FehlerMaxTSAusEinkuenfte {
            get {
                return ResourceManager.GetString("FehlerMaxTSAusEinkuenfte", resourceCulture);
            }
        }

        public static string FehlerMaxTagessatz {
            get {
                return ResourceManager.GetString("FehlerMaxTagessatz", resourceCulture);
            }
        }

        public static string FehlerMinAnzahlKinder {
            get {
                return ResourceManager.GetString("FehlerMinAnzahlKinder", resourceCulture);
            }
        }

        public static string FehlerMinTagessatz {
            get {
                return ResourceManager.GetString("FehlerMinTagessatz", resourceCulture);
            }
        }

        public static string FehlerNichtUeberCalneDexRechenbar {
            get {
                return ResourceManager.GetString("FehlerNichtUeberCalneDexRechenbar", resourceCulture);
            }
        }

        public static string FehlerPflegeKurzausgabeLueckeZuNiedrig {
            get {
                return ResourceManager.GetString("FehlerPflegeKurzausgabeLueckeZuNiedrig", resourceCulture);
            }
        }

        public static string FehlerPruefungGesundheitsfragen {
            get {
                return ResourceManager.GetString("FehlerPruefungGesundheitsfragen", resourceCulture);
            }
        }

        public static string FehlerTarifMitAnwartschaft {
            get {
                return ResourceManager.GetString("FehlerTarifMitAnwartschaft", resourceCulture);
            }
        }

        public static string FehlerTarifNichtKombinierbar {
            get {
                return ResourceManager.GetString("FehlerTarifNichtKombinierbar", resourceCulture);
            }
        }

        public static string FehlerTarifNichtUeberCalneDexRechenbar {
            get {
                return ResourceManager.GetString("FehlerTarifNichtUeberCalneDexRechenbar", resourceCulture);
            }
        }

        public static string FehlerVNNichtVolljaehrig {
            get {
                return ResourceManager.GetString("FehlerVNNichtVolljaehrig", resourceCulture);
            }
        }

        public static string FehlerVPEingeben {
            get {
                return ResourceManager.GetString("FehlerVPEingeben", resourceCulture);
            }
        }

        public static string FehlerVPErfassen {
            get {
                return ResourceManager.GetString("FehlerVPErfassen", resourceCulture);
            }
        }

        public static string FehlerVersicherungsbeginnTarifErstAb {
            get {
                return ResourceManager.GetString("FehlerVersicherungsbeginnTarifErstAb", resourceCulture);
            }
        }

        public static string FehlerVordatierung {
            get {
                return ResourceManager.GetString("FehlerVordatierung", resourceCulture);
            }
        }

        public static string HinweisAnwartschaftBeiAbschlussDesTarifs {
            get {
                return ResourceManager.GetString("HinweisAnwartschaftBeiAbschlussDesTarifs", resourceCulture);
            }
        }

        public static string HinweisBerufNurNPVFuerNeugruender {
            get {
                return ResourceManager.GetString("HinweisBerufNurNPVFuerNeugruender", resourceCulture);
            }
        }

        public static string HinweisBuergerentlastungsgesetz {
            get {
                return ResourceManager.GetString("HinweisBuergerentlastungsgesetz", resourceCulture);
            }
        }

        public static string HinweisBuergerentlastungsgesetzAnwartschaft {
            get {
                return ResourceManager.GetString("HinweisBuergerentlastungsgesetzAnwartschaft", resourceCulture);
            }
        }

        public static string HinweisBuergerentlastungsgesetzSelbststaendige {
            get {
                return ResourceManager.GetString("HinweisBuergerentlastungsgesetzSelbststaendige", resourceCulture);
            }
        }

        public static string HinweisEinschraenkungWegenAlter {
            get {
                return ResourceManager.GetString("HinweisEinschraenkungWegenAlter", resourceCulture);
            }
        }

        public static string HinweisGesamtbeitragPTF {
            get {
                return ResourceManager.GetString("HinweisGesamtbeitragPTF", resourceCulture);
            }
        }

        public static string HinweisOhneTarifAnfrageErforderlich {
            get {
                return ResourceManager.GetString("HinweisOhneTarifAnfrageErforderlich", resourceCulture);
            }
        }

        public static string HinweisTarifEingeschraenktAmbulanteErgaenzung {
            get {
                return ResourceManager.GetString("HinweisTarifEingeschraenktAmbulanteErgaenzung", resourceCulture);
            }
        }

        public static string HinweisTarifNichtVersbarAlter {
            get {
                return ResourceManager.GetString("HinweisTarifNichtVersbarAlter", resourceCulture);
            }
        }

        public static string HinweisTarifNichtVersbarBeruf {
            get {
                return ResourceManager.GetString("HinweisTarifNichtVersbarBeruf", resourceCulture);
            }
        }

        public static string HinweisTarifNichtVersicherbarBerufNeugruender {
            get {
                return ResourceManager.GetString("HinweisTarifNichtVersicherbarBerufNeugruender", resourceCulture);
            }
        }

        public static string HinweisUebertragungswerte {
            get {
                return ResourceManager.GetString("HinweisUebertragungswerte", resourceCulture);
            }
        }

        public static string HinweisZahnergaenzungstarifeNichtMitXKombinierbar {
            get {
                return ResourceManager.GetString("HinweisZahnergaenzungstarifeNichtMitXKombinierbar", resourceCulture);
            }
        }

        public static string WarnungBruttoKleinerNetto {
            get {
                return ResourceManager.GetString("WarnungBruttoKleinerNetto", resourceCulture);
            }
        }

        public static string TextPTSUeberschrift {
            get {
                return ResourceManager.GetString("TextPTSUeberschrift", resourceCulture);
            }
        }

        public static string TextPTSTagessatz {
            get {
                return ResourceManager.GetString("TextPTSTagessatz", resourceCulture);
            }
        }

        public static string MaxTagessatzPTFplusPTS {
            get {
                return ResourceManager.GetString("MaxTagessatzPTFplusPTS", resourceCulture);
            }
        }

        public static string FehlerNurNPVFuerBeruf {
            get {
                return ResourceManager.GetString("FehlerNurNPVFuerBeruf", resourceCulture);
            }
        }

        public static string AntragsfragenGeaendert {
            get {
                return ResourceManager.GetString("AntragsfragenGeaendert", resourceCulture);
            }
        }

        public static string ManuellerRisikozuschlagGesundheitsfragenNichtMoeglich {
            get {
                return ResourceManager.GetString("ManuellerRisikozuschlagGesundheitsfragenNichtMoeglich", resourceCulture);
            }
        }
    }
}
