namespace SYRIVO.Net.BL.BAV {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.BAV.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string FehlerAbfindungsbetragFehlt {
            get {
                return ResourceManager.GetString("FehlerAbfindungsbetragFehlt", resourceCulture);
            }
        }
        
        public static string FehlerAGBeitragMax {
            get {
                return ResourceManager.GetString("FehlerAGBeitragMax", resourceCulture);
            }
        }
        
        public static string FehlerAGBeitragMin {
            get {
                return ResourceManager.GetString("FehlerAGBeitragMin", resourceCulture);
            }
        }
        
        public static string FehlerAltersleistungsbeginnVorVersicherungsbeginn {
            get {
                return ResourceManager.GetString("FehlerAltersleistungsbeginnVorVersicherungsbeginn", resourceCulture);
            }
        }
        
        public static string FehlerAnalyseUmwandlungNurPositiv {
            get {
                return ResourceManager.GetString("FehlerAnalyseUmwandlungNurPositiv", resourceCulture);
            }
        }
        
        public static string FehlerAnalyseVwlGroesserGesBeitrag {
            get {
                return ResourceManager.GetString("FehlerAnalyseVwlGroesserGesBeitrag", resourceCulture);
            }
        }
        
        public static string FehlerBavBeitragAnno {
            get {
                return ResourceManager.GetString("FehlerBavBeitragAnno", resourceCulture);
            }
        }
        
        public static string FehlerBeginnUmwandlungMax {
            get {
                return ResourceManager.GetString("FehlerBeginnUmwandlungMax", resourceCulture);
            }
        }
        
        public static string FehlerBeginnUmwandlungMin {
            get {
                return ResourceManager.GetString("FehlerBeginnUmwandlungMin", resourceCulture);
            }
        }
        
        public static string FehlerBeitragAuszahlungNegativ {
            get {
                return ResourceManager.GetString("FehlerBeitragAuszahlungNegativ", resourceCulture);
            }
        }
        
        public static string FehlerBerechnungVervielfaeltigung {
            get {
                return ResourceManager.GetString("FehlerBerechnungVervielfaeltigung", resourceCulture);
            }
        }
        
        public static string FehlerBerufKeinTreffer {
            get {
                return ResourceManager.GetString("FehlerBerufKeinTreffer", resourceCulture);
            }
        }
        
        public static string FehlerBerufMehrereTreffer {
            get {
                return ResourceManager.GetString("FehlerBerufMehrereTreffer", resourceCulture);
            }
        }
        
        public static string FehlerBetriebseintrittMax {
            get {
                return ResourceManager.GetString("FehlerBetriebseintrittMax", resourceCulture);
            }
        }
        
        public static string FehlerBetriebseintrittMin {
            get {
                return ResourceManager.GetString("FehlerBetriebseintrittMin", resourceCulture);
            }
        }
        
        public static string FehlerBetriebseintrittVorAltersleistungsbeginn {
            get {
                return ResourceManager.GetString("FehlerBetriebseintrittVorAltersleistungsbeginn", resourceCulture);
            }
        }
        
        public static string FehlerBuEndalter55 {
            get {
                return ResourceManager.GetString("FehlerBuEndalter55", resourceCulture);
            }
        }
        
        public static string FehlerBzdAusfinanzierungsartInvaliditaetsleistung {
            get {
                return ResourceManager.GetString("FehlerBzdAusfinanzierungsartInvaliditaetsleistung", resourceCulture);
            }
        }
        
        public static string FehlerBzdHinterbliebenenrente {
            get {
                return ResourceManager.GetString("FehlerBzdHinterbliebenenrente", resourceCulture);
            }
        }
        
        public static string FehlerDauerEndalter {
            get {
                return ResourceManager.GetString("FehlerDauerEndalter", resourceCulture);
            }
        }
        
        public static string FehlerDauerEndalterBu {
            get {
                return ResourceManager.GetString("FehlerDauerEndalterBu", resourceCulture);
            }
        }
        
        public static string FehlerFondsgebundenHinterbliebenenleistungRueckdeckungsart {
            get {
                return ResourceManager.GetString("FehlerFondsgebundenHinterbliebenenleistungRueckdeckungsart", resourceCulture);
            }
        }
        
        public static string FehlerGebDatInZukunft {
            get {
                return ResourceManager.GetString("FehlerGebDatInZukunft", resourceCulture);
            }
        }
        
        public static string FehlerGebDatMax {
            get {
                return ResourceManager.GetString("FehlerGebDatMax", resourceCulture);
            }
        }
        
        public static string FehlerHiBliEur {
            get {
                return ResourceManager.GetString("FehlerHiBliEur", resourceCulture);
            }
        }
        
        public static string FehlerHnweisKeineRueckdeckungBuEintrittsalterUeberschritten {
            get {
                return ResourceManager.GetString("FehlerHnweisKeineRueckdeckungBuEintrittsalterUeberschritten", resourceCulture);
            }
        }
        
        public static string FehlerKeineBeitragsdynamikErlaubt {
            get {
                return ResourceManager.GetString("FehlerKeineBeitragsdynamikErlaubt", resourceCulture);
            }
        }
        
        public static string FehlerMaxBavBeitrag {
            get {
                return ResourceManager.GetString("FehlerMaxBavBeitrag", resourceCulture);
            }
        }
        
        public static string FehlerMaxBavBeitragDv40bMtl {
            get {
                return ResourceManager.GetString("FehlerMaxBavBeitragDv40bMtl", resourceCulture);
            }
        }
        
        public static string FehlerMaxBavBeitragMtl {
            get {
                return ResourceManager.GetString("FehlerMaxBavBeitragMtl", resourceCulture);
            }
        }
        
