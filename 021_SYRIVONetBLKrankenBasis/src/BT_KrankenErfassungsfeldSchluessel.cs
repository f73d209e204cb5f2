/*
 * Defines the text keys of a health-insurance entry and offer form as public constant strings: one
 * per field, group, table, checkbox, action or output document, sorted into labelled sections.
 * Most values are the identifier's own text, and the ones that differ are noted where they occur.
 * The class has no state, methods or required call order; callers only read the constants. Because
 * the members are const, each value is copied into every calling assembly at build time, so a
 * changed value reaches those assemblies only after they are rebuilt.
 */
namespace SYRIVO.Net.BL.KrankenBasis
{
    /// <summary>
    /// A static class cannot be instantiated and holds only these constants. Because each member is
    /// a compile-time constant, it can also serve as a switch case label or an attribute argument.
    /// Two members with equal values could not be told apart by any string comparison, so a new
    /// entry needs a value not already used in this class.
    /// </summary>
    public static class BT_KrankenErfassungsfeldSchluessel
    {

        /// <summary>
        /// The unsuffixed keys Geschlecht and Geburtsdatum are separate strings from GeschlechtVN
        /// and GebDatVN below. A value stored under one is not found under the other.
        /// </summary>
        public const string Geschlecht = "Geschlecht";
        public const string Geburtsdatum = "Geburtsdatum";
        public const string Alter = "Alter";
        /// <summary>
        /// This is a group key kept in the same set of strings as the field keys. Nothing in the
        /// class keeps group keys and field keys apart; only the values distinguish them.
        /// </summary>
        public const string GruppeVN = "GruppeVN";
        /// <summary>
        /// The value equals the identifier, as it does for the surrounding person keys.
        /// </summary>
        public const string VNistVP = "VNistVP";

        // Mit Key-Prefix "VN"
        public const string VornameVN = "VornameVN";
        /// <summary>
        /// The stems Vorname, Name, GebDat, Geschlecht and Familienstand come back below with the
        /// suffixes MinderjAnwaerter, Partner and Kind. Each combination is its own key, for
        /// example "NameVN", "NamePartner" and "NameKind".
        /// </summary>
        public const string NameVN = "NameVN";
        public const string GebDatVN = "GebDatVN";
        public const string GeschlechtVN = "GeschlechtVN";
        public const string FamilienstandVN = "FamilienstandVN";
        /// <summary>
        /// Keys ending in JN keep that suffix in their value, so "KundeVersichernJN" and a bare
        /// "KundeVersichern" would be different keys.
        /// </summary>
        public const string KundeVersichernJN = "KundeVersichernJN";
        /// <summary>
        /// ZuordnungKind is separate from the GruppeKind, GruppeKinder and GruppeKindEintrag keys
        /// further down. It shares only part of its text with them.
        /// </summary>
        public const string ZuordnungKind = "ZuordnungKind";
        /// <summary>
        /// PartnerVersichernJN and VerheiratetJN are independent flags. Nothing in this class ties
        /// one to the other.
        /// </summary>
        public const string PartnerVersichernJN = "PartnerVersichernJN";
        public const string VerheiratetJN = "VerheiratetJN";
        public const string minderjaerigenAnwaerterVersichernJN = "minderjaehrigenAnwaerterVersichernJN";

// ===========================================================================
// Berufsdaten
// ===========================================================================

        public const string BerufVN = "BerufVN"; // Beruf VN
        /// <summary>
        /// StellungBeruf has counterparts with the suffixes Partner, MinderjAnwaerter and Kind.
        /// Only this one has no suffix, so it is the one used for the main person.
        /// </summary>
        public const string StellungBeruf = "StellungBeruf";
        /// <summary>
        /// The value equals the identifier, JN suffix included.
        /// </summary>
        public const string PolizistInAusbildungJN = "PolizistInAusbildungJN";


// ===========================================================================
// Selbstständig Seit
// ===========================================================================

        public const string Restdienstzeit = "Restdienstzeit";
        /// <summary>
        /// SelbststaendigSeit and SelbststaendigEinkunft have the parallel pair FreiberufSeit and
        /// FreiberufEinkunft two lines below. The four are separate keys.
        /// </summary>
        public const string SelbststaendigSeit = "SelbststaendigSeit";
        /// <summary>
        /// AnzahlMitarbeiter sits in the self-employment section, but its value carries no prefix
        /// that ties it to that section.
        /// </summary>
        public const string AnzahlMitarbeiter = "AnzahlMitarbeiter";
        public const string SelbststaendigEinkunft = "SelbststaendigEinkunft";
        /// <summary>
        /// The pair FreiberufSeit and FreiberufEinkunft follows the same Seit/Einkunft pattern as
        /// the Selbststaendig pair above it.
        /// </summary>
        public const string FreiberufSeit = "FreiberufSeit";
        public const string FreiberufEinkunft = "FreiberufEinkunft";

// ===========================================================================
// Einkommensdaten
// ===========================================================================

        public const string GruppeEinkommensdaten = "GruppeEinkommensdaten";
        /// <summary>
        /// GruppeDerzeitigeKV is declared under the income heading. Like every Gruppe key it is
        /// still just a string, and its section does not show in the value.
        /// </summary>
        public const string GruppeDerzeitigeKV = "GruppeDerzeitigeKV";
        /// <summary>
        /// AngabenSelbststaendigkeit and AngabenEinkommen (in the Abrechnungsstellengruppe section)
        /// share the prefix Angaben but are separate keys.
        /// </summary>
        public const string AngabenSelbststaendigkeit = "AngabenSelbststaendigkeit";
        public const string EinkommenBundesland = "EinkommenBundesland";
        /// <summary>
        /// EinkommenBeihilfe and EinkommenBundesland sit next to ZuzahlungImBundesland. Each
        /// Bundesland key is a separate string, and nothing here links them.
        /// </summary>
        public const string EinkommenBeihilfe = "EinkommenBeihilfe";
        public const string ZuzahlungImBundesland = "ZuzahlungImBundesland";
        public const string Verbeamtung = "Verbeamtung";
        /// <summary>
        /// EinkommenMonatBruttoEingabe belongs to the same Eingabe/Ausgabe naming as the net keys
        /// below. Its yearly output counterpart is EinkommenJahrBruttoAusgabe.
        /// </summary>
        public const string EinkommenMonatBruttoEingabe = "EinkommenMonatBruttoEingabe";
        /// <summary>
        /// AnzahlBereuchsichtigungsfaehigerKinder is a different string from
        /// BeruecksichtigungsfaehigeKinder in the Einkommensaufteilung section. Neither one is an
        /// alias of the other.
        /// </summary>
        public const string AnzahlBereuchsichtigungsfaehigerKinder = "AnzahlBereuchsichtigungsfaehigerKinder";
        /// <summary>
        /// The net income has three separate keys: EinkommenMonatNetto, EinkommenMonatNettoEingabe
        /// and EinkommenMonatNettoAusgabe. A value written under one of them is not visible under
        /// the others.
        /// </summary>
        public const string EinkommenMonatNetto = "EinkommenMonatNetto";
        public const string EinkommenMonatNettoEingabe = "EinkommenMonatNettoEingabe";
        /// <summary>
        /// GruppeGehaltDetailliert is declared just before Steuerklasse and KirchenSteuer, but the
        /// values themselves encode no nesting.
        /// </summary>
        public const string GruppeGehaltDetailliert = "GruppeGehaltDetailliert";
        public const string Steuerklasse = "Steuerklasse";
        public const string KirchenSteuer = "KirchenSteuer";
        public const string Krankenversicherung = "Krankenversicherung";
        /// <summary>
        /// GesetzlicheKVJN, FamilienversicherungJN and PrivatVersichertJN are three independent
        /// flags. Nothing in this class makes them mutually exclusive.
        /// </summary>
        public const string GesetzlicheKVJN = "GesetzlicheKVJN";
        public const string FamilienversicherungJN = "FamilienversicherungJN";
        public const string PrivatVersichertJN = "PrivatVersichertJN";
        /// <summary>
        /// The value is "VollversicherungJN", without the PKV that appears in the identifier. Code
        /// that reads or writes the field by text has to use that value, so going through the
        /// constant avoids the mismatch.
        /// </summary>
        public const string VollversicherungPKVJN = "VollversicherungJN";

        /// <summary>
        /// HatPrivatePflegepflichtversicherung is distinct from HatPflegepflichtversicherung and
        /// from HatPrivatePflegeversicherung, both declared near the end of the class. The three
        /// values differ in their wording.
        /// </summary>
        public const string HatPrivatePflegepflichtversicherung = "HatPrivatePflegepflichtversicherung";
        /// <summary>
        /// PKVUnternehmen and HeilfuersorgeUnternehmen are parallel keys. The Bei keys further down
        /// (PkvBei, FreieHeilfuersorgeBei) are separate strings again.
        /// </summary>
        public const string PKVUnternehmen = "PKVUnternehmen";
        public const string HeilfuersorgeUnternehmen = "HeilfuersorgeUnternehmen";
        public const string PKVTarife = "PKVTarife";
        /// <summary>
        /// KrankenversicherungBei differs from GruppenvertragBei, PkvBei and the other Bei keys
        /// only in its stem.
        /// </summary>
        public const string KrankenversicherungBei = "KrankenversicherungBei";
        public const string KrankenkassenWechselJN = "KrankenkassenWechselJN";
        public const string KrankenkassenBeitrag = "KrankenkassenBeitrag";
        /// <summary>
        /// BestehenderTagegeldWoche and BestehenderTagegeldSatz form a pair that differs only in
        /// the last word.
        /// </summary>
        public const string BestehenderTagegeldWoche = "BestehenderTagegeldWoche";
        public const string BestehenderTagegeldSatz = "BestehenderTagegeldSatz";
        /// <summary>
        /// The VersichertSeit family has five keys: no suffix, Fam, PKV, PPV and Heilfuersorge.
        /// Each one is its own string, and none of them falls back to another.
        /// </summary>
        public const string VersichertSeit = "VersichertSeit";
        public const string VersichertSeitFam = "VersichertSeitFam";
        public const string VersichertSeitPKV = "VersichertSeitPKV";
        public const string VersichertSeitPPV = "VersichertSeitPPV";
        public const string VersichertSeitHeilfuersorge = "VersichertSeitHeilfuersorge";

// ===========================================================================
// Einkommensaufteilung
// ===========================================================================

        public const string AnzahlGehalt = "AnzahlGehalt";
        /// <summary>
        /// The Ausgabe keys here are separate from the Eingabe keys in the income section. For
        /// example, "EinkommenMonatNettoAusgabe" and "EinkommenMonatNettoEingabe" differ only in
        /// the last word.
        /// </summary>
        public const string EinkommenMonatNettoAusgabe = "EinkommenMonatNettoAusgabe";
        public const string EinkommenJahrBruttoAusgabe = "EinkommenJahrBruttoAusgabe";
        public const string ArbeitgeberVWL = "ArbeitgeberVWL";
        /// <summary>
        /// AnzahlKinder is unrelated by value to the GruppeKinder group key and to
        /// BeruecksichtigungsfaehigeKinder.
        /// </summary>
        public const string AnzahlKinder = "AnzahlKinder";
        public const string BeruecksichtigungsfaehigeKinder = "BeruecksichtigungsfaehigeKinder";

// ===========================================================================
// Abrechnungsstellengruppe
// ===========================================================================

        public const string AngabenEinkommen = "AngabenEinkommen";

// ===========================================================================
// Minderjähriger Anwärter
// ===========================================================================

