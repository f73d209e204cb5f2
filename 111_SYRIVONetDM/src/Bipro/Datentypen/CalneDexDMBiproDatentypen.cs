/*
 * Defines the closed value sets for BiPRO data-type fields, one enum per XML simple type, with the
 * wire text of each member set by attributes. DataContractSerializer writes a member as its
 * EnumMember Value string. XmlSerializer ignores EnumMember and, as no XmlEnum attributes are
 * present, writes the member name under the XmlType name instead. A member's numeric value is its
 * position unless it is set explicitly, so it often differs from the code in its name or wire
 * string. The types hold no state and call nothing, so stored integers and exchanged XML depend
 * only on the member order and strings kept here.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen {
    /// <summary>
    /// The two serializers see different type names as well as different values. The
    /// DataContractAttribute has no Name or Namespace, so the contract is named
    /// BT_ST_JaNeinKeineAntwort in a namespace derived from the CLR namespace, while XmlSerializer
    /// uses ST_JaNeinKeineAntwort in the BiPRO namespace. For values, DataContractSerializer sends
    /// "0", "1" and "2", while XmlSerializer sends Ja_0, Nein_1 and KeineAntwort_2.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_JaNeinKeineAntwort", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_JaNeinKeineAntwort {
        
        /// <summary>
        /// Here the implicit numbers happen to match the wire codes (Ja_0 = 0, Nein_1 = 1,
        /// KeineAntwort_2 = 2). Because an enum defaults to 0, a field of this type that was never
        /// assigned reads as Ja_0, not as KeineAntwort_2.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="0")]
        Ja_0,
        
        [System.Runtime.Serialization.EnumMember(Value="1")]
        Nein_1,
        
        [System.Runtime.Serialization.EnumMember(Value="2")]
        KeineAntwort_2,
    }
    
    /// <summary>
    /// Each wire code is a short letter code that also ends the member name, so
    /// DataContractSerializer writes the suffix and XmlSerializer the whole name. For example,
    /// AmtlichesSaisonkennzeichen_ZS is written as "ZS" or as "AmtlichesSaisonkennzeichen_ZS".
    /// Numbers follow position: Kurzzeitkennzeichen_RK = 0 (also the default of an unset field),
    /// AmtlichesKennzeichen_Z = 3, RotesKennzeichen_R = 8.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_Kennzeichenart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Kennzeichenart {
        
        [System.Runtime.Serialization.EnumMember(Value="RK")]
        Kurzzeitkennzeichen_RK,
        
        [System.Runtime.Serialization.EnumMember(Value="V")]
        Versicherungskennzeichen_V,
        
        [System.Runtime.Serialization.EnumMember(Value="VR")]
        RotesVersicherungskennzeichen_VR,
        
        [System.Runtime.Serialization.EnumMember(Value="Z")]
        AmtlichesKennzeichen_Z,
        
        [System.Runtime.Serialization.EnumMember(Value="ZS")]
        AmtlichesSaisonkennzeichen_ZS,
        
        [System.Runtime.Serialization.EnumMember(Value="A")]
        Ausfuhrkennzeichen_A,
        
        [System.Runtime.Serialization.EnumMember(Value="B")]
        Behoerdenkennzeichen_B,
        
        [System.Runtime.Serialization.EnumMember(Value="BS")]
        BehoerdlichesSaisonkennzeichen_BS,
        
        [System.Runtime.Serialization.EnumMember(Value="R")]
        RotesKennzeichen_R,

        /// <summary>
        /// The last two members use their own names as wire strings, so both serializers write the
        /// same text for them. They take numbers 9 and 10, after the letter-coded members. Any
        /// member inserted above them would shift those numbers.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Oldtimerkennzeichen")]
        Oldtimerkennzeichen,
        [System.Runtime.Serialization.EnumMember(Value="ZeitkennzeichenMarkeSchild")]
        ZeitkennzeichenMarkeSchild,
    }
    
    /// <summary>
    /// The first fourteen members carry two-digit codes "10" to "62" as wire strings, but their
    /// numbers are positions 0 to 13. For example, Telefax_40 is 5 and Website_60 is 11. Casting a
    /// wire code to this enum therefore picks the wrong member or none: (BT_ST_Kommunikationstyp)30
    /// is M, not TelefonnummerMobil_30, and 40 matches no member at all. Converting a code needs
    /// the wire string or a lookup.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_Kommunikationstyp", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Kommunikationstyp {
        
        [System.Runtime.Serialization.EnumMember(Value="10")]
        TelefonnummerPrivat_10,
        
        [System.Runtime.Serialization.EnumMember(Value="20")]
        TelefonnummerGeschaeftlich_20,
        
        [System.Runtime.Serialization.EnumMember(Value="30")]
        TelefonnummerMobil_30,
        
        [System.Runtime.Serialization.EnumMember(Value="31")]
        TelefonnummerMobilPrivat_31,
        
        /// <summary>
        /// TelefonnummerMobil_30 and TelefonnummerMobil_32 share a base name but are separate
        /// members, with wire strings "30" and "32" and numbers 2 and 4. A test for either name has
        /// to check both members.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="32")]
        TelefonnummerMobil_32,
        
        [System.Runtime.Serialization.EnumMember(Value="40")]
        Telefax_40,
        
        [System.Runtime.Serialization.EnumMember(Value="41")]
        TelefaxPrivat_41,
        
        [System.Runtime.Serialization.EnumMember(Value="42")]
        TelefaxGeschaeftlich_42,
        
        [System.Runtime.Serialization.EnumMember(Value="50")]
        EMail_50,
        
        [System.Runtime.Serialization.EnumMember(Value="51")]
        EMailPrivat_51,
        
        [System.Runtime.Serialization.EnumMember(Value="52")]
        EMailGeschaeftlich_52,
        
        [System.Runtime.Serialization.EnumMember(Value="60")]
        Website_60,
        
        [System.Runtime.Serialization.EnumMember(Value="61")]
        WebsitePrivat_61,
        
        [System.Runtime.Serialization.EnumMember(Value="62")]
        WebsiteGeschaeftlich_62,

        /// <summary>
        /// From Mobil_Fax on, each wire string equals its member name, so both serializers agree,
        /// and the numbers run on from 14 (Mobil_Fax) to 33 (URI_WWW). Several pairs read alike but
        /// stay distinct members with distinct wire strings and numbers: Mobil_Fax and FaxMobil (14
        /// and 15), Telefon_Fax_2 (19) and Telefax_40 (5), TelefonPrivat_2 (31) and
        /// TelefonnummerPrivat_10 (0).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Mobil_Fax")]
        Mobil_Fax,

        [System.Runtime.Serialization.EnumMember(Value="FaxMobil")]
        FaxMobil,
        [System.Runtime.Serialization.EnumMember(Value="Privat")]
        Privat,
        [System.Runtime.Serialization.EnumMember(Value="Telefon")]
        Telefon,
        [System.Runtime.Serialization.EnumMember(Value="GeschaeftlichPrivat")]
        GeschaeftlichPrivat,
        [System.Runtime.Serialization.EnumMember(Value="Telefon_Fax_2")]
        Telefon_Fax_2,
        [System.Runtime.Serialization.EnumMember(Value="Telefon_Weitere")]
        Telefon_Weitere,
        /// <summary>
        /// Matching of wire strings is exact. "Unbekannt" is accepted here only with a capital U,
        /// while BT_ST_Nutzerkreis expects "unbekannt" in lower case.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Unbekannt")]
        Unbekannt,
        [System.Runtime.Serialization.EnumMember(Value="VpnTelefon")]
        VpnTelefon,
        [System.Runtime.Serialization.EnumMember(Value="WAP")]
        WAP,
        [System.Runtime.Serialization.EnumMember(Value="WeitereTelefonnummer")]
        WeitereTelefonnummer,
        [System.Runtime.Serialization.EnumMember(Value="Auto")]
        Auto,
        [System.Runtime.Serialization.EnumMember(Value="DirektErreichbar")]
        DirektErreichbar,
        [System.Runtime.Serialization.EnumMember(Value="Geschaeftlich")]
        Geschaeftlich,
        [System.Runtime.Serialization.EnumMember(Value="Satelit")]
        Satelit,
        [System.Runtime.Serialization.EnumMember(Value="gesetzlTelefon")]
        gesetzlTelefon,
        [System.Runtime.Serialization.EnumMember(Value="M")]
        M,
        [System.Runtime.Serialization.EnumMember(Value="TelefonPrivat_2")]
        TelefonPrivat_2,
        /// <summary>
        /// The spaces around "=" in these last two attributes change nothing. TelefonGeschaeftlich
        /// (32) is separate from TelefonnummerGeschaeftlich_20 (1), and URI_WWW (33) is separate
        /// from Website_60 (11). Incoming "TelefonGeschaeftlich" never yields the coded member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "TelefonGeschaeftlich")]
        TelefonGeschaeftlich,
        [System.Runtime.Serialization.EnumMember(Value = "URI_WWW")]
        URI_WWW,
    }
    
    /// <summary>
    /// The implicit numbers are ZIP_ZIP = 0, KeineKomprimierung_KEINE = 1 and STRING = 2, with
    /// unkomprimiert set explicitly below. Because an enum defaults to 0, a field of this type that
    /// was never assigned reads as ZIP_ZIP, not as KeineKomprimierung_KEINE.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_Komprimierungstyp", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Komprimierungstyp {
        
        [System.Runtime.Serialization.EnumMember(Value="ZIP")]
        ZIP_ZIP,
        
        [System.Runtime.Serialization.EnumMember(Value="KEINE")]
        KeineKomprimierung_KEINE,

        /// <summary>
        /// The data are carried as they are (e.g. a PDF decoded from Base64), not compressed.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="STRING")]
        STRING,
        /// <summary>
        /// unkomprimiert is pinned to 3, one past STRING's implicit 2, so no two members share a
        /// number. It has no EnumMember attribute, which leaves it outside the data contract:
        /// DataContractSerializer cannot write or read it. XmlSerializer writes it as
        /// "unkomprimiert", and a cast from 3 yields it.
        /// </summary>
        unkomprimiert = 3,
    }
    
    /// <summary>
    /// The first 186 members, Mehrstaaten_997 through Jugoslawien_YU, end in their wire code: a
    /// letter code or a three-digit number. Their numbers are their positions 0 to 185, so
    /// Mehrstaaten_997 is 0, Belgien_B is 10 and Deutschland_D is 37. Inserting or removing a
    /// member anywhere in this list renumbers every member after it.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_Laenderkennzeichen", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Laenderkennzeichen {
        
        /// <summary>
        /// "997", "998" and "999" are strings on the wire, not the enum's numbers. Mehrstaaten_997
        /// is 0, and is also the value of an unassigned field. A cast from 997 gives no defined
        /// member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="997")]
        Mehrstaaten_997,
        
        [System.Runtime.Serialization.EnumMember(Value="998")]
        Sonstige_998,
        
        [System.Runtime.Serialization.EnumMember(Value="999")]
        Unbekannt_999,
        
        [System.Runtime.Serialization.EnumMember(Value="A")]
        Oesterreich_A,
        
        [System.Runtime.Serialization.EnumMember(Value="AFG")]
        Afghanistan_AFG,
        
        [System.Runtime.Serialization.EnumMember(Value="AL")]
        Albanien_AL,
        
        [System.Runtime.Serialization.EnumMember(Value="AND")]
        Andorra_AND,
        
        [System.Runtime.Serialization.EnumMember(Value="AM")]
        Armenien_AM,
        
        [System.Runtime.Serialization.EnumMember(Value="AUS")]
        Australien_AUS,
        
        [System.Runtime.Serialization.EnumMember(Value="AZ")]
        Aserbaidschan_AZ,
        
        [System.Runtime.Serialization.EnumMember(Value="B")]
        Belgien_B,
        
        [System.Runtime.Serialization.EnumMember(Value="BD")]
        Bangladesch_BD,
        
        [System.Runtime.Serialization.EnumMember(Value="BDS")]
        Barbados_BDS,
        
        [System.Runtime.Serialization.EnumMember(Value="BF")]
        BurkinaFaso_BF,
        
        [System.Runtime.Serialization.EnumMember(Value="BG")]
        Bulgarien_BG,
        
        [System.Runtime.Serialization.EnumMember(Value="BIH")]
        BosnienUndHerzegowina_BIH,
        
        [System.Runtime.Serialization.EnumMember(Value="DY")]
        Benin_DY,
        
        [System.Runtime.Serialization.EnumMember(Value="BOL")]
        Bolivien_BOL,
        
        [System.Runtime.Serialization.EnumMember(Value="BR")]
        Brasilien_BR,
        
        [System.Runtime.Serialization.EnumMember(Value="BRN")]
        Bahrain_BRN,
        
        [System.Runtime.Serialization.EnumMember(Value="BRU")]
        Brunei_BRU,
        
        [System.Runtime.Serialization.EnumMember(Value="BS")]
        Bahamas_BS,
        
        [System.Runtime.Serialization.EnumMember(Value="BY")]
        Weissrussland_BY,
        
        [System.Runtime.Serialization.EnumMember(Value="BH")]
        Belize_BH,
        
        [System.Runtime.Serialization.EnumMember(Value="BW")]
        Botswana_BW,
        
        [System.Runtime.Serialization.EnumMember(Value="BVI")]
        Jungferninseln_BVI,
        
        [System.Runtime.Serialization.EnumMember(Value="CU")]
        Kuba_CU,
        
        [System.Runtime.Serialization.EnumMember(Value="CAM")]
        Kamerun_CAM,
        
        [System.Runtime.Serialization.EnumMember(Value="CDN")]
        Kanada_CDN,
        
        [System.Runtime.Serialization.EnumMember(Value="ZRE")]
        DemokratischeRepublik_ZRE,
        
        [System.Runtime.Serialization.EnumMember(Value="CH")]
        Schweiz_CH,
        
        [System.Runtime.Serialization.EnumMember(Value="CI")]
        Elfenbeinkueste_CI,
        
        [System.Runtime.Serialization.EnumMember(Value="CL")]
        SriLanka_CL,
        
        [System.Runtime.Serialization.EnumMember(Value="CO")]
        Kolumbien_CO,
        
        [System.Runtime.Serialization.EnumMember(Value="CR")]
        CostaRica_CR,
        
        [System.Runtime.Serialization.EnumMember(Value="CY")]
        Zypern_CY,
        
        [System.Runtime.Serialization.EnumMember(Value="CZ")]
        Tschechien_CZ,
        
        [System.Runtime.Serialization.EnumMember(Value="D")]
        Deutschland_D,
        
        [System.Runtime.Serialization.EnumMember(Value="DK")]
        Daenemark_DK,
        
        [System.Runtime.Serialization.EnumMember(Value="DOM")]
        DominikanischeRepublik_DOM,
        
        [System.Runtime.Serialization.EnumMember(Value="DZ")]
        Algerien_DZ,
        
        [System.Runtime.Serialization.EnumMember(Value="E")]
        Spanien_E,
        
        [System.Runtime.Serialization.EnumMember(Value="EAK")]
        Kenia_EAK,
        
        [System.Runtime.Serialization.EnumMember(Value="EAT")]
        Tansania_EAT,
        
        [System.Runtime.Serialization.EnumMember(Value="EAZ")]
        Sansibar_EAZ,
        
        [System.Runtime.Serialization.EnumMember(Value="EAU")]
        Uganda_EAU,
        
        [System.Runtime.Serialization.EnumMember(Value="EC")]
        Ecuador_EC,
        
        [System.Runtime.Serialization.EnumMember(Value="ER")]
        Eritrea_ER,
        
        [System.Runtime.Serialization.EnumMember(Value="ES")]
        ElSalvador_ES,
        
        [System.Runtime.Serialization.EnumMember(Value="EST")]
        Estland_EST,
        
        [System.Runtime.Serialization.EnumMember(Value="ET")]
        Aegypten_ET,
        
        [System.Runtime.Serialization.EnumMember(Value="ETH")]
        Aethiopien_ETH,
        
        [System.Runtime.Serialization.EnumMember(Value="F")]
        Frankreich_F,
        
        [System.Runtime.Serialization.EnumMember(Value="FIN")]
        Finnland_FIN,
        
        [System.Runtime.Serialization.EnumMember(Value="FJI")]
        Fidschi_FJI,
        
        [System.Runtime.Serialization.EnumMember(Value="FL")]
        Liechtenstein_FL,
        
        [System.Runtime.Serialization.EnumMember(Value="FR")]
        Faeroeer_FR,
        
        [System.Runtime.Serialization.EnumMember(Value="G")]
        Gabun_G,
        
        [System.Runtime.Serialization.EnumMember(Value="GB")]
        VereinigtesKoenigreich_GB,
        
        [System.Runtime.Serialization.EnumMember(Value="GBA")]
        Alderney_GBA,
        
        [System.Runtime.Serialization.EnumMember(Value="GBG")]
        Guernsey_GBG,
        
        [System.Runtime.Serialization.EnumMember(Value="GBJ")]
        Jersey_GBJ,
        
        [System.Runtime.Serialization.EnumMember(Value="GBM")]
        InselMan_GBM,
        
        [System.Runtime.Serialization.EnumMember(Value="GBZ")]
        Gibraltar_GBZ,
        
        [System.Runtime.Serialization.EnumMember(Value="GCA")]
        Guatemala_GCA,
        
        [System.Runtime.Serialization.EnumMember(Value="GE")]
        Georgien_GE,
        
        [System.Runtime.Serialization.EnumMember(Value="GH")]
        Ghana_GH,
        
        [System.Runtime.Serialization.EnumMember(Value="GR")]
        Griechenland_GR,
        
        [System.Runtime.Serialization.EnumMember(Value="GUY")]
        Guyana_GUY,
        
        [System.Runtime.Serialization.EnumMember(Value="H")]
        Ungarn_H,
        
        [System.Runtime.Serialization.EnumMember(Value="HR")]
        Kroatien_HR,
        
        [System.Runtime.Serialization.EnumMember(Value="HKJ")]
        Jordanien_HKJ,
        
        [System.Runtime.Serialization.EnumMember(Value="HN")]
        Honduras_HN,
        
        [System.Runtime.Serialization.EnumMember(Value="I")]
        Italien_I,
        
        [System.Runtime.Serialization.EnumMember(Value="IL")]
        Israel_IL,
        
        [System.Runtime.Serialization.EnumMember(Value="IND")]
        Indien_IND,
        
        [System.Runtime.Serialization.EnumMember(Value="IR")]
        Iran_IR,
        
        [System.Runtime.Serialization.EnumMember(Value="IRL")]
        Irland_IRL,
        
        [System.Runtime.Serialization.EnumMember(Value="IRQ")]
        Irak_IRQ,
        
        [System.Runtime.Serialization.EnumMember(Value="IS")]
        Island_IS,
        
        [System.Runtime.Serialization.EnumMember(Value="J")]
        Japan_J,
        
        [System.Runtime.Serialization.EnumMember(Value="JA")]
        Jamaika_JA,
        
        [System.Runtime.Serialization.EnumMember(Value="K")]
        Kambodscha_K,
        
        [System.Runtime.Serialization.EnumMember(Value="KP")]
        Nordkorea_KP,
        
        [System.Runtime.Serialization.EnumMember(Value="KS")]
        Kirgisistan_KS,
        
        [System.Runtime.Serialization.EnumMember(Value="KWT")]
        Kuwait_KWT,
        
        [System.Runtime.Serialization.EnumMember(Value="KZ")]
        Kasachstan_KZ,
        
        [System.Runtime.Serialization.EnumMember(Value="L")]
        Luxemburg_L,
        
        [System.Runtime.Serialization.EnumMember(Value="LAO")]
        Laos_LAO,
        
        [System.Runtime.Serialization.EnumMember(Value="LAR")]
        Libyen_LAR,
        
        [System.Runtime.Serialization.EnumMember(Value="LB")]
        Liberia_LB,
        
        [System.Runtime.Serialization.EnumMember(Value="LS")]
        Lesotho_LS,
        
        [System.Runtime.Serialization.EnumMember(Value="LT")]
        Litauen_LT,
        
        [System.Runtime.Serialization.EnumMember(Value="LV")]
        Lettland_LV,
        
        [System.Runtime.Serialization.EnumMember(Value="M")]
        Malta_M,
        
        [System.Runtime.Serialization.EnumMember(Value="MA")]
        Marokko_MA,
        
        [System.Runtime.Serialization.EnumMember(Value="MAL")]
        Malaysia_MAL,
        
        [System.Runtime.Serialization.EnumMember(Value="MC")]
        Monaco_MC,
        
        [System.Runtime.Serialization.EnumMember(Value="MD")]
        Moldawien_MD,
        
        [System.Runtime.Serialization.EnumMember(Value="MEX")]
        Mexiko_MEX,
        
        [System.Runtime.Serialization.EnumMember(Value="MGL")]
        Mongolei_MGL,
        
        [System.Runtime.Serialization.EnumMember(Value="MK")]
        Mazedonien_MK,
        
        [System.Runtime.Serialization.EnumMember(Value="MNE")]
        Montenegro_MNE,
        
        [System.Runtime.Serialization.EnumMember(Value="MOC")]
        Mosambik_MOC,
        
        [System.Runtime.Serialization.EnumMember(Value="MS")]
        Mauritius_MS,
        
        [System.Runtime.Serialization.EnumMember(Value="MW")]
        Malawi_MW,
        
        [System.Runtime.Serialization.EnumMember(Value="BUR")]
        Myanmar_BUR,
        
        [System.Runtime.Serialization.EnumMember(Value="N")]
        Norwegen_N,
        
        [System.Runtime.Serialization.EnumMember(Value="NA")]
        NiederlaendischeAntillen_NA,
        
        [System.Runtime.Serialization.EnumMember(Value="NAM")]
        Namibia_NAM,
        
        [System.Runtime.Serialization.EnumMember(Value="NAU")]
        Nauru_NAU,
        
        [System.Runtime.Serialization.EnumMember(Value="NEP")]
        Nepal_NEP,
        
        [System.Runtime.Serialization.EnumMember(Value="WAN")]
        Nigeria_WAN,
        
        [System.Runtime.Serialization.EnumMember(Value="NIC")]
        Nicaragua_NIC,
        
        [System.Runtime.Serialization.EnumMember(Value="NL")]
        Niederlande_NL,
        
        [System.Runtime.Serialization.EnumMember(Value="NZ")]
        Neuseeland_NZ,
        
        [System.Runtime.Serialization.EnumMember(Value="P")]
        Portugal_P,
        
        [System.Runtime.Serialization.EnumMember(Value="PA")]
        Panama_PA,
        
        [System.Runtime.Serialization.EnumMember(Value="PE")]
        Peru_PE,
        
        [System.Runtime.Serialization.EnumMember(Value="PK")]
        Pakistan_PK,
        
        [System.Runtime.Serialization.EnumMember(Value="PL")]
        Polen_PL,
        
        [System.Runtime.Serialization.EnumMember(Value="PNG")]
        PapuaNeuguinea_PNG,
        
        [System.Runtime.Serialization.EnumMember(Value="PY")]
        Paraguay_PY,
        
        [System.Runtime.Serialization.EnumMember(Value="Q")]
        Katar_Q,
        
        [System.Runtime.Serialization.EnumMember(Value="RA")]
        Argentinien_RA,
        
        [System.Runtime.Serialization.EnumMember(Value="RC")]
        RepublikChinaTaiwan_RC,
        
        [System.Runtime.Serialization.EnumMember(Value="RCA")]
        Zentralafrikanische_RCA,
        
        [System.Runtime.Serialization.EnumMember(Value="RCB")]
        RepublikKongo_RCB,
        
        [System.Runtime.Serialization.EnumMember(Value="RCH")]
        Chile_RCH,
        
        [System.Runtime.Serialization.EnumMember(Value="RG")]
        Guinea_RG,
        
        [System.Runtime.Serialization.EnumMember(Value="RH")]
        Haiti_RH,
        
        [System.Runtime.Serialization.EnumMember(Value="RI")]
        Indonesien_RI,
        
        [System.Runtime.Serialization.EnumMember(Value="RIM")]
        Mauretanien_RIM,
        
        [System.Runtime.Serialization.EnumMember(Value="RL")]
        Libanon_RL,
        
        [System.Runtime.Serialization.EnumMember(Value="RM")]
        Madagaskar_RM,
        
        [System.Runtime.Serialization.EnumMember(Value="RMM")]
        Mali_RMM,
        
        [System.Runtime.Serialization.EnumMember(Value="RN")]
        Niger_RN,
        
        [System.Runtime.Serialization.EnumMember(Value="ROK")]
        Suedkorea_ROK,
        
        [System.Runtime.Serialization.EnumMember(Value="RO")]
        Rumaenien_RO,
        
        [System.Runtime.Serialization.EnumMember(Value="ROU")]
        Uruguay_ROU,
        
        [System.Runtime.Serialization.EnumMember(Value="RP")]
        Philippinen_RP,
        
        [System.Runtime.Serialization.EnumMember(Value="RSM")]
        SanMarino_RSM,
        
        [System.Runtime.Serialization.EnumMember(Value="RU")]
        Burundi_RU,
        
        [System.Runtime.Serialization.EnumMember(Value="RUS")]
        Russland_RUS,
        
        [System.Runtime.Serialization.EnumMember(Value="RWA")]
        Ruanda_RWA,
        
        [System.Runtime.Serialization.EnumMember(Value="S")]
        Schweden_S,
        
        [System.Runtime.Serialization.EnumMember(Value="SA")]
        SaudiArabien_SA,
        
        [System.Runtime.Serialization.EnumMember(Value="SD")]
        Swasiland_SD,
        
        [System.Runtime.Serialization.EnumMember(Value="SGP")]
        Singapur_SGP,
        
        [System.Runtime.Serialization.EnumMember(Value="SK")]
        Slowakei_SK,
        
        [System.Runtime.Serialization.EnumMember(Value="SLO")]
        Slowenien_SLO,
        
        [System.Runtime.Serialization.EnumMember(Value="SME")]
        Suriname_SME,
        
        [System.Runtime.Serialization.EnumMember(Value="SN")]
        Senegal_SN,
        
        [System.Runtime.Serialization.EnumMember(Value="SO")]
        Somalia_SO,
        
        [System.Runtime.Serialization.EnumMember(Value="SRB")]
        Serbien_SRB,
        
        [System.Runtime.Serialization.EnumMember(Value="SUD")]
        Sudan_SUD,
        
        [System.Runtime.Serialization.EnumMember(Value="SY")]
        Seychellen_SY,
        
        [System.Runtime.Serialization.EnumMember(Value="SYR")]
        Syrien_SYR,
        
        [System.Runtime.Serialization.EnumMember(Value="T")]
        Thailand_T,
        
        [System.Runtime.Serialization.EnumMember(Value="TD")]
        Tschad_TD,
        
        [System.Runtime.Serialization.EnumMember(Value="TG")]
        Togo_TG,
        
        [System.Runtime.Serialization.EnumMember(Value="TJ")]
        Tadschikistan_TJ,
        
        [System.Runtime.Serialization.EnumMember(Value="TM")]
        Turkmenistan_TM,
        
        [System.Runtime.Serialization.EnumMember(Value="TN")]
        Tunesien_TN,
        
        [System.Runtime.Serialization.EnumMember(Value="TR")]
        Tuerkei_TR,
        
        [System.Runtime.Serialization.EnumMember(Value="TT")]
        TrinidadUndTobago_TT,
        
        [System.Runtime.Serialization.EnumMember(Value="UA")]
        Ukraine_UA,
        
        [System.Runtime.Serialization.EnumMember(Value="UAE")]
        VereinigteArabische_UAE,
        
        [System.Runtime.Serialization.EnumMember(Value="USA")]
        VereinigteStaatenVon_USA,
        
        [System.Runtime.Serialization.EnumMember(Value="UZ")]
        Usbekistan_UZ,
        
        [System.Runtime.Serialization.EnumMember(Value="V")]
        Vatikanstaat_V,
        
        [System.Runtime.Serialization.EnumMember(Value="VN")]
        Vietnam_VN,
        
        [System.Runtime.Serialization.EnumMember(Value="WAG")]
        Gambia_WAG,
        
        [System.Runtime.Serialization.EnumMember(Value="WAL")]
        SierraLeone_WAL,
        
        [System.Runtime.Serialization.EnumMember(Value="WD")]
        Dominica_WD,
        
        [System.Runtime.Serialization.EnumMember(Value="WG")]
        Grenada_WG,
        
        [System.Runtime.Serialization.EnumMember(Value="WL")]
        StLucia_WL,
        
        [System.Runtime.Serialization.EnumMember(Value="WS")]
        Samoa_WS,
        
        [System.Runtime.Serialization.EnumMember(Value="WV")]
        StVincentUndDieGrenadinen_WV,
        
        [System.Runtime.Serialization.EnumMember(Value="YAR")]
        Jemen_YAR,
        
        [System.Runtime.Serialization.EnumMember(Value="YV")]
        Venezuela_YV,
        
        [System.Runtime.Serialization.EnumMember(Value="RNR")]
        Sambia_RNR,
        
        [System.Runtime.Serialization.EnumMember(Value="ZA")]
        Suedafrika_ZA,
        
        [System.Runtime.Serialization.EnumMember(Value="ZW")]
        Simbabwe_ZW,
        
        [System.Runtime.Serialization.EnumMember(Value="SU")]
        Sowjetunion_SU,
        
        [System.Runtime.Serialization.EnumMember(Value="YU")]
        Jugoslawien_YU,

        /// <summary>
        /// From LDS_1 on, each wire string equals its member name, and the numbers continue from
        /// 186 (LDS_1) through 200 (XK); DE, for example, is 187. These members are distinct from
        /// any earlier member whose code looks similar. Deserializing "DE" yields DE and "D" yields
        /// Deutschland_D, never each other, so a comparison against one does not match the other.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="LDS_1")]
        LDS_1,
        [System.Runtime.Serialization.EnumMember(Value="DE")]
        DE,
        [System.Runtime.Serialization.EnumMember(Value="L037")]
        L037,
        [System.Runtime.Serialization.EnumMember(Value="EP_Staat_der_EU_oder_des_EWR")]
        EP_Staat_der_EU_oder_des_EWR,
        [System.Runtime.Serialization.EnumMember(Value="GeburtsLand")]
        GeburtsLand,
        [System.Runtime.Serialization.EnumMember(Value="AT")]
        AT,
        [System.Runtime.Serialization.EnumMember(Value="BE")]
        BE,
        [System.Runtime.Serialization.EnumMember(Value="IT")]
        IT,
        [System.Runtime.Serialization.EnumMember(Value="SE")]
        SE,
        [System.Runtime.Serialization.EnumMember(Value="PT")]
        PT,
        [System.Runtime.Serialization.EnumMember(Value="XX")]
        XX,
        [System.Runtime.Serialization.EnumMember(Value="ZZ")]
        ZZ,
        [System.Runtime.Serialization.EnumMember(Value="GS")]
        GS,
        [System.Runtime.Serialization.EnumMember(Value="FK")]
        FK,
        [System.Runtime.Serialization.EnumMember(Value="XK")]
        XK,
        /// <summary>
        /// Deutschland is pinned to 202, two above XK's implicit 200, so it shares no number with
        /// another member, and 201 belongs to no member. It has no EnumMember, so
        /// DataContractSerializer cannot carry it, while XmlSerializer writes "Deutschland". It is
        /// a third member beside Deutschland_D (37) and DE (187), and nothing here converts between
        /// them.
        /// </summary>
        Deutschland = 202,
    }
    
    /// <summary>
    /// Each wire string equals its member name, so both serializers write the same text.
    /// Erdgeschoss is 0 and is therefore the value of an unassigned field.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_LageDerWohnung", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_LageDerWohnung {
        
        [System.Runtime.Serialization.EnumMember(Value="Erdgeschoss")]
        Erdgeschoss,
        
        [System.Runtime.Serialization.EnumMember(Value="Obergeschoss")]
        Obergeschoss,
        
        [System.Runtime.Serialization.EnumMember(Value="Untergeschoss")]
        Untergeschoss,
        
        [System.Runtime.Serialization.EnumMember(Value="Dachgeschoss")]
        Dachgeschoss,
    }
    
    /// <summary>
    /// Numbers follow position from Leistungsfall = 0 to _2_Ausscheiden = 9, whose wire string
    /// keeps its leading underscore and must match exactly. Tod_00 is set explicitly to 10, the
    /// next free number. A member inserted after _2_Ausscheiden would also take 10 and share that
    /// number with Tod_00.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_Leistungsfall", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Leistungsfall {
        
        [System.Runtime.Serialization.EnumMember(Value="Leistungsfall")]
        Leistungsfall,
        
        [System.Runtime.Serialization.EnumMember(Value="Todesfall")]
        Todesfall,
        
        [System.Runtime.Serialization.EnumMember(Value="Erlebensfall")]
        Erlebensfall,
        [System.Runtime.Serialization.EnumMember(Value="TodesfallNachVertragsbeginn")]
        TodesfallNachVertragsbeginn,
        [System.Runtime.Serialization.EnumMember(Value="TodesfallVersicherteKinder")]
        TodesfallVersicherteKinder,
        [System.Runtime.Serialization.EnumMember(Value="Ablauf")]
        Ablauf,
        [System.Runtime.Serialization.EnumMember(Value="BUZ")]
        BUZ,
        [System.Runtime.Serialization.EnumMember(Value="Tod_des_Versicherten")]
        Tod_des_Versicherten,
        [System.Runtime.Serialization.EnumMember(Value="Unfalltod")]
        Unfalltod,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "_2_Ausscheiden")]
        _2_Ausscheiden,
        /// <summary>
        /// Tod_00 has no EnumMember attribute, so it lies outside the data contract and
        /// DataContractSerializer cannot write or read it. XmlSerializer writes "Tod_00", and a
        /// cast from 10 yields it.
        /// </summary>
        Tod_00 = 10,
    }
    
    /// <summary>
    /// UND is 0 and therefore the default. Each wire string equals its member name except for the
    /// last member.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_LogischeVerknuepfung", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_LogischeVerknuepfung {
        
        [System.Runtime.Serialization.EnumMember(Value="UND")]
        UND,
        
        [System.Runtime.Serialization.EnumMember(Value="ODER")]
        ODER,
        
        [System.Runtime.Serialization.EnumMember(Value="NICHT")]
        NICHT,
        
        /// <summary>
        /// This member shows the two serializers diverging. DataContractSerializer writes "UND
        /// NICHT" with a space, while XmlSerializer writes the member name "UND_NICHT". Text from
        /// one serializer is not accepted by the other for this value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="UND NICHT")]
        UND_NICHT,
    }
    
    /// <summary>
    /// Each wire string equals its member name. Blei is 0 and thus the default, and Sonstiges is 6.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_MaterialLeitungswassernetz", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_MaterialLeitungswassernetz {
        
        [System.Runtime.Serialization.EnumMember(Value="Blei")]
        Blei,
        
        [System.Runtime.Serialization.EnumMember(Value="Edelstahl")]
        Edelstahl,
        
        [System.Runtime.Serialization.EnumMember(Value="Eisen")]
        Eisen,
        
        [System.Runtime.Serialization.EnumMember(Value="Kunststoff")]
        Kunststoff,
        
        [System.Runtime.Serialization.EnumMember(Value="Kupfer")]
        Kupfer,
        
        [System.Runtime.Serialization.EnumMember(Value="Tec")]
        Tec,
        
        [System.Runtime.Serialization.EnumMember(Value="Sonstiges")]
        Sonstiges,
    }
    
    /// <summary>
    /// The wire codes keep their leading zero, so incoming "1" does not match "01" under
    /// DataContractSerializer. Numbers are positions: InHaeuslicherGemeinschaft_01 = 0 and
    /// Kinder_04 = 3.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_Mitversicherungsart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Mitversicherungsart {
        
        [System.Runtime.Serialization.EnumMember(Value="01")]
        InHaeuslicherGemeinschaft_01,
        
        [System.Runtime.Serialization.EnumMember(Value="02")]
        EinzelpersonInHaeuslicher_02,
        
        [System.Runtime.Serialization.EnumMember(Value="03")]
        EinzelpersonNichtIn_03,
        
        [System.Runtime.Serialization.EnumMember(Value="04")]
        Kinder_04,
    }
    
    /// <summary>
    /// October is declared first, so the numbers do not follow the calendar. Oktober_10 = 0,
    /// November_11 = 1, Dezember_12 = 2, Januar_01 = 3, and so on to September_09 = 11. Casting a
    /// calendar month gives the wrong member: month 1 becomes November_11, and month 12 matches
    /// nothing. An unassigned field reads as Oktober_10.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_Monat", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Monat {
        
        [System.Runtime.Serialization.EnumMember(Value="10")]
        Oktober_10,
        
        [System.Runtime.Serialization.EnumMember(Value="11")]
        November_11,
        
        [System.Runtime.Serialization.EnumMember(Value="12")]
        Dezember_12,
        
        /// <summary>
        /// Januar_01 has wire string "01" but number 3. Calendar order resumes here, so each later
        /// member is the month number plus 2; for example, Juni_06 = 8.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="01")]
        Januar_01,
        
        [System.Runtime.Serialization.EnumMember(Value="02")]
        Februar_02,
        
        [System.Runtime.Serialization.EnumMember(Value="03")]
        Maerz_03,
        
        [System.Runtime.Serialization.EnumMember(Value="04")]
        April_04,
        
        [System.Runtime.Serialization.EnumMember(Value="05")]
        Mai_05,
        
        [System.Runtime.Serialization.EnumMember(Value="06")]
        Juni_06,
        
        [System.Runtime.Serialization.EnumMember(Value="07")]
        Juli_07,
        
        [System.Runtime.Serialization.EnumMember(Value="08")]
        August_08,
        
        [System.Runtime.Serialization.EnumMember(Value="09")]
        September_09,
    }
    
    /// <summary>
    /// The wire strings are lower case and equal the member names. kommt is 0 and so is the value
    /// of an unassigned field.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_Nachweisstatus", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Nachweisstatus {
        
        [System.Runtime.Serialization.EnumMember(Value="kommt")]
        kommt,
        
        [System.Runtime.Serialization.EnumMember(Value="anfordern")]
        anfordern,
        
        [System.Runtime.Serialization.EnumMember(Value="beigefuegt")]
        beigefuegt,
        
        [System.Runtime.Serialization.EnumMember(Value="geprueft")]
        geprueft,
    }
    
    /// <summary>
    /// Each wire string equals its member name, matched exactly and case-sensitively. Numbers run
    /// by position from Versicherungsnehmer = 0 (the default) to unbekannt = 6, then on to
    /// SpaetereFahrer = 18.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_Nutzerkreis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Nutzerkreis {
        
        [System.Runtime.Serialization.EnumMember(Value="Versicherungsnehmer")]
        Versicherungsnehmer,
        
        [System.Runtime.Serialization.EnumMember(Value="Partner")]
        Partner,
        
        [System.Runtime.Serialization.EnumMember(Value="beliebig")]
        beliebig,
        
        [System.Runtime.Serialization.EnumMember(Value="Familienfahrer")]
        Familienfahrer,
        
        [System.Runtime.Serialization.EnumMember(Value="Sohn")]
        Sohn,
        
        [System.Runtime.Serialization.EnumMember(Value="Tochter")]
        Tochter,
        
        [System.Runtime.Serialization.EnumMember(Value="unbekannt")]
        unbekannt,

        [System.Runtime.Serialization.EnumMember(Value="NurEigenerNutzer")]
        NurEigenerNutzer,
        /// <summary>
        /// This member name and its wire string contain "ä". The identifier is legal C#, and
        /// incoming text must carry the same character, not "ae", to match. The three prefixed
        /// members take numbers 8, 9 and 10.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ST_Nutzerkreis_01_WerktäglichBegrenzterNutzerkreis")]
        ST_Nutzerkreis_01_WerktäglichBegrenzterNutzerkreis,
        [System.Runtime.Serialization.EnumMember(Value="ST_Nutzerkreis_02_AllgemeinerNutzerkreis")]
        ST_Nutzerkreis_02_AllgemeinerNutzerkreis,
        [System.Runtime.Serialization.EnumMember(Value="ST_Nutzerkreis_03_EnhalterUndMehrnutzer")]
        ST_Nutzerkreis_03_EnhalterUndMehrnutzer,

        /// <summary>
        /// These three members continue at 11, 12 and 13. Their wire strings are long and must
        /// match character for character, including case.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ohneMitfahrer")]
        ohneMitfahrer,
        [System.Runtime.Serialization.EnumMember(Value="mitfahrerMitAnforderungen")]
        mitfahrerMitAnforderungen,
        [System.Runtime.Serialization.EnumMember(Value="mitfahrerInAllerRegionOhneQualifizierteAnforderungenStellen")]
        mitfahrerInAllerRegionOhneQualifizierteAnforderungenStellen,

        /// <summary>
        /// The last five members take numbers 14 to 18. Adding a member anywhere above them would
        /// renumber them.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="EigenernutzungNurAngestellter")]
        EigenernutzungNurAngestellter,
        [System.Runtime.Serialization.EnumMember(Value="EigenernutzungMitVererbung")]
        EigenernutzungMitVererbung,
        [System.Runtime.Serialization.EnumMember(Value="FirmenflotteNurAngestellter")]
        FirmenflotteNurAngestellter,
        [System.Runtime.Serialization.EnumMember(Value="Mehrnutzer")]
        Mehrnutzer,
        [System.Runtime.Serialization.EnumMember(Value="SpaetereFahrer")]
        SpaetereFahrer,
    }
    
    /// <summary>
    /// fremdgenutzt is 0 and selbstgenutzt is 1. An unassigned field therefore reads as
    /// fremdgenutzt, not as selbstgenutzt, and both serializers write the same text because the
    /// wire strings equal the names.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName="ST_Nutzung", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Nutzung {
        
        [System.Runtime.Serialization.EnumMember(Value="fremdgenutzt")]
        fremdgenutzt,
        
        [System.Runtime.Serialization.EnumMember(Value="selbstgenutzt")]
        selbstgenutzt,
    }
}
