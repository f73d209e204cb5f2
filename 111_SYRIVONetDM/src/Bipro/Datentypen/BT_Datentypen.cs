/*
 * Declares fixed code lists as C# enums, each tied to the text form its values take in XML
 * messages. Every enum has an XmlType attribute giving a schema type name that starts with ST_ and
 * one shared XML namespace, plus a DataContract attribute. Nearly every member carries an
 * EnumMember whose Value is the exact string DataContractSerializer writes and reads; often this
 * is a zero-padded code that the member name repeats as a suffix. Only one block in BT_ST_Sparte
 * assigns integers by hand, so everywhere else a member's integer is its position in declaration
 * order, unrelated to its code.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen {
    /// <summary>
    /// Maps the text codes "0" to "6" to members, but the declaration order is 0, 5, 6, 1, 2, 3, 4.
    /// The integers follow that order, not the codes: Tarifbeitrag_0 is 0,
    /// BeitragsfreieSonstigeZB_5 is 1, BeitragsnachlassWegen_6 is 2, Hoechstbeitrag_1 is 3,
    /// BeitragsfreiesKind_2 is 4, Ehepaarbegrenzung_3 is 5 and Student_4 is 6. Code that turns the
    /// text code into a number and casts it to this enum therefore lands on the wrong member for
    /// every code except "0".
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_PPVHoechstbeitrag", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_PPVHoechstbeitrag {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0")]
        Tarifbeitrag_0,
        
        /// <summary>
        /// Integer 1, although its text code is "5". Moving this member further down would change
        /// the integers of BeitragsnachlassWegen_6 and every member after it, because none of them
        /// has an explicit value. Any integer that was stored or cast earlier would then read as a
        /// different member, while the text form written by DataContractSerializer would stay the
        /// same.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
        BeitragsfreieSonstigeZB_5,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="6")]
        BeitragsnachlassWegen_6,
        
        /// <summary>
        /// The text code "1" deserializes to this member, whose integer is 3 because it is declared
        /// fourth. Casting in the other direction is just as misleading: (int)Hoechstbeitrag_1
        /// gives 3, not 1. A caller that needs the code itself must take it from the EnumMember
        /// Value, or from the suffix of the name, which matches the Value in this enum.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
        Hoechstbeitrag_1,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
        BeitragsfreiesKind_2,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
        Ehepaarbegrenzung_3,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
        Student_4,
    }
    
    /// <summary>
    /// Comparison operators, where each EnumMember Value is the same text as the member name. A
    /// field of this type that is never set holds 0, which is gleich, so an unset operator
    /// serializes as gleich and cannot be told apart from a chosen one. The members are gleich,
    /// ungleich, groesserals, groesserodergleich, kleinerals, kleinerodergleich and in, with
    /// integers 0 to 6 in that order.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Operator", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Operator {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="gleich")]
        gleich,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ungleich")]
        ungleich,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="groesserals")]
        groesserals,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="groesserodergleich")]
        groesserodergleich,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="kleinerals")]
        kleinerals,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="kleinerodergleich")]
        kleinerodergleich,
        
        /// <summary>
        /// The at sign is needed because in is a C# keyword. It is not part of the name: reflection
        /// and Enum.ToString() both give "in", and the EnumMember Value is "in" as well. Code that
        /// builds member names from text, for example with Enum.Parse, has to pass "in" without the
        /// at sign.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="in")]
        @in,
    }
    
    /// <summary>
    /// Only names a checksum algorithm by the text "MD5" or "SHA1"; no hashing happens here. MD5 is
    /// declared first, so it is also the default value of the type. An unset field therefore
    /// serializes as MD5, and the data alone cannot show whether an algorithm was actually chosen.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Pruefsummetyp", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Pruefsummetyp {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MD5")]
        MD5,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SHA1")]
        SHA1,
    }
    
    /// <summary>
    /// Holds 58 members: codes "01" to "57" plus "99". The codes are two-digit strings, so leading
    /// zeros survive serialization; a numeric type would turn "01" into 1. Sonstiges_99 sits
    /// between the 04 and 05 codes, which shifts the integers of the first four members but not of
    /// later ones, as the next comments show.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Schadenursache", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Schadenursache {
        
        /// <summary>
        /// Integer 0, so Explosion_01 is the default for this type. For the four members before
        /// Sonstiges_99 the integer is one less than the code: LeichtEntzuendliche_02 is 1,
        /// TechnischeEinrichtungen_03 is 2 and OrtsfesteElektroinstallation_04 is 3.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Explosion_01,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        LeichtEntzuendliche_02,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        TechnischeEinrichtungen_03,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        OrtsfesteElektroinstallation_04,
        
        /// <summary>
        /// Declared fifth, so its integer is 4, while its text code is "99". A cast such as
        /// (BT_ST_Schadenursache)4 yields this member, not OrtsfesteElektroinstallation_04, and
        /// (int)Sonstiges_99 is 4.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="99")]
        Sonstiges_99,
        
        /// <summary>
        /// Integer 5 with code "05". From here to the end of the enum each member sits at the
        /// position equal to its code, so the integer and the code agree: Frost_10 is 10, Hagel_21
        /// is 21 and Marderbiss_57 is 57. This agreement comes only from declaration order and
        /// breaks if a member is inserted anywhere above.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        Blitzschlag_05,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        UeberspannungDurchBlitz_06,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        FeuergefaehrlicheArbeiten_07,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        BrandstiftungVorsatz_08,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
        FahrlaessigesFehlverhalten_09,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        Frost_10,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        RohrbruchDurchVerschleiss_11,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
        RohrbruchDurchPloetzliche_12,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        Armaturen_13,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
        Schlaeuche_14,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="15")]
        FesteVerbindungenDichtungen_15,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="16")]
        Geraete_16,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="17")]
        Anlagen_17,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="18")]
        Sturm_18,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="19")]
        Orkan_19,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="20")]
        GewittersturmWindhose_20,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="21")]
        Hagel_21,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="22")]
        Ueberschwemmung_22,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="23")]
        Starkniederschlag_23,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="24")]
        Rueckstau_24,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="25")]
        Erdbeben_25,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="26")]
        Erdsenkung_26,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="27")]
        Erdrutsch_27,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="28")]
        Schneedruck_28,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="29")]
        Lawinen_29,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="30")]
        EinbruchTrotzEMA_30,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="31")]
        EinbruchDurchSchlossueberwindung_31,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="32")]
        EinbruchDurchAufhebeln_32,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="33")]
        EinbruchDurchFlaechendurchbruch_33,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="34")]
        EinsteigenEinschleichen_34,
        
        /// <summary>
        /// Like every member in this enum, its name ends in the same digits as its Value, here 35.
        /// The suffix keeps names unique where the text before it could repeat, and it is the
        /// quickest way to find the matching code when reading the source.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="35")]
        EDVersuch_35,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="36")]
        EinfacherDiebstahl_36,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="37")]
        InnenberaubungAussenberaubung_37,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="38")]
        Vandalismus_38,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="39")]
        BeUndEndladerisiko_39,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="40")]
        Fahrlaessigkeit_40,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="41")]
        GrobeFahrlaessigkeit_41,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="42")]
        Vorsatz_42,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="43")]
        Verkehrsunfall_43,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="44")]
        Sportunfall_44,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="45")]
        UnfallursacheNicht_45,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="46")]
        UnfallKollisionMitKFZ_46,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="47")]
        UnfallOhneBeruehrungMit_47,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="48")]
        MutUndBoeswilligeBeschaedigung_48,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="49")]
        KfzEinbruchMDiebstahl_49,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="50")]
        SengUndSchmorschaeden_50,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="51")]
        DiebstahlVonFahrzeuginnenteilen_51,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="52")]
        VersuchterTotaldiebstahl_52,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="53")]
        DiebstahlVonFahrzeugaussenteilen_53,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="54")]
        Totaldiebstahl_54,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="55")]
        Glasschaden_55,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="56")]
        Wildschaden_56,
        
        /// <summary>
        /// Last member, integer 57, code "57". Appending a member with code "58" after it keeps
        /// integer and code equal for that member too; inserting anything earlier moves every later
        /// integer by one and breaks that equality from code 05 upward.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="57")]
        Marderbiss_57,
    }
    
    /// <summary>
    /// Four-character codes with leading zeros, from "0010" to "0038" plus "0000". The codes skip
    /// values (0014 to 0019, 0022, 0024 to 0028 and others), but the integers do not: they run 0 to
    /// 11 in declaration order. The default value is therefore HausratInStaendigBewohnter_0010, not
    /// UnbekanntNichtGeschluesselt_0000, even though the latter's code is all zeros.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_RisikokennzifferHausrat", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_RisikokennzifferHausrat {
        
        /// <summary>
        /// Five members share the text HausratInStaendigBewohnter and differ only in their numeric
        /// suffix (0010, 0011, 0012, 0013, 0021). The suffix is the only part of the name that
        /// tells them apart, and it matches the EnumMember Value of each.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0010")]
        HausratInStaendigBewohnter_0010,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0011")]
        HausratInStaendigBewohnter_0011,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0012")]
        HausratInStaendigBewohnter_0012,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0013")]
        HausratInStaendigBewohnter_0013,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0020")]
        HausratInNichtStaendigIn_0020,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0021")]
        HausratInStaendigBewohnter_0021,
        
        /// <summary>
        /// Code "0023" directly follows "0021" in the list; "0022" has no member. Reading "0022"
        /// from a message finds no matching EnumMember, so DataContractSerializer cannot map it to
        /// any value of this type.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0023")]
        HausratBeiVoruebergehendem_0023,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0029")]
        HausartEingelagert_0029,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0030")]
        HausratInNichtStaendig_0030,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0037")]
        HausratInNichtStaendig_0037,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0038")]
        HausratInNichtStaendig_0038,
        
        /// <summary>
        /// Declared last with integer 11, so it is neither the default nor integer 0. Code that
        /// treats 0 or default(BT_ST_RisikokennzifferHausrat) as "unknown" picks
        /// HausratInStaendigBewohnter_0010 instead of this member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0000")]
        UnbekanntNichtGeschluesselt_0000,
    }
    
    /// <summary>
    /// Five-character codes: "00010", "00011", "00020" to "00022", "00030", "00040", "00041" and
    /// "99999". The integers run 0 to 8 in declaration order, so
    /// AlarmanlageEinbruchmeldeanlage_00010 is the default, Rauchmeldeanlage_00021 is 3 and
    /// Tore_00041 is 7.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Sicherungseinrichtung", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Sicherungseinrichtung {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00010")]
        AlarmanlageEinbruchmeldeanlage_00010,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00011")]
        Ueberfallmeldeanlage_00011,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00020")]
        Brandschutzmeldeanlage_00020,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00021")]
        Rauchmeldeanlage_00021,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00022")]
        Feuerloeschanlage_00022,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00030")]
        Fenster_00030,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00040")]
        Tueren_00040,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00041")]
        Tore_00041,
        
        /// <summary>
        /// Integer 8, code "99999". Since no member has an explicit value, a new code appended
        /// after this one takes integer 9, while one inserted above it shifts this member and those
        /// below.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="99999")]
        Sonstige_99999,
    }
    
    /// <summary>
    /// Six four-character codes: 0051 to 0055 and 0059, with integers 0 to 5 in order.
    /// ReineWohngebaeude_0051 is the default. Every name ends in its own code, so
    /// NichtStaendigBewohnte_0059 writes as "0059".
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_RisikokennzifferWohngebaeude", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_RisikokennzifferWohngebaeude {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0051")]
        ReineWohngebaeude_0051,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0052")]
        GemischtGenutzteWohngebaeude_0052,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0053")]
        ReineWohngebaeudeEinfamilienhaeuser_0053,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0054")]
        ReineWohngebaeudeZweifamilienhaeuser_0054,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0055")]
        ReineWohngebaeudeMehrfamilienhaeuser_0055,
        
        /// <summary>
        /// Code "0059" follows "0055" with no members for 0056 to 0058, while the integer goes
        /// straight from 4 to 5. Arithmetic on the integers, such as adding 1 to reach the next
        /// code, does not give code order here.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0059")]
        NichtStaendigBewohnte_0059,
    }
    
    /// <summary>
    /// The largest value set in the file. It opens with three-digit codes whose names end in that
    /// code, then moves to free-text values that equal the member name. The integers come from
    /// declaration order until CareKranken_42, which is set by hand, so all members before it hold
    /// 0 to 83 and all after it hold 87 to 93. The codes are not sorted: the 010 to 050 group comes
    /// after 600.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Sparte", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Sparte {
        
        /// <summary>
        /// Integer 0, and so the value of any field of this type that is never set. It serializes
        /// as "051". Code that must know whether a line of business was actually chosen cannot rely
        /// on this field alone.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="051")]
        KfzHaftpflicht_051,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="052")]
        KfzFahrzeugvoll_052,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="053")]
        KfzFahrzeugteil_053,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="054")]
        KfzUnfall_054,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="055")]
        KfzGepaeck_055,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="060")]
        Luftfahrtversicherung_060,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="080")]
        Feuerversicherung_080,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="081")]
        FeuerIndustrieVersicherung_081,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="082")]
        LandwirtschaftlicheFeuer_082,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="083")]
        SonstigeFeuerversicherung_083,
        
        /// <summary>
        /// Four members share the text UebrigeUndNichtAufgegliederte, with codes 089, 099, 109 and
        /// 299. The suffix keeps the identifiers distinct and equals the code, so each writes as a
        /// different string although the text before the suffix repeats.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="089")]
        UebrigeUndNichtAufgegliederte_089,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="090")]
        EinbruchDiebstahlUndRaub_090,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="099")]
        UebrigeUndNichtAufgegliederte_099,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="100")]
        LeitungswasserLWVersicherung_100,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="109")]
        UebrigeUndNichtAufgegliederte_109,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="110")]
        Glasversicherung_110,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="120")]
        SturmVersicherung_120,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="130")]
        VerbundeneHausrat_130,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="140")]
        VerbundeneGebaeude_140,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="150")]
        HagelVersicherung_150,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="160")]
        Tierversicherung_160,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="171")]
        MaschinenVersicherung_171,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="172")]
        ElektronikVersicherung_172,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="174")]
        MontageVersicherung_174,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="175")]
        Haushaltsgeraeteversicherung_175,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="176")]
        BauleistungsVersicherung_176,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="179")]
        UebrigeTechnischeVersicherungen_179,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="180")]
        EinheitsVersicherung1_180,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="181")]
        AllgemeineEinheitsversicherung_181,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="210")]
        ExtendCoverageECVersicherung_210,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="231")]
        FeuerGrossBetriebsunterbrechungs_231,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="232")]
        TechnischeBetriebsunterbrechungs_232,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="233")]
        SonstigeBetriebsunterbrechungsversicherungen_233,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="290")]
        SonstigeSchadenversicherung_290,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="293")]
        SonstigeVermoegensschadenversicherungen_293,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="294")]
        SonstigeGemischteVersicherungen_294,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="299")]
        UebrigeUndNichtAufgegliederte_299,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="510")]
        Verkehrsservice_510,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="550")]
        Investmentfonds_550,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="580")]
        Bausparkassen_580,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="600")]
        Moped2_600,
        
        /// <summary>
        /// The 010 to 050 codes are declared after Moped2_600, so Leben_010 has integer 41,
        /// Krankenversicherung_020 is 42, Unfall_030 is 43, Haftpflicht_040 is 44 and
        /// Kraftfahrt_050 is 45. Sorting members by integer therefore does not sort them by code.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="010")]
        Leben_010,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="020")]
        Krankenversicherung_020,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="030")]
        Unfall_030,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="040")]
        Haftpflicht_040,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="050")]
        Kraftfahrt_050,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="630")]
        RahmenUndSammelvertraege_630,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="650")]
        HandelUndHandwerk2_650,

        /// <summary>
        /// The identifier cannot start with a digit, so the code "007" gets the name Item007; only
        /// the EnumMember Value gives the text "007". Its integer is 48.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="007")]
        Item007,
        /// <summary>
        /// From here on, most Values spell out the member name instead of a numeric code. The only
        /// exceptions are Geschaeftsvermoegen_41 and the members after
        /// BetrieblicheGruppenUnfallversicherung, which have no EnumMember.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Sach_Haftpflicht_Unfall")]
        Sach_Haftpflicht_Unfall,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="ErweiterterKundenDatensatz")]
        ErweiterterKundenDatensatz,
        /// <summary>
        /// The name ends in 41, but the Value is "041". Only the attribute decides the text: "041"
        /// reads as this member, while "41" matches nothing.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="041")]
        Geschaeftsvermoegen_41,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="AH")]
        AH,
        /// <summary>
        /// Auto and auto, like Lkw and lkw, are separate members whose names and Values differ only
        /// in letter case. C# identifiers are case-sensitive, so both may exist; the text written
        /// for each keeps its own case, and each has its own integer (Auto is 53, auto is 68).
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Auto")]
        Auto,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BA")]
        BA,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BH")]
        BH,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FA")]
        FA,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GewerbeKfz")]
        GewerbeKfz,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KFZKraefteGenerell")]
        KFZKraefteGenerell,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KFZKraefteMitglAssDienste")]
        KFZKraefteMitglAssDienste,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KFZPKW")]
        KFZPKW,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kfz")]
        Kfz,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Krad")]
        Krad,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Leasingsparte")]
        Leasingsparte,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Lkw")]
        Lkw,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Luftfahrzeug")]
        Luftfahrzeug,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PKW")]
        PKW,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Wasserfahrzeug")]
        Wasserfahrzeug,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="auto")]
        auto,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="lkw")]
        lkw,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="motorrad")]
        motorrad,
        /// <summary>
        /// Value is the text "Number42", not "42". This member and Number43 (integer 72) therefore
        /// never clash with the numeric codes above, and a message carrying plain "42" does not map
        /// to either of them.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Number42")]
        Number42,
        [System.Runtime.Serialization.EnumMember(Value="Number43")]
        Number43,
        [System.Runtime.Serialization.EnumMember(Value="SUH")]
        SUH,
        [System.Runtime.Serialization.EnumMember(Value="T")]
        T,
        [System.Runtime.Serialization.EnumMember(Value="KrankenbehandlungsKostenProdukt")]
        KrankenbehandlungsKostenProdukt,
        [System.Runtime.Serialization.EnumMember(Value="KrankentagegeldProdukt")]
        KrankentagegeldProdukt,
        [System.Runtime.Serialization.EnumMember(Value="UnfallVerbundenerTarif")]
        UnfallVerbundenerTarif,
        [System.Runtime.Serialization.EnumMember(Value="UnfallZusatzTarif")]
        UnfallZusatzTarif,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LV_Einzel")]
        LV_Einzel,
        /// <summary>
        /// Unlike Geschaeftsvermoegen_41, this member's Value is the full name, including the _41
        /// suffix. Two members whose names end in 41 thus produce entirely different text, "041"
        /// and "BetrieblicheAltersVsg_41".
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BetrieblicheAltersVsg_41")]
        BetrieblicheAltersVsg_41,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BAV")]
        BAV,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Fremdrente")]
        Fremdrente,
        /// <summary>
        /// The last member with an EnumMember, at integer 83. Members appended after it with an
        /// EnumMember and no explicit value would take 84 onward; see the next line for why that
        /// range is free.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="BetrieblicheGruppenUnfallversicherung")]
        BetrieblicheGruppenUnfallversicherung,
        /// <summary>
        /// The explicit 87 leaves 84 to 86 unused, and the following members count on from it:
        /// KVV_42 is 88, KV_BrillenversicherungOF 89, Kranken 90, Kranken_020 91,
        /// PflegeRentenversicherung 92 and _42 93. None of these seven has an EnumMember, so they
        /// fall outside the data contract that DataContractSerializer reads and writes, and no text
        /// form is defined for them here.
        /// </summary>
        CareKranken_42 = 87,
        KVV_42,
        KV_BrillenversicherungOF,
        Kranken,
        /// <summary>
        /// Kranken_020 has no Value, so it does not write as "020"; that text belongs to
        /// Krankenversicherung_020. The two share a suffix but not a code, and their integers are
        /// 91 and 42.
        /// </summary>
        Kranken_020,
        PflegeRentenversicherung,
        /// <summary>
        /// The leading underscore is needed because an identifier cannot start with a digit. Its
        /// integer is 93, the last value reached by counting on from the explicit 87.
        /// </summary>
        _42,
    }
    
    /// <summary>
    /// Three members whose Values equal their names, with integers 0, 1 and 2 in declaration order.
    /// Dach is the default value of the type.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Sanierungsart", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Sanierungsart {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Dach")]
        Dach,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Elektrik")]
        Elektrik,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Leitungswassernetz")]
        Leitungswassernetz,
    }
    
    /// <summary>
    /// Two-digit codes "01" to "13" at integers 0 to 12, so each integer is one less than its code.
    /// Then come "99" at 13 and four free-text Values at 14 to 17. NatuerlichePerson_01 is the
    /// default.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Rechtsform", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Rechtsform {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        NatuerlichePerson_01,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        GBR_02,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        OHG_03,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        KG_04,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        GmbH_05,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        GGmbH_06,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        GmbHCoKG_07,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        KGaA_08,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
        AG_09,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        EV_10,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        VereinNachBGB_11,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
        EG_12,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        GesDOeffentlRechts_13,
        
        /// <summary>
        /// Integer 13, code "99". BT_ST_Schadenursache has a member with the same name and the same
        /// code, but the two enums are separate types. Comparing across them needs an explicit
        /// cast, which goes by integer: this member is 13, while the other Sonstiges_99 is 4.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="99")]
        Sonstiges_99,

        /// <summary>
        /// From here the Values equal the member names, so these four members write as words, not
        /// two-digit codes. A reader parsing only numeric codes for this type will not recognise
        /// them.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Einzelkaufmann")]
        Einzelkaufmann,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AKaktienRechtlSelbstaendigeStiftungEG")]
        AKaktienRechtlSelbstaendigeStiftungEG,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="NichtBekannt")]
        NichtBekannt,
        /// <summary>
        /// EnumMember and EnumMemberAttribute name the same attribute class; C# lets the Attribute
        /// suffix be left out. Both spellings appear across this file with identical effect, as do
        /// Value="x" and Value = "x".
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Konzernfremde_Unterstuetzungskasse_AG")]
        Konzernfremde_Unterstuetzungskasse_AG,
    }
    
    /// <summary>
    /// Product attributes. The first 52 members carry the two-digit codes "01" to "52", and each
    /// integer is one less than its code. From FPV onward each Value repeats the member name,
    /// including underscores, digits, mixed case and umlauts. Several names come in groups that
    /// differ only by a suffix, prefix or letter case, and each such member is a separate value
    /// with its own text.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Produktattribut", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Produktattribut {
        
        /// <summary>
        /// Integer 0 with code "01", and so the default for this type. The pattern continues to
        /// Leistungsstaffel_52, which is 51: code minus one, for all 52 coded members.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Fondsgebunden_01,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        TodesfallleistungSteigend_02,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        TodesfallleistungFallend_03,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        Dynamisch_04,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        FesterAblauftermin_05,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        Kinderversorgung_06,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        Bestattungsversorgung_07,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        Teilauszahlung_08,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
        VerbundeneLeben_09,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        VermoegenswirksameLeistung_10,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        FlexibleAuszahlphase_11,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
        Gruppenvertragskonditionen_12,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        OhneGesundheitsfragen_13,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
        UnterschiedlicheBeitragsverlaeufe_14,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="15")]
        NiedrigerGranatiezins_15,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="16")]
        Lebenslang_16,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="17")]
        Abgekuerzt_17,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="18")]
        Sofortbeginnend_18,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="19")]
        Privat_19,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="20")]
        Riesterrente_20,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="21")]
        Basisrente_21,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="22")]
        MitBeitragsrueckgewaehr_22,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="23")]
        MitRentengarantiezeit_23,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="24")]
        MitRentenauszahlung_24,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="25")]
        Nichtraucher_25,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="26")]
        Umtauschoption_26,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="27")]
        FallendeLeistung_27,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="28")]
        AbweichendeLeistungsdauer_28,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="29")]
        AuspraegungErwerbsunfaehigkeit_29,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="30")]
        AuspraegungBerufsunfaehigkeit_30,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="31")]
        AuspraegungErwerbsminderung_31,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="32")]
        Nachversicherungsgarantie_32,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="33")]
        Karenzzeit_33,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="34")]
        Einmalleistung_34,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="35")]
        Pflegestufe1_35,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="36")]
        LeistungsartKapital_36,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="37")]
        LeistungsartRente_37,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="38")]
        LeistungsartGemischt_38,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="39")]
        Beitragsbefreiung_39,
        
        /// <summary>
        /// Erlebensfallleistung_40 (code "40", integer 39), Erlebensfallleistung_41 (code "41",
        /// integer 40) and the later Erlebensfallleistung (Value "Erlebensfallleistung") are three
        /// different members with three different texts. Only the attribute tells them apart on the
        /// wire.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="40")]
        Erlebensfallleistung_40,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="41")]
        Erlebensfallleistung_41,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="42")]
        LeistungBeiHeirat_42,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="43")]
        Hinterbliebenenrente_43,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="44")]
        Verfuegungsoption_44,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="45")]
        Pflegestufe2_45,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="46")]
        Pflegestufe3_46,
        
        /// <summary>
        /// Beitragserhaltungsgarantie_47 and Beitragserhaltungsgarantie_48 repeat the same text
        /// with codes "47" and "48". Their integers are 46 and 47, each one below its code.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="47")]
        Beitragserhaltungsgarantie_47,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="48")]
        Beitragserhaltungsgarantie_48,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="49")]
        OeffentlicherDienst_49,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="50")]
        KlassischNichtFondsgebunden_50,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="51")]
        KonstanteTodesfallleistung_51,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="52")]
        Leistungsstaffel_52,

        /// <summary>
        /// Integer 52, the first member after the numeric codes. Its Value "FPV" equals the name,
        /// as does that of every later member in this enum.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FPV")]
        FPV,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GFV")]
        GFV,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="PROATTR_Geschlossenekapitalanlage")]
        PROATTR_Geschlossenekapitalanlage,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PROATTR_Geschlossenerfonds")]
        PROATTR_Geschlossenerfonds,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Privater_Versorgungsausgleich")]
        Privater_Versorgungsausgleich,
        /// <summary>
        /// Both the identifier and the Value contain an umlaut, while most other names write the
        /// same sound as ae, oe or ue. Since matching is on the exact text, "Pfändung" and
        /// "Pfaendung" are different strings, and only the first matches this member. The same
        /// holds for Riester_Zulagenbegünstigt, vermögenswirksam,
        /// SteuerbegünstigteVersorgungszusage, Rentenwahlvergünstigung and
        /// ArbeitunfähigkeitNichtEinschliessbar15.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZusatzversicherungZurPfändungsverhinderung")]
        ZusatzversicherungZurPfändungsverhinderung,
        [System.Runtime.Serialization.EnumMember(Value = "Riester")]
        Riester,
        [System.Runtime.Serialization.EnumMember(Value = "Riester_Zulagenbegünstigt")]
        Riester_Zulagenbegünstigt,
        [System.Runtime.Serialization.EnumMember(Value = "Riester_Zulagenunbegünstigt")]
        Riester_Zulagenunbegünstigt,
        [System.Runtime.Serialization.EnumMember(Value = "geerbte_private_Versicherung")]
        geerbte_private_Versicherung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRente")]
        GarantierteRente,
        [System.Runtime.Serialization.EnumMember(Value="AS_BU_Tarifstufe")]
        AS_BU_Tarifstufe,
        [System.Runtime.Serialization.EnumMember(Value="Absicherung")]
        Absicherung,
        [System.Runtime.Serialization.EnumMember(Value="Altersrente")]
        Altersrente,
        [System.Runtime.Serialization.EnumMember(Value="ArbeitskraftabsicherungMitNachversicherungsgarantie")]
        ArbeitskraftabsicherungMitNachversicherungsgarantie,
        [System.Runtime.Serialization.EnumMember(Value="Aufschub_gestrecktes_Aufschubende")]
        Aufschub_gestrecktes_Aufschubende,
        [System.Runtime.Serialization.EnumMember(Value="Aufschubzeit")]
        Aufschubzeit,
        [System.Runtime.Serialization.EnumMember(Value="B")]
        B,
        [System.Runtime.Serialization.EnumMember(Value="BAVRente")]
        BAVRente,
        [System.Runtime.Serialization.EnumMember(Value="BERZ")]
        BERZ,
        [System.Runtime.Serialization.EnumMember(Value="BET2_BAUSTEINSTUFENBONUS")]
        BET2_BAUSTEINSTUFENBONUS,
        [System.Runtime.Serialization.EnumMember(Value="BET4_BEITRAGSREDUZIERUNGGARANTIE")]
        BET4_BEITRAGSREDUZIERUNGGARANTIE,
        [System.Runtime.Serialization.EnumMember(Value="BETYP")]
        BETYP,
        [System.Runtime.Serialization.EnumMember(Value="BETYP_4FUEHRUNGSKLAUSELFUELLTDEN_KUNDENWUNSCHAUS")]
        BETYP_4FUEHRUNGSKLAUSELFUELLTDEN_KUNDENWUNSCHAUS,
        [System.Runtime.Serialization.EnumMember(Value="BIPRO24_BEITRAGSERSTATTUNG")]
        BIPRO24_BEITRAGSERSTATTUNG,
        [System.Runtime.Serialization.EnumMember(Value="BISEX")]
        BISEX,
        [System.Runtime.Serialization.EnumMember(Value="BORB")]
        BORB,
        [System.Runtime.Serialization.EnumMember(Value="BUAlleinstehend")]
        BUAlleinstehend,
        [System.Runtime.Serialization.EnumMember(Value="BUStartmitreduzienterBeitragszahlung")]
        BUStartmitreduzienterBeitragszahlung,
        [System.Runtime.Serialization.EnumMember(Value="BUZ")]
        BUZ,
        [System.Runtime.Serialization.EnumMember(Value="BU_Ablebensversicherung")]
        BU_Ablebensversicherung,
        [System.Runtime.Serialization.EnumMember(Value="BU_BuzleistungNurBeiNachgewiesenemBu")]
        BU_BuzleistungNurBeiNachgewiesenemBu,
        [System.Runtime.Serialization.EnumMember(Value="BU_Erlebensfallrente")]
        BU_Erlebensfallrente,
        [System.Runtime.Serialization.EnumMember(Value="BU_Karenz")]
        BU_Karenz,
        [System.Runtime.Serialization.EnumMember(Value="BU_Steigerung")]
        BU_Steigerung,
        [System.Runtime.Serialization.EnumMember(Value="Basis")]
        Basis,
        [System.Runtime.Serialization.EnumMember(Value="BeLI")]
        BeLI,
        [System.Runtime.Serialization.EnumMember(Value="BerufsunfaehigkeitOhneValdumLebensVers")]
        BerufsunfaehigkeitOhneValdumLebensVers,
        [System.Runtime.Serialization.EnumMember(Value="BerufsunfaehigkeitsAbsicherung")]
        BerufsunfaehigkeitsAbsicherung,
        [System.Runtime.Serialization.EnumMember(Value="BerufsunfaehigkeitsTodesfallzusatzvers")]
        BerufsunfaehigkeitsTodesfallzusatzvers,
        [System.Runtime.Serialization.EnumMember(Value="BerufsunfaehigkeitsZusatzvers")]
        BerufsunfaehigkeitsZusatzvers,
        [System.Runtime.Serialization.EnumMember(Value="BestehendesDarlehensbzwBaufinanzierung")]
        BestehendesDarlehensbzwBaufinanzierung,
        [System.Runtime.Serialization.EnumMember(Value="EHI")]
        EHI,
        [System.Runtime.Serialization.EnumMember(Value="EHI_Basis")]
        EHI_Basis,
        [System.Runtime.Serialization.EnumMember(Value="EHPL")]
        EHPL,
        [System.Runtime.Serialization.EnumMember(Value="EarningsOhneGarantie")]
        EarningsOhneGarantie,
        [System.Runtime.Serialization.EnumMember(Value="Einmalbeitrag")]
        Einmalbeitrag,
        [System.Runtime.Serialization.EnumMember(Value="Erlebensfall")]
        Erlebensfall,
        [System.Runtime.Serialization.EnumMember(Value="ErlebensfallbonusBAVGarantieverzicht_14")]
        ErlebensfallbonusBAVGarantieverzicht_14,
        /// <summary>
        /// A third member built on Erlebensfallleistung, with no code suffix. Its Value is the bare
        /// word, so it never matches "40" or "41".
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Erlebensfallleistung")]
        Erlebensfallleistung,
        [System.Runtime.Serialization.EnumMember(Value="FLVR")]
        FLVR,
        [System.Runtime.Serialization.EnumMember(Value="Familie")]
        Familie,
        [System.Runtime.Serialization.EnumMember(Value="FinanzielleAbsicherung")]
        FinanzielleAbsicherung,
        [System.Runtime.Serialization.EnumMember(Value="FingierteAbgeltungsteueruebernahme")]
        FingierteAbgeltungsteueruebernahme,
        [System.Runtime.Serialization.EnumMember(Value="FirmenzusageBAV")]
        FirmenzusageBAV,
        [System.Runtime.Serialization.EnumMember(Value="FlexibleGestaltung")]
        FlexibleGestaltung,
        [System.Runtime.Serialization.EnumMember(Value="Fond")]
        Fond,
        [System.Runtime.Serialization.EnumMember(Value="FondsRenteInvestGarantReinePatchEinzahlung")]
        FondsRenteInvestGarantReinePatchEinzahlung,
        [System.Runtime.Serialization.EnumMember(Value="Fondsprotect")]
        Fondsprotect,
        [System.Runtime.Serialization.EnumMember(Value="Fondsrentenversicherung")]
        Fondsrentenversicherung,
        [System.Runtime.Serialization.EnumMember(Value="GarantiebetragLvsProRente")]
        GarantiebetragLvsProRente,
        [System.Runtime.Serialization.EnumMember(Value="Geeignet_zur_Anlage_von_Beitragsertausch_UZ_49")]
        Geeignet_zur_Anlage_von_Beitragsertausch_UZ_49,
        [System.Runtime.Serialization.EnumMember(Value="Gleichgeschlechtetrenner")]
        Gleichgeschlechtetrenner,
        [System.Runtime.Serialization.EnumMember(Value="HinweisLaufzeitbeschraenkungFuer15")]
        HinweisLaufzeitbeschraenkungFuer15,
        [System.Runtime.Serialization.EnumMember(Value="HoehedessteigendenHinterbliebenenrentezfLeistungendesAktiventeils")]
        HoehedessteigendenHinterbliebenenrentezfLeistungendesAktiventeils,
        [System.Runtime.Serialization.EnumMember(Value="HoeheinklTodesfallschutzrungebundeneLeistung")]
        HoeheinklTodesfallschutzrungebundeneLeistung,
        /// <summary>
        /// IN_1, IN_2, IN_22, IN_37 and IN_50 write their names as text. The members Value1, Value2
        /// and Value50, and _1_, _2_ and _50_, carry the same digits under other texts. None of
        /// these matches the plain numeric codes "01", "02", "22", "37" or "50" of the first block.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="IN_1")]
        IN_1,
        [System.Runtime.Serialization.EnumMember(Value="IN_2")]
        IN_2,
        [System.Runtime.Serialization.EnumMember(Value="IN_22")]
        IN_22,
        [System.Runtime.Serialization.EnumMember(Value="IN_37")]
        IN_37,
        [System.Runtime.Serialization.EnumMember(Value="IN_50")]
        IN_50,
        [System.Runtime.Serialization.EnumMember(Value="IVLeben164")]
        IVLeben164,
        [System.Runtime.Serialization.EnumMember(Value="InvestGarant")]
        InvestGarant,
        [System.Runtime.Serialization.EnumMember(Value="InvestmentRente")]
        InvestmentRente,
        [System.Runtime.Serialization.EnumMember(Value="JahresbeitragsberechnungBeiBU")]
        JahresbeitragsberechnungBeiBU,
        [System.Runtime.Serialization.EnumMember(Value="KV")]
        KV,
        [System.Runtime.Serialization.EnumMember(Value="KapitalleistunginHoehedesBeitrags")]
        KapitalleistunginHoehedesBeitrags,
        [System.Runtime.Serialization.EnumMember(Value="Kollektivlebensversicherung")]
        Kollektivlebensversicherung,
        [System.Runtime.Serialization.EnumMember(Value="KomfortRSG")]
        KomfortRSG,
        [System.Runtime.Serialization.EnumMember(Value="Konstanteleistung")]
        Konstanteleistung,
        [System.Runtime.Serialization.EnumMember(Value="KonstanterBeitrag")]
        KonstanterBeitrag,
        [System.Runtime.Serialization.EnumMember(Value="KostenErlebenfallleistung_120_Prozent")]
        KostenErlebenfallleistung_120_Prozent,
        [System.Runtime.Serialization.EnumMember(Value="KostenfreieFlexibleGestaltung")]
        KostenfreieFlexibleGestaltung,
        [System.Runtime.Serialization.EnumMember(Value="KostenkorridorizdBeitrags")]
        KostenkorridorizdBeitrags,
        [System.Runtime.Serialization.EnumMember(Value="LVTarif")]
        LVTarif,
        [System.Runtime.Serialization.EnumMember(Value="L_BasisRente")]
        L_BasisRente,
        [System.Runtime.Serialization.EnumMember(Value="L_BieneMaja")]
        L_BieneMaja,
        [System.Runtime.Serialization.EnumMember(Value="L_KapitaldeckungsverfahrenPrivat")]
        L_KapitaldeckungsverfahrenPrivat,
        [System.Runtime.Serialization.EnumMember(Value="L_Kapitalkonzeptrente")]
        L_Kapitalkonzeptrente,
        [System.Runtime.Serialization.EnumMember(Value="L_KonventionellKapitalanlage")]
        L_KonventionellKapitalanlage,
        [System.Runtime.Serialization.EnumMember(Value="L_KonventionelleRente")]
        L_KonventionelleRente,
        [System.Runtime.Serialization.EnumMember(Value="L_MitNullstellung")]
        L_MitNullstellung,
        [System.Runtime.Serialization.EnumMember(Value="L_PrivateRente")]
        L_PrivateRente,
        [System.Runtime.Serialization.EnumMember(Value="L_ZulagenRente")]
        L_ZulagenRente,
        [System.Runtime.Serialization.EnumMember(Value="Mindesttodesfallschutz")]
        Mindesttodesfallschutz,
        [System.Runtime.Serialization.EnumMember(Value="MitDynamik")]
        MitDynamik,
        [System.Runtime.Serialization.EnumMember(Value="MitKapitalwahlrecht")]
        MitKapitalwahlrecht,
        [System.Runtime.Serialization.EnumMember(Value="MitPruefungszeit")]
        MitPruefungszeit,
        [System.Runtime.Serialization.EnumMember(Value="N")]
        N,
        [System.Runtime.Serialization.EnumMember(Value="NBL_Vermittlung")]
        NBL_Vermittlung,
        [System.Runtime.Serialization.EnumMember(Value="NBLneutraleBuchfuehrung")]
        NBLneutraleBuchfuehrung,
        [System.Runtime.Serialization.EnumMember(Value="NBR_ZUSAGE")]
        NBR_ZUSAGE,
        [System.Runtime.Serialization.EnumMember(Value="NeueLinie")]
        NeueLinie,
        [System.Runtime.Serialization.EnumMember(Value="Neuer_Tarif_3")]
        Neuer_Tarif_3,
        [System.Runtime.Serialization.EnumMember(Value="NeuesDarlehensbzwBaufinanzierung")]
        NeuesDarlehensbzwBaufinanzierung,
        [System.Runtime.Serialization.EnumMember(Value="NichtGrundfaehig")]
        NichtGrundfaehig,
        [System.Runtime.Serialization.EnumMember(Value="OModell")]
        OModell,
        [System.Runtime.Serialization.EnumMember(Value="ParTCOmM3WK_F")]
        ParTCOmM3WK_F,
        [System.Runtime.Serialization.EnumMember(Value="PfV")]
        PfV,
        [System.Runtime.Serialization.EnumMember(Value="Premium")]
        Premium,
        [System.Runtime.Serialization.EnumMember(Value="ProgressivLinearfallend")]
        ProgressivLinearfallend,
        [System.Runtime.Serialization.EnumMember(Value="RVAG")]
        RVAG,
        [System.Runtime.Serialization.EnumMember(Value="RW_RENTENGARANTIEZEIT")]
        RW_RENTENGARANTIEZEIT,
        [System.Runtime.Serialization.EnumMember(Value="RW_RENTENGARANTIEZEITMIT0")]
        RW_RENTENGARANTIEZEITMIT0,
        [System.Runtime.Serialization.EnumMember(Value="RW_RENTENGARANTIEZEITMIT2")]
        RW_RENTENGARANTIEZEITMIT2,
        [System.Runtime.Serialization.EnumMember(Value="Regelung_84a_VVG")]
        Regelung_84a_VVG,
        [System.Runtime.Serialization.EnumMember(Value="ReineBetriebsrente")]
        ReineBetriebsrente,
        [System.Runtime.Serialization.EnumMember(Value="ReineFondspolice")]
        ReineFondspolice,
        [System.Runtime.Serialization.EnumMember(Value="Rendite_TESTBEST_R1")]
        Rendite_TESTBEST_R1,
        [System.Runtime.Serialization.EnumMember(Value="Renten_Steigerung_fest")]
        Renten_Steigerung_fest,
        [System.Runtime.Serialization.EnumMember(Value="Rentenbeginn_mit_Alter_67")]
        Rentenbeginn_mit_Alter_67,
        [System.Runtime.Serialization.EnumMember(Value="Rentenfaktor")]
        Rentenfaktor,
        [System.Runtime.Serialization.EnumMember(Value="Rentengarantiezeit")]
        Rentengarantiezeit,
        [System.Runtime.Serialization.EnumMember(Value="Rentenlaufzeit_lebenslang")]
        Rentenlaufzeit_lebenslang,
        [System.Runtime.Serialization.EnumMember(Value="RiesterTypA")]
        RiesterTypA,
        [System.Runtime.Serialization.EnumMember(Value="RiesterTypB")]
        RiesterTypB,
        [System.Runtime.Serialization.EnumMember(Value="Risikoversicherung")]
        Risikoversicherung,
        [System.Runtime.Serialization.EnumMember(Value="ST0")]
        ST0,
        [System.Runtime.Serialization.EnumMember(Value="SU_StellungnahmeMedizinischeNotwendigkeit")]
        SU_StellungnahmeMedizinischeNotwendigkeit,
        [System.Runtime.Serialization.EnumMember(Value="S_BERUFSUNFAEHIGKEIT")]
        S_BERUFSUNFAEHIGKEIT,
        [System.Runtime.Serialization.EnumMember(Value="Schnittstelle_Kapitaltarife")]
        Schnittstelle_Kapitaltarife,
        [System.Runtime.Serialization.EnumMember(Value="Schulung_KVG")]
        Schulung_KVG,
        [System.Runtime.Serialization.EnumMember(Value="Schutzbrief")]
        Schutzbrief,
        [System.Runtime.Serialization.EnumMember(Value="SchutzungBetrieb")]
        SchutzungBetrieb,
        [System.Runtime.Serialization.EnumMember(Value="SchutzungFallend")]
        SchutzungFallend,
        [System.Runtime.Serialization.EnumMember(Value="Sparversicherung")]
        Sparversicherung,
        [System.Runtime.Serialization.EnumMember(Value="SteuerbegünstigteVersorgungszusage")]
        SteuerbegünstigteVersorgungszusage,
        /// <summary>
        /// This T is a member of BT_ST_Produktattribut and has nothing to do with BT_ST_Sparte.T
        /// apart from the shared text. A cast between the two enums goes by integer, not by name or
        /// Value, so it lands on whichever member has that integer in the target type.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="T")]
        T,
        [System.Runtime.Serialization.EnumMember(Value="T_Leben")]
        T_Leben,
        [System.Runtime.Serialization.EnumMember(Value="T_Sach")]
        T_Sach,
        [System.Runtime.Serialization.EnumMember(Value="Todesfall")]
        Todesfall,
        [System.Runtime.Serialization.EnumMember(Value="TodesfallKapitalbildendeVersicherung")]
        TodesfallKapitalbildendeVersicherung,
        [System.Runtime.Serialization.EnumMember(Value="TodesfallRisiko")]
        TodesfallRisiko,
        [System.Runtime.Serialization.EnumMember(Value="TodesfallSchutzungKapital")]
        TodesfallSchutzungKapital,
        [System.Runtime.Serialization.EnumMember(Value="Todesfall_MitVsKlausel")]
        Todesfall_MitVsKlausel,
        [System.Runtime.Serialization.EnumMember(Value="Todesfallleistung")]
        Todesfallleistung,
        [System.Runtime.Serialization.EnumMember(Value="TodesfallleistungNachRentenbeginn")]
        TodesfallleistungNachRentenbeginn,
        [System.Runtime.Serialization.EnumMember(Value="Todesfallleistung_unbegrenzt")]
        Todesfallleistung_unbegrenzt,
        [System.Runtime.Serialization.EnumMember(Value="Umgekehrt")]
        Umgekehrt,
        [System.Runtime.Serialization.EnumMember(Value="Unfallversicherung_Dynamik_m_Rechnungsmodell")]
        Unfallversicherung_Dynamik_m_Rechnungsmodell,
        [System.Runtime.Serialization.EnumMember(Value="UnmittelbareVersorgungszusage")]
        UnmittelbareVersorgungszusage,
        [System.Runtime.Serialization.EnumMember(Value="Value1")]
        Value1,
        [System.Runtime.Serialization.EnumMember(Value="Value2")]
        Value2,
        [System.Runtime.Serialization.EnumMember(Value="Value50")]
        Value50,
        [System.Runtime.Serialization.EnumMember(Value="VeraenderlicheLeistung")]
        VeraenderlicheLeistung,
        [System.Runtime.Serialization.EnumMember(Value="Versorgungswert")]
        Versorgungswert,
        [System.Runtime.Serialization.EnumMember(Value="WeitereBausteine")]
        WeitereBausteine,
        [System.Runtime.Serialization.EnumMember(Value="Werteverifiziert")]
        Werteverifiziert,
        [System.Runtime.Serialization.EnumMember(Value="ZrVersicherungKommaRegelKommaSteuerlich")]
        ZrVersicherungKommaRegelKommaSteuerlich,
        [System.Runtime.Serialization.EnumMember(Value="ZuschussRVzurKostenbegrenzung")]
        ZuschussRVzurKostenbegrenzung,
        /// <summary>
        /// The underscores belong to the Value as well, so this member writes "_1_", not "1".
        /// Value1, IN_1 and _1_ are three distinct texts for three distinct members.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="_1_")]
        _1_,
        [System.Runtime.Serialization.EnumMember(Value="_2_")]
        _2_,
        [System.Runtime.Serialization.EnumMember(Value="_50_")]
        _50_,
        [System.Runtime.Serialization.EnumMember(Value="_Nennbetrag")]
        _Nennbetrag,
        [System.Runtime.Serialization.EnumMember(Value="fuer_Sozialversicherungspflichtige")]
        fuer_Sozialversicherungspflichtige,
        [System.Runtime.Serialization.EnumMember(Value="harte_Garantieleistung")]
        harte_Garantieleistung,
        /// <summary>
        /// konventionell here and Konventionell further down differ only in the case of the first
        /// letter. Both are valid, separate members; the case of the incoming text decides which
        /// one it matches.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="konventionell")]
        konventionell,
        [System.Runtime.Serialization.EnumMember(Value="konventionell_E_Versorger")]
        konventionell_E_Versorger,
        [System.Runtime.Serialization.EnumMember(Value="pF")]
        pF,
        [System.Runtime.Serialization.EnumMember(Value="renteOhneAbrufphase_49")]
        renteOhneAbrufphase_49,
        [System.Runtime.Serialization.EnumMember(Value="vereinfachte_Gesundheitspruefung")]
        vereinfachte_Gesundheitspruefung,
        /// <summary>
        /// Spelled with an umlaut and in lower case. It is a different member from
        /// VermoegenswirksameLeistung_10 (code "10") and from vwl, and each keeps its own text.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="vermögenswirksam")]
        vermögenswirksam,
        [System.Runtime.Serialization.EnumMember(Value="PremiumUnterstuetzung_19")]
        PremiumUnterstuetzung_19,
        [System.Runtime.Serialization.EnumMember(Value="ZuKonKapital_35")]
        ZuKonKapital_35,
        [System.Runtime.Serialization.EnumMember(Value="Risikoversicherung_als_RDV")]
        Risikoversicherung_als_RDV,
        [System.Runtime.Serialization.EnumMember(Value="keine_Kapitalisierung_in_der_Handelsbilanz")]
        keine_Kapitalisierung_in_der_Handelsbilanz,
        [System.Runtime.Serialization.EnumMember(Value="Vollstaendige_Verrentung_des_BBK")]
        Vollstaendige_Verrentung_des_BBK,
        [System.Runtime.Serialization.EnumMember(Value="GarantievariantePensionsplan")]
        GarantievariantePensionsplan,
        [System.Runtime.Serialization.EnumMember(Value="AbzugsteuerpflichtigeVersicherungsleistung")]
        AbzugsteuerpflichtigeVersicherungsleistung,
        [System.Runtime.Serialization.EnumMember(Value="AufVertragIstAber")]
        AufVertragIstAber,
        [System.Runtime.Serialization.EnumMember(Value="AutomatischeZuzahlung")]
        AutomatischeZuzahlung,
        [System.Runtime.Serialization.EnumMember(Value="BUZBasisrenteAbsolut")]
        BUZBasisrenteAbsolut,
        [System.Runtime.Serialization.EnumMember(Value="BUZBasisrenteProzent")]
        BUZBasisrenteProzent,
        [System.Runtime.Serialization.EnumMember(Value="BefreiungVonDerBeitragszahlungInPflegestufe")]
        BefreiungVonDerBeitragszahlungInPflegestufe,
        [System.Runtime.Serialization.EnumMember(Value="BefreiungVonDerBeitragszahlungInPflegestufe1")]
        BefreiungVonDerBeitragszahlungInPflegestufe1,
        [System.Runtime.Serialization.EnumMember(Value="BefreiungVonDerBeitragszahlungInPflegestufe23")]
        BefreiungVonDerBeitragszahlungInPflegestufe23,
        [System.Runtime.Serialization.EnumMember(Value="BefreiungVonDerBeitragszahlungInPflegestufe23PartnerVersorgungsfall")]
        BefreiungVonDerBeitragszahlungInPflegestufe23PartnerVersorgungsfall,
        [System.Runtime.Serialization.EnumMember(Value="BeitragsbefreiungAllgemeinDemenztarif")]
        BeitragsbefreiungAllgemeinDemenztarif,
        [System.Runtime.Serialization.EnumMember(Value="DeathBenefit")]
        DeathBenefit,
        [System.Runtime.Serialization.EnumMember(Value="FreistellungVonAbschlusskosten")]
        FreistellungVonAbschlusskosten,
        [System.Runtime.Serialization.EnumMember(Value="GarantiertesKapital")]
        GarantiertesKapital,
        [System.Runtime.Serialization.EnumMember(Value="IdGarantierteRentensteigerung")]
        IdGarantierteRentensteigerung,
        [System.Runtime.Serialization.EnumMember(Value="MindeststandsicherungImTodesfall")]
        MindeststandsicherungImTodesfall,
        [System.Runtime.Serialization.EnumMember(Value="MitGarantierentenfaktor")]
        MitGarantierentenfaktor,
        [System.Runtime.Serialization.EnumMember(Value="MonatlicheRente")]
        MonatlicheRente,
        [System.Runtime.Serialization.EnumMember(Value="RentengarantiezeitMonate")]
        RentengarantiezeitMonate,
        [System.Runtime.Serialization.EnumMember(Value="RiskyOrigin")]
        RiskyOrigin,
        [System.Runtime.Serialization.EnumMember(Value="Unfallrente")]
        Unfallrente,
        [System.Runtime.Serialization.EnumMember(Value="VerfuegungsoptionBeiTodEuropaweiterAufenthalt")]
        VerfuegungsoptionBeiTodEuropaweiterAufenthalt,
        [System.Runtime.Serialization.EnumMember(Value="Wer")]
        Wer,
        [System.Runtime.Serialization.EnumMember(Value="Zulageberechtigt")]
        Zulageberechtigt,
        [System.Runtime.Serialization.EnumMember(Value="_49_BonusFondsgebunden")]
        _49_BonusFondsgebunden,
        [System.Runtime.Serialization.EnumMember(Value = "Zulageuebertragung")]
        Zulageuebertragung,
        [System.Runtime.Serialization.EnumMember(Value="BAV_Tarif")]
        BAV_Tarif,
        [System.Runtime.Serialization.EnumMember(Value="Bestattungsvorsorge")]
        Bestattungsvorsorge,
        [System.Runtime.Serialization.EnumMember(Value="Betriebshaftpflicht_5")]
        Betriebshaftpflicht_5,
        [System.Runtime.Serialization.EnumMember(Value="Evrador_PLUS")]
        Evrador_PLUS,
        [System.Runtime.Serialization.EnumMember(Value="HinterbliebenenversorgungAnbietbar")]
        HinterbliebenenversorgungAnbietbar,
        [System.Runtime.Serialization.EnumMember(Value="HinterbliebenenversorgungVorhanden")]
        HinterbliebenenversorgungVorhanden,
        [System.Runtime.Serialization.EnumMember(Value="Instanz_99_5")]
        Instanz_99_5,
        [System.Runtime.Serialization.EnumMember(Value="KRE")]
        KRE,
        [System.Runtime.Serialization.EnumMember(Value="Kapitalsummenbildner")]
        Kapitalsummenbildner,
        [System.Runtime.Serialization.EnumMember(Value="LiquiDax")]
        LiquiDax,
        [System.Runtime.Serialization.EnumMember(Value="NCR")]
        NCR,
        [System.Runtime.Serialization.EnumMember(Value="NSPHinterbliebenenrente")]
        NSPHinterbliebenenrente,
        [System.Runtime.Serialization.EnumMember(Value="NSPTodesfallleistung")]
        NSPTodesfallleistung,
        [System.Runtime.Serialization.EnumMember(Value="NSPTodesfallleistungPM")]
        NSPTodesfallleistungPM,
        [System.Runtime.Serialization.EnumMember(Value="NurDax")]
        NurDax,
        [System.Runtime.Serialization.EnumMember(Value="PrivateRente")]
        PrivateRente,
        [System.Runtime.Serialization.EnumMember(Value="Rentenbildner")]
        Rentenbildner,
        [System.Runtime.Serialization.EnumMember(Value="Rentenbildner_Oeffentliche_Hand")]
        Rentenbildner_Oeffentliche_Hand,
        [System.Runtime.Serialization.EnumMember(Value="XDU")]
        XDU,
        [System.Runtime.Serialization.EnumMember(Value="Arbeitsunfall")]
        Arbeitsunfall,
        [System.Runtime.Serialization.EnumMember(Value="ohneTodesfallkapitalAlsLeistungBeiTod")]
        ohneTodesfallkapitalAlsLeistungBeiTod,
        [System.Runtime.Serialization.EnumMember(Value="vwl")]
        vwl,
        [System.Runtime.Serialization.EnumMember(Value="Hinterbliebenenorientierte_Leistungen")]
        Hinterbliebenenorientierte_Leistungen,
        [System.Runtime.Serialization.EnumMember(Value="Risiko")]
        Risiko,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PflegeRisikoversicherung")]
        PflegeRisikoversicherung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ProfitAussichtenSzenarioGarantie100")]
        ProfitAussichtenSzenarioGarantie100,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TodesfallgeldRentenversicherung")]
        TodesfallgeldRentenversicherung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Ansichtsprodukt")]
        Ansichtsprodukt,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="A41_Dread_Disease_oder_SGU")]
        A41_Dread_Disease_oder_SGU,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BeitragsrueckgewaehrEinmal")]
        BeitragsrueckgewaehrEinmal,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BeitragsrueckgewaehrLeistung")]
        BeitragsrueckgewaehrLeistung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ClassicUeberschuss")]
        ClassicUeberschuss,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DVaG")]
        DVaG,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Direktversicherung")]
        Direktversicherung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FlexibleAlternativeRente")]
        FlexibleAlternativeRente,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantiertePensionsRente")]
        GarantiertePensionsRente,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteTodesfallleistung")]
        GarantierteTodesfallleistung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HeranwachsenderBeitrag")]
        HeranwachsenderBeitrag,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HinterbliebenenrenteSofortbeginnend")]
        HinterbliebenenrenteSofortbeginnend,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HybridUeberschuss")]
        HybridUeberschuss,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KeinBeginnHRProDyn")]
        KeinBeginnHRProDyn,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Keine_VerstorbenenLeistung_BS")]
        Keine_VerstorbenenLeistung_BS,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MitAnwartschaftBU")]
        MitAnwartschaftBU,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NurAbschlusskostenTarif")]
        NurAbschlusskostenTarif,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="OhneLeistungsfortschreibung")]
        OhneLeistungsfortschreibung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Pensionsfonds")]
        Pensionsfonds,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ProgressiveDynamik")]
        ProgressiveDynamik,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RechnungsMindestAlter")]
        RechnungsMindestAlter,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rente")]
        Rente,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RenteFreigestellt")]
        RenteFreigestellt,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RentengarantiezeitBerechnen")]
        RentengarantiezeitBerechnen,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RentengarantiezeitMitHalbeRenteUeberlebende")]
        RentengarantiezeitMitHalbeRenteUeberlebende,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SofortbeginnendOhneHalbeRente")]
        SofortbeginnendOhneHalbeRente,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="UeberschussbeteiligungErmitteln")]
        UeberschussbeteiligungErmitteln,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="XBU")]
        XBU,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZeitrenteNichtVorschuessig")]
        ZeitrenteNichtVorschuessig,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZeitrenteV1")]
        ZeitrenteV1,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Zusatz_USA")]
        Zusatz_USA,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Gesundheitspruefung_ohneBearbeitung")]
        Gesundheitspruefung_ohneBearbeitung,
        [System.Runtime.Serialization.EnumMember(Value="ATT_BaLVsMi")]
        ATT_BaLVsMi,
        [System.Runtime.Serialization.EnumMember(Value="ATT_BaLVsUe")]
        ATT_BaLVsUe,
        [System.Runtime.Serialization.EnumMember(Value="M_Riester")]
        M_Riester,
        [System.Runtime.Serialization.EnumMember(Value="AktuelleRentenverordnung")]
        AktuelleRentenverordnung,
        [System.Runtime.Serialization.EnumMember(Value="FaireBAV")]
        FaireBAV,
        [System.Runtime.Serialization.EnumMember(Value="Hausmitteilung1")]
        Hausmitteilung1,
        [System.Runtime.Serialization.EnumMember(Value="HiBli")]
        HiBli,
        [System.Runtime.Serialization.EnumMember(Value="HybridKlassikBV45EZV")]
        HybridKlassikBV45EZV,
        [System.Runtime.Serialization.EnumMember(Value="Konventionell")]
        Konventionell,
        [System.Runtime.Serialization.EnumMember(Value="Kostenkonzept")]
        Kostenkonzept,
        [System.Runtime.Serialization.EnumMember(Value="MitversicherungERVal")]
        MitversicherungERVal,
        [System.Runtime.Serialization.EnumMember(Value="OBAV_8")]
        OBAV_8,
        [System.Runtime.Serialization.EnumMember(Value="ParitaetischeFinanzierung")]
        ParitaetischeFinanzierung,
        [System.Runtime.Serialization.EnumMember(Value="Rentenkauf")]
        Rentenkauf,
        /// <summary>
        /// The Value keeps the leading underscore, "_000", so a plain "000" does not match it.
        /// _014, _017, _021, _042 and _049 follow the same rule, and their texts differ from the
        /// unpadded codes "14", "17", "21", "42" and "49" in the first block.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="_000")]
        _000,
        [System.Runtime.Serialization.EnumMember(Value="_014")]
        _014,
        [System.Runtime.Serialization.EnumMember(Value="_017")]
        _017,
        [System.Runtime.Serialization.EnumMember(Value="_021")]
        _021,
        [System.Runtime.Serialization.EnumMember(Value="_042")]
        _042,
        [System.Runtime.Serialization.EnumMember(Value="_049")]
        _049,
        [System.Runtime.Serialization.EnumMember(Value = "BeitragskalkulationOhneUAP")]
        BeitragskalkulationOhneUAP,
        [System.Runtime.Serialization.EnumMember(Value = "IstPersonZuKrankNachSchlaganfall")]
        IstPersonZuKrankNachSchlaganfall,
        [System.Runtime.Serialization.EnumMember(Value = "AufgeschobeneRente")]
        AufgeschobeneRente,
        [System.Runtime.Serialization.EnumMember(Value = "StaatlichgefoerderteVersicherung")]
        StaatlichgefoerderteVersicherung,
        [System.Runtime.Serialization.EnumMember(Value = "BeitragsbefreiungDurchBerufsunfaehigkeitsversicherung")]
        BeitragsbefreiungDurchBerufsunfaehigkeitsversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "BeraterkennzeichenIXVARIABerater")]
        BeraterkennzeichenIXVARIABerater,
        [System.Runtime.Serialization.EnumMember(Value = "Konkreter_Verweisungsberuf")]
        Konkreter_Verweisungsberuf,
        [System.Runtime.Serialization.EnumMember(Value = "TROP")]
        TROP,
        [System.Runtime.Serialization.EnumMember(Value = "NPS")]
        NPS,
        [System.Runtime.Serialization.EnumMember(Value = "AnbietermeldungOff")]
        AnbietermeldungOff,
        [System.Runtime.Serialization.EnumMember(Value = "AnpassungsoptionVorhanden")]
        AnpassungsoptionVorhanden,
        [System.Runtime.Serialization.EnumMember(Value = "AnpassungsoptionKeineWartezeit")]
        AnpassungsoptionKeineWartezeit,
        [System.Runtime.Serialization.EnumMember(Value = "BGV25")]
        BGV25,
        [System.Runtime.Serialization.EnumMember(Value = "StaatlichgefoerderteVersicherung_AltZertifiziert")]
        StaatlichgefoerderteVersicherung_AltZertifiziert,
        /// <summary>
        /// Identifier length has no limit that matters here, so this long name and its identical
        /// Value are fine. Any change to the Value changes the text on the wire and breaks matching
        /// against existing messages.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "WENN_VERUNFALLTE_PERSON_PFLEGEBEDUERTFTIG_WIRD_SO_WIRD_KOSTENLOS_DIE_RENTE_WEITERGEZAHLT_ABCORE")]
        WENN_VERUNFALLTE_PERSON_PFLEGEBEDUERTFTIG_WIRD_SO_WIRD_KOSTENLOS_DIE_RENTE_WEITERGEZAHLT_ABCORE,
        [System.Runtime.Serialization.EnumMember(Value = "AngenommeneRentensteigerungDynamik")]
        AngenommeneRentensteigerungDynamik,
        [System.Runtime.Serialization.EnumMember(Value = "Rentenwahlvergünstigung")]
        Rentenwahlvergünstigung,
        [System.Runtime.Serialization.EnumMember(Value = "EinmalbeitragGarantie")]
        EinmalbeitragGarantie,
        [System.Runtime.Serialization.EnumMember(Value = "BasisRenteEinmalbeitragBeguenstigung")]
        BasisRenteEinmalbeitragBeguenstigung,
        [System.Runtime.Serialization.EnumMember(Value = "LebenVertragsmerkmal_SUAnlagenInUeberschuesse_901")]
        LebenVertragsmerkmal_SUAnlagenInUeberschuesse_901,
        [System.Runtime.Serialization.EnumMember(Value = "LebenVertragsmerkmal_SUVerrechnungMitBeitrag_904")]
        LebenVertragsmerkmal_SUVerrechnungMitBeitrag_904,
        [System.Runtime.Serialization.EnumMember(Value = "AttributVorgabe_VWLisolierbar_VWLF201702")]
        AttributVorgabe_VWLisolierbar_VWLF201702,
        [System.Runtime.Serialization.EnumMember(Value = "AttributAbleitung_ImmerDurchgezahltWassersport")]
        AttributAbleitung_ImmerDurchgezahltWassersport,
        [System.Runtime.Serialization.EnumMember(Value = "AttributAbleitung_ImmerDurchgezahltWassersport_VWL")]
        AttributAbleitung_ImmerDurchgezahltWassersport_VWL,
        [System.Runtime.Serialization.EnumMember(Value = "Punkt_21e")]
        Punkt_21e,
        [System.Runtime.Serialization.EnumMember(Value = "Punkt_32a")]
        Punkt_32a,
        [System.Runtime.Serialization.EnumMember(Value = "RN_ProteoV03_RFB_1")]
        RN_ProteoV03_RFB_1,
        [System.Runtime.Serialization.EnumMember(Value = "Nettorisikotarif")]
        Nettorisikotarif,
        [System.Runtime.Serialization.EnumMember(Value = "BAV_Produkt")]
        BAV_Produkt,
        [System.Runtime.Serialization.EnumMember(Value = "PRV_FlexibelRente")]
        PRV_FlexibelRente,
        [System.Runtime.Serialization.EnumMember(Value = "FV_FondsgebundeneLV")]
        FV_FondsgebundeneLV,
        [System.Runtime.Serialization.EnumMember(Value = "PRV_Sonderrente")]
        PRV_Sonderrente,
        [System.Runtime.Serialization.EnumMember(Value = "FV_GarantierterWindfall")]
        FV_GarantierterWindfall,
        [System.Runtime.Serialization.EnumMember(Value = "Garantiekapital")]
        Garantiekapital,
        [System.Runtime.Serialization.EnumMember(Value = "KonstanterAuszahlungsbetrag_3")]
        KonstanterAuszahlungsbetrag_3,
        [System.Runtime.Serialization.EnumMember(Value = "Verrentungsfrei_17")]
        Verrentungsfrei_17,
        [System.Runtime.Serialization.EnumMember(Value = "Fremdfinanzierung")]
        Fremdfinanzierung,
        [System.Runtime.Serialization.EnumMember(Value = "TodesfallleistungKonstantDynamischerRentenbeginn")]
        TodesfallleistungKonstantDynamischerRentenbeginn,
        [System.Runtime.Serialization.EnumMember(Value = "Rentengarantie")]
        Rentengarantie,
        [System.Runtime.Serialization.EnumMember(Value = "Selektierbarkeit")]
        Selektierbarkeit,
        [System.Runtime.Serialization.EnumMember(Value = "Mehrfacher100ErProzentigerVersicherungsschutz")]
        Mehrfacher100ErProzentigerVersicherungsschutz,
        [System.Runtime.Serialization.EnumMember(Value = "ArbeitunfähigkeitNichtEinschliessbar15")]
        ArbeitunfähigkeitNichtEinschliessbar15,
        [System.Runtime.Serialization.EnumMember(Value = "BeitragsfreistellungNichtZulaessig33")]
        BeitragsfreistellungNichtZulaessig33,
        [System.Runtime.Serialization.EnumMember(Value = "Beratungspflicht35")]
        Beratungspflicht35,
        [System.Runtime.Serialization.EnumMember(Value = "RisikolebensversicherungUnzulaessig49")]
        RisikolebensversicherungUnzulaessig49,
        [System.Runtime.Serialization.EnumMember(Value = "UnfallzusatzversicherungNichtEinschliessbar50")]
        UnfallzusatzversicherungNichtEinschliessbar50,
        [System.Runtime.Serialization.EnumMember(Value = "DynamischeRente_III")]
        DynamischeRente_III,
        [System.Runtime.Serialization.EnumMember(Value = "DynamischeRente")]
        DynamischeRente,
        [System.Runtime.Serialization.EnumMember(Value = "Leistungsdepot")]
        Leistungsdepot,
        [System.Runtime.Serialization.EnumMember(Value = "Beitragsdepot")]
        Beitragsdepot,
        [System.Runtime.Serialization.EnumMember(Value = "VWLUmwandlungLV")]
        VWLUmwandlungLV,
        [System.Runtime.Serialization.EnumMember(Value = "BasispoliceEntgeltumwandlung")]
        BasispoliceEntgeltumwandlung,
        [System.Runtime.Serialization.EnumMember(Value = "mehrPersonenVersicherbar")]
        mehrPersonenVersicherbar,
        [System.Runtime.Serialization.EnumMember(Value = "DynamikOhneErhoehung")]
        DynamikOhneErhoehung,
        [System.Runtime.Serialization.EnumMember(Value = "Pauschalaktion")]
        Pauschalaktion,
        [System.Runtime.Serialization.EnumMember(Value = "Standardvariante")]
        Standardvariante,
        [System.Runtime.Serialization.EnumMember(Value = "StandardvarianteOhneEintrittsaltergrenze")]
        StandardvarianteOhneEintrittsaltergrenze,
        [System.Runtime.Serialization.EnumMember(Value = "MehrereVersicherteLeben")]
        MehrereVersicherteLeben,
        [System.Runtime.Serialization.EnumMember(Value = "NichtZumBeruf")]
        NichtZumBeruf,
        [System.Runtime.Serialization.EnumMember(Value = "Unfall")]
        Unfall,
        [System.Runtime.Serialization.EnumMember(Value = "Y65_Risikoversicherung")]
        Y65_Risikoversicherung,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AA_Mitarbeitertarif_im_BAV")]
        AA_Mitarbeitertarif_im_BAV,
        /// <summary>
        /// Continues after the appended AA_Mitarbeitertarif_im_BAV. Members added at the end keep
        /// every earlier integer unchanged, which is why new values go below the existing ones, not
        /// between them.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ARendummodifiziert")]
        ARendummodifiziert,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Aufgeschoben")]
        Aufgeschoben,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BetrzInHanddefiniert")]
        BetrzInHanddefiniert,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "CommutationTarif_21")]
        CommutationTarif_21,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Dritte")]
        Dritte,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ExterneAltersrente")]
        ExterneAltersrente,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ExterneEM")]
        ExterneEM,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ExterneHI")]
        ExterneHI,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "FixerGarantierterZins_22")]
        FixerGarantierterZins_22,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "InvestGarant_entgeltorientiert")]
        InvestGarant_entgeltorientiert,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Investmentgut")]
        Investmentgut,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "KV_PV_Zuschlag_47")]
        KV_PV_Zuschlag_47,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Kapitalisierungsgut")]
        Kapitalisierungsgut,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Komponente")]
        Komponente,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "KostenfreieRentenzahlung")]
        KostenfreieRentenzahlung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MitEinschlussBerufsunfaehigkeitsZusatzproduktOrdererGroesserBuZp2")]
        MitEinschlussBerufsunfaehigkeitsZusatzproduktOrdererGroesserBuZp2,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MitEinschlussBerufsunfaehigkeitsZusatzversicherung")]
        MitEinschlussBerufsunfaehigkeitsZusatzversicherung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MitEinschlussHinterbliebenenleistungIm")]
        MitEinschlussHinterbliebenenleistungIm,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MitEinschlussHinterbliebenenleistungIn")]
        MitEinschlussHinterbliebenenleistungIn,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "OptimierungsberechnungNBL")]
        OptimierungsberechnungNBL,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "RenteMitBeitragsruckerstattung")]
        RenteMitBeitragsruckerstattung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "RentengarantiezeitNichtMoeglich")]
        RentengarantiezeitNichtMoeglich,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Teildeckungsfall")]
        Teildeckungsfall,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Traditionell")]
        Traditionell,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unterstuetzungskasse")]
        Unterstuetzungskasse,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Versorgungsausgleich")]
        Versorgungsausgleich,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Witwen_Waisenversorgung")]
        Witwen_Waisenversorgung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ZinsEndalterFix_36")]
        ZinsEndalterFix_36,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "_021_NurNebenversicherung")]
        _021_NurNebenversicherung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "bAVStandard_0")]
        bAVStandard_0,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ehegatte")]
        ehegatte,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "index")]
        index,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Rentenerhoehung")]
        Rentenerhoehung,
        [System.Runtime.Serialization.EnumMember(Value="Zusageart")]
        Zusageart,
        [System.Runtime.Serialization.EnumMember(Value="Beitragszusage")]
        Beitragszusage,
        [System.Runtime.Serialization.EnumMember(Value="Geschlechtsneutral_42")]
        Geschlechtsneutral_42,
        /// <summary>
        /// Last member of the enum. Any member added after it takes the next integer without
        /// disturbing the others; its EnumMember Value then has to differ from every Value already
        /// present, or two members would claim the same text.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Echo_48")]
        Echo_48,
    }
    
    /// <summary>
    /// Product groups, where every member except Dread_disease has a Value equal to its name.
    /// Sonstige_99 therefore writes as "Sonstige_99", not "99", unlike the Sonstiges_99 members of
    /// BT_ST_Schadenursache and BT_ST_Rechtsform. Kapitallebensversicherung is integer 0 and the
    /// default.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Produktgruppe", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Produktgruppe {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kapitallebensversicherung")]
        Kapitallebensversicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rentenversicherung")]
        Rentenversicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Risikoversicherung")]
        Risikoversicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Berufsunfaehigkeitsversicherung")]
        Berufsunfaehigkeitsversicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Pflegeversicherung")]
        Pflegeversicherung,
        
        /// <summary>
        /// An identifier cannot contain a space, so the member is named Dread_disease while its
        /// Value keeps the space, "Dread disease". Only that exact text, space included, maps to
        /// this member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Dread disease")]
        Dread_disease,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Taetigkeitsunfaehigkeitsversicherung")]
        Taetigkeitsunfaehigkeitsversicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Unfallversicherung")]
        Unfallversicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Todesfallversicherung")]
        Todesfallversicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Hinterbliebenenversicherung")]
        Hinterbliebenenversicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Waisenrenteversicherung")]
        Waisenrenteversicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kapitalisierungsprodukt")]
        Kapitalisierungsprodukt,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Dienstunfaehigkeit")]
        Dienstunfaehigkeit,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Unfallzusatz")]
        Unfallzusatz,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AlleinstehendeSpezial")]
        AlleinstehendeSpezial,
        /// <summary>
        /// BUZ and Basis also exist in BT_ST_Produktattribut with the same Values. They are still
        /// unrelated values of different types, and a message field typed as one enum only accepts
        /// that enum's members.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="BUZ")]
        BUZ,
        [System.Runtime.Serialization.EnumMember(Value="Basis")]
        Basis,
        [System.Runtime.Serialization.EnumMember(Value="L_7")]
        L_7,
        [System.Runtime.Serialization.EnumMember(Value="SachManipulieren_AS_BU")]
        SachManipulieren_AS_BU,
        [System.Runtime.Serialization.EnumMember(Value="SchutzversicherungFuerArbeitskraft")]
        SchutzversicherungFuerArbeitskraft,
        [System.Runtime.Serialization.EnumMember(Value="Sonstige_99")]
        Sonstige_99,
        [System.Runtime.Serialization.EnumMember(Value="Standard")]
        Standard,
        [System.Runtime.Serialization.EnumMember(Value="Ungebunden")]
        Ungebunden,
        [System.Runtime.Serialization.EnumMember(Value="Versorger")]
        Versorger,
        [System.Runtime.Serialization.EnumMember(Value="Vorsorge")]
        Vorsorge,
        [System.Runtime.Serialization.EnumMember(Value="Vorsorgeprodukt")]
        Vorsorgeprodukt,
        [System.Runtime.Serialization.EnumMember(Value="ZVS")]
        ZVS,
        [System.Runtime.Serialization.EnumMember(Value="ZusatzBausteinRisiko")]
        ZusatzBausteinRisiko,
        [System.Runtime.Serialization.EnumMember(Value="P130")]
        P130,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EeB")]
        EeB,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Unfaehigkeitsversicherung")]
        Unfaehigkeitsversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "KapitalbildendeVersicherung")]
        KapitalbildendeVersicherung,
        [System.Runtime.Serialization.EnumMember(Value = "TodesfallAbsicherung")]
        TodesfallAbsicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Kapitalisation")]
        Kapitalisation,
        [System.Runtime.Serialization.EnumMember(Value = "SHG_1")]
        SHG_1,
        [System.Runtime.Serialization.EnumMember(Value = "Bestattung0")]
        Bestattung0,
        [System.Runtime.Serialization.EnumMember(Value = "Sterbegeldversicherung")]
        Sterbegeldversicherung,
    }
    
    /// <summary>
    /// Three phase names whose Values equal their names, with integers Aufschubphase 0, Ablaufphase
    /// 1 and Bezugsphase 2. The integers reflect only declaration order.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Phase", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Phase {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Aufschubphase")]
        Aufschubphase,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Ablaufphase")]
        Ablaufphase,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Bezugsphase")]
        Bezugsphase,
    }
    
    /// <summary>
    /// Eight two-digit codes, declared in the order 03 to 08 and then 01 and 02. That gives Taxi_03
    /// integer 0, Vermietung_04 1, Sonstige_05 2, AusschliesslichGeschaeftlich_06 3,
    /// AusschliesslichPrivat_07 4 and PrivatUndGeschaeftlich_08 5. Taxi_03 is thus the default,
    /// even though its code is "03".
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Nutzungsart", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Nutzungsart {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        Taxi_03,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        Vermietung_04,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        Sonstige_05,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        AusschliesslichGeschaeftlich_06,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        AusschliesslichPrivat_07,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        PrivatUndGeschaeftlich_08,
        
        /// <summary>
        /// Integer 6 with code "01", and UeberwiegendPrivat_02 is 7. Sorting by integer puts these
        /// two last, while sorting by code puts them first, so the two orders cannot be used in
        /// place of each other.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        UeberwiegendGeschaeftlich_01,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        UeberwiegendPrivat_02,
    }
}