        public const string GruppeMinderjAnwaerter = "GruppeMinderjAnwaerter";
        /// <summary>
        /// The MinderjAnwaerter series repeats the person stems of the VN series and adds Beruf and
        /// StellungBeruf. This gives seven field keys plus the group key above.
        /// </summary>
        public const string VornameMinderjAnwaerter = "VornameMinderjAnwaerter";
        public const string NameMinderjAnwaerter = "NameMinderjAnwaerter";
        public const string GebDatMinderjAnwaerter = "GebDatMinderjAnwaerter";
        public const string GeschlechtMinderjAnwaerter = "GeschlechtMinderjAnwaerter";
        public const string FamilienstandMinderjAnwaerter = "FamilienstandMinderjAnwaerter";
        public const string BerufMinderjAnwaerter = "BerufMinderjAnwaerter";
        public const string StellungBerufMinderjAnwaerter = "StellungBerufMinderjAnwaerter";

// ===========================================================================
// Daten des Ehe - Lebenspartners
// ===========================================================================

        public const string GruppePartner = "GruppePartner";
        /// <summary>
        /// The Partner series uses the same seven stems as the MinderjAnwaerter series, with the
        /// suffix Partner.
        /// </summary>
        public const string VornamePartner = "VornamePartner";
        public const string NamePartner = "NamePartner";
        public const string GebDatPartner = "GebDatPartner";
        public const string GeschlechtPartner = "GeschlechtPartner";
        public const string FamilienstandPartner = "FamilienstandPartner";
        public const string BerufPartner = "BerufPartner";
        public const string StellungBerufPartner = "StellungBerufPartner"; // Partner als KrankenkassenArtikelKz merken Für Zusatzversicherung

// ===========================================================================
// Bekanntgabe des Partners
// ===========================================================================

        public const string VerzichtetAufErklaerung = "VerzichtetAufErklaerung";

// ===========================================================================
// Kompasstabelle
// ===========================================================================

        public const string AusgabeKompassTabelle = "AusgabeKompassTabelle";

// ===========================================================================
// Erfassung Kinder mit Wechsel auf Geb. Datum zum Stichtag
// ===========================================================================

        public const string GruppeKind = "GruppeKind";
        /// <summary>
        /// GruppeKind, GruppeKinder and GruppeKindEintrag differ only at the end. "GruppeKind" and
        /// "GruppeKinder" are two letters apart, so picking the wrong constant still compiles.
        /// </summary>
        public const string GruppeKinder = "GruppeKinder";
        public const string GruppeKindEintrag = "GruppeKindEintrag";
        /// <summary>
        /// The per-child field keys repeat the Partner stems with the suffix Kind. There is no
        /// FamilienstandKind key.
        /// </summary>
        public const string VornameKind = "VornameKind";
        public const string NameKind = "NameKind";
        public const string GebDatKind = "GebDatKind";
        public const string GeschlechtKind = "GeschlechtKind";
        public const string BerufKind = "BerufKind";
        public const string StellungBerufKind = "StellungBerufKind";

// ===========================================================================
// Voreinstellungen
// ===========================================================================

        public const string GruppeProgrammeinstellungen = "GruppeProgrammeinstellungen";
        /// <summary>
        /// GruppeVoreinstellungenRisikozuschlaege and GruppeManuelleRisikozuschlaege, further down,
        /// are two separate group keys for surcharges.
        /// </summary>
        public const string GruppeVoreinstellungenRisikozuschlaege = "GruppeVoreinstellungenRisikozuschlaege";

        /// <summary>
        /// AngebotMitAnalyse and AngebotMitAntrag, in the offer-output section, differ only in
        /// their last word.
        /// </summary>
        public const string AngebotMitAnalyse = "AngebotMitAnalyse";
        public const string EinstiegAngebotPlusJN = "EinstiegAngebotPlusJN";
        public const string ScanAntraegeVoreinstellung = "ScanAntraegeVoreinstellung";
        /// <summary>
        /// TarifNPVJN pairs with PflegeTagegeldNPVWert by shared NPV text. Nothing in the class
        /// enforces that pairing.
        /// </summary>
        public const string TarifNPVJN = "TarifNPVJN";
        public const string PflegeTagegeldNPVWert = "PflegeTagegeldNPVWert";
        public const string BedarfsgerechteVorbelegung = "BedarfsgerechteVorbelegung"; // KV867
        /// <summary>
        /// TarifPTFPTSJN joins both stems, PTF and PTS, in one key. The single-stem keys such as
        /// PtfJNCheckBox and PtsJNCheckBox are separate strings.
        /// </summary>
        public const string TarifPTFPTSJN = "TarifPTFPTSJN";
        /// <summary>
        /// RisikozuschlaegeJN is separate from the RisikozuschlaegeTabelle keys and from
        /// GruppeManuelleRisikozuschlaege.
        /// </summary>
        public const string RisikozuschlaegeJN = "RisikozuschlaegeJN";

// ===========================================================================
// Produktdetails verwalten
// ===========================================================================

        public const string GruppeDetails = "GruppeDetails";
        /// <summary>
        /// GruppeVoreinstellungen, GruppeVoreinstellungenEintrag, GruppeVoreinstellungenAusgabe and
        /// GruppeVoreinstellungenRisikozuschlaege all share one prefix. A prefix match on
        /// "GruppeVoreinstellungen" would therefore hit all four.
        /// </summary>
        public const string GruppeVoreinstellungen = "GruppeVoreinstellungen";

            // Platzhalter
        public const string GruppeVariante1 = "GruppeVariante1";
        /// <summary>
        /// GruppeVariante1 to 3 are separate from Variante1 to 3 and from KompassVariante1Anbieten
        /// to 3 later on. The number at the end is part of each value.
        /// </summary>
        public const string GruppeVariante2 = "GruppeVariante2";
        public const string GruppeVariante3 = "GruppeVariante3";
        
            // Voreinstellung Vollversicherung
        public const string GruppeErwachsene = "GruppeErwachsene";
        /// <summary>
        /// GruppeErwachsene and GruppeJugendlicheKinder sit under the full-cover preset comment,
        /// but their values carry no preset prefix.
        /// </summary>
        public const string GruppeJugendlicheKinder = "GruppeJugendlicheKinder";
        public const string GruppeVoreinstellungenEintrag = "GruppeVoreinstellungenEintrag";

            // Voreinstellung Krankenkassenwechsel
        public const string GruppeKrankenkassenwechsel = "GruppeKrankenkassenwechsel";
        
            // Voreinstellung Ausgabe
        public const string GruppeVoreinstellungenAusgabe = "GruppeVoreinstellungenAusgabe";
        /// <summary>
        /// GruppeManuelleRisikozuschlaege holds the table key that follows. The table's heading,
        /// label, row and cell keys are declared after it.
        /// </summary>
        public const string GruppeManuelleRisikozuschlaege = "GruppeManuelleRisikozuschlaege";
        public const string RisikozuschlaegeTabelle = "RisikozuschlaegeTabelle";

        public const string RisikozuschlaegeTabelleUeberschrift = "RisikozuschlaegeTabelleUeberschrift"; // KV873
        public const string RisikozuschlaegeTabelleLabel1 = "RisikozuschlaegeTabelleLabel1"; // KV874
        public const string RisikozuschlaegeTabelleLabel2 = "RisikozuschlaegeTabelleLabel2"; // KV875
        public const string RisikozuschlaegeTabelleLabel3 = "RisikozuschlaegeTabelleLabel3"; // KV876
        
        /// <summary>
        /// One table row key is followed by three cell keys: Text, Prozent and Eur. The reason key
        /// comes last, under its own comment.
        /// </summary>
        public const string RisikozuschlaegeTabelleZeileTarif = "RisikozuschlaegeTabelleZeileTarif"; // KV877
        public const string RisikozuschlaegeTarifText = "RisikozuschlaegeTarifText"; // KV878
        public const string RisikozuschlaegeTarifProzent = "RisikozuschlaegeTarifProzent"; // KV879
        public const string RisikozuschlaegeTarifEur = "RisikozuschlaegeTarifEur"; // KV880

        //Wert Grund
        public const string RisikozuschlaegeGrund = "RisikozuschlaegeGrund"; // KV881

// ===========================================================================
// Anwartschaften
// ===========================================================================

        public const string GruppeAnwartschaft = "GruppeAnwartschaft";

        /// <summary>
        /// Every waiting-entitlement key here ends in "Anwartschaft", except BedarfIndividuellJN at
        /// the end of the section. StationaerTarifAnwartschaft2 is a second, separate key rather
        /// than an index into the first.
        /// </summary>
        public const string VollTarifAnwartschaft = "VollTarifAnwartschaft";
        public const string StationaerTarifAnwartschaft = "StationaerTarifAnwartschaft";
        public const string StationaerTarifAnwartschaft2 = "StationaerTarifAnwartschaft2";
        public const string ZahnTarifAnwartschaft = "ZahnTarifAnwartschaft";
        public const string KrankenhaustagegeldAnwartschaft = "KrankenhaustagegeldAnwartschaft";
        /// <summary>
        /// The extra spaces before the equals sign in these two lines are layout only; the values
        /// have no padding.
        /// </summary>
        public const string KrankentagegeldAnwartschaft        = "KrankentagegeldAnwartschaft";
        public const string PflegetagegeldAnwartschaft         = "PflegetagegeldAnwartschaft";
        
        /// <summary>
        /// The three Beihilfe keys put "Beihilfe" in front, while ZahnTarifAnwartschaftBeihilfe
        /// puts it at the end. Searching by prefix finds only three of the four.
        /// </summary>
        public const string BeihilfeTarifAnwartschaft = "BeihilfeTarifAnwartschaft";
        public const string BeihilfeStationaerAnwartschaft = "BeihilfeStationaerAnwartschaft";
        public const string BeihilfeErgaenzungAnwartschaft = "BeihilfeErgaenzungAnwartschaft";
        public const string ZahnTarifAnwartschaftBeihilfe = "ZahnTarifAnwartschaftBeihilfe";
        /// <summary>
        /// BedarfIndividuellJN sits in this section but does not end in "Anwartschaft", unlike its
        /// neighbours.
        /// </summary>
        public const string BedarfIndividuellJN = "BedarfIndividuellJN";

// ===========================================================================
// Pflegeversicherung Vorbelegung
// ===========================================================================

        public const string PflegeVersicherungAbschliessenJN = "PflegeVersicherungAbschliessenJN";
        /// <summary>
        /// PflegeTagessatzFest is separate from the per-stage fixed keys that follow it.
        /// </summary>
        public const string PflegeTagessatzFest = "PflegeTagessatzFest";
        /// <summary>
        /// The fixed-setting keys run PTF1 to PTF3 plus PTS. The child section repeats all four
        /// with the suffix Kind, giving eight keys in total.
        /// </summary>
        public const string FesteinstellungPTF1 = "FesteinstellungPTF1";
        public const string FesteinstellungPTF2 = "FesteinstellungPTF2";
        public const string FesteinstellungPTF3 = "FesteinstellungPTF3";
        public const string FesteinstellungPTS = "FesteinstellungPTS";
        /// <summary>
        /// PflegeUebergangsalterKind ends in Kind like the child settings below, but it is declared
        /// before the child comment.
        /// </summary>
        public const string PflegeUebergangsalterKind = "PflegeUebergangsalterKind";
        
// --- Pflege - Kind
        public const string FesteinstellungPTF1Kind = "FesteinstellungPTF1Kind";
        /// <summary>
        /// Child counterparts of FesteinstellungPTF1 to 3 and PTS. Each adds "Kind" to the end of
        /// the adult value.
        /// </summary>
        public const string FesteinstellungPTF2Kind = "FesteinstellungPTF2Kind";
        public const string FesteinstellungPTF3Kind = "FesteinstellungPTF3Kind";
        public const string FesteinstellungPTSKind = "FesteinstellungPTSKind";

// ===========================================================================
// Vorgabe Tagegeldhöhe für Kummertarif
// ===========================================================================

        public const string VorgabeTagegeldhoehe = "VorgabeTagegeldhoehe";

// ===========================================================================
// Gruppe Vollversicherung
// ===========================================================================

        public const string GruppeVollversicherung = "GruppeVollversicherung";
        /// <summary>
        /// The AN and ST suffixes make two keys that are distinct from the plain
        /// GruppeVollversicherung.
        /// </summary>
        public const string GruppeVollversicherungAN = "GruppeVollversicherungAN";
        public const string GruppeVollversicherungST = "GruppeVollversicherungST";
        
// ===========================================================================
// Gruppe Zusatzversicherung
// ===========================================================================

