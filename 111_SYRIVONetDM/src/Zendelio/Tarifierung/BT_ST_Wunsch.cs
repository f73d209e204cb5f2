/*
 * Lists the wishes or topics raised in a bAV consultation, in 34 members each serialized with
 * EnumMember text equal to its name. Integers follow declaration order, from AltersvorsorgeMinijob
 * at 0 to Weitere at 33, so adding a member anywhere but the end shifts every member after it.
 * Versorgungsordnung and Tarifvertrag share their text with members of BT_ST_RegelungBav. The two
 * enums are still separate XML types, so a text is read only into the type its element declares.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    [System.Serializable()]
    [DataContractAttribute()]
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_Wunsch")]
    public enum BT_ST_Wunsch
    {
        
        [EnumMemberAttribute(Value="AltersvorsorgeMinijob")]
        AltersvorsorgeMinijob,
        
        [EnumMemberAttribute(Value="BeratungsgespraechLebensarbeitszeitkonto")]
        BeratungsgespraechLebensarbeitszeitkonto,
        
        [EnumMemberAttribute(Value="Entgeltumwandlung")]
        Entgeltumwandlung,
        
        [EnumMemberAttribute(Value="Firmenrente")]
        Firmenrente,
        
        [EnumMemberAttribute(Value="InformationEntgeltumwandlung")]
        InformationEntgeltumwandlung,
        
        [EnumMemberAttribute(Value="Mischfinanzierung")]
        Mischfinanzierung,
        
        [EnumMemberAttribute(Value="Neuordnung")]
        Neuordnung,
        
        [EnumMemberAttribute(Value="SonderzahlungenUndTantiemen")]
        SonderzahlungenUndTantiemen,
        
        [EnumMemberAttribute(Value="TarifvertraglicheAltersversorgung")]
        TarifvertraglicheAltersversorgung,
        
        [EnumMemberAttribute(Value="Ueberpruefung")]
        Ueberpruefung,
        
        [EnumMemberAttribute(Value="UeberpruefungAuchGeschaeftsfuehrer")]
        UeberpruefungAuchGeschaeftsfuehrer,
        
        /// <summary>
        /// Versorgungsordnung (11) and VersorgungsordnungAuftragSeparat (12) are separate values,
        /// matched by their whole text.
        /// </summary>
        [EnumMemberAttribute(Value="Versorgungsordnung")]
        Versorgungsordnung,
        
        [EnumMemberAttribute(Value="VersorgungsordnungAuftragSeparat")]
        VersorgungsordnungAuftragSeparat,
        
        [EnumMemberAttribute(Value="Vwl")]
        Vwl,
        
        /// <summary>
        /// Weiterer1 to Weiterer3 (14 to 16) are three separate values, and Weitere at 33 is a
        /// fourth, distinct one.
        /// </summary>
        [EnumMemberAttribute(Value="Weiterer1")]
        Weiterer1,
        
        [EnumMemberAttribute(Value="Weiterer2")]
        Weiterer2,
        
        [EnumMemberAttribute(Value="Weiterer3")]
        Weiterer3,
        
        [EnumMemberAttribute(Value="InstallationWertkonto")]
        InstallationWertkonto,
        
        [EnumMemberAttribute(Value="RueckdeckungAltersteilzeit")]
        RueckdeckungAltersteilzeit,
        
        [EnumMemberAttribute(Value="VorzeitigerRuhestand")]
        VorzeitigerRuhestand,
        
        [EnumMemberAttribute(Value="HoeherenBeitragErmoeglichen")]
        HoeherenBeitragErmoeglichen,
        
        [EnumMemberAttribute(Value="BeratungsgespraechMitAnUndDoku")]
        BeratungsgespraechMitAnUndDoku,
        
        [EnumMemberAttribute(Value="AuswahlKonservativRenditeorientiert")]
        AuswahlKonservativRenditeorientiert,
        [EnumMemberAttribute(Value="BehalteBestehendesWertkonto")]
        BehalteBestehendesWertkonto,
        [EnumMemberAttribute(Value="BeitragsbeteiligungAgVb")]
        BeitragsbeteiligungAgVb,
        [EnumMemberAttribute(Value="DoppelInvest")]
        DoppelInvest,
        [EnumMemberAttribute(Value="EhebestimmteRente")]
        EhebestimmteRente,
        [EnumMemberAttribute(Value="Gespraechsbereitschaft")]
        Gespraechsbereitschaft,
        [EnumMemberAttribute(Value="Rueckdeckung")]
        Rueckdeckung,
        [EnumMemberAttribute(Value="Sonderzahlungskonzept")]
        Sonderzahlungskonzept,
        [EnumMemberAttribute(Value="SubjectiveAnspruechVeraenderung")]
        SubjectiveAnspruechVeraenderung,
        /// <summary>
        /// Tarifvertrag (31) is distinct from TarifvertraglicheAltersversorgung (8).
        /// </summary>
        [EnumMemberAttribute(Value="Tarifvertrag")]
        Tarifvertrag,
        [EnumMemberAttribute(Value="UmwandlungVwlSonderzahlung")]
        UmwandlungVwlSonderzahlung,
        [EnumMemberAttribute(Value="Weitere")]
        Weitere,
    }
}
