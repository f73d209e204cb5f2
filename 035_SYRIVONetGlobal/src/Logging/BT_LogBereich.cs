/*
 * Log area codes exchanged through data contracts, numbered 1 to 181 with no gaps and no zero
 * member. No EnumMember sets a Value, so the serialized text is the member name itself. Renaming a
 * member therefore changes what is sent and stops older text from being read back, while the
 * integer stays tied to the explicit number. Several names differ only in case or underscores, and
 * each is still a separate member with its own value.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    [DataContractAttribute]
    public enum BT_LogBereich
    {
        /// <summary>
        /// Starting at 1 leaves 0 without a name: an unset field holds 0, Enum.IsDefined returns
        /// false for it, and the data-contract serializer cannot write it as a member name.
        /// </summary>
        [EnumMember]
        Allgemein = 1,
        [EnumMember]
        Haftpflicht = 2,
        [EnumMember]
        Infrastruktur = 3,
        [EnumMember]
        Leben = 4,
        [EnumMember]
        Kranken = 5,
        [EnumMember]
        Kfz = 6,
        [EnumMember]
        ProfiLine = 7,
        [EnumMember]
        Security = 8,
        [EnumMember]
        Sach = 9,
        [EnumMember]
        Unfall = 10,
        /// <summary>
        /// Analyse (11) and VersorgungsAnalyse (176) are separate areas with unrelated values.
        /// </summary>
        [EnumMember]
        Analyse = 11,
        [EnumMember]
        Deployment = 12,
        [EnumMember]
        Performance = 13,
        [EnumMember]
        BAV = 14,

        // Weitere Bereiche der Module; neue nur am Ende anhängen, die Nummern bleiben fest.
        [EnumMember]
        _04_Rechnung = 15,
        [EnumMember]
        AbgleichGeschaeftslogik = 16,
        [EnumMember]
        AbR_Fehler = 17,
        [EnumMember]
        AktionBestandsaktionenLeben = 18,
        /// <summary>
        /// All is an ordinary member with the value 19; the type has no Flags attribute, and
        /// ToString gives the single name All for 19.
        /// </summary>
        [EnumMember]
        All = 19,
        [EnumMember]
        AlleAnderen = 20,
        /// <summary>
        /// ALLG (21) and Allgemein (1) are separate values, so a comparison against one never
        /// matches the other.
        /// </summary>
        [EnumMember]
        ALLG = 21,
        [EnumMember]
        AllgemeinerFehlerImSWT = 22,
        [EnumMember]
        Anbindung = 23,
        [EnumMember]
        Applikation = 24,
        [EnumMember]
        Arbeitsablage = 25,
        [EnumMember]
        Ausgabe = 26,
        [EnumMember]
        AusgabeSteuerung = 27,
        [EnumMember]
        BasisFunktion = 28,
        [EnumMember]
        BasisOF = 29,
        [EnumMember]
        BavOF = 30,
        [EnumMember]
        Bearbeitung = 31,
        [EnumMember]
        BELEG = 32,
        [EnumMember]
        BenutzerOberflaeche = 33,
        [EnumMember]
        Benutzerverwaltung = 34,
        [EnumMember]
        BERECHNUNG = 35,
        [EnumMember]
        BerechnungsFehler = 36,
        [EnumMember]
        BereichMeldungAusgabe = 37,
        [EnumMember]
        Bestandsaktion = 38,
        [EnumMember]
        Bestandsaktionen = 39,
        [EnumMember]
        BestandsaktionLeben = 40,
        [EnumMember]
        BestandsaktionLebenClient = 41,
        [EnumMember]
        BestandsaktionsUebergabeDienst = 42,
        /// <summary>
        /// Bipro, BiPRO, BIPRO_AntragAllgemein, Bipro_Logik and BiPRO_TAA hold 43 to 47. Bipro and
        /// BiPRO differ only in case: they serialize to different text, but Enum.Parse with
        /// ignoreCase cannot tell which one is meant.
        /// </summary>
        [EnumMember]
        Bipro = 43,
        [EnumMember]
        BiPRO = 44,
        [EnumMember]
        BIPRO_AntragAllgemein = 45,
        [EnumMember]
        Bipro_Logik = 46,
        [EnumMember]
        BiPRO_TAA = 47,
        [EnumMember]
        Biprodatei = 48,
        [EnumMember]
        Biprosteuerung = 49,
        [EnumMember]
        BL = 50,
        [EnumMember]
        BL_Algo = 51,
        [EnumMember]
        BL_BestandsaktionLeben = 52,
        [EnumMember]
        BL_LebenBasis = 53,
        [EnumMember]
        BL_LEBENOF = 54,
        [EnumMember]
        BL_LP_BestandsaktionLeben = 55,
        [EnumMember]
        BLAntrag = 56,
        [EnumMember]
        BLZugriff = 57,
        [EnumMember]
        BO = 58,
        [EnumMember]
        BT = 59,
        [EnumMember]
        BT_Anwendung = 60,
        [EnumMember]
        BT_BefuelleCachesSQLFuerSchnittstelle = 61,
        [EnumMember]
        BT_Benutzeroberflaeche = 62,
        [EnumMember]
        BT_BL_Tarifierung = 63,
        [EnumMember]
        BT_Leben = 64,
        [EnumMember]
        BT_LogBasisOF = 65,
        [EnumMember]
        BT_LogBasisOS_FL = 66,
        [EnumMember]
        BT_NET_BL_AKTION = 67,
        [EnumMember]
        BT_NetKompatibel = 68,
        [EnumMember]
        BT_Oberflaeche = 69,
        [EnumMember]
        BT_RvDotNet = 70,
        [EnumMember]
        BTLOG_BL = 71,
        [EnumMember]
        BuNet_Oberflaeche = 72,
        [EnumMember]
        Business = 73,
        /// <summary>
        /// Businesslogik (74) and BusinessLogik (75) are another pair that differs only by case,
        /// next to Business (73) and BusinesslogikLeben (76).
        /// </summary>
        [EnumMember]
        Businesslogik = 74,
        [EnumMember]
        BusinessLogik = 75,
        [EnumMember]
        BusinesslogikLeben = 76,
        [EnumMember]
        Caching = 77,
        [EnumMember]
        Calc = 78,
        [EnumMember]
        Compass = 79,
        [EnumMember]
        CoreBasis = 80,
        [EnumMember]
        CoreTarif = 81,
        [EnumMember]
        DAL = 82,
        [EnumMember]
        Data = 83,
        [EnumMember]
        DataLayer = 84,
        [EnumMember]
        Daten = 85,
        [EnumMember]
        DatenBankFehler = 86,
        [EnumMember]
        DatenbankHintergrund = 87,
        [EnumMember]
        Datenhaltung = 88,
        [EnumMember]
        Datenmanagement = 89,
        [EnumMember]
        Datenprotokollierung = 90,
        [EnumMember]
        DATENTRANSFORMATION = 91,
        [EnumMember]
        DBZugriffe = 92,
        /// <summary>
        /// Debug here is an area with the value 93 and is unrelated to BT_LogLevel.DEBUG, which is
        /// 2; Trace (173) and BT_LogLevel.TRACE (1) differ in the same way.
        /// </summary>
        [EnumMember]
        Debug = 93,
        [EnumMember]
        Druck = 94,
        [EnumMember]
        Druck_und_PDF = 95,
        [EnumMember]
        Eingabe = 96,
        [EnumMember]
        ErreichbarkeitDesSystems = 97,
        [EnumMember]
        ErweitertesLogging = 98,
        [EnumMember]
        Exceptions = 99,
        [EnumMember]
        Fachlichkeit = 100,
        [EnumMember]
        Fake = 101,
        [EnumMember]
        Fehler_Berufe = 102,
        [EnumMember]
        GDV = 103,
        [EnumMember]
        Gdv_Nvg = 104,
        [EnumMember]
        Gesamt = 105,
        [EnumMember]
        Geschaeftslogik = 106,
        /// <summary>
        /// GUI (107) and Gui (108) are likewise distinct, so code that compares names without
        /// regard to case cannot single one of them out.
        /// </summary>
        [EnumMember]
        GUI = 107,
        [EnumMember]
        Gui = 108,
        [EnumMember]
        Haupt = 109,
        [EnumMember]
        HauptAnwendung = 110,
        [EnumMember]
        Hauptprogramm = 111,
        [EnumMember]
        Hinweis = 112,
        [EnumMember]
        Hostdatenuebernahme = 113,
        [EnumMember]
        I_Logik = 114,
        [EnumMember]
        Import = 115,
        [EnumMember]
        InfoAnsicht = 116,
        [EnumMember]
        Integration = 117,
        [EnumMember]
        Intern = 118,
        [EnumMember]
        Kern = 119,
        [EnumMember]
        Kernsoftware = 120,
        [EnumMember]
        KommunikationIntern = 121,
        [EnumMember]
        KrankenBasis = 122,
        [EnumMember]
        KrankenBestandsaktionZentator = 123,
        [EnumMember]
        KsBl = 124,
        [EnumMember]
        Kv = 125,
        /// <summary>
        /// The trailing underscore is part of the serialized name LEBEN_OF_, which keeps this
        /// member (126) apart from LebenOf at 127.
        /// </summary>
        [EnumMember]
        LEBEN_OF_ = 126,
        [EnumMember]
        LebenOf = 127,
        [EnumMember]
        Leistung = 128,
        [EnumMember]
        Letztes_Recht = 129,
        [EnumMember]
        LoggingDebug = 130,
        [EnumMember]
        Logik = 131,
        [EnumMember]
        Lv = 132,
        [EnumMember]
        Management = 133,
        [EnumMember]
        Meldungen = 134,
        [EnumMember]
        MELTENEX = 135,
        [EnumMember]
        MethodeStart = 136,
        [EnumMember]
        Modul = 137,
        [EnumMember]
        Modullogik = 138,
        [EnumMember]
        ModulOFUndHauptZuordnung = 139,
        [EnumMember]
        MORPH = 140,
        [EnumMember]
        NetWebService = 141,
        [EnumMember]
        Oberflaeche = 142,
        [EnumMember]
        OberflaechenanbindungOF = 143,
        [EnumMember]
        OF = 144,
        [EnumMember]
        OFML = 145,
        [EnumMember]
        OIS = 146,
        [EnumMember]
        PDFAusgabe = 147,
        [EnumMember]
        Presentation = 148,
        [EnumMember]
        Produktversion = 149,
        [EnumMember]
        Programmlauf = 150,
        [EnumMember]
        Programmlogik = 151,
        [EnumMember]
        ProzesseFachlichUndTechnisch = 152,
        [EnumMember]
        Rechner = 153,
        [EnumMember]
        Rechnung = 154,
        [EnumMember]
        Schnittstelle = 155,
        [EnumMember]
        Service = 156,
        [EnumMember]
        Sonstiges = 157,
        [EnumMember]
        SpeziellerDienst = 158,
        [EnumMember]
        SplitService = 159,
        [EnumMember]
        Stamm = 160,
        [EnumMember]
        Standard = 161,
        [EnumMember]
        Statistik = 162,
        [EnumMember]
        Steuer = 163,
        [EnumMember]
        SteuerRechner = 164,
        [EnumMember]
        Steuerung = 165,
        [EnumMember]
        SW = 166,
        /// <summary>
        /// The name is lower case, and so is its serialized text, because member names are written
        /// unchanged.
        /// </summary>
        [EnumMember]
        syntaktische = 167,
        [EnumMember]
        System = 168,
        [EnumMember]
        TabLog = 169,
        [EnumMember]
        Tarifierung = 170,
        [EnumMember]
        Tarifierungsaufbereitung = 171,
        [EnumMember]
        TechnischerFehler = 172,
        [EnumMember]
        Trace = 173,
        [EnumMember]
        Unternehmenslogik = 174,
        [EnumMember]
        Versicherungsoberflaeche = 175,
        [EnumMember]
        VersorgungsAnalyse = 176,
        [EnumMember]
        VorgangsSystem = 177,
        [EnumMember]
        Webservice = 178,
        [EnumMember]
        WPF = 179,
        [EnumMember]
        XPath = 180,
        /// <summary>
        /// 181 is the highest value, so a member added after it takes 182. Reusing an existing
        /// number compiles, but two names then share one value, and converting that value to text
        /// yields only one of them.
        /// </summary>
        [EnumMember]
        Zentator = 181
    }
}