        public const string GruppeZusatzversicherung = "GruppeZusatzversicherung";
        /// <summary>
        /// These group keys share only the Gruppe prefix. GruppeStationaer in this list differs
        /// from GuppeStationaer in the checkbox section by one letter, and the two are separate
        /// keys.
        /// </summary>
        public const string GruppePflegeversicherung = "GruppePflegeversicherung";
        public const string GruppeVerkaufskonzepte = "GruppeVerkaufskonzepte";
        public const string GruppeAmbulant = "GruppeAmbulant";
        public const string GruppeStationaer = "GruppeStationaer";
        public const string GruppeZahnZusatz = "GruppeZahnZusatz";
        public const string GruppePflegjalvenex = "GruppePflegjalvenex";

        /// <summary>
        /// GruppeErhoehungDerAbsicherung stands alone under the supplementary-cover heading.
        /// </summary>
        public const string GruppeErhoehungDerAbsicherung = "GruppeErhoehungDerAbsicherung";


// ===========================================================================
// Gruppe Tagegeld Ta
// ===========================================================================

        public const string GruppeTagegeldTa = "GruppeTagegeldTa";
        /// <summary>
        /// TagegeldTaAktiv and VoreinstellungenTagegeldTaAktiv follow a pattern that recurs in this
        /// class: a working key and a preset key that adds a Voreinstellung or Voreinstellungen
        /// prefix. The two hold independent values.
        /// </summary>
        public const string TagegeldTaAktiv = "TagegeldTaAktiv";
        public const string VoreinstellungenTagegeldTaAktiv = "VoreinstellungenTagegeldTaAktiv";
        public const string TagegeldTaTarif = "TagegeldTaTarif";
        
        /// <summary>
        /// The same working/preset pairing, here with the singular prefix Voreinstellung. The
        /// prefix is not uniform across the class, so the exact constant must be used.
        /// </summary>
        public const string VoreinstellungFreiberuflerTarifeVerwenden = "VoreinstellungFreiberuflerTarifeVerwenden";
        public const string FreiberuflerTarifeVerwenden = "FreiberuflerTarifeVerwenden";
        
        /// <summary>
        /// KrankenhaustagegeldJN also has a preset twin and a child variant,
        /// KrankenhaustagegeldKinderJN. The child key adds "Kinder" before the JN suffix.
        /// </summary>
        public const string KrankenhaustagegeldJN = "KrankenhaustagegeldJN";
        public const string VoreinstellungenKrankenhaustagegeldJN = "VoreinstellungenKrankenhaustagegeldJN";
        public const string KrankenhaustagegeldKinderJN = "KrankenhaustagegeldKinderJN";

        /// <summary>
        /// TagegeldTaSatz completes the Ta set of Aktiv, Tarif and Satz, which the Ts section
        /// repeats twice as Ts1 and Ts2.
        /// </summary>
        public const string TagegeldTaSatz = "TagegeldTaSatz";

// ===========================================================================
// Gruppe Tagegeld Ts
// ===========================================================================

        public const string GruppeTagegeldTs = "GruppeTagegeldTs";
        /// <summary>
        /// The Ts section has two parallel triples, Ts1 and Ts2, each made of Aktiv, Tarif and
        /// Satz. The digit sits before the field word, so each value is unique.
        /// </summary>
        public const string TagegeldTs1Aktiv = "TagegeldTs1Aktiv";
        public const string TagegeldTs1Tarif = "TagegeldTs1Tarif";
        public const string TagegeldTs1Satz = "TagegeldTs1Satz";
        public const string TagegeldTs2Aktiv = "TagegeldTs2Aktiv";
        public const string TagegeldTs2Tarif = "TagegeldTs2Tarif";
        public const string TagegeldTs2Satz = "TagegeldTs2Satz";

// ===========================================================================
// Krankenhaustagegeld
// ===========================================================================

        public const string KrankenhausTagesatz = "KrankenhausTagesatz"; // KV824
        public const string KrankenhausTagesatzKinder = "KrankenhausTagesatzKinder"; // KV824-K

// ===========================================================================
// Gruppe Tagegeldauswahl für Kompasstabelle
// ===========================================================================
        public const string TagegeldAuswahlTf = "TagegeldAuswahlTf"; // KV832

// ===========================================================================
// Gruppe Tagegeld Kh
// ===========================================================================

        public const string GruppeTagegeldKht = "GruppeTagegeldKht";
        /// <summary>
        /// VollversicherungTarif is declared under the Kh heading, but its value does not mention
        /// that heading.
        /// </summary>
        public const string VollversicherungTarif = "VollversicherungTarif";
        /// <summary>
        /// BeihilfeTarif has an unnumbered key and five numbered variants from 30 to 50 in steps of
        /// five. Each is a separate string; the number is only part of the text and is not parsed
        /// here.
        /// </summary>
        public const string BeihilfeTarif = "BeihilfeTarif";
        public const string BeihilfeTarif30 = "BeihilfeTarif30";
        public const string BeihilfeTarif35 = "BeihilfeTarif35";
        public const string BeihilfeTarif40 = "BeihilfeTarif40";
        public const string BeihilfeTarif45 = "BeihilfeTarif45";
        public const string BeihilfeTarif50 = "BeihilfeTarif50";
        /// <summary>
        /// BeihilfeStationaer and BeihilfeErgaenzung match the stems of the Anwartschaft keys
        /// without that suffix, so "BeihilfeStationaer" and "BeihilfeStationaerAnwartschaft" are
        /// different keys.
        /// </summary>
        public const string BeihilfeStationaer = "BeihilfeStationaer";
        public const string BeihilfeErgaenzung = "BeihilfeErgaenzung";
        /// <summary>
        /// KindVersichern has no JN suffix, unlike KundeVersichernJN and PartnerVersichernJN.
        /// </summary>
        public const string KindVersichern = "KindVersichern";
        /// <summary>
        /// AuslandsreiseversicherungJN and Auslandsreiseversicherung, in the contract-data section,
        /// differ only by the JN suffix.
        /// </summary>
        public const string AuslandsreiseversicherungJN = "AuslandsreiseversicherungJN";
        /// <summary>
        /// PflegepflichtversicherungVoreinstellungJN puts the Voreinstellung marker in the middle.
        /// The prefix pattern of the Tagegeld presets does not apply to it.
        /// </summary>
        public const string PflegepflichtversicherungVoreinstellungJN = "PflegepflichtversicherungVoreinstellungJN";
        public const string PflegeVorgabe = "PflegeVorgabe";

        /// <summary>
        /// PflegePflichtVersicherungAuswahl and BeihilfePflegePflichtVersicherungAuswahl differ by
        /// the Beihilfe prefix. Both use a capital P in "Pflicht", unlike
        /// HatPflegepflichtversicherung further down.
        /// </summary>
        public const string PflegePflichtVersicherungAuswahl = "PflegePflichtVersicherungAuswahl";
        public const string BeihilfePflegePflichtVersicherungAuswahl = "BeihilfePflegePflichtVersicherungAuswahl";
        public const string AmbulantTarif = "AmbulantTarif";
        public const string StationaerTarif = "StationaerTarif";
        /// <summary>
        /// StationaerTarif, StationaerTarifVoll and the Zahn triple of no suffix, Voll and Beihilfe
        /// are each separate keys.
        /// </summary>
        public const string StationaerTarifVoll = "StationaerTarifVoll";
        public const string ZahnTarif = "ZahnTarif";
        public const string ZahnTarifVoll = "ZahnTarifVoll";
        public const string ZahnTarifBeihilfe = "ZahnTarifBeihilfe";

// ===========================================================================
// Gruppe Tagegeld Kht2
// ===========================================================================

        public const string GruppeTagegeldKht2 = "GruppeTagegeldKht2";
        /// <summary>
        /// KrankenhausTagegeldWert2 differs from KrankenTagegeldWert2 in the Aktion section only by
        /// the letters "haus".
        /// </summary>
        public const string KrankenhausTagegeldWert2 = "KrankenhausTagegeldWert2";


// ===========================================================================
// Gruppe Beitragsentlastung
// ===========================================================================

        public const string BeitragsentlastungJN = "BeitragsentlastungJN";
        /// <summary>
        /// BeitragsentlastungJN, BeitragsentlastungBeihilfe, BeitragsentlastungsArt and
        /// BeitragsentlastungsBetrag mix two stems, with and without the trailing s. A prefix
        /// search on "Beitragsentlastungs" finds only the last two.
        /// </summary>
        public const string BeitragsentlastungBeihilfe = "BeitragsentlastungBeihilfe";
        public const string BeitragsentlastungsArt = "BeitragsentlastungsArt";
        public const string BeitragsentlastungsBetrag = "BeitragsentlastungsBetrag";

// ===========================================================================
// Versorgungssachverhalt/Pflege/Aufwendungen
// ===========================================================================

        public const string GruppePflegeaufwendungen = "GruppePflegeaufwendungen";
        /// <summary>
        /// GruppeTarifKopf is declared among the care-expense groups, but its value does not share
        /// their stem.
        /// </summary>
        public const string GruppeTarifKopf = "GruppeTarifKopf";
        /// <summary>
        /// The Kunde, Partner and Kind suffixes here also appear on the Versicherungsschutz groups.
        /// The Tarif groups use Kunde, Partner and MinderjAnwaerter instead.
        /// </summary>
        public const string GruppePflegeaufwendungenKunde = "GruppePflegeaufwendungenKunde";
        public const string GruppePflegeaufwendungenPartner = "GruppePflegeaufwendungenPartner";
        public const string GruppePflegeaufwendungenKind = "GruppePflegeaufwendungenKind";

// ===========================================================================
// Panels
// ===========================================================================

        public const string ButtonRechnerErgebnis = "ButtonRechnerErgebnis";

// ===========================================================================
// Bedarfs-Analyse
// ===========================================================================

        public const string BedarfBundesland = "BedarfBundesland"; // KV829

        public const string BedarfKostenTextOber = "BedarfKostenTextOber"; // KV832
        public const string BedarfKostenOber = "BedarfKostenOber"; // KV833
        /// <summary>
        /// The needs analysis uses several numbered series from 1 to 3: Kosten, Leistung,
        /// Vorhanden, Luecke, Kapital, LoesungStationaer, LoesungAmbulant, GewuenschtStationaer and
        /// GewuenschtAmbulant. BedarfKostenOber is unnumbered.
        /// </summary>
        public const string BedarfKosten1 = "BedarfKosten1"; // KV834
        public const string BedarfKosten2 = "BedarfKosten2"; // KV835
        public const string BedarfKosten3 = "BedarfKosten3"; // KV836
        
        public const string BedarfLeistung1 = "BedarfLeistung1"; // KV837
        public const string BedarfLeistung2 = "BedarfLeistung2"; // KV838
        public const string BedarfLeistung3 = "BedarfLeistung3"; // KV839

        /// <summary>
        /// BedarfAnzahlVorhanden is a single key next to the numbered Vorhanden series, not one of
        /// its entries.
        /// </summary>
        public const string BedarfAnzahlVorhanden = "BedarfAnzahlVorhanden"; // KV840

        public const string GruppeBedarfVorhanden = "GruppeBedarfVorhanden";
        public const string GruppeBedarfVorhandenItem = "GruppeBedarfVorhandenItem";

        /// <summary>
        /// BedarfVorhanden has no number and exists alongside BedarfVorhanden1 to 3, so there are
        /// four distinct keys.
        /// </summary>
        public const string BedarfVorhanden = "BedarfVorhanden";
        public const string BedarfVorhanden1 = "BedarfVorhanden1"; // KV842 or KV842api
        public const string BedarfVorhanden2 = "BedarfVorhanden2"; // KV843 or KV843api
        public const string BedarfVorhanden3 = "BedarfVorhanden3"; // KV844 or KV844api
        
