/*
 * Vocational training codes that combine several code schemes in one enum. The first eight members
 * use two-digit wire texts 01 to 08. Every later member sends its full C# name, suffix included,
 * as wire text. Int values follow position from 0 to 38 and are independent of any suffix.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Aus Scopetest Teil 10: "STE_BeruflicheAusbildung"
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="ST_BeruflicheAusbildung", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_BeruflicheAusbildung
    {
        
        /// <summary>
        /// Int value 0 although the wire code is 01. When a numeric code is needed, take the
        /// EnumMember text; a cast does not give it.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Meisterpruefung_01,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        WeiterbildungZumTechniker_02,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        WeiterbildungZumFach_03,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        AbgeschlKaufmaennische_04,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        AbgeschlIndustrielle_05,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        AbgeschlHandwerkliche_06,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        AbgeschlSonstigeBerufsausbildung_07,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        KeineBeruflicheAusbildung_08,
        /// <summary>
        /// Anlernausbildung_03 goes out as that full text, not as 03, so on the wire it never
        /// clashes with WeiterbildungZumFach_03, whose text is 03. Its int value is 8.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Anlernausbildung_03")]
        Anlernausbildung_03,
        [System.Runtime.Serialization.EnumMember(Value="Fachschulen_04")]
        Fachschulen_04,
        [System.Runtime.Serialization.EnumMember(Value="Hoehere_06")]
        Hoehere_06,
        /// <summary>
        /// Keine_00 is not the enum's zero value: its int value is 11. An unset non-nullable field
        /// reads as Meisterpruefung_01 instead.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Keine_00")]
        Keine_00,
        [System.Runtime.Serialization.EnumMember(Value="Lehr_02")]
        Lehr_02,
        [System.Runtime.Serialization.EnumMember(Value="Meister_05")]
        Meister_05,
        [System.Runtime.Serialization.EnumMember(Value="Schulisch_01")]
        Schulisch_01,
        /// <summary>
        /// Unbekannt_99 has int value 15; the 99 appears only in its name and wire text.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Unbekannt_99")]
        Unbekannt_99,
        /// <summary>
        /// This group sends descriptive names, and the suffixes restart across groups. For example,
        /// Meister_05 and Meister_18 both exist and have distinct wire texts.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="AnlernberufAbgeschlossen")]
        AnlernberufAbgeschlossen,
        [System.Runtime.Serialization.EnumMember(Value="BachelorAbgeschlossen")]
        BachelorAbgeschlossen,
        [System.Runtime.Serialization.EnumMember(Value="Diplom")]
        Diplom,
        [System.Runtime.Serialization.EnumMember(Value="FachschulabschlussBFS")]
        FachschulabschlussBFS,
        [System.Runtime.Serialization.EnumMember(Value="Fachwirt_02")]
        Fachwirt_02,
        [System.Runtime.Serialization.EnumMember(Value="HandwerklicherBerufsabschluss_05")]
        HandwerklicherBerufsabschluss_05,
        [System.Runtime.Serialization.EnumMember(Value="IndustriellerBerufsabschluss_04")]
        IndustriellerBerufsabschluss_04,
        [System.Runtime.Serialization.EnumMember(Value="KaufmaennischerBerufsabschluss_03")]
        KaufmaennischerBerufsabschluss_03,
        [System.Runtime.Serialization.EnumMember(Value="KeinBerufsabschluss_07")]
        KeinBerufsabschluss_07,
        [System.Runtime.Serialization.EnumMember(Value="LehreAbgeschlossen")]
        LehreAbgeschlossen,
        [System.Runtime.Serialization.EnumMember(Value="Master")]
        Master,
        [System.Runtime.Serialization.EnumMember(Value="OhneAbschluss")]
        OhneAbschluss,
        [System.Runtime.Serialization.EnumMember(Value="Promotion")]
        Promotion,
        [System.Runtime.Serialization.EnumMember(Value="SonstigerBerufsabschluss_06")]
        SonstigerBerufsabschluss_06,
        [System.Runtime.Serialization.EnumMember(Value="Techniker_01")]
        Techniker_01,
        /// <summary>
        /// The last eight members carry suffixes 14 to 21 in unsorted order. Their int values, 31
        /// to 38, follow list order, not suffix order.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Anlernzeit_15")]
        Anlernzeit_15,
        [System.Runtime.Serialization.EnumMember(Value="ErlernterBeruf_17")]
        ErlernterBeruf_17,
        [System.Runtime.Serialization.EnumMember(Value="ErsteAusbildung_QFassistentenausbildung_PraktikumderglStufe_14")]
        ErsteAusbildung_QFassistentenausbildung_PraktikumderglStufe_14,
        [System.Runtime.Serialization.EnumMember(Value="HandwerklicheAusbildung_19")]
        HandwerklicheAusbildung_19,
        [System.Runtime.Serialization.EnumMember(Value="Meister_18")]
        Meister_18,
        [System.Runtime.Serialization.EnumMember(Value="Studium_21")]
        Studium_21,
        [System.Runtime.Serialization.EnumMember(Value="Technikerausbildung_20")]
        Technikerausbildung_20,
        [System.Runtime.Serialization.EnumMember(Value="Volontariat_16")]
        Volontariat_16,
    }
}