        public static string FehlerMaxBavBeitragOhneWertGewaehlt {
            get {
                return ResourceManager.GetString("FehlerMaxBavBeitragOhneWertGewaehlt", resourceCulture);
            }
        }
        
        public static string FehlerMaxBuRente {
            get {
                return ResourceManager.GetString("FehlerMaxBuRente", resourceCulture);
            }
        }
        
        public static string FehlerMaxZuzahlung {
            get {
                return ResourceManager.GetString("FehlerMaxZuzahlung", resourceCulture);
            }
        }
        
        public static string FehlerMaxZuzahlungMitAltvertrag {
            get {
                return ResourceManager.GetString("FehlerMaxZuzahlungMitAltvertrag", resourceCulture);
            }
        }
        
        public static string FehlerMaxZuzahlungOhneAltvertrag {
            get {
                return ResourceManager.GetString("FehlerMaxZuzahlungOhneAltvertrag", resourceCulture);
            }
        }
        
        public static string FehlerMinAuslagerungsdatumAltersrentner {
            get {
                return ResourceManager.GetString("FehlerMinAuslagerungsdatumAltersrentner", resourceCulture);
            }
        }
        
        public static string FehlerMinBeitrag {
            get {
                return ResourceManager.GetString("FehlerMinBeitrag", resourceCulture);
            }
        }
        
        public static string FehlerMinZuzahlungstermin {
            get {
                return ResourceManager.GetString("FehlerMinZuzahlungstermin", resourceCulture);
            }
        }
        
        public static string FehlerNblKeineHinterbliebenenrente {
            get {
                return ResourceManager.GetString("FehlerNblKeineHinterbliebenenrente", resourceCulture);
            }
        }
        
        public static string FehlerRechnungNichtMgl {
            get {
                return ResourceManager.GetString("FehlerRechnungNichtMgl", resourceCulture);
            }
        }
        
        public static string FehlerSerialisierung {
            get {
                return ResourceManager.GetString("FehlerSerialisierung", resourceCulture);
            }
        }
        
        public static string FehlerStatusMax {
            get {
                return ResourceManager.GetString("FehlerStatusMax", resourceCulture);
            }
        }
        
        public static string FehlerStatusMin {
            get {
                return ResourceManager.GetString("FehlerStatusMin", resourceCulture);
            }
        }
        
        public static string FehlerTopKeinTarif {
            get {
                return ResourceManager.GetString("FehlerTopKeinTarif", resourceCulture);
            }
        }
        
        public static string FehlerVwlGroesserBruttobeitrag {
            get {
                return ResourceManager.GetString("FehlerVwlGroesserBruttobeitrag", resourceCulture);
            }
        }
        
        public static string FehlerZinssatzTaldaza {
            get {
                return ResourceManager.GetString("FehlerZinssatzTaldaza", resourceCulture);
            }
        }
        
        public static string FehlerZinssatzTaldazaVariableBetreuungskosten {
            get {
                return ResourceManager.GetString("FehlerZinssatzTaldazaVariableBetreuungskosten", resourceCulture);
            }
        }
        
        public static string FehlerZusagedatumVorAltersleistungsbeginn {
            get {
                return ResourceManager.GetString("FehlerZusagedatumVorAltersleistungsbeginn", resourceCulture);
            }
        }
        
        public static string Hinweis4ProzentBBG {
            get {
                return ResourceManager.GetString("Hinweis4ProzentBBG", resourceCulture);
            }
        }
        
        public static string HinweisBzdGekuerzt {
            get {
                return ResourceManager.GetString("HinweisBzdGekuerzt", resourceCulture);
            }
        }
        
        public static string HinweisBzdGekuerztGebrochenesVersicherungsjahr {
            get {
                return ResourceManager.GetString("HinweisBzdGekuerztGebrochenesVersicherungsjahr", resourceCulture);
            }
        }
        
        public static string HinweisHinterbliebenenrenteAngepasst {
            get {
                return ResourceManager.GetString("HinweisHinterbliebenenrenteAngepasst", resourceCulture);
            }
        }
        
        public static string HinweisKeineZuzahlungErlaubt {
            get {
                return ResourceManager.GetString("HinweisKeineZuzahlungErlaubt", resourceCulture);
            }
        }
        
        public static string HinweisKorrekturBeitrag {
            get {
                return ResourceManager.GetString("HinweisKorrekturBeitrag", resourceCulture);
            }
        }
        
        public static string HinweisNurNlv {
            get {
                return ResourceManager.GetString("HinweisNurNlv", resourceCulture);
            }
        }
        
        public static string HinweisPzuBarwertRente {
            get {
                return ResourceManager.GetString("HinweisPzuBarwertRente", resourceCulture);
            }
        }
        
        public static string HinweisPzuKapitalRente {
            get {
                return ResourceManager.GetString("HinweisPzuKapitalRente", resourceCulture);
            }
        }
        
        public static string HinweisSteuerSv {
            get {
                return ResourceManager.GetString("HinweisSteuerSv", resourceCulture);
            }
        }
        
        public static string HinweisUkBeherrschendRentenbeginnalter {
            get {
                return ResourceManager.GetString("HinweisUkBeherrschendRentenbeginnalter", resourceCulture);
            }
        }
        
        public static string HinweisUkOrgan {
            get {
                return ResourceManager.GetString("HinweisUkOrgan", resourceCulture);
            }
        }
        
        public static string HinweisUkVp2 {
            get {
                return ResourceManager.GetString("HinweisUkVp2", resourceCulture);
            }
        }
    }
}