        public const string BedarfAuszahlungsweise = "BedarfAuszahlungsweise"; // KV846
        public const string BedarfDauer = "BedarfDauer"; // KV847
        
        public const string BedarfLuecke1 = "BedarfLuecke1"; // KV848
        public const string BedarfLuecke2 = "BedarfLuecke2"; // KV849
        public const string BedarfLuecke3 = "BedarfLuecke3"; // KV850
        
        public const string BedarfKapital1 = "BedarfKapital1"; // KV854
        public const string BedarfKapital2 = "BedarfKapital2"; // KV855
        public const string BedarfKapital3 = "BedarfKapital3"; // KV856
        
        /// <summary>
        /// LoesungStationaer has an unnumbered key plus three numbered ones, while LoesungAmbulant
        /// has only the numbered three.
        /// </summary>
        public const string LoesungStationaer = "LoesungStationaer"; // KV857
        public const string LoesungStationaer1 = "LoesungStationaer1"; // KV858
        public const string LoesungStationaer2 = "LoesungStationaer2"; // KV859
        public const string LoesungStationaer3 = "LoesungStationaer3"; // KV860
        
        public const string LoesungAmbulant1 = "LoesungAmbulant1"; // KV861
        public const string LoesungAmbulant2 = "LoesungAmbulant2"; // KV862
        public const string LoesungAmbulant3 = "LoesungAmbulant3"; // KV863

        /// <summary>
        /// GruppePtf and GruppePts share their stems with TabellePtf, TabellePts and the Ptf/Pts
        /// checkbox keys, but each is a separate string.
        /// </summary>
        public const string GruppePtf = "GruppePtf";
        public const string GruppePts = "GruppePts";
        public const string GruppeGewuenschtZusammen = "GruppeGewuenschtZusammen";
        public const string GewuenschtStationaer1 = "GewuenschtStationaer1"; // KV865
        public const string GewuenschtStationaer2 = "GewuenschtStationaer2"; // KV865
        public const string GewuenschtStationaer3 = "GewuenschtStationaer3"; // KV865
        /// <summary>
        /// The unnumbered GewuenschtStationaer is declared after its numbered siblings. Declaration
        /// order has no effect on const values.
        /// </summary>
        public const string GewuenschtStationaer = "GewuenschtStationaer"; // KV865
        
        public const string GewuenschtAmbulant1 = "GewuenschtAmbulant1"; // KV866
        public const string GewuenschtAmbulant2 = "GewuenschtAmbulant2"; // KV866
        public const string GewuenschtAmbulant3 = "GewuenschtAmbulant3"; // KV866
        /// <summary>
        /// GewuenschtBeitrag ends the Gewuenscht keys and has no number.
        /// </summary>
        public const string GewuenschtBeitrag = "GewuenschtBeitrag"; // KV949

// ===========================================================================
// Produkt-Erfassung Schlüsselvariablen
// ===========================================================================
        
        public const string TextTarifbausteine = "TextTarifbausteine";
        public const string TextTagessatzAendern = "TextTagessatzAendern";
        public const string TextPTFUeberschrift = "TextPTFUeberschrift";
        public const string TextNPVUeberschrift = "TextNPVUeberschrift";
        /// <summary>
        /// SchiebeReglerKundenrechner writes "Regler" with a capital R, while the
        /// SchiebereglerPTFWert keys use a lowercase r. Case-sensitive comparisons treat the two
        /// spellings as different text.
        /// </summary>
        public const string SchiebeReglerKundenrechner = "SchiebeReglerKundenrechner";
        public const string EvradorPflegjalvenex = "EvradorPflegjalvenex";
        public const string TextPTFUeberschriftTarif = "TextPTFUeberschriftTarif";
        /// <summary>
        /// TextPTSUeberschrift pairs with TextPTFUeberschrift. TextPTFUeberschriftTarif is a third,
        /// separate key.
        /// </summary>
        public const string TextPTSUeberschrift = "TextPTSUeberschrift";


// ===========================================================================
// Geplanter_Vertragsbeginn und Angebotsrabatt
// ===========================================================================

        public const string VersBeginn = "VersBeginn";
        /// <summary>
        /// VersBeginn, Rabattstufe and Gruppenvertragspartner are plain field keys.
        /// Gruppenvertragspartner begins with "Gruppe" but is not one of the group keys.
        /// </summary>
        public const string Rabattstufe = "Rabattstufe";
        public const string Gruppenvertragspartner = "Gruppenvertragspartner";

// ===========================================================================
// Versicherungsschutz
// ===========================================================================
        public const string GruppeVersicherungsschutz = "GruppeVersicherungsschutz";
        /// <summary>
        /// The customer, partner and child suffixes on these group keys match those of the
        /// care-expense groups.
        /// </summary>
        public const string GruppeVersicherungsschutzKunde = "GruppeVersicherungsschutzKunde";
        public const string GruppeVersicherungsschutzPartner = "GruppeVersicherungsschutzPartner";
        public const string GruppeVersicherungsschutzKind = "GruppeVersicherungsschutzKind";

// ===========================================================================
// Abweichende Anschriften
// ===========================================================================
        public const string GruppeAngebotAdresseKunde = "GruppeAngebotAdresseKunde";

// ===========================================================================
// Vermittlerdaten
// ===========================================================================
        public const string GruppeAngebotVermittler = "GruppeAngebotVermittler";

// ===========================================================================
// Produkt-Erfassung Gruppen
// ===========================================================================

            // Aktion
        public const string GruppeAktion = "GruppeAktion";

            // Tarif
        public const string GruppeTarif = "GruppeTarif";

            // Gesamtvertrag
        public const string GruppeGesamtvertrag = "GruppeGesamtvertrag";

        /// <summary>
        /// The Tarif groups use MinderjAnwaerter as their third suffix where other triples use
        /// Kind.
        /// </summary>
        public const string GruppeTarifKunde = "GruppeTarifKunde";
        public const string GruppeTarifPartner = "GruppeTarifPartner";
        public const string GruppeTarifMinderjAnwaerter = "GruppeTarifMinderjAnwaerter";

// ===========================================================================
// Tarifeinstellungen
// ===========================================================================

        public const string GruppeTarifExpanderOffen = "GruppeTarifExpanderOffen";

// ===========================================================================
// Vertragsdaten
// ===========================================================================

        public const string Versicherungsart = "Versicherungsart";
        /// <summary>
        /// VertragsstatusMitTechnischeDaten extends the Vertragsstatus value, so a prefix match on
        /// "Vertragsstatus" finds both.
        /// </summary>
        public const string Versicherungsstatus = "Versicherungsstatus";
        public const string Vertragsstatus = "Vertragsstatus";
        public const string VertragsstatusMitTechnischeDaten = "VertragsstatusMitTechnischeDaten";

        public const string GruppenvertragBei = "GruppenvertragBei";
        public const string Zahlweise = "Zahlweise";
        /// <summary>
        /// ZahlweiseInVerkaufsprodukt is separate from Zahlweise and extends its value.
        /// </summary>
        public const string ZahlweiseInVerkaufsprodukt = "ZahlweiseInVerkaufsprodukt";
        public const string Auslandsreiseversicherung = "Auslandsreiseversicherung";
        public const string GruppeVollZusatz = "GruppeVollZusatz";

// ===========================================================================
// Gruppe Aktion in erlaeuterungen.asx
// ===========================================================================
        public const string WahlAktion = "WahlAktion";
        /// <summary>
        /// WahlAktion and Aktionsbezeichnung are field keys. The Aktionen constants below are
        /// values for actions, whose text does not always match their names.
        /// </summary>
        public const string Aktionsbezeichnung = "Aktionsbezeichnung";

        /// <summary>
        /// Each Aktionen constant from here to AktionenZusatzZahnErgaenzung drops the Aktionen
        /// prefix from its value. For example, AktionenZusatzStationaer holds "ZusatzStationaer",
        /// so a comparison with the identifier text would fail.
        /// </summary>
        public const string AktionenZusatzStationaer = "ZusatzStationaer";
        public const string AktionenMeldelisteFuerMonat = "MeldelisteFuerMonat";
        public const string AktionenAlterszuschlag = "Alterszuschlag";
        public const string AktionenZusatzErgaenzung = "ZusatzErgaenzung";
        public const string AktionenSonstigeTarife = "SonstigeTarife";
        public const string AktionenZusatzVorsorge = "ZusatzVorsorge";
        public const string AktionenZusatzZahn = "ZusatzZahn";
        public const string AktionenZusatzZahnErgaenzung = "ZusatzZahnErgaenzung";

// --- Tagegelder
        public const string KrankenTagegeld1 = "KrankenTagegeld1";
        /// <summary>
        /// KrankenTagegeld1 and 2, with their Wert keys, keep value equal to name.
        /// </summary>
        public const string KrankenTagegeld2 = "KrankenTagegeld2";
        public const string KrankenTagegeldWert1 = "KrankenTagegeldWert1";
        public const string KrankenTagegeldWert2 = "KrankenTagegeldWert2";
        /// <summary>
        /// AktionenKrankenTagegeldWert6 holds "KrankenTagegeldWert6" and
        /// AktionenKrankenFuerLebenTagegeldWert6 holds "KrankenFuerLebenTagegeldWert6". Both drop
        /// the prefix, like the action constants above.
        /// </summary>
        public const string AktionenKrankenTagegeldWert6 = "KrankenTagegeldWert6";
        public const string AktionenKrankenFuerLebenTagegeldWert6 = "KrankenFuerLebenTagegeldWert6";

        public const string KrankenhausTagegeld = "KrankenhausTagegeld";
        public const string KrankenhausTagegeldWert = "KrankenhausTagegeldWert";
        /// <summary>
        /// Unlike the Aktionen constants above, this one keeps the prefix in its value,
        /// "AktionenKrankenhausTagegeldWert". So it does not collide with KrankenhausTagegeldWert
        /// on the line before.
        /// </summary>
        public const string AktionenKrankenhausTagegeldWert = "AktionenKrankenhausTagegeldWert";

// --- Förderpflege
        public const string AktionenFoerderPflege = "FoerderPflege";
        /// <summary>
        /// AktionenFoerderPflege, declared just before, holds "FoerderPflege" without its prefix.
        /// The two PTF totals here keep value equal to name.
        /// </summary>
        public const string PflegeGesamtbeitragPTF = "PflegeGesamtbeitragPTF";
        public const string PflegeGesamtTagessatzPTF = "PflegeGesamtTagessatzPTF";
        // für den Schiebeschutz im Kunden-Rechner
        public const string PflegeTagegeldPTF = "PflegeTagegeldPTF";
        /// <summary>
        /// Each PTF value key from Wert3 down to Wert1 has an Aktionen twin that keeps the prefix
        /// in its value. For example, PflegeTagegeldPTFWert3 is "PflegeTagegeldPTFWert3" and its
        /// twin is "AktionenPflegeTagegeldPTFWert3". The series is declared in descending order.
        /// </summary>
        public const string PflegeTagegeldPTFWert3 = "PflegeTagegeldPTFWert3";
        public const string AktionenPflegeTagegeldPTFWert3 = "AktionenPflegeTagegeldPTFWert3";
        public const string PflegeTagegeldPTFWert2 = "PflegeTagegeldPTFWert2";
        public const string AktionenPflegeTagegeldPTFWert2 = "AktionenPflegeTagegeldPTFWert2";
        public const string PflegeTagegeldPTFWert1 = "PflegeTagegeldPTFWert1";
        public const string AktionenPflegeTagegeldPTFWert1 = "AktionenPflegeTagegeldPTFWert1";
        /// <summary>
        /// The slider keys SchiebereglerPTFWert1 to 3 are separate from the PflegeTagegeldPTFWert
        /// keys with the same numbers.
        /// </summary>
        public const string SchiebereglerPTFWert1 = "SchiebereglerPTFWert1";
        public const string SchiebereglerPTFWert2 = "SchiebereglerPTFWert2";
        public const string SchiebereglerPTFWert3 = "SchiebereglerPTFWert3";
        /// <summary>
        /// AmbulantePflegeGewuenscht sits between the slider keys, but its value has no slider
        /// text.
        /// </summary>
        public const string AmbulantePflegeGewuenscht = "AmbulantePflegeGewuenscht";
        // für den Schiebeschutz im Kunden-Rechner
        public const string SchiebereglerTriple = "SchiebereglerTriple";

// --- Pflege-Tagegeld
        public const string PflegeTagegeldPTS = "PflegeTagegeldPTS";
        /// <summary>
        /// PTS has only one value key, unlike the three numbered PTF values. Its Aktionen twin
        /// keeps the prefix, as the PTF twins do.
        /// </summary>
        public const string PflegeTagegeldPTSWert = "PflegeTagegeldPTSWert";
        public const string AktionenPflegeTagegeldPTSWert = "AktionenPflegeTagegeldPTSWert";

// --- Pflege-Tagegeld Voreinstellung
        public const string VoreinstellungPflegeTagegeldPTS = "VoreinstellungPflegeTagegeldPTS";
        /// <summary>
        /// The preset PTF keys run from Wert3 down to Wert1, matching the order of the working keys
        /// above. They add the singular Voreinstellung prefix.
        /// </summary>
        public const string VoreinstellungPflegeTagegeldPTFWert3 = "VoreinstellungPflegeTagegeldPTFWert3";
        public const string VoreinstellungPflegeTagegeldPTFWert2 = "VoreinstellungPflegeTagegeldPTFWert2";
        public const string VoreinstellungPflegeTagegeldPTFWert1 = "VoreinstellungPflegeTagegeldPTFWert1";
        /// <summary>
        /// ZusatzOptVoll is declared under the preset heading, but its value does not carry the
        /// Voreinstellung prefix.
        /// </summary>
        public const string ZusatzOptVoll = "ZusatzOptVoll";

// ===========================================================================
// Kompass
// ===========================================================================

