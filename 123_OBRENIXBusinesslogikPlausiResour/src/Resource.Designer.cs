#pragma warning disable 1591

namespace OBRENIX.Businesslogik.Plausi.Resources {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OBRENIX.Businesslogik.Plausi.Resources.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die aktuelle Threadeigenschaft CurrentUICulture für alle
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
        
        public static string FehlerAblaufdatumFehlt {
            get {
                return ResourceManager.GetString("FehlerAblaufdatumFehlt", resourceCulture);
            }
        }
        
        public static string FehlerAblaufdatumUngültig {
            get {
                return ResourceManager.GetString("FehlerAblaufdatumUngültig", resourceCulture);
            }
        }
        
        public static string FehlerAktivSchadenhilfeVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerAktivSchadenhilfeVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerAlterFehlt {
            get {
                return ResourceManager.GetString("FehlerAlterFehlt", resourceCulture);
            }
        }
        
        public static string FehlerAmtlichesKennzeichenFehlt {
            get {
                return ResourceManager.GetString("FehlerAmtlichesKennzeichenFehlt", resourceCulture);
            }
        }
        
        public static string FehlerBasisSchutzGefahrenzoneFehlt {
            get {
                return ResourceManager.GetString("FehlerBasisSchutzGefahrenzoneFehlt", resourceCulture);
            }
        }
        
        public static string FehlerBasisSchutzGefahrenzoneWertFehlt {
            get {
                return ResourceManager.GetString("FehlerBasisSchutzGefahrenzoneWertFehlt", resourceCulture);
            }
        }
        
        public static string FehlerBasisSchutzGefahrenzoneWertUngueltig {
            get {
                return ResourceManager.GetString("FehlerBasisSchutzGefahrenzoneWertUngueltig", resourceCulture);
            }
        }
        
        public static string FehlerBeginndatum {
            get {
                return ResourceManager.GetString("FehlerBeginndatum", resourceCulture);
            }
        }
        
        public static string FehlerBeginndatumFehlt {
            get {
                return ResourceManager.GetString("FehlerBeginndatumFehlt", resourceCulture);
            }
        }
        
        public static string FehlerBeginndatumLiegtInDerVergangenheit {
            get {
                return ResourceManager.GetString("FehlerBeginndatumLiegtInDerVergangenheit", resourceCulture);
            }
        }
        
        public static string FehlerBeginndatumLiegtMahrAls2TageInDerZukunft {
            get {
                return ResourceManager.GetString("FehlerBeginndatumLiegtMahrAls2TageInDerZukunft", resourceCulture);
            }
        }
        
        public static string FehlerBeginndatumLiegtMehrAls21TageInDerZukunft {
            get {
                return ResourceManager.GetString("FehlerBeginndatumLiegtMehrAls21TageInDerZukunft", resourceCulture);
            }
        }
        
        public static string FehlerBeginndatumLiegtZuWeitInDerZukunft {
            get {
                return ResourceManager.GetString("FehlerBeginndatumLiegtZuWeitInDerZukunft", resourceCulture);
            }
        }
        
        public static string FehlerBeginndatumUngültig {
            get {
                return ResourceManager.GetString("FehlerBeginndatumUngültig", resourceCulture);
            }
        }
        
        public static string FehlerBegleitetesFahren {
            get {
                return ResourceManager.GetString("FehlerBegleitetesFahren", resourceCulture);
            }
        }
        
        public static string FehlerDeckungsartKTFehlt {
            get {
                return ResourceManager.GetString("FehlerDeckungsartKTFehlt", resourceCulture);
            }
        }
        
        public static string FehlerDeckungsartKTWirdNichtUnterstützt {
            get {
                return ResourceManager.GetString("FehlerDeckungsartKTWirdNichtUnterstützt", resourceCulture);
            }
        }
        
        public static string FehlerDeckungsartKVFehlt {
            get {
                return ResourceManager.GetString("FehlerDeckungsartKVFehlt", resourceCulture);
            }
        }
        
        public static string FehlerDeckungsartKVWirdNichtUnterstützt {
            get {
                return ResourceManager.GetString("FehlerDeckungsartKVWirdNichtUnterstützt", resourceCulture);
            }
        }
        
        public static string FehlerErstzulassungFehlt {
            get {
                return ResourceManager.GetString("FehlerErstzulassungFehlt", resourceCulture);
            }
        }
        
        public static string FehlerEZLängerAls20JahreInDerVergangenheitLiegt {
            get {
                return ResourceManager.GetString("FehlerEZLängerAls20JahreInDerVergangenheitLiegt", resourceCulture);
            }
        }
        
        public static string FehlerEZLängerAls6MonateNachAktuellemBegdatum {
            get {
                return ResourceManager.GetString("FehlerEZLängerAls6MonateNachAktuellemBegdatum", resourceCulture);
            }
        }
        
        public static string FehlerFahrerschutzBeiKH {
            get {
                return ResourceManager.GetString("FehlerFahrerschutzBeiKH", resourceCulture);
            }
        }
        
        public static string FehlerFahrradSchutzVersicherungssummeWerteinheitFehlt {
            get {
                return ResourceManager.GetString("FehlerFahrradSchutzVersicherungssummeWerteinheitFehlt", resourceCulture);
            }
        }
        
        public static string FehlerFahrradSchutzVersicherungssummeWerteinheitUngueltig {
            get {
                return ResourceManager.GetString("FehlerFahrradSchutzVersicherungssummeWerteinheitUngueltig", resourceCulture);
            }
        }
        
        public static string FehlerFahrradSchutzVersicherungssummeWertFehlt {
            get {
                return ResourceManager.GetString("FehlerFahrradSchutzVersicherungssummeWertFehlt", resourceCulture);
            }
        }
        
        public static string FehlerFahrradSchutzVersicherungssummeWertUngueltig {
            get {
                return ResourceManager.GetString("FehlerFahrradSchutzVersicherungssummeWertUngueltig", resourceCulture);
            }
        }
        
