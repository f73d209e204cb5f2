/*
 * Codes for how a value was captured or approximated, gathered into one enum of 31 members with
 * int values 0 to 30. Each EnumMember text equals its C# name, so both serializers write the same
 * string. Several texts differ only slightly, so exact matching decides which member is read.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    [System.Xml.Serialization.XmlType(TypeName="ST_NaeherungErfassung", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_NaeherungErfassung
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Naeherungsrechnung")]
        Naeherungsrechnung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kundeneingabe")]
        Kundeneingabe,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NaeherungBrainForce")]
        NaeherungBrainForce,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="ErfasstAlsSVPflichtig")]
        ErfasstAlsSVPflichtig,
        /// <summary>
        /// JA is upper case and has int 4. NaeherungJa, at 14, is a different code with a different
        /// text.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="JA")]
        JA,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KeineNaeherung")]
        KeineNaeherung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KundeneingabeMitInfobutton")]
        KundeneingabeMitInfobutton,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Manuell")]
        Manuell,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NaeherungAnhandGehalt")]
        NaeherungAnhandGehalt,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NaherungNachBerechnungsschema")]
        NaherungNachBerechnungsschema,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Netto")]
        Netto,
        /// <summary>
        /// Netto and Netto_1 are two separate codes, 10 and 11, and the _1 is part of the wire
        /// text.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Netto_1")]
        Netto_1,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="mBruttojahreseinkommen")]
        mBruttojahreseinkommen,
        [System.Runtime.Serialization.EnumMember(Value="Naeherung")]
        Naeherung,
        [System.Runtime.Serialization.EnumMember(Value="NaeherungJa")]
        NaeherungJa,
        [System.Runtime.Serialization.EnumMember(Value="NaeherungNein")]
        NaeherungNein,
        [System.Runtime.Serialization.EnumMember(Value="NaeherungRuhegehalt")]
        NaeherungRuhegehalt,
        /// <summary>
        /// The short [EnumMember] form resolves through the file's using directive for
        /// System.Runtime.Serialization. It is the same attribute as the fully qualified form used
        /// elsewhere.
        /// </summary>
        [EnumMember(Value="KeineAngabe")]
        KeineAngabe,
        [EnumMember(Value="Spartentrenner")]
        Spartentrenner,
        [EnumMember(Value="NaeherungErfassung816")]
        NaeherungErfassung816,
        /// <summary>
        /// Keine_Angabe (20) and KeineAngabe (17) differ on the wire only by the underscore, and
        /// each parses to its own member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Keine_Angabe")]
        Keine_Angabe,
        [System.Runtime.Serialization.EnumMember(Value = "standardJaehrlich")]
        standardJaehrlich,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Vorgabe")]
        Vorgabe,
        [System.Runtime.Serialization.EnumMember(Value = "Rentenauskunft")]
        Rentenauskunft,
        [System.Runtime.Serialization.EnumMember(Value = "Brutto")]
        Brutto,
        [System.Runtime.Serialization.EnumMember(Value = "PersoenlichesGespraech")]
        PersoenlichesGespraech,
        [System.Runtime.Serialization.EnumMember(Value = "Durchschnitt")]
        Durchschnitt,
        /// <summary>
        /// Keine is 27 and is a separate member from KeineNaeherung (5).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Keine")]
        Keine,
        [System.Runtime.Serialization.EnumMember(Value = "ToolUebernimmt")]
        ToolUebernimmt,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Automatisch")]
        Automatisch,
        /// <summary>
        /// Zwingend is the last member, at 30. New codes go after it so that existing int values
        /// stay the same.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Zwingend")]
        Zwingend,
    }
}
