/*
 * Seven codes for limiting care-insurance contributions. Each wire text equals its C# name, so
 * XmlSerializer and DataContract serialization write the same text. Int values run 0 to 6 by
 * position.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// siehe Doc:B2C_Commondatatypes_V2_19.pdf
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="ST_BeitragsbegrenzungPflegeversicherung", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_BeitragsbegrenzungPflegeversicherung
    {
        
        /// <summary>
        /// Keine is 0, so an unset non-nullable field reads as Keine. A nullable holder is needed
        /// to tell "not given" apart from Keine.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Keine")]
        Keine,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KeinEinkPartner")]
        KeinEinkPartner,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EinkPartnerUnterFamVersPflichtgrenze")]
        EinkPartnerUnterFamVersPflichtgrenze,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EigenesEinkUnterFamVersPflichtgrenze")]
        EigenesEinkUnterFamVersPflichtgrenze,
        /// <summary>
        /// The last three members keep a lower-case initial in both their name and their wire text.
        /// They take int values 4 to 6.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="geringfuegigeBeschaeftigung")]
        geringfuegigeBeschaeftigung,
        [System.Runtime.Serialization.EnumMember(Value="ja")]
        ja,
        [System.Runtime.Serialization.EnumMember(Value="kvEinkommen")]
        kvEinkommen,
    }
}