        public static string FehlerFahrzeugartFehlt {
            get {
                return ResourceManager.GetString("FehlerFahrzeugartFehlt", resourceCulture);
            }
        }
        
        public static string FehlerFahrzeugartUngültig {
            get {
                return ResourceManager.GetString("FehlerFahrzeugartUngültig", resourceCulture);
            }
        }
        
        public static string FehlerFahrzeugVerwendungFehlt {
            get {
                return ResourceManager.GetString("FehlerFahrzeugVerwendungFehlt", resourceCulture);
            }
        }
        
        public static string FehlerFamilienschutzFehlt {
            get {
                return ResourceManager.GetString("FehlerFamilienschutzFehlt", resourceCulture);
            }
        }
        
        public static string FehlerFINFehlt {
            get {
                return ResourceManager.GetString("FehlerFINFehlt", resourceCulture);
            }
        }
        
        public static string FehlerFINUngültig {
            get {
                return ResourceManager.GetString("FehlerFINUngültig", resourceCulture);
            }
        }
        
        public static string FehlerFSDatumUngueltig {
            get {
                return ResourceManager.GetString("FehlerFSDatumUngueltig", resourceCulture);
            }
        }
        
        public static string FehlerGAPBeiKV {
            get {
                return ResourceManager.GetString("FehlerGAPBeiKV", resourceCulture);
            }
        }
        
        public static string FehlerGebdatReihenfolge {
            get {
                return ResourceManager.GetString("FehlerGebdatReihenfolge", resourceCulture);
            }
        }
        
        public static string FehlerGeburtsdatumLiegtInDerZukunft {
            get {
                return ResourceManager.GetString("FehlerGeburtsdatumLiegtInDerZukunft", resourceCulture);
            }
        }
        
        public static string FehlerGeburtsdatumNichtVorhanden {
            get {
                return ResourceManager.GetString("FehlerGeburtsdatumNichtVorhanden", resourceCulture);
            }
        }
        
        public static string FehlerGewünschteVersicherungsbeginnFehlt {
            get {
                return ResourceManager.GetString("FehlerGewünschteVersicherungsbeginnFehlt", resourceCulture);
            }
        }
        
        public static string FehlerGlasrisikoFehlt {
            get {
                return ResourceManager.GetString("FehlerGlasrisikoFehlt", resourceCulture);
            }
        }
        
        public static string FehlerGlasrisikoUngueltig {
            get {
                return ResourceManager.GetString("FehlerGlasrisikoUngueltig", resourceCulture);
            }
        }
        
        public static string FehlerHalterAbwVonVNNichtGesetzt {
            get {
                return ResourceManager.GetString("FehlerHalterAbwVonVNNichtGesetzt", resourceCulture);
            }
        }
        
        public static string FehlerHerstellernameFehlt {
            get {
                return ResourceManager.GetString("FehlerHerstellernameFehlt", resourceCulture);
            }
        }
        
        public static string FehlerHerstellernameNichtGefunden {
            get {
                return ResourceManager.GetString("FehlerHerstellernameNichtGefunden", resourceCulture);
            }
        }
        
        public static string FehlerHSNFehlt {
            get {
                return ResourceManager.GetString("FehlerHSNFehlt", resourceCulture);
            }
        }
        
        public static string FehlerHSNTSNUngültig {
            get {
                return ResourceManager.GetString("FehlerHSNTSNUngültig", resourceCulture);
            }
        }
        
        public static string FehlerHSNUngültig {
            get {
                return ResourceManager.GetString("FehlerHSNUngültig", resourceCulture);
            }
        }
        
        public static string FehlerHubraumKlasseFehlt {
            get {
                return ResourceManager.GetString("FehlerHubraumKlasseFehlt", resourceCulture);
            }
        }
        
        public static string FehlerInvaliditätsleistungVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerInvaliditätsleistungVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerKaskoplusBeiVollkasko {
            get {
                return ResourceManager.GetString("FehlerKaskoplusBeiVollkasko", resourceCulture);
            }
        }
        
        public static string FehlerKeinBeitragssatzGefunden {
            get {
                return ResourceManager.GetString("FehlerKeinBeitragssatzGefunden", resourceCulture);
            }
        }
        
        public static string FehlerKeineHaftpflicht {
            get {
                return ResourceManager.GetString("FehlerKeineHaftpflicht", resourceCulture);
            }
        }
        
        public static string FehlerKeinNutzerkreisAngegeben {
            get {
                return ResourceManager.GetString("FehlerKeinNutzerkreisAngegeben", resourceCulture);
            }
        }
        
        public static string FehlerKennzeichenUngültig {
            get {
                return ResourceManager.GetString("FehlerKennzeichenUngültig", resourceCulture);
            }
        }
        
        public static string FehlerKilometerklasseBeiSaisonfahrzeug {
            get {
                return ResourceManager.GetString("FehlerKilometerklasseBeiSaisonfahrzeug", resourceCulture);
            }
        }
        
        public static string FehlerKinderInvaliditätsschutzBeiKrankheitVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerKinderInvaliditätsschutzBeiKrankheitVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerKomplettSchutzGefahrenzoneFehlt {
            get {
                return ResourceManager.GetString("FehlerKomplettSchutzGefahrenzoneFehlt", resourceCulture);
            }
        }
        
        public static string FehlerKomplettSchutzGefahrenzoneWertFehlt {
            get {
                return ResourceManager.GetString("FehlerKomplettSchutzGefahrenzoneWertFehlt", resourceCulture);
            }
        }
        
        public static string FehlerKomplettSchutzGefahrenzoneWertUngueltig {
            get {
                return ResourceManager.GetString("FehlerKomplettSchutzGefahrenzoneWertUngueltig", resourceCulture);
            }
        }
        
        public static string FehlerKosmetischeOperationenVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerKosmetischeOperationenVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerKrankenhaustagegeldVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerKrankenhaustagegeldVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerKW200 {
            get {
                return ResourceManager.GetString("FehlerKW200", resourceCulture);
            }
        }
        
