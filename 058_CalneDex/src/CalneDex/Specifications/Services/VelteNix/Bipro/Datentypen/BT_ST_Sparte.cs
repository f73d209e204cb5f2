/*
 * Maps three-digit codes, named for insurance lines, onto enum members that DataContractSerializer
 * writes and reads as their EnumMember Value strings rather than as member names or numbers.
 * Underlying ints follow declaration order, from 0 for KfzHaftpflicht_051 to 47 for
 * HandelUndHandwerk2_650. That order is not numeric, because the codes 010 to 050 are declared
 * after 600.
 */
namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen {
    
    
    /// <summary>
    /// As with the country codes in this namespace, XmlType only names the schema type. With no
    /// XmlEnum attributes, XmlSerializer would write member names here.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Sparte", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Sparte {
        
        /// <summary>
        /// KfzHaftpflicht_051 is underlying value 0 and therefore the default of this enum. An
        /// unassigned non-nullable field holds it and carries the wire string "051", not an empty
        /// or missing code.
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
        /// Four members share the words UebrigeUndNichtAufgegliederte and differ only by suffix,
        /// with wire strings "089", "099", "109" and "299". Each is a separate member, so code must
        /// pick the one whose code it means.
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
        /// Leben_010 has underlying value 41 even though its code is the smallest here. The wire
        /// strings keep their leading zeros because they are strings: "010" matches but "10" does
        /// not, and parsing the code as a number would drop the zero.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="010")]
        Leben_010,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="020")]
        Krankenversicherung_020,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="030")]
        Unfall_030,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="040")]
        Haftpflicht_040,
        
        /// <summary>
        /// Kraftfahrt_050 (45) and the Kfz codes 051 to 055 (0 to 4) are separate members with no
        /// link in the enum itself. Grouping the vehicle codes under 050 has to be written out
        /// explicitly.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="050")]
        Kraftfahrt_050,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="630")]
        RahmenUndSammelvertraege_630,
        
        /// <summary>
        /// HandelUndHandwerk2_650 is last at 47; new members appended after it keep the existing
        /// underlying values stable.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="650")]
        HandelUndHandwerk2_650,
    }
}
