/*
 * Maps each plausibility message name to a fixed int code; the enum holds no logic, so the numbers
 * themselves are the only rules to keep. The codes fall into separate ranges: 1400–1430,
 * 1500–1522, a 999xx run, an 888xx run, 100000–100051 and 100100–100194. Whether a member is an
 * error, a warning or a note shows only in its name prefix and not in its range, because Fehler,
 * Warnung and Hinweis names share ranges. Every value is written out, so the order of declarations
 * has no effect, and a new member needs a number that is not yet taken in its range.
 */
namespace OBRENIX.Businesslogik.Plausi.Allgemein
{
    /// <summary>
    /// The underlying type is int and no member has the value 0, so default(PlausiMeldungsID) or an
    /// unset field of this type holds 0, which has no name here. Enum.IsDefined returns false for
    /// it and ToString gives "0". Changing a member's number also changes the int that any cast of
    /// that member produces.
    /// </summary>
    public enum PlausiMeldungsID
    {
        /// <summary>
        /// The 999xx codes are handed out downward from 99999, and the lowest one is 99972
        /// (FehlerAblaufdatumUngültig). They are not listed in numeric order, so sorting by value
        /// alone will not show which numbers are still free.
        /// </summary>
        FehlerAblaufdatumFehlt= 99999,
        FehlerAblaufdatumUngültig = 99972,
        FehlerAmtlichesKennzeichenFehlt = 99998,
        FehlerBeginndatum = 99997,
        /// <summary>
        /// 99900 lies apart from the 999xx codes, which otherwise fill 99972–99999 without a gap
        /// (28 values), so the 999xx codes do not form a single unbroken range.
        /// </summary>
        FehlerBeginndatumFehlt= 99900,
        /// <summary>
        /// The 14xx codes cover 1400–1430 except 1420 and 1424, which no member here uses, and 1403
        /// is taken twice.
        /// </summary>
        FehlerBeginndatumLiegtInDerVergangenheit = 1401,
        FehlerBeginndatumLiegtZuWeitInDerZukunft = 1402,
        /// <summary>
        /// FehlerUngültigeVersicherungsbeginn below also has 1403. An int value of 1403 cannot tell
        /// the two apart, == treats them as equal, and ToString on 1403 may return either name
        /// because .NET does not specify which one.
        /// </summary>
        FehlerBeginndatumUngültig = 1403,
        FehlerBegleitetesFahren = 1428,
        FehlerDeckungsartKTFehlt = 99996,
        FehlerDeckungsartKTWirdNichtUnterstützt = 99995,
        FehlerDeckungsartKVFehlt = 99994,
        FehlerDeckungsartKVWirdNichtUnterstützt = 99993,
        FehlerErstzulassungFehlt = 1417,
        FehlerEZLängerAls20JahreInDerVergangenheitLiegt = 1412,
        FehlerEZLängerAls6MonateNachAktuellemBegdatum = 1411,
        FehlerFahrerschutzBeiKH = 1521,
        FehlerFahrzeugartFehlt = 99991,
        FehlerFahrzeugartUngültig = 99990,
        FehlerFINFehlt = 99989,
        FehlerFINUngültig = 99988,
        FehlerGAPBeiKV = 1508,
        FehlerGebdatReihenfolge = 1427,
        FehlerGewünschteVersicherungsbeginnFehlt = 1400,
        FehlerHerstellernameFehlt = 99987,
        FehlerHerstellernameNichtGefunden = 99986,
        FehlerHSNFehlt = 1405,
        FehlerHSNTSNUngültig = 1408,
        FehlerHSNUngültig = 1406,
        FehlerHubraumKlasseFehlt = 99985,
        FehlerKaskoplusBeiVollkasko = 1522,
        FehlerKennzeichenUngültig = 99984,
        FehlerKilometerklasseBeiSaisonfahrzeug = 1425,
        FehlerKW200 = 1410,
        FehlerMaximalerNeuwert = 99983,
        FehlerNeuwertFehlt = 99982,
        FehlerNutzerAlter = 1426,
        FehlerPLZFehlt = 1419,
        FehlerPLZoderOrtUngültig = 1422,
        FehlerPLZUngültig = 1421,
        FehlerRabattschutzKHBeiKH = 1516,
        FehlerRabattschutzKVBeiKV = 1517,
        FehlerRegKlasseUngültig = 1423,
        FehlerSaisonkennzeichenBeginnFehlt = 1413,
        FehlerSaisonkennzeichenDauerMax = 1415,
        FehlerSaisonkennzeichenDauerMin = 99981,
        FehlerSaisonkennzeichenEndeFehlt = 1414,
        FehlerSchutzbriefBeiKasko = 1505,
        FehlerSchutzbriefBeiKH = 1518,
        FehlerSelbstbeteiligungUndDeckungsartKT = 99980,
        FehlerSelbstbeteiligungUndDeckungsartKV = 99979,
        FehlerTarifjahrFehlt = 99992,
        FehlerTarifgenerationFehlt = 99973,
        FehlerTeilkaskoFahrzeugalter = 1430,
        FehlerTSNFehlt = 1407,   
        FehlerTypklasseTKGroßerAls30 = 1409,
        FehlerTypklasseVKGroßerAls31 = 99974,
        FehlerUnfallHelferBeiKasko = 1520,
        FehlerUnfallHilfeBeiKasko = 1519,
        /// <summary>
        /// This is the second name for 1403, after FehlerBeginndatumUngültig. Tests and switch
        /// statements cannot tell the two apart, and a switch that lists both as case labels does
        /// not compile.
        /// </summary>
        FehlerUngültigeVersicherungsbeginn = 1403,
        FehlerVollkaskoFahrzeugalter = 1429,
        FehlerVoraussichtlicherZulassungstagFehlt = 1404,
        FehlerZulassungAufHalterFehlt = 1418,
        FehlerZulassungAufHalterVorErstzulassung = 1416,
        /// <summary>
        /// The 888xx codes run from 88899 down to 88885 in declaration order with no gaps, so the
        /// next unused number below them is 88884. Hinweis and Fehler names are mixed within this
        /// run.
        /// </summary>
        FehlerZahlwegFehlt = 88899,
        FehlerKeinNutzerkreisAngegeben = 88898,
        /// <summary>
        /// A Hinweis name placed among Fehler codes: the 888xx number does not tell its severity
        /// apart from the errors around it.
        /// </summary>
        HinweisMehrnutzerSFKKleiner1 = 88897,
        HinweisMehrnutzerAlterKleiner25 = 88896,
        FehlerZahlweiseFehlt = 88895,
        FehlerFahrzeugVerwendungFehlt= 88894,
        FehlerKeinBeitragssatzGefunden = 88893,
        FehlerKeineHaftpflicht = 88892,
        FehlerHalterAbwVonVNNichtGesetzt = 88891,
        FehlerVNHatKeineAdresse = 88890,
        FehlerOrtsnameFehlt = 88889,
        FehlerVollkaskoUndTeilkasko = 88888,
        FehlerSFKZurEinstufungFehlt = 88887,
        FehlerFSDatumUngueltig = 88886,
        FehlerVerwaltungsbezirkUngültig = 88885,