        public const string KompassVariante1Anbieten = "KompassVariante1Anbieten";
        /// <summary>
        /// KompassVariante1Anbieten to 3 put the number before "Anbieten". They are separate from
        /// Variante1 to 3 below.
        /// </summary>
        public const string KompassVariante2Anbieten = "KompassVariante2Anbieten";
        public const string KompassVariante3Anbieten = "KompassVariante3Anbieten";


// ===========================================================================
// Auswahl Variante KV202
// ===========================================================================

        public const string AuswahlVariante = "AuswahlVariante";

        /// <summary>
        /// RadioButton1 to 3 are generic values with no section prefix, so any other field named
        /// this way would collide with them.
        /// </summary>
        public const string RadioButton1 = "RadioButton1";
        public const string RadioButton2 = "RadioButton2";
        public const string RadioButton3 = "RadioButton3";

        /// <summary>
        /// Variante, Variante1, Variante2 and Variante3 are four distinct keys. The unnumbered one
        /// is a prefix of the other three.
        /// </summary>
        public const string Variante = "Variante";

        public const string Variante1 = "Variante1";
        public const string Variante2 = "Variante2";
        public const string Variante3 = "Variante3";

// ===========================================================================
// NEU: Analyse
// ===========================================================================

        public const string GruppeAnalyse = "GruppeAnalyse";
        /// <summary>
        /// GruppeAnalyse and GruppeAnalyseEintrag are followed by several ExpanderOffen keys. Each
        /// of those holds its own open state under its own string.
        /// </summary>
        public const string GruppeAnalyseEintrag = "GruppeAnalyseEintrag";

            // KV800
        public const string GruppeAnalyseExpanderOffen = "GruppeAnalyseExpanderOffen"; // Angebotsanalyse

            // KV801
        public const string GruppeVersorgungExpanderOffen = "GruppeVersorgungExpanderOffen"; // Versorgungsluecke

            // KV802
        public const string GruppeZalrorixExpanderOffen = "GruppeZalrorixExpanderOffen"; // Absicherungsluecke ZALRORIX

            // KV806
        public const string GruppePkvExpanderOffen = "GruppePkvExpanderOffen"; // Absicherungluecke PKV

            // KV807
        public const string GruppeVertragExpanderOffen = "GruppeVertragExpanderOffen"; // Analyse Vertrag

        /// <summary>
        /// BerechnungVersorgungsluecke is the one non-expander key among the analysis expander
        /// keys.
        /// </summary>
        public const string BerechnungVersorgungsluecke = "BerechnungVersorgungsluecke";

            // KV808
        public const string GruppeProduktmerkmale = "GruppeProduktmerkmale";
        /// <summary>
        /// GruppeMerkmaleExpanderOffen belongs to GruppeProduktmerkmale by its comment only. The
        /// values do not share a stem.
        /// </summary>
        public const string GruppeMerkmaleExpanderOffen = "GruppeMerkmaleExpanderOffen";

            // KV202
        public const string AnalyseVersicherungsart = "AnalyseVersicherungsart";

        /// <summary>
        /// The ten Produktmerkmal keys use the same ten topics, in the same order, as the ten
        /// Beratung keys in the protocol section. The Beratungsergebnis keys cover only seven of
        /// them, in a different order.
        /// </summary>
        public const string ProduktmerkmalRisiko = "ProduktmerkmalRisiko";
        public const string ProduktmerkmalZahnersatz = "ProduktmerkmalZahnersatz";
        public const string ProduktmerkmalVorsorge = "ProduktmerkmalVorsorge";
        public const string ProduktmerkmalKrankenhaus = "ProduktmerkmalKrankenhaus";
        public const string ProduktmerkmalUnfall = "ProduktmerkmalUnfall";
        public const string ProduktmerkmalKrankenhaustagegeld = "ProduktmerkmalKrankenhaustagegeld";
        public const string ProduktmerkmalPflege = "ProduktmerkmalPflege";
        public const string ProduktmerkmalLuecke = "ProduktmerkmalLuecke";
        public const string ProduktmerkmalOptionsrecht = "ProduktmerkmalOptionsrecht";
        public const string ProduktmerkmalAusland = "ProduktmerkmalAusland";

// ===========================================================================
// Plausibilität KV201
// ===========================================================================
        public const string BescheinigungJN = "BescheinigungJN";
        /// <summary>
        /// BeginnBestehendeKrankenVersicherung and BeitragVorversichererPkv sit under the
        /// plausibility heading next to BescheinigungJN.
        /// </summary>
        public const string BeginnBestehendeKrankenVersicherung = "BeginnBestehendeKrankenVersicherung";
        public const string BeitragVorversichererPkv = "BeitragVorversichererPkv";

// ===========================================================================
// Altersrückstellung für Interessenten KV990
// ===========================================================================

            // KV203
        public const string GruppeSubstitutiveKrankenversicherung = "GruppeSubstitutiveKrankenversicherung";
        /// <summary>
        /// GruppePflegepflichtversicherung differs from HatPflegepflichtversicherung only in its
        /// prefix.
        /// </summary>
        public const string GruppePflegepflichtversicherung = "GruppePflegepflichtversicherung";

        /// <summary>
        /// Kv and Pv suffixes split the end-of-cover and transfer-value keys into a health and a
        /// care key. The Kv/KV capitalisation differs between the two pairs.
        /// </summary>
        public const string VersicherungsendeKv = "VersicherungsendeKv";
        public const string VersicherungsendePv = "VersicherungsendePv";

        /// <summary>
        /// HoeheUebertragungswerteKV and HoeheUebertragungswertePV use uppercase KV and PV, unlike
        /// VersicherungsendeKv and VersicherungsendePv above.
        /// </summary>
        public const string HoeheUebertragungswerteKV = "HoeheUebertragungswerteKV";
        public const string HoeheUebertragungswertePV = "HoeheUebertragungswertePV";
        
        public const string ReferenzwertPflege = "ReferenzwertPflege";
                    
        /// <summary>
        /// The Neubestand and Altbestand keys come in pairs: SubstitutiveKrankenversicherung,
        /// ZuschlagGesetzlicher, Beitragsstabilisierend and Ueberschrift. Each pair differs only in
        /// the last word.
        /// </summary>
        public const string SubstitutiveKrankenversicherungNeubestand = "SubstitutiveKrankenversicherungNeubestand";
        public const string SubstitutiveKrankenversicherungAltbestand = "SubstitutiveKrankenversicherungAltbestand";

        public const string ZuschlagGesetzlicherNeubestand = "ZuschlagGesetzlicherNeubestand";
        public const string ZuschlagGesetzlicherAltbestand = "ZuschlagGesetzlicherAltbestand";
        public const string BeitragsstabilisierendNeubestand = "BeitragsstabilisierendNeubestand";
        public const string BeitragsstabilisierendAltbestand = "BeitragsstabilisierendAltbestand";

        /// <summary>
        /// HistorischerVerlauf and the SonstigerAbzug pair, Kranken and Pflege, are single field
        /// keys with values equal to their names.
        /// </summary>
        public const string HistorischerVerlauf = "HistorischerVerlauf";
        public const string SonstigerAbzugKranken = "SonstigerAbzugKranken";
        public const string SonstigerAbzugPflege = "SonstigerAbzugPflege";
        /// <summary>
        /// BeginnSbStufe and HoeheSbStufe are a Beginn/Hoehe pair that shares the SbStufe stem.
        /// </summary>
        public const string BeginnSbStufe = "BeginnSbStufe";
        public const string HoeheSbStufe = "HoeheSbStufe";
        public const string BeginnPflegePflichtV = "BeginnPflegePflichtV";
        public const string UeberschriftNeubestand = "UeberschriftNeubestand";
        public const string UeberschriftAltbestand = "UeberschriftAltbestand";
        public const string Ordnungsbegriff = "Ordnungsbegriff";

        /// <summary>
        /// UebertragungswerteAllgemein2 extends the value of UebertragungswerteAllgemein, so a
        /// prefix match finds both.
        /// </summary>
        public const string UebertragungswerteAllgemein = "UebertragungswerteAllgemein";
        public const string UebertragungswerteAllgemein2 = "UebertragungswerteAllgemein2";

        /// <summary>
        /// These four Nr keys hold identifier fields, each with its own value.
        /// </summary>
        public const string VersicherungsUnternehmenNr = "VersicherungsUnternehmenNr";
        public const string VersicherungsNr = "VersicherungsNr";
        public const string PersonNr = "PersonNr";
        public const string KrankenversicherungsNr = "KrankenversicherungsNr";

// ===========================================================================
// Beratung
// ===========================================================================
        public const string AuswahlAnwartschaft = "AuswahlAnwartschaft"; // KV415

// --- Beratungsgruppen
            // KV462
        public const string GruppeVerzicht = "GruppeVerzicht";
        /// <summary>
        /// GruppeBeratungsergebnis and GruppeBeratungExpanderOffen are separate from the
        /// Beratungsergebnis field keys that follow.
        /// </summary>
        public const string GruppeBeratungsergebnis = "GruppeBeratungsergebnis";
        public const string GruppeBeratungExpanderOffen = "GruppeBeratungExpanderOffen";

        /// <summary>
        /// VersicherungGewuenscht is a different string from BedarfsanalyseGewuenscht and
        /// AmbulantePflegeGewuenscht.
        /// </summary>
        public const string VersicherungGewuenscht = "VersicherungGewuenscht";

            // KV463
        public const string EmpfohleneAbsicherungBegruendung = "EmpfohleneAbsicherungBegruendung";

            // KV464
        public const string BeratungsergebnisRisiko = "BeratungsergebnisRisiko";

            // KV465
        public const string BeratungsergebnisLuecke = "BeratungsergebnisLuecke";

            //KV466
        public const string BeratungsergebnisKrankenhaus = "BeratungsergebnisKrankenhaus";

            // KV467
        public const string BeratungsergebnisPflege = "BeratungsergebnisPflege";

            // KV468
        public const string BeratungsergebnisUnfall = "BeratungsergebnisUnfall";