        public static string FehlerLaufzeitJahreUngültig {
            get {
                return ResourceManager.GetString("FehlerLaufzeitJahreUngültig", resourceCulture);
            }
        }
        
        public static string FehlerLeistungsartBereichPrivatFehlt {
            get {
                return ResourceManager.GetString("FehlerLeistungsartBereichPrivatFehlt", resourceCulture);
            }
        }
        
        public static string FehlerLeistungsartInternetFehlt {
            get {
                return ResourceManager.GetString("FehlerLeistungsartInternetFehlt", resourceCulture);
            }
        }
        
        public static string FehlerLeistungsartVierPfoten {
            get {
                return ResourceManager.GetString("FehlerLeistungsartVierPfoten", resourceCulture);
            }
        }
        
        public static string FehlerMaximalerNeuwert {
            get {
                return ResourceManager.GetString("FehlerMaximalerNeuwert", resourceCulture);
            }
        }
        
        public static string FehlerMobiliarUndGebaeudeverglasungFehlt {
            get {
                return ResourceManager.GetString("FehlerMobiliarUndGebaeudeverglasungFehlt", resourceCulture);
            }
        }
        
        public static string FehlerMobiliarverglasungFehlt {
            get {
                return ResourceManager.GetString("FehlerMobiliarverglasungFehlt", resourceCulture);
            }
        }
        
        public static string FehlerNeuwertFehlt {
            get {
                return ResourceManager.GetString("FehlerNeuwertFehlt", resourceCulture);
            }
        }
        
        public static string FehlerNutzerAlter {
            get {
                return ResourceManager.GetString("FehlerNutzerAlter", resourceCulture);
            }
        }
        
        public static string FehlerNutzerAlterHochstens81 {
            get {
                return ResourceManager.GetString("FehlerNutzerAlterHochstens81", resourceCulture);
            }
        }
        
        public static string FehlerNutzerAlterMindestens17 {
            get {
                return ResourceManager.GetString("FehlerNutzerAlterMindestens17", resourceCulture);
            }
        }
        
        public static string FehlerOrtsnameFehlt {
            get {
                return ResourceManager.GetString("FehlerOrtsnameFehlt", resourceCulture);
            }
        }
        
        public static string FehlerPLZFehlt {
            get {
                return ResourceManager.GetString("FehlerPLZFehlt", resourceCulture);
            }
        }
        
        public static string FehlerPLZoderOrtUngültig {
            get {
                return ResourceManager.GetString("FehlerPLZoderOrtUngültig", resourceCulture);
            }
        }
        
        public static string FehlerPLZUngültig {
            get {
                return ResourceManager.GetString("FehlerPLZUngültig", resourceCulture);
            }
        }
        
        public static string FehlerRabattschutzKHBeiKH {
            get {
                return ResourceManager.GetString("FehlerRabattschutzKHBeiKH", resourceCulture);
            }
        }
        
        public static string FehlerRabattschutzKVBeiKV {
            get {
                return ResourceManager.GetString("FehlerRabattschutzKVBeiKV", resourceCulture);
            }
        }
        
        public static string FehlerRegKlasseUngültig {
            get {
                return ResourceManager.GetString("FehlerRegKlasseUngültig", resourceCulture);
            }
        }
        
        public static string FehlerRenteVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerRenteVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerRückstauSchutzGefahrFehlt {
            get {
                return ResourceManager.GetString("FehlerRückstauSchutzGefahrFehlt", resourceCulture);
            }
        }
        
        public static string FehlerSaisonkennzeichenBeginnFehlt {
            get {
                return ResourceManager.GetString("FehlerSaisonkennzeichenBeginnFehlt", resourceCulture);
            }
        }
        
        public static string FehlerSaisonkennzeichenDauerMax {
            get {
                return ResourceManager.GetString("FehlerSaisonkennzeichenDauerMax", resourceCulture);
            }
        }
        
        public static string FehlerSaisonkennzeichenDauerMin {
            get {
                return ResourceManager.GetString("FehlerSaisonkennzeichenDauerMin", resourceCulture);
            }
        }
        