        //Kfz-Warnungen
        WarnungFahrerschutzBeiKomfort = 1514,
        /// <summary>
        /// Together with the Fehler codes 1505–1522 and 1508, the Warnung codes in this section
        /// fill every number from 1500 to 1522. Warning and error numbers are interleaved here, so
        /// only the name prefix shows which kind a code is.
        /// </summary>
        WarnungFahrerschutzSFK = 1509,
        WarnungFahrerschutzSonstAbwHalter = 1510,
        WarnungKaskoplusBeiKomforttarif = 1515,
        WarnungKaskoplusNutzeralter = 1511,
        WarnungKaskoplusSFK = 1512,
        WarnungKaskoplusSonstAbwHalter = 1513,
        /// <summary>
        /// These three Hinweis codes, 99976–99978, are listed under the Kfz warnings but take
        /// numbers from the 999xx run shared with the Fehler codes above.
        /// </summary>
        HinweisKeinWohneigentumsrabattAlterDesFahrers = 99978,
        HinweisKeinWohneigentumsrabattSFKKleiner1 = 99977,
        HinweisKeinWohneigentumsrabattSonstAbwschHalter = 99976,
        WarnungRabattschutzKHNutzeralter = 1500,
        WarnungRabattschutzKHSFK = 1501,
        WarnungRabattschutzKHSonstAbwHalter = 1502,
        WarnungRabattschutzKVOhneKH = 1503,
        WarnungRabattschutzKVSBMin300 = 1504,
        /// <summary>
        /// This warning takes 99975 from the 999xx run instead of a 15xx number like the other
        /// Rabattschutz warnings, so grouping by range would place it apart from them.
        /// </summary>
        WarnungRabattschutzKVSFK= 99975,
        WarnungUnfallHelferMitUnfallHilfe = 1507,
        WarnungUnfallHilfeMitSchutzbrief = 1506,

