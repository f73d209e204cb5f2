/*
 * Declares the code lists used for currencies, waiting-time waivers, value units, home ownership,
 * payment methods, payment frequencies and pension commitment forms. Each enum has an XmlType
 * attribute, which gives XmlSerializer the schema type name in the datentypen namespace. Each also
 * has a DataContract attribute, under which DataContractSerializer writes a member as the string
 * in its EnumMember attribute rather than as a number. The enums hold no logic and share no state;
 * what they define is the link between each member, its numeric value and its wire string. Numeric
 * values follow declaration order from 0 unless a member is pinned, so a member's number and the
 * code in its wire string usually differ.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{

    /// <summary>
    /// XmlSerializer does not read EnumMember, so without an XmlEnum attribute or overrides it
    /// writes a member by its C# name, for example AlbanischerLek_ALL. DataContractSerializer
    /// writes the same member as ALL. Renaming a member therefore changes XmlSerializer output even
    /// when its EnumMember string stays the same.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "ST_Waehrungsschluessel", Namespace = "http://www.bipro.net/namespace/datentypen")]
    [System.Serializable]
    [System.Runtime.Serialization.DataContract()]
    public enum BT_ST_Waehrungsschluessel
    {

        /// <summary>
        /// No member of this enum is pinned, so values run from 0 in declaration order.
        /// AlbanischerLek_ALL is 0, which makes it default(BT_ST_Waehrungsschluessel): an unset
        /// non-nullable field reads as this member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ALL")]
        AlbanischerLek_ALL,

        [System.Runtime.Serialization.EnumMember(Value="ANG")]
        NLAntillianGuilder_ANG,

        [System.Runtime.Serialization.EnumMember(Value="AON")]
        AngolanischerNewKwanza_AON,

        [System.Runtime.Serialization.EnumMember(Value="ARS")]
        ArgentinischerPeso_ARS,

        [System.Runtime.Serialization.EnumMember(Value="ATS")]
        OesterreichischerSchilling_ATS,

        [System.Runtime.Serialization.EnumMember(Value="AUD")]
        AustralischerDollar_AUD,

        [System.Runtime.Serialization.EnumMember(Value="AWG")]
        ArubanFlorin_AWG,

        [System.Runtime.Serialization.EnumMember(Value="BBD")]
        BarbadosDollar_BBD,

        [System.Runtime.Serialization.EnumMember(Value="BDT")]
        BangladeshiTaka_BDT,

        [System.Runtime.Serialization.EnumMember(Value="BEF")]
        BelgischerFranc_BEF,

        [System.Runtime.Serialization.EnumMember(Value="BGL")]
        BulgarischerLev_BGL,

        [System.Runtime.Serialization.EnumMember(Value="BHD")]
        BahrainiDinar_BHD,

        [System.Runtime.Serialization.EnumMember(Value="BIF")]
        BurundiFranc_BIF,

        [System.Runtime.Serialization.EnumMember(Value="BMD")]
        BermudianDollar_BMD,

        [System.Runtime.Serialization.EnumMember(Value="BND")]
        BruneiDollar_BND,

        [System.Runtime.Serialization.EnumMember(Value="BOB")]
        BolivianischerBoliviano_BOB,

        [System.Runtime.Serialization.EnumMember(Value="BRL")]
        BrasilianischerReal_BRL,

        [System.Runtime.Serialization.EnumMember(Value="BSD")]
        BahamianDollar_BSD,

        [System.Runtime.Serialization.EnumMember(Value="BTN")]
        BhutanNgultrum_BTN,

        [System.Runtime.Serialization.EnumMember(Value="BWP")]
        BotswanaPula_BWP,

        [System.Runtime.Serialization.EnumMember(Value="BZD")]
        BelizeDollar_BZD,

        [System.Runtime.Serialization.EnumMember(Value="CAD")]
        KanadischerDollar_CAD,

        [System.Runtime.Serialization.EnumMember(Value="CHF")]
        SchweizerFranken_CHF,

        [System.Runtime.Serialization.EnumMember(Value="CLP")]
        ChileanPeso_CLP,

        [System.Runtime.Serialization.EnumMember(Value="CNY")]
        ChineseYuanRenminbi_CNY,

        [System.Runtime.Serialization.EnumMember(Value="COP")]
        ColombianPeso_COP,

        [System.Runtime.Serialization.EnumMember(Value="CRC")]
        CostaRicanColon_CRC,

        [System.Runtime.Serialization.EnumMember(Value="CSK")]
        TchchischerKoruna_CSK,

        [System.Runtime.Serialization.EnumMember(Value="CUP")]
        KubanischerPeso_CUP,

        [System.Runtime.Serialization.EnumMember(Value="CVE")]
        CapeVerdeEscudo_CVE,

        [System.Runtime.Serialization.EnumMember(Value="CYP")]
        ZyprischesPfund_CYP,

        [System.Runtime.Serialization.EnumMember(Value="DEM")]
        DeutscheMark_DEM,

        [System.Runtime.Serialization.EnumMember(Value="DJF")]
        DjiboutiFranc_DJF,

        [System.Runtime.Serialization.EnumMember(Value="DKK")]
        DaenischeKrone_DKK,

        [System.Runtime.Serialization.EnumMember(Value="DOP")]
        DominicanPeso_DOP,

        [System.Runtime.Serialization.EnumMember(Value="DZD")]
        AlgerianDinar_DZD,

        [System.Runtime.Serialization.EnumMember(Value="ECS")]
        EcuadorSucre_ECS,

        [System.Runtime.Serialization.EnumMember(Value="EEK")]
        EstonianKroon_EEK,

        [System.Runtime.Serialization.EnumMember(Value="EGP")]
        EgyptianPound_EGP,

        [System.Runtime.Serialization.EnumMember(Value="ESP")]
        SpanischePeseta_ESP,

        [System.Runtime.Serialization.EnumMember(Value="ETB")]
        EthiopianBirr_ETB,

        /// <summary>
        /// Euro_EUR is 41, counting from AlbanischerLek_ALL at 0. Inserting a member anywhere above
        /// it shifts this number and every later one. Stored or compared integers would then change
        /// meaning, while the wire strings would not.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="EUR")]
        Euro_EUR,

        [System.Runtime.Serialization.EnumMember(Value="FIM")]
        FinnishMarkka_FIM,

        [System.Runtime.Serialization.EnumMember(Value="FJD")]
        FijiDollar_FJD,

        [System.Runtime.Serialization.EnumMember(Value="FKP")]
        FalklandIslandsPound_FKP,

        [System.Runtime.Serialization.EnumMember(Value="FRF")]
        FranzoesischeFranc_FRF,

        [System.Runtime.Serialization.EnumMember(Value="GBP")]
        BritischesPfund_GBP,

        [System.Runtime.Serialization.EnumMember(Value="GHC")]
        GhanaianCedi_GHC,

        [System.Runtime.Serialization.EnumMember(Value="GIP")]
        GibraltarPound_GIP,

        [System.Runtime.Serialization.EnumMember(Value="GMD")]
        GambianDalasi_GMD,

        /// <summary>
        /// ADF, ADP, AED and AFA are declared after GMD (49), so they take 50 to 53 and GNF goes on
        /// at 54. Sorting by numeric value therefore does not give the order of the codes.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ADF")]
        AndorranFranc_ADF,

        [System.Runtime.Serialization.EnumMember(Value="ADP")]
        AndorranPeseta_ADP,

        [System.Runtime.Serialization.EnumMember(Value="AED")]
        UtdArabEmirDirham_AED,

        [System.Runtime.Serialization.EnumMember(Value="AFA")]
        AfghanistanAfghani_AFA,

        [System.Runtime.Serialization.EnumMember(Value="GNF")]
        GuineaFranc_GNF,

        [System.Runtime.Serialization.EnumMember(Value="GRD")]
        GriechischeDrachmen_GRD,

        [System.Runtime.Serialization.EnumMember(Value="GTQ")]
        GuatemalanQuetzal_GTQ,

        [System.Runtime.Serialization.EnumMember(Value="GYD")]
        GuyananDollar_GYD,

        [System.Runtime.Serialization.EnumMember(Value="HKD")]
        HongKongDollar_HKD,

        [System.Runtime.Serialization.EnumMember(Value="HNL")]
        HonduranLempira_HNL,

        [System.Runtime.Serialization.EnumMember(Value="HRK")]
        KroatischeKuna_HRK,

        [System.Runtime.Serialization.EnumMember(Value="HTG")]
        HaitianGourde_HTG,

        [System.Runtime.Serialization.EnumMember(Value="HUF")]
        UngarischerForint_HUF,

        [System.Runtime.Serialization.EnumMember(Value="IDR")]
        IndonesianRupiah_IDR,

        [System.Runtime.Serialization.EnumMember(Value="IEP")]
        IrischesPunt_IEP,

        [System.Runtime.Serialization.EnumMember(Value="ILS")]
        IsraelischesNeuerShekel_ILS,

        [System.Runtime.Serialization.EnumMember(Value="INR")]
        IndianRupee_INR,

        [System.Runtime.Serialization.EnumMember(Value="IQD")]
        IrakischerDinar_IQD,

        [System.Runtime.Serialization.EnumMember(Value="IRR")]
        IranischerRial_IRR,

        [System.Runtime.Serialization.EnumMember(Value="ISK")]
        IcelandKrona_ISK,

        [System.Runtime.Serialization.EnumMember(Value="ITL")]
        ItalienischeLira_ITL,

        [System.Runtime.Serialization.EnumMember(Value="JMD")]
        JamaicanDollar_JMD,

        [System.Runtime.Serialization.EnumMember(Value="JOD")]
        JordanianDinar_JOD,

        [System.Runtime.Serialization.EnumMember(Value="JPY")]
        JapanischerYen_JPY,

        [System.Runtime.Serialization.EnumMember(Value="KES")]
        KenyanShilling_KES,

        [System.Runtime.Serialization.EnumMember(Value="KHR")]
        CambodianRiel_KHR,

        [System.Runtime.Serialization.EnumMember(Value="KMF")]
        ComorosFranc_KMF,

        [System.Runtime.Serialization.EnumMember(Value="KPW")]
        NordKoreanischerWon_KPW,

        [System.Runtime.Serialization.EnumMember(Value="KRW")]
        KoreanischerWon_KRW,

        [System.Runtime.Serialization.EnumMember(Value="KWD")]
        KuwaiischeriDinar_KWD,

        [System.Runtime.Serialization.EnumMember(Value="KYD")]
        CaymanIslandsDollar_KYD,

        [System.Runtime.Serialization.EnumMember(Value="KZT")]
        KazakhstanTenge_KZT,

        [System.Runtime.Serialization.EnumMember(Value="LAK")]
        LaoKip_LAK,

        [System.Runtime.Serialization.EnumMember(Value="LBP")]
        LebanesePound_LBP,

        [System.Runtime.Serialization.EnumMember(Value="LKR")]
        SriLankaRupee_LKR,

        [System.Runtime.Serialization.EnumMember(Value="LRD")]
        LiberianDollar_LRD,

        [System.Runtime.Serialization.EnumMember(Value="LSL")]
        LesothoLoti_LSL,

        [System.Runtime.Serialization.EnumMember(Value="LTL")]
        LithuanianLitas_LTL,

        [System.Runtime.Serialization.EnumMember(Value="LUF")]
        LuxemburgerFranc_LUF,

        [System.Runtime.Serialization.EnumMember(Value="LVL")]
        LatvianLats_LVL,

        [System.Runtime.Serialization.EnumMember(Value="LYD")]
        LibyscherDinar_LYD,

        [System.Runtime.Serialization.EnumMember(Value="MAD")]
        MoroccanDirham_MAD,

        [System.Runtime.Serialization.EnumMember(Value="MGF")]
        MalagasyFranc_MGF,

        [System.Runtime.Serialization.EnumMember(Value="MMK")]
        MyanmarKyat_MMK,

        [System.Runtime.Serialization.EnumMember(Value="MNT")]
        MongolianTugrik_MNT,

        [System.Runtime.Serialization.EnumMember(Value="MOP")]
        MacauPataca_MOP,

        [System.Runtime.Serialization.EnumMember(Value="MRO")]
        MauritanianOuguiya_MRO,

        [System.Runtime.Serialization.EnumMember(Value="MTL")]
        MalteseLira_MTL,

        [System.Runtime.Serialization.EnumMember(Value="MUR")]
        MauritiusRupee_MUR,

        [System.Runtime.Serialization.EnumMember(Value="MVR")]
        MaldiveRufiyaa_MVR,

        [System.Runtime.Serialization.EnumMember(Value="MWK")]
        MalawiKwacha_MWK,

        [System.Runtime.Serialization.EnumMember(Value="MXP")]
        MexikanischerPeso_MXP,

        [System.Runtime.Serialization.EnumMember(Value="MYR")]
        MalaysianRinggit_MYR,

        [System.Runtime.Serialization.EnumMember(Value="MZM")]
        MozambiqueMetical_MZM,

        [System.Runtime.Serialization.EnumMember(Value="NAD")]
        NamibiaDollar_NAD,

        [System.Runtime.Serialization.EnumMember(Value="NGN")]
        NigerianNaira_NGN,

        [System.Runtime.Serialization.EnumMember(Value="NIO")]
        NicaraguanCordobaOro_NIO,

        [System.Runtime.Serialization.EnumMember(Value="NLG")]
        NiederlaendischerGuilder_NLG,

        [System.Runtime.Serialization.EnumMember(Value="NOK")]
        NorwegischeKrone_NOK,

        [System.Runtime.Serialization.EnumMember(Value="NPR")]
        NepaleseRupee_NPR,

        [System.Runtime.Serialization.EnumMember(Value="NZD")]
        NeuSealaendischerDollar_NZD,

        [System.Runtime.Serialization.EnumMember(Value="OMR")]
        OmaniRial_OMR,

        [System.Runtime.Serialization.EnumMember(Value="PAB")]
        PanamanianBalboa_PAB,

        [System.Runtime.Serialization.EnumMember(Value="PEN")]
        PeruvianNuevoSol_PEN,

        [System.Runtime.Serialization.EnumMember(Value="PGK")]
        PapuaNewGuineaKina_PGK,

        [System.Runtime.Serialization.EnumMember(Value="PHP")]
        PhilippinischerPeso_PHP,

        [System.Runtime.Serialization.EnumMember(Value="PKR")]
        PakistanRupee_PKR,

        [System.Runtime.Serialization.EnumMember(Value="PLZ")]
        PolnischerZloty_PLZ,

        [System.Runtime.Serialization.EnumMember(Value="PTE")]
        PortugisiescherEscudo_PTE,

        [System.Runtime.Serialization.EnumMember(Value="PYG")]
        ParaguayGuarani_PYG,

        [System.Runtime.Serialization.EnumMember(Value="QAR")]
        QatariRial_QAR,

        [System.Runtime.Serialization.EnumMember(Value="ROL")]
        RumaenischerLeu_ROL,

        [System.Runtime.Serialization.EnumMember(Value="RUB")]
        RussischerRubel_RUB,

        [System.Runtime.Serialization.EnumMember(Value="SAR")]
        SaudiRiyal_SAR,

        [System.Runtime.Serialization.EnumMember(Value="SBD")]
        SolomonIslandsDollar_SBD,

        [System.Runtime.Serialization.EnumMember(Value="SCR")]
        SeychellesRupee_SCR,

        [System.Runtime.Serialization.EnumMember(Value="SDD")]
        SudaneseDinar_SDD,

        [System.Runtime.Serialization.EnumMember(Value="SDP")]
        SudanesePound_SDP,

        [System.Runtime.Serialization.EnumMember(Value="SEK")]
        SchwedischeKrone_SEK,

        [System.Runtime.Serialization.EnumMember(Value="SGD")]
        SingaporeDollar_SGD,

        [System.Runtime.Serialization.EnumMember(Value="SHP")]
        StHelenaPound_SHP,

        [System.Runtime.Serialization.EnumMember(Value="SIT")]
        SloveniischerTolar_SIT,

        [System.Runtime.Serialization.EnumMember(Value="SKK")]
        SlovakKoruna_SKK,

        [System.Runtime.Serialization.EnumMember(Value="SLL")]
        SierraLeoneLeone_SLL,

        [System.Runtime.Serialization.EnumMember(Value="SOS")]
        SomaliShilling_SOS,

        [System.Runtime.Serialization.EnumMember(Value="SRG")]
        SurinameGuilder_SRG,

        [System.Runtime.Serialization.EnumMember(Value="STD")]
        SaoTomePrincipeDobra_STD,

        [System.Runtime.Serialization.EnumMember(Value="SVC")]
        ElSalvadorColon_SVC,

        [System.Runtime.Serialization.EnumMember(Value="SYP")]
        SyrianPound_SYP,

        [System.Runtime.Serialization.EnumMember(Value="SZL")]
        SwazilandLilangeni_SZL,

        [System.Runtime.Serialization.EnumMember(Value="THB")]
        ThaiBaht_THB,

        [System.Runtime.Serialization.EnumMember(Value="TND")]
        TunisianDinar_TND,

        [System.Runtime.Serialization.EnumMember(Value="TOP")]
        TonganPaAnga_TOP,

        [System.Runtime.Serialization.EnumMember(Value="TRL")]
        TuerkischeLira_TRL,

        [System.Runtime.Serialization.EnumMember(Value="TTD")]
        TrinidadTobagoDollar_TTD,

        [System.Runtime.Serialization.EnumMember(Value="TWD")]
        TaiwanDollar_TWD,

        [System.Runtime.Serialization.EnumMember(Value="TZS")]
        TanzanianShilling_TZS,

        [System.Runtime.Serialization.EnumMember(Value="UAH")]
        UkraineHryvnia_UAH,

        [System.Runtime.Serialization.EnumMember(Value="UGS")]
        UgandaShilling_UGS,

        [System.Runtime.Serialization.EnumMember(Value="USD")]
        USDollar_USD,

        [System.Runtime.Serialization.EnumMember(Value="UYP")]
        UruguayanPeso_UYP,

        [System.Runtime.Serialization.EnumMember(Value="VEB")]
        VenezuelanBolivar_VEB,

        [System.Runtime.Serialization.EnumMember(Value="VND")]
        VietnameseDong_VND,

        [System.Runtime.Serialization.EnumMember(Value="VUV")]
        VanuatuVatu_VUV,

        [System.Runtime.Serialization.EnumMember(Value="WST")]
        SamoanTala_WST,

        [System.Runtime.Serialization.EnumMember(Value="XAF")]
        CFAFrancBEAC_XAF,

        /// <summary>
        /// XAG, XAU, XPD and XPT are plain members like the currencies around them; nothing in the
        /// enum marks them apart, and XAG holds 156.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="XAG")]
        SilverOz_XAG,

        [System.Runtime.Serialization.EnumMember(Value="XAU")]
        GoldOz_XAU,

        [System.Runtime.Serialization.EnumMember(Value="XEU")]
        ECU_XEU,

        [System.Runtime.Serialization.EnumMember(Value="XOF")]
        CFAFrancBCEAO_XOF,

        [System.Runtime.Serialization.EnumMember(Value="XPD")]
        PalladiumOz_XPD,

        [System.Runtime.Serialization.EnumMember(Value="XPT")]
        PlatinumOz_XPT,

        [System.Runtime.Serialization.EnumMember(Value="YUN")]
        YugoslavDinar_YUN,

        [System.Runtime.Serialization.EnumMember(Value="ZAR")]
        SouthAfricanRand_ZAR,

        [System.Runtime.Serialization.EnumMember(Value="ZMK")]
        ZambianKwacha_ZMK,

        /// <summary>
        /// ZimbabweDollar_ZWD is the last ISO-style member, at 165.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ZWD")]
        ZimbabweDollar_ZWD,
        /// <summary>
        /// Code_EUR (166), EURO_41 (167), Euro (168) and L_41 (169) use their own names as wire
        /// strings, so both serializers write the same text for them. They are separate values from
        /// Euro_EUR (41), so an equality test against Euro_EUR matches none of them.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Code_EUR")]
        Code_EUR,
        [System.Runtime.Serialization.EnumMember(Value="EURO_41")]
        EURO_41,
        [System.Runtime.Serialization.EnumMember(Value="Euro")]
        Euro,
        [System.Runtime.Serialization.EnumMember(Value="L_41")]
        L_41,
    }

    /// <summary>
    /// Uses the same scheme as the currency enum: the digit in each EnumMember string is only wire
    /// text, and the numeric value comes from the member's position.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "ST_Wartezeiterlass", Namespace = "http://www.bipro.net/namespace/datentypen")]
    [System.Serializable]
    [System.Runtime.Serialization.DataContract()]
    public enum BT_ST_Wartezeiterlass
    {

        /// <summary>
        /// Nein_0 is 0 and the numbers stay consecutive through Befreiungsversicherung_5 at 5, so
        /// up to there each member's number equals its code.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="0")]
        Nein_0,

        [System.Runtime.Serialization.EnumMember(Value="1")]
        UebertrittAusZALRORIX_1,

        [System.Runtime.Serialization.EnumMember(Value="2")]
        AerztlicheUntersuchung_2,

        [System.Runtime.Serialization.EnumMember(Value="3")]
        Kindernachversicherung_3,

        [System.Runtime.Serialization.EnumMember(Value="4")]
        Ehegattennachversicherung_4,

        [System.Runtime.Serialization.EnumMember(Value="5")]
        Befreiungsversicherung_5,

        /// <summary>
        /// Sonstiges_9 is 6 although its wire string is 9. Casting the integer 9 gives a value with
        /// no named member and no EnumMember string, which DataContractSerializer cannot write.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="9")]
        Sonstiges_9,
    }

    /// <summary>
    /// The first twelve members have two-digit wire codes with leading zeros. After them come
    /// members whose wire strings are word-like texts.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "ST_Werteinheit", Namespace = "http://www.bipro.net/namespace/datentypen")]
    [System.Serializable]
    [System.Runtime.Serialization.DataContract()]
    public enum BT_ST_Werteinheit
    {

        /// <summary>
        /// Stueck_01 is written as 01, keeping its leading zero in the string, while its numeric
        /// value is 0. Prozent_10 is 1, and PSPferdestaerke_71 is 11.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="01")]
        Stueck_01,

        [System.Runtime.Serialization.EnumMember(Value="10")]
        Prozent_10,

        [System.Runtime.Serialization.EnumMember(Value="11")]
        Promille_11,

        [System.Runtime.Serialization.EnumMember(Value="20")]
        WaehrungGemWaehrungsschluessel_20,

        /// <summary>
        /// Mark1914_21 is 4; the 1914 and the 21 are only part of its name and string.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="21")]
        Mark1914_21,

        [System.Runtime.Serialization.EnumMember(Value="40")]
        Qm_40,

        [System.Runtime.Serialization.EnumMember(Value="50")]
        Liter_50,

        [System.Runtime.Serialization.EnumMember(Value="51")]
        Ccm_51,

        [System.Runtime.Serialization.EnumMember(Value="60")]
        Tage_60,

        [System.Runtime.Serialization.EnumMember(Value="62")]
        Jahre_62,

        [System.Runtime.Serialization.EnumMember(Value="70")]
        KWKilowatt_70,

        [System.Runtime.Serialization.EnumMember(Value="71")]
        PSPferdestaerke_71,
        /// <summary>
        /// From Auszahlung (12) through EURO (29), each wire string equals the member name, so
        /// XmlSerializer and DataContractSerializer write the same text for these members.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Auszahlung")]
        Auszahlung,
        [System.Runtime.Serialization.EnumMember(Value="EinmalEinheit")]
        EinmalEinheit,
        [System.Runtime.Serialization.EnumMember(Value="EuroMonatlich")]
        EuroMonatlich,
        [System.Runtime.Serialization.EnumMember(Value="L_1")]
        L_1,
        [System.Runtime.Serialization.EnumMember(Value="L_3")]
        L_3,
        [System.Runtime.Serialization.EnumMember(Value="Papierkorb")]
        Papierkorb,
        [System.Runtime.Serialization.EnumMember(Value="VertragswaehrungProJahr")]
        VertragswaehrungProJahr,
        [System.Runtime.Serialization.EnumMember(Value="Auszahlungsbetrag_3_P")]
        Auszahlungsbetrag_3_P,
        [System.Runtime.Serialization.EnumMember(Value="PromilleAbsolut")]
        PromilleAbsolut,
        [System.Runtime.Serialization.EnumMember(Value="ProzentLebensOrsvRente")]
        ProzentLebensOrsvRente,
        [System.Runtime.Serialization.EnumMember(Value="ProzentProrata")]
        ProzentProrata,
        /// <summary>
        /// Waehrung (23) is a separate value from WaehrungGemWaehrungsschluessel_20 (3), which is
        /// written as 20.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Waehrung")]
        Waehrung,
        [System.Runtime.Serialization.EnumMember(Value="Zinssatz_1_P")]
        Zinssatz_1_P,
        [System.Runtime.Serialization.EnumMember(Value="monatlich")]
        monatlich,
        [System.Runtime.Serialization.EnumMember(Value="Wert")]
        Wert,
        [System.Runtime.Serialization.EnumMember(Value="PositiverBetrag")]
        PositiverBetrag,
        [System.Runtime.Serialization.EnumMember(Value="Prozent_der_gewaehlten_Rente")]
        Prozent_der_gewaehlten_Rente,
        /// <summary>
        /// EURO is 29, the last implicit value before the pin below, and it has no link to Euro_EUR
        /// or Euro in the currency enum.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="EURO")]
        EURO,
        /// <summary>
        /// MON is pinned to 35 and Tagessatz follows at 36, leaving 30 to 34 unused after EURO
        /// (29). Neither member has an EnumMember attribute, so neither is part of the data
        /// contract: DataContractSerializer rejects them, while XmlSerializer still writes their
        /// names. A sixth member added above MON would also get 35 and collide with it numerically.
        /// </summary>
        MON = 35,
        Tagessatz,
    }

    /// <summary>
    /// Follows the same position-based numbering as the enums above.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "ST_Wohneigentum", Namespace = "http://www.bipro.net/namespace/datentypen")]
    [System.Serializable]
    [System.Runtime.Serialization.DataContract()]
    public enum BT_ST_Wohneigentum
    {

        /// <summary>
        /// Wire codes run from 1 to 7 while numeric values run from 0 to 6, so each member's number
        /// is one less than its code. ReihenhausDoppelhaushaelfte_7 is 6, and casting the integer 7
        /// gives an undefined value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="1")]
        SelbstgenutzesEinZweifamilienhaus_1,

        [System.Runtime.Serialization.EnumMember(Value="2")]
        Mehrfamilienhaus_2,

        [System.Runtime.Serialization.EnumMember(Value="3")]
        Eigentumswohnung_3,

        [System.Runtime.Serialization.EnumMember(Value="4")]
        Sonstiges_4,

        [System.Runtime.Serialization.EnumMember(Value="5")]
        KeinWohneigentum_5,

        [System.Runtime.Serialization.EnumMember(Value="6")]
        FremdgenutzesEinZweifamilienhaus_6,

        [System.Runtime.Serialization.EnumMember(Value="7")]
        ReihenhausDoppelhaushaelfte_7,
    }

    /// <summary>
    /// The coded members are declared out of code order, so their numbers do not follow their
    /// codes.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "ST_Zahlungsart", Namespace = "http://www.bipro.net/namespace/datentypen")]
    [System.Serializable]
    [System.Runtime.Serialization.DataContract()]
    public enum BT_ST_Zahlungsart
    {

        /// <summary>
        /// Dauerauftrag_3 is 0, Depot_4 1, Gehaltsabzug_5 2, Sonstige_9 3, Lastschrift_1 4 and
        /// RechnungUeberweisung_2 5. So (BT_ST_Zahlungsart)1 is Depot_4, not Lastschrift_1; a code
        /// can only be matched to its member through the EnumMember string.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="3")]
        Dauerauftrag_3,

        [System.Runtime.Serialization.EnumMember(Value="4")]
        Depot_4,

        [System.Runtime.Serialization.EnumMember(Value="5")]
        Gehaltsabzug_5,

        [System.Runtime.Serialization.EnumMember(Value="9")]
        Sonstige_9,

        [System.Runtime.Serialization.EnumMember(Value="1")]
        Lastschrift_1,

        [System.Runtime.Serialization.EnumMember(Value="2")]
        RechnungUeberweisung_2,

        /// <summary>
        /// Item6 (6) and Item7 (7) are the only members whose number equals their code. That holds
        /// only because exactly six members come before them.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="6")]
        Item6,
        [System.Runtime.Serialization.EnumMember(Value="7")]
        Item7,

        /// <summary>
        /// From Agenturinkasso (8) to the end of this enum, each wire string equals the member
        /// name.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Agenturinkasso")]
        Agenturinkasso,
        [System.Runtime.Serialization.EnumMember(Value="ZentralInkasso")]
        ZentralInkasso,

        [System.Runtime.Serialization.EnumMember(Value="durch_Versicherungsnehmer")]
        durch_Versicherungsnehmer,
        [System.Runtime.Serialization.EnumMember(Value="einmalPNA")]
        einmalPNA,
        [System.Runtime.Serialization.EnumMember(Value="EE")]
        EE,
        [System.Runtime.Serialization.EnumMember(Value="Bankbeitrag")]
        Bankbeitrag,
        [System.Runtime.Serialization.EnumMember(Value="DirektzahlungMitErmaechtigung")]
        DirektzahlungMitErmaechtigung,
        [System.Runtime.Serialization.EnumMember(Value="UeberweisungPerSEPA")]
        UeberweisungPerSEPA,
        [System.Runtime.Serialization.EnumMember(Value="ffnKontobelastungsverfahren")]
        ffnKontobelastungsverfahren,
        [System.Runtime.Serialization.EnumMember(Value="Gutschrift")]
        Gutschrift,
        [System.Runtime.Serialization.EnumMember(Value="Barzahlung")]
        Barzahlung,
        [System.Runtime.Serialization.EnumMember(Value="SEPALastschrift")]
        SEPALastschrift,
        [System.Runtime.Serialization.EnumMember(Value="BarUeberweisung")]
        BarUeberweisung,
        [System.Runtime.Serialization.EnumMember(Value="Inkasso")]
        Inkasso,
        /// <summary>
        /// Bankeinzug is 22.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Bankeinzug")]
        Bankeinzug,
        [System.Runtime.Serialization.EnumMember(Value="Bareinzahlung")]
        Bareinzahlung,
        [System.Runtime.Serialization.EnumMember(Value="ZA_Ervertrag")]
        ZA_Ervertrag,
        /// <summary>
        /// Bankeinzug_5 (25) is written as Bankeinzug_5, while the bare string 5 belongs to
        /// Gehaltsabzug_5 (2). In the same way, Einzugsermaechtigung_4 (26) is separate from
        /// Depot_4 (1), whose string is 4.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Bankeinzug_5")]
        Bankeinzug_5,
        [System.Runtime.Serialization.EnumMember(Value="Einzugsermaechtigung_4")]
        Einzugsermaechtigung_4,
        /// <summary>
        /// As the last member, this takes 27; adding members below it keeps every earlier value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "LeistungDurchDritterSEPALastschrift")]
        LeistungDurchDritterSEPALastschrift,
    }

    /// <summary>
    /// This enum has the most members in the file, and two pinned members near its end.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "ST_Zahlungsweise", Namespace = "http://www.bipro.net/namespace/datentypen")]
    [System.Serializable]
    [System.Runtime.Serialization.DataContract()]
    public enum BT_ST_Zahlungsweise
    {

        /// <summary>
        /// Jaehrlich_1 is 0, Halbjaehrlich_2 1, Vierteljaehrlich_4 2, Sonstiges_5 3, Einmalig_6 4,
        /// Monatlich_8 5 and Beitragsfrei_9 6. So no coded member here has its code as its number.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="1")]
        Jaehrlich_1,

        [System.Runtime.Serialization.EnumMember(Value="2")]
        Halbjaehrlich_2,

        [System.Runtime.Serialization.EnumMember(Value="4")]
        Vierteljaehrlich_4,

        [System.Runtime.Serialization.EnumMember(Value="5")]
        Sonstiges_5,

        [System.Runtime.Serialization.EnumMember(Value="6")]
        Einmalig_6,

        [System.Runtime.Serialization.EnumMember(Value="8")]
        Monatlich_8,

        [System.Runtime.Serialization.EnumMember(Value="9")]
        Beitragsfrei_9,

        /// <summary>
        /// From unterjhrg (7) through Kapitalwahlrecht, each wire string equals the member name.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="unterjhrg")]
        unterjhrg,

        [System.Runtime.Serialization.EnumMember(Value="Brutto")]
        Brutto,
        [System.Runtime.Serialization.EnumMember(Value="BruttoLohn")]
        BruttoLohn,
        [System.Runtime.Serialization.EnumMember(Value="UeberJahreHinweg")]
        UeberJahreHinweg,
        [System.Runtime.Serialization.EnumMember(Value="nicht_in_Arrays_enthalten_4")]
        nicht_in_Arrays_enthalten_4,
        [System.Runtime.Serialization.EnumMember(Value="Entfaellt")]
        Entfaellt,
        [System.Runtime.Serialization.EnumMember(Value="L_Keine")]
        L_Keine,
        [System.Runtime.Serialization.EnumMember(Value="Selbstzahlung")]
        Selbstzahlung,
        [System.Runtime.Serialization.EnumMember(Value="VertragswaehrungProHalbjahr")]
        VertragswaehrungProHalbjahr,
        [System.Runtime.Serialization.EnumMember(Value="VertragswaehrungProJahr")]
        VertragswaehrungProJahr,
        [System.Runtime.Serialization.EnumMember(Value="VertragswaehrungProMonat")]
        VertragswaehrungProMonat,
        [System.Runtime.Serialization.EnumMember(Value="VertragswaehrungProVierteljahr")]
        VertragswaehrungProVierteljahr,
        [System.Runtime.Serialization.EnumMember(Value="Zweimonatlich")]
        Zweimonatlich,
        /// <summary>
        /// Jaehrlich_5 (20) is a separate value from Jaehrlich_1 (0). Its string, Jaehrlich_5, does
        /// not clash with Sonstiges_5, whose string is 5. Monatlich_5 (50) relates to Monatlich_8
        /// (5) in the same way.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Jaehrlich_5")]
        Jaehrlich_5,
        [System.Runtime.Serialization.EnumMember(Value="Rente")]
        Rente,
        [System.Runtime.Serialization.EnumMember(Value="Gewichtung_09")]
        Gewichtung_09,
        [System.Runtime.Serialization.EnumMember(Value="Taeglich")]
        Taeglich,
        [System.Runtime.Serialization.EnumMember(Value="_4_Fraktioniert")]
        _4_Fraktioniert,
        /// <summary>
        /// Taeglich (23) and taeglich (25) differ only in case, both as C# names and as wire
        /// strings. They are two distinct values, and a case-insensitive Enum.Parse cannot tell
        /// them apart.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "taeglich")]
        taeglich,
        [System.Runtime.Serialization.EnumMember(Value="Beitragspflichtige_Bonusrente")]
        Beitragspflichtige_Bonusrente,
        [System.Runtime.Serialization.EnumMember(Value="Einzahlung_04")]
        Einzahlung_04,
        [System.Runtime.Serialization.EnumMember(Value="JaehrlichNachschuessig")]
        JaehrlichNachschuessig,
        [System.Runtime.Serialization.EnumMember(Value="JaehrlichSpeziell")]
        JaehrlichSpeziell,
        [System.Runtime.Serialization.EnumMember(Value="MonatlichUeberweisung")]
        MonatlichUeberweisung,
        [System.Runtime.Serialization.EnumMember(Value="Ohne_05")]
        Ohne_05,
        [System.Runtime.Serialization.EnumMember(Value="Sofortleistung_5")]
        Sofortleistung_5,
        /// <summary>
        /// Unknown is 33, an ordinary member with no special role in the enum.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Unknown")]
        Unknown,
        [System.Runtime.Serialization.EnumMember(Value="V_2_Jahrlich")]
        V_2_Jahrlich,
        [System.Runtime.Serialization.EnumMember(Value="V_4_Jahrlich")]
        V_4_Jahrlich,
        [System.Runtime.Serialization.EnumMember(Value="monatlichErgaenzend_05")]
        monatlichErgaenzend_05,
        [System.Runtime.Serialization.EnumMember(Value="r")]
        r,
        [System.Runtime.Serialization.EnumMember(Value="Laufend")]
        Laufend,
        /// <summary>
        /// This member's name and wire string contain the non-ASCII letter ä, so XML holding it has
        /// to use an encoding that carries that letter. Its value is 39.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Lebenslängliche_leistung_nach_Erreichen_des_Alters")]
        Lebenslängliche_leistung_nach_Erreichen_des_Alters,
        [System.Runtime.Serialization.EnumMember(Value="Modalbeitrag")]
        Modalbeitrag,
        [System.Runtime.Serialization.EnumMember(Value="Monatstakt")]
        Monatstakt,
        [System.Runtime.Serialization.EnumMember(Value="PraemienHoechsterTart")]
        PraemienHoechsterTart,
        [System.Runtime.Serialization.EnumMember(Value="VerzichtBetrag")]
        VerzichtBetrag,
        [System.Runtime.Serialization.EnumMember(Value = "EinmalzahlungMitArrondierung")]
        EinmalzahlungMitArrondierung,
        [System.Runtime.Serialization.EnumMember(Value = "InFormEinerBetragsrente")]
        InFormEinerBetragsrente,
        [System.Runtime.Serialization.EnumMember(Value = "KapitalLeben")]
        KapitalLeben,
        [System.Runtime.Serialization.EnumMember(Value = "Kapitalauszahlung")]
        Kapitalauszahlung,
        [System.Runtime.Serialization.EnumMember(Value = "Kapitalzahlung")]
        Kapitalzahlung,
        [System.Runtime.Serialization.EnumMember(Value = "LebenslangeRente")]
        LebenslangeRente,
        [System.Runtime.Serialization.EnumMember(Value = "Monatlich_5")]
        Monatlich_5,
        [System.Runtime.Serialization.EnumMember(Value = "Monatsleistung")]
        Monatsleistung,
        [System.Runtime.Serialization.EnumMember(Value = "RenteFrei")]
        RenteFrei,
        [System.Runtime.Serialization.EnumMember(Value="Altbeitrag")]
        Altbeitrag,
        [System.Runtime.Serialization.EnumMember(Value = "F")]
        F,
        [System.Runtime.Serialization.EnumMember(Value = "MonatlichZahlweiseNachschuessig")]
        MonatlichZahlweiseNachschuessig,
        [System.Runtime.Serialization.EnumMember(Value = "zweiwo")]
        zweiwo,
        [System.Runtime.Serialization.EnumMember(Value = "Endfaellig")]
        Endfaellig,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "Undefiniert")]
        Undefiniert,
        [System.Runtime.Serialization.EnumMember(Value = "TARIF")]
        TARIF,
        [System.Runtime.Serialization.EnumMember(Value = "Tarifoptimierung")]
        Tarifoptimierung,
        /// <summary>
        /// Kapitalwahlrecht takes 61, the last implicit value before the pin below.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Kapitalwahlrecht")]
        Kapitalwahlrecht,
        /// <summary>
        /// IUE is pinned to 63, so _0 is 64 and unbekannt_Abbuchung is 65, leaving 62 unused; _0 is
        /// the number 64, not 0. A second member added above IUE would also get 63. None of these
        /// three has an EnumMember attribute, so DataContractSerializer rejects them, while
        /// XmlSerializer writes their names.
        /// </summary>
        IUE = 63,
        _0,
        unbekannt_Abbuchung,
    }

    /// <summary>
    /// No member of this enum is pinned, so every value comes from its position.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "ST_Zusageform", Namespace = "http://www.bipro.net/namespace/datentypen")]
    [System.Serializable]
    [System.Runtime.Serialization.DataContract()]
    public enum BT_ST_Zusageform
    {

        /// <summary>
        /// BeitragszusageMitMindestleistung_01 is 0 and Beitragsorientierte_02 is 1. Their strings
        /// keep the leading zero, as 01 and 02.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="01")]
        BeitragszusageMitMindestleistung_01,

        [System.Runtime.Serialization.EnumMember(Value="02")]
        Beitragsorientierte_02,
        /// <summary>
        /// From DvMitAuslagRaldator (2) to the end of this enum, each wire string equals the member
        /// name.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="DvMitAuslagRaldator")]
        DvMitAuslagRaldator,
        [System.Runtime.Serialization.EnumMember(Value="Leistungszusage")]
        Leistungszusage,
        /// <summary>
        /// Beitragsorientiert (4) and Beitragsorientierte_02 (1) are distinct values: the first is
        /// written as its name, the second as 02.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Beitragsorientiert")]
        Beitragsorientiert,
        [System.Runtime.Serialization.EnumMember(Value="Beitragsorientierteleistungszusage")]
        Beitragsorientierteleistungszusage,
        [System.Runtime.Serialization.EnumMember(Value="Beitragszusage")]
        Beitragszusage,
        [System.Runtime.Serialization.EnumMember(Value="Kann")]
        Kann,
        [System.Runtime.Serialization.EnumMember(Value="Soll")]
        Soll,
        [System.Runtime.Serialization.EnumMember(Value="LeistungszusageRaldator")]
        LeistungszusageRaldator,
        [System.Runtime.Serialization.EnumMember(Value="ReineUeberschussrente")]
        ReineUeberschussrente,
        [System.Runtime.Serialization.EnumMember(Value="beitragsorientiertendgehalt")]
        beitragsorientiertendgehalt,
        [System.Runtime.Serialization.EnumMember(Value="zusage")]
        zusage,
        [System.Runtime.Serialization.EnumMember(Value="zusage_zml")]
        zusage_zml,
        [System.Runtime.Serialization.EnumMember(Value="Sonderausgabenabzug_1")]
        Sonderausgabenabzug_1,
        /// <summary>
        /// Steuerliche_Foerderung_0 is 15, not 0, and Sonderausgabenabzug_1 is 14; the suffixes are
        /// only part of the names and strings.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Steuerliche_Foerderung_0")]
        Steuerliche_Foerderung_0,
        [System.Runtime.Serialization.EnumMember(Value="Direktzusage")]
        Direktzusage,
        [System.Runtime.Serialization.EnumMember(Value="DirektzusageMindestleistung")]
        DirektzusageMindestleistung,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "Endgehalt")]
        Endgehalt,
        /// <summary>
        /// leistungsorientierteGehaltsumwandlung is the last member, at 19, so adding members below
        /// it keeps every earlier number.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "leistungsorientierteGehaltsumwandlung")]
        leistungsorientierteGehaltsumwandlung,
    }
}
