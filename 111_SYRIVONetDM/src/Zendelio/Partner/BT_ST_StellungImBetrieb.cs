/*
 * Codes for a person's position in a business, with 44 members whose EnumMember texts all equal
 * their C# names. DataContract serialization and XmlSerializer therefore write the same strings.
 * Int values run 0 to 43 by position. Arbeitnehmer is 0 and is thus the value of an unset
 * non-nullable field, while IBT_BerufstaetigkeitErweiterung stores the code as nullable so that
 * null can mean "not given". Members with similar names are still separate values and each must be
 * handled on its own.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Auszug aus Dokument B2C_CommonDatatypes_V2_18.doc
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="ST_StellungImBetrieb", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_StellungImBetrieb
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Arbeitnehmer")]
        Arbeitnehmer,
        
        /// <summary>
        /// Beherrschend (1) and BeherrschenderGesellschafterGeschaeftsfuehrer (16) are separate
        /// codes with separate wire texts.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Beherrschend")]
        Beherrschend,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NichtBeherrschend")]
        NichtBeherrschend,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Familie")]
        Familie,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NichtBeteiligt")]
        NichtBeteiligt,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="Anwartschaftsausgeschiedener")]
        Anwartschaftsausgeschiedener,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LeistungsempfaengerRentnerPensionaer")]
        LeistungsempfaengerRentnerPensionaer,
        /// <summary>
        /// NurAufsichtfuehrend_1 and AuchMitgearbeitet_2 are 7 and 8. Their suffixes are part of
        /// the wire text, not their int values.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NurAufsichtfuehrend_1")]
        NurAufsichtfuehrend_1,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AuchMitgearbeitet_2")]
        AuchMitgearbeitet_2,
        [System.Runtime.Serialization.EnumMember(Value="NurInhMitEhegattenGgfInDrittunsicherheit")]
        NurInhMitEhegattenGgfInDrittunsicherheit,
        /// <summary>
        /// The wire text contains ü. Aufsichtsführend (10) and NurAufsichtfuehrend_1 (7) are
        /// distinct codes, and a sender spelling ue here does not match this member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Aufsichtsführend")]
        Aufsichtsführend,
        [System.Runtime.Serialization.EnumMember(Value="Angehoeriger")]
        Angehoeriger,
        [System.Runtime.Serialization.EnumMember(Value="AngestellterAberEinflussreichePositioneTätigkeit")]
        AngestellterAberEinflussreichePositioneTätigkeit,
        [System.Runtime.Serialization.EnumMember(Value="AngestellterBereitsMitGewinnbeteiligung")]
        AngestellterBereitsMitGewinnbeteiligung,
        [System.Runtime.Serialization.EnumMember(Value="AngestellterMitUeberstundenvergütung")]
        AngestellterMitUeberstundenvergütung,
        [System.Runtime.Serialization.EnumMember(Value="AngestellterOhneLeitendeFunktion")]
        AngestellterOhneLeitendeFunktion,
        [System.Runtime.Serialization.EnumMember(Value="BeherrschenderGesellschafterGeschaeftsfuehrer")]
        BeherrschenderGesellschafterGeschaeftsfuehrer,
        [System.Runtime.Serialization.EnumMember(Value="FreiberuflerUngebunden")]
        FreiberuflerUngebunden,
        /// <summary>
        /// LeitendeAngestellter is 18 and sends exactly that text.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="LeitendeAngestellter")]
        LeitendeAngestellter,
        [System.Runtime.Serialization.EnumMember(Value="NichtBeherrschenderGesellschafterGeschaeftsfuehrer")]
        NichtBeherrschenderGesellschafterGeschaeftsfuehrer,
        [System.Runtime.Serialization.EnumMember(Value="NichtBeteiligterGeschaeftsfuehrer")]
        NichtBeteiligterGeschaeftsfuehrer,
        /// <summary>
        /// Selbständiger (21, with ä), Selbststaendig (42) and Selbststaendiger (43) are three
        /// separate codes whose wire texts differ in spelling and ending.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Selbständiger")]
        Selbständiger,
        [System.Runtime.Serialization.EnumMember(Value="Unternehmer")]
        Unternehmer,
        [System.Runtime.Serialization.EnumMember(Value="Angestellter")]
        Angestellter,
        /// <summary>
        /// The double underscore is kept in the wire text. Int value 24.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Gesellschafter__nicht_beteiligt")]
        Gesellschafter__nicht_beteiligt,
        [System.Runtime.Serialization.EnumMember(Value="Nicht_Aktiv_kein_Arbeitnehmer_ehemals_Arbeitnehmer")]
        Nicht_Aktiv_kein_Arbeitnehmer_ehemals_Arbeitnehmer,
        [System.Runtime.Serialization.EnumMember(Value="SelbststaendigArbeitnehmerAehnlich")]
        SelbststaendigArbeitnehmerAehnlich,
        /// <summary>
        /// aktivBeteiligt and nichtAktiv start with a lower-case letter and keep it on the wire.
        /// They are 27 and 28.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="aktivBeteiligt")]
        aktivBeteiligt,
        [System.Runtime.Serialization.EnumMember(Value="nichtAktiv")]
        nichtAktiv,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Aussendienst")]
        Aussendienst,
        [System.Runtime.Serialization.EnumMember(Value="Geschaeftsfuehrer")]
        Geschaeftsfuehrer,
        [System.Runtime.Serialization.EnumMember(Value="Inhaber")]
        Inhaber,
        [System.Runtime.Serialization.EnumMember(Value="Vorstand")]
        Vorstand,
        [System.Runtime.Serialization.EnumMember(Value="ArbeitnehmerAngestellter")]
        ArbeitnehmerAngestellter,
        [System.Runtime.Serialization.EnumMember(Value="Beamter")]
        Beamter,
        /// <summary>
        /// This member (35) differs from BeherrschenderGesellschafterGeschaeftsfuehrer (16) only by
        /// its tail, so a prefix match on the text would confuse the two.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="BeherrschenderGesellschafterGeschaeftsfuehrerMitAV_2")]
        BeherrschenderGesellschafterGeschaeftsfuehrerMitAV_2,
        [System.Runtime.Serialization.EnumMember(Value="FamilienangehoerigerAngestellter")]
        FamilienangehoerigerAngestellter,
        [System.Runtime.Serialization.EnumMember(Value="FamilienangehoerigerDesAltinhabersOhneAV_3")]
        FamilienangehoerigerDesAltinhabersOhneAV_3,
        [System.Runtime.Serialization.EnumMember(Value="Freiberufler")]
        Freiberufler,
        [System.Runtime.Serialization.EnumMember(Value="Gesellschafter")]
        Gesellschafter,
        [System.Runtime.Serialization.EnumMember(Value="MehrheitsGesellschafter")]
        MehrheitsGesellschafter,
        [System.Runtime.Serialization.EnumMember(Value="Organ")]
        Organ,
        [System.Runtime.Serialization.EnumMember(Value="Selbststaendig")]
        Selbststaendig,
        /// <summary>
        /// Last member, at 43. Appending new members after it keeps every earlier int value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Selbststaendiger")]
        Selbststaendiger,
    }
}