        //Plausibilitätsmeldungen für KV-AntragView -Allgemein Versicherungsnehmerdaten
        FehlerNutzerAlterMindestens17 = 100000,
        FehlerNutzerAlterHochstens81 = 100001,
        FehlerGeburtsdatumLiegtInDerZukunft = 100002,
        FehlerBeginndatumLiegtMehrAls21TageInDerZukunft = 100003,
        FehlerGeburtsdatumNichtVorhanden = 100004,

        //KV-AntragView -Allgemein -Tarifinformationen
        FehlerTarifdatumUngültig = 100005,
        FehlerPaketUngültig = 100006,
        FehlerLaufzeitJahreUngültig = 100007,
        FehlerSelbstbeteiligungUngültig = 100008,

        /// <summary>
        /// No section comment heads this member, but its number, 100009, still follows the run
        /// without a gap.
        /// </summary>
        FehlerFamilienschutzFehlt = 100009,

        // Familienschutz Leistungsarten Privat und Internet ausgefüllt
        FehlerLeistungsartBereichPrivatFehlt = 100010,                    
        FehlerLeistungsartInternetFehlt = 100011,
        FehlerWeitereSparteFehlt = 100012 ,       

        // Allgemein Antrag_Vertrag_Zahlung_Steuersatz
        FehlerSteuersatzUngültig = 100013,     //x.x format

        // Tarifborde Tarifjahr
        FehlerTarifjahrUngültig = 100014,

        // Antrag_Vertrag_SonderZuAbschlag pürfung
        FehlerSonderZuAbschlagKategorieFehlt = 100015,
        FehlerSonderZuAbschlagWerteinheitFehlt = 100016,
        FehlerSonderZuAbschlagWertFehlt = 100017,

        // Berufsunfähigkeit 
        FehlerVersichertenkreisFehlt = 100018,

        // -VVB Antrag_Vertrag_VvbInformationen
        FehlerSparteFehlt = 100019,

        /// <summary>
        /// These glass-risk codes, 100020–100024, continue the run directly after FehlerSparteFehlt
        /// and sit under the same section comment.
        /// </summary>
        FehlerGlasrisikoUngueltig = 100020,
        FehlerMobiliarverglasungFehlt = 100021,
        FehlerMobiliarUndGebaeudeverglasungFehlt = 100022,
        FehlerGlasrisikoFehlt = 100023,
        FehlerMobiliarverglasungUndMobiliarUndGebaeudeverglasungFehlt = 100024,

        FehlerInvaliditätsleistungVersicherungssummeFehlt = 100025,
        FehlerTodesfallleistungVersicherungssummeFehlt = 100026,
        FehlerÜbergangsleistungVersicherungssummeFehlt = 100027,
        FehlerTagegeldVersicherungssummeFehlt = 100028,
        FehlerKrankenhaustagegeldVersicherungssummeFehlt = 100029,
        FehlerKosmetischeOperationenVersicherungssummeFehlt = 100030,
        FehlerAktivSchadenhilfeVersicherungssummeFehlt = 100031,
        FehlerKinderInvaliditätsschutzBeiKrankheitVersicherungssummeFehlt = 100032,

        /// <summary>
        /// FehlerAlterFehlt and FehlerRenteVersicherungssummeFehlt, 100033–100034, follow the
        /// accident sums with no section comment of their own.
        /// </summary>
        FehlerAlterFehlt = 100033,
        FehlerRenteVersicherungssummeFehlt = 100034,
        // allgemeine Meldungen
        FehlerVersicherungssummeFehlt = 100035,
        FehlerVersicherungssummeWertFehlt = 100036,

        FehlerBasisSchutzGefahrenzoneFehlt = 100037,
        FehlerBasisSchutzGefahrenzoneWertFehlt = 100038,
        FehlerBasisSchutzGefahrenzoneWertUngueltig = 100039,
        FehlerKomplettSchutzGefahrenzoneFehlt = 100040,
        FehlerKomplettSchutzGefahrenzoneWertFehlt = 100041,
        FehlerKomplettSchutzGefahrenzoneWertUngueltig = 100042,