        public static string FehlerSaisonkennzeichenEndeFehlt {
            get {
                return ResourceManager.GetString("FehlerSaisonkennzeichenEndeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerSchutzbriefBeiKasko {
            get {
                return ResourceManager.GetString("FehlerSchutzbriefBeiKasko", resourceCulture);
            }
        }
        
        public static string FehlerSchutzbriefBeiKH {
            get {
                return ResourceManager.GetString("FehlerSchutzbriefBeiKH", resourceCulture);
            }
        }
        
        public static string FehlerSelbstbeteiligungUndDeckungsartKT {
            get {
                return ResourceManager.GetString("FehlerSelbstbeteiligungUndDeckungsartKT", resourceCulture);
            }
        }
        
        public static string FehlerSelbstbeteiligungUndDeckungsartKV {
            get {
                return ResourceManager.GetString("FehlerSelbstbeteiligungUndDeckungsartKV", resourceCulture);
            }
        }
        
        public static string FehlerSelbstbeteiligungUngültig {
            get {
                return ResourceManager.GetString("FehlerSelbstbeteiligungUngültig", resourceCulture);
            }
        }
        
        public static string FehlerSFKZurEinstufungFehlt {
            get {
                return ResourceManager.GetString("FehlerSFKZurEinstufungFehlt", resourceCulture);
            }
        }
        
        public static string FehlerSonderZuAbschlagKategorieFehlt {
            get {
                return ResourceManager.GetString("FehlerSonderZuAbschlagKategorieFehlt", resourceCulture);
            }
        }
        
        public static string FehlerSonderZuAbschlagWerteinheitFehlt {
            get {
                return ResourceManager.GetString("FehlerSonderZuAbschlagWerteinheitFehlt", resourceCulture);
            }
        }
        
        public static string FehlerSonderZuAbschlagWertFehlt {
            get {
                return ResourceManager.GetString("FehlerSonderZuAbschlagWertFehlt", resourceCulture);
            }
        }
        
        public static string FehlerSparteFehlt {
            get {
                return ResourceManager.GetString("FehlerSparteFehlt", resourceCulture);
            }
        }
        
        public static string FehlerSteuersatzUngültig {
            get {
                return ResourceManager.GetString("FehlerSteuersatzUngültig", resourceCulture);
            }
        }
        
        public static string FehlerTagegeldVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerTagegeldVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerTarifdatumUngültig {
            get {
                return ResourceManager.GetString("FehlerTarifdatumUngültig", resourceCulture);
            }
        }
        
        public static string FehlerTarifgenerationFehlt {
            get {
                return ResourceManager.GetString("FehlerTarifgenerationFehlt", resourceCulture);
            }
        }
        
        public static string FehlerTarifjahrFehlt {
            get {
                return ResourceManager.GetString("FehlerTarifjahrFehlt", resourceCulture);
            }
        }
        
        public static string FehlerTarifjahrUngültig {
            get {
                return ResourceManager.GetString("FehlerTarifjahrUngültig", resourceCulture);
            }
        }
        
        public static string FehlerTeilkaskoFahrzeugalter {
            get {
                return ResourceManager.GetString("FehlerTeilkaskoFahrzeugalter", resourceCulture);
            }
        }
        
        public static string FehlerTodesfallleistungVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerTodesfallleistungVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerTSNFehlt {
            get {
                return ResourceManager.GetString("FehlerTSNFehlt", resourceCulture);
            }
        }
        
        public static string FehlerTypklasseTKGroßerAls30 {
            get {
                return ResourceManager.GetString("FehlerTypklasseTKGroßerAls30", resourceCulture);
            }
        }
        
        public static string FehlerTypklasseVKGroßerAls31 {
            get {
                return ResourceManager.GetString("FehlerTypklasseVKGroßerAls31", resourceCulture);
            }
        }
        
        public static string FehlerÜbergangsleistungVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerÜbergangsleistungVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerÜberspannungsVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerÜberspannungsVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerÜberspannungsVersicherungssummeWertFehlt {
            get {
                return ResourceManager.GetString("FehlerÜberspannungsVersicherungssummeWertFehlt", resourceCulture);
            }
        }
        
        public static string FehlerÜberspannungsVersicherungssummeWertUngueltig {
            get {
                return ResourceManager.GetString("FehlerÜberspannungsVersicherungssummeWertUngueltig", resourceCulture);
            }
        }
        
        public static string FehlerUnfallHelferBeiKasko {
            get {
                return ResourceManager.GetString("FehlerUnfallHelferBeiKasko", resourceCulture);
            }
        }
        
        public static string FehlerUnfallHilfeBeiKasko {
            get {
                return ResourceManager.GetString("FehlerUnfallHilfeBeiKasko", resourceCulture);
            }
        }
        
        public static string FehlerUngültigeVersicherungsbeginn {
            get {
                return ResourceManager.GetString("FehlerUngültigeVersicherungsbeginn", resourceCulture);
            }
        }
        
        public static string FehlerVersichertenkreisFehlt {
            get {
                return ResourceManager.GetString("FehlerVersichertenkreisFehlt", resourceCulture);
            }
        }
        
        public static string FehlerVersicherungssummeFehlt {
            get {
                return ResourceManager.GetString("FehlerVersicherungssummeFehlt", resourceCulture);
            }
        }
        
        public static string FehlerVersicherungssummeWertFehlt {
            get {
                return ResourceManager.GetString("FehlerVersicherungssummeWertFehlt", resourceCulture);
            }
        }
        
        public static string FehlerVerwaltungsbezirkUngültig {
            get {
                return ResourceManager.GetString("FehlerVerwaltungsbezirkUngültig", resourceCulture);
            }
        }
        
        public static string FehlerVNHatKeineAdresse {
            get {
                return ResourceManager.GetString("FehlerVNHatKeineAdresse", resourceCulture);
            }
        }
        
        public static string FehlerVollkaskoFahrzeugalter {
            get {
                return ResourceManager.GetString("FehlerVollkaskoFahrzeugalter", resourceCulture);
            }
        }
        
        public static string FehlerVollkaskoUndTeilkasko {
            get {
                return ResourceManager.GetString("FehlerVollkaskoUndTeilkasko", resourceCulture);
            }
        }
        
        public static string FehlerVoraussichtlicherZulassungstagFehlt {
            get {
                return ResourceManager.GetString("FehlerVoraussichtlicherZulassungstagFehlt", resourceCulture);
            }
        }
        
        public static string FehlerWeitereSparteFehlt {
            get {
                return ResourceManager.GetString("FehlerWeitereSparteFehlt", resourceCulture);
            }
        }
        
        public static string FehlerZahlwegFehlt {
            get {
                return ResourceManager.GetString("FehlerZahlwegFehlt", resourceCulture);
            }
        }
        
        public static string FehlerZahlweiseFehlt {
            get {
                return ResourceManager.GetString("FehlerZahlweiseFehlt", resourceCulture);
            }
        }
        
        public static string FehlerZulassungAufHalterFehlt {
            get {
                return ResourceManager.GetString("FehlerZulassungAufHalterFehlt", resourceCulture);
            }
        }
        
        public static string FehlerZulassungAufHalterVorErstzulassung {
            get {
                return ResourceManager.GetString("FehlerZulassungAufHalterVorErstzulassung", resourceCulture);
            }
        }
        
        public static string HinweisKeinWohneigentumsrabattAlterDesFahrers {
            get {
                return ResourceManager.GetString("HinweisKeinWohneigentumsrabattAlterDesFahrers", resourceCulture);
            }
        }
        
        public static string HinweisKeinWohneigentumsrabattSFKKleiner1 {
            get {
                return ResourceManager.GetString("HinweisKeinWohneigentumsrabattSFKKleiner1", resourceCulture);
            }
        }
        
        public static string HinweisKeinWohneigentumsrabattSonstAbwschHalter {
            get {
                return ResourceManager.GetString("HinweisKeinWohneigentumsrabattSonstAbwschHalter", resourceCulture);
            }
        }
        
        public static string HinweisMehrnutzerAlterKleiner25 {
            get {
                return ResourceManager.GetString("HinweisMehrnutzerAlterKleiner25", resourceCulture);
            }
        }
        
        public static string HinweisMehrnutzerSFKKleiner1 {
            get {
                return ResourceManager.GetString("HinweisMehrnutzerSFKKleiner1", resourceCulture);
            }
        }
        
        public static string WarnungFahrerschutzBeiKomfort {
            get {
                return ResourceManager.GetString("WarnungFahrerschutzBeiKomfort", resourceCulture);
            }
        }
        
        public static string WarnungFahrerschutzSFK {
            get {
                return ResourceManager.GetString("WarnungFahrerschutzSFK", resourceCulture);
            }
        }
        
        public static string WarnungFahrerschutzSonstAbwHalter {
            get {
                return ResourceManager.GetString("WarnungFahrerschutzSonstAbwHalter", resourceCulture);
            }
        }
        
        public static string WarnungKaskoplusBeiKomforttarif {
            get {
                return ResourceManager.GetString("WarnungKaskoplusBeiKomforttarif", resourceCulture);
            }
        }
        
        public static string WarnungKaskoplusNutzeralter {
            get {
                return ResourceManager.GetString("WarnungKaskoplusNutzeralter", resourceCulture);
            }
        }
        
        public static string WarnungKaskoplusSFK {
            get {
                return ResourceManager.GetString("WarnungKaskoplusSFK", resourceCulture);
            }
        }
        
        public static string WarnungKaskoplusSonstAbwHalter {
            get {
                return ResourceManager.GetString("WarnungKaskoplusSonstAbwHalter", resourceCulture);
            }
        }
        
        public static string WarnungRabattschutzKHNutzeralter {
            get {
                return ResourceManager.GetString("WarnungRabattschutzKHNutzeralter", resourceCulture);
            }
        }
        
        public static string WarnungRabattschutzKHSFK {
            get {
                return ResourceManager.GetString("WarnungRabattschutzKHSFK", resourceCulture);
            }
        }
        
        public static string WarnungRabattschutzKHSonstAbwHalter {
            get {
                return ResourceManager.GetString("WarnungRabattschutzKHSonstAbwHalter", resourceCulture);
            }
        }
        
        public static string WarnungRabattschutzKVOhneKH {
            get {
                return ResourceManager.GetString("WarnungRabattschutzKVOhneKH", resourceCulture);
            }
        }
        
        public static string WarnungRabattschutzKVSBMin300 {
            get {
                return ResourceManager.GetString("WarnungRabattschutzKVSBMin300", resourceCulture);
            }
        }
        
        public static string WarnungRabattschutzKVSFK {
            get {
                return ResourceManager.GetString("WarnungRabattschutzKVSFK", resourceCulture);
            }
        }
        
        public static string WarnungUnfallHelferMitUnfallHilfe {
            get {
                return ResourceManager.GetString("WarnungUnfallHelferMitUnfallHilfe", resourceCulture);
            }
        }
        
        public static string WarnungUnfallHilfeMitSchutzbrief {
            get {
                return ResourceManager.GetString("WarnungUnfallHilfeMitSchutzbrief", resourceCulture);
            }
        }
        
        public static string FehlerMobiliarverglasungUndMobiliarUndGebaeudeverglasungFehlt {
            get {
                return ResourceManager.GetString("FehlerMobiliarverglasungUndMobiliarUndGebaeudeverglasungFehlt", resourceCulture);
            }
        }
        
        public static string FehlerPaketUngültig {
            get {
                return ResourceManager.GetString("FehlerPaketUngültig", resourceCulture);
            }
        }
        
        public static string AmtlichesKennzeichenNichtKorrektGeschrieben {
            get {
                return ResourceManager.GetString("AmtlichesKennzeichenNichtKorrektGeschrieben", resourceCulture);
            }
        }
        
        public static string AmtlichesKennzeichenNichtUnbekannt {
            get {
                return ResourceManager.GetString("AmtlichesKennzeichenNichtUnbekannt", resourceCulture);
            }
        }
        
        public static string DAOInternFakBeitragssatzNichtGefundenKV {
            get {
                return ResourceManager.GetString("DAOInternFakBeitragssatzNichtGefundenKV", resourceCulture);
            }
        }
        
        public static string ErstzulassungIstNichtGesetzt {
            get {
                return ResourceManager.GetString("ErstzulassungIstNichtGesetzt", resourceCulture);
            }
        }
        
        public static string FahrerSchutzZusatzVGesperrtEscpektvDeckungsartNichtKomfort {
            get {
                return ResourceManager.GetString("FahrerSchutzZusatzVGesperrtEscpektvDeckungsartNichtKomfort", resourceCulture);
            }
        }
        
        public static string FahrerschutzNichtMoeglichwegenSFKlasse {
            get {
                return ResourceManager.GetString("FahrerschutzNichtMoeglichwegenSFKlasse", resourceCulture);
            }
        }
        
        public static string FahrerschutzNichtZulaessig {
            get {
                return ResourceManager.GetString("FahrerschutzNichtZulaessig", resourceCulture);
            }
        }
        
        public static string FahrzeugOhneHpNichtModellierbar {
            get {
                return ResourceManager.GetString("FahrzeugOhneHpNichtModellierbar", resourceCulture);
            }
        }
        
        public static string FinFormatIstFalsch {
            get {
                return ResourceManager.GetString("FinFormatIstFalsch", resourceCulture);
            }
        }
        
        public static string FinIstNichtGesetzt {
            get {
                return ResourceManager.GetString("FinIstNichtGesetzt", resourceCulture);
            }
        }
        
        public static string HalterAlterKannNichtInDerZukunftLiegen {
            get {
                return ResourceManager.GetString("HalterAlterKannNichtInDerZukunftLiegen", resourceCulture);
            }
        }
        
        public static string HalterDatumIstNichtflllt {
            get {
                return ResourceManager.GetString("HalterDatumIstNichtflllt", resourceCulture);
            }
        }
        
        public static string HerstellernameIstNichtGesetzt {
            get {
                return ResourceManager.GetString("HerstellernameIstNichtGesetzt", resourceCulture);
            }
        }
        
        public static string HerstellernameIstUngueltig {
            get {
                return ResourceManager.GetString("HerstellernameIstUngueltig", resourceCulture);
            }
        }
        
        public static string HubraumIstNichtGesetzt {
            get {
                return ResourceManager.GetString("HubraumIstNichtGesetzt", resourceCulture);
            }
        }
        
        public static string INTERNER_FEHLER {
            get {
                return ResourceManager.GetString("INTERNER_FEHLER", resourceCulture);
            }
        }
        
        public static string KFZ_RS_VK_1_NutzungDerPKWundAehnlicheExistiertNichtMehr {
            get {
                return ResourceManager.GetString("KFZ_RS_VK_1_NutzungDerPKWundAehnlicheExistiertNichtMehr", resourceCulture);
            }
        }
        
        public static string KaskoPlusNichtZulaessigWegenAlterdesNutzers {
            get {
                return ResourceManager.GetString("KaskoPlusNichtZulaessigWegenAlterdesNutzers", resourceCulture);
            }
        }
        
        public static string KaskoPlusNichtZulaessigWegenSHalterAbweichung {
            get {
                return ResourceManager.GetString("KaskoPlusNichtZulaessigWegenSHalterAbweichung", resourceCulture);
            }
        }
        
        public static string KaskoPlusRSNurWennVkSelbstbeteiligung300GroesserUeberschrittenerFreibetrag {
            get {
                return ResourceManager.GetString("KaskoPlusRSNurWennVkSelbstbeteiligung300GroesserUeberschrittenerFreibetrag", resourceCulture);
            }
        }
        
        public static string KaskoPlusRabattschutzNichtModellierbarKeinRabattschutzInHaftpflicht {
            get {
                return ResourceManager.GetString("KaskoPlusRabattschutzNichtModellierbarKeinRabattschutzInHaftpflicht", resourceCulture);
            }
        }
        
        public static string KaskoPlusSFKlasseZuHoch {
            get {
                return ResourceManager.GetString("KaskoPlusSFKlasseZuHoch", resourceCulture);
            }
        }
        
        public static string KaskoPlusZusatzVGesperrtEscpektvDeckungsartNichtKomfort {
            get {
                return ResourceManager.GetString("KaskoPlusZusatzVGesperrtEscpektvDeckungsartNichtKomfort", resourceCulture);
            }
        }
        
        public static string KfzHalterNichtSpezifiziert {
            get {
                return ResourceManager.GetString("KfzHalterNichtSpezifiziert", resourceCulture);
            }
        }
        
        public static string KfzSaisonkennzeichenFahrleistungGeaendert {
            get {
                return ResourceManager.GetString("KfzSaisonkennzeichenFahrleistungGeaendert", resourceCulture);
            }
        }
        
        public static string KfzSaisonkennzeichenFehltSaisonkennzeichenBis {
            get {
                return ResourceManager.GetString("KfzSaisonkennzeichenFehltSaisonkennzeichenBis", resourceCulture);
            }
        }
        
        public static string KfzSaisonkennzeichenFehltSaisonkennzeichenVon {
            get {
                return ResourceManager.GetString("KfzSaisonkennzeichenFehltSaisonkennzeichenVon", resourceCulture);
            }
        }
        
        public static string KfzSaisonkennzeichenMonateGleich {
            get {
                return ResourceManager.GetString("KfzSaisonkennzeichenMonateGleich", resourceCulture);
            }
        }
        
        public static string KfzSaisonkennzeichenMonateHaben12MonateAbstand {
            get {
                return ResourceManager.GetString("KfzSaisonkennzeichenMonateHaben12MonateAbstand", resourceCulture);
            }
        }
        
        public static string KfzTypenschluesselHsnNichtBelegt {
            get {
                return ResourceManager.GetString("KfzTypenschluesselHsnNichtBelegt", resourceCulture);
            }
        }
        
        public static string KfzTypenschluesselTsnNichtBelegt {
            get {
                return ResourceManager.GetString("KfzTypenschluesselTsnNichtBelegt", resourceCulture);
            }
        }
        
        public static string KfzVnWohnsitznahmeNichtModellierbar {
            get {
                return ResourceManager.GetString("KfzVnWohnsitznahmeNichtModellierbar", resourceCulture);
            }
        }
        
        public static string NeuesKfzTypenschluesselNichtAuffindbar {
            get {
                return ResourceManager.GetString("NeuesKfzTypenschluesselNichtAuffindbar", resourceCulture);
            }
        }
        
        public static string NeuwertIstNichtGesetzt {
            get {
                return ResourceManager.GetString("NeuwertIstNichtGesetzt", resourceCulture);
            }
        }
        
        public static string NeuwertÜberschreitetMaximalenNeuwert {
            get {
                return ResourceManager.GetString("NeuwertÜberschreitetMaximalenNeuwert", resourceCulture);
            }
        }
        
        public static string NurEineKaskoversicherungZulaessig {
            get {
                return ResourceManager.GetString("NurEineKaskoversicherungZulaessig", resourceCulture);
            }
        }
        
        public static string NurWennSchutzbriefWirdUnfallhilfeAngeboten {
            get {
                return ResourceManager.GetString("NurWennSchutzbriefWirdUnfallhilfeAngeboten", resourceCulture);
            }
        }
        
        public static string NurWennUnfallhilfeVertraegUnfallhelferZulaessig {
            get {
                return ResourceManager.GetString("NurWennUnfallhilfeVertraegUnfallhelferZulaessig", resourceCulture);
            }
        }
        
        public static string NutzerIstUnter17Jahre {
            get {
                return ResourceManager.GetString("NutzerIstUnter17Jahre", resourceCulture);
            }
        }
        
        public static string NutzerIstÜber80Jahre {
            get {
                return ResourceManager.GetString("NutzerIstÜber80Jahre", resourceCulture);
            }
        }
        
        public static string NutzerkreisIstNichtGesetzt {
            get {
                return ResourceManager.GetString("NutzerkreisIstNichtGesetzt", resourceCulture);
            }
        }
        
        public static string OASEDEEWVertragDarfNichtKuerzerAls7JahreSein {
            get {
                return ResourceManager.GetString("OASEDEEWVertragDarfNichtKuerzerAls7JahreSein", resourceCulture);
            }
        }
        
        public static string OASEDeckungsartTKNichtAZulaessig {
            get {
                return ResourceManager.GetString("OASEDeckungsartTKNichtAZulaessig", resourceCulture);
            }
        }
        
        public static string OASEErstZulassungAufVnOderHalterDatumKleinerAlsErstzulassungFahrzeug {
            get {
                return ResourceManager.GetString("OASEErstZulassungAufVnOderHalterDatumKleinerAlsErstzulassungFahrzeug", resourceCulture);
            }
        }
        
        public static string OASEErsteZulassungFehlerhaft {
            get {
                return ResourceManager.GetString("OASEErsteZulassungFehlerhaft", resourceCulture);
            }
        }
        
        public static string OASEErstenZulassAufDenVnOderHalterNichtAngegeben {
            get {
                return ResourceManager.GetString("OASEErstenZulassAufDenVnOderHalterNichtAngegeben", resourceCulture);
            }
        }
        
        public static string OASELeistungAeberschrittenKeineAnnahme {
            get {
                return ResourceManager.GetString("OASELeistungAeberschrittenKeineAnnahme", resourceCulture);
            }
        }
        
        public static string OASETKNichtVersicherbarDaFahrzeugTypklasse {
            get {
                return ResourceManager.GetString("OASETKNichtVersicherbarDaFahrzeugTypklasse", resourceCulture);
            }
        }
        
        public static string OASETypklasseUeberschritten {
            get {
                return ResourceManager.GetString("OASETypklasseUeberschritten", resourceCulture);
            }
        }
        
        public static string OASEVersicherungsbeginnFehlerhaft {
            get {
                return ResourceManager.GetString("OASEVersicherungsbeginnFehlerhaft", resourceCulture);
            }
        }
        
        public static string ProduktAnweisungenZuHalterwechselUndWohneigentumNichtZulaessigDatenNichtUebernommen {
            get {
                return ResourceManager.GetString("ProduktAnweisungenZuHalterwechselUndWohneigentumNichtZulaessigDatenNichtUebernommen", resourceCulture);
            }
        }
        
        public static string ProduktFehlerErstzulassungNichtAngegeben {
            get {
                return ResourceManager.GetString("ProduktFehlerErstzulassungNichtAngegeben", resourceCulture);
            }
        }
        
        public static string ProduktFehlerErstzulassungZuFrueh {
            get {
                return ResourceManager.GetString("ProduktFehlerErstzulassungZuFrueh", resourceCulture);
            }
        }
        
        public static string ProduktFehlerErstzulassungZuSpaet {
            get {
                return ResourceManager.GetString("ProduktFehlerErstzulassungZuSpaet", resourceCulture);
            }
        }
        
        public static string ProduktFehlerFahrerGeburtsdatumÄlterJünger {
            get {
                return ResourceManager.GetString("ProduktFehlerFahrerGeburtsdatumÄlterJünger", resourceCulture);
            }
        }
        
        public static string ProduktInkonsistenzBegleitetesFahreningRating {
            get {
                return ResourceManager.GetString("ProduktInkonsistenzBegleitetesFahreningRating", resourceCulture);
            }
        }
        
        public static string ProduktKHNichtZulässigOptionSchutzBrief {
            get {
                return ResourceManager.GetString("ProduktKHNichtZulässigOptionSchutzBrief", resourceCulture);
            }
        }
        
        public static string ProduktKHNichtZulässigOptionUnfallHelferNichtVerfuegbar {
            get {
                return ResourceManager.GetString("ProduktKHNichtZulässigOptionUnfallHelferNichtVerfuegbar", resourceCulture);
            }
        }
        
        public static string ProduktKHNichtZulässigOptionUnfallhilfe {
            get {
                return ResourceManager.GetString("ProduktKHNichtZulässigOptionUnfallhilfe", resourceCulture);
            }
        }
        
        public static string ProduktKTNichtZulässigOptionGAPDeckung {
            get {
                return ResourceManager.GetString("ProduktKTNichtZulässigOptionGAPDeckung", resourceCulture);
            }
        }
        
        public static string ProduktKTNichtZulässigOptionKaskoPlusNichtVerfuegbar {
            get {
                return ResourceManager.GetString("ProduktKTNichtZulässigOptionKaskoPlusNichtVerfuegbar", resourceCulture);
            }
        }
        
        public static string ProduktKTNichtZulässigOptionRabattSchutzKVKonflikt {
            get {
                return ResourceManager.GetString("ProduktKTNichtZulässigOptionRabattSchutzKVKonflikt", resourceCulture);
            }
        }
        
        public static string ProduktKVNichtZulässigOptionFahrerSchutzNichtVerfuegbarFahrerschutz {
            get {
                return ResourceManager.GetString("ProduktKVNichtZulässigOptionFahrerSchutzNichtVerfuegbarFahrerschutz", resourceCulture);
            }
        }
        
        public static string ProduktKindererlaubtnisNichtErteilt {
            get {
                return ResourceManager.GetString("ProduktKindererlaubtnisNichtErteilt", resourceCulture);
            }
        }
        
        public static string ProduktSfKKeinUebergangNachSF0WennKeiner25 {
            get {
                return ResourceManager.GetString("ProduktSfKKeinUebergangNachSF0WennKeiner25", resourceCulture);
            }
        }
        
        public static string ProduktSfKZuNiedrigGeneralzustimmung {
            get {
                return ResourceManager.GetString("ProduktSfKZuNiedrigGeneralzustimmung", resourceCulture);
            }
        }
        
        public static string ProduktUnzulaessigeLeistungArt3 {
            get {
                return ResourceManager.GetString("ProduktUnzulaessigeLeistungArt3", resourceCulture);
            }
        }
        
        public static string ProduktWohneigentumDatenZuLoeschen {
            get {
                return ResourceManager.GetString("ProduktWohneigentumDatenZuLoeschen", resourceCulture);
            }
        }
        
        public static string ProduktWohneigentumNichtZugelassenNiedrigeSFKlasse {
            get {
                return ResourceManager.GetString("ProduktWohneigentumNichtZugelassenNiedrigeSFKlasse", resourceCulture);
            }
        }
        
        public static string ProzessUnvollständigFahrzeugverwendung {
            get {
                return ResourceManager.GetString("ProzessUnvollständigFahrzeugverwendung", resourceCulture);
            }
        }
        
        public static string ProzessUnvollständigKeinFahrerNutzerAngegeben {
            get {
                return ResourceManager.GetString("ProzessUnvollständigKeinFahrerNutzerAngegeben", resourceCulture);
            }
        }
        
        public static string ProzessUnvollständigZahlweise {
            get {
                return ResourceManager.GetString("ProzessUnvollständigZahlweise", resourceCulture);
            }
        }
        
        public static string RabattSchutzKHNichtMoeglichSAHalter {
            get {
                return ResourceManager.GetString("RabattSchutzKHNichtMoeglichSAHalter", resourceCulture);
            }
        }
        
        public static string RabattSchutzKHNichtMoeglichWegenSFKlasse {
            get {
                return ResourceManager.GetString("RabattSchutzKHNichtMoeglichWegenSFKlasse", resourceCulture);
            }
        }
        
        public static string RabattschutzNichtMoeglichFahrer25Jahre {
            get {
                return ResourceManager.GetString("RabattschutzNichtMoeglichFahrer25Jahre", resourceCulture);
            }
        }
        
        public static string RegionalklassenNichtBestimmbarKH {
            get {
                return ResourceManager.GetString("RegionalklassenNichtBestimmbarKH", resourceCulture);
            }
        }
        
        public static string RegionalklassenNichtBestimmbarKT {
            get {
                return ResourceManager.GetString("RegionalklassenNichtBestimmbarKT", resourceCulture);
            }
        }
        
        public static string SHUKRSeMobileDeckungsartKasko {
            get {
                return ResourceManager.GetString("SHUKRSeMobileDeckungsartKasko", resourceCulture);
            }
        }
        
        public static string SHUKRSeMobileDeckungsartVollkasko {
            get {
                return ResourceManager.GetString("SHUKRSeMobileDeckungsartVollkasko", resourceCulture);
            }
        }
        
        public static string SHUKRSeMobileInkonsistenteSelbstbeteiligungBeiKaskodeckung {
            get {
                return ResourceManager.GetString("SHUKRSeMobileInkonsistenteSelbstbeteiligungBeiKaskodeckung", resourceCulture);
            }
        }
        
        public static string SHUKRSeMobileInkonsistenteSelbstbeteiligungBeiVollkasko {
            get {
                return ResourceManager.GetString("SHUKRSeMobileInkonsistenteSelbstbeteiligungBeiVollkasko", resourceCulture);
            }
        }
        
        public static string SHUKRSeMobileLeistungNichtAngegeben {
            get {
                return ResourceManager.GetString("SHUKRSeMobileLeistungNichtAngegeben", resourceCulture);
            }
        }
        
        public static string SHUKRSeMobileUnbekannteDeckungsartKasko {
            get {
                return ResourceManager.GetString("SHUKRSeMobileUnbekannteDeckungsartKasko", resourceCulture);
            }
        }
        
        public static string SHUKRSeMobileUnbekannteDeckungsartVollkasko {
            get {
                return ResourceManager.GetString("SHUKRSeMobileUnbekannteDeckungsartVollkasko", resourceCulture);
            }
        }
        
        public static string TarifgenerationIstFalsch {
            get {
                return ResourceManager.GetString("TarifgenerationIstFalsch", resourceCulture);
            }
        }
        
        public static string VersicherungsbeginnIstNichtGesetzt {
            get {
                return ResourceManager.GetString("VersicherungsbeginnIstNichtGesetzt", resourceCulture);
            }
        }
        
        public static string VersicherungsbeginnIstNichtHeute {
            get {
                return ResourceManager.GetString("VersicherungsbeginnIstNichtHeute", resourceCulture);
            }
        }
        
        public static string VersicherungsbeginnLiegtNichtInZulässigemBereich {
            get {
                return ResourceManager.GetString("VersicherungsbeginnLiegtNichtInZulässigemBereich", resourceCulture);
            }
        }
        
        public static string VersicherungsbeginnTarifgenerationIsteSpäterAlsDreiWochenInDerZukunft {
            get {
                return ResourceManager.GetString("VersicherungsbeginnTarifgenerationIsteSpäterAlsDreiWochenInDerZukunft", resourceCulture);
            }
        }
        
        public static string VerwaltungsbezirkIstFalsch {
            get {
                return ResourceManager.GetString("VerwaltungsbezirkIstFalsch", resourceCulture);
            }
        }
        
        public static string VnAdresseOrtFehlt {
            get {
                return ResourceManager.GetString("VnAdresseOrtFehlt", resourceCulture);
            }
        }
        
        public static string VnAdressePlzFalsch {
            get {
                return ResourceManager.GetString("VnAdressePlzFalsch", resourceCulture);
            }
        }
        
        public static string VnAdressePlzFehlt {
            get {
                return ResourceManager.GetString("VnAdressePlzFehlt", resourceCulture);
            }
        }
        
        public static string WeitereFahrzeugartIstNichtGesetzt {
            get {
                return ResourceManager.GetString("WeitereFahrzeugartIstNichtGesetzt", resourceCulture);
            }
        }
        
        public static string WeitereFahrzeugartNichtPassendZuLeistungsklasseUndHubraumklasse {
            get {
                return ResourceManager.GetString("WeitereFahrzeugartNichtPassendZuLeistungsklasseUndHubraumklasse", resourceCulture);
            }
        }
    }
}
