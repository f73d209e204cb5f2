/*
 * Leadership-role codes merged from several schemes. The first six send two-digit wire codes 01 to
 * 06, and every later member sends its full name, suffix included. Int values run 0 to 29 by
 * position, and the suffixes do not follow them.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// siehe Doc:B2C_Commondatatypes_V2_20.doc
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="ST_Leitungsfunktion", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Leitungsfunktion
    {
        
        /// <summary>
        /// Wire 01, int 0, and the value of an unset non-nullable field.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        KeineUnterstellten_01,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Zw1Und3Mitarbeiter_02,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        Zw4Und9Mitarbeiter_03,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        Zw10Und15Mitarbeiter_04,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        Zw16Und30Mitarbeiter_05,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        MehrAls30Mitarbeiter_06,
        /// <summary>
        /// Bereichsleiter_01 goes out as Bereichsleiter_01, not 01, so on the wire it stays
        /// distinct from KeineUnterstellten_01. Int value 6.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Bereichsleiter_01")]
        Bereichsleiter_01,
        [System.Runtime.Serialization.EnumMember(Value="Direktor_03")]
        Direktor_03,
        [System.Runtime.Serialization.EnumMember(Value="Geschaeftsstellenl_04")]
        Geschaeftsstellenl_04,
        [System.Runtime.Serialization.EnumMember(Value="Hauptabteilungsl_02")]
        Hauptabteilungsl_02,
        /// <summary>
        /// KeineLeitungsfunktion_00 is int 10, not 0. An unset non-nullable field reads as
        /// KeineUnterstellten_01 instead.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="KeineLeitungsfunktion_00")]
        KeineLeitungsfunktion_00,
        [System.Runtime.Serialization.EnumMember(Value="Vorstand_05")]
        Vorstand_05,
        [System.Runtime.Serialization.EnumMember(Value="FuehrungBisMax1Ebene")]
        FuehrungBisMax1Ebene,
        [System.Runtime.Serialization.EnumMember(Value="FuehrungMindestens2Ebenen")]
        FuehrungMindestens2Ebenen,
        [System.Runtime.Serialization.EnumMember(Value="GeschaeftsfuehrerAngemeldet")]
        GeschaeftsfuehrerAngemeldet,
        [System.Runtime.Serialization.EnumMember(Value="GeschaeftsfuehrerUnangemeldet")]
        GeschaeftsfuehrerUnangemeldet,
        /// <summary>
        /// The MaximalMitarbeiter group is not sorted by suffix: Bis15_02 is 16 and Bis3_00 is 18.
        /// Ordering these members by int value therefore does not follow their suffix order.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="MaximalMitarbeiterBis15_02")]
        MaximalMitarbeiterBis15_02,
        [System.Runtime.Serialization.EnumMember(Value="MaximalMitarbeiterBis30_03")]
        MaximalMitarbeiterBis30_03,
        [System.Runtime.Serialization.EnumMember(Value="MaximalMitarbeiterBis3_00")]
        MaximalMitarbeiterBis3_00,
        [System.Runtime.Serialization.EnumMember(Value="MaximalMitarbeiterBis9_01")]
        MaximalMitarbeiterBis9_01,
        [System.Runtime.Serialization.EnumMember(Value="MaximalMitarbeiterUeber30_04")]
        MaximalMitarbeiterUeber30_04,
        [System.Runtime.Serialization.EnumMember(Value="Nein")]
        Nein,
        [System.Runtime.Serialization.EnumMember(Value="Nie_05")]
        Nie_05,
        [System.Runtime.Serialization.EnumMember(Value="ProjektleitungOhneWeitereVollmachten")]
        ProjektleitungOhneWeitereVollmachten,
        /// <summary>
        /// The last group uses single-digit suffixes 1 to 6 in mixed order.
        /// NichtLeitenderAngestellter_1 has int 27, and Selbststaendig_5, the last member, has 29.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="DirekteFuehrungskraft_2")]
        DirekteFuehrungskraft_2,
        [System.Runtime.Serialization.EnumMember(Value="LeitenderAngestellterBereichsleiterAbteilungsleiter_4")]
        LeitenderAngestellterBereichsleiterAbteilungsleiter_4,
        [System.Runtime.Serialization.EnumMember(Value="MittlererManagerMitFachdisziplinverantwortung_3")]
        MittlererManagerMitFachdisziplinverantwortung_3,
        [System.Runtime.Serialization.EnumMember(Value="NichtLeitenderAngestellter_1")]
        NichtLeitenderAngestellter_1,
        [System.Runtime.Serialization.EnumMember(Value="OberesManagementVorstand_6")]
        OberesManagementVorstand_6,
        [System.Runtime.Serialization.EnumMember(Value="Selbststaendig_5")]
        Selbststaendig_5,
    }
}
