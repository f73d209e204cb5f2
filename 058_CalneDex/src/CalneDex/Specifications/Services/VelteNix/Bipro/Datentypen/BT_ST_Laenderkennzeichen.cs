/*
 * Maps country codes carried in messages onto a C# enum, so a data contract or XML message can
 * hold one of a fixed set of strings while code works with named members. Each member pairs a
 * German country name with a suffix that repeats its wire string, and DataContractSerializer reads
 * and writes the EnumMember attribute on that member. No member has an explicit number, so each
 * member's underlying int is its position, from 0 for Mehrstaaten_997 to 185 for Jugoslawien_YU.
 * There are no methods or state; the serializer alone converts between the strings and the
 * members.
 */
namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen {
    
    
    /// <summary>
    /// DataContract together with the EnumMember attributes makes DataContractSerializer emit the
    /// Value string, for example "D" for Deutschland_D, rather than the member name or number.
    /// XmlType only gives the type its schema name and namespace for XmlSerializer; because no
    /// XmlEnum attributes are present, XmlSerializer would write member names such as Deutschland_D
    /// as the text. Serializable lets runtime serialization store the member, which it does by
    /// underlying int, so the declaration order below is part of any data stored that way.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Laenderkennzeichen", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Laenderkennzeichen {
        
        /// <summary>
        /// As the first member, Mehrstaaten_997 has underlying value 0 and is therefore
        /// default(BT_ST_Laenderkennzeichen). An unassigned non-nullable field of this type holds
        /// Mehrstaaten_997, whose wire string is "997", and is not treated as empty.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="997")]
        Mehrstaaten_997,
        
        /// <summary>
        /// The three numeric codes come before the letter codes and are plain strings, not numbers.
        /// The serializer gives Sonstige_998 and Unbekannt_999 no special handling, so an incoming
        /// code that is not listed anywhere here fails deserialization instead of landing on either
        /// of them.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="998")]
        Sonstige_998,
        
        /// <summary>
        /// Unbekannt_999 is underlying value 2. The serializer never substitutes it, so code that
        /// wants a catch-all for missing or unreadable input must assign it before serializing.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="999")]
        Unbekannt_999,
        
        /// <summary>
        /// Single-letter wire strings such as "A" share a first letter with longer ones like "AFG"
        /// and "AL". The serializer matches the whole string, so "A" resolves only to
        /// Oesterreich_A, which has underlying value 3.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="A")]
        Oesterreich_A,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AFG")]
        Afghanistan_AFG,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AL")]
        Albanien_AL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AND")]
        Andorra_AND,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AM")]
        Armenien_AM,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AUS")]
        Australien_AUS,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AZ")]
        Aserbaidschan_AZ,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="B")]
        Belgien_B,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BD")]
        Bangladesch_BD,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BDS")]
        Barbados_BDS,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BF")]
        BurkinaFaso_BF,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BG")]
        Bulgarien_BG,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BIH")]
        BosnienUndHerzegowina_BIH,
        
        /// <summary>
        /// The declaration order is not sorted by wire string: "DY" stands between "BIH" and "BOL",
        /// and "ZRE", "BUR", "WAN" and "RNR" are also out of place. Code that needs the codes in
        /// sorted order, or that searches them by bisection, has to sort them itself rather than
        /// rely on the enum's numeric order.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DY")]
        Benin_DY,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BOL")]
        Bolivien_BOL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BR")]
        Brasilien_BR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BRN")]
        Bahrain_BRN,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BRU")]
        Brunei_BRU,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BS")]
        Bahamas_BS,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BY")]
        Weissrussland_BY,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BH")]
        Belize_BH,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BW")]
        Botswana_BW,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BVI")]
        Jungferninseln_BVI,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="CU")]
        Kuba_CU,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="CAM")]
        Kamerun_CAM,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="CDN")]
        Kanada_CDN,
        
        /// <summary>
        /// DemokratischeRepublik_ZRE (29) is stored as "ZRE". A lookup keyed on member names places
        /// it among the D entries, while one keyed on wire strings places it after every other code
        /// beginning with a letter before Z.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZRE")]
        DemokratischeRepublik_ZRE,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="CH")]
        Schweiz_CH,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="CI")]
        Elfenbeinkueste_CI,
        
        /// <summary>
        /// The member name is not the wire string: Enum.Parse with "CL" finds nothing, because the
        /// member is called SriLanka_CL. Conversions from a code must go through the EnumMember
        /// Value, as the serializer does.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="CL")]
        SriLanka_CL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="CO")]
        Kolumbien_CO,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="CR")]
        CostaRica_CR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="CY")]
        Zypern_CY,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="CZ")]
        Tschechien_CZ,
        
        /// <summary>
        /// Deutschland_D has underlying value 37, making it the 38th member. Inserting a member
        /// anywhere above it shifts that number, which changes what a previously stored int 37
        /// decodes to.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="D")]
        Deutschland_D,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DK")]
        Daenemark_DK,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DOM")]
        DominikanischeRepublik_DOM,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DZ")]
        Algerien_DZ,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="E")]
        Spanien_E,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EAK")]
        Kenia_EAK,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EAT")]
        Tansania_EAT,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EAZ")]
        Sansibar_EAZ,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EAU")]
        Uganda_EAU,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EC")]
        Ecuador_EC,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ER")]
        Eritrea_ER,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ES")]
        ElSalvador_ES,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EST")]
        Estland_EST,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ET")]
        Aegypten_ET,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ETH")]
        Aethiopien_ETH,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="F")]
        Frankreich_F,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FIN")]
        Finnland_FIN,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FJI")]
        Fidschi_FJI,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FL")]
        Liechtenstein_FL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FR")]
        Faeroeer_FR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="G")]
        Gabun_G,
        
        /// <summary>
        /// VereinigtesKoenigreich_GB and the five GB-prefixed members after it (GBA, GBG, GBJ, GBM,
        /// GBZ) are distinct values. An incoming "GBJ" becomes Jersey_GBJ, not the GB member, so
        /// code that groups them must list each one.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GB")]
        VereinigtesKoenigreich_GB,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GBA")]
        Alderney_GBA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GBG")]
        Guernsey_GBG,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GBJ")]
        Jersey_GBJ,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GBM")]
        InselMan_GBM,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GBZ")]
        Gibraltar_GBZ,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GCA")]
        Guatemala_GCA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GE")]
        Georgien_GE,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GH")]
        Ghana_GH,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GR")]
        Griechenland_GR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GUY")]
        Guyana_GUY,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="H")]
        Ungarn_H,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HR")]
        Kroatien_HR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HKJ")]
        Jordanien_HKJ,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HN")]
        Honduras_HN,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="I")]
        Italien_I,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="IL")]
        Israel_IL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="IND")]
        Indien_IND,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="IR")]
        Iran_IR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="IRL")]
        Irland_IRL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="IRQ")]
        Irak_IRQ,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="IS")]
        Island_IS,
        
        /// <summary>
        /// Japan_J, Kambodscha_K, Luxemburg_L and Malta_M continue the one-letter codes. Their
        /// underlying values are 80, 82, 87 and 94, because the multi-letter codes declared in
        /// between also take positions.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="J")]
        Japan_J,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="JA")]
        Jamaika_JA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="K")]
        Kambodscha_K,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KP")]
        Nordkorea_KP,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KS")]
        Kirgisistan_KS,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KWT")]
        Kuwait_KWT,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KZ")]
        Kasachstan_KZ,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="L")]
        Luxemburg_L,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LAO")]
        Laos_LAO,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LAR")]
        Libyen_LAR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LB")]
        Liberia_LB,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LS")]
        Lesotho_LS,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LT")]
        Litauen_LT,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LV")]
        Lettland_LV,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="M")]
        Malta_M,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MA")]
        Marokko_MA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MAL")]
        Malaysia_MAL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MC")]
        Monaco_MC,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MD")]
        Moldawien_MD,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MEX")]
        Mexiko_MEX,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MGL")]
        Mongolei_MGL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MK")]
        Mazedonien_MK,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MNE")]
        Montenegro_MNE,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MOC")]
        Mosambik_MOC,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MS")]
        Mauritius_MS,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MW")]
        Malawi_MW,
        
        /// <summary>
        /// Myanmar_BUR (106) is declared among the M names, although its wire string "BUR" begins
        /// like the B codes.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BUR")]
        Myanmar_BUR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="N")]
        Norwegen_N,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NA")]
        NiederlaendischeAntillen_NA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NAM")]
        Namibia_NAM,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NAU")]
        Nauru_NAU,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NEP")]
        Nepal_NEP,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WAN")]
        Nigeria_WAN,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NIC")]
        Nicaragua_NIC,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NL")]
        Niederlande_NL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NZ")]
        Neuseeland_NZ,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="P")]
        Portugal_P,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PA")]
        Panama_PA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PE")]
        Peru_PE,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PK")]
        Pakistan_PK,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PL")]
        Polen_PL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PNG")]
        PapuaNeuguinea_PNG,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PY")]
        Paraguay_PY,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Q")]
        Katar_Q,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RA")]
        Argentinien_RA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RC")]
        RepublikChinaTaiwan_RC,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RCA")]
        Zentralafrikanische_RCA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RCB")]
        RepublikKongo_RCB,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RCH")]
        Chile_RCH,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RG")]
        Guinea_RG,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RH")]
        Haiti_RH,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RI")]
        Indonesien_RI,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RIM")]
        Mauretanien_RIM,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RL")]
        Libanon_RL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RM")]
        Madagaskar_RM,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RMM")]
        Mali_RMM,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RN")]
        Niger_RN,
        
        /// <summary>
        /// Suedkorea_ROK (137) is declared before Rumaenien_RO (138) and Uruguay_ROU (139). "RO" is
        /// a prefix of both neighbouring strings, yet each code maps only to its own member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ROK")]
        Suedkorea_ROK,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RO")]
        Rumaenien_RO,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ROU")]
        Uruguay_ROU,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RP")]
        Philippinen_RP,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RSM")]
        SanMarino_RSM,
        
        /// <summary>
        /// Burundi_RU (142) and Russland_RUS (143) differ only by the trailing S. A code cut to two
        /// characters would turn "RUS" into "RU", which resolves to Burundi_RU, so values must be
        /// passed through whole.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RU")]
        Burundi_RU,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RUS")]
        Russland_RUS,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RWA")]
        Ruanda_RWA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="S")]
        Schweden_S,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SA")]
        SaudiArabien_SA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SD")]
        Swasiland_SD,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SGP")]
        Singapur_SGP,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SK")]
        Slowakei_SK,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SLO")]
        Slowenien_SLO,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SME")]
        Suriname_SME,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SN")]
        Senegal_SN,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SO")]
        Somalia_SO,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SRB")]
        Serbien_SRB,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SUD")]
        Sudan_SUD,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SY")]
        Seychellen_SY,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SYR")]
        Syrien_SYR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="T")]
        Thailand_T,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TD")]
        Tschad_TD,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TG")]
        Togo_TG,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TJ")]
        Tadschikistan_TJ,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TM")]
        Turkmenistan_TM,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TN")]
        Tunesien_TN,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TR")]
        Tuerkei_TR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TT")]
        TrinidadUndTobago_TT,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="UA")]
        Ukraine_UA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="UAE")]
        VereinigteArabische_UAE,
        
        /// <summary>
        /// VereinigteStaatenVon_USA has underlying value 168. Its wire string "USA" has three
        /// characters, against one for codes such as "D" or "F", so any field holding these strings
        /// must allow at least three characters.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="USA")]
        VereinigteStaatenVon_USA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="UZ")]
        Usbekistan_UZ,
        
        /// <summary>
        /// Vatikanstaat_V (170) is the last one-letter code. The 18 one-letter codes are A, B, D,
        /// E, F, G, H, I, J, K, L, M, N, P, Q, S, T and V.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="V")]
        Vatikanstaat_V,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VN")]
        Vietnam_VN,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WAG")]
        Gambia_WAG,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WAL")]
        SierraLeone_WAL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WD")]
        Dominica_WD,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WG")]
        Grenada_WG,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WL")]
        StLucia_WL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WS")]
        Samoa_WS,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WV")]
        StVincentUndDieGrenadinen_WV,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="YAR")]
        Jemen_YAR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="YV")]
        Venezuela_YV,
        
        /// <summary>
        /// Sambia_RNR (181) sits between Venezuela_YV and Suedafrika_ZA, far from the other codes
        /// beginning with R.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RNR")]
        Sambia_RNR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZA")]
        Suedafrika_ZA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZW")]
        Simbabwe_ZW,
        
        /// <summary>
        /// Sowjetunion_SU and Jugoslawien_YU are last, with underlying values 184 and 185. Adding a
        /// new member after Jugoslawien_YU keeps every existing number unchanged, whereas inserting
        /// it in name order would renumber every member after the insertion point.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SU")]
        Sowjetunion_SU,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="YU")]
        Jugoslawien_YU,
    }
}