            // KV469
        public const string BeratungsergebnisOptionsrecht = "BeratungsergebnisOptionsrecht";

            // KV470
        public const string BeratungsergebnisAusland = "BeratungsergebnisAusland";

            //KV494
        public const string AbweichendeAbsicherungBegruendung = "AbweichendeAbsicherungBegruendung";

// ===========================================================================
// Sonstiges
// ===========================================================================
        public const string UeberschriftWeitereThemenbereiche = "UeberschriftWeitereThemenbereiche";

            // KV495
        public const string UeberschriftAllgemein = "UeberschriftAllgemein";

        /// <summary>
        /// The three Interesse flags (Lv, Kv, Schaden) plus a text key match the BeratungInteresse
        /// keys in the protocol section. The two sets are separate.
        /// </summary>
        public const string InteresseLv = "InteresseLv";
        public const string InteresseKv = "InteresseKv";
        public const string InteresseSchaden = "InteresseSchaden";
        public const string InteresseSonstigeText = "InteresseSonstigeText";
        /// <summary>
        /// DatumFolgetermin and BeratungFolgetermin are distinct keys.
        /// </summary>
        public const string DatumFolgetermin = "DatumFolgetermin";

// ===========================================================================
// KV33 Angebotsausgabe
// ===========================================================================
            // KV001
        public const string GruppeNameVorname = "GruppeNameVorname";
        /// <summary>
        /// Name and Vorname are the shortest field keys and carry no suffix. They differ from
        /// NameVN, NamePartner and the other suffixed forms.
        /// </summary>
        public const string Name = "Name";
        public const string Vorname = "Vorname";

            // KV033/KV034 Angebotsausgabe
        public const string GruppeAngebotsausgabe = "GruppeAngebotsausgabe";
        /// <summary>
        /// GruppeAngebotAntrag, GruppeAngebotsausgabe and GruppeZusatzerklaerungen hold the
        /// output-document keys that follow.
        /// </summary>
        public const string GruppeAngebotAntrag = "GruppeAngebotAntrag";
        public const string GruppeZusatzerklaerungen = "GruppeZusatzerklaerungen";
        public const string AngebotMitAntrag = "AngebotMitAntrag"; // KV03
        /// <summary>
        /// Anschreiben, AnschreibenIndividuell and AnschreibenIndividuellFreitext build on one
        /// another, so a prefix match on "Anschreiben" finds all three.
        /// </summary>
        public const string Anschreiben = "Anschreiben"; // KV003
        public const string AnschreibenIndividuell = "AnschreibenIndividuell"; // KV004
        public const string AnschreibenIndividuellFreitext = "AnschreibenIndividuellFreitext"; // KV004.1
        public const string Angebot = "Angebot"; // KV005
        public const string ErlaeuterungenHinweise = "ErlaeuterungenHinweise"; // KV006
        public const string UmfangeDesAngebots = "UmfangeDesAngebots"; // KV007
        public const string KrankenVVG = "KrankenVVG"; // KV008
        public const string Beratungsbogen = "Beratungsbogen"; // KV009
        public const string Antrag = "Antrag"; // KV010
        public const string Dienstleisterliste = "Dienstleisterliste"; // KV011
        public const string EinwilligungTelefonEmail = "EinwilligungTelefonEmail"; // KV012

        public const string Hinweise = "Hinweise"; // KV015

        /// <summary>
        /// The value is "VVGINhaltsverzeichnis", with a capital N after VVG. Only a lookup through
        /// the constant is sure to match it.
        /// </summary>
        public const string VVGInhaltsverzeichnis = "VVGINhaltsverzeichnis"; // KV020
        public const string Produktinformationsblatt = "Produktinformationsblatt"; // KV021
        public const string AllgemeineUndZusaetzlicheInformationen = "AllgemeineUndZusaetzlicheInformationen"; // KV022
        public const string VertragsspezifischeInformationen = "VertragsspezifischeInformationen"; // KV023
        public const string Vertragsbedingungen = "Vertragsbedingungen"; // KV025
        /// <summary>
        /// The document keys from here to AngabenFeststellungFamilienvers each keep value equal to
        /// name.
        /// </summary>
        public const string Kundeninformationsseiten = "Kundeninformationsseiten"; // KV026
        public const string AnlagenZurGruppenversicherung = "AnlagenZurGruppenversicherung"; // KV027
        public const string VeraenderungsmeldungGruppenvertrag = "VeraenderungsmeldungGruppenvertrag"; // KV028
        public const string AufnahmeantragUfbUmu = "AufnahmeantragUfbUmu"; // KV029
        public const string AufnahmeantragBaf = "AufnahmeantragBaf"; // KV030
        public const string Verbandsprofil = "Verbandsprofil"; // KV031
        public const string Mitgliedserklaerung = "Mitgliedserklaerung"; // KV032
        /// <summary>
        /// MitgliedserklaerungFreiwVers extends the value of Mitgliedserklaerung.
        /// </summary>
        public const string MitgliedserklaerungFreiwVers = "MitgliedserklaerungFreiwVers"; // KV033
        public const string AngabenFeststellungFamilienvers = "AngabenFeststellungFamilienvers"; // KV034

// ===========================================================================
// Beratungsprotokoll
// ===========================================================================

        public const string BeratungRisiko = "BeratungRisiko";
        /// <summary>
        /// The Beratung topic keys mirror the Produktmerkmal keys one for one, with Beratung in
        /// place of Produktmerkmal.
        /// </summary>
        public const string BeratungZahnersatz = "BeratungZahnersatz";
        public const string BeratungVorsorge = "BeratungVorsorge";
        public const string BeratungKrankenhaus = "BeratungKrankenhaus";
        public const string BeratungUnfall = "BeratungUnfall";
        public const string BeratungKrankenhaustagegeld = "BeratungKrankenhaustagegeld";
        public const string BeratungPflege = "BeratungPflege";
        public const string BeratungLuecke = "BeratungLuecke";
        public const string BeratungOptionsrecht = "BeratungOptionsrecht";
        public const string BeratungAusland = "BeratungAusland";

        /// <summary>
        /// BeratungEmpfohleneAbsicherung has two reason keys, Empfohlene and Abweichende. The
        /// deviating one also has a Text variant.
        /// </summary>
        public const string BeratungEmpfohleneAbsicherung = "BeratungEmpfohleneAbsicherung";
        public const string BeratungEmpfohleneAbsicherungBegruendung = "BeratungEmpfohleneAbsicherungBegruendung";
        public const string BeratungAbweichendeAbsicherungBegruendung = "BeratungAbweichendeAbsicherungBegruendung";
        public const string BeratungAbweichendeAbsicherungBegruendungText = "BeratungAbweichendeAbsicherungBegruendungText";


        /// <summary>
        /// Pro and Contra keys come in pairs for some topics, such as Risiko and Krankenhaus. The
        /// Zahnarzt and Pflege Contra keys are declared further down, apart from their Pro keys.
        /// </summary>
        public const string BeratungBegruendungRisikoPro = "BeratungBegruendungRisikoPro";
        public const string BeratungBegruendungRisikoContra = "BeratungBegruendungRisikoContra";
        public const string BeratungBegruendungKrankenhaustagegeld = "BeratungBegruendungKrankenhaustagegeld";
        public const string BeratungBegruendungLuecke = "BeratungBegruendungLuecke";

        public const string BeratungBegruendungKrankenhausPro = "BeratungBegruendungKrankenhausPro";
        public const string BeratungBegruendungKrankenhausContra = "BeratungBegruendungKrankenhausContra";
        public const string BeratungBegruendungKrankenhausS2 = "BeratungBegruendungKrankenhausS2";
        public const string BeratungBegruendungBeihilfeLuecke = "BeratungBegruendungBeihilfeLuecke";
        public const string BeratungBegruendungBeihilfeLueckeContra = "BeratungBegruendungBeihilfeLueckeContra";
        public const string BeratungBegruendungAbsicherungRestkosten = "BeratungBegruendungAbsicherungRestkosten";
        public const string BeratungBegruendungPflege = "BeratungBegruendungPflege";
        public const string BeratungBegruendungPflegeNpv = "BeratungBegruendungPflegeNpv";
        public const string BeratungBegruendungUnfall = "BeratungBegruendungUnfall";
        public const string BeratungBegruendungZahnarztPro = "BeratungBegruendungZahnarztPro";
        /// <summary>
        /// BeratungZusatzBegruendung keys mostly end in Pro and keep value equal to name.
        /// </summary>
        public const string BeratungZusatzBegruendungTagegeldPro = "BeratungZusatzBegruendungTagegeldPro";
        public const string BeratungZusatzBegruendungZahnarztPro = "BeratungZusatzBegruendungZahnarztPro";
        public const string BeratungZusatzBegruendungAmalgamPro = "BeratungZusatzBegruendungAmalgamPro";
        public const string BeratungZusatzBegruendungZahnProphylaxePro = "BeratungZusatzBegruendungZahnProphylaxePro";
        public const string BeratungZusatzBegruendungZuzahlungBrillePro = "BeratungZusatzBegruendungZuzahlungBrillePro";
        public const string BeratungZusatzBegruendungZuzahlungLaserAugePro = "BeratungZusatzBegruendungZuzahlungLaserAugePro";
        public const string BeratungZusatzBegruendungZuzahlungHoergeraetePro = "BeratungZusatzBegruendungZuzahlungHoergeraetePro";
        public const string BeratungZusatzBegruendungIndividuelljalveNexPro = "BeratungZusatzBegruendungIndividuelljalveNexPro";

        public const string BeratungZusatzBegruendungAlternativeMethodenPro = "BeratungZusatzBegruendungAlternativeMethodenPro";

        public const string BeratungZusatzBegruendungPflegetagegeldPro = "BeratungZusatzBegruendungPflegetagegeldPro";
        public const string BeratungZusatzBegruendungKHTPro = "BeratungZusatzBegruendungKHTPro";
        public const string BeratungZusatzBegruendungAmbulanteOpPro = "BeratungZusatzBegruendungAmbulanteOpPro";
        public const string BeratungZusatzBegruendung1Oder2BettZimmerPro = "BeratungZusatzBegruendung1Oder2BettZimmerPro";
        public const string BeratungZusatzBegruendung2BettZimmerPro = "BeratungZusatzBegruendung2BettZimmerPro";
        public const string BeratungZusatzBegruendungChefarztPro = "BeratungZusatzBegruendungChefarztPro";
        public const string BeratungZusatzBegruendungRoomingInPro = "BeratungZusatzBegruendungRoomingInPro";

        public const string BeratungZusatzBegruendung2BettZimmerUnfallPro = "BeratungZusatzBegruendung2BettZimmerUnfallPro";

        public const string BeratungZusatzBegruendungOptionsrechtAufVollPro = "BeratungZusatzBegruendungOptionsrechtAufVollPro";
        public const string BeratungZusatzBegruendungFoerderpflegePro = "BeratungZusatzBegruendungFoerderpflegePro";
        /// <summary>
        /// This key keeps its full name as its value. The next two drop the
        /// BeratungZusatzBegruendung prefix and hold only
        /// "SportmedizinischeUntersuchungenFitnessCheck" and "AbsicherungKrankheitAusland".
        /// </summary>
        public const string BeratungZusatzBegruendungOsteopathiePhysikalischeLeistungen = "BeratungZusatzBegruendungOsteopathiePhysikalischeLeistungen";
        public const string BeratungZusatzBegruendungSportmedizinischeUntersuchungenFitnessCheck = "SportmedizinischeUntersuchungenFitnessCheck";
        public const string BeratungZusatzBegruendungAbsicherungKrankheitAusland = "AbsicherungKrankheitAusland";
        /// <summary>
        /// BeratungBegruendungZahnarztContra and BeratungBegruendungPflegeContra complete the
        /// Pro/Contra pairs whose Pro keys are declared earlier.
        /// </summary>
        public const string BeratungBegruendungZahnarztContra = "BeratungBegruendungZahnarztContra";
        public const string BeratungBegruendungPflegeContra = "BeratungBegruendungPflegeContra";
        public const string BeratungBegruendungBeitragsbefreiung = "BeratungBegruendungBeitragsbefreiung";
        public const string BeratungBegruendungFreieArztwahl = "BeratungBegruendungFreieArztwahl";
        public const string BeratungBegruendungHausarztfunktion = "BeratungBegruendungHausarztfunktion";

