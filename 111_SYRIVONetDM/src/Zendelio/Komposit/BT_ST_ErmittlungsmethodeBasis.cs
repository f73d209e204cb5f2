/*
 * Lists the methods an IBT_Summenermittlung may name for finding a sum. The first eight members
 * serialize as single letters, the rest under their full names.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "ST_ErmittlungsmethodeBasis", Namespace = "http://services.insurer.example/bipro/zendelio-komposit"), DataContract()]
    public enum BT_ST_ErmittlungsmethodeBasis
    {
        /// <summary>
        /// The letter codes skip B and C; the Value, not the integer, goes on the wire, so
        /// Wohnflaechenmodell_W sits at integer 7 yet serializes as "W".
        /// </summary>
        [EnumMember(Value = "A")]
        SummenermittlungNachQuadratmetern_A,
        
        [EnumMember(Value = "D")]
        UmrechnungGebaeudeneuwert_D,
        
        [EnumMember(Value = "E")]
        Neuwert_E,
        
        [EnumMember(Value = "F")]
        Zeitwert_F,
        
        [EnumMember(Value = "G")]
        GemeinerWert_G,
        
        [EnumMember(Value = "H")]
        SummenermittlungNachKubikmetern_H,
        
        [EnumMember(Value = "I")]
        UebernahmeVorversicherer_I,
        
        [EnumMember(Value = "W")]
        Wohnflaechenmodell_W,

        /// <summary>
        /// From Erklaerungswert on, each Value equals the member name; these continue the implicit
        /// numbering at 8 through VergleichswertOhneNeuwertfaktormodell at 15.
        /// </summary>
        [EnumMember(Value = "Erklaerungswert")]
        Erklaerungswert,
        [EnumMember(Value = "Festsumme")]
        Festsumme,
        [EnumMember(Value = "GleitendNeuwertMitNeuwertfaktormodell")]
        GleitendNeuwertMitNeuwertfaktormodell,
        [EnumMember(Value = "GleitendNeuwertOhneNeuwertfaktormodell")]
        GleitendNeuwertOhneNeuwertfaktormodell,
        [EnumMember(Value = "InflationsindexOhneNeuwertfaktormodell")]
        InflationsindexOhneNeuwertfaktormodell,
        [EnumMember(Value = "Pauschal")]
        Pauschal,
        [EnumMember(Value = "VergleichswertMitNeuwertfaktormodell")]
        VergleichswertMitNeuwertfaktormodell,
        [EnumMember(Value = "VergleichswertOhneNeuwertfaktormodell")]
        VergleichswertOhneNeuwertfaktormodell,
    }
}