        // Fahrrad
        FehlerFahrradSchutzVersicherungssummeWerteinheitFehlt = 100043,
        FehlerFahrradSchutzVersicherungssummeWerteinheitUngueltig = 100044,
        FehlerFahrradSchutzVersicherungssummeWertFehlt = 100045,
        FehlerFahrradSchutzVersicherungssummeWertUngueltig = 100046,

        FehlerRückstauSchutzGefahrFehlt = 100047,

        // Überspannungsschutz
        FehlerÜberspannungsVersicherungssummeWertFehlt = 100048,
        FehlerÜberspannungsVersicherungssummeWertUngueltig = 100049,
        FehlerÜberspannungsVersicherungssummeFehlt = 100050,

        /// <summary>
        /// 100051 is the highest number in the 100000 run.
        /// </summary>
        FehlerLeistungsartVierPfoten = 100051,

        // Kraftfahrt- und Unfall-Meldungen der Plausibilisierung (ab 100100 aufwärts vergeben)
        AmtlichesKennzeichenNichtKorrektGeschrieben = 100100,
        AmtlichesKennzeichenNichtUnbekannt = 100101,
        DAOInternFakBeitragssatzNichtGefundenKV = 100102,
        ErstzulassungIstNichtGesetzt = 100103,
        FahrerSchutzZusatzVGesperrtEscpektvDeckungsartNichtKomfort = 100104,
        FahrerschutzNichtMoeglichwegenSFKlasse = 100105,
        FahrerschutzNichtZulaessig = 100106,
        FahrzeugOhneHpNichtModellierbar = 100107,
        FinFormatIstFalsch = 100108,
        FinIstNichtGesetzt = 100109,
        HalterAlterKannNichtInDerZukunftLiegen = 100110,
        HalterDatumIstNichtflllt = 100111,
        HerstellernameIstNichtGesetzt = 100112,
        HerstellernameIstUngueltig = 100113,
        HubraumIstNichtGesetzt = 100114,
        /// <summary>
        /// An upper-case name with underscores inside this block. Its number, 100115, follows the
        /// same sort order as the other names.
        /// </summary>
        INTERNER_FEHLER = 100115,
        KFZ_RS_VK_1_NutzungDerPKWundAehnlicheExistiertNichtMehr = 100116,
        KaskoPlusNichtZulaessigWegenAlterdesNutzers = 100117,
        KaskoPlusNichtZulaessigWegenSHalterAbweichung = 100118,
        KaskoPlusRSNurWennVkSelbstbeteiligung300GroesserUeberschrittenerFreibetrag = 100119,
        KaskoPlusRabattschutzNichtModellierbarKeinRabattschutzInHaftpflicht = 100120,
        KaskoPlusSFKlasseZuHoch = 100121,
        KaskoPlusZusatzVGesperrtEscpektvDeckungsartNichtKomfort = 100122,
        KfzHalterNichtSpezifiziert = 100123,
        KfzSaisonkennzeichenFahrleistungGeaendert = 100124,
        KfzSaisonkennzeichenFehltSaisonkennzeichenBis = 100125,
        KfzSaisonkennzeichenFehltSaisonkennzeichenVon = 100126,
        KfzSaisonkennzeichenMonateGleich = 100127,
        KfzSaisonkennzeichenMonateHaben12MonateAbstand = 100128,
        KfzTypenschluesselHsnNichtBelegt = 100129,
        KfzTypenschluesselTsnNichtBelegt = 100130,
        KfzVnWohnsitznahmeNichtModellierbar = 100131,
        NeuesKfzTypenschluesselNichtAuffindbar = 100132,
        NeuwertIstNichtGesetzt = 100133,
        NeuwertÜberschreitetMaximalenNeuwert = 100134,
        NurEineKaskoversicherungZulaessig = 100135,
        NurWennSchutzbriefWirdUnfallhilfeAngeboten = 100136,
        NurWennUnfallhilfeVertraegUnfallhelferZulaessig = 100137,
        NutzerIstUnter17Jahre = 100138,
        NutzerIstÜber80Jahre = 100139,
        NutzerkreisIstNichtGesetzt = 100140,
        /// <summary>
        /// The OASE codes run from 100141 to 100149. Within them, "DEEW" comes before "Deckungsart"
        /// and "ErstZulassung" before "ErsteZulassung" because upper-case letters sort before
        /// lower-case ones.
        /// </summary>
        OASEDEEWVertragDarfNichtKuerzerAls7JahreSein = 100141,
        OASEDeckungsartTKNichtAZulaessig = 100142,
        OASEErstZulassungAufVnOderHalterDatumKleinerAlsErstzulassungFahrzeug = 100143,
        OASEErsteZulassungFehlerhaft = 100144,
        OASEErstenZulassAufDenVnOderHalterNichtAngegeben = 100145,
        OASELeistungAeberschrittenKeineAnnahme = 100146,
        OASETKNichtVersicherbarDaFahrzeugTypklasse = 100147,
        OASETypklasseUeberschritten = 100148,
        OASEVersicherungsbeginnFehlerhaft = 100149,
        ProduktAnweisungenZuHalterwechselUndWohneigentumNichtZulaessigDatenNichtUebernommen = 100150,
        ProduktFehlerErstzulassungNichtAngegeben = 100151,
        ProduktFehlerErstzulassungZuFrueh = 100152,
        ProduktFehlerErstzulassungZuSpaet = 100153,
        ProduktFehlerFahrerGeburtsdatumÄlterJünger = 100154,
        ProduktInkonsistenzBegleitetesFahreningRating = 100155,
        ProduktKHNichtZulässigOptionSchutzBrief = 100156,
        ProduktKHNichtZulässigOptionUnfallHelferNichtVerfuegbar = 100157,
        ProduktKHNichtZulässigOptionUnfallhilfe = 100158,
        ProduktKTNichtZulässigOptionGAPDeckung = 100159,
        ProduktKTNichtZulässigOptionKaskoPlusNichtVerfuegbar = 100160,
        ProduktKTNichtZulässigOptionRabattSchutzKVKonflikt = 100161,
        ProduktKVNichtZulässigOptionFahrerSchutzNichtVerfuegbarFahrerschutz = 100162,
        ProduktKindererlaubtnisNichtErteilt = 100163,
        ProduktSfKKeinUebergangNachSF0WennKeiner25 = 100164,
        ProduktSfKZuNiedrigGeneralzustimmung = 100165,
        ProduktUnzulaessigeLeistungArt3 = 100166,
        ProduktWohneigentumDatenZuLoeschen = 100167,
        ProduktWohneigentumNichtZugelassenNiedrigeSFKlasse = 100168,
        ProzessUnvollständigFahrzeugverwendung = 100169,
        ProzessUnvollständigKeinFahrerNutzerAngegeben = 100170,
        ProzessUnvollständigZahlweise = 100171,
        RabattSchutzKHNichtMoeglichSAHalter = 100172,
        RabattSchutzKHNichtMoeglichWegenSFKlasse = 100173,
        RabattschutzNichtMoeglichFahrer25Jahre = 100174,
        RegionalklassenNichtBestimmbarKH = 100175,
        RegionalklassenNichtBestimmbarKT = 100176,
        /// <summary>
        /// The SHUKRSeMobile codes fill 100177–100183 in name order, first the Deckungsart pair,
        /// then the Inkonsistente pair, then the Leistung code and the Unbekannte pair.
        /// </summary>
        SHUKRSeMobileDeckungsartKasko = 100177,
        SHUKRSeMobileDeckungsartVollkasko = 100178,
        SHUKRSeMobileInkonsistenteSelbstbeteiligungBeiKaskodeckung = 100179,
        SHUKRSeMobileInkonsistenteSelbstbeteiligungBeiVollkasko = 100180,
        SHUKRSeMobileLeistungNichtAngegeben = 100181,
        SHUKRSeMobileUnbekannteDeckungsartKasko = 100182,
        SHUKRSeMobileUnbekannteDeckungsartVollkasko = 100183,
        TarifgenerationIstFalsch = 100184,
        VersicherungsbeginnIstNichtGesetzt = 100185,
        VersicherungsbeginnIstNichtHeute = 100186,
        VersicherungsbeginnLiegtNichtInZulässigemBereich = 100187,
        VersicherungsbeginnTarifgenerationIsteSpäterAlsDreiWochenInDerZukunft = 100188,
        VerwaltungsbezirkIstFalsch = 100189,
        VnAdresseOrtFehlt = 100190,
        VnAdressePlzFalsch = 100191,
        VnAdressePlzFehlt = 100192,
        WeitereFahrzeugartIstNichtGesetzt = 100193,
        /// <summary>
        /// 100194 is the highest value in the enum, so the next free number in this block is
        /// 100195. The comma after the last member is allowed in C#, so a member can be added below
        /// without changing this line.
        /// </summary>
        WeitereFahrzeugartNichtPassendZuLeistungsklasseUndHubraumklasse = 100194,
    }
}