        public const string BeratungBegruendungOptionsrecht = "BeratungBegruendungOptionsrecht";
        public const string BeratungBegruendungAusland = "BeratungBegruendungAusland";
        /// <summary>
        /// BeratungBegruendungAuslandEinzel and BeratungBegruendungAuslandFamilie both extend
        /// BeratungBegruendungAusland.
        /// </summary>
        public const string BeratungBegruendungAuslandEinzel = "BeratungBegruendungAuslandEinzel";
        public const string BeratungBegruendungAuslandFamilie = "BeratungBegruendungAuslandFamilie";
        public const string BeratungBegruendungHoerenUndSehen = "BeratungBegruendungHoerenUndSehen";

        public const string BeratungBegruendungAlternativeMedizin = "BeratungBegruendungAlternativeMedizin";

        /// <summary>
        /// The BeratungInteresse keys cover Leben, Kranken and Schaden, plus a general key and a
        /// text key. They match the Interesse keys above only in topic, not in text.
        /// </summary>
        public const string BeratungInteresseLeben = "BeratungInteresseLeben";
        public const string BeratungInteresseKranken = "BeratungInteresseKranken";
        public const string BeratungInteresseSchaden = "BeratungInteresseSchaden";
        public const string BeratungInteresse = "BeratungInteresse";
        public const string BeratungInteresseText = "BeratungInteresseText";

        public const string BeratungFolgetermin = "BeratungFolgetermin";
        public const string BeratungWeitereGespraechTeilnehmer = "BeratungWeitereGespraechTeilnehmer";
        /// <summary>
        /// BeratungDauerGespraechVon and BeratungDauerGespraechBis are a Von/Bis pair for one
        /// duration. The Zalrorix, Pkv and Ppv blocks use the same Von/Bis pattern.
        /// </summary>
        public const string BeratungDauerGespraechVon = "BeratungDauerGespraechVon";
        public const string BeratungDauerGespraechBis = "BeratungDauerGespraechBis";
        
        public const string Nationalitaet = "Nationalitaet"; // KV233
        public const string InDeutschlandSeit = "InDeutschlandSeit"; // KV1009
        public const string WohnsitzLand = "WohnsitzLand"; // KV1010
        public const string Aufenthaltsgenehmigung = "Aufenthaltsgenehmigung"; // KV1011

// ===========================================================================
// BKV
// ===========================================================================

        public const string X130 = "X130";
        /// <summary>
        /// KV640 holds "KV640", the same text as its name.
        /// </summary>
        public const string KV640 = "KV640";
        public const string GruppeKundenpotenzial = "GruppeKundenpotenzial";
        public const string GruppeZadVertragsbezuege = "GruppeZadVertragsbezuege";

        /// <summary>
        /// The Zad series has six keys, each made of the Zad prefix and one role word.
        /// </summary>
        public const string ZadVersicherungsnehmer = "ZadVersicherungsnehmer";
        public const string ZadVersichertePerson = "ZadVersichertePerson";
        public const string ZadBeitragszahler = "ZadBeitragszahler";
        public const string ZadBeitragsrueckerstattung = "ZadBeitragsrueckerstattung";
        public const string ZadKorrespondenzpartner = "ZadKorrespondenzpartner";
        public const string ZadLeistungsempfaenger = "ZadLeistungsempfaenger";

        /// <summary>
        /// BestandDatenquelle and BestandSpeicherort form a pair under the same prefix.
        /// </summary>
        public const string BestandDatenquelle = "BestandDatenquelle";
        public const string BestandSpeicherort = "BestandSpeicherort";

// ===========================================================================
// ===========================================================================

        public const string GruppeSteuerung = "GruppeSteuerung";
        /// <summary>
        /// The Button keys end in Jn, with a lowercase n, unlike the JN suffix used elsewhere.
        /// Case-sensitive comparisons treat "Jn" and "JN" as different text.
        /// </summary>
        public const string ButtonMusterJn = "ButtonMusterJn";

        public const string ButtonAnleitungJn = "ButtonAnleitungJn";
        public const string ButtonPdfAntragJn = "ButtonPdfAntragJn";
        public const string ButtonBeitragJn = "ButtonBeitragJn";

        /// <summary>
        /// StapelZentaTorJn follows the Jn pattern of the button keys above.
        /// </summary>
        public const string StapelZentaTorJn = "StapelZentaTorJn";

// ===========================================================================
// Krankentagegeld
// ===========================================================================

        public const string GruppeKrankenTagegeld = "GruppeKrankenTagegeld";
        /// <summary>
        /// The Selbststaendige Tagegeld keys come as unnumbered, 2, 4, 3 and 6, with no 1 or 5. The
        /// order they are declared in does not matter to their values.
        /// </summary>
        public const string KrankenTagegeldSelbststaendigeJN = "KrankenTagegeldSelbststaendigeJN";
        public const string KrankenTagegeld2SelbststaendigeJN = "KrankenTagegeld2SelbststaendigeJN";
        public const string KrankenTagegeld4SelbststaendigeJN = "KrankenTagegeld4SelbststaendigeJN";
        public const string KrankenTagegeld3SelbststaendigeJN = "KrankenTagegeld3SelbststaendigeJN";
        public const string KrankenTagegeld6SelbststaendigeJN = "KrankenTagegeld6SelbststaendigeJN";
        /// <summary>
        /// The preset twin exists only for the unnumbered Selbststaendige key, not for the numbered
        /// ones.
        /// </summary>
        public const string VoreinstellungenKrankenTagegeldSelbststaendigeJN = "VoreinstellungenKrankenTagegeldSelbststaendigeJN";

// ===========================================================================
// Pflegetagegeld
// ===========================================================================

        public const string GruppePflegeTagegeld = "GruppePflegeTagegeld";

// ===========================================================================
// Individuelle Pflegeabsicherung
// ===========================================================================

        public const string GruppeIndividuellePflegeAbsicherung = "GruppeIndividuellePflegeAbsicherung";

// ===========================================================================
// Antragsausgabe
// ===========================================================================

        public const string GruppeAntrag = "GruppeAntrag";
        /// <summary>
        /// GruppeAntragAllgemein and GruppeAntragEintrag extend GruppeAntrag, so a prefix match on
        /// "GruppeAntrag" finds all three.
        /// </summary>
        public const string GruppeAntragAllgemein = "GruppeAntragAllgemein";
        public const string GruppeAntragEintrag = "GruppeAntragEintrag";

// ===========================================================================
// ===========================================================================

            // KV063
        public const string GruppeNormGesund = "GruppeNormGesund";
        /// <summary>
        /// NormGesund question keys run 00 to 10, then 20 and 21, then 30 to 32, with gaps between
        /// the runs. The two-digit form is part of each value.
        /// </summary>
        public const string GruppeNormGesundEintrag = "GruppeNormGesundEintrag";
        public const string NormGesundGroesse = "NormGesundGroesse";
        public const string NormGesundGewicht = "NormGesundGewicht";
        public const string NormGesundSehvermoegen = "NormGesundSehvermoegen";
        public const string NormGesundSchwanger = "NormGesundSchwanger";
        public const string NormGesundHIV = "NormGesundHIV";
        /// <summary>
        /// Each NormGesundFrage key keeps its leading zero, so "NormGesundFrage01" and a
        /// "NormGesundFrage1" would be different keys.
        /// </summary>
        public const string NormGesundFrage00 = "NormGesundFrage00";
        public const string NormGesundFrage01 = "NormGesundFrage01";
        public const string NormGesundFrage02 = "NormGesundFrage02";
        public const string NormGesundFrage03 = "NormGesundFrage03";
        public const string NormGesundFrage04 = "NormGesundFrage04";
        public const string NormGesundFrage05 = "NormGesundFrage05";
        public const string NormGesundFrage06 = "NormGesundFrage06";
        public const string NormGesundFrage07 = "NormGesundFrage07";
        public const string NormGesundFrage08 = "NormGesundFrage08";
        public const string NormGesundFrage09 = "NormGesundFrage09";
        public const string NormGesundFrage10 = "NormGesundFrage10";
        public const string NormGesundFrage20 = "NormGesundFrage20";
        public const string NormGesundFrage21 = "NormGesundFrage21";
        public const string NormGesundFrage30 = "NormGesundFrage30";
        public const string NormGesundFrage31 = "NormGesundFrage31";
        public const string NormGesundFrage32 = "NormGesundFrage32";

        /// <summary>
        /// The value of each key in this block matches its identifier exactly, with underscores,
        /// digits and lowercase words all kept.
        /// </summary>
        public const string NormGesunderneuerung_kurzantrag_K3 = "NormGesunderneuerung_kurzantrag_K3";
        public const string NormGesundfehlende_zaehne_52_K1 = "NormGesundfehlende_zaehne_52_K1";
        public const string NormGesundinlay_kurzantrag_K2 = "NormGesundinlay_kurzantrag_K2";
        public const string NormGesunderneuerung_51 = "NormGesunderneuerung_51";
        public const string NormGesundlang_ersetzt_53 = "NormGesundlang_ersetzt_53";
        public const string NormGesundparadontose_54 = "NormGesundparadontose_54";
        public const string NormGesundregulierung_55 = "NormGesundregulierung_55";
        /// <summary>
        /// NormGesunddioptrien_links has an underscore, while NormGesunddioptrienrechts has none.
        /// Each value matches its own identifier.
        /// </summary>
        public const string NormGesunddioptrien_links = "NormGesunddioptrien_links";
        public const string NormGesunddioptrienrechts = "NormGesunddioptrienrechts";
        public const string NormGesundschwangerschaftswoche = "NormGesundschwangerschaftswoche";

// ===========================================================================
// Pflege
// ===========================================================================
        public const string LeistungErhoehenFuer = "LeistungErhoehenFuer";
        /// <summary>
        /// PflegeImHeim and PflegeImHaus differ by one vowel and are easy to confuse.
        /// </summary>
        public const string PflegeImHeim = "PflegeImHeim";
        public const string PflegeImHaus = "PflegeImHaus";
        /// <summary>
        /// MonatlicheLeistung follows LeistungErhoehenFuer and the two PflegeIm keys as a plain
        /// field key.
        /// </summary>
        public const string MonatlicheLeistung = "MonatlicheLeistung";

// ===========================================================================
// ===========================================================================

        public const string GruppeSonstigeKrankenversicherungen = "GruppeSonstigeKrankenversicherungen";
        /// <summary>
        /// The value ends in uppercase "VP" while the identifier ends in "Vp". It extends the value
        /// of GruppeSonstigeKrankenversicherungen.
        /// </summary>
        public const string GruppeSonstigeKrankenversicherungenVp = "GruppeSonstigeKrankenversicherungenVP";
        /// <summary>
        /// The Zalrorix block has Hat, Bei, Seit, Von and Bis keys plus a contribution-arrears flag
        /// and date. The Pkv and Ppv blocks repeat that shape and add one Tagegeld key each.
        /// </summary>
        public const string HatZalrorix = "HatZalrorix";
        public const string ZalrorixBei = "ZalrorixBei";
        public const string ZalrorixSeit = "ZalrorixSeit";
        public const string ZalrorixVon = "ZalrorixVon";
        public const string ZalrorixBis = "ZalrorixBis";
        public const string HatZalrorixBeitragsrueckstand = "HatZalrorixBeitragsrueckstand";
        public const string ZalrorixBeitragsrueckstandSeit = "ZalrorixBeitragsrueckstandSeit";

