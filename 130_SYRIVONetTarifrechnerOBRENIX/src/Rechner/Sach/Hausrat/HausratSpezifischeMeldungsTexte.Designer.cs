namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class HausratSpezifischeMeldungsTexte {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal HausratSpezifischeMeldungsTexte() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.HausratSpezifischeMeldungsTe" +
                            "xte", typeof(HausratSpezifischeMeldungsTexte).Assembly);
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
        
        internal static string ArtDerWohnung {
            get {
                return ResourceManager.GetString("ArtDerWohnung", resourceCulture);
            }
        }
        
        internal static string BeitragssatzElektronikSchutz {
            get {
                return ResourceManager.GetString("BeitragssatzElektronikSchutz", resourceCulture);
            }
        }
        
        internal static string BeitragssatzElementarSchutz {
            get {
                return ResourceManager.GetString("BeitragssatzElementarSchutz", resourceCulture);
            }
        }
        
        internal static string BeitragssatzFahrraddiebstahlOhneSelbstbehalt {
            get {
                return ResourceManager.GetString("BeitragssatzFahrraddiebstahlOhneSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string BeitragssatzFahrraddiebstahlSelbstbehalt {
            get {
                return ResourceManager.GetString("BeitragssatzFahrraddiebstahlSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string BeitragssatzRollstuhlGesamt {
            get {
                return ResourceManager.GetString("BeitragssatzRollstuhlGesamt", resourceCulture);
            }
        }
        
        internal static string BeitragssatzSachenImSportvereinGesamt {
            get {
                return ResourceManager.GetString("BeitragssatzSachenImSportvereinGesamt", resourceCulture);
            }
        }
        
        internal static string BeitragssatzSachenInBankschließfächernGesamt {
            get {
                return ResourceManager.GetString("BeitragssatzSachenInBankschließfächernGesamt", resourceCulture);
            }
        }
        
        internal static string BeitragssatzSummeVorFaktoren {
            get {
                return ResourceManager.GetString("BeitragssatzSummeVorFaktoren", resourceCulture);
            }
        }
        
        internal static string BeitragssatzÜberspannungNurSelbstbehalt {
            get {
                return ResourceManager.GetString("BeitragssatzÜberspannungNurSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string BeitragssatzÜberspannungOhneSelbstbehalt {
            get {
                return ResourceManager.GetString("BeitragssatzÜberspannungOhneSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string BeitragssatzVierGefahrenOhneWertsachenUndSelbstbehalt {
            get {
                return ResourceManager.GetString("BeitragssatzVierGefahrenOhneWertsachenUndSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string BeitragssatzVierGefahrenSelbstbehalt {
            get {
                return ResourceManager.GetString("BeitragssatzVierGefahrenSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string BeitragssatzWerterhöhungEinbruchmeldeanlage {
            get {
                return ResourceManager.GetString("BeitragssatzWerterhöhungEinbruchmeldeanlage", resourceCulture);
            }
        }
        
        internal static string EinbruchDiebstahlId {
            get {
                return ResourceManager.GetString("EinbruchDiebstahlId", resourceCulture);
            }
        }
        
        internal static string EinbruchDiebstahlZone {
            get {
                return ResourceManager.GetString("EinbruchDiebstahlZone", resourceCulture);
            }
        }
        
        internal static string EinbruchmeldeAnlageAlarmierungsArt {
            get {
                return ResourceManager.GetString("EinbruchmeldeAnlageAlarmierungsArt", resourceCulture);
            }
        }
        
        internal static string EinbruchmeldeAnlageSicherheitsstufe {
            get {
                return ResourceManager.GetString("EinbruchmeldeAnlageSicherheitsstufe", resourceCulture);
            }
        }
        
        internal static string EinbruchmeldeAnlageSicherungsArt {
            get {
                return ResourceManager.GetString("EinbruchmeldeAnlageSicherungsArt", resourceCulture);
            }
        }
        
        internal static string FAFestbeitragAnteilTarifGrundbeitrag {
            get {
                return ResourceManager.GetString("FAFestbeitragAnteilTarifGrundbeitrag", resourceCulture);
            }
        }
        
        internal static string FahrraddiebstahlEntschädigungsgrenze {
            get {
                return ResourceManager.GetString("FahrraddiebstahlEntschädigungsgrenze", resourceCulture);
            }
        }
        
        internal static string Fahrraddiebstahlzone {
            get {
                return ResourceManager.GetString("Fahrraddiebstahlzone", resourceCulture);
            }
        }
        
        internal static string FaktorElementarSchutz {
            get {
                return ResourceManager.GetString("FaktorElementarSchutz", resourceCulture);
            }
        }
        
        internal static string FaktorÜberspannungMitSelbstbehalt {
            get {
                return ResourceManager.GetString("FaktorÜberspannungMitSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string FaktorÜberspannungNurSelbstbehalt {
            get {
                return ResourceManager.GetString("FaktorÜberspannungNurSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string FaktorÜberspannungOhneSelbstbehalt {
            get {
                return ResourceManager.GetString("FaktorÜberspannungOhneSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string FaktorVierGefahrenMitWertsachenOhneSelbstbehalt {
            get {
                return ResourceManager.GetString("FaktorVierGefahrenMitWertsachenOhneSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string FaktorVierGefahrenMitWertsachenUndSelbstbehalt {
            get {
                return ResourceManager.GetString("FaktorVierGefahrenMitWertsachenUndSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string FaktorVierGefahrenNurSelbstbehalt {
            get {
                return ResourceManager.GetString("FaktorVierGefahrenNurSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string FaktorVierGefahrenNurWertsachen {
            get {
                return ResourceManager.GetString("FaktorVierGefahrenNurWertsachen", resourceCulture);
            }
        }
        
        internal static string FaktorVierGefahrenOhneWertsachenUndSelbstbehalt {
            get {
                return ResourceManager.GetString("FaktorVierGefahrenOhneWertsachenUndSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string FAVariablerAnteilTarifGrundbeitrag {
            get {
                return ResourceManager.GetString("FAVariablerAnteilTarifGrundbeitrag", resourceCulture);
            }
        }
        
        internal static string FeuerId {
            get {
                return ResourceManager.GetString("FeuerId", resourceCulture);
            }
        }
        
        internal static string Gebäudeeinheit {
            get {
                return ResourceManager.GetString("Gebäudeeinheit", resourceCulture);
            }
        }
        
        internal static string GrundbeitragGesamtAbzüglichSelbstbehalt {
            get {
                return ResourceManager.GetString("GrundbeitragGesamtAbzüglichSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string GrundbeitragOhneAbzüge {
            get {
                return ResourceManager.GetString("GrundbeitragOhneAbzüge", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürGebäudeeinheitUndNutzungsart {
            get {
                return ResourceManager.GetString("KeineElementIdFürGebäudeeinheitUndNutzungsart", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürProzentsatzÜberspannung {
            get {
                return ResourceManager.GetString("KeineElementIdFürProzentsatzÜberspannung", resourceCulture);
            }
        }
        
        internal static string KeineElementIdFürTarifzone {
            get {
                return ResourceManager.GetString("KeineElementIdFürTarifzone", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFürEntschädigungsgrenzeFahrraddiebstahl {
            get {
                return ResourceManager.GetString("KeineGruppeFürEntschädigungsgrenzeFahrraddiebstahl", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFürErdbebenzone {
            get {
                return ResourceManager.GetString("KeineGruppeFürErdbebenzone", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFürPaketInWersachenerhöhung {
            get {
                return ResourceManager.GetString("KeineGruppeFürPaketInWersachenerhöhung", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFürSelbstbehaltArt {
            get {
                return ResourceManager.GetString("KeineGruppeFürSelbstbehaltArt", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFürTarifzoneFahrraddiebstahl {
            get {
                return ResourceManager.GetString("KeineGruppeFürTarifzoneFahrraddiebstahl", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFürTarifzoneHausrat {
            get {
                return ResourceManager.GetString("KeineGruppeFürTarifzoneHausrat", resourceCulture);
            }
        }
        
        internal static string KeineGruppeFürÜberspannungszone {
            get {
                return ResourceManager.GetString("KeineGruppeFürÜberspannungszone", resourceCulture);
            }
        }
        
        internal static string KeineUntergruppeFürPauschalenSelbstbehalt {
            get {
                return ResourceManager.GetString("KeineUntergruppeFürPauschalenSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string KeineUntergruppeFürProzentualenSelbstbehalt {
            get {
                return ResourceManager.GetString("KeineUntergruppeFürProzentualenSelbstbehalt", resourceCulture);
            }
        }
        
        internal static string KeineUntergruppeFürSicherung {
            get {
                return ResourceManager.GetString("KeineUntergruppeFürSicherung", resourceCulture);
            }
        }
        
        internal static string KeineUntergruppeFürÜberschwemmungszone {
            get {
                return ResourceManager.GetString("KeineUntergruppeFürÜberschwemmungszone", resourceCulture);
            }
        }
        
        internal static string LeitungswasserId {
            get {
                return ResourceManager.GetString("LeitungswasserId", resourceCulture);
            }
        }
        
        internal static string ProzentsatzÜberspannung {
            get {
                return ResourceManager.GetString("ProzentsatzÜberspannung", resourceCulture);
            }
        }
        
        internal static string SturmId {
            get {
                return ResourceManager.GetString("SturmId", resourceCulture);
            }
        }
        
        internal static string TarifzoneFahrradDiebstahl {
            get {
                return ResourceManager.GetString("TarifzoneFahrradDiebstahl", resourceCulture);
            }
        }
        
        internal static string TarifzoneHausrat {
            get {
                return ResourceManager.GetString("TarifzoneHausrat", resourceCulture);
            }
        }
        
        internal static string TarifzoneÜberspannung {
            get {
                return ResourceManager.GetString("TarifzoneÜberspannung", resourceCulture);
            }
        }
        
        internal static string Überschwemmungszone {
            get {
                return ResourceManager.GetString("Überschwemmungszone", resourceCulture);
            }
        }
        
        internal static string Versicherungssumme {
            get {
                return ResourceManager.GetString("Versicherungssumme", resourceCulture);
            }
        }
        
        internal static string VersicherungssummeRollstühle {
            get {
                return ResourceManager.GetString("VersicherungssummeRollstühle", resourceCulture);
            }
        }
        
        internal static string VersicherungssummeSachenImVerein {
            get {
                return ResourceManager.GetString("VersicherungssummeSachenImVerein", resourceCulture);
            }
        }
        
        internal static string VersicherungssummeSachenInBankschließfächern {
            get {
                return ResourceManager.GetString("VersicherungssummeSachenInBankschließfächern", resourceCulture);
            }
        }
        
        internal static string WertsachenProzent {
            get {
                return ResourceManager.GetString("WertsachenProzent", resourceCulture);
            }
        }
        
        internal static string ZulässigeWerteFahrraddiebstahlzone {
            get {
                return ResourceManager.GetString("ZulässigeWerteFahrraddiebstahlzone", resourceCulture);
            }
        }
        
        internal static string ZulässigeWerteFürWertsachenerhöhung {
            get {
                return ResourceManager.GetString("ZulässigeWerteFürWertsachenerhöhung", resourceCulture);
            }
        }
        
        internal static string ZulässigeWerteVersicherungssummeFahrraddiebstahl {
            get {
                return ResourceManager.GetString("ZulässigeWerteVersicherungssummeFahrraddiebstahl", resourceCulture);
            }
        }
        
        internal static string Zwischensumme {
            get {
                return ResourceManager.GetString("Zwischensumme", resourceCulture);
            }
        }
    }
}