        /// <summary>
        /// The FreieHeilfuersorge block has Hat, Bei, Seit, Von and Bis, but no arrears keys,
        /// unlike the other three blocks.
        /// </summary>
        public const string HatFreieHeilfuersorge = "HatFreieHeilfuersorge";
        public const string FreieHeilfuersorgeBei = "FreieHeilfuersorgeBei";
        public const string FreieHeilfuersorgeSeit = "FreieHeilfuersorgeSeit";
        public const string FreieHeilfuersorgeVon = "FreieHeilfuersorgeVon";
        public const string FreieHeilfuersorgeBis = "FreieHeilfuersorgeBis";
        
        /// <summary>
        /// The Pkv block adds HatVollkostenversicherung and Krankentagegeld between its date keys
        /// and its arrears keys.
        /// </summary>
        public const string HatPrivateKrankenversicherung = "HatPrivateKrankenversicherung";
        public const string PkvBei = "PkvBei";
        public const string PkvSeit = "PkvSeit";
        public const string PkvVon = "PkvVon";
        public const string PkvBis = "PkvBis";
        public const string HatVollkostenversicherung = "HatVollkostenversicherung";
        /// <summary>
        /// "Krankentagegeld" uses a lowercase t, while KrankenTagegeld1 and GruppeKrankenTagegeld
        /// use an uppercase T. Case-sensitive comparisons keep them apart.
        /// </summary>
        public const string Krankentagegeld = "Krankentagegeld";
        public const string HatPkvBeitragsrueckstand = "HatPkvBeitragsrueckstand";
        public const string PkvBeitragsrueckstandSeit = "PkvBeitragsrueckstandSeit";

        public const string HatPrivatePflegeversicherung = "HatPrivatePflegeversicherung";
        public const string PpvBei = "PpvBei";
        public const string PpvSeit = "PpvSeit";
        public const string PpvVon = "PpvVon";
        public const string PpvBis = "PpvBis";
        /// <summary>
        /// "Pflegetagegeld" likewise differs in case from GruppePflegeTagegeld and the
        /// PflegeTagegeld keys.
        /// </summary>
        public const string Pflegetagegeld = "Pflegetagegeld";
        public const string HatPpvBeitragsrueckstand = "HatPpvBeitragsrueckstand";
        public const string PpvBeitragsrueckstandSeit = "PpvBeitragsrueckstandSeit";
        
        /// <summary>
        /// HatabgelehteKv, BeantragtBei, AblehnungGrund and DatumderAblenung keep their values
        /// exactly as spelled in the identifiers. Retyping the words differently would produce
        /// other strings.
        /// </summary>
        public const string HatabgelehteKv = "HatabgelehteKv";
        public const string BeantragtBei = "BeantragtBei";
        public const string AblehnungGrund = "AblehnungGrund";
        public const string DatumderAblenung = "DatumderAblenung";

        /// <summary>
        /// These four keys are single flags with values equal to their names.
        /// </summary>
        public const string BeitragsbegrenzungBeiPpvFuerEhegatte = "BeitragsbegrenzungBeiPpvFuerEhegatte";
        public const string BeitragsfreieBeiPpvFuerSchueler = "BeitragsfreieBeiPpvFuerSchueler";
        public const string HatBerechtigungImStudententarif = "HatBerechtigungImStudententarif";
        public const string UebertragungswertBescheinigung = "UebertragungswertBescheinigung";

        /// <summary>
        /// HatPflegepflichtversicherung, PflegepflichtversicherungBei and
        /// PflegepflichtversicherungSeit form a Hat/Bei/Seit set without the Von/Bis keys of the
        /// blocks above.
        /// </summary>
        public const string HatPflegepflichtversicherung = "HatPflegepflichtversicherung";
        public const string PflegepflichtversicherungBei = "PflegepflichtversicherungBei";
        public const string PflegepflichtversicherungSeit = "PflegepflichtversicherungSeit";

// ===========================================================================
// ===========================================================================
        public const string Inhaltsverzeichnis = "Inhaltsverzeichnis";

        /// <summary>
        /// SUHCheckBoxMitSUHBedingung holds "SUHCheckBox_mitSUHBedingung", with an underscore and a
        /// lowercase m. Only the constant gives that exact text.
        /// </summary>
        public const string SUHCheckBox = "SUHCheckBox";
        public const string SUHCheckBoxMitSUHBedingung = "SUHCheckBox_mitSUHBedingung";
        public const string INFORMCheckBox = "INFORMCheckBox";
        public const string AMEDCheckBox = "AMEDCheckBox";
        public const string VORSCheckBox = "VORSCheckBox";
        public const string PEGCheckBox = "PEGCheckBox";
        public const string KOMPCheckBox = "KOMPCheckBox ";
        public const string KOMPZCheckBox = "KOMPZCheckBox";
        public const string CARECheckBox = "CARECheckBox ";
        /// <summary>
        /// GuppeStationaer has no r after "Gu" and so is a different string from GruppeStationaer.
        /// </summary>
        public const string GuppeStationaer = "GuppeStationaer";
        public const string SZUCheckBox = "SZUCheckBox";
        public const string SG1CheckBox = "SG1CheckBox";
        public const string S1CheckBox = "S1CheckBox";
        public const string S2CheckBox = "S2CheckBox";
        public const string SG2CheckBox = "SG2CheckBox";
        public const string SG2ACheckBox = "SG2ACheckBox";
        /// <summary>
        /// KhtJNCheckBox holds "KHTJNCheckBox", with an uppercase KHT, while the identifier writes
        /// Kht.
        /// </summary>
        public const string KhtJNCheckBox = "KHTJNCheckBox";
        /// <summary>
        /// The ZE checkbox keys differ only by the digits 30, 40 and 50 in their text.
        /// </summary>
        public const string ZE30CheckBox = "ZE30CheckBox";
        public const string ZE40CheckBox = "ZE40CheckBox";
        public const string ZE50CheckBox = "ZE50CheckBox";
        public const string ZVCheckBox = "ZVCheckBox";
        public const string ZEP80CheckBox = "ZEP80CheckBox";
        public const string ZRCheckBox = "ZRCheckBox";
        public const string NPVCheckBox = "NPVCheckBox";
        public const string TA6CheckBox = "TA6CheckBox";
        public const string PtsJNCheckBox = "PtsJNCheckBox";
        /// <summary>
        /// PtfJNCheckBox has three numbered counterparts, Ptf1 to Ptf3. PtsJNCheckBox has none.
        /// </summary>
        public const string PtfJNCheckBox = "PtfJNCheckBox";
        public const string Ptf1JNCheckBox = "Ptf1JNCheckBox";
        public const string Ptf2JNCheckBox = "Ptf2JNCheckBox";
        public const string Ptf3JNCheckBox = "Ptf3JNCheckBox";


// ===========================================================================
// ===========================================================================

        public const string GruppeBedarfsanalyse = "GruppeBedarfsanalyse";
        /// <summary>
        /// BedarfsanalyseGewuenscht and BedarfsanalyseErgaenzendeHinweise share the prefix of
        /// GruppeBedarfsanalyse but are field keys.
        /// </summary>
        public const string BedarfsanalyseGewuenscht = "BedarfsanalyseGewuenscht";
        public const string BedarfsanalyseErgaenzendeHinweise = "BedarfsanalyseErgaenzendeHinweise";

// ===========================================================================
// Sachkunde erforderlich
// ===========================================================================

        public const string GruppeSachkunde = "GruppeSachkunde";
        /// <summary>
        /// The Sachkunde keys are six field keys under one prefix. SachkundeAufgeklaertDurch and
        /// SachkundeAufgeklaertAm differ only in their last word.
        /// </summary>
        public const string SachkundeBenoetigtBeratung = "SachkundeBenoetigtBeratung";
        public const string SachkundeBeruflichVertraut = "SachkundeBeruflichVertraut";
        public const string SachkundeAufklaerungDurchSpezi = "SachkundeAufklaerungDurchSpezi";
        public const string SachkundeAufgeklaertDurch = "SachkundeAufgeklaertDurch";
        public const string SachkundeAufgeklaertAm = "SachkundeAufgeklaertAm";
        public const string SachkundeVerwendeteInfos = "SachkundeVerwendeteInfos";

// ===========================================================================
// ===========================================================================

        public const string GruppeBeendigungBestehenderVers = "GruppeBeendigungBestehenderVers";

        /// <summary>
        /// Most keys in this section begin with Beendigung. VerlustAnspruchBeitragsrueckerstattung
        /// does not, so a prefix search on "Beendigung" misses it.
        /// </summary>
        public const string BeendigungBestehendeVersJN = "BeendigungBestehendeVersJN";
        public const string BeendigungNachteileUeberschrift = "BeendigungNachteileUeberschrift";
        public const string BeendigungAbschlusskosten = "BeendigungAbschlusskosten";
        public const string BeendigungProvision = "BeendigungProvision";
        public const string BeendigungStorno = "BeendigungStorno";
        public const string BeendigungVerlustAltersRueckstellung = "BeendigungVerlustAltersRueckstellung";
        public const string VerlustAnspruchBeitragsrueckerstattung = "VerlustAnspruchBeitragsrueckerstattung";
        public const string BeendigungWegfallRisiken = "BeendigungWegfallRisiken";
        public const string BeendigungGesundheitspruefung = "BeendigungGesundheitspruefung";
        public const string BeendigungHoehererBeitrag = "BeendigungHoehererBeitrag";
        public const string BeendigungSteuer = "BeendigungSteuer";
        public const string BeendigungFreieEingabe = "BeendigungFreieEingabe";

// ===========================================================================
// ===========================================================================

        public const string GruppeAllePersonen = "GruppeAllePersonen";

        /// <summary>
        /// The Tabelle keys each add a stem after "Tabelle". TabellePtf, TabellePts and TabelleTA6
        /// share stems with checkbox and group keys elsewhere.
        /// </summary>
        public const string TabellePersonenKundenrechner = "TabellePersonenKundenrechner";
        public const string TabelleBetrieblicheKvTarife = "TabelleBetrieblicheKvTarife";
        public const string TabelleTA6 = "TabelleTA6";
        public const string TabelleKht = "TabelleKht";
        public const string TabellePtf = "TabellePtf";
        public const string TabellePts = "TabellePts";
        public const string TabelleZEP80 = "TabelleZEP80";
        /// <summary>
        /// RolleVP is a single key with uppercase VP, like the value of
        /// GruppeSonstigeKrankenversicherungenVp.
        /// </summary>
        public const string RolleVP = "RolleVP";

// ===========================================================================
// BGV Dokumentennamen
// ===========================================================================
         
        public const string BkvLeistungsbeschreibung = "BkvLeistungsbeschreibung";
        /// <summary>
        /// In this section, several constants named by a code hold a document name instead of their
        /// own text. For example, KV813 holds "BkvErfassungsbogen" and X950 holds
        /// "SepaLastschriftmandat". Code that needs the document name has to read the value.
        /// </summary>
        public const string KV813 = "BkvErfassungsbogen";
        public const string X950 = "SepaLastschriftmandat";
        public const string KV661 = "Datenschutzerklaerung";
        public const string KV814 = "VereinbarungGehaltsumwandlung";
        /// <summary>
        /// KV038_001 holds "AntragFamilienangehoerige", and the underscore in the identifier does
        /// not appear in the value.
        /// </summary>
        public const string KV038_001 = "AntragFamilienangehoerige";
        /// <summary>
        /// ErfassungslisteMitarbeiter holds "DatenmeldeblattMitarbeiter", so its value is a
        /// different word from its name.
        /// </summary>
        public const string ErfassungslisteMitarbeiter = "DatenmeldeblattMitarbeiter";
        public const string KV812 = "PolicierungsCheckliste";
        public const string KV803 = "ProspektBKV";
        public const string KV805 = "KundeninfoBKV";
        /// <summary>
        /// KV825, KV826 and KV827 hold their own names, unlike the other code-named constants in
        /// this section.
        /// </summary>
        public const string KV825 = "KV825";
        public const string KV826 = "KV826";
        public const string KV827 = "KV827";

    }
}
